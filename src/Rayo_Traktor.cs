/*
 * Shows the traktor beam while Space is held and energia is above zero, and drains energia during
 * that time. When energia reaches zero or below, it turns on the defeat screen and hides the
 * victory screen.
 */
using UnityEngine;

public class Rayo_Traktor : MonoBehaviour {

    public GameObject traktor = null;

    public GameObject navemain = null;

    Movimiento_Nave playerScript;

    public GameObject pantalladerrota = null;
    public GameObject pantallavictoria = null;

    int timer;

    void Start()
    {
        playerScript = navemain.GetComponent<Movimiento_Nave>();
    }
    void Update()
    {

        
        if (Input.GetKey(KeyCode.Space)&&playerScript.energia > 0)
        {
            // timer is never reset, so the first held frame ever is free. After that, every held
            // frame costs one energia.
            timer++;
            if(timer >= 2)
            {
            playerScript.energia--;
            }
            traktor.SetActive(true);
        }
        else
        {
            traktor.SetActive(false);
        }

        // This check runs every frame whatever the input, and it sets both screens again on each
        // frame.
        if(playerScript.energia <= 0)
        {
            pantalladerrota.SetActive(true);
            pantallavictoria.SetActive(false);
        }
        
    }


}
