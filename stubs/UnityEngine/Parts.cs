// Stand-in for Unity's engine (UnityEngine), not Unity's code: a plain replacement so that the
// game's scripts build and run here. This file: physics, animation, sound and the assets, all
// plain. Physics is not simulated; sound is not made; art is blank.
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += force / mass * Time.deltaTime;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	// The road runs along z: the wheel pushes the Rigidbody it hangs under along +z by
	// -motorTorque / radius and holds it back toward standstill by brakeTorque / radius.
	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, radius = 0.5f;

		internal void Drive()
		{
			Transform t = transform;
			while (t != null && t.GetComponent<Rigidbody>() == null)
				t = t.parent;
			if (t == null)
				return;
			Rigidbody body = t.GetComponent<Rigidbody>();
			Vector3 v = body.velocity;
			v.z += -motorTorque / radius / body.mass * Time.deltaTime;
			float brake = brakeTorque / radius / body.mass * Time.deltaTime;
			v.z = v.z > 0 ? System.Math.Max(0, v.z - brake) : System.Math.Min(0, v.z + brake);
			body.velocity = v;
		}
	}

	public struct RaycastHit
	{
		public float distance;
	}

	public static class Physics
	{
		static Component[] Active<T>() where T : Component =>
			Engine.objects.Where(g => g.activeInHierarchy).Select(g => (Component)g.GetComponent<T>()).Where(c => c != null).ToArray();

		internal static void Step()
		{
			foreach (WheelCollider wheel in Active<WheelCollider>())
				wheel.Drive();
			foreach (Rigidbody body in Active<Rigidbody>())
				body.transform.position += body.velocity * Time.deltaTime;
		}

		// Hits the nearest active object with a Collider whose centre lies within 1 unit of the ray,
		// ahead of the origin and within the distance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			direction.Normalize();
			bool hit = false;
			foreach (Collider c in Active<Collider>())
			{
				Vector3 to = c.transform.position - origin;
				float along = Vector3.Dot(to, direction);
				if (along > 0 && along <= maxDistance && (to - direction * along).magnitude <= 1 && (!hit || along < hitInfo.distance))
				{
					hit = true;
					hitInfo.distance = along;
				}
			}
			return hit;
		}
	}

	// The controller is art: the host sets the current state's full name and tag.
	public class Animator : Component
	{
		public string stateName = "", stateTag = "";
		System.Collections.Generic.Dictionary<string, float> parameters = new System.Collections.Generic.Dictionary<string, float>();

		float Get(string name) => parameters.TryGetValue(name, out float v) ? v : 0;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public int GetInteger(string name) => (int)Get(name);
		public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;
		public bool GetBool(string name) => Get(name) != 0;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { name = stateName, tag = stateTag };
	}

	public struct AnimatorStateInfo
	{
		internal string name, tag;
		public bool IsName(string name) => name == this.name;
		public bool IsTag(string tag) => tag == this.tag;
	}

	public class Animation : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float pitch = 1, volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public void Stop() => isPlaying = false;
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class NavMeshAgent : Component
	{
	}
}
