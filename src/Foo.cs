/*
 * Holds one untyped value for data binding and, each time that value is set, records the full name
 * of its runtime type and notifies listeners of both properties.
 */
using System.ComponentModel;

namespace WpfXamMaskedEditBindingTest {
    /// <summary>
    /// Binding target
    /// </summary>
    public class Foo : INotifyPropertyChanged {

        private object _value;
        /// <summary>
        /// Actual value -- can be anything
        /// </summary>
        public object Value {
            get {
                return _value;
            }
            set {
                _value = value;
                // Listeners notified of Value run before DataTypeName is recomputed, so they still
                // read the previous type name.
                _RaisePropertyChanged("Value");
                if (null == _value) {
                    _dataTypeName = "null";
                } else {
                    _dataTypeName = _value.GetType().FullName;
                }
                _RaisePropertyChanged("DataTypeName");
            }
        }

        private string _dataTypeName;
        /// <summary>
        /// Read-only; it is null until Value is first set, then "null" or a full type name such as
        /// System.Decimal.
        /// </summary>
        public string DataTypeName {get {return _dataTypeName;}}

        public event PropertyChangedEventHandler PropertyChanged;

        private void _RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
