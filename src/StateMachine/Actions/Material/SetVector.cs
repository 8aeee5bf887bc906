/*
 * Writes a four-component vector into a named material property through ExecuteMaterialAction on
 * state entry, and again on each state update while everyFrame is true.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Material
{
    [AddComponentMenu("Material/Material: Set Vector")]
    public sealed class SetVector : AbstractMaterialAction
    {
        [SerializeField]
        private StringParameter propertyName = "_Shininess";

        /// <summary>
        /// value is a plain Vector4 rather than a parameter, so the written vector comes straight
        /// from the component's serialized data.
        /// </summary>
        [SerializeField]
        private Vector4 value;

        [SerializeField]
        private bool everyFrame;

        public override void OnStateEnter()
        {
            base.OnStateEnter();

            // On entry the write is skipped when Renderer tests false.
            if (Renderer)
            {
                ExecuteMaterialAction(m => m.SetVector(propertyName.Value, value));
            }
        }

        /// <inheritdoc />
        /// <summary>Reapply all values every tick.</summary>
        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if (everyFrame)
            {
                ExecuteMaterialAction(m => m.SetVector(propertyName.Value, value));
            }
        }
    }
}
