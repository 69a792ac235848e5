/*
 * Swings the object's rotation back and forth about Vector228, reversing Speed every duration
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Turret_rotate : MonoBehaviour {
	public Vector3 Vector228;
	public float Speed;
	public float duration;
	// Use this for initialization
	void Start () {
		StartCoroutine(TurretTimerRotation());
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector228 * Speed * Time.deltaTime);
	}

	IEnumerator TurretTimerRotation() {
		// Negated before the wait, so the first sweep turns opposite to the Inspector Speed.
		Speed = - Speed;
		yield return new WaitForSeconds (duration);
		returnRotation ();
	}

	void returnRotation() {
		StartCoroutine (TurretTimerRotation ());
	}
}
