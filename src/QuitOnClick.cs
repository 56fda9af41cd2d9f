using UnityEngine;

/// <summary>
/// Opens the quit panel when Back is pressed.
/// </summary>
public class QuitOnClick : MonoBehaviour {
    public GameObject quitpanel;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            quitpanel.SetActive(true);
        }
    }

    public void Quit()
    {
        Application.Quit();
    }

}
