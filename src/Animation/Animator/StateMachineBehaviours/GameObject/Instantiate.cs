/*
 * Spawns a copy of a prefab when an Animator state is entered and removes it when the state is
 * exited. Depending on usePool, the copy comes from GameObjectPool or from plain Instantiate and
 * Destroy. It can be parented to the Animator and placed at the Animator's root position and
 * rotation. With useLimb it is moved onto an IK goal on each IK pass. The instance field carries
 * the spawned object from the enter callback to the IK and exit callbacks.
 */
using elbeRo.Attributes;
using elbeRo.Extensions;
using elbeRo.Pooling;
using UnityEngine;

namespace elbeRo.Animation.Animator.StateMachineBehaviours.GameObject
{
    [AddComponentMenu("GameObject/Instantiate")]
    public class Instantiate : AbstractGameObjectBehaviour
    {
        #region Fields

        [SerializeField]
        private UnityEngine.GameObject gameObject;
        [SerializeField]
        private bool usePool = true;
        [SerializeField]
        private bool parentToAnimator = true;
        [SerializeField]
        private bool useAnimatorPosition = true;
        [SerializeField]
        private bool useAnimatorRotation = true;
        [SerializeField]
        private bool useLimb;
        [SerializeField]
        [HideIf("useLimb", false)]
        private AvatarIKGoal limb;

        protected UnityEngine.GameObject instance;

        #endregion

        #region Methods
        public override void OnStateEnter(UnityEngine.Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (gameObject)
            {
                if (usePool)
                {
                    instance = GameObjectPool.Instantiate(gameObject, parentToAnimator ? animator.transform : null,
                                                          useAnimatorPosition ? animator.rootPosition : Vector3.zero,
                                                          useAnimatorRotation ? animator.rootRotation : Quaternion.identity);
                }
                else
                {
                    instance = Object.Instantiate(gameObject, useAnimatorPosition ? animator.rootPosition : Vector3.zero,
                                                  useAnimatorRotation ? animator.rootRotation : Quaternion.identity);
                    // Assigning Transform.parent keeps the world position and rotation given just
                    // above.
                    instance.transform.parent = parentToAnimator ? animator.transform : null;
                }
            }
        }
        /// <summary>
        /// Unity calls this only on layers with IK Pass enabled, so following a limb needs that
        /// setting; when it runs, it replaces the spawn pose every frame.
        /// </summary>
        public override void OnStateIK(UnityEngine.Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (useLimb)
            {
                instance.transform.position = animator.GetIKPosition(limb);
                instance.transform.rotation = animator.GetIKRotation(limb);
            }
        }

        public override void OnStateExit(UnityEngine.Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (instance)
            {
                if (usePool)
                {
                    // The object leaves the same way it was created, through the pool or through
                    // Destroy, chosen by usePool.
                    GameObjectPool.ReturnToPool(instance);
                }
                else
                {
                    instance.Destroy(false);
                }
            }
        }

        #endregion
    }
}
