/*
 * A plain stand-in for Unity's engine: the vectors, matrices, rectangles, colours and maths that the
 * scripts use, with real arithmetic.
 */
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 up => new Vector2(0, 1);

		public void Set(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator -(Vector2 v) => new Vector2(-v.x, -v.y);
		public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);

		internal float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
		internal System.Numerics.Vector3 numerics => new System.Numerics.Vector3(x, y, z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
	}

	public struct Quaternion
	{
		internal System.Numerics.Quaternion numerics;

		public static Quaternion identity => new Quaternion { numerics = System.Numerics.Quaternion.Identity };
	}

	// Maps points as Unity's does: a * b applies b first, then a.
	public struct Matrix4x4
	{
		internal System.Numerics.Matrix4x4 numerics;

		internal static readonly Matrix4x4 identity = new Matrix4x4 { numerics = System.Numerics.Matrix4x4.Identity };

		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
		{
			return new Matrix4x4 { numerics = System.Numerics.Matrix4x4.CreateScale(scale.numerics) * System.Numerics.Matrix4x4.CreateFromQuaternion(rotation.numerics) * System.Numerics.Matrix4x4.CreateTranslation(position.numerics) };
		}

		// host
		public Vector3 MultiplyPoint(Vector3 point)
		{
			// There is no divide by w here, unlike Unity's MultiplyPoint, which handles projective
			// matrices; for the rotation and TRS matrices built here the two agree.
			System.Numerics.Vector3 mapped = System.Numerics.Vector3.Transform(point.numerics, numerics);
			return new Vector3(mapped.X, mapped.Y, mapped.Z);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	// Only black is named by the scripts: no red, green or blue, and full alpha.
	public struct Color
	{
		public float a;

		public static Color black => new Color { a = 1 };
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);

		public static float Min(float a, float b) => Math.Min(a, b);

		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

		// The shortest turn from current to target, in -180..180.
		public static float DeltaAngle(float current, float target)
		{
			float delta = ((target - current) % 360 + 360) % 360;
			return delta > 180 ? delta - 360 : delta;
		}
	}
}
