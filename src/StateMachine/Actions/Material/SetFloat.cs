/*
 * Sets a named float shader property on the selected material through ExecuteMaterialAction. This
 * happens on state entry and, while everyFrame is set, again on each state update. The lambda
 * reads propertyName and value each time it runs, so the current parameter values are used on
 * every call.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Material
{
    /// <summary>
    /// Sets a shader float property on a material.
    /// </summary>
    [AddComponentMenu("Material/Material: Set Float")]
    public sealed class SetFloat : AbstractMaterialAction
    {
        [SerializeField] private bool everyFrame;
        [SerializeField] private StringParameter propertyName = "_Shininess";
        [SerializeField] private FloatParameter value = 0f;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            if( Renderer )
            {
                // value is converted implicitly from FloatParameter to the float Material.SetFloat
                // takes.
                ExecuteMaterialAction( m => m.SetFloat( propertyName.Value, value ) );
            }
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if( everyFrame )
            {
                ExecuteMaterialAction( m => m.SetFloat( propertyName.Value, value ) );
            }
        }
    }
}
