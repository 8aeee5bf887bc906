/*
 * Sends a named message with one argument to the components on the target object, once per state
 * entry. The enum field parameterType chooses which of the typed parameter fields supplies the
 * argument; the other fields are not read. If the target object is missing, nothing is sent.
 */
using elbeRo.StateMachine.Parameters;
using UnityEngine;

namespace elbeRo.StateMachine.Actions.GameObject
{
    [AddComponentMenu("GameObject/Send Message")]
	public sealed class SendMessage : AbstractGameObjectAction
	{
		/// <summary>
		/// Name of the method to invoke on the target's components; it converts implicitly to the
		/// string SendMessage expects.
		/// </summary>
		[SerializeField]
		
		private StringParameter message;
		
		/// <summary>
		/// Chooses the switch case below; a value with no matching case sends nothing.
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
		/// Declared as an ObjectParameter, so the GameObject case passes whatever object this
		/// parameter holds.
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
				// Only the selected parameter is read; for example, with Int chosen and
				// intParameter at 3, the receiving method gets 3.
				switch (parameterType)
				{
					case ParameterType.Float:
						// DontRequireReceiver keeps the call silent when no component defines a
						// method with this name.
						GameObject.SendMessage(message, floatParameter.Value, SendMessageOptions.DontRequireReceiver);
						break;
					
					case ParameterType.Int:
						GameObject.SendMessage(message, intParameter.Value, SendMessageOptions.DontRequireReceiver);
						break;
					
					case ParameterType.String:
						GameObject.SendMessage(message, stringParameter.Value, SendMessageOptions.DontRequireReceiver);
						break;
					
					case ParameterType.Bool:
						GameObject.SendMessage(message, boolParameter.Value, SendMessageOptions.DontRequireReceiver);
						break;
					
					case ParameterType.Object:
						GameObject.SendMessage(message, objectParameter.Value, SendMessageOptions.DontRequireReceiver);
						break;
					
					case ParameterType.GameObject:
						GameObject.SendMessage(message, gameObjectParameter.Value, SendMessageOptions.DontRequireReceiver);

						break;
					
					case ParameterType.Instance:
						GameObject.SendMessage(message, instanceParameter.Value, SendMessageOptions.DontRequireReceiver);
						break;
				}
			}
		}
	}
}
