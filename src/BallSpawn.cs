/*
 * Creates objects from three prefabs. The ball goes at a fixed point, while pickups and targets go
 * at a random point in a small area at depth 4.6, and BackCollider calls PickUpsSpawn after a
 * delay.
 */
using UnityEngine;

public class BallSpawn : MonoBehaviour {
	Vector3 spawnpos;
	public GameObject ballprefab;
	Vector3 pickuppos;
	public GameObject pickupprefab;
	Vector3 targetpos;
	public GameObject targetprefab;

	public void Spawn () 
	{
	spawnpos=new Vector3(0f,0f,2f);
		Instantiate(ballprefab,spawnpos,Quaternion.identity);
	}
	public void PickUpsSpawn()
	{ 
		pickuppos=new Vector3(Random.Range(-0.4f,0.4f),Random.Range(0.3f,0.6f),4.6f);
		Instantiate(pickupprefab,pickuppos,Quaternion.identity);
	}
	public void TargetSpawn()
	{
		targetpos=new Vector3(Random.Range(-0.4f,0.4f),Random.Range(0.3f,0.6f),4.6f);
		Instantiate(targetprefab,targetpos,Quaternion.identity);
	}
}
