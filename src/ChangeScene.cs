using UnityEngine;

public class ChangeScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Needs a collider on this object; loads the scene at build index 2.
    /// </summary>
    void OnMouseDown()
    {
     
        Application.LoadLevel(2);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
