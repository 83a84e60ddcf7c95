// Stand-in for the Unity engine: built-in components and assets (Camera, Animator, audio, colliders, renderers,
// particles, materials, TextAsset, WWW, Android bridge). No drawing, sound or physics: they keep what scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		internal float fieldOfView = 60f;
		float m_Aspect = -1f;
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public int cullingMask { get; set; } = -1;
		public float aspect
		{
			get { return m_Aspect > 0 ? m_Aspect : (float)Screen.width * rect.width / (Screen.height * rect.height); }
			set { m_Aspect = value; }
		}

		// The first enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Camera c in allCameras) if (c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}
		public static Camera[] allCameras
		{
			get { return Array.FindAll((Camera[])FindObjectsOfType(typeof(Camera)), c => c.enabled); }
		}

		float TanHalf { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(0.5f + l.x / (l.z * TanHalf * aspect) * 0.5f, 0.5f + l.y / (l.z * TanHalf) * 0.5f, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 l = new Vector3((position.x - 0.5f) * 2 * TanHalf * aspect * position.z, (position.y - 0.5f) * 2 * TanHalf * position.z, position.z);
			return transform.position + transform.rotation * l;
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3((rect.x + v.x * rect.width) * Screen.width, (rect.y + v.y * rect.height) * Screen.height, v.z);
		}
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 v = new Vector3((position.x / Screen.width - rect.x) / rect.width, (position.y / Screen.height - rect.y) / rect.height, 1f);
			return new Ray(transform.position, ViewportToWorldPoint(v) - transform.position);
		}
	}

	// Parameters keep what scripts set; states are not played.
	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed { get; set; } = 1f;
		/// <summary>
		/// A name never set, or set with another type, gives the type's default here without a
		/// word; Unity logs a warning when the parameter does not exist.
		/// </summary>
		T Get<T>(string name) { object v; return parameters.TryGetValue(name, out v) && v is T ? (T)v : default(T); }
		public bool GetBool(string name) { return Get<bool>(name); }
		public float GetFloat(string name) { return Get<float>(name); }
		public int GetInteger(string name) { return Get<int>(name); }
		/// <summary>
		/// Each setter stores any name it is given, so a later get returns it; Unity warns for a
		/// name the controller lacks and stores nothing.
		/// </summary>
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void CrossFade(string stateName, float transitionDuration) { }
		public void Update(float deltaTime) { }
	}

	public sealed class AudioClip : Object
	{
		/// <summary>
		/// Always 0 here; Unity gives the clip's length in seconds.
		/// </summary>
		public float length { get { return 0f; } }
	}

	// No sound: nothing is ever playing.
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float pitch { get; set; } = 1f;
		public bool isPlaying { get { return false; } }
		public void Play() { }
		public void PlayDelayed(float delay) { }
		public void Stop() { }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}

	public sealed class Shader : Object
	{
		/// <summary>
		/// Every name gives a new shader here, even a name no shader has; Unity gives null when no
		/// shader has the name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public sealed class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Shader shader { get; set; }
		internal Material() { }
		internal Material(Material source)
		{
			if (ReferenceEquals(source, null)) return;
			name = source.name;
			shader = source.shader;
			foreach (KeyValuePair<string, Color> c in source.colors) colors[c.Key] = c.Value;
		}
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : new Color(0, 0, 0, 0); }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
	}

	public class Renderer : Component
	{
		Material m_Material;
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get; set; }
		// The renderer's own copy of the shared material, made on first use, as in Unity.
		public Material material
		{
			get { return m_Material ?? (m_Material = new Material(sharedMaterial)); }
			set { m_Material = value; }
		}
	}

	public sealed class SkinnedMeshRenderer : Renderer { }
	public sealed class TrailRenderer : Renderer { }
	public sealed class ParticleRenderer : Renderer { }
	public sealed class ParticleSystemRenderer : Renderer
	{
		public float lengthScale { get; set; } = 2f;
	}
	public sealed class ParticleEmitter : Component { }

	public sealed class ParticleSystem : Component
	{
		public bool enableEmission { get; set; } = true;
		public float startSize { get; set; } = 1f;
		public float startSpeed { get; set; } = 5f;
		public void Play() { }
		public void Play(bool withChildren) { }
		public void Stop() { }
		public void Stop(bool withChildren) { }
		public void Clear() { }
		public void Clear(bool withChildren) { }
		// Nothing is simulated, so no particle is ever alive.
		public bool IsAlive() { return false; }
	}

	public class Texture : Object { }
	public sealed class Texture2D : Texture { }

	public sealed class TextAsset : Object
	{
		readonly byte[] m_Bytes;
		// For the start: an asset with a name and the file's content.
		public TextAsset(string name, byte[] bytes) { this.name = name; m_Bytes = bytes; }
		public byte[] bytes { get { return m_Bytes; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(m_Bytes); } }
	}

	// No network for WWW (its only callers fetch profile pictures): every request ends at once with an error.
	public sealed class WWW
	{
		public WWW(string url) { error = "WWW has no network in this player: " + url; }
		public WWW(string url, byte[] postData) : this(url) { }
		public bool isDone { get { return true; } }
		public string error { get; private set; }
		public string text { get { return ""; } }
		public Texture2D texture { get { return null; } }
	}

	public sealed class WWWForm
	{
		/// <summary>
		/// Always empty here; Unity gives the form's encoded fields.
		/// </summary>
		public byte[] data { get { return new byte[0]; } }
	}

	// Not an Android device: no Java side answers, every call gives the type's default.
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
		public T GetStatic<T>(string fieldName) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
