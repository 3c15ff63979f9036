// Stand-in for the Unity engine's math types (UnityEngine.Vector3, Quaternion, Mathf): the members
// that the scripts and the other stand-ins call.
using System;

namespace UnityEngine {

  public struct Vector3 {
    public float x, y, z;

    public Vector3(float x, float y, float z) {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public static Vector3 up { get { return new Vector3(0, 1, 0); } }

    public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
  }

  public struct Quaternion {
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w) {
      this.x = x;
      this.y = y;
      this.z = z;
      this.w = w;
    }

    /// <summary>
    /// The rotation that turns (0,0,1) to point along forward with no roll: a turn about the y axis,
    /// then a tilt about the x axis.
    /// </summary>
    public static Quaternion LookRotation(Vector3 forward) {
      float length = forward.magnitude;
      double yaw = Math.Atan2(forward.x, forward.z) / 2;
      double pitch = -Math.Asin(length > 0 ? forward.y / length : 0) / 2;
      return new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)),
                            (float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
    }
  }

  public static class Mathf {
    public static float Clamp(float value, float min, float max) {
      return Math.Min(Math.Max(value, min), max);
    }

    public static float Repeat(float t, float length) {
      return Clamp(t - (float)Math.Floor(t / length) * length, 0, length);
    }

    public static float PingPong(float t, float length) {
      return length - Math.Abs(Repeat(t, length * 2) - length);
    }

    public static float Pow(float f, float p) {
      return (float)Math.Pow(f, p);
    }

    public static float Sin(float f) {
      return (float)Math.Sin(f);
    }

    public static float Round(float f) {
      return (float)Math.Round(f);
    }
  }
}
