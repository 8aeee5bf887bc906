/*
 * Pooled record of one finger's swipe that tracks its start, previous and current positions and
 * times. FirstUpdate seeds all three positions with the same point, so distance and Velocity start
 * at zero.
 */
using elbeRo.Pooling;
using UnityEngine;

namespace elbeRo.Input
{
	public class Swipe : IPoolObject
	{
		public bool IsNew { get; set; }
		public float StartTime { get; set; }
		public float CurrentTime { get; set; }

		public float Duration { get { return CurrentTime - StartTime; } }
		public float distanceFromStart { get { return Vector2.Distance(StartPosition, Position); } }
		public float SquaredDistanceFromStart { get { return Vector2.SqrMagnitude(Position - StartPosition); } }

		public Vector2 LastPosition { get; private set; }
		public Vector2 Position { get; set; }
		public Vector2 StartPosition { get; private set; }
		public int FingerId { get; set; }

		public Vector2 Velocity { get { return Position - LastPosition; } }

		public bool IsValid { get { return IsNew == false && FingerId != -1; } }

		public void OnReturnedToPool()
		{
			FingerId = -1;
			IsNew = false;
			LastPosition = Vector2.zero;
			StartPosition = Vector2.zero;
			Position = Vector2.zero;
			StartTime = 0;
			CurrentTime = 0;

		}

		public void FirstUpdate(Vector3 position)
		{
			StartTime = Time.time;
			CurrentTime = Time.time;

			Position = position;
			StartPosition = position;
			LastPosition = position;
		}

		/// <summary>
		/// Copies Position into LastPosition, so the new Position must be set after this call for
		/// Velocity to show the frame's displacement. For example, a move from (100, 50) to (110,
		/// 50) gives (10, 0).
		/// </summary>
		public void Update()
		{
			LastPosition = Position;
			CurrentTime = Time.time;
		}
	}
}
