/*
 * Shows and hides a help panel made of a button and text plus a close button and text. Start hides
 * all four, OnClick3 shows them and OnClick4 hides them again.
 */
using UnityEngine;
using UnityEngine.UI;

public class asobikata : MonoBehaviour
{
    public Button asobikata1;
    public Text asobikataT1;
    public Button tojiru;
    public Text tojiruT;
    // Start is called before the first frame update
    void Start()
    {
        // The buttons are made non-interactable and the texts disabled rather than deactivated, so
        // the objects stay in the scene.
        asobikata1.interactable = false;
        asobikataT1.enabled     = false;
        tojiru.interactable     = false;
        tojiruT.enabled         = false;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnClick3()
    {
        Debug.Log("asobikata");
        asobikata1.interactable = true;
        asobikataT1.enabled     = true;
        tojiru.interactable     = true;
        tojiruT.enabled         = true;
    }
    public void OnClick4()
    {
        Debug.Log("tojiru");
        asobikata1.interactable = false;
        asobikataT1.enabled     = false;
        tojiru.interactable     = false;
        tojiruT.enabled         = false;
    }
}
