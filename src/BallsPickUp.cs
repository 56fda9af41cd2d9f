/*
 * Restores a lost ball when a ball hits this pickup: it plays a sound and, if there is room, fills
 * the next slot and removes itself.
 */
using UnityEngine;

public class BallsPickUp : MonoBehaviour {
	public LeftRight character;
	public Sprite ballspickup;
	public AudioSource ballpickaudio;
	// Use this for initialization
	void Start () {
		ballpickaudio=GetComponent<AudioSource>();
		if(GameObject.FindWithTag("GoalKeeper")!=null)
		{
			character=GameObject.FindWithTag("GoalKeeper").GetComponent<LeftRight>();
		}
		
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Ball")
		{
			ballpickaudio.Play();
			if(character)
			{
				// With i at 1, slot 2 gets the pickup sprite and i becomes 2, but at 2 the pickup
				// only plays its sound and stays.
				if(character.i<=1)
				{
					character.ballsleft[character.i+1].sprite=ballspickup;
					character.i++;
					Destroy(gameObject);
				}
			}
		}
	}
}
