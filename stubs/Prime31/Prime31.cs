// A plain stand-in for Prime31's Facebook, Twitter and Play Game Services plug-ins for Android,
// which can't be had here. Each service signs the player in, so the game's jobs run to their
// end; each action prints what it would send. A test may call a manager's events itself for a
// refusal that the device would report.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prime31
{
    public class P31Error
    {
        public string message;
    }

    public static class FacebookManager
    {
        public static Action sessionOpenedEvent;
        public static Action<P31Error> loginFailedEvent;
        public static Action<string> shareDialogSucceededEvent;
        public static Action<P31Error> shareDialogFailedEvent;
    }

    public static class FacebookAndroid
    {
        static bool session;

        public static void init(bool printDeviceHashId) => Console.WriteLine("Facebook init");

        public static bool isSessionValid() => session;

        /// <summary>
        /// Unlike the plug-in, which shows the login screen and reports its outcome later, this
        /// stub opens the session at once and raises sessionOpenedEvent before returning, whatever
        /// permissions were asked.
        /// </summary>
        public static void loginWithReadPermissions(string[] permissions)
        {
            Console.WriteLine("Facebook login asking for " + string.Join(", ", permissions));
            session = true;
            FacebookManager.sessionOpenedEvent?.Invoke();
        }

        public static void showFacebookShareDialog(Dictionary<string, object> parameters)
        {
            Console.WriteLine("Facebook share dialog: " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
            FacebookManager.shareDialogSucceededEvent?.Invoke(string.Empty);
        }
    }

    public static class TwitterManager
    {
        public static Action<string> loginSucceededEvent;
        public static Action<string> loginFailedEvent;
    }

    public static class TwitterAndroid
    {
        public static void init(string consumerKey, string consumerSecret, string callbackUrlScheme) => Console.WriteLine("Twitter init with key " + consumerKey);

        public static void showLoginDialog(bool useExternalBrowserForAuthentication)
        {
            Console.WriteLine("Twitter login");
            TwitterManager.loginSucceededEvent?.Invoke("player");
        }

        public static void postStatusUpdate(string status) => Console.WriteLine("Twitter post: " + status);
    }

    public static class GPGManager
    {
        public static Action<string> authenticationSucceededEvent;
        public static Action<string> authenticationFailedEvent;
        public static Action<string, Dictionary<string, object>> submitScoreSucceededEvent;
        public static Action<string, string> submitScoreFailedEvent;
    }

    public static class PlayGameServices
    {
        static bool signedIn;

        /// <summary>
        /// Sign-in likewise succeeds synchronously here, raising authenticationSucceededEvent
        /// inside authenticate.
        /// </summary>
        public static void authenticate()
        {
            Console.WriteLine("Play Game Services sign-in");
            signedIn = true;
            GPGManager.authenticationSucceededEvent?.Invoke("player");
        }

        public static bool isSignedIn() => signedIn;

        public static void submitScore(string leaderboardId, long score, string scoreTag)
        {
            Console.WriteLine("Play Game Services submits " + score + " to " + leaderboardId);
            GPGManager.submitScoreSucceededEvent?.Invoke(leaderboardId, new Dictionary<string, object> { { "score", score } });
        }

        public static void showLeaderboards() => Console.WriteLine("Play Game Services shows the leaderboards");
    }
}
