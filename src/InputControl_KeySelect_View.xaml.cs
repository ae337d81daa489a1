/*
 * Loads this user control's layout from its XAML; the code-behind adds no behaviour.
 */
using System.Windows.Controls;

namespace SF_C20
{
    public partial class InputControl_KeySelect_View : UserControl
    {
        public InputControl_KeySelect_View()
        {
            InitializeComponent();
        }
    }
}
