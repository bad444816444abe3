using UnityEngine;
using System.Collections;

public class MovieClip : MonoBehaviour
{
    public MovieTexture ASD;


    // Use this for initialization
    IEnumerator Start()
    {
        // Only waits for the clip length; nothing runs after the wait.
        yield return new WaitForSeconds(ASD.duration);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
