/*
 * Moves the object steadily along EnemyMoving at SpeedEnemy, and every two seconds turns it by
 * EnemyRotation, so its path changes direction in fixed steps.
 */
using UnityEngine;
using System.Collections;

public class EnemyMove : MonoBehaviour {

	public Vector3 EnemyMoving;
	public Vector3 EnemyRotation;
	public float SpeedEnemy;

	void Start () {
		StartCoroutine (EnemyTimer ());

	}
	

	void Update () {
		transform.Translate (EnemyMoving * SpeedEnemy * Time.deltaTime);
	}

	IEnumerator EnemyTimer() {
		yield return new WaitForSeconds (2);
		transform.Rotate (EnemyRotation);
		returnEnemyTimer ();
	}
	void returnEnemyTimer() {
		StartCoroutine(EnemyTimer ());
	}


}
