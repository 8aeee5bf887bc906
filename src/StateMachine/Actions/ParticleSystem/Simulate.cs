using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.ParticleSystem
{
	/// <summary>
	/// Fast-forwards the Particle System simulation by the given time.
	/// </summary>
	[AddComponentMenu("ParticleSystem/ParticleSystem: Simulate")]
	public class Simulate : AbstractParticleSystemAction
	{
		/// <summary>
		/// Time in seconds.
		/// </summary>
		[SerializeField]
		private FloatParameter time;

		[SerializeField]
		private BoolParameter widthChildren;

		[SerializeField]
		private bool restart;

		[SerializeField]
		private bool fixedTimeStep;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (particleSystem)
			{
				particleSystem.Simulate(time, widthChildren, restart, fixedTimeStep);
			}
		}
	}
}
