using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Title button: resets the static state before returning to the start scene.
/// </summary>
public class titleback : MonoBehaviour
{
    public GameObject targetObject2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnClick3()
    {
        // Same resets as retry, because statics outlive the scene change.
        life.stagecount = 1;
        score.gamescore = 0;
        jikan.nokoritime = 60;
        Debug.Log("titleback");
        SceneManager.LoadScene("start");
    }
}
