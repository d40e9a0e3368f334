using System;
using System.Windows.Data;

namespace WpfXamMaskedEditBindingTest {
    /// <summary>
    /// Convert between simple duration values (seconds) and more
    /// complicated display value conventions.
    ///
    /// DURATIONS (in seconds)
    /// 3600 = 1 hour
    /// 3660 = 1 hour, 1 min
    /// 3660.5 = 1 hour, 1 min, 0.5 second 
    /// Etc.
    ///
    /// DISPLAY VALUE conventions:
    /// 1:01:00.5 = 1 hour, 1 min, 0.5 seconds = 3660.5 seconds as decimal
    /// Etc.
    ///
    /// The source value is assumed to be decimal-compatible; values that
    /// cannot be converted are shown as zero duration.
    /// The target is may be any type accepted by XamMaskedEdit text
    /// Display is always anchored to 1000-hour-limit (the widest
    /// display variation)
    ///
    /// Specify other XamMaskedEdit property values independently (e.g.,
    /// single-digit value length by specifying a mask) to further vary
    /// display.
    /// </summary>
    public class XamDurationConverter : IValueConverter {

        /// <summary>
        /// Separator between the time parts.
        /// </summary>
        private const char _timeSeparator = ':';

        /// <summary>
        /// Convert value to target type
        /// </summary>
        public object Convert(
            object value, Type targetType, object parameter, 
            System.Globalization.CultureInfo culture)
        {
            string retVal = null;
            decimal? decVal = TypeConvertUtils.ToNullableDecimal(value);
            if (decVal.HasValue) { 
                // Worked example: 3660.5 gives hours 1, leaving 60.5, then minutes 1, leaving 0.5,
                // shown as "001:01:00.5".
                decimal decHolder = decVal.Value;
                string hours, minutes, secondsAndFrac;
                hours = "000";
                minutes = "00";
                secondsAndFrac = "00";
                // Below 3600 the hours stay "000"; at exactly 3600 the floor is 1 and nothing is
                // left over.
                if (decHolder > 3599) {
                    decimal hoursVal = decimal.Floor(decHolder/3600);
                    // More than 999 hours prints more digits than the three-digit hours field
                    // holds.
                    hours = hoursVal.ToString("000");
                    decHolder = decHolder - 3600 * hoursVal; 
                }
                if (decHolder > 59) {
                    decimal minutesVal = decimal.Floor(decHolder/60);
                    minutes = minutesVal.ToString("00");
                    decHolder = decHolder - minutesVal*60;
                } 
                // Whole seconds take two digits and any fraction follows, so 59.6 seconds appears
                // as "59.6" and reads back as the same value.
                secondsAndFrac = decHolder.ToString("00.############################");
                retVal = hours + 
                    _timeSeparator + minutes + 
                    _timeSeparator + secondsAndFrac;
            }
            // Null or unconvertible input shows as zero duration rather than as empty text.
            retVal = (retVal ?? "000:00:00");
            return retVal;
        }

        /// <summary>
        /// Convert target type to source
        /// </summary>
        public object ConvertBack(
            object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            object retVal = null;
            string strVal = TypeConvertUtils.ToString(value);
            string[] timeNodes;
            decimal totalValue, hours, minutes;
            // Empty or null text gives null back to the source, not zero.
            if (null != strVal && 0 < strVal.Length) {
                // Fields are read from the left as hours, minutes and seconds, so "5" alone counts
                // as 5 hours.
                timeNodes = strVal.Split(_timeSeparator);
                // any bad indexes are ignored and treated as 0
                totalValue = 0;
                try {
                    // seconds bit (may be fractional)
                    if (timeNodes.Length > 2 && timeNodes[2].Length > 0) {
                        // Seconds are parsed first, so a parse failure in a later field still
                        // keeps the seconds already added.
                        totalValue += decimal.Parse(
                            timeNodes[2], 
                            System.Globalization.NumberStyles.Any);
                    }
                    // minutes bit (may not, but if so, must be integral)
                    if (timeNodes.Length > 1 && timeNodes[1].Length > 0) {
                        minutes = decimal.Parse(
                            timeNodes[1],
                            System.Globalization.NumberStyles.Any);
                        // Zero and negative minutes are skipped, so "-1" minutes adds nothing.
                        if (minutes > 0) {
                            totalValue += minutes * 60;
                        }
                    }
                    // hours bit (may not, but if so, must be integral)
                    if (timeNodes.Length > 0 && timeNodes[0].Length > 0) {
                        hours = decimal.Parse(
                            timeNodes[0],
                            System.Globalization.NumberStyles.Any);
                        if (hours > 0) {
                            totalValue += hours * 3600;
                        }
                    }
                } catch (Exception) {}
                retVal = totalValue;
            }
            return retVal;
        }

    }
}
