// Part of the plain stand-in for Unity's engine API: the AnisotropicFiltering enum.
namespace UnityEngine
{
    public enum AnisotropicFiltering
    {
        Disable = 0,
        Enable = 1,
        ForceEnable = 2
    }
}
