using UnityEngine;

public class Animation_Speed_Red : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves 0.3 units along local Z every frame, so the speed depends on frame rate.
        transform.Translate(0, 0, 0.3f);
    }
}
