/*
 * Moves the object back and forth along Vector228, reversing Speed every duration seconds.
 */
using UnityEngine;
using System.Collections;

public class TurretMoveBok : MonoBehaviour {
	public Vector3 Vector228;
	public float Speed;
	public float duration;
	// Use this for initialization
	void Start () {
		StartCoroutine(TurretTimerMoving());
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector228 * Speed* Time.deltaTime);
	}

	IEnumerator TurretTimerMoving() {
		// Flipped before waiting, so the first leg runs at the negated Inspector Speed; for
		// example, Speed 3 moves at -3 first.
		Speed = - Speed;
		yield return new WaitForSeconds (duration);
		returnMoving ();
	}

	void returnMoving() {
		StartCoroutine (TurretTimerMoving ());
	}
}
