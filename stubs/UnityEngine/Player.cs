// Stand-in for the Unity engine: the player loop, levels by build index, time, and the touch screen
// with Unity's mouse emulation. The example and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Player
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> destroys = new List<Object>();
		static List<Routine> routines = new List<Routine>();
		static string[] levelNames;
		static Action[] levelBuilders;
		static int pendingLevel;
		static long frameCount;
		static GameObject mouseTarget;
		internal static bool touching;
		internal static iPhoneTouch touch;

		public static int loadedLevel;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
		}

		/// <summary>Resets the clock to 0 and loads level 0.</summary>
		public static void Start(string[] names, Action[] builders)
		{
			levelNames = names;
			levelBuilders = builders;
			frameCount = 0;
			Time.time = 0;
			touching = false;
			Load(0);
		}

		/// <summary>A GameObject kept out of the scene: no Find, Update or raycast.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			scene.Remove(prefab);
			return prefab;
		}

		public static void Frame()
		{
			touching = false;
			Step();
		}

		public static void Frame(Vector2 position, iPhoneTouchPhase phase)
		{
			touch = new iPhoneTouch { position = position, phase = phase };
			touching = true;
			Step();
		}

		public static void Quit()
		{
			CallAll("OnApplicationQuit");
		}

		internal static void LoadLevel(string name)
		{
			// An unknown name gives -1, so nothing loads and nothing is logged, whereas Unity logs
			// an error.
			pendingLevel = Array.IndexOf(levelNames, name);
		}

		static void Step()
		{
			frameCount++;
			// Every frame lasts exactly 1/30 s, whereas Unity's deltaTime varies.
			Time.deltaTime = 1 / 30f;
			Time.time = (float) (frameCount / 30.0);
			Input.Read();
			if (touching)
				MouseEvents();
			foreach (GameObject obj in scene.ToArray())
				foreach (Component component in obj.components.ToArray())
					if (component is MonoBehaviour behaviour && obj)
					{
						if (!behaviour.started)
						{
							behaviour.started = true;
							Call(behaviour, "Start");
						}
						Call(behaviour, "Update");
					}
			foreach (Routine routine in routines.ToArray())
				if (routine.owner && routine.until <= Time.time)
					Advance(routine);
			GUI.elements.Clear();
			CallAll("OnGUI");
			foreach (Object obj in destroys)
			{
				obj.destroyed = true;
				scene.Remove(obj as GameObject);
			}
			destroys.Clear();
			if (pendingLevel >= 0)
				Load(pendingLevel);
		}

		/// <summary>OnMouseDown, OnMouseDrag and OnMouseUp go to the collider under the touch.</summary>
		static void MouseEvents()
		{
			if (touch.phase == iPhoneTouchPhase.Began)
			{
				RaycastHit hit;
				mouseTarget = Physics.Raycast(Camera.main.ScreenPointToRay(touch.position), out hit, Mathf.Infinity) ? hit.collider.gameObject : null;
				Call(mouseTarget, "OnMouseDown");
			}
			else if (touch.phase == iPhoneTouchPhase.Moved || touch.phase == iPhoneTouchPhase.Stationary)
				Call(mouseTarget, "OnMouseDrag");
			else
			{
				Call(mouseTarget, "OnMouseUp");
				mouseTarget = null;
			}
		}

		static void Load(int level)
		{
			foreach (GameObject obj in scene)
				obj.destroyed = true;
			scene.Clear();
			destroys.Clear();
			routines.Clear();
			mouseTarget = null;
			pendingLevel = -1;
			loadedLevel = level;
			levelBuilders[level]();
			CallAll("Awake");
			CallAll("OnLevelWasLoaded", level);
		}

		static void CallAll(string methodName, object value = null)
		{
			foreach (GameObject obj in scene.ToArray())
				foreach (Component component in obj.components.ToArray())
					Call(component, methodName, value);
		}

		static void Call(GameObject obj, string methodName)
		{
			if (obj)
				foreach (Component component in obj.components.ToArray())
					Call(component, methodName);
		}

		/// <summary>An exception in a script is written to standard error and the frame goes on.</summary>
		static void Call(Component component, string methodName, object value = null)
		{
			try
			{
				GameObject.Invoke(component, methodName, value, value != null);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
		}

		internal static void RunCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Advance(routine);
		}

		static void Advance(Routine routine)
		{
			if (!routine.body.MoveNext())
				routines.Remove(routine);
			else if (routine.body.Current is WaitForSeconds wait)
				routine.until = Time.time + wait.seconds;
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public static class Application
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Player.LoadLevel(name); }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum iPhoneTouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct iPhoneTouch
	{
		public Vector2 position;
		public iPhoneTouchPhase phase;
	}

	public static class iPhoneInput
	{
		public static bool multiTouchEnabled;

		public static int touchCount { get { return Player.touching ? 1 : 0; } }

		/// <summary>
		/// The index is ignored and there is only ever one touch, whereas Unity tracks several.
		/// </summary>
		public static iPhoneTouch GetTouch(int index) { return Player.touch; }
	}

	public static class iPhoneSettings
	{
		public static bool verticalOrientation;
	}

	/// <summary>Unity's mouse emulation: the pointer and button 0 follow the touch.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static Vector3 movement;
		static bool down, held, up;

		internal static void Read()
		{
			iPhoneTouchPhase phase = Player.touch.phase;
			bool began = Player.touching && phase == iPhoneTouchPhase.Began;
			movement = Player.touching && !began ? (Vector3) Player.touch.position - mousePosition : new Vector3(0, 0, 0);
			if (Player.touching)
				mousePosition = Player.touch.position;
			down = began;
			up = Player.touching && (phase == iPhoneTouchPhase.Ended || phase == iPhoneTouchPhase.Canceled);
			held = Player.touching && !up;
		}

		/// <summary>
		/// The button number is ignored, and every button follows the one touch.
		/// </summary>
		public static bool GetMouseButton(int button) { return held; }

		public static bool GetMouseButtonUp(int button) { return up; }

		public static bool GetButtonDown(string buttonName) { return down; }

		/// <summary>
		/// Any other name gives vertical movement in raw pixels, whereas Unity scales mouse axes by
		/// its input settings and throws for an undefined axis.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Mouse X" ? movement.x : movement.y; }
	}
}
