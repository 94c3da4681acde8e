// Stand-in for Unity's engine (not rebuilt here): the built-in components and assets that the game's
// scripts call. Nothing is rendered, played or simulated: each keeps the state that Unity would report.
// Physics is plain: colliders are axis-aligned boxes, a flat ground lies at y = 0, and bodies only
// keep their fields.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float far = 1000;
		public float fieldOfView = 60;

		/// <summary>The first live, enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return (Camera)Host.components.Find (c => c is Camera cam && Host.Ready (cam) && cam.tag == "MainCamera"); }
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			float t = (float)Math.Tan (fieldOfView / 2 * Mathf.Deg2Rad);
			Vector3 d = new Vector3 ((position.x / Screen.width * 2 - 1) * t * Screen.width / Screen.height, (position.y / Screen.height * 2 - 1) * t, 1);
			return new Ray (transform.position, transform.rotation * d);
		}
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
		readonly Dictionary<string, float> floats = new Dictionary<string, float> ();

		public void SetFloat (string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat (string propertyName) { return floats.TryGetValue (propertyName, out float v) ? v : 0; }
	}

	public class Renderer : Component
	{
		Material instance;

		/// <summary>This renderer's own material, made on first use.</summary>
		public Material material { get { return instance ?? (instance = new Material { name = name }); } set { instance = value; } }
	}

	public class TrailRenderer : Renderer
	{
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public int[] triangles;
		public Vector2[] uv, uv2;
	}

	public struct AnimatorStateInfo
	{
		/// <summary>There is no controller asset here, so no state name matches.</summary>
		public bool IsName (string name) { return false; }
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		[NonSerialized] readonly Dictionary<string, int> integers = new Dictionary<string, int> ();

		public void SetInteger (string name, int value) { integers[name] = value; }
		public int GetInteger (string name) { return integers.TryGetValue (name, out int v) ? v : 0; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo (); }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		[NonSerialized] bool playing;

		public bool isPlaying { get { return playing; } }
		public void Play () { playing = true; }
		public void Pause () { playing = false; }
		public void Stop () { playing = false; }
		public void PlayOneShot (AudioClip clip, float volumeScale) { Host.oneShots.Add (clip); }
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Vector2 pixelOffset;
	}

	/// <summary>An axis-aligned box around the transform's position.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal bool live { get { return !destroyed && enabled && gameObject.live; } }
		internal Vector3 min { get { return transform.position + center - size / 2; } }
		internal Vector3 max { get { return transform.position + center + size / 2; } }

		public Rigidbody attachedRigidbody
		{
			get
			{
				Rigidbody body = null;
				for (Transform t = transform; t != null && !body; t = t.parent)
					body = t.gameObject.GetComponent<Rigidbody> ();
				return body;
			}
		}
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		[NonSerialized] bool grounded;

		public bool isGrounded { get { return grounded; } }

		/// <summary>Adds the motion; the flat ground at y = 0 stops it and makes it grounded.</summary>
		public void Move (Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			grounded = p.y <= 0;
			if (grounded)
				p.y = 0;
			transform.position = p;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic, freezeRotation;
		public float mass = 1;
		public Vector3 velocity, angularVelocity;

		/// <summary>A force over one physics step of 0.02 s; kinematic bodies ignore it.</summary>
		public void AddForceAtPosition (Vector3 force, Vector3 position)
		{
			if (!isKinematic)
				velocity = velocity + force / mass * 0.02f;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Rigidbody rigidbody { get { return collider ? collider.attachedRigidbody : null; } }
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			return Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			Vector3 d = direction.normalized;
			foreach (Collider box in Host.components.OfType<Collider> ())
				if (box.live && (layerMask & 1 << box.gameObject.layer) != 0 && Enters (box, origin, d, out float t) && t <= maxDistance && t < hitInfo.distance)
					hitInfo = new RaycastHit { collider = box, point = origin + d * t, distance = t };
			return hitInfo.collider != null;
		}

		/// <summary>Where the ray enters the box; a box that holds the origin is not entered.</summary>
		static bool Enters (Collider box, Vector3 o, Vector3 d, out float t)
		{
			float[] lo = { box.min.x, box.min.y, box.min.z }, hi = { box.max.x, box.max.y, box.max.z };
			float[] p = { o.x, o.y, o.z }, v = { d.x, d.y, d.z };
			float near = 0, far = float.PositiveInfinity;
			bool inside = true;
			t = 0;
			for (int a = 0; a < 3; a++)
			{
				inside &= p[a] >= lo[a] && p[a] <= hi[a];
				if (Math.Abs (v[a]) < 1E-08f)
				{
					if (p[a] < lo[a] || p[a] > hi[a])
						return false;
					continue;
				}
				float t1 = (lo[a] - p[a]) / v[a], t2 = (hi[a] - p[a]) / v[a];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
			}
			t = near;
			return !inside && near <= far;
		}

		internal static bool Overlap (Collider a, Collider b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}
	}
}
