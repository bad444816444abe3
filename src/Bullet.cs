using UnityEngine;

/// <summary>
/// Attached as a component, but both Start and Update are empty, so it has no effect at runtime.
/// </summary>
public class Bullet : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
