/*
 * When the player enters this trigger, it is moved back to the world origin and the assigned
 * spawner_group object is deactivated.
 */
using UnityEngine;

public class KillZone1 : MonoBehaviour {

    public GameObject navemain = null;
    public GameObject spawner_group = null;

    Movimiento_Nave playerScript;

	// Use this for initialization
	void Start () {
        playerScript = navemain.GetComponent<Movimiento_Nave>();
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // The player is placed at the origin by setting the transform directly, not through
            // physics.
            other.transform.position = new Vector3(0, 0, 0);
            spawner_group.SetActive(false);
            
        }

    }
}
