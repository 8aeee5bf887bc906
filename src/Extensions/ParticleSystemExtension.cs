/*
 * Small helpers that switch a particle system's emission on or off and restart the system from an
 * empty state.
 */
using UnityEngine;

namespace elbeRo.Extensions
{
    public static class ParticleSystemExtension
    {
        /// <summary>
        /// Modify emission state
        /// </summary>
        /// <param name="particleSystem">Particlesystem</param>
        /// <param name="enable">Enable emission</param>
        public static void EnableEmission(this ParticleSystem particleSystem, bool enable)
        {
            // The emission module is a struct, but it forwards writes to the system it came from,
            // so setting enabled on this copy takes effect.
            var emission = particleSystem.emission;
            emission.enabled = enable;
        }

        /// <summary>
        /// Play Basic Particle once
        /// </summary>
        public static void PlayOneShot(this ParticleSystem particleSystem, bool withChildren)
        {
            // Stopping, rewinding and clearing before Play keeps leftover particles from showing
            // in the new run.
            particleSystem.Stop(withChildren);
            particleSystem.time = 0;
            particleSystem.Clear(withChildren);
            particleSystem.Play(withChildren);
        }
    }
}
