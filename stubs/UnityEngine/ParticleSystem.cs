// Part of the plain stand-in for Unity's engine API: ParticleSystem. No solver: while it plays it emits particles at
// the emission rate from its position along its forward axis at the start speed; each lives for the start lifetime.
// The simulation catches up with game time whenever the system is used.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class ParticleSystem : Component
    {
        readonly List<Particle> m_Particles = new List<Particle>();
        bool m_Playing;
        bool m_Paused;
        bool m_EmissionEnabled = true;
        MinMaxCurve m_Rate = new MinMaxCurve(10f);
        float m_EmitDebt;
        float m_LastTime;

        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float duration { get; set; } = 5f;
        public float startLifetime { get; set; } = 5f;
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public int maxParticles { get; set; } = 1000;
        public float time { get; set; }

        public bool isPlaying { get { CatchUp(); return m_Playing; } }
        public bool isPaused => m_Paused;

        public EmissionModule emission => new EmissionModule(this);

        internal override void OnEngineEnable()
        {
            m_LastTime = Time.time;
            if (playOnAwake && Application.isPlaying) Play(false);
        }

        void ForEach(bool withChildren, Action<ParticleSystem> action)
        {
            if (!withChildren)
            {
                action(this);
                return;
            }
            foreach (ParticleSystem system in GetComponentsInChildren<ParticleSystem>()) action(system);
        }

        public void Play() => Play(true);
        public void Play(bool withChildren) => ForEach(withChildren, system =>
        {
            system.CatchUp();
            if (!system.m_Playing && !system.m_Paused) system.time = 0f;
            system.m_Playing = true;
            system.m_Paused = false;
        });

        public void Pause() => Pause(true);
        public void Pause(bool withChildren) => ForEach(withChildren, system =>
        {
            system.CatchUp();
            system.m_Playing = false;
            system.m_Paused = true;
        });

        // Stops emitting; the particles alive live on.
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) => ForEach(withChildren, system =>
        {
            system.CatchUp();
            system.m_Playing = false;
            system.m_Paused = false;
        });

        public void Clear() => Clear(true);
        public void Clear(bool withChildren) => ForEach(withChildren, system =>
        {
            system.CatchUp();
            system.m_Particles.Clear();
        });

        // Runs the simulation t seconds forward as if playing, then leaves the system paused.
        public void Simulate(float t, bool withChildren) => Simulate(t, withChildren, true, true);
        /// <summary>
        /// fixedTimeStep is ignored here, so all of t is advanced in a single step. Unity, when it
        /// is true, updates the system only at fixed intervals set by the fixed time step in the
        /// Time settings.
        /// </summary>
        public void Simulate(float t, bool withChildren, bool restart, bool fixedTimeStep) => ForEach(withChildren, system =>
        {
            system.CatchUp();
            if (restart)
            {
                system.m_Particles.Clear();
                system.time = 0f;
                system.m_EmitDebt = 0f;
            }
            system.m_Playing = true;
            system.Advance(t);
            system.m_Playing = false;
            system.m_Paused = true;
        });

        // Alive while it has particles or will emit more.
        public bool IsAlive() => IsAlive(true);
        public bool IsAlive(bool withChildren)
        {
            bool alive = false;
            ForEach(withChildren, system =>
            {
                system.CatchUp();
                alive |= system.m_Particles.Count > 0 || (system.m_Playing && (system.loop || system.time < system.duration));
            });
            return alive;
        }

        public int GetParticles(Particle[] particles)
        {
            CatchUp();
            int count = Math.Min(particles.Length, m_Particles.Count);
            m_Particles.CopyTo(0, particles, 0, count);
            return count;
        }

        void CatchUp()
        {
            float now = Time.time;
            float dt = now - m_LastTime;
            m_LastTime = now;
            if (dt > 0f && !m_Paused) Advance(dt);
        }

        void Advance(float dt)
        {
            for (int i = m_Particles.Count - 1; i >= 0; i--)
            {
                Particle particle = m_Particles[i];
                particle.remainingLifetime -= dt;
                particle.position += particle.velocity * dt;
                if (particle.remainingLifetime <= 0f) m_Particles.RemoveAt(i);
                else m_Particles[i] = particle;
            }
            if (!m_Playing) return;

            float emitTime = loop ? dt : Mathf.Max(0f, Mathf.Min(dt, duration - time));
            // Only a constant rate over time feeds emission. This stub has no bursts and no
            // emission over distance, both of which Unity's emission module offers.
            if (m_EmissionEnabled) m_EmitDebt += m_Rate.constant * emitTime;
            while (m_EmitDebt >= 1f)
            {
                m_EmitDebt -= 1f;
                if (m_Particles.Count >= maxParticles) continue;
                m_Particles.Add(new Particle
                {
                    position = transform.position,
                    velocity = transform.forward * startSpeed,
                    size = startSize,
                    startLifetime = startLifetime,
                    remainingLifetime = startLifetime
                });
            }
            time = loop ? (time + dt) % duration : Mathf.Min(time + dt, duration);
            if (!loop && time >= duration && m_Particles.Count == 0) m_Playing = false;
        }

        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float rotation { get; set; }
            public float size { get; set; }
            public float startLifetime { get; set; }
            public float remainingLifetime { get; set; }
        }

        /// <summary>
        /// Holds a single constant only. Unity's MinMaxCurve can also be a curve, two curves or a
        /// random value between two constants, and this stub has none of those modes.
        /// </summary>
        public struct MinMaxCurve
        {
            public float constant { get; set; }

            public MinMaxCurve(float constant)
            {
                this.constant = constant;
            }

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct EmissionModule
        {
            readonly ParticleSystem m_System;

            internal EmissionModule(ParticleSystem system)
            {
                m_System = system;
            }

            public bool enabled
            {
                get => m_System.m_EmissionEnabled;
                set => m_System.m_EmissionEnabled = value;
            }

            public MinMaxCurve rate
            {
                get => m_System.m_Rate;
                set => m_System.m_Rate = value;
            }
        }
    }
}
