/*
 * Sends a named message with one argument to the target object and each of its ancestors, once per
 * state entry. The enum field parameterType chooses which typed parameter field supplies the
 * argument; the rest are ignored. A missing target sends nothing.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GameObject
{
    [AddComponentMenu("GameObject/GameObject: Send Message Upwards")]
	public sealed class SendMessageUpwards : AbstractGameObjectAction
	{
		/// <summary>
		/// Method name looked up on the components of the target and of every parent up the
		/// hierarchy; converted implicitly to string.
		/// </summary>
		[SerializeField]
		
		private StringParameter message;
		
		/// <summary>
		/// Selects the case below; a value without a case sends no message.
		/// </summary>
		[SerializeField]
		private ParameterType parameterType;
		
		[SerializeField]
		
		private FloatParameter floatParameter;
		
		[SerializeField]
		
		private IntParameter intParameter;

		[SerializeField]
		private StringParameter stringParameter;
		
		[SerializeField]
		private BoolParameter boolParameter;
		
		[SerializeField]
		
		private ObjectParameter objectParameter;
		
		/// <summary>
		/// An ObjectParameter, so the GameObject case forwards any object it holds.
		/// </summary>
		[SerializeField]
		
		private ObjectParameter gameObjectParameter;
		
		[SerializeField]
		
		private InstanceParameter instanceParameter;

		
		public override void OnStateEnter()
		{
			base.OnStateEnter();

			if (GameObject)
			{
				// Only the chosen field is read; with Bool selected and boolParameter false, every
				// receiver up the chain gets false.
				switch (parameterType)
				{
					case ParameterType.Float:
						// DontRequireReceiver avoids an error when no object in the chain has a
						// method with this name.
						GameObject.SendMessageUpwards(message, floatParameter.Value, SendMessageOptions.DontRequireReceiver);
						break;
					
					case ParameterType.Int:
						GameObject.SendMessageUpwards(message, intParameter.Value, SendMessageOptions.DontRequireReceiver);
						break;
					
					case ParameterType.String:
						GameObject.SendMessageUpwards(message, stringParameter.Value, SendMessageOptions.DontRequireReceiver);
						break;
					
					case ParameterType.Bool:
						GameObject.SendMessageUpwards(message, boolParameter.Value, SendMessageOptions.DontRequireReceiver);
						break;
					
					case ParameterType.Object:
						GameObject.SendMessageUpwards(message, objectParameter.Value, SendMessageOptions.DontRequireReceiver);
						break;
					
					case ParameterType.GameObject:
						GameObject.SendMessageUpwards(message, gameObjectParameter.Value, SendMessageOptions.DontRequireReceiver);

						break;
					
					case ParameterType.Instance:
						GameObject.SendMessageUpwards(message, instanceParameter.Value, SendMessageOptions.DontRequireReceiver);
						break;
				}
			}
		}
	}
}
