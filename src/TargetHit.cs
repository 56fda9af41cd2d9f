/*
 * Scores a ball passing through this target. On trigger it hides the target, plays the break
 * sound, and briefly shows the effect objects in p. It then raises count and comiccount on the
 * Score found on the net-tagged object and stores the count. When comiccount reaches 5, 10, 15 or
 * 20 it adds bonus seconds to the TimeAttackGameManager and plays a matching effect. The ball's
 * collisiononce flag limits each ball to scoring one target.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetHit : MonoBehaviour {
    public GameObject[] p;

    Animator targetanim;

    public SwipeControl swipecontroler;

    public Score scoreref;

    public TimeAttackGameManager timemanager;

    public AudioSource targetbreak;

    // Use this for initialization
    void Start () {

        targetanim = GetComponent<Animator>();

        // Inspector references are replaced only when objects with these tags exist.
        if(GameObject.FindWithTag("net") != null)
        {
        scoreref = GameObject.FindWithTag("net").GetComponent<Score>();
        }

        if(GameObject.FindWithTag("handler") != null)
        {
        timemanager = GameObject.FindWithTag("handler").GetComponent<TimeAttackGameManager>();
        }

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // collisiononce, set below, keeps one ball from scoring again on this or another target.
        if (other.gameObject.tag == "Ball" && !other.gameObject.GetComponent<SwipeControl>().collisiononce)
        {
            gameObject.SetActive(false);
            foreach (var go in p)
            {
				// The break sound restarts once for each effect object and again after scoring.
				targetbreak.Play ();
                go.SetActive(true);
                // Each effect object lives 0.3 seconds.
                Destroy(go, 0.3f);
            }
            other.gameObject.GetComponent<SwipeControl>().collisiononce = true;
           

            scoreref.count++;

            scoreref.comiccount++;

            scoreref.counttext.text =  "x " +scoreref.count;
            scoreref.FinalScore.text = "" +scoreref.count;
			// TimeScore holds the latest count, overwritten on every hit.
			PlayerPrefs.SetInt ("TimeScore", scoreref.count);

            // Bonus table: 5 hits add 3 s, 10 add 5 s, 15 add 8 s, 20 add 12 s; exact equality
            // means each fires once as the combo passes it.
            if (scoreref.comiccount == 5)
            {
                timemanager.totaltime += 3f;
                scoreref.animgreateffects.animate();
                // An issounds value of 0 means sound is on, matching
                // TimeAttackGameManager.StartSound.
                if (PlayerPrefs.GetInt("issounds") == 0)
                {
                    scoreref.greataudio.Play();
                }
            }

            else if (scoreref.comiccount == 10)
            {
                timemanager.totaltime += 5f;
                scoreref.animawesomeeffects.animate();
                if (PlayerPrefs.GetInt("issounds") == 0)
                {
                    scoreref.awesomeaudio.Play();
                }
            }

            else if (scoreref.comiccount == 15)
            {
                timemanager.totaltime += 8f;
                scoreref.animperfecteffects.animate();
                if (PlayerPrefs.GetInt("issounds") == 0)
                {
                    scoreref.perfectaudio.Play();
                }
            }

            else if (scoreref.comiccount == 20)
            {
                timemanager.totaltime += 12f;
                scoreref.animwoweffects.animate();
                if (PlayerPrefs.GetInt("issounds") == 0)
                {
                    scoreref.wowaudio.Play();
                }
            }
            // The target is already inactive; the delayed Destroy removes it for good.
            Destroy(gameObject, 0.5f);
            scoreref.allowhittarget = true;
			targetbreak.Play ();
            // Removes the first object tagged target, which need not be this one.
            Destroy(GameObject.FindWithTag("target"), 1f);
        }
    }
    }
