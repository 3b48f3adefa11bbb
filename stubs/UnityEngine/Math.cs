// Stand-in for UnityEngine's value types (vectors, rotations, rectangles, Mathf): only what the game and the
// other stand-ins use, worked out from those uses.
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

        public static Vector2 zero { get { return new Vector2(0f, 0f); } }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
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

        public Vector3(float x, float y) : this(x, y, 0f) { }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
        public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
        public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }
        public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

        public float sqrMagnitude { get { return Dot(this, this); } }
        public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }

        // Length 1 in the same direction; a vector shorter than 1e-5 has no direction and gives zero.
        public Vector3 normalized
        {
            get
            {
                float length = magnitude;
                return length <= 1e-5f ? zero : this / length;
            }
        }

        public void Normalize() { this = normalized; }

        public void Set(float x, float y, float z) { this = new Vector3(x, y, z); }

        public void Scale(Vector3 factors) { this = Scale(this, factors); }

        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public static float Distance(Vector3 a, Vector3 b) { return (b - a).magnitude; }

        // Degrees between the two directions, 0 to 180 (0 when either has no length).
        public static float Angle(Vector3 a, Vector3 b)
        {
            return (float)Math.Atan2(Cross(a, b).magnitude, Dot(a, b)) * Mathf.Rad2Deg;
        }

        // From a (t = 0) to b (t = 1); t outside is taken as 0 or 1.
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 v) { return new Vector3(-v.x, -v.y, -v.z); }
        public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
        public static Vector3 operator *(float f, Vector3 v) { return v * f; }
        public static Vector3 operator /(Vector3 v, float f) { return new Vector3(v.x / f, v.y / f, v.z / f); }

        // == takes points closer than 1e-5 as the same; Equals is exact, component by component.
        public static bool operator ==(Vector3 a, Vector3 b) { return Distance(a, b) < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public override bool Equals(object obj)
        {
            if (!(obj is Vector3)) return false;
            Vector3 o = (Vector3)obj;
            return x == o.x && y == o.y && z == o.z;
        }

        public override int GetHashCode() { return (x, y, z).GetHashCode(); }
    }

    public struct Vector4
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Vector4 zero { get { return new Vector4(0f, 0f, 0f, 0f); } }

        public static Vector4 operator +(Vector4 a, Vector4 b) { return new Vector4(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w); }
    }

    // A rotation as a unit quaternion: (x, y, z) = axis * sin(angle / 2), w = cos(angle / 2).
    public struct Quaternion
    {
        /// <summary>
        /// Unity's Quaternion exposes x, y, z and w as public fields; here they are private, so
        /// code outside the struct reaches the values only through its public members.
        /// </summary>
        private float x;
        private float y;
        private float z;
        private float w;

        private Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        private Quaternion(Vector3 axisPart, float w) : this(axisPart.x, axisPart.y, axisPart.z, w) { }

        private Vector3 AxisPart { get { return new Vector3(x, y, z); } }

        private float SquaredLength { get { return x * x + y * y + z * z + w * w; } }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        // Rotation of angle degrees around axis (identity for a zero axis).
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 unit = axis.normalized;
            if (unit.sqrMagnitude == 0f) return identity;
            double half = angle * Mathf.Deg2Rad / 2.0;
            return new Quaternion(unit * (float)Math.Sin(half), (float)Math.Cos(half));
        }

        // Turns z degrees around z, then x degrees around x, then y degrees around y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
        }

        public static Quaternion Euler(Vector3 angles) { return Euler(angles.x, angles.y, angles.z); }

        // The angles (degrees, each in [0, 360)) that Euler() turns back into this rotation.
        public Vector3 eulerAngles
        {
            get
            {
                float m12 = 2f * (y * z - w * x);
                float ax, ay, az;
                if (m12 < 0.999999f && m12 > -0.999999f)
                {
                    ax = (float)Math.Asin(-m12);
                    ay = (float)Math.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
                    az = (float)Math.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
                }
                else
                {
                    ax = m12 < 0f ? (float)Math.PI * 0.5f : -(float)Math.PI * 0.5f;
                    ay = (float)Math.Atan2(-2f * (x * z - w * y), 1f - 2f * (y * y + z * z));
                    az = 0f;
                }
                return new Vector3(Wrap360(ax * Mathf.Rad2Deg), Wrap360(ay * Mathf.Rad2Deg), Wrap360(az * Mathf.Rad2Deg));
            }
        }

        private static float Wrap360(float angle)
        {
            angle %= 360f;
            if (angle < 0f) angle += 360f;
            return angle >= 360f ? 0f : angle;
        }

        public static Quaternion Inverse(Quaternion q)
        {
            float n = q.SquaredLength;
            if (n == 0f) return identity;
            return new Quaternion(-q.AxisPart / n, q.w / n);
        }

        // The rotation whose forward (z) is forward and whose up is as close to upwards as it can be.
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            Vector3 f = forward.normalized;
            // Unity logs a message when the look direction is zero and then returns identity; here
            // identity comes back without any message.
            if (f.sqrMagnitude == 0f) return identity;
            Vector3 r = Vector3.Cross(upwards, f).normalized;
            if (r.sqrMagnitude == 0f) return FromToRotation(Vector3.forward, f);
            Vector3 u = Vector3.Cross(f, r);
            return FromAxes(r, u, f);
        }

        public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }

        // Rotation matrix with columns r, u, f to a unit quaternion.
        private static Quaternion FromAxes(Vector3 r, Vector3 u, Vector3 f)
        {
            float m00 = r.x, m01 = u.x, m02 = f.x;
            float m10 = r.y, m11 = u.y, m12 = f.y;
            float m20 = r.z, m21 = u.z, m22 = f.z;
            float trace = m00 + m11 + m22;
            Quaternion q;
            if (trace > 0f)
            {
                float s = (float)Math.Sqrt(trace + 1f) * 2f;
                q = new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s);
            }
            else if (m00 > m11 && m00 > m22)
            {
                float s = (float)Math.Sqrt(1f + m00 - m11 - m22) * 2f;
                q = new Quaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
            }
            else if (m11 > m22)
            {
                float s = (float)Math.Sqrt(1f + m11 - m00 - m22) * 2f;
                q = new Quaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s);
            }
            else
            {
                float s = (float)Math.Sqrt(1f + m22 - m00 - m11) * 2f;
                q = new Quaternion((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s);
            }
            return ToUnit(q);
        }

        // The shortest rotation that turns the direction from into the direction to.
        public static Quaternion FromToRotation(Vector3 from, Vector3 to)
        {
            Vector3 a = from.normalized;
            Vector3 b = to.normalized;
            if (a.sqrMagnitude == 0f || b.sqrMagnitude == 0f) return identity;
            float d = Vector3.Dot(a, b);
            if (d >= 0.999999f) return identity;
            if (d <= -0.999999f)
            {
                Vector3 axis = Vector3.Cross(Vector3.right, a);
                if (axis.sqrMagnitude < 1E-06f) axis = Vector3.Cross(Vector3.up, a);
                return AngleAxis(180f, axis);
            }
            return ToUnit(new Quaternion(Vector3.Cross(a, b), 1f + d));
        }

        // Degrees of the rotation that takes a to b.
        public static float Angle(Quaternion a, Quaternion b)
        {
            Quaternion between = Inverse(a) * b;
            return 2f * (float)Math.Atan2(between.AxisPart.magnitude, Math.Abs(between.w)) * Mathf.Rad2Deg;
        }

        // Blends a into b along the shorter way (t taken in [0, 1]), then brings the result back to length 1.
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f) b = new Quaternion(-b.AxisPart, -b.w);
            return ToUnit(new Quaternion(a.AxisPart + (b.AxisPart - a.AxisPart) * t, a.w + (b.w - a.w) * t));
        }

        private static Quaternion ToUnit(Quaternion q)
        {
            float length = (float)Math.Sqrt(q.SquaredLength);
            if (length == 0f) return identity;
            return new Quaternion(q.AxisPart / length, q.w / length);
        }

        // Rotation b followed by rotation a.
        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            Vector3 va = a.AxisPart;
            Vector3 vb = b.AxisPart;
            return new Quaternion(a.w * vb + b.w * va + Vector3.Cross(va, vb), a.w * b.w - Vector3.Dot(va, vb));
        }

        // The point turned by the rotation.
        public static Vector3 operator *(Quaternion q, Vector3 point)
        {
            Vector3 axis = q.AxisPart;
            Vector3 t = 2f * Vector3.Cross(axis, point);
            return point + q.w * t + Vector3.Cross(axis, t);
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

        public Vector2 center { get { return new Vector2(x + width * 0.5f, y + height * 0.5f); } }
    }

    // Rays hit nothing here (see Physics), so a ray carries nothing.
    public struct Ray
    {
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180.0);
        public const float Rad2Deg = (float)(180.0 / Math.PI);

        public static float Abs(float f) { return Math.Abs(f); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static int Max(int a, int b) { return Math.Max(a, b); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Acos(float f) { return (float)Math.Acos(f); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }

        // -1 for a negative number, else 1 (zero included).
        public static float Sign(float f) { return f < 0f ? -1f : 1f; }

        public static float Clamp(float value, float min, float max) { return value < min ? min : (value > max ? max : value); }

        public static int Clamp(int value, int min, int max) { return value < min ? min : (value > max ? max : value); }

        public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }

        // From a (t = 0) to b (t = 1); t outside is taken as 0 or 1.
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
    }
}
