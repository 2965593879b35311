// Stand-in for the Unity engine: the scene's objects and components, with no parenting of
// transforms, no physics integration and no renderer.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Unity also treats a destroyed object as false; here only null is.
		/// </summary>
		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		public int layer;

		public bool active = true;

		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public Transform transform => GetComponent<Transform>();

		public AudioSource audio => GetComponent<AudioSource>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			return Host.scene.Find(obj => obj.active && obj.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();

		public Animation animation => gameObject.GetComponent<Animation>();

		public string tag => gameObject.tag;

		public bool active
		{
			set { gameObject.active = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		private readonly HashSet<string> once = new HashSet<string>();

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add((this, methodName, Time.time + time));
		}

		public static void print(object message)
		{
			Host.Record(message.ToString());
		}

		/// <summary>
		/// Unity sends Awake as soon as the component is added; here Awake, like Start, first runs
		/// in the next Host.Frame.
		/// </summary>
		internal void Send(string message)
		{
			if ((message == "Awake" || message == "Start") && !once.Add(message))
			{
				return;
			}
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		private Vector3 angles;

		public Vector3 localPosition => position;

		public Vector3 eulerAngles
		{
			get { return angles; }
			// Unity's getter converts back from the rotation and may return other angles for the
			// same turn; this one returns what was set, wrapped into 0 to 360.
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Quaternion rotation => Quaternion.Euler(angles.x, angles.y, angles.z);

		public Quaternion localRotation => rotation;

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public Vector3 TransformDirection(float x, float y, float z)
		{
			return rotation * new Vector3(x, y, z);
		}

		// Unity's order turns about z first, so adding to z is a turn about the own z axis.
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles += new Vector3(xAngle, yAngle, zAngle);
		}

		private static float Wrap(float angle)
		{
			return angle - 360f * (float)Math.Floor(angle / 360f);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public Vector3 angularVelocity;
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;

		public Vector3 size = new Vector3(1f, 1f, 1f);
	}

	public class Animation : Component
	{
		public string playing;

		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
				{
					states[name] = new AnimationState();
				}
				return states[name];
			}
		}

		public void Play(string animation, PlayMode mode)
		{
			playing = animation;
		}
	}

	public class AnimationState
	{
		public int layer;

		public float speed = 1f;
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public enum PlayMode
	{
		StopAll
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Pause()
		{
			isPlaying = false;
		}
	}

	public class AudioListener : Component
	{
		public static float volume = 1f;
	}

	public class Texture2D : Object
	{
	}
}
