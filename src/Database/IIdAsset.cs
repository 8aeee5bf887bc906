/*
 * Gives an asset a read-only string Id, which graph controllers also inherit.
 */
namespace elbeRo.Database
{
	public interface IIdAsset
	{
		string Id
		{
			get;
		}
	}
}
