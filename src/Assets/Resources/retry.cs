using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Retry button: resets the static state, then reloads the stage scene.
/// </summary>
public class retry : MonoBehaviour
{
    public GameObject targetObject;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnClick2()
    {
        // Statics survive LoadScene, so each must be reset here; life is reset by life.Start.
        life.stagecount = 1;
        Debug.Log("retry");
        score.gamescore = 0;
        jikan.nokoritime = 60;
        // The scene name "stage" must match a scene in the build.
        SceneManager.LoadScene("stage");
    }
}
