/*
 * Serializable struct naming a bundle, its variant, and an asset's GUID and name; assignment
 * copies it.
 */
using UnityEngine;

namespace AssetSystem
{
	[System.Serializable]
	public struct AssetBundleData
	{
		[SerializeField]
		public string assetBundleName;
		[SerializeField]
		public string assetGuid;
		[SerializeField]
		public string assetName;
		[SerializeField]
		public string assetBundleVariant;
	}
}
