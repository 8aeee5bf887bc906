// Part of the plain stand-in for Unity's engine API: Rigidbody2D (no solver: forces change the velocity by
// ForceMode2D, and on each fixed step the velocity, or a pending MovePosition/MoveRotation, moves the body).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        Vector2 m_Velocity;
        float m_AngularVelocity;
        float? m_Inertia;
        bool m_Sleeping;
        Vector2? m_MovePosition;
        float? m_MoveRotation;

        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool isKinematic { get; set; }
        public Vector2 centerOfMass { get; set; }
        public RigidbodyConstraints2D constraints { get; set; }
        public RigidbodyInterpolation2D interpolation { get; set; }
        public CollisionDetectionMode2D collisionDetectionMode { get; set; }

        public Vector2 velocity
        {
            get => m_Velocity;
            set { m_Velocity = value; m_Sleeping = false; }
        }

        // Degrees per second.
        public float angularVelocity
        {
            get => m_AngularVelocity;
            set { m_AngularVelocity = value; m_Sleeping = false; }
        }

        public bool freezeRotation
        {
            get => (constraints & RigidbodyConstraints2D.FreezeRotation) != 0;
            set => constraints = value ? constraints | RigidbodyConstraints2D.FreezeRotation : constraints & ~RigidbodyConstraints2D.FreezeRotation;
        }

        // Unless set, worked out from the mass and the attached colliders' sizes (as boxes); 0 without colliders (torque then does nothing).
        public float inertia
        {
            get
            {
                if (m_Inertia.HasValue) return m_Inertia.Value;
                float sum = 0f;
                foreach (Collider2D collider in Attached())
                {
                    Vector2 size = collider.LocalSize();
                    // Each collider counts as a box centred on the body, so its shape and offset
                    // are ignored, unlike Unity; for example one 2 by 1 box on a body of mass 12
                    // gives 12 * 5 / 12 = 5.
                    sum += (size.x * size.x + size.y * size.y) / 12f;
                }
                return mass * sum;
            }
            set => m_Inertia = value;
        }

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        // Degrees about z.
        public float rotation
        {
            get => transform.eulerAngles.z;
            set => transform.rotation = Quaternion.Euler(0f, 0f, value);
        }

        public Vector2 worldCenterOfMass => position + Rotate(centerOfMass, rotation);

        // --- Forces: Force is applied over one fixed step, Impulse at once; kinematic bodies take none ---

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (!isKinematic) velocity += force / mass * Step(mode);
        }

        public void AddRelativeForce(Vector2 relativeForce, ForceMode2D mode = ForceMode2D.Force) => AddForce(Rotate(relativeForce, rotation), mode);

        public void AddForceAtPosition(Vector2 force, Vector2 position, ForceMode2D mode = ForceMode2D.Force)
        {
            Vector2 arm = position - worldCenterOfMass;
            AddForce(force, mode);
            AddTorque(arm.x * force.y - arm.y * force.x, mode);
        }

        public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force)
        {
            float bodyInertia = inertia;
            if (!isKinematic && bodyInertia > 0f) angularVelocity += torque / bodyInertia * Step(mode) * Mathf.Rad2Deg;
        }

        static float Step(ForceMode2D mode) => mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime;

        public void MovePosition(Vector2 position)
        {
            m_MovePosition = position;
            m_Sleeping = false;
        }

        public void MoveRotation(float angle)
        {
            m_MoveRotation = angle;
            m_Sleeping = false;
        }

        // --- Sleep ---

        public void Sleep()
        {
            m_Sleeping = true;
            m_Velocity = Vector2.zero;
            m_AngularVelocity = 0f;
        }

        public void WakeUp() => m_Sleeping = false;
        public bool IsAwake() => !m_Sleeping;
        public bool IsSleeping() => m_Sleeping;

        // --- Queries over the attached colliders ---

        public bool IsTouching(Collider2D collider) => Attached().Exists(own => Physics2D.IsTouching(own, collider));

        public bool IsTouchingLayers(int layerMask = -1) => Attached().Exists(own => Physics2D.IsTouchingLayers(own, layerMask));

        public bool OverlapPoint(Vector2 point) => Attached().Exists(own => Physics2D.Area(own).Contains(point));

        public int OverlapCollider(ContactFilter2D contactFilter, Collider2D[] results)
        {
            List<Collider2D> attached = Attached();
            return Physics2D.Fill(Physics2D.Find(c => !contactFilter.IsFiltering(c) && attached.Exists(own => Physics2D.Overlaps(own, c))), results);
        }

        // Sweeps each attached collider's box; hits what the body's layer collides with, nearest first.
        public int Cast(Vector2 direction, RaycastHit2D[] results, float distance = float.PositiveInfinity)
        {
            List<Collider2D> attached = Attached();
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D own in attached)
            {
                // The collider's box is swept rather than its shape, unlike Unity.
                Bounds area = Physics2D.Area(own);
                hits.AddRange(Physics2D.Sweep(area.center, area.extents, direction, distance, c => !attached.Contains(c) && Physics2D.LayersCollide(gameObject.layer, c.gameObject.layer)));
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return Physics2D.Fill(hits, results);
        }

        // The nearest of the attached colliders to the given one.
        public ColliderDistance2D Distance(Collider2D collider)
        {
            ColliderDistance2D nearest = default;
            foreach (Collider2D own in Attached())
            {
                ColliderDistance2D distance = Physics2D.Distance(own, collider);
                if (distance.isValid && (!nearest.isValid || distance.distance < nearest.distance)) nearest = distance;
            }
            return nearest;
        }

        // --- Body space ---

        public Vector2 GetPoint(Vector2 point) => Rotate(point - position, -rotation);
        public Vector2 GetVector(Vector2 vector) => Rotate(vector, -rotation);

        public Vector2 GetPointVelocity(Vector2 point)
        {
            Vector2 arm = point - worldCenterOfMass;
            float spin = m_AngularVelocity * Mathf.Deg2Rad;
            return m_Velocity + new Vector2(-spin * arm.y, spin * arm.x);
        }

        public Vector2 GetRelativePointVelocity(Vector2 relativePoint) => GetPointVelocity(position + Rotate(relativePoint, rotation));

        static Vector2 Rotate(Vector2 vector, float degrees) => Quaternion.Euler(0f, 0f, degrees) * vector;

        // The enabled colliders on this body's GameObject and its children that have no body of their own.
        List<Collider2D> Attached()
        {
            var result = new List<Collider2D>();
            foreach (Collider2D collider in GetComponentsInChildren<Collider2D>())
            {
                if (collider.enabled && collider.GetComponentInParent<Rigidbody2D>() == this) result.Add(collider);
            }
            return result;
        }

        // --- The fixed step ---

        internal void Simulate(float deltaTime)
        {
            // No gravity or drag applies in this step: drag and angularDrag are stored but unused
            // and there is no gravityScale, unlike Unity, which pulls dynamic bodies by
            // Physics2D.gravity and damps them by drag.
            if (m_Sleeping) return;
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) m_Velocity.x = 0f;
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) m_Velocity.y = 0f;
            if (freezeRotation) m_AngularVelocity = 0f;
            // Nothing stops the body at other colliders, unlike Unity, which resolves contacts.
            if (m_MovePosition.HasValue || m_Velocity != Vector2.zero) position = m_MovePosition ?? position + m_Velocity * deltaTime;
            if (m_MoveRotation.HasValue || m_AngularVelocity != 0f) rotation = m_MoveRotation ?? rotation + m_AngularVelocity * deltaTime;
            m_MovePosition = null;
            m_MoveRotation = null;
        }
    }
}
