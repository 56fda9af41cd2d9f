/*
 * Detects goals and keeps score and high scores. The mode comes from which scene is loaded,
 * ClassicGamePlay or TimeAttackGamePlay, since GetSceneByName is valid only for a loaded scene. A
 * ball hitting the net counts as a goal when NetSides has not claimed it and SwipeControl allows
 * it. In classic mode a goal raises count and the streak comiccount, plays the streak effects, and
 * stores the score. Each frame, Update saves a new high score for the active mode and, in time
 * attack, turns allowhittarget into a target spawn 0.5 s later. LeftRight and NetSides call
 * ComicCounter on a miss.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Score : MonoBehaviour
{
    public int count;
    public int comiccount;

    public Text counttext;

    public int highscore;
    public Text highscoretext;

    public int Timehighscore;
    public Text timehighscoretext;

    public Text FinalScore;

    public GameObject keeper;

    private Animator netanim;

    public ShowEffects animgreateffects;
    public ShowEffects animawesomeeffects;
    public ShowEffects animperfecteffects;
    public ShowEffects animwoweffects;

    public GameObject great;
    public GameObject awesome;
    public GameObject perfect;
    public GameObject wow;

    public AudioSource catchaudio;

    public AudioSource greataudio;
    public AudioSource awesomeaudio;
    public AudioSource perfectaudio;
    public AudioSource wowaudio;

    public SphereCollider coll;

    public NetSides netsidesref;

    /// <summary>
    /// Static flag shared with NetSides; set on any ball contact with this object and reset in this
    /// file only by Start.
    /// </summary>
    public static bool ishitnet;

    Scene targetsceneclassic;
    Scene targetscenetime;
    public bool allowhittarget;

    // Use this for initialization
    void Start()
    {
        ishitnet = false;
        netanim = GetComponent<Animator>();
        count = 0;
        comiccount = 0;


        //classicgameplay
        targetsceneclassic = SceneManager.GetSceneByName("ClassicGamePlay");
        if (targetsceneclassic.IsValid())
        {
            // The second argument is the fallback when no high score is saved yet, so the
            // inspector value is kept.
            highscore = PlayerPrefs.GetInt("highscore", highscore);
            highscoretext.text = string.Empty + highscore;
        }



        //TimeAttack

        targetscenetime = SceneManager.GetSceneByName("TimeAttackGamePlay");
        if (targetscenetime.IsValid())
        {
            Timehighscore = PlayerPrefs.GetInt("TimeHighscore", Timehighscore);
            timehighscoretext.text = string.Empty + Timehighscore;
        }

        catchaudio = GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {

        if (targetscenetime.IsValid())
        {
            // A higher count replaces the best score, its label and the saved TimeHighscore on
            // that same frame.
            if (count > Timehighscore)
            {
                Timehighscore = count;
                timehighscoretext.text = string.Empty + count;
                PlayerPrefs.SetInt("TimeHighscore", Timehighscore);
            }
            if (allowhittarget)
            {
                Invoke("SpawnTarget", 0.5f);
                allowhittarget = false;
            }
        }
        if (targetsceneclassic.IsValid())
        {
            if (count > highscore)
            {
                highscore = count;
                highscoretext.text = string.Empty + count;
                PlayerPrefs.SetInt("highscore", highscore);
            }
        }
    }



    void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.tag == "Ball")
        {
            ishitnet = true;

            // Counts only if the ball has not touched the side, which would make it a miss, and
            // this shot's oncehit is still set. Clearing oncehit below stops both net scripts from
            // counting the ball again.
            if (!NetSides.ishitsides && ishitnet == true && SwipeControl.once && SwipeControl.oncehit == true)
            {

                SwipeControl.oncehit = false;


                coll = obj.transform.GetComponent<SphereCollider>();
                // Lets the ball pass through the net; OnCollisionExit turns the trigger off again.
                coll.isTrigger = true;

                Debug.Log("Collision detected");

                netanim.SetTrigger("vib");

                if (PlayerPrefs.GetInt("issounds") == 0)
                {
                    catchaudio.Play();
                }


                if (targetsceneclassic.IsValid())
                {
                    count++;
                    comiccount++;

                    // ShowHighScore later adds ClassicScore into ClassicTotalScore and resets it
                    // to 0.
                    PlayerPrefs.SetInt("ClassicScore", count);

                    counttext.text = "x " + count.ToString();

                    FinalScore.text = string.Empty + count.ToString();




                    // comiccount counts goals since the last miss: five straight goals reach 5 and
                    // play the great effect. A miss after 4 goals resets it through ComicCounter,
                    // so five more goals are needed. Effects fire only at exactly 5, 10, 15 and
                    // 20.
                    if (comiccount == 5)
                    {
                        animgreateffects.animate();

                        if (PlayerPrefs.GetInt("issounds") == 0)
                        {
                            greataudio.Play();
                        }



                    }
                    else if (comiccount == 10)
                    {
                        animawesomeeffects.animate();

                        if (PlayerPrefs.GetInt("issounds") == 0)
                        {
                            awesomeaudio.Play();
                        }




                    }
                    else if (comiccount == 15)
                    {
                        animperfecteffects.animate();
                        if (PlayerPrefs.GetInt("issounds") == 0)
                        {
                            perfectaudio.Play();
                        }


                    }
                    else if (comiccount == 20)
                    {
                        animwoweffects.animate();

                        if (PlayerPrefs.GetInt("issounds") == 0)
                        {
                            wowaudio.Play();
                        }


                    }

                }
            }

        }




    }

    void OnCollisionExit()
    {

        recollider();
    }

    void recollider()
    {

        coll.isTrigger = false;
    }

    public void ComicCounter()
    {

        comiccount = 0;


    }

    void SpawnTarget()
    {
        GameObject.Find("BallSpawn").GetComponent<BallSpawn>().TargetSpawn();
    }
}
