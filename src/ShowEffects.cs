using UnityEngine;


/// <summary>
/// Plays the "ShowEffect" trigger on this object's Animator.
/// </summary>
public class ShowEffects : MonoBehaviour {

    Animator anim;

    // Use this for initialization
    void Start () {

        anim = GetComponent<Animator>();

    }
	
	// Update is called once per frame
	void Update () {
		
	}

   public void animate()
    {

        // anim is set in Start, so calling this earlier throws.
        anim.SetTrigger("ShowEffect");

    }
}
