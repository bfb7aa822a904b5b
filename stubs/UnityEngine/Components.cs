// Stand-in for the Unity engine: the plain components and assets the scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Light : Component
	{
		public float range = 10f;
		public Color color = Color.white;
	}

	public enum ForceMode { Force, Impulse }

	/// <summary>No physics simulation: it keeps the flag and the forces given.</summary>
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 force;

		public void AddForce(Vector3 f, ForceMode mode)
		{
			force = force + f;
		}
	}

	/// <summary>Every collider is a sphere around its object's position.</summary>
	public abstract class Collider : Component
	{
		public bool isTrigger;
		internal abstract float size { get; }

		internal float worldRadius {
			get {
				Vector3 s = transform.lossyScale;
				return size * System.Math.Max(System.Math.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)), Mathf.Abs(s.z));
			}
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float size { get { return radius; } }
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		internal override float size { get { return System.Math.Max(radius, height / 2f); } }
	}

	public class ParticleSystem : Component
	{
		public int maxParticles = 1000;
		public float startSpeed = 5f;
		public float startLifetime = 5f;
	}

	/// <summary>Holds the parameters; with applyRootMotion the engine moves its object forward at
	/// Speed units a second and turns it toward Direction degrees, a tenth of the way each frame.</summary>
	public class Animator : Component
	{
		public bool applyRootMotion;
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }

		public override string ToString()
		{
			return string.Join(" ", floats.Select(p => p.Key + "=" + p.Value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture))
				.Concat(bools.Select(p => p.Key + "=" + p.Value)));
		}
	}

	public enum WrapMode { Default, Loop }

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public bool enabled;
		public float weight;
		public float time;
		public float speed = 1f;
		public WrapMode wrapMode;
	}

	public class Animation : Component, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			states.Add(new AnimationState { name = newName, clip = clip });
		}

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
	}

	/// <summary>The speakers: each call writes a line to the output.</summary>
	public class AudioSource : Component
	{
		public void Play() { Engine.output.WriteLine("audio " + name + " play"); }
		public void Pause() { Engine.output.WriteLine("audio " + name + " pause"); }
		public void Stop() { Engine.output.WriteLine("audio " + name + " stop"); }
	}

	public class Camera : Component
	{
		/// <summary>The scene's first camera tagged MainCamera.</summary>
		public static Camera main {
			get { return Engine.scene.Where(go => go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public class Texture : Object { }

	/// <summary>Blank: art is a placeholder known by its name.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class GUISkin : Object { }

	/// <summary>Plain data: no request is made.</summary>
	public class WWW
	{
		public string text = "";
		public WWW(string url) { }
	}
}
