/*
 * Each frame reads scoreref.count and, at exactly 5, 10, 15 or 20, triggers the matching banner
 * animation and hides the previous banner. Because the check runs every frame, the trigger fires
 * again on each frame the count stays at that value.
 */
using UnityEngine;

public class ImageEffects : MonoBehaviour
{

    public Score scoreref;

    public ShowEffects animgreateffects;
    public ShowEffects animawesomeeffects;
    public ShowEffects animperfecteffects;
    public ShowEffects animwoweffects;

    public GameObject great;
    public GameObject awesome;
    public GameObject perfect;
    public GameObject wow;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (scoreref.count == 5)
        {
            animgreateffects.animate();
        }
        else if(scoreref.count == 10)
        {
            great.SetActive(false);
            animawesomeeffects.animate();
        }
        else if (scoreref.count == 15)
        {
            awesome.SetActive(false);
            animperfecteffects.animate();
        }
        else if (scoreref.count == 20)
        {
            perfect.SetActive(false);
            animwoweffects.animate();
        }
    }
}
