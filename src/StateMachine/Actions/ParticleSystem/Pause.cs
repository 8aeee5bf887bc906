using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.ParticleSystem
{
	/// <summary>
	/// Pauses the Particle System playback. The particles can be resumed by calling play().
	/// </summary>
	[AddComponentMenu("ParticleSystem/ParticleSystem: Pause")]
	public class Pause : AbstractParticleSystemAction
	{
		/// <summary>
		/// Apply pausing on the currently playing visual effect and all of its children.
		/// </summary>
		[SerializeField]
		private BoolParameter includeChildren;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (particleSystem)
			{
				particleSystem.Pause(includeChildren);
			}
		}
	}
}
