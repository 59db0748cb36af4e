/*
 * Plays BGM once across scenes. The static AudioLoad counter lets only the first instance play and
 * survive scene loads.
 */
using UnityEngine;

public class audio : MonoBehaviour
{
    public AudioSource BGM;
    public static int AudioLoad = 1;
    private void Start()
    {
        if (AudioLoad < 2)
        {
            BGM.Play();
            DontDestroyOnLoad(this);
            AudioLoad ++;
        }
        else
        {
            BGM.Stop();
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
