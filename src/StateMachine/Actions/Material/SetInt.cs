/*
 * Sets a named int shader property on the selected material through ExecuteMaterialAction. This
 * happens on state entry and, while everyFrame is set, again on each state update. The lambda
 * reads propertyName and value each time it runs, so the current parameter values are used on
 * every call.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Material
{
    /// <summary>
    /// Sets a shader int property on a material.
    /// </summary>
    [AddComponentMenu("Material/Material: Set Int")]
    public sealed class SetInt : AbstractMaterialAction
    {
        [SerializeField] private bool everyFrame;
        [SerializeField] private StringParameter propertyName = "_Shininess";
        [SerializeField] private IntParameter value = 0;

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            if( Renderer )
            {
                // value is converted implicitly from IntParameter to the int Material.SetInt
                // takes.
                ExecuteMaterialAction( m => m.SetInt( propertyName.Value, value ) );
            }
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if( everyFrame )
            {
                ExecuteMaterialAction( m => m.SetInt( propertyName.Value, value ) );
            }
        }
    }
}
