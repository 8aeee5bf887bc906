/*
 * Describes one loadable asset: its source (asset type, resource GUID and path, URL, bundle data),
 * its load status, a key, a DefaultObject, and the object stored by SetAsset and read back by
 * GetAsset.
 */
using System;
using UnityEngine;

namespace AssetSystem.Assets
{
	public interface IAsset
	{
		AssetType AssetType
		{
			get;
			set;
		}

		Type Type
		{
			get;
		}

		string ResourceGuid
		{
			get;
			set;
		}

		string ResourcePath
		{
			get;
			set;
		}

		string Url
		{
			get;
		}

		AssetBundleData AssetBundleData
		{
			get;
			set;
		}

		bool IsLoaded
		{
			get;
		}

		object Key
		{
			get;
		}

		UnityEngine.Object DefaultObject
		{
			get;
			set;
		}

		void SetAsset( UnityEngine.Object asset );

		T GetAsset<T>() where T : UnityEngine.Object;

		UnityEngine.Object GetAsset();
	}
}
