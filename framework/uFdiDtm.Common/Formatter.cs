/*
 * Renders one value as a C printf format would, for display formats from device descriptions.
 * Printf parses the first conversion with a regular expression and passes its letter, flags and
 * precision to Convert, which builds the digits and sign. Printf then pads to the width and
 * restores the literal text around the conversion. A failed parse or conversion gives an empty
 * string instead of an exception.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace uFdiDtm.Common
{
    /// <summary>
    /// Formats values with the C printf formats that device descriptions give as display formats,
    /// e.g. "%.2f" or "6.2f" (the "%" may be left out).
    /// </summary>
    public static class Formatter
    {
        /// <summary>
        /// One conversion: flags, width, precision, length modifier (ignored) and conversion letter.
        /// </summary>
        private static readonly Regex _Conversion = new Regex(@"%([-+ 0#]*)(\d*)(?:\.(\d*))?(?:hh|h|ll|l|L)?([diuxXoeEfFgGsc])");

        /// <summary>
        /// Formats the value with the first conversion of the format; the text around the
        /// conversion is kept ("%%" as "%"). Returns an empty string when the format holds no
        /// conversion or the value does not fit it.
        /// </summary>
        public static string Printf(string format, object value, IFormatProvider formatProvider)
        {
            if (string.IsNullOrEmpty(format) || value == null)
            {
                return string.Empty;
            }
            // A format without "%" is read as a bare specification, so "6.2f" becomes "%6.2f".
            string specification = format.Contains("%") ? format : "%" + format;
            Match match = _Conversion.Match(specification);
            if (!match.Success)
            {
                return string.Empty;
            }
            string flags = match.Groups[1].Value;
            int width = match.Groups[2].Value.Length > 0 ? int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture) : 0;
            // Precision stays null without a "." so each conversion can use its C default; a "."
            // with no digits, as in "%.f", means zero.
            int? precision = match.Groups[3].Success ? (match.Groups[3].Value.Length > 0 ? int.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture) : 0) : (int?)null;
            char conversion = match.Groups[4].Value[0];
            string text;
            try
            {
                text = Convert(conversion, flags, precision, value, formatProvider);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return string.Empty;
            }
            if (text.Length < width)
            {
                if (flags.Contains("-"))
                {
                    text = text.PadRight(width);
                }
                else if (flags.Contains("0") && conversion != 's' && conversion != 'c')
                {
                    // Zeros go after a leading sign: -1.5 with "%08.3f" gives "-1.500", then "-" +
                    // "00" + "1.500" = "-001.500".
                    int signLength = text.Length > 0 && (text[0] == '-' || text[0] == '+' || text[0] == ' ') ? 1 : 0;
                    text = text.Substring(0, signLength) + new string('0', width - text.Length) + text.Substring(signLength);
                }
                else
                {
                    // Spaces on the left are the default, and also apply to %s and %c under a 0
                    // flag.
                    text = text.PadLeft(width);
                }
            }
            // The text around the conversion is kept with "%%" collapsed, so "%.1f %%" with 12.34
            // gives "12.3 %".
            return specification.Substring(0, match.Index).Replace("%%", "%") + text + specification.Substring(match.Index + match.Length).Replace("%%", "%");
        }

        /// <summary>
        /// Converts the value as the conversion letter says, with the sign the flags ask for.
        /// </summary>
        private static string Convert(char conversion, string flags, int? precision, object value, IFormatProvider formatProvider)
        {
            string text;
            switch (conversion)
            {
                case 's':
                    text = System.Convert.ToString(value, formatProvider);
                    // Precision cuts strings as in C: "%.3s" turns "Pressure" into "Pre".
                    return precision.HasValue && precision.Value < text.Length ? text.Substring(0, precision.Value) : text;
                case 'c':
                    return System.Convert.ToChar(value, formatProvider).ToString();
                case 'd':
                case 'i':
                    // "D" plus the precision sets the minimum digit count: 7 with "%.3d" gives
                    // "007", and the default of 1 keeps at least one digit.
                    text = System.Convert.ToInt64(value, formatProvider).ToString("D" + (precision ?? 1), formatProvider);
                    break;
                case 'u':
                    text = System.Convert.ToUInt64(value, formatProvider).ToString("D" + (precision ?? 1), formatProvider);
                    break;
                case 'x':
                case 'X':
                    // The letter sets the hex case: 255 with "%.4X" uses "X4" and gives "00FF".
                    text = System.Convert.ToInt64(value, formatProvider).ToString(conversion + (precision ?? 1).ToString(CultureInfo.InvariantCulture), formatProvider);
                    break;
                case 'o':
                    // Converts to base 8 and pads to the precision, so 8 gives "10".
                    text = System.Convert.ToString(System.Convert.ToInt64(value, formatProvider), 8).PadLeft(precision ?? 1, '0');
                    break;
                case 'f':
                case 'F':
                    text = System.Convert.ToDouble(value, formatProvider).ToString("F" + (precision ?? 6), formatProvider);
                    break;
                case 'e':
                case 'E':
                    // Builds a pattern such as "0.00e+00" for "%.2e", so 1500 gives "1.50e+03"
                    // with a signed exponent of at least two digits.
                    text = System.Convert.ToDouble(value, formatProvider).ToString("0." + new string('0', precision ?? 6) + conversion + "+00", formatProvider).Replace("." + conversion, conversion.ToString());
                    break;
                default:
                    // Handles g and G. A precision of 0 becomes 1, and %g lowercases the exponent,
                    // so 0.000012345 gives "1.2345e-05".
                    text = System.Convert.ToDouble(value, formatProvider).ToString("G" + Math.Max(precision ?? 6, 1), formatProvider);
                    text = conversion == 'g' ? text.ToLowerInvariant() : text;
                    break;
            }
            // Only numeric results reach this point, and "+" wins over " ": 5 with "%+d" gives
            // "+5" and with "% d" gives " 5".
            if (!text.StartsWith("-"))
            {
                text = (flags.Contains("+") ? "+" : flags.Contains(" ") ? " " : string.Empty) + text;
            }
            return text;
        }
    }
}
