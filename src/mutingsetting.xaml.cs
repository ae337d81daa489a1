/*
 * Dialog that edits four muting parameters: an input condition and three time values. The caller
 * sets the four properties before showing it. Window_Loaded copies them into a combo box and three
 * LongUpDown fields, and the OK button copies them back and closes. Closing any other way leaves
 * the properties as they were passed in. If a time field is left empty, its lost-focus handler
 * refills it with a fixed value, and touch input on a field opens a shared numeric keypad.
 */
using ConetUI;
using System.Windows;
using System.Windows.Input;

namespace SF_C20
{
    /// <summary>
    /// ミューティングウインドウ
    /// </summary>
    public partial class MutingSetting : Window
    {
        /// <summary>
        /// One keypad instance is shared by every field that opens it.
        /// </summary>
        private NumericKeypad kp = new NumericKeypad();

        public MutingSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// センサー間最大許容時間差
        /// </summary>
        public long MutingSensorMaxTimeDiff { get; set; }
        /// <summary>
        /// ミューティング最大有効時間
        /// </summary>
        public long MutingMaxValidTime { get; set; }
        /// <summary>
        /// オーバーライド有効時間
        /// </summary>
        public long OverrideMaxValidTime { get; set; }
        /// <summary>
        /// 入力条件
        /// </summary>
        public int MutingInputCondition { get; set; }

        /// <summary>
        /// リソース管理などのwindowの初期化が完了した後に発生するevent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The stored condition is used directly as the combo box index, so condition values
            // map one-to-one to the order of the combo box entries.
            inputCondition.SelectedIndex = MutingInputCondition;
            maxTimeDiff.Value = MutingSensorMaxTimeDiff;
            maxValidTime.Value = MutingMaxValidTime;
            overrideMaxValidTime.Value = OverrideMaxValidTime;

            // Appends the seconds unit to the label text defined in the window markup.
            Label_2.Content = Label_2.Content + Properties.Resources.COMMON_Second;
            Label_3.Content = Label_3.Content + Properties.Resources.COMMON_Second;
            Label_4.Content = Label_4.Content + Properties.Resources.COMMON_Second;

            // The keypad is sized when the window loads.
            kp.Height = 240;
            kp.Width = 240;
        }

        /// <summary>
        /// OKボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            MutingInputCondition = inputCondition.SelectedIndex;
            // Each field's Value is a nullable long, and reading .Value needs a number to be
            // present; the lost-focus handlers below put one back when a field is left empty.
            MutingSensorMaxTimeDiff = maxTimeDiff.Value.Value;
            MutingMaxValidTime = maxValidTime.Value.Value;
            OverrideMaxValidTime = overrideMaxValidTime.Value.Value;

            // Closes without setting DialogResult, so the caller sees the new values only through
            // the properties.
            Close();
        }

        /// <summary>
        /// キーパッドのキーボードの入力とタッチ入力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void keypad_PreviewKeyDown(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// 表示したキーパッドにフォーカスが移ったとき、セットしたテキストボックスを閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void keypad_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Hands the focus change to the keypad.
            kp.LostKeyFocus();
        }
        /// <summary>
        /// キーパッドの表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void keypad_TouchUp(object sender, TouchEventArgs e)
        {
            // The touched control becomes the keypad's input target; a sender that is not a
            // UIElement is passed as null.
            kp.ShowKeypad(sender as UIElement);
        }

        /// <summary>
        /// センサー間最大許容時間差のロストフォーカスイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MaxTimeDiff_LostFocus(object sender, RoutedEventArgs e)
        {
            // Only LongUpDown senders are handled; any other sender is ignored.
            Xceed.Wpf.Toolkit.LongUpDown buf = sender as Xceed.Wpf.Toolkit.LongUpDown;
            if (buf != null)
            {
                if(!buf.Value.HasValue)
                {
                    // An emptied field gets this value back instead of staying null.
                    buf.Value = 288000;
                }
            }
        }

        /// <summary>
        /// ミューティング最大有効時間のロストフォーカスイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MaxValidTime_LostFocus(object sender, RoutedEventArgs e)
        {
            Xceed.Wpf.Toolkit.LongUpDown buf = sender as Xceed.Wpf.Toolkit.LongUpDown;
            if (buf != null)
            {
                if (!buf.Value.HasValue)
                {
                    // An emptied field gets this value back instead of staying null.
                    buf.Value = 5940;
                }
            }
        }

        /// <summary>
        /// オーバーライド有効時間のロストフォーカスイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OverrideMaxValidTime_LostFocus(object sender, RoutedEventArgs e)
        {
            Xceed.Wpf.Toolkit.LongUpDown buf = sender as Xceed.Wpf.Toolkit.LongUpDown;
            if (buf != null)
            {
                if (!buf.Value.HasValue)
                {
                    // An emptied field gets this value back instead of staying null.
                    buf.Value = 60;
                }
            }
        }
    }
}
