/*
 * Parses a decimal integer with the invariant culture, allowing surrounding spaces and a sign;
 * null, malformed or out-of-range text gives the default.
 */
using System.Globalization;

namespace ext.util
{
    public static class StrParser
    {
        public static int ParseDecInt(string s, int defaultValue)
        {
            int value;
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return defaultValue;
        }
    }
}
