/*
 * Shared settings for transform-based transitions: local versus world space, relative versus
 * absolute targets, and a speed that subclasses may use in place of a fixed time.
 */
using UnityEngine;

namespace elbeRo.UI.Transition {
	[AddComponentMenu("")]
	public abstract class AbstractTransformTransition : AbstractTransition {

        [SerializeField]
        protected bool islocal = true;

        [SerializeField]
        protected bool isRelativ = true;

        [SerializeField]
        protected float speed = -1.0f;

    }
}
