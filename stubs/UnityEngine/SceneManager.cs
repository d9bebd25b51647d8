// Stand-in for the Unity engine's scenes and player loop: the start lays out each scene and plays frames here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static readonly Dictionary<string, Action> layouts = new();
		public static string current;
		internal static readonly List<GameObject> objects = new();
		internal static readonly List<Coroutine> coroutines = new();

		public static IEnumerable<GameObject> activeObjects => objects.Where(g => g.activeInHierarchy);

		public static void LoadScene(string sceneName)
		{
			objects.Clear();
			coroutines.Clear();
			layouts[sceneName]();
			current = sceneName;
			foreach (GameObject root in objects.Where(g => !g.transform.parent && g.activeSelf).ToList())
			{
				root.Activate(true);
			}
		}

		// Un cuadro: Start de lo nuevo, FixedUpdate si corre el tiempo, Update y las corrutinas que toca
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy))
			{
				behaviour.started = true;
				behaviour.Send("Start");
			}
			// One FixedUpdate per frame at any positive timeScale; Unity runs it as often as the
			// scaled time requires.
			if (Time.timeScale > 0)
			{
				Send(behaviours, "FixedUpdate");
			}
			Send(behaviours, "Update");
			foreach (Coroutine coroutine in coroutines.Where(c => c.due <= Time.time).ToList())
			{
				Resume(coroutine);
			}
		}

		static void Send(List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started && b.gameObject.activeInHierarchy))
			{
				behaviour.Send(message);
			}
		}

		internal static void Resume(Coroutine coroutine)
		{
			coroutines.Remove(coroutine);
			if (coroutine.routine.MoveNext())
			{
				coroutine.due = Time.time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
				coroutines.Add(coroutine);
			}
		}
	}
}
