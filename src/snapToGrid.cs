/*
 * Every frame rounds the object's position on each axis to the nearest multiple of 0.5; for
 * example, x 1.3 becomes 1.5.
 */
using UnityEngine;

[System.Serializable]
public class snapToGrid : MonoBehaviour {

	public void Update () {
		float snapValueX = 0.5f;
		float snapValuey = 0.5f;
		float snapValuez = 0.5f;

		Vector3 pos = transform.position;
		pos.x = Mathf.Round (pos.x / snapValueX) * snapValueX;
		pos.y = Mathf.Round (pos.y / snapValuey) * snapValuey;
		pos.z = Mathf.Round (pos.z / snapValuez) * snapValuez;
		transform.position = pos;
	}
}
