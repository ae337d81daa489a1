/*
 * Loads this user control's layout from its XAML; the code-behind adds no behaviour.
 */
using System.Windows.Controls;

namespace SF_C20
{
    public partial class Input_Control_NoIcon : UserControl
    {
        public Input_Control_NoIcon()
        {
            InitializeComponent();
        }
    }
}
