/*
 * Comparison operators; NotEqual is pinned to 0, so it is the unset default.
 */
namespace elbeRo.StateMachine
{
	public enum Comparer
	{
		NotEqual = 0,
		Equal,
		Less,
		LessOrEqual,
		Greater,
		GreaterOrEqual
	}
}
