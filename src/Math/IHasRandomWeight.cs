namespace elbeRo.Math
{
	public interface IHasRandomWeight
	{
		float RandomWeight
		{
			get;
		}
	}
}
