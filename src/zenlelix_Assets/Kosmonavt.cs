/*
 * Loads the next level by build index when a Player-tagged object touches it.
 */
using UnityEngine;


public class Kosmonavt : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "Player") {
			Application.LoadLevel(Application.loadedLevel + 1);
	
		}
	}
	


}
