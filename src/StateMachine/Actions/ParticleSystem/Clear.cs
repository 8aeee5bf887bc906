using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.ParticleSystem
{
	/// <summary>
	/// Destroys all particles in the Particle System, as well as all the particles owned by its sub-emitters.
	/// </summary>
	[AddComponentMenu("ParticleSystem/ParticleSystem: Clear")]
	public class Clear : AbstractParticleSystemAction
	{
		/// <summary>
		/// Should the Particle System destroy all particles in addition to its own?
		/// </summary>
		[SerializeField]
		private BoolParameter includeChildren;

		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (particleSystem)
			{
				particleSystem.Clear(includeChildren);
			}
		}
	}
}
