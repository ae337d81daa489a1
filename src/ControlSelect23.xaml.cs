/*
 * Offers a narrower pick of AND, OR or no control. Each handler stores the choice in
 * CUnitControlType23 and closes the window for the caller to read.
 */
using System.Windows;
using System.Windows.Input;

namespace SF_C20
{
    /// <summary>
    /// Logica di interazione per ControlSelect23.xaml
    /// </summary>
    public partial class ControlSelect23 : Window
    {
        /// <summary>
        /// Closing the window other than through these handlers leaves this property at its prior
        /// value.
        /// </summary>
        public ControlUnit.ControlTypes CUnitControlType23 { get; set; }

        public ControlSelect23()
        {
            InitializeComponent();
        }

        private void And_MouseUp(object sender, MouseButtonEventArgs e)
        {
            CUnitControlType23 = ControlUnit.ControlTypes.AND;
            this.Close();
        }
        private void Or_MouseUp(object sender, MouseButtonEventArgs e)
        {
            CUnitControlType23 = ControlUnit.ControlTypes.OR;
            this.Close();
        }
        private void None_MouseUp(object sender, MouseButtonEventArgs e)
        {
            CUnitControlType23 = ControlUnit.ControlTypes.NoControl;
            this.Close();
        }

    }
}
