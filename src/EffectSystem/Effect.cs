/*
 * Serializable settings for one effect: the prefab, a fixed delay, a random delay range and a
 * probability, all read through getter-only properties.
 */
namespace elbeRo.EffectSystem
{
    using elbeRo.Attributes;
    using elbeRo.General;

    using System;

    using UnityEngine;

    [Serializable]
    public class Effect
    {
        /// <summary>
        /// No setter exists here, so the name only changes through Unity serialization.
        /// </summary>
        [SerializeField, HideInInspector]
        private string name;
        [SerializeField]
        private GameObject prefab;
        [SerializeField]
        private float delay;
        /// <summary>
        /// Starts as a new instance, so the property never returns null for a freshly built effect.
        /// </summary>
        [SerializeField, MinMaxRange(0f, 60f)]
        private MinMaxFloat randomDelay = new MinMaxFloat();
        /// <summary>
        /// Unity's Range attribute limits the inspector slider to 0–1. The default of 1 applies
        /// when no value is serialized.
        /// </summary>
        [SerializeField, Range(0f, 1f)]
        private float probability = 1f;

        public string Name
        {
            get { return this.name; }
        }

        public GameObject Prefab
        {
            get { return this.prefab; }
        }

        public float Delay
        {
            get { return this.delay; }
        }

        public MinMaxFloat RandomDelay
        {
            get { return this.randomDelay; }
        }

        public float Probability
        {
            get { return this.probability; }
        }
    }
}
