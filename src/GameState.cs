/*
 * Plain serializable holder: an enabled flag and a repeat time kept out of serialization.
 */
using UnityEngine;

[System.Serializable]
public class GameState 
{
	public bool enabled=true;
	[System.NonSerialized]
	public float repeatTime=0.05f;
	
	public void Main () {}
}
