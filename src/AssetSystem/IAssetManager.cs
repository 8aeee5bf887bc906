/*
 * Loads an asset wrapper asynchronously, signalling completion through a callback, and unloads it.
 */
using AssetSystem.Assets;

namespace AssetSystem
{
	public interface IAssetManager
	{
		void LoadAssetAsync( IAsset assetWrapper, System.Action onCompleted );

		void UnloadAsset( IAsset assetWrapper );
	}
}
