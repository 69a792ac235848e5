/*
 * Fires a Bullet228 clone from BulletTurretSpawner every FireRate seconds, the first one interval
 * after Start. Each wait-and-fire cycle starts the next, and each clone is destroyed after 15
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Turret : MonoBehaviour {
	public Transform BulletTurretSpawner;
	public GameObject Bullet228;
	public float FireRate;

	void Start () {
		StartCoroutine (FireRateFunction());
		
	}
	IEnumerator FireRateFunction() {
		yield return new WaitForSeconds (FireRate);
		Fire ();
		returnFire ();
	}
	void returnFire() {
		StartCoroutine (FireRateFunction ());
	}

	void Fire () {
		GameObject BulletClone = Instantiate(Bullet228, BulletTurretSpawner.position, BulletTurretSpawner.rotation) as GameObject;
		Destroy (BulletClone, 15);
	}


}
