// Part of the plain stand-in for Unity's engine API: number formatting for the value types' ToString.
using System;
using System.Globalization;

namespace UnityEngine
{
    internal static class Formatting
    {
        // Like float.ToString, but a value that rounds to zero prints without a minus sign, as on Unity's runtime.
        internal static string F(float value, string format, IFormatProvider provider)
        {
            string s = value.ToString(format, provider ?? CultureInfo.InvariantCulture);
            if (s.Length > 1 && s[0] == '-')
            {
                foreach (char c in s)
                {
                    if (c >= '1' && c <= '9') return s;
                }
                return s.Substring(1);
            }
            return s;
        }
    }
}
