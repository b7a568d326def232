// Stand-in for Unity's scene objects (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): a flat scene of named objects and their components.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// The object goes at once: Find, Raycast and the frame loop no longer see it.
		public static void Destroy (Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject != null) {
				GameObject.scene.Remove (gameObject);
			}
		}

		public override string ToString ()
		{
			return name + " (" + GetType ().FullName + ")";
		}
	}

	public sealed class GameObject : Object
	{
		// The objects of the loaded level, in the order they were made.
		internal static readonly List<GameObject> scene = new List<GameObject> ();

		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get { return active; } }

		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public Light light { get { return GetComponent<Light> (); } }

		// Active objects only, by name.
		public static GameObject Find (string name)
		{
			foreach (GameObject gameObject in scene) {
				if (gameObject.active && gameObject.name == name) {
					return gameObject;
				}
			}
			return null;
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}

		// As Unity's serializer does for a scene object, public string fields and
		// the elements of public string[] fields are "" where they are null.
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			foreach (FieldInfo field in typeof(T).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				if (field.FieldType == typeof(string) && field.GetValue (component) == null) {
					field.SetValue (component, "");
				} else if (field.FieldType == typeof(string[]) && field.GetValue (component) != null) {
					string[] values = (string[])field.GetValue (component);
					for (int i = 0; i < values.Length; i++) {
						if (values [i] == null) {
							values [i] = "";
						}
					}
				}
			}
			components.Add (component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public Renderer renderer { get { return gameObject.renderer; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	// Start and Update are the scripts' own private methods: the frame loop calls them by name.
	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 localEulerAngles { get { return rotation.eulerAngles; } }

		// Turns about the object's own axes: z, then x, then y degrees.
		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}
	}
}
