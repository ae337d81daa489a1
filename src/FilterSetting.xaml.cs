/*
 * Edits on-to-off and off-to-on filter values for four inputs. Each input has two decimal fields
 * per direction. The caller sets Input and BlockNo before the window loads. On load, SetValue
 * copies each InputUnit's filter arrays into the fields and enables one or both pairs according to
 * the unit's control type, then focus moves to the chosen block. The OK button writes all sixteen
 * field values back into the same InputUnit entries and closes the window. One shared
 * NumericKeypad opens on touch and is told when a field loses keyboard focus.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

using Conet;
using ConetUI;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;


namespace SF_C20
{
    /// <summary>
    /// FilterSetting.xaml の相互作用ロジック
    /// </summary>
    public partial class FilterSetting : Window
    {
        /// <summary>
        /// One keypad instance serves every field, so its size set on load applies to all of them.
        /// </summary>
        private NumericKeypad kp = new NumericKeypad();// オンスクリーンキーボード

        public FilterSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before the Loaded event, which reads Input.Length. The OK handler also
        /// indexes entries 0 to 3 and elements 0 and 1 of each filter array.
        /// </summary>
        public InputUnit[] Input
        {
            get;
            set;
        }

        /// <summary>
        /// Selects which block gets initial focus: 0 to 3 map to onOff_In1, In3, In5 and In7. Any
        /// other value leaves focus unchanged.
        /// </summary>
        public int BlockNo
        {
            get;
            set;
        }


//-----------イベント-----------------
// 起動時
        private void Window_Loaded_(object sender, RoutedEventArgs e)
        {
            // 初期の設定
            for (int no = 0; no < Input.Length; no++)
            {
                // With no input, both field pairs of this unit are shown but disabled.
                if (Input[no].Control == InputUnit.ControlTypes.NoInput)
                {
                    SetValue(no, false, false);
                }
                else if (Input[no].Control == InputUnit.ControlTypes._1NC ||
                            Input[no].Control == InputUnit.ControlTypes.Test ||
                            Input[no].Control == InputUnit.ControlTypes.PNP_One)
                {
                    // These single-contact types use only the first pair, so the second pair is
                    // disabled.
                    SetValue(no, true, false);
                }
                else
                {
                    // Every other control type enables both pairs.
                    SetValue(no, true, true);
                }
            }

            switch (BlockNo)
            {
                case 0:
                    onOff_In1.Focus();
                    break;
                case 1:
                    onOff_In3.Focus();
                    break;
                case 2:
                    onOff_In5.Focus();
                    break;
                case 3:
                    onOff_In7.Focus();
                    break;
            }

            // スクリーンキーパッドを開くと大きさが変るので、書き換える
            kp.Height = 240;
            // Resets the keypad to 240 by 240, because opening it changes its size.
            kp.Width = 240;

        }
// 閉じる
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // Disabled fields still hold the values loaded by SetValue, so their entries are
            // written back unchanged.
            Input[0].FilterData_ONOFF[0] = onOff_In1.Value.Value;
            Input[0].FilterData_ONOFF[1] = onOff_In2.Value.Value;

            Input[1].FilterData_ONOFF[0] = onOff_In3.Value.Value;
            Input[1].FilterData_ONOFF[1] = onOff_In4.Value.Value;

            Input[2].FilterData_ONOFF[0] = onOff_In5.Value.Value;
            Input[2].FilterData_ONOFF[1] = onOff_In6.Value.Value;

            Input[3].FilterData_ONOFF[0] = onOff_In7.Value.Value;
            Input[3].FilterData_ONOFF[1] = onOff_In8.Value.Value;

            Input[0].FilterData_OFFON[0] = offOn_In1.Value.Value;
            Input[0].FilterData_OFFON[1] = offOn_In2.Value.Value;

            Input[1].FilterData_OFFON[0] = offOn_In3.Value.Value;
            Input[1].FilterData_OFFON[1] = offOn_In4.Value.Value;

            Input[2].FilterData_OFFON[0] = offOn_In5.Value.Value;
            Input[2].FilterData_OFFON[1] = offOn_In6.Value.Value;

            Input[3].FilterData_OFFON[0] = offOn_In7.Value.Value;
            Input[3].FilterData_OFFON[1] = offOn_In8.Value.Value;
            this.Close();
        }


// オンスクリーンキーボード 関連

        /// <summary>
        /// TextBoxのLostFocus時に呼ばれる
        /// 値が空の場合は0にする
        /// </summary>
        private void In_LostFocus(object sender, RoutedEventArgs e)
        {
            // Applies to any DecimalUpDown wired to this handler. An emptied field becomes 0, so
            // its Value is not null when OK reads it.
            DecimalUpDown tb = sender as DecimalUpDown;
            if (tb.Value == null)
            {
                tb.Value = 0;
            }
        }

        private void keypad_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 入力中にフォーカスを外れた場合に鍵盤を閉じる（親ウィンドウがクリックされた場合等）
        /// </summary>
        private void keypad_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Lets the keypad close when focus moves elsewhere, for example when the parent window
            // is clicked.
            kp.LostKeyFocus();
        }

        /// <summary>
        /// オンスクリーンキーパッドを呼び出す
        /// </summary>
        private void keypad_TouchUp(object sender, TouchEventArgs e)
        {
            // Opens the keypad for the touched element.
            kp.ShowKeypad((UIElement)sender);
        }


// サブファンクション
        private void SetValue(int no, bool button1,bool button2)
        {
            // Unit index no selects a block of four fields: element 0 of each filter array goes to
            // the first field pair and element 1 to the second. For example, no = 2 fills
            // onOff_In5/offOn_In5 from element 0 and onOff_In6/offOn_In6 from element 1.
            switch (no)
            {
                case 0:
                    onOff_In1.Value = Input[no].FilterData_ONOFF[0];
                    onOff_In1.IsEnabled = button1;

                    offOn_In1.Value = Input[no].FilterData_OFFON[0];
                    offOn_In1.IsEnabled = button1;

                    onOff_In2.Value = Input[no].FilterData_ONOFF[1];
                    onOff_In2.IsEnabled = button2;

                    offOn_In2.Value = Input[no].FilterData_OFFON[1];
                    offOn_In2.IsEnabled = button2;

                    break;

                case 1:
                    onOff_In3.Value = Input[no].FilterData_ONOFF[0];
                    onOff_In3.IsEnabled = button1;

                    offOn_In3.Value = Input[no].FilterData_OFFON[0];
                    offOn_In3.IsEnabled = button1;

                    onOff_In4.Value = Input[no].FilterData_ONOFF[1];
                    onOff_In4.IsEnabled = button2;

                    offOn_In4.Value = Input[no].FilterData_OFFON[1];
                    offOn_In4.IsEnabled = button2;

                    break;

                case 2:
                    onOff_In5.Value = Input[no].FilterData_ONOFF[0];
                    onOff_In5.IsEnabled = button1;

                    offOn_In5.Value = Input[no].FilterData_OFFON[0];
                    offOn_In5.IsEnabled = button1;

                    onOff_In6.Value = Input[no].FilterData_ONOFF[1];
                    onOff_In6.IsEnabled = button2;

                    offOn_In6.Value = Input[no].FilterData_OFFON[1];
                    offOn_In6.IsEnabled = button2;

                    break;

                case 3:
                    onOff_In7.Value = Input[no].FilterData_ONOFF[0];
                    onOff_In7.IsEnabled = button1;

                    offOn_In7.Value = Input[no].FilterData_OFFON[0];
                    offOn_In7.IsEnabled = button1;

                    onOff_In8.Value = Input[no].FilterData_ONOFF[1];
                    onOff_In8.IsEnabled = button2;

                    offOn_In8.Value = Input[no].FilterData_OFFON[1];
                    offOn_In8.IsEnabled = button2;

                    break;

                // Indexes above 3 have no fields, so those units are neither shown nor enabled.
                default:
                    break;
            }
        }

    }
}
