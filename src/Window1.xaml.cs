/*
 * Hosts a masked duration editor and a raw text display, both bound to Value on a Foo that serves
 * as DataContext. Loading the window or clicking the first button builds a new Foo, reformats the
 * editor and rebinds both controls. The second button writes 100 into the current Foo, which
 * updates both controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace WpfXamMaskedEditBindingTest {
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window {

        /// <summary>
        /// Replaced on every reload, so the second button always writes to the newest instance.
        /// </summary>
        private Foo _foo;

        public Window1() {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            _Reload();
        }

        /// <summary>
        /// Initialize XamMaskedEditor for duration entry
        /// </summary>
        private void _FormatEditor(Infragistics.Windows.Editors.XamMaskedEditor editor) {
            // Specify a decimal value and match Foo's expectations
            editor.ValueType = typeof(Decimal);
            // Three hour digits and two each for minutes and seconds give the 000:00:00 layout
            // that the converter emits. Keeping zero-padded literals in both the data and the
            // display text passes the full colon-separated string to the converter.
            editor.Mask = "{LOC}999:99:99";
            editor.PadChar = '0';
            editor.DataMode = Infragistics.Windows.Editors.MaskMode.IncludeLiteralsWithPadding;
            editor.DisplayMode = Infragistics.Windows.Editors.MaskMode.IncludeLiteralsWithPadding;
            editor.InsertMode = false;
            editor.ValueToDisplayTextConverter = new XamDurationConverter();
            editor.ValueToTextConverter = new XamDurationConverter();
        }

        private void _Reload() {
            _foo = new Foo();
            _FormatEditor(inpDuration);
            // This is set before the bindings, which name only a path and so resolve against this
            // Foo.
            DataContext = _foo;
            // Set up binding rules
            // Binding for seconds editor
            inpDuration.SetBinding(
                Infragistics.Windows.Editors.ValueEditor.ValueProperty,
                new System.Windows.Data.Binding("Value") 
                    {Mode=System.Windows.Data.BindingMode.TwoWay});
            // one way to display value
            inpRaw.SetBinding(
                TextBlock.TextProperty,
                new System.Windows.Data.Binding("Value")
                    { Mode = System.Windows.Data.BindingMode.OneWay });
        }

        private void Button_Click(object sender, RoutedEventArgs e) {
            _Reload();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e) {
            _foo.Value = 100M;
        }
    }
}
