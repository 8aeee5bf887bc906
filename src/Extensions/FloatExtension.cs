/*
 * Float helpers for time spans, culture-aware number and currency strings, sign comparison and
 * percentages.
 */
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;

namespace elbeRo.Extensions
{
    public static class FloatExtension
    {
        public static TimeSpan ToTimeSpan(this float seconds)
        {
            // Values outside the TimeSpan range are clamped to its limits rather than passed to
            // FromSeconds, which throws on overflow.
            if (seconds <= TimeSpan.MinValue.TotalSeconds)
            {
                return TimeSpan.MinValue;
            }

            if (seconds >= TimeSpan.MaxValue.TotalSeconds)
            {
                return TimeSpan.MaxValue;
            }
            
            return TimeSpan.FromSeconds(seconds);
        }

        public static string ToStringCultureCurrency(this float f, string cultureInfo = null)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;

            if (!string.IsNullOrEmpty(cultureInfo))
            {
                // Passing false ignores user overrides of the named culture; an unknown name
                // throws CultureNotFoundException.
                culture = new CultureInfo(cultureInfo, false);
            }
            
            return f.ToString("C", culture);
        }

        public static string ToStringCulture(this float f, int digits = 0, string cultureInfo = null)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            
            if (!string.IsNullOrEmpty(cultureInfo))
            {
                culture = new CultureInfo(cultureInfo, false);
            }
            
            // Example: 1234.5f with digits 2 and "en-US" gives "1,234.50".
            return f.ToString("N" + digits, culture.NumberFormat);
        }

        public static bool HaveSameSign(this float first, float second)
        {
            // Mathf.Sign returns 1 for zero, so zero counts as positive here.
            return Mathf.Sign(first) == Mathf.Sign(second);
        }
        
        public static string ToStringPercentage(this float value)
        {
            // Uses the current culture and no decimals; for example, 0.256 gives 26 percent.
            return value.ToString("P0");
        }
    }
}
