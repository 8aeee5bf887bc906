/*
 * Writes the name of a clip playing in the current state of one Animator layer to the referenced
 * string parameter. This happens on entry and, with everyFrame set, on each update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Animator
{
    [AddComponentMenu("Animator/Animator: Get Current Animator Clip Name")]
    public sealed class GetCurrentClipName : AbstractAnimatorAction
    {
        [SerializeField]
        [Parameter(AllowedType = ParameterAttribute.Type.ParameterReference)]
        private StringParameter clipName;

        [SerializeField]
        private bool everyFrame;

        [SerializeField]
        private IntParameter layerIndex = 0;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            clipName.Value = GetFirstClipNameOfLayer(layerIndex);
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();
            if (everyFrame)
            {
                clipName.Value = GetFirstClipNameOfLayer(layerIndex);
            }
        }

        private string GetFirstClipNameOfLayer(int layerIndex)
        {
            // A blend tree can yield several clips at once; blending walk and run, for example,
            // gives two entries, and only index 0 is reported.
            AnimatorClipInfo[] clips = animator.GetCurrentAnimatorClipInfo(layerIndex);
            if (clips.Length > 0)
            {
                AnimationClip clip = clips[0].clip;
                return clip.name;
            }
            // An empty array, such as a layer with nothing playing, yields null.
            return null;
        }
    }
}
