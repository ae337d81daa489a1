/*
 * Gives the user logic viewer its hover feedback on terminal paths, its highlighting of the
 * operation/edit mode buttons, its interlock input toggles and its numeric keypad and blank-field
 * handling. Hover handlers repaint one terminal path with its region's base or highlight brush as
 * the pointer enters or leaves. The mode buttons and interlock toggles read the shared
 * SimlationMode flag, and the toggles also read and write ResetUnit entries in editLogic. The
 * keypad object kp is shown on touch-up and told about focus loss, while AddLostKeyboardFocus
 * wires the time and delay fields so that a cleared field gets a default value when focus leaves
 * it.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Xceed.Wpf.Toolkit;
using Xceed.Wpf.Toolkit.Primitives;
using ConetUI;
using Conet;

namespace SF_C20
{
    /// <summary>
    /// UserLogicViewer.xaml の相互作用ロジック
    /// </summary>
    public partial class UserLogicViewer : UserControl
    {
        #region 

        /// <summary>
        /// Hover pairs for the C and D terminal paths. Each Leave handler restores the region's
        /// base brush (cColor or dColor), and each Enter handler applies the matching highlight
        /// brush, so a path returns to its resting colour as soon as the pointer leaves it.
        /// </summary>
        void output2_InC_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output2_InC, this.cColor);
        }

        void output2_InC_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output2_InC, this.cHighlightColor);
        }

        void control1_InD_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ChangeColor(control1_InD, this.dColor);
        }

        void control1_InD_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ChangeColor(control1_InD, this.dHighlightColor);
        }

        void control2_InD_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ChangeColor(control2_InD, this.dColor);
        }

        void control2_InD_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ChangeColor(control2_InD, this.dHighlightColor);
        }

        void control3_InD_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ChangeColor(control3_InD, this.dColor);
        }

        void control3_InD_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ChangeColor(control3_InD, this.dHighlightColor);
        }

        void output1_InD_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output1_InD, this.dColor);
        }

        void output1_InD_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output1_InD, this.dHighlightColor);
        }

        void output2_InD_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output2_InD, this.dColor);
        }

        void output2_InD_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output2_InD, this.dHighlightColor);
        }

        #region E

        /// <summary>
        /// E-region hover pairs use eColor and eHighlightColor and cover control2, control3 and the
        /// two outputs.
        /// </summary>
        void control2_InE_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ChangeColor(control2_InE, this.eColor);
        }

        void control2_InE_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ChangeColor(control2_InE, this.eHighlightColor);
        }

        void control3_InE_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ChangeColor(control3_InE, this.eColor);
        }

        void control3_InE_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ChangeColor(control3_InE, this.eHighlightColor);
        }

        void output1_InE_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output1_InE, this.eColor);
        }

        void output1_InE_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output1_InE, this.eHighlightColor);
        }

        void output2_InE_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output2_InE, this.eColor);
        }

        void output2_InE_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output2_InE, this.eHighlightColor);
        }
        #endregion

        #region F

        /// <summary>
        /// F-region hover pairs use fColor and fHighlightColor and cover control3 and the two
        /// outputs.
        /// </summary>
        void control3_InF_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ChangeColor(control3_InF, this.fColor);
        }

        void control3_InF_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ChangeColor(control3_InF, this.fHighlightColor);
        }
        void output1_InF_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output1_InF, this.fColor);
        }

        void output1_InF_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output1_InF, this.fHighlightColor);
        }

        void output2_InF_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output2_InF, this.fColor);
        }

        void output2_InF_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output2_InF, this.fHighlightColor);
        }
        #endregion

        #region G

        /// <summary>
        /// G-region hover pairs use gColor and gHighlightColor and cover only the two outputs.
        /// </summary>
        void output1_InG_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output1_InG, this.gColor);
        }

        void output1_InG_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output1_InG, this.gHighlightColor);
        }

        void output2_InG_MouseLeave(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output2_InG, this.gColor);
        }

        void output2_InG_MouseEnter(object sender, MouseEventArgs e)
        {
            this.ChangeColor(output2_InG, this.gHighlightColor);
        }

        #endregion


        #endregion

        #region デザインの関数

        /// <summary>
        /// 操作モードと編集モード切り替えの色を操作する
        /// </summary>
        /// <param name="path"></param>
        /// <param name="onColor"></param>
        /// <param name="offColor"></param>
        private void ChangeColor(Path path, SolidColorBrush onColor, SolidColorBrush offColor)
        {
            // The first brush is used in edit mode (SimlationMode false) and the second in
            // operation mode, so callers must pass the brushes in the order edit, then operation.
            if (!SimlationMode)
            {
                path.Fill = onColor;
            }
            else
            {
                path.Fill = offColor;
            }
        }

        /// <summary>
        /// 軸停止、始動条件入力の色を変えるの色を操作する
        /// </summary>
        /// <param name="rec"></param>
        /// <param name="color"></param>
        /// <param name="txt"></param>
        /// <param name="foreColor"></param>
        private void ChangeRecColor(Rectangle rec, SolidColorBrush color, TextBlock txt, SolidColorBrush foreColor)
        {
            // Fills the rectangle and recolours its caption in the same call, so a toggle's
            // background and text change together.
            rec.Fill = color;
            txt.Foreground = foreColor;
        }
        #endregion

        /// <summary>
        /// 操作モードから編集モードへの移行ボタンから
        /// マウスが離れた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditModeButton_MouseLeave(object sender, MouseEventArgs e)
        {
            // Acts only in operation mode, where ChangeColor picks its third argument. Leaving the
            // button therefore restores modeChangeOffButtonColor, and the first brush is not used
            // on this path.
            if (this.SimlationMode)
            {
                this.ChangeColor(this.EditModeButton, this.modeChangeOnButtonColor, this.modeChangeOffButtonColor);
            }
        }

        /// <summary>
        /// 操作モードから編集モードへの移行ボタンの上にあるマウスが入った時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditModeButton_MouseEnter(object sender, MouseEventArgs e)
        {
            // As with the leave handler, with SimlationMode true the button shows
            // modeChangeOffButtonHighlightColor while the pointer is over it.
            if (this.SimlationMode)
            {
                this.ChangeColor(this.EditModeButton, this.modeChangeOnButtonHighlightColor, this.modeChangeOffButtonHighlightColor);
            }
        }

        /// <summary>
        /// 編集モードから操作モードへの移行ボタンから
        /// マウスが離れた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SimlationModeButton_MouseLeave(object sender, MouseEventArgs e)
        {
            // Acts only in edit mode, where ChangeColor picks its second argument. That is why the
            // brushes are passed in the opposite order to the edit-mode button: here too the
            // button rests at modeChangeOffButtonColor.
            if (!SimlationMode)
            {
                this.ChangeColor(this.SimlationModeButton, this.modeChangeOffButtonColor, this.modeChangeOnButtonColor);
            }
        }

        /// <summary>
        /// 編集モードから操作モードへの移行ボタンの上にあるマウスが入った時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SimlationModeButton_MouseEnter(object sender, MouseEventArgs e)
        {
            // With SimlationMode false this fills modeChangeOffButtonHighlightColor. Whichever
            // mode button can currently be clicked gets the same highlight.
            if (!SimlationMode)
            {
                this.ChangeColor(this.SimlationModeButton, this.modeChangeOffButtonHighlightColor, this.modeChangeOnButtonHighlightColor);
            }
        }

        /// <summary>
        /// 連動停止入力 1 の所をクリックした時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InterLock1Button_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (SimlationMode)
            {
                // The toggle runs only in operation mode, when interlock 1 is AllReset_Manual and
                // reset unit 0 is not already selected. Clicking an input that is already active
                // therefore does nothing.
                if (editLogic.Interlock1 == UserLogic.InterLocks1.AllReset_Manual && !editLogic.ResetUnit[0].Select)
                {
                    // Interlock 1 is drawn as active with the on brushes, and its terminal
                    // input_Inter1_2 gets the operation-mode off colour. Interlock 2 is drawn
                    // inactive and its terminal gets the edit-mode colour, so only one of the pair
                    // looks selected.
                    this.ChangeRecColor(this.InterLock1Button, this.modeChangeOnButtonColor, this.InterLock1Title, this.modeChangeOnForeColor);
                    this.input_Inter1_2.Fill = this.simlationOffTerminalColor;
                    this.ChangeRecColor(this.InterLock2Button, this.simlationOffTerminalColor, this.InterLock2Title, this.modeChangeOffForeColor);
                    this.input_Inter2_2.Fill = this.editModeTerminalColor;

                    // Slot 0 is replaced with a new ResetUnit rather than edited in place. Slot
                    // 1's Select flag is cleared to keep the two inputs exclusive, which lets a
                    // later click on input 2 pass its own guard while interlock 1 is still
                    // AllReset_Manual.
                    editLogic.ResetUnit[0] = new ResetUnit();
                    editLogic.ResetUnit[1].Select = false;
                }
            }
        }

        /// <summary>
        /// 連動入力2　のところをクリックした時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InterLock2Button_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (SimlationMode)
            {
                // Mirrors the interlock 1 handler with the indices and controls swapped. It acts
                // only in operation mode, only when interlock 1 is AllReset_Manual, and only when
                // slot 1 is not already selected.
                if (editLogic.Interlock1 == UserLogic.InterLocks1.AllReset_Manual && !editLogic.ResetUnit[1].Select)
                {
                    this.ChangeRecColor(this.InterLock2Button, this.modeChangeOnButtonColor, this.InterLock2Title, this.modeChangeOnForeColor);
                    this.input_Inter2_2.Fill = this.simlationOffTerminalColor;
                    this.ChangeRecColor(this.InterLock1Button, this.simlationOffTerminalColor, this.InterLock1Title, this.modeChangeOffForeColor);
                    this.input_Inter1_2.Fill = this.editModeTerminalColor;
                    // Replaces slot 1 and clears slot 0's Select, which lets the interlock 1
                    // handler pass its guard again.
                    editLogic.ResetUnit[1] = new ResetUnit();
                    editLogic.ResetUnit[0].Select = false;
                }
            }
        }

        private void keypad_PreviewKeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// 数値入力テンキーが表示されている時、ロストキーフォーカスの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void keypad_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Passes the focus loss on to kp through LostKeyFocus; what the keypad then does is
            // decided there.
            this.kp.LostKeyFocus();
        }

        /// <summary>
        /// 各入力エリアを押されたときに出てくる数値入力に関するタッチアップ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void keypad_TouchUp(object sender, TouchEventArgs e)
        {
            // The touched element itself is passed to kp.ShowKeypad, so one handler can serve
            // every input area and the keypad is tied to whichever field was touched.
            this.kp.ShowKeypad((UIElement)sender);
        }

        /// <summary>
        /// 全入力エリアにLostFocusを代入する
        /// </summary>
        private void AddLostKeyboardFocus()
        {
            //入力時間
            this.input_time1.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.InputTime_LostKeyFocus);
            // The four start-condition time fields share InputTime_LostKeyFocus. Each += adds
            // another subscription, so a second call to this method would attach the handlers
            // twice; that changes no result, because they only fill an empty value.
            this.input_time2.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.InputTime_LostKeyFocus);
            this.input_time3.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.InputTime_LostKeyFocus);
            this.input_time4.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.InputTime_LostKeyFocus);

            //出力オフディレー,出力オンディレー
            this.output_OffDelay1.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.OutputDelay_LostKeyFocus);
            // The four delay fields share OutputDelay_LostKeyFocus, whose default differs from the
            // time fields.
            this.output_OnDelay1.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.OutputDelay_LostKeyFocus);
            this.output_OffDelay2.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.OutputDelay_LostKeyFocus);
            this.output_OnDelay2.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.OutputDelay_LostKeyFocus);
        }

        /// <summary>
        /// 始動条件入力エリアにLostFocusが当たったときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputTime_LostKeyFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // If the sender is not a DoubleUpDown, up is null and the handler does nothing.
            DoubleUpDown up = sender as DoubleUpDown;

            if (up != null)
            {
                if (!up.Value.HasValue)
                {
                    // A start-condition time left blank becomes 1 when focus leaves. For example,
                    // clearing input_time2 and tapping elsewhere shows 1. Any entered value,
                    // including 0, is kept.
                    up.Value = 1;
                }
            }
        }

        /// <summary>
        /// 出力オフディレー,出力オンディレーにLostFocusが当たったときの
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OutputDelay_LostKeyFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            DoubleUpDown up = sender as DoubleUpDown;

            if (up != null)
            {
                if (!up.Value.HasValue)
                {
                    // A blank delay becomes 0 rather than the 1 used for the time fields; a typed
                    // value is kept.
                    up.Value = 0;
                }
            }
        }
    }
}
