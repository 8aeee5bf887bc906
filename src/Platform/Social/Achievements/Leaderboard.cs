/*
 * Holds one leaderboard's ids as serialized inspector data: a shared id plus optional ids for Game
 * Center, GameCircle and Game Services. Each store getter falls back to the shared id, with a
 * logged warning, when its own id is null or empty.
 */
namespace elbeRo.Platform.Social.Achievements
{
	using UnityEngine;

	[System.Serializable]
	public class Leaderboard
	{
		[SerializeField]
		string id;

		[TooltipAttribute( "iOS" )]
		[SerializeField]
		string gameCenterId;

		[TooltipAttribute( "Amazon" )]
		[SerializeField]
		string gameCircleId;

		[TooltipAttribute( "Google" )]
		[SerializeField]
		string gameServicesId;


		public string Id
		{
			get { return id; }
		}


		public string GameCenterId
		{
			get
			{
				// The check runs on every read, so a missing store id logs the warning each time
				// the property is accessed.
				if ( string.IsNullOrEmpty( gameCenterId ) )
				{
					Debug.LogWarning( "No GameCenterId defined for leaderboard, using default Id instead" );
					return Id;
				}
				return gameCenterId;
			}
		}

		public string GameCircleId
		{
			get
			{
				if ( string.IsNullOrEmpty( gameCircleId ) )
				{
					Debug.LogWarning( "No GameCircleId defined for leaderboard, using default Id instead" );
					return Id;
				}
				return gameCircleId;
			}
		}

		public string GameServicesId
		{
			get
			{
				if ( string.IsNullOrEmpty( gameServicesId ) )
				{
					Debug.LogWarning( "No GameServicesId defined for leaderboard, using default Id instead" );
					return Id;
				}
				return gameServicesId;
			}
		}
	}
}
