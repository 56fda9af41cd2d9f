using UnityEngine;

/// <summary>
/// Reads swipes to steer the goalkeeper left or right.
/// </summary>
public class KeeperMovement : MonoBehaviour
{
    private Vector3 fp;   //First finger position
    private Vector3 lp;   //Last finger position
    public bool isKicked;


    public SwipeControl swipe;
    private float dragDistance;  //minimum distance for a swipe to be registered

    // Use this for initialization
    void Start()
    {
        // The swipe threshold scales with the screen, for example 54 px on a 1080-px-wide screen.
        // Integer maths truncates the value.
        dragDistance = Screen.width * 5 / 100; //dragDistance is 5% of the screen width

    }

    // Update is called once per frame
    void Update()
    {
        isKicked = swipe.isKickedPlayer;
        playerGoalie();
    }

    void playerGoalie()
    {
        // Every active touch writes to the same fp and lp, so with several fingers the positions
        // can mix.
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                fp = touch.position;
                lp = touch.position;
            }

            if (touch.phase == TouchPhase.Ended)
            {
                lp = touch.position;

                //Check if Swipe            

                if (Mathf.Abs(lp.x - fp.x) > dragDistance || Mathf.Abs(lp.y - fp.y) > dragDistance)
                { //It's a drag                                                                            
                    // A swipe that is mostly horizontal picks the direction. Mostly vertical
                    // swipes do nothing.
                    if (Mathf.Abs(lp.x - fp.x) > Mathf.Abs(lp.y - fp.y))
                    {
                        if (lp.x > fp.x)  //If the movement was to the right
                        {
                            // The keeper is found by name on each swipe, so the object must be
                            // named exactly "GoalKeeper".
                            GameObject.Find("GoalKeeper").GetComponent<LeftRight>().right = true;

                        }
                        else if (lp.x < fp.x)
                        {
                            GameObject.Find("GoalKeeper").GetComponent<LeftRight>().right = false;
                            GameObject.Find("GoalKeeper").GetComponent<LeftRight>().left = true;

                        }
                    }
                    else if (lp.y > fp.y)
                    {


                    }

                }


            }
        }
    }
}
