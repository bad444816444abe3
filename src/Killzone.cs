using UnityEngine;

public class Killzone : MonoBehaviour {

    public GameObject navemain = null;

    Movimiento_Nave playerScript;

	// Use this for initialization
	void Start () {

        playerScript = navemain.GetComponent<Movimiento_Nave>();
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Creatures that reach this trigger are removed and uncounted, so the Spawner can go on
    /// producing.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Secuestrable"))
        {
            Destroy(other.gameObject);
            // This has to match the increment in Spawner, or the live count drifts.
            playerScript.enemigosenmapa --;         
        }
    }
}
