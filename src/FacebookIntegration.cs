/*
 * Wraps Facebook sharing on Android as a singleton that persists across scenes. Start initialises
 * the plugin and subscribes to its events. OpenFacebook shows the share dialog, or starts a login
 * when there is no valid session. A successful login raises sessionOpened, which calls
 * OpenFacebook again so the dialog follows the login, and a successful share raises PostSucceeded
 * for any listeners.
 */
using System;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public class FacebookIntegration : MonoBehaviour
{
    public event OnPostSucceededEventHandler PostSucceeded;
    public string facebookTitle;
    public string description;
    public string iconURL;
    public string rateUsLink;
    public string coinData;
    public int coinReward;

    public static bool forfbsave = false;

    protected virtual void OnPostSucceeded()
    {
        // Listeners are optional; without the null check, raising the event with no subscriber
        // would throw.
        if (PostSucceeded != null)
            PostSucceeded(this, EventArgs.Empty);
    }


    public static FacebookIntegration Instance = null;
    public int mode;
    // Use this for initialization
    void Awake()
    {
        // A second copy, for example from reloading the scene that holds it, destroys itself so
        // Instance keeps the first.
        if (Instance)
        {
            // An Instance already exists, destroy this one
            Destroy(gameObject);
        }
        else
        {
            // If not, set Instance to this
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
    }
    void Start()
    {
        FacebookAndroid.init(true);
        //Facebook Events

        FacebookManager.loginFailedEvent += FacebookManager_loginFailedEvent;
        FacebookManager.sessionOpenedEvent += FacebookManager_sessionOpenedEvent;
        FacebookManager.shareDialogSucceededEvent += FacebookManager_shareDialogSucceededEvent;
        FacebookManager.shareDialogFailedEvent += FacebookManager_shareDialogFailedEvent;

    }

    public void OpenFacebook()
    {
        if (FacebookAndroid.isSessionValid())
        {

            // The dialog content comes from inspector fields, with rateUsLink as the shared link.
            var data = new Dictionary<string, object>()
            {
                {"contentURL", rateUsLink},
                {"title", facebookTitle},
                {"imageURL", iconURL},
                {"description", description}
            };

            FacebookAndroid.showFacebookShareDialog(data);
        }
        else
        {

            FacebookAndroid.loginWithReadPermissions(new[] { "email", "user_birthday", "user_friends" });

        }

    }

    private void FacebookManager_loginFailedEvent(P31Error error)
    {
    }

    private void FacebookManager_sessionOpenedEvent()
    {
        OpenFacebook();
    }

    private void FacebookManager_shareDialogSucceededEvent(string result)
    {
        OnPostSucceeded();
    }
    private void FacebookManager_shareDialogFailedEvent(P31Error error)
    {
    }
}
