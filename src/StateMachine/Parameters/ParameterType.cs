/*
 * Parameter kinds with explicit numbers and EnumMember attributes: data-contract serialization
 * writes member names, and the fixed numbers keep stored integers stable if members are reordered.
 */
using System;
using System.Runtime.Serialization;
using UnityEngine;
using Object = UnityEngine.Object;

namespace elbeRo.StateMachine.Parameters
{
	[DataContract]
	public enum ParameterType
	{
		[EnumMember]
		Float = 0,
		[EnumMember]
		Int = 1,
		[EnumMember]
		Bool = 2,
		[EnumMember]
		Trigger = 3,
		[EnumMember]
		String = 4,
		[EnumMember]
		Vector2 = 5,
		[EnumMember]
		Vector3 = 6,
		[EnumMember]
		Quaternion = 7,
		[EnumMember]
		Color = 8,
		[EnumMember]
		Object = 9,
		[EnumMember]
		GameObject = 10,
		[EnumMember]
		Instance = 11
	}
}
