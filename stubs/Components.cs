// Stand-in for the Unity engine (UnityEngine): the built-in components and assets that the scripts
// use, as plain state. Nothing is rendered, animated, heard or simulated; Camera.main, Camera's
// rays and Rigidbody's summed forces are worked out for real.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Plays nothing: animation events come from the host by SendMessage.
	/// </summary>
	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public float speed { get; set; } = 1f;

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.TryGetValue(name, out bool value) && value;
		}

		internal override Component Copy()
		{
			Animator copy = (Animator)base.Copy();
			copy.bools = new Dictionary<string, bool>(bools);
			return copy;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}

		public float GetFloat(string name)
		{
			return floats.TryGetValue(name, out float value) ? value : 0f;
		}
	}

	public class Renderer : Component
	{
		public Material material { get; set; }

		public int sortingOrder { get; set; }

		public int lightmapIndex { get; set; } = -1;

		public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Texture : Object
	{
		public int width { get; set; }

		public int height { get; set; }
	}

	public enum DepthTextureMode
	{
		None = 0,
		Depth = 1
	}

	public class Camera : Behaviour
	{
		public DepthTextureMode depthTextureMode { get; set; }

		public float fieldOfView { get; set; } = 60f;

		/// <summary>
		/// The first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Host.objects)
				{
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled && g.activeInHierarchy && g.tag == "MainCamera")
					{
						return c;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// The ray from the camera through a screen point, in pixels from the bottom left.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float x = (2f * position.x / Screen.width - 1f) * tan * Screen.width / Screen.height;
			float y = (2f * position.y / Screen.height - 1f) * tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
		}
	}

	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;

		public float spotAngle { get; set; } = 30f;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission { get; set; } = true;
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }

		public float time { get; set; }

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Collider : Behaviour
	{
	}

	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
	}

	/// <summary>
	/// What the host reports with OnCollisionEnter.
	/// </summary>
	public class Collision
	{
		public Vector3 relativeVelocity;
		public Collider collider;
		public ContactPoint[] contacts = new ContactPoint[0];
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	/// <summary>
	/// No simulation: the forces and torques added are summed in world space for the host to read.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 force;
		public Vector3 torque;

		public void AddForce(Vector3 force)
		{
			this.force += force;
		}

		public void AddRelativeForce(float x, float y, float z)
		{
			force += transform.rotation * new Vector3(x, y, z);
		}

		public void AddTorque(Vector3 torque)
		{
			this.torque += torque;
		}

		public void AddRelativeTorque(float x, float y, float z)
		{
			torque += transform.rotation * new Vector3(x, y, z);
		}
	}

	public class LODGroup : Component
	{
		public int lodCount { get; set; }
	}
}
