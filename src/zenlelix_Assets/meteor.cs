using UnityEngine;

public class meteor : MonoBehaviour {

	public Vector3 VectorMeteor;
	public float SpeedMeteor;

	
	// Update is called once per frame
	void Update () {
		// Translate uses local axes, so a rotated meteor follows its own facing.
		transform.Translate (VectorMeteor *  Time.deltaTime * SpeedMeteor);
	}
}
