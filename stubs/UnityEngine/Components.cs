// Stand-in for Unity's built-in components and assets: physics bodies and colliders (no solver: contacts come
// from the host), renderers and materials, camera, light, animation, particles, audio (no output), GUI textures.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum RigidbodyConstraints { FreezeRotation }
	public enum LightShadows { None, Hard, Soft }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		public bool detectCollisions = true;
		public float maxAngularVelocity;
		public RigidbodyConstraints constraints;

		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
		public void AddForce(Vector3 force, ForceMode mode) { velocity += Change(force, mode); }

		public void AddTorque(float x, float y, float z, ForceMode mode)
		{
			angularVelocity += Change(new Vector3(x, y, z), mode);
			// maxAngularVelocity starts at 0 in this stub, where Unity defaults to 7, so any
			// torque gets clamped to zero spin until a script sets a limit.
			if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
		}

		Vector3 Change(Vector3 v, ForceMode mode)
		{
			if (mode == ForceMode.Force || mode == ForceMode.Impulse) v = v / mass;
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration) v = v * Engine.FixedStep;
			return v;
		}
	}

	public class PhysicMaterial : Object
	{
		public float dynamicFriction, staticFriction;
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public PhysicMaterial material = new PhysicMaterial();

		// the box at the collider's position with its localScale
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			// The hit is left empty here, whereas Unity fills in point, normal, distance and
			// collider.
			hitInfo = new RaycastHit();
			Vector3 centre = transform.position, half = transform.localScale * 0.5f;
			float near = 0, far = distance;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { centre.x - Mathf.Abs(half.x), centre.y - Mathf.Abs(half.y), centre.z - Mathf.Abs(half.z) };
			float[] hi = { centre.x + Mathf.Abs(half.x), centre.y + Mathf.Abs(half.y), centre.z + Mathf.Abs(half.z) };
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-6f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
				if (near > far) return false;
			}
			return true;
		}

		internal override Component Copy()
		{
			Collider copy = (Collider)base.Copy();
			copy.material = new PhysicMaterial { dynamicFriction = material.dynamicFriction, staticFriction = material.staticFriction };
			return copy;
		}
	}

	public class BoxCollider : Collider { }

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	// built by the host for OnCollisionEnter/Stay/Exit
	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.rigidbody; } }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class AudioClip : Object { }

	public class MovieTexture : Texture
	{
		public float duration = 5f;
		float startedAt = -1;
		public void Play() { startedAt = Time.time; }
		public bool isPlaying { get { return startedAt >= 0 && Time.time - startedAt < duration; } }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

		public void SetColor(string property, Color value) { colors[property] = value; }
		public Color GetColor(string property) { Color c; return colors.TryGetValue(property, out c) ? c : Color.white; }
		public void SetTexture(string property, Texture value) { textures[property] = value; }
		public Texture GetTexture(string property) { Texture t; textures.TryGetValue(property, out t); return t; }
		public void SetTextureOffset(string property, Vector2 value) { offsets[property] = value; }
		public Vector2 GetTextureOffset(string property) { Vector2 v; offsets.TryGetValue(property, out v); return v; }

		internal Material Copy()
		{
			Material m = new Material();
			foreach (var p in colors) m.colors[p.Key] = p.Value;
			foreach (var p in textures) m.textures[p.Key] = p.Value;
			foreach (var p in offsets) m.offsets[p.Key] = p.Value;
			return m;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Copy()
		{
			Renderer copy = (Renderer)base.Copy();
			copy.material = material.Copy();
			return copy;
		}
	}

	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public Color backgroundColor;

		public static Camera main
		{
			get
			{
				foreach (GameObject o in Engine.objects)
					if (!o.destroyed && o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null) return o.GetComponent<Camera>();
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		// an orthographic view, half-height 5 world units, looking along +z
		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = Screen.height / 10f;
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (position.x - Screen.width / 2f) / unit, p.y + (position.y - Screen.height / 2f) / unit, p.z), Vector3.forward);
		}
	}

	public class Light : Behaviour
	{
		public LightShadows shadows;
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
				return s;
			}
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying;
		// host-facing: the clips played, by name
		public string played = "";

		public void Play() { isPlaying = true; Played("its clip"); }
		public void PlayOneShot(AudioClip clip) { Played(clip ? clip.name : "none"); }
		void Played(string clip) { played = played == "" ? clip : played + "," + clip; }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}
}
