// Stand-in for the Unity engine, not the engine itself: rigidbodies stepped without collisions,
// colliders that the host reports contacts for, and a raycast against boxes.
using System;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public enum ForceMode { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag, gravityScale = 1, angularVelocity;
        Vector2 force;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public float rotation
        {
            get => transform.rotation.eulerAngles.z;
            set => transform.rotation = Quaternion.Euler(0, 0, value);
        }

        public void AddForce(Vector2 f, ForceMode2D mode = ForceMode2D.Force)
        {
            if (mode == ForceMode2D.Impulse) velocity += f; else force += f;
        }

        public Vector2 GetRelativeVector(Vector2 relativeVector) => transform.rotation * relativeVector;

        public Vector2 GetRelativePoint(Vector2 relativePoint) => position + GetRelativeVector(relativePoint);

        internal void Step(float dt)
        {
            velocity = (velocity + (force + new Vector2(0, -9.81f) * gravityScale) * dt) * (1 / (1 + drag * dt));
            force = Vector2.zero;
            position += velocity * dt;
            if (angularVelocity != 0) rotation += angularVelocity * dt;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        Vector3 force;

        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Impulse) velocity += f; else force += f;
        }

        public void AddRelativeForce(Vector3 f, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * f, mode);

        /// <summary>
        /// The position is ignored, so no torque arises. Unity also turns the body when the point
        /// lies off its centre of mass.
        /// </summary>
        public void AddForceAtPosition(Vector3 f, Vector3 position) => AddForce(f);

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            if (away.magnitude < explosionRadius) AddForce(away.normalized * (explosionForce * (1 - away.magnitude / explosionRadius)));
        }

        internal void Step(float dt)
        {
            velocity += (force + (useGravity ? new Vector3(0, -9.81f, 0) : Vector3.zero)) * dt;
            force = Vector3.zero;
            transform.position += velocity * dt;
        }
    }

    public class Collider : Component
    {
        public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collider2D : Component { }

    public class Collision
    {
        public Collider collider;
    }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string layerName in layerNames) mask |= 1 << Array.IndexOf(builtIn, layerName);
            return mask;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Only boxes are tested, axis-aligned at their centre with rotation ignored, and a box
        /// containing the ray's origin is hit at distance 0. Unity tests every collider shape as
        /// placed and does not report colliders the ray starts inside.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            bool found = false;
            foreach (BoxCollider box in Host.Active<BoxCollider>())
            {
                if ((layerMask & 1 << box.gameObject.layer) == 0) continue;
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3; i++)
                {
                    float low = (box.transform.position[i] - box.size[i] / 2 - ray.origin[i]) / ray.direction[i];
                    float high = (box.transform.position[i] + box.size[i] / 2 - ray.origin[i]) / ray.direction[i];
                    near = Math.Max(near, Math.Min(low, high));
                    far = Math.Min(far, Math.Max(low, high));
                }
                if (near <= far)
                {
                    maxDistance = near;
                    hitInfo.point = ray.origin + ray.direction * near;
                    found = true;
                }
            }
            return found;
        }
    }
}
