/*
 * A dialog for editing muting and override timing settings. The caller sets the five public
 * properties before showing it, Window_Loaded copies them into the input controls, and
 * okButton_Click copies the controls back and closes the window. Only okButton_Click writes to the
 * properties, so closing the window any other way leaves the caller's values unchanged. The
 * LostFocus handlers put a fixed value back into any numeric box left empty, which is what lets
 * okButton_Click read Value.Value. One numeric keypad is shown on touch and hidden when keyboard
 * focus leaves.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SF_C20
{
    /// <summary>
    /// MutingParallelSetting.xaml の相互作用ロジック
    /// </summary>
    public partial class MutingParallelSetting : Window
    {
        /// <summary>
        /// One keypad per window, sized in Window_Loaded and shared by every input that raises the
        /// touch and focus events below.
        /// </summary>
        private ConetUI.NumericKeypad kp = new ConetUI.NumericKeypad();

        public MutingParallelSetting()
        {
            this.InitializeComponent();
        }

        public long MutingSensorMaxTimeDiff { get; set; }

        public long MutingMaxValidTime { get; set; }

        public long OverrideMaxValidTime { get; set; }

        public int MutingInputCondition { get; set; }

        public decimal MutingExitTime { get; set; }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // SelectedIndex takes the integer directly, so MutingInputCondition must be a valid
            // item index (1 selects the second item); okButton_Click maps it back the same way.
            this.inputCondition.SelectedIndex = this.MutingInputCondition;
            this.maxTimeDiff.Value = this.MutingSensorMaxTimeDiff;
            this.maxValidTime.Value = this.MutingMaxValidTime;
            this.overrideMaxValidTime.Value = this.OverrideMaxValidTime;
            this.exitTime.Value = this.MutingExitTime;

            // Appends the COMMON_Second resource text to each label's designed text; Label_7 is
            // changed through Text rather than Content.
            this.Label_2.Content += Properties.Resources.COMMON_Second;
            this.Label_3.Content += Properties.Resources.COMMON_Second;
            this.Label_4.Content += Properties.Resources.COMMON_Second;
            this.Label_7.Text += Properties.Resources.COMMON_Second;

            kp.Height = 240.0;
            kp.Width = 240.0;
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            this.MutingInputCondition = this.inputCondition.SelectedIndex;
            // Value is nullable, so .Value.Value throws InvalidOperationException on an empty box;
            // the LostFocus handlers below refill empty boxes to prevent that.
            this.MutingSensorMaxTimeDiff = this.maxTimeDiff.Value.Value;
            this.MutingMaxValidTime = this.maxValidTime.Value.Value;
            this.OverrideMaxValidTime = this.overrideMaxValidTime.Value.Value;
            this.MutingExitTime = this.exitTime.Value.Value;
            // The properties are updated before Close so the caller can read them after the window
            // has closed.
            this.Close();
        }

        /// <summary>
        /// キーボード選択状態でキーダウンすると発生
        /// マウスによるキーは反応しない
        /// </summary>
        private void keypad_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        /// <summary>
        /// キーボードのフォーカスはずれ時
        /// </summary>
        private void keypad_LostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            // Hands hiding over to the keypad when an input loses keyboard focus.
            kp.LostKeyFocus();

        }

        /// <summary>
        /// マウスで触れた、タッチした時
        /// </summary>
        private void keypad_TouchUp(object sender, System.Windows.Input.TouchEventArgs e)
        {
            //キーボードの表示・非表示判断
            kp.ShowKeypad(sender as System.Windows.UIElement);

        }

        private void MaxTimeDiff_LostFocus(object sender, RoutedEventArgs e)
        {
            // as yields null for any other control type, and then nothing changes.
            var ctl = sender as Xceed.Wpf.Toolkit.LongUpDown;
            if (ctl != null)
            {
                if (ctl.Value.HasValue == false)
                {
                    // An emptied box gets 3 back, so clearing the text and moving away shows 3
                    // again; a box that still holds a value is left alone.
                    ctl.Value = 3;
                }
            }
        }

        private void MaxValidTime_LostFocus(object sender, RoutedEventArgs e)
        {
            var ctl = sender as Xceed.Wpf.Toolkit.LongUpDown;
            if (ctl != null)
            {
                if (ctl.Value.HasValue == false)
                {
                    // Same rule as MaxTimeDiff_LostFocus, with 5940 as the refill value.
                    ctl.Value = 5940;
                }
            }
        }

        private void ExitTime_LostFocus(object sender, RoutedEventArgs e)
        {
            // Uses DecimalUpDown rather than LongUpDown to match the decimal MutingExitTime; an
            // empty box becomes 0.
            var ctl = sender as Xceed.Wpf.Toolkit.DecimalUpDown;
            if (ctl != null)
            {
                if (ctl.Value.HasValue == false)
                {
                    ctl.Value = 0;
                }
            }
        }

        private void OverrideMaxValidTime_LostFocus(object sender, RoutedEventArgs e)
        {
            var ctl = sender as Xceed.Wpf.Toolkit.LongUpDown;
            if (ctl != null)
            {
                if (ctl.Value.HasValue == false)
                {
                    // Same refill rule for the override box, using 60.
                    ctl.Value = 60;
                }
            }
        }
    }
}
