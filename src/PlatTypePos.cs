/*
 * Pairs a prefab object with a height, serialized so Unity can edit it.
 */
using UnityEngine;

[System.Serializable]
public class PlatTypePos{
	public GameObject type;
	public float height = 0.0f;
}
