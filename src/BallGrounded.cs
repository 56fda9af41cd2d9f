using UnityEngine;

public class BallGrounded : MonoBehaviour {
	public Score scoreref;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void  OnCollisionEnter (Collision other)
	{
		if(other.gameObject.tag=="Ball")
		{
			print("Collision");
			// After the ball touches the ground, it stops acting as a trigger and collides
			// solidly.
			other.transform.GetComponent<SphereCollider>().isTrigger=false;
		}
	}
}
