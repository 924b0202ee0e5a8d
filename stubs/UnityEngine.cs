// Stand-in for the Unity engine (UnityEngine), which no registry serves: the members that the
// scripts in src/ call, plus the player's runtime that example/ drives (scenes, frames, input).
// It renders nothing and simulates no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public enum KeyCode { None, Escape }

	public struct Vector3 {
		public float x, y, z;
	}

	public struct Quaternion {
		public float x, y, z, w;
	}

	public class Object {
		public string name;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone=new GameObject(original.name+"(Clone)");
			clone.transform.position=position;
			clone.transform.rotation=rotation;
			return clone;
		}
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
	}

	public class GameObject : Object {
		public string tag="Untagged";
		public Transform transform=new Transform();
		public bool activeSelf=true;
		public readonly List<Component> components=new List<Component>();

		/// <summary>
		/// A new object belongs to the scene that is loaded.
		/// </summary>
		public GameObject(string name)
		{
			this.name=name;
			Player.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf; } }

		public void SetActive(bool value)
		{
			activeSelf=value;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component component in components)
			{
				if(component is T)
				{
					return (T)component;
				}
			}
			return null;
		}

		public Component AddComponent(Type type)
		{
			Component component=(Component)Activator.CreateInstance(type);
			component.gameObject=this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public static GameObject Find(string name)
		{
			return Player.objects.Find(o => o.name==name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Player.objects.Find(o => o.tag==tag && o.activeSelf);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
	}

	public class Behaviour : Component {
		public bool enabled=true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class AudioListener : Behaviour {
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play()
		{
			isPlaying=true;
		}
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds=seconds;
		}
	}

	public static class Time {
		public static float timeScale=1;
		public static float deltaTime;
	}

	/// <summary>
	/// Kept in memory for the run: a key never set reads 0.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values=new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key]=value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Input {
		internal static KeyCode pressed;

		// A press lasts one frame, so the key is held and goes down on the same frame.
		public static bool GetKey(KeyCode key)
		{
			return key==pressed;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return GetKey(key);
		}
	}

	public static class Application {
		public static int loadedLevel=-1;
		public static string loadedLevelName;

		public static void LoadLevel(int index)
		{
			Player.levelToLoad=index;
		}

		public static void Quit()
		{
			Console.WriteLine("The game quits.");
			Player.quit=true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Opens "+url);
		}
	}

	/// <summary>
	/// The player's runtime: the scenes as the host registers them, and the frame loop.
	/// </summary>
	public static class Player {
		public const float frameTime=1f/64;

		static readonly List<string> sceneNames=new List<string>();
		static readonly List<Action> sceneBuilders=new List<Action>();
		public static List<GameObject> objects=new List<GameObject>();
		static List<KeyValuePair<IEnumerator, float>> coroutines=new List<KeyValuePair<IEnumerator, float>>();
		internal static int levelToLoad=-1;
		public static bool quit;

		/// <summary>
		/// A fresh run: no scenes, nothing saved, time running.
		/// </summary>
		public static void Reset()
		{
			sceneNames.Clear();
			sceneBuilders.Clear();
			objects.Clear();
			coroutines.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale=1;
			Application.loadedLevel=-1;
			levelToLoad=-1;
			quit=false;
		}

		public static void AddScene(string name, Action build)
		{
			sceneNames.Add(name);
			sceneBuilders.Add(build);
		}

		/// <summary>
		/// A load asked for in the last frame takes effect before this one: the old scene's
		/// objects go and the new scene is built. Then each active behaviour that has not started
		/// starts, each active behaviour updates, and each coroutine whose wait is over goes on.
		/// </summary>
		public static void Frame()
		{
			if(levelToLoad>=0)
			{
				objects=new List<GameObject>();
				coroutines=new List<KeyValuePair<IEnumerator, float>>();
				Application.loadedLevel=levelToLoad;
				Application.loadedLevelName=sceneNames[levelToLoad];
				levelToLoad=-1;
				sceneBuilders[Application.loadedLevel]();
			}

			// Coroutines that wait from this frame on first count the next frame's time.
			List<KeyValuePair<IEnumerator, float>> waiting=coroutines;
			coroutines=new List<KeyValuePair<IEnumerator, float>>();
			Time.deltaTime=frameTime*Time.timeScale;

			foreach(MonoBehaviour behaviour in ActiveBehaviours())
			{
				if(!behaviour.started)
				{
					behaviour.started=true;
					IEnumerator routine=Call(behaviour, "Start") as IEnumerator;
					if(routine!=null)
					{
						Resume(routine);
					}
				}
			}

			foreach(MonoBehaviour behaviour in ActiveBehaviours())
			{
				Call(behaviour, "Update");
			}

			foreach(KeyValuePair<IEnumerator, float> pair in waiting)
			{
				float left=pair.Value-Time.deltaTime;
				if(left<=0)
				{
					Resume(pair.Key);
				}
				else
				{
					coroutines.Add(new KeyValuePair<IEnumerator, float>(pair.Key, left));
				}
			}
		}

		/// <summary>
		/// The key is held for one frame.
		/// </summary>
		public static void Press(KeyCode key)
		{
			Input.pressed=key;
			Frame();
			Input.pressed=KeyCode.None;
		}

		static void Resume(IEnumerator routine)
		{
			if(routine.MoveNext())
			{
				WaitForSeconds wait=routine.Current as WaitForSeconds;
				coroutines.Add(new KeyValuePair<IEnumerator, float>(routine, wait!=null ? wait.seconds : 0));
			}
		}

		static List<MonoBehaviour> ActiveBehaviours()
		{
			List<MonoBehaviour> behaviours=new List<MonoBehaviour>();
			foreach(GameObject gameObject in objects.ToArray())
			{
				foreach(Component component in gameObject.components)
				{
					MonoBehaviour behaviour=component as MonoBehaviour;
					if(behaviour!=null && behaviour.enabled && gameObject.activeSelf)
					{
						behaviours.Add(behaviour);
					}
				}
			}
			return behaviours;
		}

		static object Call(MonoBehaviour behaviour, string method)
		{
			MethodInfo info=behaviour.GetType().GetMethod(method, BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
			return info==null ? null : info.Invoke(behaviour, null);
		}
	}
}
