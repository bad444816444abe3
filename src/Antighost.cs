/*
 * Destroys any object tagged "Basura" that enters this object's trigger collider; objects tagged
 * "Player" pass through with no effect.
 */
using UnityEngine;

public class Antighost : MonoBehaviour
{
    Movimiento_Nave playerScript;
    float timer;

	void Start ()
    {
    }
	
	void Update ()
    {
	if(Input.GetKeyDown(KeyCode.Mouse0))
        {
        }				
	}
      
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
        }                           
        // Destroy removes the object at the end of the current frame.
        if (other.CompareTag("Basura"))
        {
            Destroy(other.gameObject);


        }
    }
}
