/*
 * Spawns a copy of original at this object's position and rotation about every 40 frames, with no
 * limit. Only meta's position is read, at start, into goal.
 */
using UnityEngine;

public class Spawner_Derecho : MonoBehaviour
{
    public GameObject meta;
    Vector3 goal;
    public GameObject original = null;
    double timer = 0;
    void Start()
    {
        goal = meta.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        timer += 0.025;
        if (timer >= 1)
        {
            timer = 0;
            Instantiate(original, transform.position, transform.rotation);
        }

    }
}
