/*
 * Base for RectTransform transitions, holding a relative-target flag and an optional speed from
 * which subclasses can derive a duration.
 */
using UnityEngine;

namespace elbeRo.UI.Transition.RectTransform {
	public abstract class AbstractRectTransformTransition : AbstractTransition {

        #region Serialized Fields

        [SerializeField]
        protected bool isRelativ = true;

        [SerializeField]
        protected float speed = -1f;

        #endregion

    }
}
