// Part of the small working replacement for the GoKit tween plug-in: the settings a tween is built with.

public class GoTweenConfig
{
	public float delay;
	public int iterations = 1;
	public GoLoopType loopType;
	public GoEaseType easeType;
	public GoUpdateType updateType;
	public bool isFrom;


	public GoTweenConfig setDelay( float seconds )
	{
		delay = seconds;
		return this;
	}


	/// <summary>
	/// -1 repeats forever.
	/// </summary>
	public GoTweenConfig setIterations( int iterations )
	{
		this.iterations = iterations;
		return this;
	}


	public GoTweenConfig setEaseType( GoEaseType easeType )
	{
		this.easeType = easeType;
		return this;
	}


	public GoTweenConfig setUpdateType( GoUpdateType updateType )
	{
		this.updateType = updateType;
		return this;
	}


	/// <summary>
	/// The tween runs from the given end values to the target's current ones.
	/// </summary>
	public GoTweenConfig setIsFrom()
	{
		isFrom = true;
		return this;
	}
}
