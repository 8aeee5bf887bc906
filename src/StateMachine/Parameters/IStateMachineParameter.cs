/*
 * One named parameter with a read-only Hash, a ParameterType, and a default and a current value
 * for each supported type; InitializeFromRecord loads it from a ParameterRecord.
 */
using System;
using UnityEngine;

namespace elbeRo.StateMachine.Parameters
{
	public interface IStateMachineParameter
	{
		string Name { get; set; }
		int Hash { get; }

		bool DefaultBoolValue { get; set; }
		int DefaultIntValue { get; set; }
		float DefaultFloatValue { get; set; }
		string DefaultStringValue { get; set; }
		Vector2 DefaultVector2Value { get; set; }
		Vector3 DefaultVector3Value { get; set; }
		Quaternion DefaultQuaternionValue { get; set; }
		Color DefaultColorValue { get; set; }
		UnityEngine.Object DefaultObjectValue { get; set; }

		bool BoolValue { get; set; }
		int IntValue { get; set; }
		float FloatValue { get; set; }
		string StringValue { get; set; }
		Vector2 Vector2Value { get; set; }
		Vector3 Vector3Value { get; set; }
		Quaternion QuaternionValue { get; set; }
		Color ColorValue { get; set; }
		UnityEngine.Object ObjectValue { get; set; }
		/// <summary>
		/// InstanceValue has no default counterpart, and the Trigger and GameObject kinds have no
		/// value property of their own in this interface.
		/// </summary>
		object InstanceValue { get; set; }
		bool Hidden { get; }
		ParameterType Type { get; set; }

		void InitializeFromRecord( ParameterRecord parameter );
	}
}
