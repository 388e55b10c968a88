// A plain stand-in for the game engine's transform and vector, not the engine itself. Rotations use
// the engine's Euler order (z, then x, then y); world values pass through the parents.
using System.Collections.Generic;
using Rotation = System.Numerics.Quaternion;

namespace UnityEngine {

	/// <summary>
	/// Vector3 provides only the few constructors, constants and operators the scripts use, and
	/// Transform stores only its local position, rotation and scale, working out world values on
	/// each read by walking up its parent links.
	/// </summary>
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public static Vector3 operator * (Vector3 v, float f) { return new Vector3 (v.x * f, v.y * f, v.z * f); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		internal Rotation localRotation = Rotation.Identity;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 keptPosition = position;
				Rotation keptRotation = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = keptPosition;
				rotation = keptRotation;
			}
		}

		Rotation rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Rotation.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 position {
			// Unlike the engine, where a parent's scale also stretches its children's world
			// positions, this stub leaves localScale out of both the getter and the setter of
			// position.
			get { return parentTransform == null ? localPosition : parentTransform.position + Rotate (parentTransform.rotation, localPosition); }
			set { localPosition = parentTransform == null ? value : Rotate (Rotation.Inverse (parentTransform.rotation), value - parentTransform.position); }
		}

		public Vector3 eulerAngles {
			get { return ToEuler (rotation); }
			set { rotation = FromEuler (value); }
		}

		public Vector3 localEulerAngles {
			get { return ToEuler (localRotation); }
			set { localRotation = FromEuler (value); }
		}

		/// <summary>Turns +z toward the point, keeping world up.</summary>
		public void LookAt (Vector3 point) {
			Vector3 d = point - position;
			float length = (float)System.Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
			if (length > 0) {
				eulerAngles = new Vector3 (Degrees (System.Math.Asin (-d.y / length)), Degrees (System.Math.Atan2 (d.x, d.z)), 0);
			}
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate (Vector3 translation) {
			position = position + Rotate (rotation, translation);
		}

		static Vector3 Rotate (Rotation q, Vector3 v) {
			System.Numerics.Vector3 r = System.Numerics.Vector3.Transform (new System.Numerics.Vector3 (v.x, v.y, v.z), q);
			return new Vector3 (r.X, r.Y, r.Z);
		}

		static Rotation FromEuler (Vector3 angles) {
			const float radians = (float)(System.Math.PI / 180);
			return Rotation.CreateFromYawPitchRoll (angles.y * radians, angles.x * radians, angles.z * radians);
		}

		/// <summary>Reads the angles back in 0-360, as the engine does.</summary>
		static Vector3 ToEuler (Rotation q) {
			Vector3 forward = Rotate (q, Vector3.forward);
			Vector3 right = Rotate (q, new Vector3 (1, 0, 0));
			Vector3 up = Rotate (q, Vector3.up);
			float x = Degrees (System.Math.Asin (System.Math.Clamp (-forward.y, -1f, 1f)));
			if (System.Math.Abs (forward.y) > 0.9999f) {
				return new Vector3 (x, Degrees (System.Math.Atan2 (-right.z, right.x)), 0);
			}
			return new Vector3 (x, Degrees (System.Math.Atan2 (forward.x, forward.z)), Degrees (System.Math.Atan2 (right.y, up.y)));
		}

		static float Degrees (double radians) {
			double degrees = radians * 180 / System.Math.PI % 360;
			return (float)(degrees < 0 ? degrees + 360 : degrees);
		}
	}
}
