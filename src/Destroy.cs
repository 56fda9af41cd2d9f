using UnityEngine;

/// <summary>
/// Removes this object when something tagged "Ball" enters its trigger.
/// </summary>
public class Destroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Ball")
        {
            Destroy(gameObject);

        }

    }

}
