/*
 * Converts loosely typed bound values to a nullable decimal or to a string, treating null and
 * DBNull as null. Decimal, long, int, double and parseable strings become decimals; any other
 * type, an empty string or an unparseable string yields null.
 */
using System;

namespace WpfXamMaskedEditBindingTest {
    /// <summary>
    /// Required type conversions
    /// </summary>
    public static class TypeConvertUtils {

        public static decimal? ToNullableDecimal(object o) {
            return _ToNullableDecimal(o);
        }

        private static decimal? _ToNullableDecimal(object o) {
            decimal? retVal = null;
            string oStr;
            if (DBNull.Value == o || null == o) {
                return retVal;
            }
            if (o is decimal) {
                retVal = o as decimal?;
            } else if (o is long) {
                retVal = new Decimal((long)o);
            } else if (o is int) {
                retVal = new Decimal((int)o);
            } else if (o is double) {
                // A double outside decimal's range, NaN or infinity makes this constructor throw,
                // and nothing here catches it.
                retVal = new Decimal((double)o);
            } else if (o is string) {
                oStr = o as string;
                if (!string.IsNullOrEmpty(oStr)) {
                    try {
                        // NumberStyles.Any with the current culture accepts signs, currency
                        // symbols, group separators and exponents; any parse failure becomes null.
                        retVal = Decimal.Parse(oStr,
                            System.Globalization.NumberStyles.Any);
                    } catch (Exception) {
                        retVal = null;
                    }
                }
            }
            return retVal;
        }

        public static string ToString(object o) {
            string retVal = null;
            if (DBNull.Value == o || null == o) {
                return retVal;
            }
            if (o is string) {
                retVal = o as string;
            } else {
                // Non-string values use their own ToString, so 100M becomes "100".
                retVal = o.ToString();
            }
            return retVal;
        }
    }
}
