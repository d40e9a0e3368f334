/*
 * Checks Foo's change notifications and its DataTypeName, which gives the full type name of Value,
 * or "null" when Value is null.
 */
using System.Collections.Generic;
using Xunit;

namespace WpfXamMaskedEditBindingTest.Tests {
    public class FooTests {

        [Fact]
        public void SettingValue_RaisesValueThenDataTypeName() {
            Foo foo = new Foo();
            List<string> raised = new List<string>();
            foo.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
            foo.Value = 100M;
            // The order matters: Value must be raised before DataTypeName, and no other name may
            // be raised.
            Assert.Equal(new[] {"Value", "DataTypeName"}, raised);
            Assert.Equal(100M, foo.Value);
            Assert.Equal("System.Decimal", foo.DataTypeName);
            foo.Value = null;
            Assert.Equal("null", foo.DataTypeName);
        }
    }
}
