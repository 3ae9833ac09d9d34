// Stand-in for XNA 3.1's math types, handed on to System.Numerics, whose conventions (row vectors,
// right-handed views) are XNA's.
using N = System.Numerics;

namespace Microsoft.Xna.Framework
{
    public static class MathHelper
    {
        public const float PiOver2 = (float)(System.Math.PI / 2);

        public static float ToRadians(float degrees)
        {
            return (float)(degrees * System.Math.PI / 180);
        }
    }

    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 Zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 Up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 UnitZ { get { return new Vector3(0, 0, 1); } }

        internal N.Vector3 ToNumerics() { return new N.Vector3(X, Y, Z); }
        private static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return From(a.ToNumerics() + b.ToNumerics()); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return From(a.ToNumerics() - b.ToNumerics()); }
        public static Vector3 operator -(Vector3 v) { return From(-v.ToNumerics()); }
        public static Vector3 operator *(Vector3 v, float scale) { return From(v.ToNumerics() * scale); }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return From(N.Vector3.Cross(a.ToNumerics(), b.ToNumerics()));
        }

        public static Vector3 Normalize(Vector3 value)
        {
            return From(N.Vector3.Normalize(value.ToNumerics()));
        }

        public static Vector3 Transform(Vector3 position, Matrix matrix)
        {
            return From(N.Vector3.Transform(position.ToNumerics(), matrix.Value));
        }
    }

    /// <summary>
    /// XNA's Quaternion exposes public X, Y, Z and W fields. This one keeps its components
    /// internal, so games can only build one and pass it on.
    /// </summary>
    public struct Quaternion
    {
        internal readonly N.Quaternion Value;

        public Quaternion(float x, float y, float z, float w)
        {
            Value = new N.Quaternion(x, y, z, w);
        }
    }

    public struct Matrix
    {
        internal readonly N.Matrix4x4 Value;

        private Matrix(N.Matrix4x4 value)
        {
            Value = value;
        }

        public static Matrix CreateScale(float scale) { return new Matrix(N.Matrix4x4.CreateScale(scale)); }
        public static Matrix CreateScale(Vector3 scales) { return new Matrix(N.Matrix4x4.CreateScale(scales.ToNumerics())); }
        public static Matrix CreateFromQuaternion(Quaternion quaternion) { return new Matrix(N.Matrix4x4.CreateFromQuaternion(quaternion.Value)); }
        public static Matrix CreateTranslation(Vector3 position) { return new Matrix(N.Matrix4x4.CreateTranslation(position.ToNumerics())); }
        public static Matrix CreateRotationY(float radians) { return new Matrix(N.Matrix4x4.CreateRotationY(radians)); }
        public static Matrix CreateFromAxisAngle(Vector3 axis, float angle) { return new Matrix(N.Matrix4x4.CreateFromAxisAngle(axis.ToNumerics(), angle)); }

        public static Matrix CreateLookAt(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            return new Matrix(N.Matrix4x4.CreateLookAt(cameraPosition.ToNumerics(), cameraTarget.ToNumerics(), cameraUpVector.ToNumerics()));
        }

        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        {
            return new Matrix(N.Matrix4x4.CreatePerspectiveFieldOfView(fieldOfView, aspectRatio, nearPlaneDistance, farPlaneDistance));
        }

        public static Matrix operator *(Matrix a, Matrix b) { return new Matrix(a.Value * b.Value); }
    }

    public struct Color
    {
        private readonly System.Drawing.Color value;

        public Color(byte r, byte g, byte b, byte a)
        {
            value = System.Drawing.Color.FromArgb(a, r, g, b);
        }

        public byte A { get { return value.A; } }

        public static Color CornflowerBlue { get { return new Color(100, 149, 237, 255); } }
        public static Color Black { get { return new Color(0, 0, 0, 255); } }

        internal System.Drawing.Color ToDrawingColor() { return value; }
    }
}
