/*
 * Stores camera tuning values for a target in inspector-visible fields; the constructor supplies
 * defaults, including a 3-by-3 look-ahead cap.
 */
using UnityEngine;

[System.Serializable]
public class CameraTargetAttributes : MonoBehaviour {
	public float heightOffset;
	public float distanceModifier;
	public float velocityLookAhead;
	public Vector2 maxLookAhead;
	
	public CameraTargetAttributes() {
		heightOffset = 0.0f;
		distanceModifier = 1.0f;
		velocityLookAhead = 0.15f;
		maxLookAhead = new Vector2(3.0f, 3.0f);
	}
	
	public void Main () {}
}
