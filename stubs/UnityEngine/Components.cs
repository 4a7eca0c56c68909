/*
 * Stand-in for the game engine (UnityEngine): the built-in components and assets that the game's
 * scripts use. Nothing is drawn: the host prints the screen's texts and textures on request, and
 * each sound played is printed while the volume is up.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class AudioClip : Object { }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// Pixels from the bottom left: the object's position is a fraction of the screen.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public Color backgroundColor;

		// Each enabled camera on an active object.
		public static Camera[] allCameras
		{
			get
			{
				return Engine.objects.Where(o => o.activeInHierarchy)
					.Select(o => o.GetComponent<Camera>()).Where(c => c != null && c.enabled).ToArray();
			}
		}

		public static Camera main { get { return allCameras.FirstOrDefault(c => c.tag == "MainCamera"); } }

		float tanHalf { get { return Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2); } }
		float aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 local = new Vector3((p.x / Screen.width * 2 - 1) * tanHalf * aspect, (p.y / Screen.height * 2 - 1) * tanHalf, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((local.x / (local.z * tanHalf * aspect) + 1) / 2, (local.y / (local.z * tanHalf) + 1) / 2, local.z);
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		// The values set, kept so that they can be read back.
		public Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetInteger(string name, int value) { parameters[name] = value; }

		internal override Component Clone()
		{
			var c = (Animator)base.Clone();
			c.parameters = new Dictionary<string, object>(parameters);
			return c;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public void Play() { PlayClipAtPoint(clip, transform.position); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (AudioListener.volume > 0) Engine.Print("sound: " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TrailRenderer : Renderer { }

	// A box, local to its transform and scaled by it; rotation is ignored.
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 center, size = Vector3.one;

		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 scale = Vector3.one;
			for (Transform t = transform; t != null; t = t.parent) scale = Vector3.Scale(scale, t.localScale);
			Vector3 c = transform.position + Vector3.Scale(scale, center), s = Vector3.Scale(scale, size) / 2;
			s = new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z));
			min = c - s;
			max = c + s;
		}
	}

	// Unit mass; a body that is not kinematic moves by its velocity each frame.
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		public void AddForce(Vector3 force, ForceMode mode) { velocity += force; }
	}

	// Stands on y = 0: there is no terrain.
	public class CharacterController : Component
	{
		public bool isGrounded;
		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			transform.position = p;
		}
	}

	// The phone's Java side: each call is printed.
	public class AndroidJavaClass
	{
		string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public void CallStatic(string method, params object[] args)
		{
			Engine.Print("java: " + className + "." + method + "(" + string.Join(", ", args) + ")");
		}
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
