/*
 * Handles the menu scene's buttons: mode selection, store links, the leaderboard, and the quit
 * confirmation that Escape opens. Awake preloads an interstitial so the play buttons can show it
 * before loading scene 2 for classic or scene 3 for time attack.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{

    
    ButtonHandler handler;
    public GameObject quitpanel;
    // Use this for initialization

    void Awake()
    {

        AdsManager.instance.loadInterstitial(0);

    }

    void Start()
    {

        handler = GetComponentInParent<ButtonHandler>();

    }

    // Update is called once per frame
    void Update()
    {

        if (PlayerPrefs.GetInt("issounds") == 1)
        {

        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            quitpanel.SetActive(true);
        }


    }

    public void showleaderboard()
    {
        Leaderboard.instance.openLeaderboard();
    }

    public void Like()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegames.soccer.penalty.kicks");
    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleGames");
    }

    public void PlayGameClassic()
    {
        AdsManager.instance.showInterstitial(0);
        SceneManager.LoadScene(2);
        // LoadScene takes effect later, so this line still runs and undoes the 0 timeScale that
        // CanvasController.MainMenu leaves behind.
        Time.timeScale = 1;
    }

    public void PlayGameTimeAttack()
    {
        AdsManager.instance.showInterstitial(0);
        SceneManager.LoadScene(3);
        Time.timeScale = 1;
    }


    public void Quit()
    {
        Application.Quit();
    }

    public void NoQuit()
    {
        quitpanel.SetActive(false);
    }
}
