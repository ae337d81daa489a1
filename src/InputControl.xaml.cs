/*
 * A WPF window that offers a set of input control types as clickable elements and records the one
 * the user picks. Each mouse-up handler writes its matching enum value into IUnitControlType and
 * then closes the window, so a caller reads that property once the window has closed.
 */
using System.Windows;
using System.Windows.Input;

namespace SF_C20
{
    public partial class InputControl : Window
    {
        /// <summary>
        /// Only the click handlers set this. If the window is closed any other way, it keeps its
        /// prior value, which is the enum's default unless the caller assigned one.
        /// </summary>
        public InputUnit.ControlTypes IUnitControlType { get; set; }

        public InputControl()
        {
            // This must run first, because the named elements accessed below exist only after the
            // XAML has loaded.
            InitializeComponent();
            // Opacity 0 makes the arrow and line invisible but keeps their layout space, unlike
            // collapsing them.
            this._2NC.Arrow.Opacity = 0;
            this._2NC.Line.Opacity = 0;
            this._1NO_1NC.Arrow.Opacity = 0;
            this._1NO_1NC.Line.Opacity = 0;
        }

        private void _2NC_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The value is stored before Close so that it is already set when a caller waiting on
            // the dialog resumes.
            IUnitControlType = InputUnit.ControlTypes._2NC;
            Close();
        }

        private void _1NO_1NC_MouseUp(object sender, MouseButtonEventArgs e)
        {
            IUnitControlType = InputUnit.ControlTypes._1NO_1NC;
            Close();
        }

        private void PNP_Same_MouseUp(object sender, MouseButtonEventArgs e)
        {
            IUnitControlType = InputUnit.ControlTypes.PNP_Same;
            Close();
        }

        private void Muting_Same_MouseUp(object sender, MouseButtonEventArgs e)
        {
            IUnitControlType = InputUnit.ControlTypes.Muting_Same;
            Close();
        }

        private void Muting_Deff_MouseUp(object sender, MouseButtonEventArgs e)
        {
            IUnitControlType = InputUnit.ControlTypes.Muting_Deff;
            Close();
        }

        private void Override_MouseUp(object sender, MouseButtonEventArgs e)
        {
            IUnitControlType = InputUnit.ControlTypes.Override;
            Close();
        }

        private void KeySelect_MouseUp(object sender, MouseButtonEventArgs e)
        {
            IUnitControlType = InputUnit.ControlTypes.KeySelect;
            Close();
        }

        private void Test_MouseUp(object sender, MouseButtonEventArgs e)
        {
            IUnitControlType = InputUnit.ControlTypes.Test;
            Close();
        }

        private void _1NC_MouseUp(object sender, MouseButtonEventArgs e)
        {
            IUnitControlType = InputUnit.ControlTypes._1NC;
            Close();
        }

        private void PNP_Deff_MouseUp(object sender, MouseButtonEventArgs e)
        {
            IUnitControlType = InputUnit.ControlTypes.PNP_Deff;
            Close();
        }

        private void PNP_One_MouseUp(object sender, MouseButtonEventArgs e)
        {
            IUnitControlType = InputUnit.ControlTypes.PNP_One;
            Close();
        }

        private void NoInput_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // NoInput is an explicit choice, distinct from closing the window without clicking
            // anything.
            IUnitControlType = InputUnit.ControlTypes.NoInput;
            Close();
        }
    }
}
