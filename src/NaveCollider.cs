using UnityEngine;

public class NaveCollider : MonoBehaviour {
    float zpos;
    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
        }

        // zpos is stored but never read.
        zpos = transform.position.z;

    }
    private void OnTriggerEnter(Collider other)
    {
        // Entering terrain teleports the collider's object to the origin.
        if (other.CompareTag("Terreno"))
        {// activador de zona prohibida
            transform.position = new Vector3(0, 0, 0);

        }
    }

}
