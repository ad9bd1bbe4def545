// Stands in for the Unity engine, which can't be had here: vectors, colours, rays and the physics
// raycast against sphere colliders.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");

        // The nearest distance along the ray, in lengths of its direction, at which it enters the
        // sphere, or -1.
        internal static float Enter(Ray ray, Vector3 centre, float radius)
        {
            Vector3 o = ray.origin - centre;
            float a = Dot(ray.direction, ray.direction), b = 2f * Dot(ray.direction, o), c = Dot(o, o) - radius * radius;
            float disc = b * b - 4f * a * c;
            if (disc < 0f) return -1f;
            float near = (-b - (float)Math.Sqrt(disc)) / (2f * a), far = (-b + (float)Math.Sqrt(disc)) / (2f * a);
            // When the ray starts inside the sphere, near is negative and the exit is returned. As
            // a result this stub's Raycast hits that collider, unlike Unity, which ignores
            // colliders the ray starts inside.
            return near >= 0f ? near : far;
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black => new Color(0f, 0f, 0f, 1f);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    // The stand-in's one collider type.
    public class SphereCollider : Component
    {
        public float radius = 0.5f;
    }

    public static class Physics
    {
        // Hits the nearest object with a collider that the ray passes through.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (GameObject o in Host.Objects)
            {
                SphereCollider collider = o.GetComponent<SphereCollider>();
                float t = collider == null ? -1f : Vector3.Enter(ray, o.transform.position, collider.radius);
                if (t >= 0f && t < nearest)
                {
                    nearest = t;
                    hitInfo.transform = o.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }
}
