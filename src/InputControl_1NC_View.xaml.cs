/*
 * Loads this user control's layout from its XAML; the code-behind adds no behaviour.
 */
using System.Windows.Controls;

namespace SF_C20
{
    public partial class InputControl_1NC_View : UserControl
    {
        public InputControl_1NC_View()
        {
            InitializeComponent();
        }
    }
}
