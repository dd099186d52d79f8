// Stand-in for Unity's value types and maths: Vector3, Quaternion, Mathf, Random and KeyCode, with the members the game calls.
namespace UnityEngine
{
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

        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return a + b * -1;
        }

        public static Vector3 operator *(Vector3 a, float f)
        {
            return new Vector3(a.x * f, a.y * f, a.z * f);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public override string ToString()
        {
            return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
        }
    }

    /// <summary>
    /// Holds no components here, so identity is only an empty value; Unity's identity is (0, 0, 0,
    /// 1).
    /// </summary>
    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    /// <summary>
    /// The members take values 0, 1 and 2 here; in Unity's KeyCode, Space is 32.
    /// </summary>
    public enum KeyCode
    {
        LeftArrow,
        RightArrow,
        Space
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();

        /// <summary>
        /// The maximum is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return rng.Next(min, max);
        }
    }
}
