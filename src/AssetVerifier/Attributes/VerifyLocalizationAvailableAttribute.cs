using System;

namespace elbeRo.AssetVerifier.Attributes
{
    /// <summary>
    /// Asks the asset verifier to check that the string field is a key the localization has a text for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class VerifyLocalizationAvailableAttribute : Attribute
    {
    }
}
