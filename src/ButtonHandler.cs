/*
 * Toggles sound from the UI and shows the matching icon. The choice is kept in the issounds
 * preference, where 0 means on and 1 means off.
 */
using UnityEngine;

public class ButtonHandler : MonoBehaviour {
	public bool issounds;
	public GameObject soundson;
	public GameObject soundsoff;
	// Use this for initialization
	void Start () {
		OnOff();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void SoundEffect()
	{
		if(soundsoff.activeSelf)
		{
			soundson.SetActive(true);
			soundsoff.SetActive(false);
			issounds=true;
			PlayerPrefs.SetInt("issounds",0);
		}
		else
		{
			soundson.SetActive(false);
			soundsoff.SetActive(true);
			issounds=false;  
			PlayerPrefs.SetInt("issounds",1);
		}
		
	}
	
	void OnOff()
	{
		// GetInt returns 0 for a missing key, so the sound-on icon shows by default.
		if(PlayerPrefs.GetInt("issounds")==1)
		{
			soundsoff.SetActive(true);
			soundson.SetActive(false);
		}
		else if( PlayerPrefs.GetInt("issounds")==0)
		{
			soundson.SetActive(true);
			soundsoff.SetActive(false);
			
		}
	}
}
