// Stand-in for the Unity engine: Mathf, vectors, quaternions (Euler angles in Unity's
// z-x-y order), matrices, colours and Random.
using System;
using System.Globalization;

namespace UnityEngine
{
  public static class Mathf
  {
    public const float PI = (float)Math.PI;
    public const float Deg2Rad = PI / 180f;
    public const float Rad2Deg = 180f / PI;

    public static float Abs(float f) { return Math.Abs(f); }
    public static float Max(float a, float b) { return a > b ? a : b; }
    public static int Max(int a, int b) { return a > b ? a : b; }
    public static float Min(float a, float b) { return a < b ? a : b; }
    public static int Min(int a, int b) { return a < b ? a : b; }
    public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
    public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
    public static float Sin(float f) { return (float)Math.Sin(f); }
    public static float Cos(float f) { return (float)Math.Cos(f); }
    public static float Tan(float f) { return (float)Math.Tan(f); }
    public static float Round(float f) { return (float)Math.Round(f); }
    public static int RoundToInt(float f) { return (int)Math.Round(f); }
    public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
    public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
    public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
    public static float Repeat(float t, float length) { return Clamp(t - (float)Math.Floor(t / length) * length, 0f, length); }

    public static float DeltaAngle(float current, float target)
    {
      float delta = Repeat(target - current, 360f);
      return delta > 180f ? delta - 360f : delta;
    }

    public static float LinearToGammaSpace(float value)
    {
      return value <= 0.0031308f ? 12.92f * value : 1.055f * (float)Math.Pow(value, 1.0 / 2.4) - 0.055f;
    }
  }

  public struct Vector2
  {
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
    public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y); }
  }

  public struct Vector3
  {
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
    public static Vector3 one { get { return new Vector3(1, 1, 1); } }
    public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
    public static Vector3 up { get { return new Vector3(0, 1, 0); } }
    public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
    public static Vector3 right { get { return new Vector3(1, 0, 0); } }

    public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

    public Vector3 normalized
    {
      get
      {
        float m = magnitude;
        return m > 1e-5f ? this / m : zero;
      }
    }

    public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
    public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

    public static Vector3 Cross(Vector3 a, Vector3 b)
    {
      return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    // unsigned angle in degrees
    public static float Angle(Vector3 from, Vector3 to)
    {
      float denominator = (float)Math.Sqrt(Dot(from, from) * Dot(to, to));
      if (denominator < 1e-15f)
        return 0f;
      return (float)Math.Acos(Mathf.Clamp(Dot(from, to) / denominator, -1f, 1f)) * Mathf.Rad2Deg;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    public static Vector3 operator *(float d, Vector3 a) { return a * d; }
    public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
    public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
    public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
    public override bool Equals(object o) { return o is Vector3 v && x == v.x && y == v.y && z == v.z; }
    public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
    public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
  }

  public struct Quaternion
  {
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

    public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

    private static Quaternion AxisAngle(float ax, float ay, float az, float degrees)
    {
      double half = degrees * Math.PI / 360.0;
      float s = (float)Math.Sin(half);
      return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
    }

    // z first, then x, then y
    public static Quaternion Euler(float x, float y, float z)
    {
      return AxisAngle(0, 1, 0, y) * AxisAngle(1, 0, 0, x) * AxisAngle(0, 0, 1, z);
    }

    public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

    public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

    public Vector3 eulerAngles
    {
      get
      {
        double m12 = 2 * (y * z - x * w);
        double ex, ey, ez;
        ex = Math.Asin(Math.Max(-1.0, Math.Min(1.0, -m12)));
        if (Math.Abs(m12) < 0.99999)
        {
          ey = Math.Atan2(2 * (x * z + y * w), 1 - 2 * (x * x + y * y));
          ez = Math.Atan2(2 * (x * y + z * w), 1 - 2 * (x * x + z * z));
        }
        else
        {
          ey = Math.Atan2(-2 * (x * z - y * w), 1 - 2 * (y * y + z * z));
          ez = 0;
        }
        return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
      }
    }

    private static float Wrap(double radians)
    {
      double deg = radians * 180.0 / Math.PI;
      deg %= 360.0;
      if (deg < 0)
        deg += 360.0;
      return deg >= 359.9999 ? 0f : (float)deg;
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
      Vector3 t = 2f * Vector3.Cross(u, v);
      return v + q.w * t + Vector3.Cross(u, t);
    }

    public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w); }
  }

  public struct Matrix4x4
  {
    /// <summary>
    /// Once the cell array exists, copies of a matrix share it, so a write through one copy shows
    /// in the others; Unity's Matrix4x4 keeps its cells as value fields, so its copies are
    /// independent.
    /// </summary>
    private float[] m;

    private float[] cells { get { return m ?? (m = new float[16]); } }

    public float this[int row, int column]
    {
      get { return cells[row * 4 + column]; }
      set { cells[row * 4 + column] = value; }
    }

    public static Matrix4x4 Scale(Vector3 v)
    {
      Matrix4x4 r = new Matrix4x4();
      r[0, 0] = v.x;
      r[1, 1] = v.y;
      r[2, 2] = v.z;
      r[3, 3] = 1f;
      return r;
    }

    public static Matrix4x4 Perspective(float fov, float aspect, float near, float far)
    {
      float f = 1f / (float)Math.Tan(fov * Mathf.Deg2Rad / 2f);
      Matrix4x4 r = new Matrix4x4();
      r[0, 0] = f / aspect;
      r[1, 1] = f;
      r[2, 2] = -(far + near) / (far - near);
      r[2, 3] = -2f * far * near / (far - near);
      r[3, 2] = -1f;
      return r;
    }

    public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
    {
      Matrix4x4 r = new Matrix4x4();
      for (int i = 0; i < 4; i++)
        for (int j = 0; j < 4; j++)
        {
          float sum = 0f;
          for (int k = 0; k < 4; k++)
            sum += a[i, k] * b[k, j];
          r[i, j] = sum;
        }
      return r;
    }
  }

  public struct Color
  {
    public float r, g, b, a;

    public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

    public static Color red { get { return new Color(1, 0, 0); } }
    public static Color green { get { return new Color(0, 1, 0); } }
    public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f); } }
    public static Color black { get { return new Color(0, 0, 0); } }
    public static Color white { get { return new Color(1, 1, 1); } }

    public static Color operator *(Color c, float f) { return new Color(c.r * f, c.g * f, c.b * f, c.a * f); }

    public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
  }

  public static class Random
  {
    private static System.Random generator = new System.Random();

    public static void InitState(int seed) { generator = new System.Random(seed); }

    // max exclusive
    public static int Range(int min, int max) { return min >= max ? min : generator.Next(min, max); }

    // max inclusive
    public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
  }
}
