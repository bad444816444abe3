/*
 * Copies the player's stats onto three UI text fields every frame. The values come from the
 * Movimiento_Nave component fetched once from navemain at start.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class CanvasUpdater : MonoBehaviour
{
    public GameObject nave = null;
    public GameObject navemain = null;
    float zrot;

    Movimiento_Nave playerScript;

    [SerializeField]
    private Text txt;
    [SerializeField]
    private Text AP_H;
    [SerializeField]
    private Text HP_H;

    // Use this for initialization
    void Start()
    {
        // navemain must be assigned and must carry Movimiento_Nave. Otherwise playerScript stays
        // null and every Update throws.
        playerScript = navemain.GetComponent<Movimiento_Nave>();
    }
    // Update is called once per frame
    void Update()
    {
        // Each field shows current over maximum, e.g. energia 7 and max_energia 10 give "AP 7/10".
        AP_H.text = "AP " + Convert.ToString(playerScript.energia) + "/" + Convert.ToString(playerScript.max_energia);
        HP_H.text = "HP " + Convert.ToString(playerScript.health) + "/" + Convert.ToString(playerScript.maxhp);
        // Unlike the AP and HP fields, this one has no prefix, e.g. "6/30".
        txt.text = Convert.ToString(playerScript.abducciones) + "/" + Convert.ToString(playerScript.maxadbuc);
    }
}
