/*
 * Holds the end-of-game panel and the best score. Start hides every element, zeroes the static
 * Just counter and loads HighScore from PlayerPrefs. owari is sent by life when stamina runs out;
 * it fills in the result, best score and just count, then shows them.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameover : MonoBehaviour
{
    public Button GameoverButton;
    public Text GameoverText;
    public Button GameoverButton2;
    public Text GameoverText2;
    public Button TitlebackButton;
    public Text TitlebackText;
    public Text JustText;
    public Text HighScoreText;

    public static int Just;
    public static int HighScore;

    void Start()
    {
        GameoverButton.interactable  = false;
        GameoverText.enabled         = false;
        GameoverButton2.interactable = false;
        GameoverText2.enabled        = false;
        TitlebackButton.interactable = false;
        TitlebackText.enabled        = false;
        JustText.enabled             = false;
        HighScoreText.enabled        = false;
        Just = 0;
        HighScore = PlayerPrefs.GetInt("HIGHSCORE", 0);
    }

    void Update()
    {
        
    }

    public void owari()
    {

        // A tie falls to the else branch, which rewrites the same value. A higher score replaces
        // HighScore and is saved under "HIGHSCORE" so it lasts into later sessions.
        if(HighScore > score.gamescore)
        {
            // D6 pads to six digits, so 1234 shows as 001234, and the cast drops any fraction.
            GameoverText.text = "結果:"+((int)score.gamescore).ToString("D6")+"点";
            HighScoreText.text = "ハイスコア:"+HighScore.ToString("D6")+"点";
        }
        else
        {
            GameoverText.text = "結果:"+((int)score.gamescore).ToString("D6")+"点";
            HighScore = (int)score.gamescore;
            HighScoreText.text = "ハイスコア:"+HighScore.ToString("D6")+"点";
            PlayerPrefs.SetInt("HIGHSCORE", HighScore);
        }
        GameoverButton.interactable  = true;
        GameoverText.enabled         = true;
        GameoverButton2.interactable = true;
        GameoverText2.enabled        = true;
        TitlebackButton.interactable = true;
        TitlebackText.enabled        = true;
        JustText.text                = "ジャスト:"+Just.ToString()+"回";
        JustText.enabled             = true;
        HighScoreText.enabled        = true;
    }
}
