/*
 * Spawns a copy of original about every 40 frames while the player's shared enemigosenmapa is 300
 * or less. Each copy raises that count by one.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

    public GameObject Nave = null;
    private int enemycounter;
    public GameObject original = null;
    Movimiento_Nave playerScript;
    double timer;
    void Start () {

        playerScript = Nave.GetComponent<Movimiento_Nave>();
    }
	
	// Update is called once per frame
	void Update () {

        enemycounter = playerScript.enemigosenmapa;

        if (enemycounter <= 300)
        {
            // At 0.025 per frame, timer reaches 1 after about 40 frames, so the spawn rate depends
            // on frame rate.
            timer += 0.025;
            if (timer >= 1)
            {
                timer = 0;
                Instantiate(original, transform.position, transform.rotation);
                playerScript.enemigosenmapa++;
            }

        }
	}
}
