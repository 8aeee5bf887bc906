/*
 * Exposes DoReset so callers can reset an object without knowing its type.
 */
namespace elbeRo.General
{
	public interface IReset
	{
		void DoReset();
	}
}
