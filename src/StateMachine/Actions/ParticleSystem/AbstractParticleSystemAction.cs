/*
 * On state entry, caches a particle system found on the target object or its children for
 * subclasses to use.
 */
using elbeRo.StateMachine.Actions.GameObject;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.ParticleSystem
{
	public abstract class AbstractParticleSystemAction : AbstractGameObjectAction
	{
		protected UnityEngine.ParticleSystem particleSystem;
		
		public override void OnStateEnter ()
		{
			base.OnStateEnter ();
			if (GameObject)
			{
				// Without a target object, the field keeps its earlier value.
				particleSystem = GameObject.GetComponentInChildren<UnityEngine.ParticleSystem>();
			}
		}
	}
}
