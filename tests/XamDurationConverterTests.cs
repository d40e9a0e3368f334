/*
 * Checks that XamDurationConverter writes a number of seconds as hours:minutes:seconds text with
 * three-digit hours, and reads that text back as decimal seconds, using the invariant culture in
 * both directions.
 */
using System.Globalization;
using Xunit;

namespace WpfXamMaskedEditBindingTest.Tests {
    public class XamDurationConverterTests {

        private readonly XamDurationConverter _converter = new XamDurationConverter();

        private object _Convert(object value) {
            return _converter.Convert(value, typeof(string), null, CultureInfo.InvariantCulture);
        }

        private object _ConvertBack(object text) {
            return _converter.ConvertBack(text, typeof(decimal), null, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void Convert_WritesHoursMinutesSeconds() {
            // 3723 seconds is 1 hour, 2 minutes and 3 seconds, so it is written "001:02:03"; an
            // int is accepted as well as a decimal.
            Assert.Equal("001:02:03", _Convert(3723));
            // Set 100: below an hour the hours stay "000".
            Assert.Equal("000:01:40", _Convert(100M));
        }

        [Fact]
        public void Convert_NullOrUnconvertible_GivesZeroDuration() {
            // Null or non-numeric input is written as a zero duration and does not throw.
            Assert.Equal("000:00:00", _Convert(null));
            Assert.Equal("000:00:00", _Convert("abc"));
        }

        [Fact]
        public void ConvertBack_ReadsDecimalSeconds() {
            object retVal = _ConvertBack("001:02:03");
            Assert.IsType<decimal>(retVal);
            Assert.Equal(3723M, retVal);
        }

        [Fact]
        public void ConvertBack_EmptyOrNull_GivesNull() {
            Assert.Null(_ConvertBack(""));
            Assert.Null(_ConvertBack(null));
        }

        [Fact]
        public void ConvertBack_UnparsableField_KeepsSecondsReadBeforeIt() {
            // With the minutes field unreadable, the result is the seconds field alone: 3.
            Assert.Equal(3M, _ConvertBack("001:xx:03"));
        }
    }
}
