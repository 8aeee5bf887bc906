/*
 * Sets a named color property, _Color by default, on the selected material through
 * ExecuteMaterialAction. This happens once on state entry and, with everyFrame set, again on each
 * state update. Each call reads the color parameter again, so changes to it keep being applied.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Material
{
    /// <summary>
    /// Sets a shader color property on a material.
    /// </summary>
    [AddComponentMenu("Material/Material: Set Color")]
    public sealed class SetColor : AbstractMaterialAction
    {
        [SerializeField] private ColorParameter color = Color.white;
        [SerializeField] private bool everyFrame;
        [SerializeField] private StringParameter propertyName = "_Color";

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            if( Renderer )
            {
                ExecuteMaterialAction( m => m.SetColor( propertyName.Value, color.Value ) );
            }
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if( everyFrame )
            {
                // ExecuteMaterialAction checks the renderer itself, so update needs no separate
                // check.
                ExecuteMaterialAction( m => m.SetColor( propertyName.Value, color.Value ) );
            }
        }
    }
}
