/*
 * Stand-in for the Unity engine: Transform and Vector3. Rotations use Unity's Euler order (z, then
 * x, then y) and left-handed axes; a child's world euler is its parent's plus its own.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 localEuler;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;

        public Transform parent { get { return parentTransform; } }

        /// <summary>
        /// There is no scale: a child's position is its parent's plus the rotated local position,
        /// whereas Unity also scales it by the parent's scale.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + Rotate(parent.eulerAngles, localPosition); }
            set { localPosition = parent == null ? value : Unrotate(parent.eulerAngles, value - parent.position); }
        }

        public Vector3 eulerAngles
        {
            // Angles are summed and never wrapped, so -90 stays -90 where Unity reports 0 to 360.
            // The sum matches Unity's composed rotation only in cases such as a parent turned
            // about y alone.
            get { return parent == null ? localEuler : parent.eulerAngles + localEuler; }
            set { localEuler = parent == null ? value : value - parent.eulerAngles; }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 worldPosition = position, worldEuler = eulerAngles;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                eulerAngles = worldEuler;
            }
        }

        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : Rotate(eulerAngles, translation);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            eulerAngles = new Vector3(-Degrees(Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z))), Degrees(Math.Atan2(d.x, d.z)), 0);
        }

        static float Degrees(double radians)
        {
            return (float)(radians * 180 / Math.PI);
        }

        internal static Vector3 Rotate(Vector3 euler, Vector3 v)
        {
            return Turn(Turn(Turn(v, 2, euler.z), 0, euler.x), 1, euler.y);
        }

        internal static Vector3 Unrotate(Vector3 euler, Vector3 v)
        {
            return Turn(Turn(Turn(v, 1, -euler.y), 0, -euler.x), 2, -euler.z);
        }

        /// <summary>Turns v about axis 0 (x), 1 (y) or 2 (z), as Unity does for a positive angle.</summary>
        static Vector3 Turn(Vector3 v, int axis, float degrees)
        {
            double a = degrees * Math.PI / 180, c = Math.Cos(a), s = Math.Sin(a);
            switch (axis)
            {
                case 0: return new Vector3(v.x, (float)(v.y * c - v.z * s), (float)(v.y * s + v.z * c));
                case 1: return new Vector3((float)(v.x * c + v.z * s), v.y, (float)(v.z * c - v.x * s));
                default: return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        internal float this[int axis] { get { return axis == 0 ? x : axis == 1 ? y : z; } }
        internal float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 way = target - current;
            float length = way.magnitude;
            return length <= maxDistanceDelta || length == 0 ? target : current + way * (maxDistanceDelta / length);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }
}
