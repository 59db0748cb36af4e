using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Next button: forwards to kekka.Kettei on targetObject.
/// </summary>
public class tugi : MonoBehaviour
{
    public GameObject targetObject;
    public InputField kaitouran;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnClick()
    {
        // Repeats the time and life guard so nothing is sent after the game has ended.
        if(jikan.nokoritime > 0)
        {
            if(life.tairyoku > 0)
            {
                // SendMessage finds Kettei by name, so renaming that method breaks this call.
                targetObject.SendMessage("Kettei");
                Debug.Log("tugi");
            }
        }
    }
}
