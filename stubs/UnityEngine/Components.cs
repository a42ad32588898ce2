// Stand-in of Unity's built-in components and value types: Transform (world position is the
// parent's plus the local one; rotation is local only), RectTransform, Camera, Animator,
// AudioSource, Collider, Collision, Sprite, Vector2, Vector3, Quaternion (with Euler angles).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation;

		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		/// <summary>Setting the parent keeps the world position, as Unity's parent property does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
				gameObject.Wake();
			}
		}

		internal void TakePlaceOf(Transform old)
		{
			localPosition = old.localPosition;
			localRotation = old.localRotation;
			parentTransform = old.parentTransform;
			parentTransform?.children.Remove(old);
			parentTransform?.children.Add(this);
			children = old.children;
			children.ForEach(c => c.parentTransform = this);
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Here anchoredPosition is just localPosition's x and y; in Unity it is measured from the
		/// anchors and equals localPosition only for some anchor and pivot settings.
		/// </summary>
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The camera on the active object tagged MainCamera.</summary>
		public static Camera main
		{
			get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Unity's Animator has no lastTrigger; SetTrigger here only records the name, where Unity
		/// sets the trigger parameter that drives the state machine.
		/// </summary>
		public string lastTrigger { get; private set; }

		public void SetTrigger(string name)
		{
			lastTrigger = name;
		}
	}

	public class AudioSource : Behaviour
	{
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		readonly GameObject other;
		/// <summary>
		/// Only transform is offered here; Unity's Collision also gives gameObject, collider,
		/// contacts and relative velocity.
		/// </summary>
		public Transform transform { get { return other.transform; } }

		internal Collision(GameObject other)
		{
			this.other = other;
		}
	}

	public class Sprite : Object
	{
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		/// <summary>Degrees about z, then x, then y, as Unity applies them.</summary>
		public static Quaternion Euler(Vector3 angles)
		{
			double hx = angles.x * Math.PI / 360, hy = angles.y * Math.PI / 360, hz = angles.z * Math.PI / 360;
			double cx = Math.Cos(hx), sx = Math.Sin(hx), cy = Math.Cos(hy), sy = Math.Sin(hy), cz = Math.Cos(hz), sz = Math.Sin(hz);
			return new Quaternion {
				x = (float)(cy * sx * cz + sy * cx * sz), y = (float)(sy * cx * cz - cy * sx * sz),
				z = (float)(cy * cx * sz - sy * sx * cz), w = (float)(cy * cx * cz + sy * sx * sz) };
		}

		/// <summary>The Euler angles in degrees from 0 to 360.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				double ax = Math.Asin(Math.Max(-1, Math.Min(1, 2 * (w * x - y * z))));
				double ay = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double az = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}

		static float Degrees(double radians)
		{
			return (float)((radians * 180 / Math.PI + 360) % 360);
		}
	}
}
