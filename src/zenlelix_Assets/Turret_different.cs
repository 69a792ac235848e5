/*
 * After an initial GettingAwake delay, fires from BulletTurretSpawner every FireRate seconds,
 * cycling through three bullet prefabs in turn and destroying each clone after DestroyTime
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Turret_different : MonoBehaviour {
	public Transform BulletTurretSpawner;
	public GameObject Bullet228;
	public GameObject Bullet1337;
	public GameObject Bullet1488;
	public float FireRate;
	public float DestroyTime;
	/// <summary>
	/// Picks the next prefab: 1 is Bullet228, 2 is Bullet1337, 3 is Bullet1488; Fire advances it
	/// and wraps 3 back to 1.
	/// </summary>
	public int BulletColor = 1;
	public float GettingAwake;
	
	void Start () {
		StartCoroutine (GettingAwakeTimer());
		
	}
	IEnumerator FireRateFunction() {
		yield return new WaitForSeconds (FireRate);
		Fire ();
		returnFire ();
	}

	IEnumerator GettingAwakeTimer() {
		yield return new WaitForSeconds (GettingAwake);
		StartCoroutine (FireRateFunction());
	}

	void returnFire() {
		StartCoroutine (FireRateFunction ());
	}
	
	void Fire () {
		// A BulletColor outside 1 to 3 matches no branch, so nothing spawns and the value never
		// changes again.
		if (BulletColor == 1) {
			GameObject BulletClone = Instantiate(Bullet228, BulletTurretSpawner.position, BulletTurretSpawner.rotation) as GameObject;
			Destroy (BulletClone, DestroyTime);
			BulletColor = 2;
		} else if (BulletColor == 2) {
			GameObject BulletClone = Instantiate(Bullet1337, BulletTurretSpawner.position, BulletTurretSpawner.rotation) as GameObject;
			Destroy (BulletClone, DestroyTime);
			BulletColor = 3;
		} else if (BulletColor == 3) {
			GameObject BulletClone = Instantiate(Bullet1488, BulletTurretSpawner.position, BulletTurretSpawner.rotation) as GameObject;
			Destroy (BulletClone, DestroyTime);
			BulletColor = 1;
		}
	}
}
