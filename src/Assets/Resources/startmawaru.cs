using UnityEngine;

/// <summary>
/// Spins its object around Y for the title screen.
/// </summary>
public class startmawaru : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Scaling by deltaTime gives 5 degrees per second whatever the frame rate.
        transform.Rotate (new Vector3(0, 5 * Time.deltaTime, 0));
    }
}
