/*
 * A component whose per-frame update does nothing and which holds no state.
 */
using UnityEngine;

[System.Serializable]
public class HighScores : MonoBehaviour
{
	
	public void Update () {
	
	}
	
	public void Main () {}
}
