/*
 * Loads this user control's layout from its XAML; the code-behind adds no behaviour.
 */
using System.Windows.Controls;

namespace SF_C20
{
    public partial class ControlLogic_ParallelMuting_View : UserControl
    {
        public ControlLogic_ParallelMuting_View()
        {
            InitializeComponent();
        }
    }
}
