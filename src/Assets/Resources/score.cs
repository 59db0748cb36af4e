using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Draws the running total, which kekka writes directly.
/// </summary>
public class score : MonoBehaviour
{
    public static float gamescore;
    public Text scoretext;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Totals of ten million or more show a fixed capped text.
        if (gamescore >= 10000000)
        {
            scoretext.text = "SCORE  :999999";
        }
        else
        {
            // Truncates to int and pads to six digits, so 1234.5 shows as 001234.
            scoretext.text = "SCORE  :" + ((int)gamescore).ToString("D6");
        }
    }
}
