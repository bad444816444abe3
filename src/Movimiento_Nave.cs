/*
 * Drives the player ship. Each frame it moves forward at velmin + velmod and steers sideways and
 * up or down inside a box fixed around its starting position. It also banks the nave model while A
 * or D is held. Other scripts read and change its public counters (energia, health, abducciones,
 * enemigosenmapa), which act as shared game state.
 */
using UnityEngine;

public class Movimiento_Nave : MonoBehaviour
{

    float xforce;
    float yforce;
    float xpos;
    float ypos;
    float zpos;
    float alturaminima;
    float alturamaxima;
    float limiteizquierdo;
    float limitederecho;
    public int maxhp;
    public int enemigosenmapa;
    public int maxadbuc;
    public float limitehorizontal = 3.5f;
    public float limitevertical = 1.5f;
    public float steerspeed = 0.2f;
    public float velmod;
    public float velmin = 0.1f;
    public float vel;
    public GameObject nave = null;
    float zrot;
    public int abducciones;
    public int energia;
    public int max_energia;
    public int health;



	// Use this for initialization
	void Start () 
    {
	
        // The bounds are set once from the start position. For example, a start x of 0 with
        // limitehorizontal 3.5 allows x from -3.5 to 3.5.
        limiteizquierdo = transform.position.x - limitehorizontal;
        limitederecho = transform.position.x + limitehorizontal;
        alturaminima = transform.position.y - limitevertical;
        alturamaxima = transform.position.y + limitevertical;

	}
	
	// Update is called once per frame
	void Update () 
    {

        // Forward and steering steps are applied per frame, not scaled by Time.deltaTime.
        vel = velmin + velmod;

        xpos = transform.position.x;
        ypos = transform.position.y;
        zpos = transform.position.z;

        xforce = 0;
        yforce = 0;

        // Input steers only while the ship is strictly inside the bounds. Outside them, a
        // full-strength push back toward the box replaces input. If x equals a bound exactly, no
        // branch matches and xforce stays 0.
        if (transform.position.x > limiteizquierdo)
        {
            if (transform.position.x < limitederecho)
            {
                xforce = Input.GetAxis("Horizontal") * steerspeed;
            }
        }
        if (transform.position.x < limiteizquierdo)
        {
            xforce = 1 * steerspeed;
        }
        if (transform.position.x > limitederecho)
        {
            xforce = -1 * steerspeed;
        }

        // The vertical axis follows the same rules as the horizontal one, using alturaminima and
        // alturamaxima.
        if (transform.position.y > alturaminima)
        {
            if (transform.position.y < alturamaxima )
            {
                yforce = Input.GetAxis("Vertical") * steerspeed;
            }
        }
        if (transform.position.y < alturaminima)
        {
            yforce = 1 * steerspeed;
        }
        if (transform.position.y > alturamaxima)
        {
            yforce = -1 * steerspeed;
        }
        
        // Translate uses local space by default, so forward motion and steering follow this
        // object's own rotation.
        transform.Translate(new Vector3(0, 0, vel));

        transform.Translate(new Vector3(xforce, yforce, 0));

        //Rotacion nave en eje Z
        zrot = Mathf.DeltaAngle(0f, nave.transform.eulerAngles.z) / 360;
        // zrot * 360 is the signed bank angle in degrees. Holding A adds 5 per frame while the
        // angle is at most 75, so the bank tops out at 80.
        if (Input.GetKey(KeyCode.A) && zrot * 360 <= 75)
        {
            nave.transform.Rotate(0f, 0, 5f); 
        }
        // Once A is released, angles above 15 up to 80 unwind by 5 per frame. For example, 80
        // steps down to 15 and stops there.
        if (!Input.GetKey(KeyCode.A) && zrot * 360 <= 80 && zrot * 360 > 15)
        {
            nave.transform.Rotate(0f, 0, -5f);
        }
        // D mirrors A: it banks down to -80, and releasing it unwinds the angle back to -15.
        if (Input.GetKey(KeyCode.D) && zrot * 360 >= -75)
        {
            nave.transform.Rotate(0f, 0, -5f);
        }
        if (!Input.GetKey(KeyCode.D) && zrot * 360 >= -80 && zrot * 360 < -15)
        {
            nave.transform.Rotate(0f, 0, 5f);
        }

    }
}
