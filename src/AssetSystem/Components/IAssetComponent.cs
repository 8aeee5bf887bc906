/*
 * Lets a component start asynchronous loading of the assets it references.
 */
namespace AssetSystem.Components
{
	public interface IAssetComponent
	{
		void LoadAssetReferencesAsync();
	}
}
