using System;

namespace elbeRo.AssetVerifier.Attributes
{
    /// <summary>
    /// Asks the asset verifier to check that the list or array field holds at least one entry.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class VerifyNotEmptyAttribute : Attribute
    {
    }
}
