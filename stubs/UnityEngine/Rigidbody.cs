// Part of the plain stand-in for Unity's engine API: Rigidbody (no solver). Forces and torques change the
// velocity and angular velocity by their ForceMode on the next fixed step (PlayerLoop.SimulatePhysics), where
// gravity and drag apply and the velocities move the body. Mass properties come from the attached colliders' boxes.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        Vector3 m_Velocity, m_AngularVelocity;
        // Velocity changes from forces and torques, applied on the next fixed step.
        Vector3 m_VelocityChange, m_AngularVelocityChange;
        Vector3? m_MovePosition, m_CenterOfMass, m_InertiaTensor;
        Quaternion? m_MoveRotation;
        bool m_Sleeping;

        public Vector3 velocity
        {
            get => m_Velocity;
            set { m_Velocity = value; m_Sleeping = false; }
        }

        public Vector3 angularVelocity
        {
            get => m_AngularVelocity;
            set { m_AngularVelocity = value; m_Sleeping = false; }
        }

        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        /// <summary>
        /// No collisions are resolved: Simulate moves the transform straight by the velocity, so
        /// bodies pass through colliders and detectCollisions and collisionDetectionMode change
        /// nothing, unlike Unity, where contacts stop and push bodies.
        /// </summary>
        public bool detectCollisions { get; set; } = true;
        public RigidbodyConstraints constraints { get; set; }
        /// <summary>
        /// Stored only; the transform is never interpolated or extrapolated between fixed steps, as
        /// Unity does for Interpolate and Extrapolate.
        /// </summary>
        public RigidbodyInterpolation interpolation { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
        public float maxAngularVelocity { get; set; } = 7f;
        public float maxDepenetrationVelocity { get; set; } = 1e32f;
        /// <summary>
        /// Stored only: a body sleeps here just after Sleep() and stays asleep until woken, unlike
        /// Unity, which puts a body to sleep by itself when its energy falls below this threshold.
        /// </summary>
        public float sleepThreshold { get; set; } = 0.005f;
        public Quaternion inertiaTensorRotation { get; set; } = Quaternion.identity;

        public bool freezeRotation
        {
            get => (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation;
            set => constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation;
        }

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        public Quaternion rotation
        {
            get => transform.rotation;
            set => transform.rotation = value;
        }

        // In the body's frame (position and rotation); from the colliders until set.
        public Vector3 centerOfMass
        {
            get => m_CenterOfMass ?? BodyBounds(out bool _).center;
            set => m_CenterOfMass = value;
        }

        public Vector3 worldCenterOfMass => position + rotation * centerOfMass;

        // From the colliders' box and the mass until set; (1, 1, 1) without colliders.
        public Vector3 inertiaTensor
        {
            get
            {
                if (m_InertiaTensor.HasValue) return m_InertiaTensor.Value;
                // The tensor is that of a solid box around all the colliders, unlike Unity, which
                // uses each collider's real shape; for example a 2 by 1 by 1 box of mass 12 gives
                // (2, 5, 5).
                Vector3 s = BodyBounds(out bool any).size;
                return any ? new Vector3(s.y * s.y + s.z * s.z, s.x * s.x + s.z * s.z, s.x * s.x + s.y * s.y) * (mass / 12f) : Vector3.one;
            }
            set => m_InertiaTensor = value;
        }

        public void ResetCenterOfMass() => m_CenterOfMass = null;
        public void ResetInertiaTensor() => m_InertiaTensor = null;

        public void SetDensity(float density)
        {
            // Mass is density times the volume of the colliders' box, not of their shapes as in
            // Unity.
            Vector3 s = BodyBounds(out bool _).size;
            mass = density * s.x * s.y * s.z;
        }

        // --- Forces ---

        public void AddForce(Vector3 force, ForceMode mode)
        {
            force = OverStep(force, mode);
            m_VelocityChange += mode == ForceMode.Force || mode == ForceMode.Impulse ? force / mass : force;
            m_Sleeping = false;
        }

        public void AddRelativeForce(Vector3 force, ForceMode mode) => AddForce(rotation * force, mode);

        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            torque = OverStep(torque, mode);
            if (mode == ForceMode.Force || mode == ForceMode.Impulse)
            {
                // Divided by the inertia about each principal axis.
                Quaternion frame = rotation * inertiaTensorRotation;
                Vector3 local = Quaternion.Inverse(frame) * torque, tensor = inertiaTensor;
                torque = frame * new Vector3(local.x / tensor.x, local.y / tensor.y, local.z / tensor.z);
            }
            m_AngularVelocityChange += torque;
            m_Sleeping = false;
        }

        public void AddRelativeTorque(Vector3 torque, ForceMode mode) => AddTorque(rotation * torque, mode);

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            AddForce(force, mode);
            AddTorque(Vector3.Cross(position - worldCenterOfMass, force), mode);
        }

        // Pushes away from the explosion, lowered by upwardsModifier, with a force that falls linearly to zero at
        // explosionRadius from the body's bounds (full force everywhere when the radius is 0).
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            float distance = Vector3.Distance(ClosestPointOnBounds(explosionPosition), explosionPosition);
            if (explosionRadius > 0f && distance > explosionRadius) return;
            float falloff = explosionRadius > 0f ? 1f - distance / explosionRadius : 1f;
            AddForce((worldCenterOfMass - (explosionPosition - Vector3.up * upwardsModifier)).normalized * (explosionForce * falloff), mode);
        }

        // Force and Acceleration act over one fixed step.
        static Vector3 OverStep(Vector3 amount, ForceMode mode) => mode == ForceMode.Force || mode == ForceMode.Acceleration ? amount * Time.fixedDeltaTime : amount;

        // --- Moves, sleep and queries ---

        public void MovePosition(Vector3 position)
        {
            m_MovePosition = position;
            m_Sleeping = false;
        }

        public void MoveRotation(Quaternion rot)
        {
            m_MoveRotation = rot;
            m_Sleeping = false;
        }

        public void Sleep()
        {
            m_Sleeping = true;
            m_Velocity = m_AngularVelocity = m_VelocityChange = m_AngularVelocityChange = Vector3.zero;
        }

        public void WakeUp() => m_Sleeping = false;
        public bool IsSleeping() => m_Sleeping;

        public Vector3 GetPointVelocity(Vector3 worldPoint) => m_Velocity + Vector3.Cross(m_AngularVelocity, worldPoint - worldCenterOfMass);
        public Vector3 GetRelativePointVelocity(Vector3 relativePoint) => GetPointVelocity(transform.TransformPoint(relativePoint));

        public Vector3 ClosestPointOnBounds(Vector3 position) => WorldBounds(out bool _).ClosestPoint(position);

        public bool SweepTest(Vector3 direction, out RaycastHit hitInfo, float maxDistance, QueryTriggerInteraction queryTriggerInteraction)
        {
            RaycastHit[] hits = SweepTestAll(direction, maxDistance, queryTriggerInteraction);
            hitInfo = hits.Length > 0 ? hits[0] : default;
            return hits.Length > 0;
        }

        // The box of the body's colliders swept through the scene; none without colliders.
        public RaycastHit[] SweepTestAll(Vector3 direction, float maxDistance, QueryTriggerInteraction queryTriggerInteraction)
        {
            // One box around all the colliders is swept, unlike Unity, which sweeps each
            // collider's shape.
            Bounds shape = WorldBounds(out bool any);
            return any ? Physics.Sweep(shape, direction, maxDistance, ~0, queryTriggerInteraction).ToArray() : new RaycastHit[0];
        }

        // --- The fixed step ---

        internal void Simulate(float dt)
        {
            if (m_MovePosition.HasValue) transform.position = m_MovePosition.Value;
            if (m_MoveRotation.HasValue) transform.rotation = m_MoveRotation.Value;
            Vector3 change = m_VelocityChange, angularChange = m_AngularVelocityChange;
            m_MovePosition = null;
            m_MoveRotation = null;
            m_VelocityChange = m_AngularVelocityChange = Vector3.zero;
            if (isKinematic || m_Sleeping) return;

            m_Velocity += change + (useGravity ? Physics.gravity * dt : Vector3.zero);
            m_Velocity = Freeze(m_Velocity * Mathf.Clamp01(1f - drag * dt), RigidbodyConstraints.FreezePositionX);
            m_AngularVelocity = Vector3.ClampMagnitude((m_AngularVelocity + angularChange) * Mathf.Clamp01(1f - angularDrag * dt), maxAngularVelocity);
            m_AngularVelocity = Freeze(m_AngularVelocity, RigidbodyConstraints.FreezeRotationX);
            transform.position += m_Velocity * dt;
            if (m_AngularVelocity != Vector3.zero)
            {
                transform.rotation = Quaternion.AngleAxis(m_AngularVelocity.magnitude * dt * Mathf.Rad2Deg, m_AngularVelocity) * transform.rotation;
            }
        }

        // Zeroes the components whose constraint is set: x's flag given, y's and z's are the next two bits.
        Vector3 Freeze(Vector3 v, RigidbodyConstraints xFlag)
        {
            int flags = (int)constraints, bit = (int)xFlag;
            return new Vector3((flags & bit) != 0 ? 0f : v.x, (flags & bit << 1) != 0 ? 0f : v.y, (flags & bit << 2) != 0 ? 0f : v.z);
        }

        // --- The colliders' boxes ---

        Collider[] Colliders() => GetComponentsInChildren<Collider>();

        Bounds WorldBounds(out bool any)
        {
            var result = new Bounds(position, Vector3.zero);
            any = false;
            foreach (Collider c in Colliders())
            {
                if (any) result.Encapsulate(c.bounds);
                else result = c.bounds;
                any = true;
            }
            return result;
        }

        // The colliders' box in the body's frame (position and rotation).
        Bounds BodyBounds(out bool any)
        {
            var result = new Bounds(Vector3.zero, Vector3.zero);
            Quaternion inverse = Quaternion.Inverse(rotation);
            any = false;
            foreach (Collider c in Colliders())
            {
                Bounds local = c.LocalBounds();
                Matrix4x4 m = c.transform.localToWorldMatrix;
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = new Vector3((i & 1) != 0 ? local.max.x : local.min.x, (i & 2) != 0 ? local.max.y : local.min.y, (i & 4) != 0 ? local.max.z : local.min.z);
                    Vector3 p = inverse * (m.MultiplyPoint3x4(corner) - position);
                    if (any) result.Encapsulate(p);
                    else result = new Bounds(p, Vector3.zero);
                    any = true;
                }
            }
            return result;
        }
    }
}
