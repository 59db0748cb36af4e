/*
 * Tracks stamina and stage number. Start sets 20 stamina at stage 1, and each Minus subtracts
 * kekka.sa, the last absolute error.
 */
using UnityEngine;
using UnityEngine.UI;

public class life : MonoBehaviour
{
    public Text nokori;
    public Text stage;

    public static float tairyoku;
    public static int stagecount;

    public GameObject targetObject;

    // Start is called before the first frame update
    void Start()
    {
        tairyoku = 20;
        nokori.text = "残り体力:"+tairyoku.ToString();
        stagecount = 1;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Minus()
    {
        tairyoku = tairyoku - kekka.sa;
        // At zero or below, stamina is clamped to 0 and owari is sent to targetObject. Otherwise
        // the stage count advances, which moves hashirasyutugen to its wider ranges.
        if(tairyoku <= 0)
        {
            Debug.Log("gameoverrrrrrrrrrr");
            tairyoku = 0;
            nokori.text = "残り体力:"+tairyoku.ToString();
            targetObject.SendMessage("owari");
        }
        else
        {
            nokori.text = "残り体力:"+tairyoku.ToString();
            stagecount = stagecount + 1;
            stage.text = "STAGE" + stagecount.ToString();
        }
    }
}
