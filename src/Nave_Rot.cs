using UnityEngine;

/// <summary>
/// Holds a ship reference only; Start and Update are empty.
/// </summary>
public class Nave_Rot : MonoBehaviour
{

    public GameObject nave= null;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
