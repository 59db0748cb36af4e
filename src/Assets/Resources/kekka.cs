/*
 * Judges the player's height guess against the current pillar. Pressing Space or calling Kettei
 * parses the input field. A number sets sa to the guess minus takasa and shows the signed error;
 * sa then holds the absolute value, which Score turns into points and Minus takes off stamina.
 * After scoring, the pillar clone is destroyed, Start is resent to targetObject3 and Minus to
 * targetObject4.
 */
using UnityEngine;
using UnityEngine.UI;

public class kekka : MonoBehaviour
{
    public static float nyuuryoku;
    public static float sa;
    public InputField kaitouran;
    public static float i;
    public GameObject targetObject3;
    public GameObject targetObject4;
    public Text Sabun;
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("メノメモリー");
        nyuuryoku = 0;
        kaitouran.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey fires on every frame Space is held. After a hit the field is cleared, so later
        // frames fail to parse and just clear it again.
        if (Input.GetKey(KeyCode.Space)){
            if(jikan.nokoritime > 0 && life.tairyoku > 0)
            {
                Debug.Log("入力:" + kaitouran.text);
                // TryParse only gates the step; Parse then reads the same text again into
                // nyuuryoku.
                bool isNumeric = float.TryParse(kaitouran.text, out i);
                Debug.Log(isNumeric);
                if (isNumeric == true)
                {
                    nyuuryoku = float.Parse(kaitouran.text);
                    sa = nyuuryoku - hashirasyutugen.takasa;
                    if (sa == 0)
                    {
                        Sabun.text = "ジャスト!!";
                    }
                    else if (sa > 0)
                    {
                        Sabun.text = "誤差　+" + sa.ToString();
                    }
                    else
                    {
                        Sabun.text = "誤差　" + sa.ToString();   
                    }
                    // The sign has to be shown before this point, because from here on sa holds
                    // the absolute error shared with Score and the Minus message.
                    if (sa <= 0)
                    {
                        sa = sa * -1;
                    }
                    Debug.Log("誤差:" + sa.ToString());
                    kaitouran.text = "";
                    Score();
                    Destroy(GameObject.Find("Hashira(Clone)"));
                    targetObject3.SendMessage("Start");
                    targetObject4.SendMessage("Minus");
                }
                else
                {
                    Debug.Log("sdkaljghbuiqyt7e4bqtnewuaiehfgowsakdhfudgiagdjsgおにぎり");
                    kaitouran.text = "";
                }
            }
        }
    }

    /// <summary>
    /// Runs the same judging as the Space path when tugi.OnClick sends a Kettei message. Input that
    /// is not a number is ignored and left in the field as typed.
    /// </summary>
    public void Kettei()
    {
        if(jikan.nokoritime > 0)
        {
            if(life.tairyoku > 0)
            {
                Debug.Log("kettei");
                Debug.Log("入力:" + kaitouran.text);
                bool isNumeric = float.TryParse(kaitouran.text, out i);
                Debug.Log(isNumeric);
                if (isNumeric == true)
                {
                    nyuuryoku = float.Parse(kaitouran.text);
                    sa = nyuuryoku - hashirasyutugen.takasa;
                    if (sa == 0)
                    {
                        Sabun.text = "ジャスト!!";
                    }
                    else if (sa > 0)
                    {
                        Sabun.text = "誤差　+" + sa.ToString();
                    }
                    else
                    {
                        Sabun.text = "誤差　" + sa.ToString();   
                    }
                    if (sa <= 0)
                    {
                        sa = sa * -1;
                    }
                    Debug.Log("誤差:" + sa.ToString());
                    kaitouran.text = "";
                    Score();
                    Destroy(GameObject.Find("Hashira(Clone)"));
                    targetObject3.SendMessage("Start");
                    targetObject4.SendMessage("Minus");
                }
            }
        }
        else
        {
            Debug.Log("sdkaljghbuiqyt7e4bqtnewzesrdtfgybhunijmkouaiehfgowおにぎり");
            kaitouran.text = "";
        }
    }

    /// <summary>
    /// An exact guess adds 5000 points, 2 to jikan.nokoritime, 2 stamina and one Just. Otherwise
    /// points are 1000 minus 100 per unit of error, floored at 1: an error of 3.5 gives 650, and an
    /// error of 12 gives 1.
    /// </summary>
    public void Score()
    {
        if(sa == 0)
        {
            score.gamescore = score.gamescore + 5000;
            jikan.nokoritime = jikan.nokoritime + 2;
            life.tairyoku = life.tairyoku + 2;
            gameover.Just = gameover.Just + 1;
        }
        else
        {
            float goukei = 1000 - 100 * sa;
            if (goukei <= 0)
            {
                goukei = 1;
            }
            score.gamescore = score.gamescore + goukei;
        }
    }
}
