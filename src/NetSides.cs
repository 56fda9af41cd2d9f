/*
 * Treats a ball touching the side of the net as a miss. It shares static flags with Score:
 * whichever of the two sees a ball first, while SwipeControl.once and oncehit allow it, clears
 * oncehit, turns the ball's collider into a trigger, and handles the ball. The other script sees
 * its flag and stays out. A miss here marks a ball icon on the keeper's LeftRight, resets the
 * streak, and may end the game or schedule a pickup.
 */
using UnityEngine;

public class NetSides : MonoBehaviour
{
    public LeftRight character;

    public Sprite ballswaste;

    public ShowEffects animoheffects;

    public AudioSource ohhaudio;

    public Score scoreref;

    public bool iscollided = true;

    /// <summary>
    /// Static and reset in Start; it is set on every ball contact and stops Score from counting the
    /// same shot.
    /// </summary>
    public static bool ishitsides;

    SphereCollider coll;

    // Use this for initialization
    void Start()
    {
        ishitsides = false;
        ohhaudio = GetComponent<AudioSource>();

        if (GameObject.FindWithTag("GoalKeeper") != null)
        {
            character = GameObject.FindWithTag("GoalKeeper").GetComponent<LeftRight>();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision other)
    {
        if (iscollided && other.gameObject.tag == "Ball")
        {


            ishitsides = true;


            if (!Score.ishitnet && ishitsides == true && SwipeControl.once && SwipeControl.oncehit == true)
            {

                SwipeControl.oncehit = false;

                coll = other.transform.GetComponent<SphereCollider>();
                // As a trigger the ball passes through the net; OnCollisionExit sets it back.
                coll.isTrigger = true;


                if (character)
                {
                    if (character.i <= 2)
                    {
                        character.ballsleft[character.i].sprite = ballswaste;

                        animoheffects.animate();

                        scoreref.ComicCounter();

                        if (PlayerPrefs.GetInt("issounds") == 0)
                        {
                            ohhaudio.Play();
                        }

                        character.i--;

                        Over();
                    }

                    // Reads character.i after the decrement, so the pickup is scheduled when this
                    // miss left only one ball.
                    if (character.i == 0 && character.allowpickup == true)
                    {

                        Invoke("BallPickSpawn", 3f);
                        character.allowpickup = false;

                        print("pickup");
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


    void BallPickSpawn()
    {
        GameObject.Find("BallSpawn").GetComponent<BallSpawn>().PickUpsSpawn();
    }

    void Over()
    {
        if (character)
            if (character.i < 0)
                GameObject.Find("ButtonHandler").GetComponent<CanvasController>().gameover = true;
    }
}
