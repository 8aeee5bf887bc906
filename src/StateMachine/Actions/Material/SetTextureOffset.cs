/*
 * Writes a two-component texture offset into a named material property through
 * ExecuteMaterialAction, once when the state is entered and, while everyFrame is true, again on
 * each state update.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.Material
{
    [AddComponentMenu("Material/Material: Set Texture Offset")]
    public sealed class SetTextureOffset : AbstractMaterialAction
    {
        [SerializeField]
        private StringParameter propertyName = "_MainTex";

        [SerializeField]
        private Vector2Parameter offset = UnityEngine.Vector2.zero;

        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // On entry the write is skipped when Renderer tests false.
            if (Renderer)
            {
                // offset converts implicitly to a Vector2 here, so its current value is read on
                // every call; for example (0.5, 0) shifts the texture half its width along u.
                ExecuteMaterialAction(m => m.SetTextureOffset(propertyName.Value, offset));
            }
        }

        /// <inheritdoc />
        /// <summary>Reapply all values every tick.</summary>
        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                ExecuteMaterialAction(m => m.SetTextureOffset(propertyName.Value, offset));
            }
        }
    }
}
