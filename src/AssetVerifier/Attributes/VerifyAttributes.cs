using System;

namespace elbeRo.AssetVerifier.Attributes
{
    /// <summary>
    /// Asks the asset verifier to check that the field is set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class VerifyNotNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Asks the asset verifier to check that the string field is neither null nor empty.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class VerifyNotNullOrEmptyAttribute : Attribute
    {
    }

    /// <summary>
    /// Asks the asset verifier to check that the list or array field holds no null entry.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class VerifyContiguousAttribute : Attribute
    {
    }
}
