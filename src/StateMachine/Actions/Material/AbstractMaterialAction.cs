/*
 * Base for actions that change one material on the GameObject's Renderer. The Renderer is looked
 * up lazily and cached. Derived actions pass a delegate to ExecuteMaterialAction, which picks the
 * material at materialIndex from either the shared or the per-renderer array. It runs the delegate
 * on that material, then writes the array back to the renderer.
 */
using System;
using UnityEngine;
using elbeRo.StateMachine.Actions.GameObject;
using elbeRo.StateMachine.Parameters;

namespace elbeRo.StateMachine.Actions.Material
{
    /// <summary>
    /// Base class for all material actions.
    /// </summary>
    public abstract class AbstractMaterialAction : AbstractGameObjectAction
    {
        [SerializeField] private IntParameter materialIndex = 0;
        [SerializeField] private bool useSharedMaterial;

        private Renderer cachedRenderer;


        public Renderer Renderer
        {
            get
            {
                // Unity's object test makes this true even for a destroyed renderer, so the lookup
                // repeats; with no GameObject it returns null.
                if( !cachedRenderer && this.GameObject )
                {
                    cachedRenderer = this.GameObject.GetComponent<Renderer>();
                }

                return cachedRenderer;
            }
        }
        

        /// <summary>
        /// Executes a material action given its index.
        /// </summary>
        /// <param name='action'>
        /// The action to execute.
        /// </param>
        protected void ExecuteMaterialAction( Action<UnityEngine.Material> action )
        {
            // The index is checked against the material count. With two materials, index 1 passes
            // (2 > 1) and index 2 fails, so the call then does nothing.
            if( Renderer && Renderer.sharedMaterials.Length > materialIndex.Value )
            {
                UnityEngine.Material[] materials = useSharedMaterial ? Renderer.sharedMaterials : Renderer.materials;

                if( action != null )
                    action( materials[materialIndex] );

                if( useSharedMaterial )
                {
                    Renderer.sharedMaterials = materials;
                }
                else
                {
                    Renderer.materials = materials;
                }
            }
        }

    }
}
