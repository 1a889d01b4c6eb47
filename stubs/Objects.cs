// A stand-in for the Unity engine: its objects and components, only the members that the scripts
// and the host call.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class GameObject {
		public string name;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Component GetComponent (Type type) {
			return components.Find (type.IsInstanceOfType);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return (AudioSource)GetComponent (typeof(AudioSource)); } }
		public GUITexture guiTexture { get { return (GUITexture)GetComponent (typeof(GUITexture)); } }

		public Component GetComponent (Type type) {
			return gameObject.GetComponent (type);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 position;
		Vector3 right = new Vector3 (1, 0, 0), up = Vector3.up, forward = new Vector3 (0, 0, 1);

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			position = point + Turn (position - point, axis, angle);
			right = Turn (right, axis, angle);
			up = Turn (up, axis, angle);
			forward = Turn (forward, axis, angle);
		}

		public Vector3 TransformDirection (Vector3 direction) {
			return right * direction.x + up * direction.y + forward * direction.z;
		}

		// Turns v by angle degrees about the unit axis k; a positive turn about up takes forward
		// toward right.
		static Vector3 Turn (Vector3 v, Vector3 k, float angle) {
			float cos = (float)Math.Cos (angle * Math.PI / 180), sin = (float)Math.Sin (angle * Math.PI / 180);
			Vector3 cross = new Vector3 (k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
			float dot = k.x * v.x + k.y * v.y + k.z * v.z;
			return v * cos + cross * sin + k * (dot * (1 - cos));
		}
	}

	public class Camera : Behaviour {
		public Color backgroundColor;
		public float depth;
	}

	public class AudioClip {
		public string name;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1;
		float theVolume = 1;
		public float volume {
			get { return theVolume; }
			set { theVolume = Math.Clamp (value, 0, 1); }
		}

		/// <summary>
		/// This Play only appends the object's name and clip name to Engine.played and makes no
		/// sound, whereas Unity plays the clip through the source.
		/// </summary>
		public void Play () {
			Engine.played.Add (gameObject.name + " " + (clip == null ? "(no clip)" : clip.name));
		}
	}

	public class Texture {
		public string name;
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
	}

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	/// <summary>
	/// Flat ground at y = 0: the controller's foot is height / 2 under its position. A side contact
	/// is reported only when the host sets bump, for the next Move.
	/// </summary>
	public class CharacterController : Component {
		public float height = 2;
		public bool bump;
		public CollisionFlags collisionFlags;

		public CollisionFlags Move (Vector3 motion) {
			Vector3 next = transform.position + motion;
			collisionFlags = bump ? CollisionFlags.Sides : CollisionFlags.None;
			bump = false;
			if (next.y < height / 2) {
				next.y = height / 2;
				collisionFlags |= CollisionFlags.Below;
			}
			transform.position = next;
			return collisionFlags;
		}
	}

	public class HideInInspector : Attribute {
	}

	public class GUIStyle {
	}
}
