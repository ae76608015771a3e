/*
 * Provides a text box that accepts only single-digit typed input and keeps an integer Value and
 * its Text in step in both directions. Typing updates Value whenever the whole text parses as an
 * int, and setting Value rewrites Text in the current culture's format. IsEmpty is recomputed
 * after initialization and after every text change, so templates can react to empty or
 * whitespace-only input. Input handlers are attached in EndInit, so they are active only after
 * initialization completes.
 */
#region

using System.Linq;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

#endregion

namespace AQL_Calculator.Controls
{
    /// <summary>
    /// Header, HeaderStyle and IsEmpty are only stored here; the control's style decides how they
    /// are shown.
    /// </summary>
    public class IntValueTextInput : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value",
            typeof(int), typeof(IntValueTextInput), new PropertyMetadata(0, OnValueChanged));

        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header",
            typeof(string), typeof(IntValueTextInput), new PropertyMetadata(null));

        public static readonly DependencyProperty HeaderStyleProperty = DependencyProperty.Register("HeaderStyle",
            typeof(Style), typeof(IntValueTextInput), new PropertyMetadata(null));

        public static readonly DependencyProperty IsEmptyProperty = DependencyProperty.Register("IsEmpty",
            typeof(bool), typeof(IntValueTextInput), new PropertyMetadata(false));

        static IntValueTextInput()
        {
            // Makes WPF look up this control's default style by this type instead of using the
            // TextBox style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IntValueTextInput),
                new FrameworkPropertyMetadata(typeof(IntValueTextInput)));
        }

        public bool IsEmpty
        {
            get => (bool) GetValue(IsEmptyProperty);

            set => SetValue(IsEmptyProperty, value);
        }

        public Style HeaderStyle
        {
            get => (Style) GetValue(HeaderStyleProperty);

            set => SetValue(HeaderStyleProperty, value);
        }

        public string Header
        {
            get => (string) GetValue(HeaderProperty);

            set => SetValue(HeaderProperty, value);
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Both values are unboxed with a fallback of 0, so a missing value counts as 0.
            var inputValue = (e.NewValue as int?) ?? 0;
            var lastValue = (e.OldValue as int?) ?? 0;

            if (inputValue == lastValue)
            {
                return;
            }

            var self = (IntValueTextInput) d;
            // Text is written afterwards in the current culture, which raises TextChanged and
            // parses back to the same number, so Value does not change again.
            self.SetValue(ValueProperty, inputValue);
            self.SetValue(TextProperty, inputValue.ToString(CultureInfo.CurrentCulture));
        }

        public int Value
        {
            set => SetValue(ValueProperty, value);

            get => (int) GetValue(ValueProperty);
        }

        private static readonly string[] PermittedChars = {"0", "1", "2", "3", "4", "5", "6", "7", "8", "9"};

        public override void EndInit()
        {
            base.EndInit();

            PreviewTextInput += OnPreviewTextInputs;
            TextChanged += OnTextChanged;
            // True for empty or whitespace-only text.
            IsEmpty = Text.Length == 0 || string.IsNullOrWhiteSpace(Text);
        }

        private static void OnPreviewTextInputs(object sender, TextCompositionEventArgs e)
        {
            // Cancels the input unless the composed text is exactly one digit, so a composition
            // such as "12" or "-" is rejected as a whole.
            e.Handled = PermittedChars.All(ch => e.Text != ch);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            // The caret position is saved and restored around the text write so the cursor stays
            // where the user typed.
            var caretIdx = CaretIndex;

            SetValue(TextProperty, Text);

            CaretIndex = caretIdx;

            // Text that fails to parse, such as empty text or "2147483648", leaves Value at its
            // last number. Typing "05" when Value is 0 sets Value to 5, which rewrites Text as
            // "5".
            if (int.TryParse(Text, out var res))
            {
                Value = res;
            }

            IsEmpty = Text.Length == 0 || string.IsNullOrWhiteSpace(Text);
        }
    }
}
