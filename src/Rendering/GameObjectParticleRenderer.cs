/*
 * Mirrors the live particles of the sibling ParticleSystem with pooled GameObject instances, once
 * per frame after Update. LateUpdate copies the particle buffer and grows the instance list until
 * it covers the live count. It then writes each live particle's position, rotation and size to the
 * matching instance and deactivates the surplus, so instances are reused rather than destroyed
 * when the count drops.
 */
using System.Collections.Generic;
using UnityEngine;
using elbeRo.Extensions;
using elbeRo.General;
using elbeRo.Pooling;

namespace elbeRo.Rendering
{
    [AddComponentMenu("elbeRo/Rendering/GameObjectParticleRenderer")]
    [RequireComponent(typeof(ParticleSystem))]
    public class GameObjectParticleRenderer : CachedMonoBehaviour
    {
        public GameObject prefab;

        private ParticleSystem cachedParticleSystem;

        public Vector3 rotationAxis = Vector3.forward;

        private List<Transform> particleInstances = new List<Transform>();
        /// <summary>
        /// Reused copy buffer; 256 is only a starting size, and LateUpdate replaces it whenever the
        /// system allows more particles.
        /// </summary>
        private ParticleSystem.Particle[] particles = new ParticleSystem.Particle[256];

        protected override void Awake()
        {
            base.Awake();
            cachedParticleSystem = GetComponent<ParticleSystem>();
        }

        private void LateUpdate()
        {
            if (particles.Length < cachedParticleSystem.maxParticles)
                particles = new ParticleSystem.Particle[cachedParticleSystem.maxParticles];
            // Instance i follows particle i; buffer entries at or past the returned count are
            // stale.
            int particleAlive = cachedParticleSystem.GetParticles(particles);
            int particleInstancesCount = particleInstances.Count;
            if (particleInstancesCount < particleAlive)
            {
                int diff = particleAlive - particleInstancesCount;
                for (int i = 0; i < diff; i++)
                {
                    GameObject go = GameObjectPool.Instantiate(prefab, cachedTransform);
                    particleInstances.Add(go.transform);
                    particleInstancesCount++;
                }
            }

            for (int i = 0; i < particleInstancesCount; i++)
            {
                Transform particleTransform = particleInstances[i];
                if (i < particleAlive)
                {
                    if (!particleTransform.gameObject.IsActive())
                    {
                        particleTransform.gameObject.SetActive(true);
                    }
                    ParticleSystem.Particle particle = particles[i];
                    particleTransform.position = particle.position;
                    // Particle rotation is a single angle in degrees, applied around rotationAxis.
                    particleTransform.rotation = Quaternion.AngleAxis(particle.rotation, rotationAxis);
                    particleTransform.localScale = Vector3.one * particles[i].size;
                }
                else if (particleTransform.gameObject.IsActive())
                {
                    // Surplus instances stay in the list while inactive, so they are reused when
                    // the particle count rises again.
                    particleTransform.gameObject.SetActive(false);
                }
            }
        }
    }
}
