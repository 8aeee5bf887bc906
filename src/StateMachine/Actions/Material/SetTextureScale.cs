/*
 * Writes a two-component texture scale into a named material property through
 * ExecuteMaterialAction on state entry, and again on each state update while everyFrame is true.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Material
{
    [AddComponentMenu("Material/Material: Set Texture Scale")]
    public sealed class SetTextureScale : AbstractMaterialAction
    {
        [SerializeField]
        private StringParameter propertyName = "_MainTex";

        /// <summary>
        /// The default (1, 1) leaves tiling unchanged; for example (2, 2) repeats the texture twice
        /// in each direction.
        /// </summary>
        [SerializeField]
        private Vector2Parameter scale = UnityEngine.Vector2.one;

        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // On entry the write is skipped when Renderer tests false.
            if (Renderer)
            {
                ExecuteMaterialAction(m => m.SetTextureScale(propertyName.Value, scale));
            }
        }

        /// <inheritdoc />
        /// <summary>Reapply all values every tick.</summary>
        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                ExecuteMaterialAction(m => m.SetTextureScale(propertyName.Value, scale));
            }
        }
    }
}
