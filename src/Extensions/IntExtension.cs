/*
 * Integer helpers for culture-grouped strings, Fibonacci numbers and a modulo that is never
 * negative for a positive divisor.
 */
using System.Globalization;
using System.Threading;

namespace elbeRo.Extensions
{
    public static class IntExtension
    {
        public static string IntToStringCulture(this int i, string cultureInfo = null)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;

            if (!string.IsNullOrEmpty(cultureInfo))
            {
                culture = new CultureInfo(cultureInfo, false);
            }
            
            if (culture.IsNeutralCulture)
            {
                // A neutral culture, such as a bare language name, is replaced by en-US before
                // formatting.
                culture = CultureInfo.CreateSpecificCulture("en-US");
            }
            
            return i.ToString("N0", culture.NumberFormat);
        }

        public static int Fibonacci(this int n)
        {
            int a = 0;
            int b = 1;
            
            // Example: n = 5 steps a through 1, 1, 2, 3, 5 and returns 5; an n of 0 or less
            // returns 0.
            for (var i = 0; i < n; i++)
            {
                var tmp = a;
                a = b;
                b = tmp + b;
            }
            
            return a;
        }

        public static int Mod(this int a, int b)
        {
            var mod = a % b;
            // Example: -3 Mod 5 gets -3 from %, then returns 2. A b of 0 throws
            // DivideByZeroException.
            return mod < 0 ? mod + b : mod;
        }
    }
}
