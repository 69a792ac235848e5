/*
 * Each frame moves the Enemy transform along Mooving, scaled by Speed and frame time.
 */
using UnityEngine;

public class TurretSeeker : MonoBehaviour {
	public Transform player;  
	public Transform Enemy;
	public float SpeedR;
	public float Speed;
	public Vector3 Mooving;
	public Vector3 Rotating;

	void Update () {
		Enemy.Translate(Mooving * Speed * Time.deltaTime);
	}
}
