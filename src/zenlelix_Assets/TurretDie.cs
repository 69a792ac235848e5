/*
 * Destroys its own object when a Bullet-tagged collider enters its trigger.
 */
using UnityEngine;

public class TurretDie : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Bullet") {
			Destroy(this.gameObject);
		}
	}
}
