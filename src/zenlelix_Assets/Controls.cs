/*
 * Drives the player: W moves along direction, D and A rotate about Rotation228, left Shift jumps
 * by VectorHyper while HyperAmmo lasts, and Space fires Bullet228 clones from Bulletspawner228
 * while ammo lasts. A coroutine that restarts itself sets FireBool every FireRate seconds, which
 * limits the rate of fire. Leaving the bounds or touching a Bullet-tagged trigger reloads the
 * current level. A SpeedUp pickup doubles Speed and is removed.
 */
using UnityEngine;
using System.Collections;

public class Controls : MonoBehaviour {

	public float Speed; 
	public float SpeedR1;
	public float SpeedR2;
	public Vector3 Rotation228;
	public Vector3 direction;
	public GameObject Player;
	public float HyperAmmo;
	public Vector3 VectorHyper;
	public Transform Bulletspawner228;
	public GameObject Bullet228;
	public float ammo;
	public float FireRate;
	public bool FireBool;

	void OnGUI () {
		GUI.Label (new Rect (25, 25, 75, 50), "Ammo: " + ammo);
		GUI.Label (new Rect (25, 50, 100, 50), "HyperJumps: " + HyperAmmo);
	}

	void Start () {
		StartCoroutine (FireRateNum ());
	}

	void Update () {
		if (Input.GetKey (KeyCode.W)) {
			transform.Translate (direction * Speed * Time.deltaTime);
		}
		if (Input.GetKey (KeyCode.D)) {
			transform.Rotate (Rotation228, SpeedR1 * Time.deltaTime);
		}
		if (Input.GetKey (KeyCode.A)) {
			transform.Rotate (Rotation228, SpeedR2 * Time.deltaTime);
		}
		// GetKeyDown is true only on the frame of the press, so holding Shift spends a single
		// hyper jump.
		if (Input.GetKeyDown (KeyCode.LeftShift) && HyperAmmo >0){
			transform.Translate (VectorHyper);
			HyperAmmo--;
		}
		if (Input.GetKey (KeyCode.Space) && ammo > 0 && FireBool) {
			GameObject BulletClone = Instantiate(Bullet228, Bulletspawner228.position, Bulletspawner228.rotation) as GameObject;
			Destroy (BulletClone, 15);
			ammo = ammo - 1;
			FireBool = false;
		}
		// The ±145 y and ±265 x bounds are tested on the spawner's position, not the player's own
		// transform.
		if (Bulletspawner228.position.y > 145) {
			Application.LoadLevel (Application.loadedLevel);
		}
		if (Bulletspawner228.position.y < -145) {
			Application.LoadLevel (Application.loadedLevel);
		}
		if (Bulletspawner228.position.x < -265) {
			Application.LoadLevel (Application.loadedLevel);
		}
		if (Bulletspawner228.position.x > 265) {
			Application.LoadLevel (Application.loadedLevel);
		}
	}

	IEnumerator FireRateNum() {
		yield return new WaitForSeconds (FireRate);
		FireBool = true;
		returnFire ();
	}
	void returnFire() {
		StartCoroutine (FireRateNum ());
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "Bullet") {
			Application.LoadLevel(Application.loadedLevel);
		}
		if (col.gameObject.tag == "SpeedUp") {
			Speed = Speed * 2;
			Destroy (col.gameObject);
		}
	}

}
