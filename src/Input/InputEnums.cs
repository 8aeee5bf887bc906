namespace elbeRo.Input
{
	public enum SwipeState
	{
		Idle,
		Running,
		Finished
	}

	public enum SwipeDirection
	{
		Left,
		Right,
		Up,
		Down
	}
}
