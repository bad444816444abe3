/*
 * Moves the object forward at 0.5 units per second and destroys it after lifespan seconds. If it
 * is tagged "Secuestrable", it also lowers the player's enemigosenmapa.
 */
using UnityEngine;

public class Secuestrables : MonoBehaviour {

    public Vector3 goal;
    double timer = 0;
    float starttime;
    public float seconds = 0f;
    float t;
    public float force;
    public float lifespan = 15f;
    private Movimiento_Nave playerScript;
    // Use this for initialization
    void Start () {
        starttime = Time.time;
        // The player is looked up by the exact object name "navemain".
        playerScript = GameObject.Find("navemain").GetComponent<Movimiento_Nave>();
    }
	
	// Update is called once per frame
	void Update () {
        t = Time.time-starttime;
        // Elapsed time wraps at 60, so a lifespan of 60 or more is never reached. With the default
        // 15, the object is destroyed at 15 s.
        seconds = t % 60;

        if (lifespan <= seconds)
        { Destroy(this.gameObject); if (CompareTag("Secuestrable")) playerScript.enemigosenmapa--; }


        transform.Translate(Vector3.forward * Time.deltaTime*0.5f);

    }
}
