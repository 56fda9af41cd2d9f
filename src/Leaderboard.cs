/*
 * Signs in to Google Play Game Services at start. On request it submits the stored high score if
 * it beats the last one sent, then opens the leaderboard. The show_leaderboard flag carries that
 * request across the asynchronous sign-in and submit events, whose handlers finish the job, and
 * the object survives scene loads.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute(System.Type type)
	{
	}
}

public class Leaderboard : MonoBehaviour {

	public string leaderboard_id;
	public static Leaderboard instance;

	bool show_leaderboard;

	// Use this for initialization
	void Start () {
		instance = this;


		GPGManager.authenticationSucceededEvent += HandleOnGPGSUserAuthenticationSucceeded;
		GPGManager.authenticationFailedEvent += HandleOnGPGSUserAuthenticationFailed;
		GPGManager.submitScoreFailedEvent += HandleOnGPGSScoreFailed;
		GPGManager.submitScoreSucceededEvent += OnScoreSubmitted;
		PlayGameServices.authenticate();



		show_leaderboard = false;

		// The last submitted score is seeded at 0, so any high score above zero is submitted the
		// first time.
		if(PlayerPrefs.HasKey("last_leader_score") == false){
			PlayerPrefs.SetInt("last_leader_score", 0);
		}

		DontDestroyOnLoad(this.gameObject);
		
	}

	public void openLeaderboard(){
		if(PlayGameServices.isSignedIn()){
			submit_score();

		}
		else{
			show_leaderboard=true;
			PlayGameServices.authenticate();
		}
	}

	void submit_score(){
		show_leaderboard = true;
		// For example, a high score of 12 against a last submitted 10 is submitted, and
		// OnScoreSubmitted opens the board; otherwise the board opens at once.
		if(PlayerPrefs.GetInt("highscore") > PlayerPrefs.GetInt("last_leader_score")){
			PlayGameServices.submitScore( leaderboard_id, PlayerPrefs.GetInt("highscore"), string.Empty);
		}
		else{
			PlayGameServices.showLeaderboards();
			show_leaderboard = false;
		}
	}

	void HandleOnGPGSUserAuthenticationSucceeded( string param )
	{
		if(show_leaderboard){
			show_leaderboard=false;
			submit_score();
		}

	}
	
	
	/// <summary>
	/// Clearing the flag keeps a later sign-in from opening the board unasked.
	/// </summary>
	void HandleOnGPGSUserAuthenticationFailed( string error )
	{
		show_leaderboard = false;
		
	}
	
	
	void OnScoreSubmitted( string leaderboardId, Dictionary<string,object> scoreReport )
	{
		// Only a submit to this leaderboard updates last_leader_score, which keeps the same score
		// from being sent again.
		if(leaderboardId == leaderboard_id){
			PlayerPrefs.SetInt("last_leader_score", PlayerPrefs.GetInt("highscore"));
		}

		if(show_leaderboard){
			PlayGameServices.showLeaderboards();
			show_leaderboard = false;
		}
	}
	
	
	void HandleOnGPGSScoreFailed( string leaderboardId, string error )
	{
		Debug.Log( "report Score Failed Event: " + error );
	}
	
}
