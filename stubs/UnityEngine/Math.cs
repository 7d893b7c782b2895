// Stands in for the Unity engine, which is not part of this project: vectors, rotations and the
// math helpers the game's scripts call, handed on to System.Numerics. Angles are in degrees.
using System;
using SN = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		Vector3 (SN.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal SN.Vector3 N { get { return new SN.Vector3(x, y, z); } }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		/// <summary>
		/// normalized gives zero here only for an exact zero length; Unity also gives zero for any
		/// length below 1e-5.
		/// </summary>
		public float magnitude { get { return N.Length(); } }
		public Vector3 normalized { get { return magnitude == 0 ? zero : this / magnitude; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.N + b.N); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.N - b.N); }
		public static Vector3 operator - (Vector3 a) { return new Vector3(-a.N); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.N * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.N / d); }

		public static float Dot (Vector3 a, Vector3 b) { return SN.Vector3.Dot(a.N, b.N); }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		/// <summary>
		/// Against a zero vector this gives 90, since the normalized dot is 0; Unity returns 0 when
		/// either vector is near zero.
		/// </summary>
		public static float Angle (Vector3 from, Vector3 to)
		{
			float d = Dot(from.normalized, to.normalized);
			return MathF.Acos(Math.Clamp(d, -1f, 1f)) * 180f / MathF.PI;
		}

		internal static Vector3 From (SN.Vector3 v) { return new Vector3(v); }
		public override string ToString () { return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})"); }
	}

	public struct Quaternion
	{
		SN.Quaternion q;
		Quaternion (SN.Quaternion q) { this.q = q; }

		public static Quaternion identity { get { return new Quaternion(SN.Quaternion.Identity); } }
		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
		public static Vector3 operator * (Quaternion r, Vector3 v) { return Vector3.From(SN.Vector3.Transform(v.N, r.q)); }

		public static Quaternion Inverse (Quaternion r) { return new Quaternion(SN.Quaternion.Inverse(r.q)); }
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) { return new Quaternion(SN.Quaternion.Lerp(a.q, b.q, Math.Clamp(t, 0f, 1f))); }

		// Turns z by z, then x by x, then y by y.
		public static Quaternion Euler (float x, float y, float z)
		{
			const float r = MathF.PI / 180f;
			return new Quaternion(SN.Quaternion.CreateFromYawPitchRoll(y * r, x * r, z * r));
		}

		public static Quaternion FromToRotation (Vector3 from, Vector3 to)
		{
			SN.Vector3 a = from.normalized.N, b = to.normalized.N;
			float d = SN.Vector3.Dot(a, b);
			// Opposite vectors turn half round an axis square to both.
			SN.Vector3 axis = d > -0.9999f ? SN.Vector3.Cross(a, b) : SN.Vector3.Cross(a, MathF.Abs(a.X) < 0.9f ? SN.Vector3.UnitX : SN.Vector3.UnitY);
			return new Quaternion(SN.Quaternion.Normalize(new SN.Quaternion(axis, 1 + d)));
		}

		// The rotation whose forward is the given one and whose up lies toward upwards; identity for a zero vector.
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards)
		{
			SN.Vector3 f = forward.normalized.N, r = SN.Vector3.Cross(upwards.N, f);
			if (forward.magnitude == 0) return identity;
			if (r.Length() < 1e-6f) return FromToRotation(Vector3.forward, forward);
			r = SN.Vector3.Normalize(r);
			SN.Vector3 u = SN.Vector3.Cross(f, r);
			return new Quaternion(SN.Quaternion.CreateFromRotationMatrix(new SN.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion LookRotation (Vector3 forward) { return LookRotation(forward, Vector3.up); }
	}

	public static class Mathf
	{
		public static float Max (float a, float b) { return Math.Max(a, b); }
		public static float Min (float a, float b) { return Math.Min(a, b); }
		/// <summary>
		/// Negative t differs from Unity, which wraps t with Repeat first: for t -1 and length 2
		/// this gives -1, while Unity gives 1.
		/// </summary>
		public static float PingPong (float t, float length) { return length - Math.Abs(t % (2 * length) - length); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(Next(), Next(), Next());
				while (v.magnitude > 1);
				return v;
			}
		}

		static float Next () { return (float)generator.NextDouble() * 2 - 1; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString () { return FormattableString.Invariant($"({x:F0}, {y:F0}, {width:F0}, {height:F0})"); }
	}
}
