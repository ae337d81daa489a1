/*
 * Loads this user control's layout from its XAML; the code-behind adds no behaviour.
 */
using System.Windows.Controls;

namespace SF_C20
{
    public partial class ControlLogic_SequentialMuting_View : UserControl
    {
        public ControlLogic_SequentialMuting_View()
        {
            InitializeComponent();
        }
    }
}
