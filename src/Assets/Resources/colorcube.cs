/*
 * Drops a colored cube prefab from height 10 when one of the keys Z, X, C, V, B, N or M is
 * pressed, one cube per key per press. Each key has its own int flag, which goes to 1 on the first
 * frame the key is held. That blocks further spawns until the key is released and the flag resets
 * to 0. CubePR rolls a fresh pose into the public fields just before each Instantiate reads them.
 */
using UnityEngine;

public class colorcube : MonoBehaviour
{
    public GameObject RCube;
    public GameObject OCube;
    public GameObject YCube;
    public GameObject GCube;
    public GameObject BCube;
    public GameObject NCube;
    public GameObject PCube;
    public float Crx;
    public float Cry;
    public float Crz;
    public float Cpx;
    public float Cpz;

    int z = 0;
    int x = 0;
    int v = 0;
    int c = 0;
    int b = 0;
    int n = 0;
    int m = 0;

    void Start()
    {
        
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Z))
        {
            if(z == 0)
            {
                z = 1;
                CubePR();
                // Holding Z over many frames spawns one red cube; releasing it and pressing again
                // spawns another.
                Instantiate(RCube, new Vector3(Cpx, 10, Cpz), new Quaternion (Crx, Cry, Crz, 0));
            }
        }
        else
        {
            z = 0;
        }

        if (Input.GetKey(KeyCode.X))
        {
            if(x == 0)
            {
                x = 1;
                CubePR();
                Instantiate(OCube, new Vector3(Cpx, 10, Cpz), new Quaternion (Crx, Cry, Crz, 0));
            }
        }
        else
        {
            x = 0;
        }

        if (Input.GetKey(KeyCode.C))
        {
            if(c == 0)
            {
                c = 1;
                CubePR();
                Instantiate(YCube, new Vector3(Cpx, 10, Cpz), new Quaternion (Crx, Cry, Crz, 0));
            }
        }
        else
        {
            c = 0;
        }

        if (Input.GetKey(KeyCode.V))
        {
            if(v == 0)
            {
                v = 1;
                CubePR();
                Instantiate(GCube, new Vector3(Cpx, 10, Cpz), new Quaternion (Crx, Cry, Crz, 0));
            }
        }
        else
        {
            v = 0;
        }

        if (Input.GetKey(KeyCode.B))
        {
            if(b == 0)
            {
                b = 1;
                CubePR();
                Instantiate(BCube, new Vector3(Cpx, 10, Cpz), new Quaternion (Crx, Cry, Crz, 0));
            }
        }
        else
        {
            b = 0;
        }

        if (Input.GetKey(KeyCode.N))
        {
            if(n == 0)
            {
                n = 1;
                CubePR();
                Instantiate(NCube, new Vector3(Cpx, 10, Cpz), new Quaternion (Crx, Cry, Crz, 0));
            }
        }
        else
        {
            n = 0;
        }

        if (Input.GetKey(KeyCode.M))
        {
            if(m == 0)
            {
                m = 1;
                CubePR();
                Instantiate(PCube, new Vector3(Cpx, 10, Cpz), new Quaternion (Crx, Cry, Crz, 0));
            }
        }
        else
        {
            m = 0;
        }
    }

    /// <summary>
    /// This uses the int overload of Random.Range, whose max is exclusive. Angles are whole numbers
    /// from 0 to 359, and x and z are -4 to 3, so a cube never spawns at x or z of 4.
    /// </summary>
    public void CubePR ()
    {
        Crx = Random.Range(0, 360);
        Cry = Random.Range(0, 360);
        Crz = Random.Range(0, 360);
        Cpx = Random.Range(-4, 4);
        Cpz = Random.Range(-4, 4);
    }
}
