// Stand-in for the Unity engine (not Unity's code): vectors, rotations, colours, rectangles, bounds,
// maths and random numbers.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
    }

    public struct Color
    {
        /// <summary>
        /// Colour has no alpha here; Unity's Color also has a, and its white is (1, 1, 1, 1).
        /// </summary>
        public float r, g, b;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
        public static Color white { get { return new Color(1, 1, 1); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Bounds
    {
        public Vector3 min, max;

        public Bounds(Vector3 center, Vector3 size)
        {
            min = center - size * 0.5f;
            max = center + size * 0.5f;
        }

        /// <summary>Grows the box to hold the point.</summary>
        public void Encapsulate(Vector3 point)
        {
            min = new Vector3(Mathf.Min(min.x, point.x), Mathf.Min(min.y, point.y), Mathf.Min(min.z, point.z));
            max = new Vector3(Mathf.Max(max.x, point.x), Mathf.Max(max.y, point.y), Mathf.Max(max.z, point.z));
        }
    }

    public static class Mathf
    {
        public static int CeilToInt(float f) { return (int)System.Math.Ceiling(f); }
        public static int FloorToInt(float f) { return (int)System.Math.Floor(f); }
        public static float Abs(float f) { return System.Math.Abs(f); }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static int Min(int a, int b) { return a < b ? a : b; }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>From min up to max, max excluded.</summary>
        public static int Range(int min, int max) { return source.Next(min, max); }
        /// <summary>
        /// NextDouble never returns 1, so max is never returned, unlike Unity, whose float Range
        /// includes max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
                return v;
            }
        }
    }
}
