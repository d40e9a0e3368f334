/*
 * Checks that TypeConvertUtils reads a nullable decimal from decimal, long, int, double or numeric
 * text, and gives null where no number can be read. It also checks that any other value is turned
 * into text, with null for both null and DBNull.
 */
using System;
using Xunit;

namespace WpfXamMaskedEditBindingTest.Tests {
    public class TypeConvertUtilsTests {

        [Fact]
        public void ToNullableDecimal_ReadsListedTypes() {
            Assert.Equal(12.5M, TypeConvertUtils.ToNullableDecimal(12.5M));
            Assert.Equal(5400M, TypeConvertUtils.ToNullableDecimal(5400L));
            Assert.Equal(100M, TypeConvertUtils.ToNullableDecimal(100));
            Assert.Equal(1.5M, TypeConvertUtils.ToNullableDecimal(1.5));
            Assert.Equal(3723M, TypeConvertUtils.ToNullableDecimal("3723"));
        }

        [Fact]
        public void ToNullableDecimal_NoNumber_GivesNull() {
            Assert.Null(TypeConvertUtils.ToNullableDecimal(null));
            Assert.Null(TypeConvertUtils.ToNullableDecimal(DBNull.Value));
            // Empty text and non-numeric text both give null, and neither throws.
            Assert.Null(TypeConvertUtils.ToNullableDecimal(""));
            Assert.Null(TypeConvertUtils.ToNullableDecimal("abc"));
            // float is not a listed type
            Assert.Null(TypeConvertUtils.ToNullableDecimal(2.0f));
        }

        [Fact]
        public void ToString_GivesTextOrNull() {
            Assert.Equal("001:02:03", TypeConvertUtils.ToString("001:02:03"));
            Assert.Equal("42", TypeConvertUtils.ToString(42));
            // Null and DBNull.Value both give null, not an empty string.
            Assert.Null(TypeConvertUtils.ToString(null));
            Assert.Null(TypeConvertUtils.ToString(DBNull.Value));
        }
    }
}
