/*
 * Loads this user control's layout from its XAML; the code-behind adds no behaviour.
 */
using System.Windows.Controls;

namespace SF_C20
{
    public partial class ControlLogic_None_View : UserControl
    {
        public ControlLogic_None_View()
        {
            InitializeComponent();
        }
    }
}
