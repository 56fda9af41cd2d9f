/*
 * Turns a one-finger swipe into a kick of the ball this component sits on. Update calls
 * DetectSwipe each frame. On touch start it records the position and spawns a trail that follows
 * the finger, and each move adds the angle from the start point to allAngles. On release it
 * classifies the swipe, and only upward ones (Up, UpLeft, UpRight) call ShootBall, which clamps
 * speed and force and applies one impulse. Update then pushes the ball sideways for swingDuration
 * seconds, chosen by comparing the middle and last sampled angles, and ReturnBall swaps in a fresh
 * ball four seconds later.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class SwipeControl : MonoBehaviour
{
    #region Fields

    /// <summary>
    /// None is set when there is no touch or when the swipe is shorter than minSwipeLength.
    /// </summary>
    public enum Swipe { Up,Down,Left,Right,None,UpLeft,UpRight,DownLeft,DownRight }
    
    private Vector2 firstPressPos;
    private Vector2 midPressPos;
    private Vector2 secondPressPos;
    /// <summary>
    /// Measured in screen pixels between the touch-down and release positions.
    /// </summary>
    public float minSwipeLength = 200f;
    /// <summary>
    /// Limit on the off-axis part of the normalized swipe: with 0.5 a swipe counts as Up only while
    /// |x| &lt; 0.5, about 30 degrees either side of vertical.
    /// </summary>
    public float tweakFactor = 0.5f;

    private Vector2 currentSwipe;
    /// <summary>
    /// Static, so every instance shares the most recent classification.
    /// </summary>
    public static Swipe swipeDirection;

    private float startTime;
    private Vector3 startPos;
    private Vector3 midPos;
    private Vector3 endPos;
    private Vector3 forceFinal=new Vector3();
    private GameObject trail;
    /// <summary>
    /// Angles in degrees from Mathf.Atan, so every sample lies between -90 and 90.
    /// </summary>
    private ArrayList allAngles;

    private float speedFinal;
    private float eventTime;
    private float midAngle;
    private float finalAngle;
    /// <summary>
    /// Applied as a local-x force on each Update frame while Time.time - eventTime is below
    /// swingDuration.
    /// </summary>
    private float swingFactor=100f;
    private float swingDuration=1f;
    private bool swingActivate;

    private Vector3 force;
    private float speed;
    private Rigidbody rb;
    private int ballLeftCount;
    public bool isKickedPlayer;
    public bool collisiononce;
    public static bool once, oncehit;
#endregion
    #region Methods
    /// <summary>
    /// Cached in Awake so that Start, which runs later, can already zero the velocity.
    /// </summary>
    void Awake()
    {
        rb = GetComponent<Rigidbody>();
    }

    void Start()
    {
        rb.velocity = Vector3.zero;
        allAngles = new ArrayList();
        swingActivate = false;
        force = Vector3.zero;
        speed = 0;
        // Static flags are cleared so the new ball starts with no kick or net hit recorded.
        once = false;
        oncehit = false;
        Score.ishitnet = false;
        NetSides.ishitsides = false;
    }

    void Update()
    {
        DetectSwipe();
        // Curve logic: with finalAngle -20 and midAngle -35, |mid| - |final| = 15 > 10, so
        // -swingFactor is added; with finalAngle 30 and midAngle 15, final - mid = 15 > 10, so
        // -swingFactor is added too.
        if (swingActivate)
        {
            if (finalAngle < 0)
            {
                // When the path crossed from a positive middle angle to a negative final one, push
                // toward -x; this check is independent of the magnitude checks below.
                if (midAngle > 0 && Time.time - eventTime < swingDuration)
                {
                    rb.AddRelativeForce(-swingFactor, 0, 0);
                }
                if(Mathf.Abs(midAngle) - Mathf.Abs(finalAngle) > 10)
                {
                    if (Time.time - eventTime < swingDuration)
                    {
                        rb.AddRelativeForce(-swingFactor, 0, 0);
                    }
                }
                else if (Mathf.Abs(finalAngle) - Mathf.Abs(midAngle) > 10)
                {
                    if (Time.time - eventTime < swingDuration)
                    {
                        rb.AddRelativeForce(swingFactor, 0, 0);
                    }
                }
            }

            else if (finalAngle >= 0)
            {
                if (midAngle < 0)
                {
                    if (Time.time - eventTime < swingDuration)
                    {
                        rb.AddRelativeForce(swingFactor, 0, 0);
                    }
                }
                else if (finalAngle - midAngle > 10)
                {
                    if (Time.time - eventTime < swingDuration)
                    {
                        rb.AddRelativeForce(-swingFactor, 0, 0);
                    }
                }
                else if (midAngle - finalAngle > 10)
                {
                    if (Time.time - eventTime < swingDuration)
                    {
                        rb.AddRelativeForce(swingFactor, 0, 0);
                    }
                }
            }
        }
        
    }

    public void DetectSwipe()
    {
        // Only the first touch is read; with no touches the direction resets to None every frame.
        if (Input.touches.Length > 0)
        {
            Touch sw = Input.GetTouch(0);
            
            // The trail == null guard stops a new swipe from starting while one is still in
            // progress.
            if (sw.phase == TouchPhase.Began&&trail==null)
            {
                startTime = Time.time;
                allAngles.Clear();
                firstPressPos = new Vector2(sw.position.x, sw.position.y);
                startPos.x = firstPressPos.x;
                startPos.y = firstPressPos.y;
                // Depth is set to the ball's distance from the camera so ScreenToWorldPoint places
                // the point in the ball's plane.
                startPos.z = transform.position.z - Camera.main.transform.position.z;
                startPos = Camera.main.ScreenToWorldPoint(startPos);
                trail = Instantiate(Resources.Load("DottedContinuousTrail"), startPos, Quaternion.identity) as GameObject;
            }



            if (sw.phase == TouchPhase.Moved && trail != null)
            {
                midPressPos = new Vector2(sw.position.x, sw.position.y);
                midPos.x = midPressPos.x;
                midPos.y = midPressPos.y;
                midPos.z = transform.position.z - Camera.main.transform.position.z;
                midPos = Camera.main.ScreenToWorldPoint(midPos);
                trail.transform.position = midPos;
                Vector2 a=midPos - startPos;
                // Atan(y/x) drops the quadrant, so moves of (1,1) and (-1,-1) both give 45
                // degrees.
                float angle = Mathf.Atan(a.y / a.x) * Mathf.Rad2Deg;
                allAngles.Add(angle);
            }

            if (sw.phase == TouchPhase.Ended && trail != null)
            {
                Destroy(trail);
                secondPressPos = new Vector2(sw.position.x, sw.position.y);
                endPos.x = secondPressPos.x;
                endPos.y = secondPressPos.y;
                endPos.z = transform.position.z - Camera.main.transform.position.z;
                endPos = Camera.main.ScreenToWorldPoint(endPos);
                Vector2 finalPos = endPos - startPos;
                float distance = Mathf.Sqrt(Mathf.Pow(finalPos.x, 2) + Mathf.Pow(finalPos.y, 2));
                float timeDiff = Time.time - startTime;
                // Speed in world units per second over the whole swipe.
                speed = distance / timeDiff;
                force = endPos - startPos;
                // z is replaced by the length of the world delta, so forward push grows with swipe
                // length; e.g. delta (1,2,0) gives z ≈ 2.24, and over 0.5 s force becomes (2, 4,
                // 4.47).
                force.z = force.magnitude;
                force = (force) / (Time.time - startTime);

                bool candidate=false;

                currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

                //make sure it was a legit swipe, not a tap
                if (currentSwipe.magnitude < minSwipeLength)
                {
                    swipeDirection = Swipe.None;
                    return;
                    
                }
                // Normalizing makes the tweakFactor tests compare direction only, not length.
                currentSwipe.Normalize();
                // Straight directions are tested before diagonals, so a near-vertical upward swipe
                // is Up rather than UpLeft or UpRight; downward and sideways swipes never shoot.
                if (currentSwipe.y > 0 && currentSwipe.x > -tweakFactor && currentSwipe.x < tweakFactor)
                {
                    swipeDirection = Swipe.Up;
                    candidate = true;
                }
                else if (currentSwipe.y < 0 && currentSwipe.x > -tweakFactor && currentSwipe.x < tweakFactor)
                {
                    swipeDirection = Swipe.Down;
                }
                else if (currentSwipe.x < 0 && currentSwipe.y > -tweakFactor && currentSwipe.y < tweakFactor)
                {
                    swipeDirection = Swipe.Left;
                }
                else if (currentSwipe.x > 0 && currentSwipe.y > -tweakFactor && currentSwipe.y < tweakFactor)
                {
                    swipeDirection = Swipe.Right;
                }
                else if (currentSwipe.y > 0 && currentSwipe.x < 0)
                {
                    swipeDirection = Swipe.UpLeft;
                    candidate = true;
                }
                else if (currentSwipe.y > 0 && currentSwipe.x > 0)
                {
                    swipeDirection = Swipe.UpRight;
                    candidate = true;
                }
                else if (currentSwipe.y < 0 && currentSwipe.x < 0)
                {
                    swipeDirection = Swipe.DownLeft;
                }
                else if (currentSwipe.y < 0 && currentSwipe.x > 0)
                {
                    swipeDirection = Swipe.DownRight;
                }

                


                if (candidate)
                {
                    eventTime=Time.time;
                    forceFinal = force * 1.5f;
                    speedFinal = speed;
                    // Middle sample by integer division: with 7 samples, index 3 is used.
                    midAngle = (float)allAngles[allAngles.Count / 2];
                    finalAngle = (float)allAngles[allAngles.Count- 1];

                    ShootBall();

                }

            
            }

            

        }

        else
        {
            swipeDirection = Swipe.None;
        }
    }

    public void ShootBall()
    {
        // Speed remap: 6 or more becomes 3.6, 3 to 6 is scaled by 0.6 (5 gives 3), 2 or less is
        // divided by 0.4 (1.5 gives 3.75), and values between 2 and 3 stay unchanged.
        ballLeftCount -= 1;
        if (speed >= 3)
        {
        	if (speed >= 6) 
        	{
        		speed = 3.6f;
        	} 
        	else
        	{
            	speed = speed * 0.6f;
        	}
        }
        else if (speed <= 2)
        {
            speed = speed / 0.4f;
        }
        // Forward and upward parts are capped at 5 and 3 before being multiplied by speed.
        if (force.z >= 5f)
        {
            force.z = 5f;
        }
        if (force.y >= 3f)
        {
            force.y = 3f;
        }

        // Impulse is relative to the ball's own axes.
        rb.AddRelativeForce(force * speed, ForceMode.Impulse);
        isKickedPlayer = true;
        // Turns on the curve logic in Update, timed from eventTime.
        swingActivate = true;
        once = true;
        oncehit = true;
        StartCoroutine("ReturnBall");
    }

    /// <summary>
    /// After 4 seconds, refills ballLeftCount to 5, but only if it is exactly 0, then spawns the next
    /// ball and removes this one.
    /// </summary>
    IEnumerator ReturnBall()
    {
        yield return new WaitForSeconds(4f);
        if (ballLeftCount == 0)
        {
            ballLeftCount = 5;
            
        }
        // The scene must contain an object named BallSpawn with a BallSpawn component; it is
        // looked up by name each time.
        GameObject.Find("BallSpawn").GetComponent<BallSpawn>().Spawn();
        Destroy(gameObject);
    }
#endregion
}
