/*
 * Each press of Q spawns a copy of the traktor object at this object's position and rotation and
 * parents the copy under the tractor object.
 */
using UnityEngine;

public class Rayo_Tractor : MonoBehaviour
{

    public GameObject traktor = null;
    public GameObject tractor = null;

    public GameObject navemain = null;

    Movimiento_Nave playerScript;
    void Start()
    {
        playerScript = navemain.GetComponent<Movimiento_Nave>();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {

            CopyBeamUnder(tractor);
        }

    }

    /// <summary>
    /// Setting transform.parent keeps the copy's world position and rotation.
    /// </summary>
    void CopyBeamUnder(GameObject parent)
    {
        Instantiate(traktor, transform.position, transform.rotation).transform.parent = parent.transform;
    }
}
