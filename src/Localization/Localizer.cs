using System;
using System.Collections.Generic;
using UnityEngine;

namespace elbeRo.Localization
{
    /// <summary>
    /// Gives the text for a loca ID, read once from the resource "Localization" (the IDs and their texts). A text
    /// may hold format items that the arguments fill; an ID without a text is returned as it is.
    /// </summary>
    public static class Localizer
    {
        private const string fileName = "Localization";

        private static Texts texts;

        public static string Get(string locaID, params object[] args)
        {
            if (!texts)
            {
                texts = Resources.Load(fileName, typeof(Texts)) as Texts;
            }

            string text = texts ? texts.Find(locaID) : null;

            if (text == null)
            {
                return locaID;
            }

            return args != null && args.Length > 0 ? string.Format(text, args) : text;
        }

        private sealed class Texts : ScriptableObject
        {
            [Serializable]
            public class Entry
            {
                public string locaID;
                public string text;
            }

            [SerializeField]
            private List<Entry> entries = new List<Entry>();

            public string Find(string locaID)
            {
                for (int n = 0; n < entries.Count; n++)
                {
                    if (entries[n].locaID == locaID)
                    {
                        return entries[n].text;
                    }
                }

                return null;
            }
        }
    }
}
