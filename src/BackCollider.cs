/*
 * Handles a ball entering the trigger behind the goalkeeper. Each ball counts once and marks one
 * slot in the goalkeeper's ball display as lost, with effects and the miss sound. The game ends
 * once the index drops below zero.
 */
using UnityEngine;

public class BackCollider : MonoBehaviour {
	public  LeftRight character;
	public Sprite ballswaste;
	public ShowEffects animoheffects;
	public AudioSource ohhaudio;
	public Score scoreref;
	public SwipeControl swipecontroler;
	public bool  iscollided=true;
	// Use this for initialization
	void Start () {
		ohhaudio=GetComponent<AudioSource> ();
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
		if(iscollided){
			// collisiononce marks the ball so that later trigger entries of the same ball are
			// ignored.
			if (other.gameObject.tag=="Ball"&&other.gameObject.GetComponent<SwipeControl>().collisiononce==false)
			{
				 
			   
					other.gameObject.GetComponent<SwipeControl>().collisiononce=true;
					if(character)
					{
						if(character.i<=2)
						{ 
							character.ballsleft[character.i].sprite=ballswaste;
							character.i--;
							animoheffects.animate();
							scoreref.ComicCounter();
							if(PlayerPrefs.GetInt("issounds")==0)
							{
							ohhaudio.Play();
							}
							Over();
						}
						// This runs after the decrement, so i going from 1 to 0 schedules one
						// pickup in 3 seconds, and clearing allowpickup stops repeats.
						if(character.i==0 && character.allowpickup)
						{
							Invoke("BallPickSpawn",3f);
							character.allowpickup=false;
							print("pickup");
						}
					}
			  
			}
		}
	}
   void BallPickSpawn()
	{
		GameObject.Find("BallSpawn").GetComponent<BallSpawn>().PickUpsSpawn();
	}
	void Over()
	{
		if(character)
		{
			if(character.i<0)
			{
				GameObject.Find("ButtonHandler").GetComponent<CanvasController>().gameover=true;
			}
		}
	}	
}
