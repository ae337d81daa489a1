// Stand-in for the on-screen numeric keypad library, which can't be had: a popup beside the
// element being edited, whose digit and back-space keys type into it.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ConetUI
{
    public class NumericKeypad
    {
        private readonly Popup popup = new Popup { Placement = PlacementMode.Right, StaysOpen = true };
        private UIElement target;

        public NumericKeypad()
        {
            var keys = new UniformGrid { Columns = 3 };
            foreach (string key in new[] { "7", "8", "9", "4", "5", "6", "1", "2", "3", "0", ".", "BS" })
            {
                var button = new Button { Content = key, Focusable = false };
                button.Click += (s, e) => Type((string)((Button)s).Content);
                keys.Children.Add(button);
            }
            popup.Child = new Border { Child = keys, Background = SystemColors.ControlBrush, BorderBrush = SystemColors.ControlDarkBrush, BorderThickness = new Thickness(1) };
        }

        public double Height { get; set; }

        public double Width { get; set; }

        public void ShowKeypad(UIElement element)
        {
            target = element;
            var border = (Border)popup.Child;
            border.Width = Width;
            border.Height = Height;
            popup.PlacementTarget = element;
            popup.IsOpen = element != null;
        }

        public void LostKeyFocus()
        {
            popup.IsOpen = false;
            target = null;
        }

        private void Type(string key)
        {
            var text = target as TextBox;
            var password = target as PasswordBox;
            string now = text != null ? text.Text : password != null ? password.Password : null;
            if (now == null)
            {
                return;
            }
            now = key == "BS" ? (now.Length > 0 ? now.Substring(0, now.Length - 1) : now) : now + key;
            if (text != null)
            {
                text.Text = now;
                text.CaretIndex = now.Length;
            }
            else
            {
                password.Password = now;
            }
        }
    }
}
