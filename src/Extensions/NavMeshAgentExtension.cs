/*
 * Turns the gap between an agent's facing and its desiredVelocity into a signed angle in radians.
 * The angle is positive when the velocity lies to the right around the agent's up axis.
 */
using UnityEngine;
using UnityEngine.AI;

namespace elbeRo.Extensions
{
	public static class NavMeshAgentExtension 
	{
		public static float GetWeightedAngularVelocity(this NavMeshAgent agent, float responseTime)
		{
			Vector3 velocity = agent.desiredVelocity;
			
			Vector3 forward = agent.transform.forward;
			var up = agent.transform.up;

			if (velocity == Vector3.zero)
			{
				return 0;
			}

			var angle = Vector3.Angle(forward, velocity);
			Vector3 cross = Vector3.Cross(forward, velocity);

			angle *= Mathf.Sign(Vector3.Dot(cross, up));
			angle *= Mathf.Deg2Rad;
			
			// Example: a velocity 90 degrees to the right with responseTime 0.5 gives (π/2) / 0.5
			// ≈ 3.14 rad/s.
			return angle / responseTime;
		}

		public static float GetAnglularVelocity(this NavMeshAgent agent)
		{
			var fwd = agent.transform.forward;
			var up = agent.transform.up;
			Vector3 velocity = agent.desiredVelocity;

			if (agent.desiredVelocity == Vector3.zero)
			{
				return 0f;
			}

			var angle = Vector3.Angle(fwd, velocity);
			Vector3 cross = Vector3.Cross(fwd, velocity);

			angle *= Mathf.Sign(Vector3.Dot(cross, up));
			angle *= Mathf.Deg2Rad;

			// The same signed angle, in radians, without dividing by a response time.
			return angle;
		}
	}
}
