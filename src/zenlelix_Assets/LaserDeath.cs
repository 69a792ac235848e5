/*
 * A Bullet-tagged object entering this trigger destroys both that bullet and Laser.
 */
using UnityEngine;

public class LaserDeath : MonoBehaviour {
	public GameObject Laser;

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Bullet") {
			Destroy(col.gameObject);
			Destroy (Laser);
		}
	}



}
