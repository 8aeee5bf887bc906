/*
 * Asset load sources; Default is the zero value of unset fields.
 */
namespace AssetSystem
{
    public enum AssetType
    {
        Default,
        Resource,
        WWW,

        AssetBundle
    }
}
