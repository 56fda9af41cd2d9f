/*
 * Button handlers that log a message and open sharing through the Facebook and Twitter integration
 * singletons.
 */
using UnityEngine;

public class Socialshare : MonoBehaviour {

	public void facebookShare()
	{
		print("facbook open");
		FacebookIntegration.Instance.OpenFacebook ();
				

	}
	public void TwitterShare()
	{
		print("Twitter opentwitter");
		TwitterIntegration.Instance.OpenTwitter ();
	}
	
}
