// Stand-in for the Unity 4 engine (the host): plain data and maths - Vector2/3, Quaternion, Color, Rect,
// Matrix4x4, Bounds, Ray, Mathf and Random, with Unity's conventions (left-handed, Euler order Z, X, Y).
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        internal static Vector2 zero { get { return new Vector2(0f, 0f); } }
        internal static Vector2 one { get { return new Vector2(1f, 1f); } }
        private float sqrMagnitude { get { return x * x + y * y; } }

        internal static Vector2 Lerp(Vector2 a, Vector2 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).sqrMagnitude < 1e-10f; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override bool Equals(object other) { return other is Vector2 && this == (Vector2)other; }
        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        /// <summary>
        /// In this stub any index other than 0 or 1 reads and writes z, unlike Unity, whose Vector3
        /// indexer throws for an index outside 0 to 2.
        /// </summary>
        internal float this[int index]
        {
            get { return index == 0 ? x : index == 1 ? y : z; }
            set { if (index == 0) x = value; else if (index == 1) y = value; else z = value; }
        }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
        internal static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        internal static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
        internal static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

        /// <summary>
        /// Magnitude and sqrMagnitude are private in this stub, while Unity's Vector3 exposes both
        /// publicly, so game code that reads them will not compile against it.
        /// </summary>
        private float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }
        private float sqrMagnitude { get { return x * x + y * y + z * z; } }
        internal Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
        internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        internal static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Quaternion
    {
        private float x;
        private float y;
        private float z;
        private float w;

        private Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        private static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = axis.normalized;
            float half = angle * Mathf.Deg2Rad * 0.5f;
            float s = Mathf.Sin(half);
            return new Quaternion(n.x * s, n.y * s, n.z * s, Mathf.Cos(half));
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        internal Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * Vector3.forward;
                Vector3 u = this * Vector3.up;
                Vector3 r = this * Vector3.right;
                float ex = Mathf.Asin(Mathf.Clamp(-f.y, -1f, 1f));
                float ey, ez;
                if (Mathf.Abs(f.y) < 0.9999f)
                {
                    ey = Mathf.Atan2(f.x, f.z);
                    ez = Mathf.Atan2(r.y, u.y);
                }
                else
                {
                    ey = Mathf.Atan2(-r.z, r.x);
                    ez = 0f;
                }
                return new Vector3(Wrap(ex * Mathf.Rad2Deg), Wrap(ey * Mathf.Rad2Deg), Wrap(ez * Mathf.Rad2Deg));
            }
        }

        private static float Wrap(float angle)
        {
            angle %= 360f;
            if (angle < 0f)
                angle += 360f;
            return angle > 359.9995f ? 0f : angle;
        }

        internal static Quaternion Inverse(Quaternion q)
        {
            return new Quaternion(-q.x, -q.y, -q.z, q.w);
        }

        private static float Dot(Quaternion a, Quaternion b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2f;
            return v + t * q.w + Vector3.Cross(u, t);
        }

        public static bool operator ==(Quaternion a, Quaternion b) { return Dot(a, b) > 0.999999f; }
        public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }
        public override bool Equals(object other) { return other is Quaternion && this == (Quaternion)other; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode() ^ w.GetHashCode(); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
    }

    public struct Color
    {
        internal float r;
        internal float g;
        internal float b;
        public float a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
        public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
        public static Color cyan { get { return new Color(0f, 1f, 1f, 1f); } }

        public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
        public static bool operator !=(Color x, Color y) { return !(x == y); }
        public override bool Equals(object other) { return other is Color && this == (Color)other; }
        public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
        public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public struct Rect
    {
        internal float x;
        public float y;
        internal float width;
        internal float height;

        public Rect(float left, float top, float width, float height) { x = left; y = top; this.width = width; this.height = height; }

        internal float xMax { get { return x + width; } }
        internal float yMax { get { return y + height; } }
        internal Vector2 center { get { return new Vector2(x + width / 2f, y + height / 2f); } }

        internal bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }

        public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
        public static bool operator !=(Rect a, Rect b) { return !(a == b); }
        public override bool Equals(object other) { return other is Rect && this == (Rect)other; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ width.GetHashCode() ^ height.GetHashCode(); }
        public override string ToString() { return string.Format("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height); }
    }

    public struct Matrix4x4
    {
        /// <summary>
        /// The sixteen cells sit in an array made on first use, so a copy of a matrix that already
        /// has cells shares that array with the original, and a write through either one shows in
        /// both. Unity's Matrix4x4 keeps its sixteen floats in the struct itself, so each copy is
        /// independent.
        /// </summary>
        private float[] cells;

        private float[] M { get { if (cells == null) cells = new float[16]; return cells; } }

        private float this[int row, int column]
        {
            get { return M[row * 4 + column]; }
            set { M[row * 4 + column] = value; }
        }

        internal static Matrix4x4 identity
        {
            get
            {
                Matrix4x4 m = new Matrix4x4();
                for (int i = 0; i < 4; i++)
                    m[i, i] = 1f;
                return m;
            }
        }

        private static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            Matrix4x4 m = identity;
            Vector3 cx = q * new Vector3(s.x, 0f, 0f), cy = q * new Vector3(0f, s.y, 0f), cz = q * new Vector3(0f, 0f, s.z);
            for (int row = 0; row < 3; row++)
            {
                m[row, 0] = cx[row];
                m[row, 1] = cy[row];
                m[row, 2] = cz[row];
                m[row, 3] = pos[row];
            }
            return m;
        }

        public void SetTRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            this = TRS(pos, q, s);
        }

        internal Vector3 MultiplyPoint3x4(Vector3 p)
        {
            Vector3 r = Vector3.zero;
            for (int row = 0; row < 3; row++)
                r[row] = this[row, 0] * p.x + this[row, 1] * p.y + this[row, 2] * p.z + this[row, 3];
            return r;
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            Matrix4x4 m = new Matrix4x4();
            for (int row = 0; row < 4; row++)
                for (int col = 0; col < 4; col++)
                {
                    float sum = 0f;
                    for (int k = 0; k < 4; k++)
                        sum += a[row, k] * b[k, col];
                    m[row, col] = sum;
                }
            return m;
        }
    }

    public struct Bounds
    {
        public Vector3 center;
        private Vector3 sizeValue;

        internal Bounds(Vector3 center, Vector3 size) { this.center = center; sizeValue = size; }

        public Vector3 size { get { return sizeValue; } set { sizeValue = value; } }
        private Vector3 extents { get { return sizeValue * 0.5f; } }
        private Vector3 min { get { return center - extents; } }
        private Vector3 max { get { return center + extents; } }

        public bool Contains(Vector3 point)
        {
            Vector3 lo = min, hi = max;
            return point.x >= lo.x && point.x <= hi.x && point.y >= lo.y && point.y <= hi.y && point.z >= lo.z && point.z <= hi.z;
        }
    }

    public struct Ray
    {
        private Vector3 originValue;
        private Vector3 directionValue;

        internal Ray(Vector3 origin, Vector3 direction) { originValue = origin; directionValue = direction.normalized; }

        internal Vector3 origin { get { return originValue; } }
        internal Vector3 direction { get { return directionValue; } }

        internal Vector3 GetPoint(float distance) { return originValue + directionValue * distance; }
    }

    public static class Mathf
    {
        public const float PI = 3.14159274f;
        public const float Infinity = float.PositiveInfinity;
        internal const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;

        public static float Abs(float f) { return Math.Abs(f); }
        public static int Abs(int i) { return Math.Abs(i); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        internal static float Tan(float f) { return (float)Math.Tan(f); }
        internal static float Asin(float f) { return (float)Math.Asin(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        internal static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Min(float a, float b) { return a < b ? a : b; }
        internal static int Min(int a, int b) { return a < b ? a : b; }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
        private static float Floor(float f) { return (float)Math.Floor(f); }
        internal static int FloorToInt(float f) { return (int)Math.Floor(f); }
        internal static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        internal static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        internal static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
        public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
        /// <summary>
        /// In this stub Repeat returns t - Floor(t / length) * length with no clamp, unlike Unity,
        /// whose Repeat also clamps the result to the range 0 to length.
        /// </summary>
        public static float Repeat(float t, float length) { return t - Floor(t / length) * length; }
    }

    // Unity's Random: static members; the public constructor is there because a script creates one (as in Unity).
    public sealed class Random
    {
        private static System.Random generator = new System.Random();

        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }

        /// <summary>
        /// NextDouble gives a value in [0, 1), so this stub never returns max itself, unlike Unity,
        /// whose float Range can return both min and max.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }
    }
}
