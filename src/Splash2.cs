/*
 * On its first frame, starts a coroutine that waits ten seconds and then loads the MainMenu1
 * scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Splash2 : MonoBehaviour
{
	public bool started = false;

	public void Update()
	{
		if (!started)
		{
			started = true;
			StartCoroutine(waitandLoad());
		}
	}

	public IEnumerator waitandLoad()
	{
		yield return new WaitForSeconds(10);
		Application.LoadLevel("MainMenu1");
	}
}
