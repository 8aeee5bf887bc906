/*
 * Cache contract keyed by asset wrappers: check loading or cached status, load asynchronously with
 * a completion callback, unload, or fetch the object typed.
 */
using System;
using AssetSystem.Assets;
using UnityEngine;

namespace AssetSystem
{
	public interface IAssetCache
	{
		bool IsAssetLoading( IAsset assetWrapper );
		bool IsAssetCached( IAsset assetWrapper );
		void LoadAssetAsync( IAsset assetWrapper, Action onCompleted );
		void UnloadAsset( IAsset assetWrapper );

		bool TryGetAsset<T>( IAsset assetWrapper, out T asset ) where T : UnityEngine.Object;
	}
}
