/*
 * Builds one pillar per stage. Its height takasa is static and read by the camera and kekka, and
 * its width is haba. The ranges for both widen as life.stagecount passes 9, 19 and 29.
 */
using UnityEngine;

public class hashirasyutugen : MonoBehaviour
{
    public GameObject hashira;

    public static float takasa;

    public float haba;

    public void Start()
    {
        if(life.stagecount < 9)
        {
            // The int Range excludes its max, so this tier gives whole heights 2 to 9 and the last
            // tier gives 8 to 29.
            takasa = Random.Range(2, 10);
            haba = 1;
        }
        else if (life.stagecount < 19)
        {
            takasa = Random.Range(4, 15);
            haba = Random.Range(1f, 2f);
        }
        else if (life.stagecount < 29)
        {
            takasa = Random.Range(6, 20);
            haba = Random.Range(1f, 3f);
        }
        else
        {
            takasa = Random.Range(8, 30);
            haba = Random.Range(1f, 4f);
        }
        hashira.transform.localScale = new Vector3 (haba, takasa, haba);
        Instantiate(hashira, new Vector3 (0, takasa/2, 0), this.transform.rotation);
        Debug.Log("高さ:" + takasa.ToString());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
