using UnityEngine;

public class Buttonpresssound : MonoBehaviour {
	public AudioSource buttonpress;
	// Use this for initialization
	void Start () {
		buttonpress=GetComponent<AudioSource>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void  OnButtonPress()
	{
		// Plays only while the issounds preference is 0, meaning sound on.
		if(PlayerPrefs.GetInt("issounds")==0)
		{
			buttonpress.Play();
		}
	}
}
