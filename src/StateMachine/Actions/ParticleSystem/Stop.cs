using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.ParticleSystem
{
	/// <summary>
	/// Stops the Particle System playback.
	/// </summary>
	[AddComponentMenu("ParticleSystem/ParticleSystem: Stop")]
	public class Stop : AbstractParticleSystemAction
	{
		/// <summary>
		/// Stop the visual effect and all of its children.
		/// </summary>
		[SerializeField]
		private BoolParameter includeChildren;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (particleSystem)
			{
				particleSystem.Stop(includeChildren);
			}
		}
	}
}
