/*
 * Handles objects entering the beam's trigger. Each Secuestrable adds 3 to abducciones and 3 to
 * energia, is destroyed and lowers the shared enemy count. Basura is simply destroyed.
 */
using UnityEngine;

public class Trakollider : MonoBehaviour {

    public GameObject navemain = null;

    Movimiento_Nave playerScript;

    public GameObject sonido;

    public GameObject pantallavictoria = null;
    public GameObject pantalladesactivar = null;

    float timer;

    void Start()
    {
        playerScript = navemain.GetComponent<Movimiento_Nave>();
    }
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Secuestrable"))
        { 
                playerScript.abducciones = playerScript.abducciones + 3;
            // Victory fires as soon as the tally reaches maxadbuc. For example, with maxadbuc 10
            // the fourth catch (12) triggers it. Later catches set the same screens again.
            if (playerScript.abducciones >= playerScript.maxadbuc)
            {
                pantallavictoria.SetActive(true);
                pantalladesactivar.SetActive(false);
            }
            playerScript.energia = playerScript.energia + 3;
            Destroy(other.gameObject);
            // This keeps enemigosenmapa in step so that Spawner can spawn again below its cap.
            playerScript.enemigosenmapa -= 1; 

        }
        if (other.CompareTag("Basura"))
        {
            Destroy(other.gameObject);
        }
    }
}
