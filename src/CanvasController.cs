/*
 * Drives a gameplay scene's UI panels, pause, game over and scene changes, and starts ball
 * spawning. Awake and PlayGame both start audio, hide the object tagged "justshow" and schedule
 * inball 0.2 s later to place a ball at (0,0,2). Time.timeScale acts as the shared pause switch:
 * OnPause and GameOver set it to 0, while Continue, PlayGame and Retry set it to 1. Other scripts
 * end a round by setting the public gameover flag, which Update turns into a GameOver call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CanvasController : MonoBehaviour
{
    /// <summary>
    /// Static so it survives the scene reload; Retry sets it true and MainMenu sets it false before
    /// loading a scene.
    /// </summary>
    public static bool isretry = false;

    public bool pause = false;

    public GameObject menupanel;

    public GameObject pausepanel;

    public GameObject settingspanel;

    public GameObject gameplaypanel;

    public GameObject gameoverpanel;

    public GameObject quitpanel;

    public GameObject rateuspanel;

    public float totaltime = 30f;

    public Text timeText;

    public float remainingtime;

    public bool gameover;



    public AudioSource backgroundaudio;

    public AudioSource whistleaudio;


    public GameObject ball;


    // Use this for initialization
    void Awake()
    {

        // Runs before Start reassigns the two audio fields, so it plays whichever sources were
        // assigned in the Inspector.
        StartSound();
        GameObject.FindGameObjectWithTag("justshow").SetActive(false);
        Invoke("inball", 0.2f);

    }

    void Start()
    {

        backgroundaudio = GetComponent<AudioSource>();
        whistleaudio = GameObject.Find("BallSpawn").GetComponent<AudioSource>();

        gameover = false;
        // timeScale persists across scene loads and MainMenu sets it to 0 before leaving, so the
        // scene resets it here.
        Time.timeScale = 1;

        pause = false;
    }



    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            MainMenu();
        }

        if (gameover)
        {
            // While gameover stays true, each frame schedules another GameOver call 0.2 s later.
            Invoke("GameOver", 0.2f);
        }
    }
    public void ratepressed()
    {
        // A Rate value of 0 stops the rate-us panel from being offered again; laterpressed leaves
        // the value unchanged.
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



    public Text currenttext;
    public Text highscoretext;

    public Score scoreref;

    public void OnPause()
    {
        Time.timeScale = 0;
        pausepanel.SetActive(true);

        backgroundaudio.Pause();

        currenttext.text = "Current Score: " + scoreref.count;

        highscoretext.text = string.Empty + PlayerPrefs.GetInt("highscore");
    }

    public void Continue()
    {

        pausepanel.SetActive(false);
        backgroundaudio.UnPause();
        Time.timeScale = 1;

    }

    public void MainMenu()
    {

        AdsManager.instance.showInterstitial(0);

        Time.timeScale = 0;

        isretry = false;
        SceneManager.LoadScene(1);
    }

    public void PlayGame()
    {

        Time.timeScale = 1;

        gameplaypanel.SetActive(true);
        menupanel.SetActive(false);

        StartSound();

        GameObject.FindGameObjectWithTag("justshow").SetActive(false);
        Invoke("inball", 0.2f);

    }

    void inball()
    {

        Vector3 startpos = new Vector3(0f, 0f, 2f);

        Instantiate(ball, startpos, Quaternion.identity);

    }


    public void Retry()
    {
        AdsManager.instance.showInterstitial(0);
        Time.timeScale = 1;


        isretry = true;
        // Reloads build index 2, the same scene MainMenu.PlayGameClassic opens.
        SceneManager.LoadScene(2);
    }

    public void GameOver()
    {

        Time.timeScale = 0;
        gameoverpanel.SetActive(true);
        gameplaypanel.SetActive(false);

        backgroundaudio.Stop();
    }


    void ShowAds()
    {
        AdsManager.instance.showInterstitial(0);
        // Three seconds after showing an ad, it requests a fresh interstitial so the next show
        // call has one loaded.
        Invoke("LoadAdsAgain", 3f);
    }

    void LoadAdsAgain()
    {
        AdsManager.instance.loadInterstitial(0);
    }



    public void showleaderboard()
    {
        Leaderboard.instance.openLeaderboard();
    }



    public void Exit()
    {
        quitpanel.SetActive(true);
    }

    public void NoExit()
    {

        quitpanel.SetActive(false);

    }


    void StartSound()
    {
        // An "issounds" value of 0 means sound is on; the other scripts test the same key the same
        // way.
        if (PlayerPrefs.GetInt("issounds") == 0)
        {
            whistleaudio.Play();
            backgroundaudio.Play();
        }
    }
}
