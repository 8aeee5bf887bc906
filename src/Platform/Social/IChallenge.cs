namespace elbeRo.Platform.Social
{
	/// <summary>
	/// A challenge sent to other players, about an achievement or a leaderboard score.
	/// </summary>
	public interface IChallenge
	{
	}
}
