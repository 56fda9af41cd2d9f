/*
 * Keeps one TwitterIntegration alive across scenes and starts the Prime31 Twitter Android plugin
 * with the configured key and secret. Logging in triggers a reward: on success it posts title and
 * rateUs as one status. It then adds coinReward to the PlayerPrefs integer stored under coinData,
 * saves, and raises PostSucceeded. Login failure is handled by an empty method.
 */
using UnityEngine;
using Prime31;

public delegate void OnPostSucceededEventHandler(object source, System.EventArgs args);

public delegate void PostSucceededEventHandler(object source, System.EventArgs args);

public class TwitterIntegration : MonoBehaviour
{

    public static TwitterIntegration Instance = null;
    public string twitterKey;
    public string twitterSecret;

    public string title;

    public string rateUs;

    public string coinData;

    public int coinReward;

    public event PostSucceededEventHandler PostSucceeded; // Delegate

    /// <summary>
    /// The null check skips raising the event when nothing has subscribed.
    /// </summary>
    protected virtual void OnPostSucceeded()
    {
        if (PostSucceeded != null)
        {
            PostSucceeded(this, System.EventArgs.Empty);
        }
    }

    void Awake()
    {
        // A later copy destroys itself, so the first instance, kept by DontDestroyOnLoad, is the
        // one that survives scene loads.
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            Instance = this;
        }
    }

    // Use this for initialization
    void Start()
    {
        TwitterAndroid.init(twitterKey, twitterSecret, "twitterplugin");

        // Handlers are attached to static plugin events, so they must be set before OpenTwitter is
        // used.
        TwitterManager.loginSucceededEvent += TwitterManager_loginSucceededEvent;
        TwitterManager.loginFailedEvent += TwitterManager_loginFailedEvent;
    }

    public void OpenTwitter()
    {
        // This will open your application sign-in page on Twitter, or ask
        //you to sign-in if you are not already logged in through your web browser.
        print("Twitter showLogingDialog");
        TwitterAndroid.showLoginDialog(false);

    }

    void PostTwitter()
    {
        TwitterAndroid.postStatusUpdate(title + System.Environment.NewLine+ rateUs);

    }

    void TwitterManager_loginFailedEvent(string obj)
    {
    }

    void TwitterManager_loginSucceededEvent(string obj)
    {
        PostTwitter();
        // The reward is credited right after the post is requested; the post's own outcome is not
        // awaited here.
        PlayerPrefs.SetInt(coinData, PlayerPrefs.GetInt(coinData) + coinReward);
        PlayerPrefs.Save();
        OnPostSucceeded();
    }
}
