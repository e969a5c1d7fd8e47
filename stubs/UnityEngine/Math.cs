// Plain stand-in for the Unity engine's math and utility types (vectors, Quaternion, Matrix4x4,
// Mathf, Random, Time, Color, Debug): not the engine, only the members the game's scripts call.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }

        /// <summary>
        /// Moves current toward target by at most maxDistanceDelta; a negative step moves away.
        /// </summary>
        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            Vector2 toTarget = target - current;
            float distance = toTarget.magnitude;
            if (distance <= maxDistanceDelta || distance == 0) return target;
            return current + toTarget * (maxDistanceDelta / distance);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        /// <summary>
        /// Degrees about a unit axis.
        /// </summary>
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float half = angle * Mathf.Deg2Rad / 2, s = (float)Math.Sin(half);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
        }

        /// <summary>
        /// Degrees; z first, then x, then y, as in Unity.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);
        }

        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        /// <summary>
        /// Spherical interpolation, t clamped to 0..1, the short way round.
        /// </summary>
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
            float wa = 1 - t, wb = t;
            if (dot < 0.9995f)
            {
                double angle = Math.Acos(dot), sin = Math.Sin(angle);
                wa = (float)(Math.Sin((1 - t) * angle) / sin);
                wb = (float)(Math.Sin(t * angle) / sin);
            }
            var q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
            float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var p = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(p.x, p.y, p.z);
        }
    }

    /// <summary>
    /// Holds a translation, rotation and scale, which is all that TRS builds.
    /// </summary>
    public struct Matrix4x4
    {
        Vector3 translation, scale;
        Quaternion rotation;

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            return new Matrix4x4 { translation = pos, rotation = q, scale = s };
        }

        public Vector3 MultiplyPoint3x4(Vector3 point)
        {
            return rotation * new Vector3(point.x * scale.x, point.y * scale.y, point.z * scale.z) + translation;
        }
    }

    public static class Mathf
    {
        public const float Rad2Deg = 57.29578f, Deg2Rad = 0.01745329f;

        public static bool Approximately(float a, float b)
        {
            return Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), 1e-44f);
        }

        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        /// <summary>
        /// 1 for zero, as in Unity.
        /// </summary>
        public static float Sign(float f) { return f >= 0 ? 1 : -1; }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        public static float Ceil(float f) { return (float)Math.Ceiling(f); }
        public static float Log(float f) { return (float)Math.Log(f); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) { generator = new System.Random(seed); }

        public static float value { get { return (float)generator.NextDouble(); } }

        public static float Range(float min, float max) { return min + (max - min) * value; }

        /// <summary>
        /// The top is excluded.
        /// </summary>
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color black { get { return new Color(0, 0, 0); } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}
