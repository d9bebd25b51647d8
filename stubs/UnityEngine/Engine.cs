// Stand-in for the Unity engine: time, input, cursor, log, physics and the components the scripts touch. It draws nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float timeScale = 1;
		public static readonly float fixedDeltaTime = 0.02f; // 50 cuadros por segundo
		/// <summary>
		/// deltaTime here is always 0.02 times timeScale, so every frame counts as 1/50 s, while
		/// Unity measures each frame's real duration.
		/// </summary>
		public static float deltaTime => fixedDeltaTime * timeScale;
	}

	public enum KeyCode { Escape, E, F, Q, R, Alpha5 }

	// El start escribe aqui las teclas y botones (por nombre) y los ejes de cada cuadro
	public static class Input
	{
		public static HashSet<string> held = new(), down = new();
		public static Dictionary<string, float> axes = new();

		public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
		public static bool GetButton(string buttonName) => held.Contains(buttonName);
		public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
		/// <summary>
		/// The stored value comes back as is, with none of the smoothing Unity applies to
		/// key-driven axes.
		/// </summary>
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static float GetAxisRaw(string axisName) => GetAxis(axisName);
	}

	public enum CursorLockMode { None, Locked }

	public static class Cursor
	{
		public static CursorLockMode lockState;
		public static bool visible = true;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Application
	{
		public static event Action quitting;
		public static void Quit() => quitting?.Invoke();
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Transform transform;
		public Rigidbody rigidbody;
	}

	public static class Physics
	{
		// El impacto mas cercano en una caja activa (alineada con los ejes) que no contenga el origen
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			direction = direction.normalized;
			foreach (BoxCollider box in SceneManager.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<BoxCollider>()).Where(b => b))
			{
				Vector3 min = box.transform.position + box.center - box.size * 0.5f, max = min + box.size;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				int face = 0;
				for (int i = 0; i < 3; i++)
				{
					float a = (min[i] - origin[i]) / direction[i], b = (max[i] - origin[i]) / direction[i];
					if (a > b)
					{
						(a, b) = (b, a);
					}
					if (a > enter)
					{
						(enter, face) = (a, i);
					}
					exit = Math.Min(exit, b);
				}
				if (enter >= 0 && enter <= exit && enter <= maxDistance)
				{
					maxDistance = enter;
					float side = -Math.Sign(direction[face]);
					hitInfo = new RaycastHit
					{
						point = origin + direction * enter,
						normal = new Vector3(face == 0 ? side : 0, face == 1 ? side : 0, face == 2 ? side : 0),
						transform = box.transform,
						rigidbody = box.GetComponent<Rigidbody>()
					};
				}
			}
			return hitInfo.transform;
		}
	}

	public class BoxCollider : Component
	{
		public Vector3 center;
		public Vector3 size = new(1, 1, 1);
	}

	// No simula fisica: la fuerza queda en el cuerpo como velocidad
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 position => transform.position;
		public Quaternion rotation => transform.rotation;
		public void MovePosition(Vector3 position) => transform.position = position;
		public void MoveRotation(Quaternion rotation) => transform.rotation = rotation;
		public void AddForce(Vector3 force) => velocity += force;
	}

	public class Animator : Component
	{
		public Dictionary<string, bool> bools = new();
		public void SetBool(string name, bool value) => bools = new(bools) { [name] = value }; // una copia propia, tambien en los clones
	}

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class Material : Object { }
	public class Sprite : Object { }
}
