// Stand-in for the Unity engine (UnityEngine): the vector, rotation, colour and random types that
// src/ and the host call. Not Unity; plain maths written from those callers.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2 (float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3 (float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3 (0, 0, 0);

        public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

        public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);

        public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion (float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion (0, 0, 0, 1);

        /// <summary>Degrees about z, then x, then y, as Unity applies them.</summary>
        public static Quaternion Euler (float x, float y, float z) => Eje (0, 1, 0, y) * Eje (1, 0, 0, x) * Eje (0, 0, 1, z);

        private static Quaternion Eje (float ax, float ay, float az, float grados)
        {
            double m = grados * Math.PI / 360;
            float s = (float)Math.Sin (m);
            return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (m));
        }

        public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator * (Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
            return new Vector3 (r.x, r.y, r.z);
        }

        /// <summary>Interpolates along the shorter way; t is clamped to 0..1.</summary>
        public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp (t, 0f, 1f);
            float signo = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
            var q = new Quaternion (a.x + (signo * b.x - a.x) * t, a.y + (signo * b.y - a.y) * t, a.z + (signo * b.z - a.z) * t, a.w + (signo * b.w - a.w) * t);
            float n = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color (float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black => new Color (0, 0, 0);
        public static Color grey => new Color (0.5f, 0.5f, 0.5f);

        public override string ToString () => string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public static class Random
    {
        private static readonly System.Random azar = new System.Random ();

        /// <summary>
        /// Range never returns max here, because NextDouble is always below 1; Unity's float Range
        /// can return both min and max.
        /// </summary>
        public static float Range (float min, float max) => min + (float)azar.NextDouble () * (max - min);
    }
}
