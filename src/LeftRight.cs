/*
 * Moves the goalkeeper back and forth between p1 and p2 and counts the player's remaining balls.
 * Movement starts only once the score reaches 6, and runs in cycles of 5 s moving and 2 s still.
 * When the keeper blocks a ball, it marks a ball icon as lost, resets the streak, and sets
 * CanvasController.gameover after the last life is used.
 */
using UnityEngine;
using UnityEngine.UI;


public class LeftRight : MonoBehaviour
{
    private Vector3 startPos;
    public float delta = 1.0f;
    public float speed = 1.0f;
    /// <summary>
    /// Index of the next icon in ballsleft to mark lost: 2, then 1, then 0. Three blocks use up all
    /// icons, and the third leaves i at -1, which Over treats as game over. NetSides also decreases
    /// it.
    /// </summary>
    public int i = 2;
    public static bool allowmove = false;
    public Score scorecount;
    public Image[] ballsleft;
    public Sprite ballswaste;
    public GameObject ballspick;
    public bool allowpickup;

    public ShowEffects animooopseffects;


    public AudioSource oooppssaudio;

    // Use this for initialization
    void Start()
    {
        oooppssaudio = GetComponent<AudioSource>();
        allowmove = true;
        startPos = transform.position;

        right = true;

        Invoke("StopMovement", 5f);
    }

    // Update is called once per frame
    void Update()
    {
        // Pickups are enabled only while a single ball remains.
        if(i == 0)
        {
            allowpickup = true;
        }

        if (allowmove==true && scoreref.count >= 6)
        {

            if (right)
            {
                transform.position = Vector3.MoveTowards(transform.position, p1.position, speed * Time.deltaTime);
            }
            else if (left)
            {
                transform.position = Vector3.MoveTowards(transform.position, p2.position, speed * Time.deltaTime);
            }
            // Within 0.7 units of an end point the direction flips, so the keeper bounces between
            // p1 and p2.
            if (Vector3.Distance(transform.position, p1.position) < 0.7f)
            {
                right = false;
                left = true;

            }
            else if (Vector3.Distance(transform.position, p2.position) < 0.7f)
            {
                right = true;
                left = false;

            }
        }
    }

    void StopMovement()
    {
        // Each call flips allowmove and reschedules itself: 5 s after movement starts, 2 s after
        // it stops.
        allowmove = !allowmove;

        if(allowmove)
        {
            Invoke("StopMovement", 5f);
        }
        else
        {
            Invoke("StopMovement", 2);
        }
    }

    public Transform p1;
    public Transform p2;

    public bool left;
    public bool right;

    public Score scoreref;

    public SwipeControl swipecontroler;

    void OnCollisionEnter(Collision obj)
    {
        // The collisiononce flag on the ball keeps one ball from costing more than one life.
        if (obj.gameObject.tag == "Ball" && obj.gameObject.GetComponent<SwipeControl>().collisiononce == false)
        {
            obj.gameObject.GetComponent<SwipeControl>().collisiononce = true;
           
            
            animooopseffects.animate();
   
            if (i <= 2)
            {
                ballsleft[i].sprite = ballswaste;

                scoreref.ComicCounter();

                if (PlayerPrefs.GetInt("issounds") == 0)
                {
                    oooppssaudio.Play();
                }

                i--;

                Over();

            }

            if (allowpickup)
            {

                // The pickup spawns after 3 s, and only if i is still 0 by then.
                Invoke("BallPickSpawn", 3f);
                allowpickup = false;
            }

        }
    }

    public void BallPickSpawn()
    {


        if (i == 0)
        {
            GameObject.Find("BallSpawn").GetComponent<BallSpawn>().PickUpsSpawn();
        }

    }

    void Over()
    {
        if (i < 0)
            GameObject.Find("ButtonHandler").GetComponent<CanvasController>().gameover = true;
    }
}
