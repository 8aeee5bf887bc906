/*
 * Holds a serialized translation key and turns it into translated text on demand by passing it to
 * Localizer. The key is only filled in through Unity serialization, since neither the constructor
 * nor the read-only property sets it.
 */
using elbeRo.AssetVerifier.Attributes;
using System;
using UnityEngine;

namespace elbeRo.Localization
{
    /// <summary>
    /// A localization selector which allows to set a LocaID.
    /// </summary>
    /// <remarks>May be used serialized.</remarks>
    [Serializable]
    [Obsolete("Use LocalizedString instead")]
    public class LocalizationSelector
    {
        /// <summary>
        /// The selected loca ID.
        /// </summary>
        [SerializeField][VerifyLocalizationAvailable]
        private string locaID = string.Empty;

        /// <summary>
        /// Filter on namespaces. Not used at the moment.
        /// </summary>
        [SerializeField]
        private string filter = string.Empty;

        /// <summary>
        /// Creates a new instance of the <see cref="LocalizationSelector"/> class.
        /// </summary>
        /// <param name="filter">Filter on namespaces. Not used at the moment.</param>
        public LocalizationSelector(string filter = null)
        {
            // Passing nothing stores null here, replacing the empty-string default from the field
            // initializer.
            this.filter = filter;
        }

        /// <summary>
        /// Gets the selected loca ID.
        /// </summary>
        /// <value>The loca ID.</value>
        public string LocaID
        {
            get { return locaID; }
        }

        /// <summary>
        /// Retrieves the localized string from the <see cref="Localizer"/>.
        /// </summary>
        /// <value>The localized string.</value>
        public string LocalizedString
        {
            // Looks the key up again on every read; no result is cached.
            get { return Localizer.Get(LocaID, null); } 
        }
    } 
}
