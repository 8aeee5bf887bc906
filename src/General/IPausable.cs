/*
 * Pausable object: IsPaused reports the state, and Pause and Continue each return a bool result.
 */
namespace elbeRo.General
{
	public interface IPausable
	{
		bool IsPaused
		{
			get;
		}

		bool Pause();

		bool Continue();
	}
}
