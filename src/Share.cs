using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Decides whether to show the rate panel and shares text through the Android chooser.
/// </summary>
public class Share : MonoBehaviour
{
    public string subject;
    public string body;
    public GameObject rateuspanel;

    // Use this for initialization
    void Start()
    {
        // A first run turns the prompt on.
        if (!PlayerPrefs.HasKey("Rate"))
        {
            PlayerPrefs.SetInt("Rate", 1);
        }
        // An unset "Played" reads as 0, and 0 % 5 == 0, so the prompt shows whenever "Played" is a
        // multiple of 5 and "Rate" is 1.
        if (PlayerPrefs.GetInt("Rate") == 1 && PlayerPrefs.GetInt("Played") % 5 == 0)
        {
            rateuspanel.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ratepressed()
    {
        PlayerPrefs.SetInt("Rate", 0);
        rateuspanel.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegames.soccer.penalty.kicks");
    }

    public void laterpressed()
    {
        // Sets "Played" to 1, which is not a multiple of 5, so the prompt stays hidden until
        // "Played" is changed again.
        PlayerPrefs.SetInt("Played", 1);
        print(PlayerPrefs.GetInt("Played"));
        rateuspanel.SetActive(false);
    }

    public void nothankspressed()
    {
        PlayerPrefs.SetInt("Rate", 0);
        rateuspanel.SetActive(false);
    }

    public void ShareIt()
    {
        //Reference of AndroidJavaClass class for intent
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        //Reference of AndroidJavaObject class for intent
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        //call setAction method of the Intent object created
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        //set the type of sharing that is happening
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        //add data to be passed to the other activity i.e., the data to be sent
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        // The subject and body come from the inspector fields.
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        //get the current activity
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        //start the activity by sending the intent data
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        // Opens the chooser titled "Share Via" on top of the Unity activity.
        currentActivity.Call("startActivity", jChooser);
    }
}
