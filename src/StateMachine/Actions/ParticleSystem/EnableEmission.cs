using elbeRo.Extensions;
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.ParticleSystem
{
	/// <summary>
	/// Enables or disables the emission of the Particle System.
	/// </summary>
	[AddComponentMenu("ParticleSystem/ParticleSystem: Enable Emission")]
	public class EnableEmission : AbstractParticleSystemAction
	{
		/// <summary>
		/// Should the system emit new particles?
		/// </summary>
		[SerializeField]
		private BoolParameter enable;

		/// <summary>
		/// Apply the change on the Particle System and all of its children.
		/// </summary>
		[SerializeField]
		private BoolParameter includeChildren = true;
		
		public override void OnStateEnter()
		{
			base.OnStateEnter();
			if (particleSystem)
			{
				if(!includeChildren)
				{
					particleSystem.EnableEmission(enable);
				}
				else
				{
					UnityEngine.ParticleSystem[] particleSystems = particleSystem.GetComponentsInChildren<UnityEngine.ParticleSystem>();
					for(int i=0; i<particleSystems.Length; i++)
					{
						particleSystems[i].EnableEmission(enable);
					}
				}
			}
		}
	}
}
