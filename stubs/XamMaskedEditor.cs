// Stand-in for the vendor's masked editor (XamMaskedEditor and its base ValueEditor), which can't
// be had here. It holds only the members that the program uses: a TextBox whose Value is turned
// into Text and DisplayText by the given converters, and whose edited Text is turned back into
// Value when the user leaves the field. It does not enforce the mask.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/Editors", "Infragistics.Windows.Editors")]

namespace Infragistics.Windows.Editors {
    /// <summary>
    /// What the editor's text holds besides the entered characters.
    /// </summary>
    public enum MaskMode {
        IncludeLiteralsWithPadding
    }

    /// <summary>
    /// A text box with a Value.
    /// </summary>
    public class ValueEditor : TextBox {

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(ValueEditor),
            new PropertyMetadata(null, _OnValueChanged));

        /// <summary>
        /// The edited value
        /// </summary>
        public object Value {
            get {return GetValue(ValueProperty);}
            set {SetValue(ValueProperty, value);}
        }

        private static void _OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            ((ValueEditor)d).OnValueChanged();
        }

        /// <summary>
        /// Called after Value has changed, from a binding or from code.
        /// </summary>
        protected virtual void OnValueChanged() {
        }
    }

    /// <summary>
    /// Value editor whose text is written and read by converters.
    /// </summary>
    public class XamMaskedEditor : ValueEditor {

        private static readonly DependencyPropertyKey _displayTextPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "DisplayText", typeof(string), typeof(XamMaskedEditor), new PropertyMetadata(null));

        public static readonly DependencyProperty DisplayTextProperty =
            _displayTextPropertyKey.DependencyProperty;

        /// <summary>
        /// True while Text is written from Value, so that this is not taken for an edit.
        /// </summary>
        private bool _writingText;
        /// <summary>
        /// True when the user has changed Text since it was last written from Value.
        /// </summary>
        private bool _edited;
        private IValueConverter _valueToTextConverter;
        private IValueConverter _valueToDisplayTextConverter;

        /// <summary>
        /// Type that the text is converted back to
        /// </summary>
        public Type ValueType {get; set;}
        public string Mask {get; set;}
        public char PadChar {get; set;}
        public MaskMode DataMode {get; set;}
        public MaskMode DisplayMode {get; set;}
        public bool InsertMode {get; set;}

        /// <summary>
        /// Converts Value to Text and, when the user leaves the field, Text back to Value.
        /// </summary>
        public IValueConverter ValueToTextConverter {
            get {return _valueToTextConverter;}
            set {
                _valueToTextConverter = value;
                _WriteText();
            }
        }

        /// <summary>
        /// Converts Value to DisplayText.
        /// </summary>
        public IValueConverter ValueToDisplayTextConverter {
            get {return _valueToDisplayTextConverter;}
            set {
                _valueToDisplayTextConverter = value;
                _WriteText();
            }
        }

        /// <summary>
        /// Value as shown by ValueToDisplayTextConverter
        /// </summary>
        public string DisplayText {get {return (string)GetValue(DisplayTextProperty);}}

        protected override void OnValueChanged() {
            _WriteText();
        }

        protected override void OnTextChanged(TextChangedEventArgs e) {
            base.OnTextChanged(e);
            if (!_writingText) {
                _edited = true;
            }
        }

        protected override void OnLostFocus(RoutedEventArgs e) {
            base.OnLostFocus(e);
            if (_edited) {
                // SetCurrentValue keeps the binding, which carries the new value to its source.
                SetCurrentValue(ValueProperty, _valueToTextConverter.ConvertBack(
                    Text, ValueType, null, CultureInfo.CurrentCulture));
                // An equal value raises no change, so the text is rewritten here too.
                _WriteText();
            }
        }

        /// <summary>
        /// Write Text and DisplayText from Value.
        /// </summary>
        private void _WriteText() {
            _writingText = true;
            Text = _Convert(_valueToTextConverter);
            _writingText = false;
            _edited = false;
            SetValue(_displayTextPropertyKey, _Convert(_valueToDisplayTextConverter));
        }

        private string _Convert(IValueConverter converter) {
            string retVal;
            if (null == converter) {
                retVal = Convert.ToString(Value, CultureInfo.CurrentCulture);
            } else {
                retVal = (string)converter.Convert(
                    Value, typeof(string), null, CultureInfo.CurrentCulture);
            }
            return retVal;
        }
    }
}
