/*
 * Snapshot of the current state's name hash, tag hash and the seconds spent in it; name checks
 * compare Animator.StringToHash values.
 */
using UnityEngine;

namespace elbeRo.StateMachine
{
	public struct StateRuntimeInfo
	{
		public int nameHash;
		public int tagHash;

		public float time;

		public bool IsName(string name)
		{
			return Animator.StringToHash(name) == nameHash;
		}

		public bool IsTag(string tag)
		{
			return Animator.StringToHash(tag) == tagHash;
		}
	}
}
