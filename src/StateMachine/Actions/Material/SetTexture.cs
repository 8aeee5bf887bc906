/*
 * Sets a named texture property, _MainTex by default, on the selected material through
 * ExecuteMaterialAction. This happens once on state entry and, with everyFrame set, on each state
 * update. Each run reads the current texture and property name.
 */
using UnityEngine;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Material
{
    /// <summary>
    /// Sets a shader texture property on a material.
    /// </summary>
    [AddComponentMenu("Material/Material: Set Texture")]
    public sealed class SetTexture : AbstractMaterialAction
    {
        /// <summary>
        /// The attribute restricts the assignable object to Texture types in the inspector.
        /// </summary>
        [SerializeField, Parameter( ClassType = typeof( Texture ) )] private ObjectParameter texture;
        [SerializeField] private bool everyFrame;
        [SerializeField] private StringParameter propertyName = "_MainTex";

        public override void OnStateEnter()
        {
            base.OnStateEnter();
            if( Renderer )
            {
                // The as cast yields null for any object that is not a Texture, and that null is
                // passed to SetTexture.
                ExecuteMaterialAction( m => m.SetTexture( propertyName.Value, texture.Value as Texture ) );
            }
        }

        public override void OnStateUpdated()
        {
            base.OnStateUpdated();

            if( everyFrame )
            {
                ExecuteMaterialAction( m => m.SetTexture( propertyName.Value, texture.Value as Texture ) );
            }
        }
    }
}
