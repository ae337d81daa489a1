/*
 * Lets the user pick one of seven control types by clicking an element. Each click handler stores
 * its choice in CUnitControlType1 and closes the window, so a caller reads the property once the
 * window has closed. The no-icon element closes the window without storing anything.
 */
using System.Windows;
using System.Windows.Input;

namespace SF_C20
{
    /// <summary>
    /// Logica di interazione per ControlSelect1.xaml
    /// </summary>
    public partial class ControlSelect1 : Window
    {
        /// <summary>
        /// Written only by the click handlers below. A value the caller sets before showing the
        /// window therefore survives a close in which no choice was made.
        /// </summary>
        public ControlUnit.ControlTypes CUnitControlType1 { get; set; }

        public ControlSelect1()
        {
            InitializeComponent();
        }

        private void And_MouseUp(object sender, MouseButtonEventArgs e)
        {
            CUnitControlType1 = ControlUnit.ControlTypes.AND;
            this.Close();
        }

        private void BothHands_MouseUp(object sender, MouseButtonEventArgs e)
        {
            CUnitControlType1 = ControlUnit.ControlTypes.BothHands;
            this.Close();
        }
        private void Or_MouseUp(object sender, MouseButtonEventArgs e)
        {
            CUnitControlType1 = ControlUnit.ControlTypes.OR;
            this.Close();
        }
        private void ParallelMuting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            CUnitControlType1 = ControlUnit.ControlTypes.ParallelMuting;
            this.Close();
        }
        private void SequentialMuting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            CUnitControlType1 = ControlUnit.ControlTypes.SequentialMuting;
            this.Close();
        }
        private void InputSelect_MouseUp(object sender, MouseButtonEventArgs e)
        {
            CUnitControlType1 = ControlUnit.ControlTypes.InputSelect;
            this.Close();
        }

        private void None_MouseUp(object sender, MouseButtonEventArgs e)
        {
            CUnitControlType1 = ControlUnit.ControlTypes.NoControl;
            this.Close();
        }

        /// <summary>
        /// Closes without assigning, so the result is the property's previous value rather than
        /// NoControl.
        /// </summary>
        private void NoIcon_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }
    }
}
