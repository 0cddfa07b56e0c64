// Stand-in for Unity's built-in components and assets (UnityEngine): they keep the values the
// scripts set and read. Nothing is drawn, heard or simulated; the host reports the physics
// engine's contacts itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
					if (((Camera)o).enabled && ((Camera)o).CompareTag("MainCamera"))
						return (Camera)o;
				return null;
			}
		}

		/// <summary>A perspective ray through a screen point, starting on the near plane.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((2f * position.x / Screen.width - 1f) * tan * aspect, (2f * position.y / Screen.height - 1f) * tan, 1f);
			Vector3 dir = (transform.rotation * local).normalized;
			return new Ray(transform.position + dir * nearClipPlane, dir);
		}
	}

	public enum ForceMode { Force, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		bool kinematic;

		/// <summary>When the body was last let go (isKinematic turned off): the host's ball in flight.</summary>
		public float releaseTime { get; private set; }

		public bool isKinematic
		{
			get { return kinematic; }
			set
			{
				if (kinematic && !value)
					releaseTime = Time.realtimeSinceStartup;
				kinematic = value;
			}
		}
		public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force)
		{
			if (!isKinematic && mode == ForceMode.VelocityChange)
				angularVelocity += new Vector3(x, y, z);
		}
	}

	/// <summary>A box around its object: center and size are local, scaled with the object.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
	}

	public class Collision
	{
		public Collision(Collider collider) { this.collider = collider; }
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { name = source.name; mainTexture = source.mainTexture; color = source.color; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool useLightProbes;
		public Material sharedMaterial = new Material();
		[NonSerialized] bool ownMaterial;

		/// <summary>This renderer's own copy of its material, made on first use, as in Unity.</summary>
		public Material material
		{
			get
			{
				if (!ownMaterial)
				{
					sharedMaterial = new Material(sharedMaterial);
					ownMaterial = true;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; ownMaterial = true; }
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float emissionRate = 10f;
		public float gravityModifier;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
	}

	/// <summary>Keeps which clip plays and which is queued; clips are made on first use.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		public string queued;

		public AnimationState this[string clip]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(clip, out s))
					states[clip] = s = new AnimationState { name = clip };
				return s;
			}
		}

		public bool Play(string clip)
		{
			playing = clip;
			queued = null;
			return true;
		}

		public void CrossFadeQueued(string clip) { queued = clip; }
	}

	public class GUIElement : Behaviour
	{
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Material material = new Material();
	}
}
