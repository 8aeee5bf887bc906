using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.ParticleSystem
{
	/// <summary>
	/// Starts the Particle System playback.
	/// </summary>
	[AddComponentMenu("ParticleSystem/ParticleSystem: Play")]
	public class Play : AbstractParticleSystemAction
	{
		/// <summary>
		/// Start playing the visual effect and all of its children.
		/// </summary>
		[SerializeField]
		private BoolParameter includeChildren;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (particleSystem)
			{
				particleSystem.Play(includeChildren);
			}
		}
	}
}
