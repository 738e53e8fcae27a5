/*
 * Stand-in for the Unity engine: a perspective camera on a fixed 1280 x 720 screen with (0, 0) at
 * the bottom left, and ray casts against axis-aligned boxes.
 */
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// A fixed screen size here; Unity takes it from the game's window.
        /// </summary>
        const float width = 1280, height = 720;

        public float fieldOfView = 60;
        public float orthographicSize = 5;
        public float depth;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        float TanHalfView { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 view = new Vector3((pos.x / width * 2 - 1) * TanHalfView * width / height, (pos.y / height * 2 - 1) * TanHalfView, 1);
            return new Ray(transform.position, Transform.Rotate(transform.eulerAngles, view));
        }

        /// <summary>Screen pixels of a world point; z is its depth in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 view = Transform.Unrotate(transform.eulerAngles, position - transform.position);
            return new Vector3((view.x / view.z / (TanHalfView * width / height) + 1) / 2 * width, (view.y / view.z / TanHalfView + 1) / 2 * height, view.z);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public class Collider : Component
    {
    }

    /// <summary>A box about transform.position + center, axis-aligned in world space.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        /// <summary>The nearest box of an active object that the ray enters.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (BoxCollider box in GameObject.scene.Where(o => o.live).SelectMany(o => o.components.OfType<BoxCollider>()))
            {
                Vector3 middle = box.transform.position + box.center;
                float enter = 0, exit = float.MaxValue;
                for (int axis = 0; axis < 3; axis++)
                {
                    float low = middle[axis] - box.size[axis] / 2, high = middle[axis] + box.size[axis] / 2;
                    float from = ray.origin[axis], step = ray.direction[axis];
                    if (step == 0)
                    {
                        if (from < low || from > high) exit = -1;
                        continue;
                    }
                    float t1 = (low - from) / step, t2 = (high - from) / step;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                // A ray that starts inside a box hits it here at the origin with enter 0; Unity's
                // Physics.Raycast does not report colliders that contain the ray's origin.
                if (enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * enter, collider = box };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
