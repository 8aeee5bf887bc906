/*
 * Snapshot of a transition's name hash, user-name hash and normalized time; name checks compare
 * Animator.StringToHash values.
 */
using UnityEngine;

namespace elbeRo.Graphs
{
	public struct TransitionRuntimeInfo
	{
		public int nameHash;
		public int userName;

		public float normalizedTime;

		public bool IsName(string name)
		{
			return Animator.StringToHash(name) == nameHash;
		}

		public bool IsUserName(string name)
		{
			return Animator.StringToHash(name) == userName;
		}
	}
}
