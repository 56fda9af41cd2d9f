/*
 * Runs a timed round. Update counts down from totaltime using Time.timeSinceLevelLoad and shows it
 * as mm:ss, and reaching 00:00 sets gameover. That flag leads to one delayed TimeUp call, then
 * GameOver a second later. It also spawns the first ball, handles pause, continue, menu and retry
 * (scene loads plus an interstitial), shows the quit panel, and shows a rate-us prompt. TargetHit
 * extends the round by raising totaltime.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TimeAttackGameManager : MonoBehaviour {
	public bool pause;
	public GameObject menupanel,pausepanel,settingspanel,gameplaypanel,timeuppanel,gameoverpanel,quitpanel,rateuspanel;
	public Text timeText;
	public float remainingtime;
	public static bool isretry=false;
	public bool gameover;
	bool istimeup;
	public float totaltime=30f;
    public AudioSource backgroundaudio;
    public AudioSource whistleaudio;

    public GameObject ball;

	int minut,second;

	public Animator timeupanim;

	public Text currenttext,highscoretext;
	public Score scoreref;

	void Awake()
	{
        StartSound();
		GameObject.FindGameObjectWithTag ("justshow").SetActive (false);
		// The first ball is spawned 0.2 s later rather than during Awake.
		Invoke ("inball", 0.2f);
	
	}

	// Use this for initialization
	void Start () {
		
        backgroundaudio = GetComponent<AudioSource>();

        whistleaudio = GameObject.Find("BallSpawn").GetComponent<AudioSource>();

		gameover = false;
		Time.timeScale = 1;
		pause = false;



    // Rate 1 keeps the prompt enabled; ratepressed and nothankspressed set it to 0 for good.
    if (!PlayerPrefs.HasKey("Rate"))
        {
            PlayerPrefs.SetInt("Rate", 1);
        }

        if (PlayerPrefs.GetInt("Rate") == 1)
        {
            // Shown when Played is a multiple of 5, e.g. 0, 5 or 10; an unset key reads as 0, so
            // the prompt shows.
            if (PlayerPrefs.GetInt("Played") % 5 == 0)
            {
                rateuspanel.SetActive(true);
            }

        }

    }
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyDown (KeyCode.Escape))
				MainMenu ();

		// istimeup latches so TimeUp is scheduled only once.
		if (gameover && !istimeup) {
		
			istimeup = true;
			Invoke ("TimeUp", 1f);
		
		}

		
		
		
		if (Time.timeScale == 1) {
			remainingtime = totaltime - Time.timeSinceLevelLoad;
			// The cast applies before the division: 75.4 s becomes 75, shown as 01:15; a value
			// just below zero becomes 0, showing 00:00.
			minut = (int)remainingtime / 60;
			second = (int)remainingtime % 60;
			timeText.text = string.Format ("{0:00}:{1:00}",minut,second);
			
		}

		// Still-zero minutes and seconds left from a paused frame also count as time up.
		if (minut <= 0 && second <= 0) {
		
			gameover = true;
		
		}

		
		
		
		
	
	}


    public void ratepressed()
    {
        PlayerPrefs.SetInt("Rate", 0);
        rateuspanel.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegames.soccer.penalty.kicks");
    }
    public void laterpressed()
    {
        rateuspanel.SetActive(false);
    }
    public void nothankspressed()
    {
        PlayerPrefs.SetInt("Rate", 0);
        rateuspanel.SetActive(false);
    }

    public void OnPause()
	{
		Time.timeScale = 0;
		pausepanel.SetActive (true);

        backgroundaudio.Pause();

        currenttext.text = "Current Score: " + scoreref.count;

        highscoretext.text = "" + PlayerPrefs.GetInt("TimeHighscore");

	}

	public void Continue()
	{
		Time.timeScale = 1;
		pausepanel.SetActive (false);

        backgroundaudio.UnPause();

    }
	public void MainMenu()
	{
	    Time.timeScale = 0;
		isretry=false;
		// Scene index 1 is loaded, then an interstitial is requested with the static AdsManager.
		SceneManager.LoadScene (1);

		AdsManager.instance.showInterstitial (0);
	}

	public void PlayGame()
	{
		
        Time.timeScale = 1;
		gameplaypanel.SetActive (true);
		menupanel.SetActive (false);
        StartSound();
        GameObject.FindGameObjectWithTag ("justshow").SetActive (false);
		Invoke ("inball", 0.2f);

    }

	void inball()
	{
		Vector3 ballspawnposition = new Vector3 (0f, 0f, 2f);
		Instantiate (ball, ballspawnposition, Quaternion.identity);
	}

	public void Retry()
	{
		Time.timeScale = 1;
		// isretry is static, so it keeps its value after the scene reload.
		isretry=true;
		SceneManager.LoadScene (3);
		AdsManager.instance.showInterstitial (0);
	}

	public void TimeUp()
	{
		Time.timeScale = 0;
        timeuppanel.SetActive(true);
        timeupanim.SetTrigger("timeover");
		gameplaypanel.SetActive (false);
        // Time scale is set back to 1 so that the Invoke of GameOver, which uses scaled time,
        // actually fires.
        Time.timeScale = 1f;
        Invoke("GameOver", 1f);

	}

	public void GameOver()
	{
        // Freezing time stops the countdown and the round's physics behind the game-over panel.
        Time.timeScale = 0;
        timeuppanel.SetActive(false);
		gameoverpanel.SetActive (true);
		gameplaypanel.SetActive (false);
        backgroundaudio.Stop();
	}

	void ShowAds()

	{
		AdsManager.instance.showInterstitial (0);
		// A new interstitial is requested 3 seconds after one is shown.
		Invoke ("LoadAdsAgain", 3f);
	}

	void LoadAdsAgain()
	{
		AdsManager.instance.loadInterstitial (0);
	}

	public void showleaderboard()
	{
		Leaderboard.instance.openLeaderboard ();
	}


	public void Exit()
	{
		quitpanel.SetActive (true);
	}

	public void NoExit()
	{
	
			quitpanel.SetActive (false);
	
	}

    void StartSound()
    {
        // An issounds value of 0 means sound is enabled.
        if (PlayerPrefs.GetInt("issounds") == 0)
        {
            whistleaudio.Play();
            backgroundaudio.Play();
        }
    }
}
