using UnityEngine;
using UnityEngine.UI;

public class jikan : MonoBehaviour
{
    public static float nokoritime = 60;
    public Text time;
    public GameObject targetObject;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        time.text = "残り時間:"+nokoritime;
        if(nokoritime > 0)
        {
            // Countdown pauses while life.tairyoku is zero or below.
            if (life.tairyoku > 0){
                nokoritime -= 1 * Time.deltaTime;
            }
        }
        else
        {
            time.text = "残り時間:0.0";
            // Sent every frame once time runs out, so "owari" must handle repeated calls.
            targetObject.SendMessage("owari");
        }
        
    }
}
