using UnityEngine;

public class Camara_Nave : MonoBehaviour
{

    /// <summary>
    /// Pitch and yaw are accumulated across frames, so the view keeps its offset after the mouse
    /// stops.
    /// </summary>
    float x_rotation;
    float y_rotation;
    public float y_min = -15;
    public float y_max = 15;
    public float x_min = -15;
    public float x_max = 15;
    float sensibilidad = 3;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        //Rotar la camara 
        x_rotation -= Input.GetAxis("Mouse Y") * sensibilidad;
        y_rotation += Input.GetAxis("Mouse X") * sensibilidad;

        // Clamping the running totals holds the look offset within plus or minus 15 degrees, and
        // it stops growing at the edge.
        x_rotation = Mathf.Clamp(x_rotation, x_min, x_max);
        y_rotation = Mathf.Clamp(y_rotation, y_min, y_max);

        //Reseteamos la rotacion de la camara
        transform.rotation = Quaternion.Euler(x_rotation, y_rotation, 0);
    }
}
