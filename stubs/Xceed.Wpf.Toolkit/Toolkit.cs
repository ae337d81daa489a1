// Stand-in for the Xceed WPF toolkit (BusyIndicator and the numeric up-down boxes), which no
// registry here serves. Only the members that the configurator's XAML and code use.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using Xceed.Wpf.Toolkit.Primitives;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    /// <summary>Shows its content; while IsBusy, a note lies over it and the content takes no input.</summary>
    public class BusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(
            "IsBusy", typeof(bool), typeof(BusyIndicator), new PropertyMetadata(false));

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }

        /// <summary>
        /// In this stub the note appears as soon as IsBusy turns true, unlike Xceed's
        /// BusyIndicator, which first waits DisplayAfter (0.1 s by default).
        /// </summary>
        public BusyIndicator()
        {
            var grid = new FrameworkElementFactory(typeof(Grid));
            var content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetBinding(UIElement.IsEnabledProperty, new System.Windows.Data.Binding("IsBusy")
            {
                RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent,
                Converter = new NotConverter()
            });
            grid.AppendChild(content);
            var note = new FrameworkElementFactory(typeof(Border));
            note.SetValue(Border.BackgroundProperty, new SolidColorBrush(Color.FromArgb(0x80, 0xFF, 0xFF, 0xFF)));
            note.SetBinding(UIElement.VisibilityProperty, new System.Windows.Data.Binding("IsBusy")
            {
                RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent,
                Converter = new BooleanToVisibilityConverter()
            });
            var text = new FrameworkElementFactory(typeof(TextBlock));
            // The text is fixed in this stub; Xceed shows its settable BusyContent, whose default
            // is this same text.
            text.SetValue(TextBlock.TextProperty, "Please wait...");
            text.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            text.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            note.AppendChild(text);
            grid.AppendChild(note);
            Template = new ControlTemplate(typeof(BusyIndicator)) { VisualTree = grid };
        }

        private class NotConverter : System.Windows.Data.IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture) { return !(bool)value; }
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { return !(bool)value; }
        }
    }

    public class LongUpDown : UpDownBase<long> { }

    public class DecimalUpDown : UpDownBase<decimal> { }

    public class DoubleUpDown : UpDownBase<double> { }
}

namespace Xceed.Wpf.Toolkit.Primitives
{
    /// <summary>
    /// A text box holding a nullable number: the user types it, or steps it by Increment with the
    /// Up and Down keys or the mouse wheel. An empty box is a null Value.
    /// </summary>
    public class UpDownBase<T> : TextBox where T : struct, IFormattable
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(T?), typeof(UpDownBase<T>),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        private bool syncing;

        public T? Value
        {
            get { return (T?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// FormatString, Minimum and Increment are plain properties here and cannot take a binding,
        /// unlike Xceed, where they are dependency properties.
        /// </summary>
        public string FormatString { get; set; }

        public T? Minimum { get; set; }

        public decimal Increment { get; set; } = 1;

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (UpDownBase<T>)d;
            if (box.syncing)
            {
                return;
            }
            box.syncing = true;
            box.Text = box.Value.HasValue ? box.Value.Value.ToString(box.FormatString, CultureInfo.CurrentCulture) : "";
            box.syncing = false;
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (syncing)
            {
                return;
            }
            decimal number;
            syncing = true;
            if (Text.Trim().Length == 0)
            {
                Value = null;
            }
            else if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
            {
                Value = Clamp(number);
            }
            syncing = false;
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            OnValueChanged(this, new DependencyPropertyChangedEventArgs());
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Stepping comes only from keys and the wheel; this stub draws no spinner buttons, unlike
        /// Xceed's up-down controls.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (!e.Handled && !IsReadOnly && (e.Key == Key.Up || e.Key == Key.Down))
            {
                Step(e.Key == Key.Up ? Increment : -Increment);
                e.Handled = true;
            }
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!IsReadOnly && IsKeyboardFocusWithin)
            {
                Step(e.Delta > 0 ? Increment : -Increment);
                e.Handled = true;
            }
        }

        private void Step(decimal delta)
        {
            decimal now = Value.HasValue ? Convert.ToDecimal(Value.Value, CultureInfo.InvariantCulture) : 0;
            Value = Clamp(now + delta);
        }

        /// <summary>
        /// Only a lower bound applies: this stub has no Maximum, unlike Xceed, whose controls also
        /// cap the value at Maximum.
        /// </summary>
        private T Clamp(decimal number)
        {
            if (Minimum.HasValue && number < Convert.ToDecimal(Minimum.Value, CultureInfo.InvariantCulture))
            {
                number = Convert.ToDecimal(Minimum.Value, CultureInfo.InvariantCulture);
            }
            return (T)Convert.ChangeType(number, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
