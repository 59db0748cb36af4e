/*
 * Gives the hint cube a random pose once at Start. Every frame after that, it moves the camera up
 * and back as the current pillar height hashirasyutugen.takasa grows.
 */
using UnityEngine;

public class cameracontroller : MonoBehaviour
{
    public GameObject Camera;

    public GameObject hintcube;
    public float hintX;
    public float hintY;
    public float hintZ;
    public float hintRX;
    public float hintRY;
    public float hintRZ;

    public float cameraY;


    void Start()
    {
        hintX  = Random.Range(-4.0f, 4.0f);
        hintZ  = Random.Range(-4.0f, 4.0f);
        hintY  = Random.Range(10.0f, 15.0f);
        hintRX = Random.Range(0.0f, 360.0f);
        hintRZ = Random.Range(0.0f, 360.0f);
        hintRY = Random.Range(0.0f, 360.0f);

        cameraY = Random.Range(0.0f, 1.0f);

        hintcube.transform.position = new Vector3 (hintX, hintY, hintZ);
        hintcube.transform.rotation = new Quaternion (hintRX, hintRY, hintRZ, 0);
    }

    void Update()
    {
        if (hashirasyutugen.takasa < 5f)
        {
            // Below height 5 the camera sits 1 to 3 units up and 10 to 11 back, fixed by the
            // random cameraY.
            Camera.transform.position = new Vector3 (0, 1+cameraY*2, -10-cameraY);
        }
        else
        {
            // Example: takasa 8 and cameraY 0.5 give y = (2-0.5+4)/2 = 2.75 and z = -9.5-0.5-6 =
            // -16.
            Camera.transform.position = new Vector3 (0, (2-cameraY+(hashirasyutugen.takasa-4))/2, -9.5f-cameraY-(hashirasyutugen.takasa-4)*1.5f);
        }
    }
}
