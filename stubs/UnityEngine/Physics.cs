// Stand-in for the Unity engine, not the engine itself: camera, ray casts, colliders, bodies,
// particles, gizmos and NavMesh agents, each doing its part plainly. Nothing is drawn or simulated
// beyond what is written here.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float nearClipPlane = 0.3f, farClipPlane = 1000f;
        public static Camera main => Object.FindObjectOfType<Camera>();
        /// <summary>Plain: a screen point is the world point.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Vector3 point;
    }

    /// <summary>Every collider is a ball of radius 0.5 around its object's position.</summary>
    public class Collider : Component { }
    public class BoxCollider : Collider { }

    public static class Physics
    {
        /// <summary>The nearest collider on the ray, ahead of its origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            Vector3 d = direction.normalized;
            foreach (Collider c in Engine.All().SelectMany(g => g.components).OfType<Collider>())
            {
                Vector3 to = c.transform.position - origin;
                float along = Vector3.Dot(to, d), off = Vector3.Dot(to, to) - along * along;
                float t = along - MathF.Sqrt(Math.Max(0.25f - off, 0));
                if (off <= 0.25f && t >= 0 && t < best)
                {
                    best = t;
                    hitInfo = new RaycastHit { transform = c.transform, point = origin + d * t };
                }
            }
            return best < float.MaxValue;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    /// <summary>Draws nothing.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Moves straight toward its destination at speed, once a frame; a path is never pending.</summary>
    public class NavMeshAgent : Component
    {
        Vector3? target;
        public float speed = 3.5f;
        public bool autoBraking = true;
        public bool pathPending => false;
        public Vector3 destination { get => target ?? transform.position; set => target = value; }
        public float remainingDistance => Vector3.Distance(transform.position, destination);
        public bool SetDestination(Vector3 target) { destination = target; return true; }
        internal void Move() => transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
    }
}
