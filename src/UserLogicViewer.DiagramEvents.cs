/*
 * Handles clicks and selection changes on the logic diagram and writes the results into the shared
 * editLogic model. When SimlationMode is on, clicks on inputs pass to ReflectSimlationResult, and
 * editing actions are mostly skipped. When it is off, clicks do one of three things: open the
 * input settings panel through ShowInputControl, toggle or pick input lines and dim or brighten
 * their Path shapes with ON_OPACITY_VALUE and OFF_OPACITY_VALUE, or open modal dialogs. Each
 * dialog is filled from editLogic, shown with ShowDialog, and its values are copied back before
 * the labels on the diagram are refreshed. The two interlock combo boxes keep each other
 * consistent so that index 0 is either chosen in both or in neither.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Forms;
using System.Windows.Media.Effects;

namespace SF_C20
{
    public partial class UserLogicViewer : System.Windows.Controls.UserControl
    {
        #region メソッド

        #region 投光部・受光部の選択により、フィルター設定ボタンのUIを無効化

        /// <summary>
        /// 投受光部フラグから、フィルタ設定ボタンを無効にする
        /// </summary>
        /// <param name="no">投受光部No</param>
        private void FilterInit(int no, InputUnit.ControlTypes type)
        {
            // Only NoInput disables the button, and every other control type enables it. A block
            // number outside 0 to 3 matches no case, so no button changes.
            if (type == InputUnit.ControlTypes.NoInput)
            {
                // Block numbers 0 to 3 map to FilterButton1 to FilterButton4.
                switch (no)
                {
                    case 0:
                        FilterButton1.IsEnabled = false;
                        break;
                    case 1:
                        FilterButton2.IsEnabled = false;
                        break;
                    case 2:
                        FilterButton3.IsEnabled = false;
                        break;
                    case 3:
                        FilterButton4.IsEnabled = false;
                        break;
                }
            }
            else
            {
                switch (no)
                {
                    case 0:
                        FilterButton1.IsEnabled = true;
                        break;
                    case 1:
                        FilterButton2.IsEnabled = true;
                        break;
                    case 2:
                        FilterButton3.IsEnabled = true;
                        break;
                    case 3:
                        FilterButton4.IsEnabled = true;
                        break;
                }
            }
        }

        #endregion

        #region フィルタ選択

        /// <summary>
        /// フィルタ設定パネル の表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void input_In1_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // In simulation mode the click passes the model element by ref, so
            // ReflectSimlationResult writes straight into InputUnit[0].Input[0] instead of a copy.
            // The method then returns so that no settings panel opens. Outside simulation the
            // click opens the panel for block 0.
            if (SimlationMode)
            {
                ReflectSimlationResult(input_In1, ref editLogic.InputUnit[0].Input[0]);
                return;
            }
            input_ChangeRect1_MouseUp(sender, e);
        }
        /// <summary>
        /// In2 is the second input of the same unit as In1. It writes to InputUnit[0].Input[1] and
        /// opens the same block 0 panel.
        /// </summary>
        private void input_In2_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (SimlationMode)
            {
                ReflectSimlationResult(input_In2, ref editLogic.InputUnit[0].Input[1]);
                return;
            }
            input_ChangeRect1_MouseUp(sender, e);
        }

        /// <summary>
        /// フィルタ設定パネル の表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void input_In3_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // In3 and In4 belong to InputUnit[1], and outside simulation they open block 1.
            if (SimlationMode)
            {
                ReflectSimlationResult(input_In3, ref editLogic.InputUnit[1].Input[0]);
                return;
            }
            input_ChangeRect2_MouseUp(sender, e);
        }
        private void input_In4_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (SimlationMode)
            {
                ReflectSimlationResult(input_In4, ref editLogic.InputUnit[1].Input[1]);
                return;
            }
            input_ChangeRect2_MouseUp(sender, e);
        }

        /// <summary>
        /// フィルタ設定パネル の表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void input_In5_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // In5 and In6 belong to InputUnit[2], and outside simulation they open block 2.
            if (SimlationMode)
            {
                ReflectSimlationResult(input_In5, ref editLogic.InputUnit[2].Input[0]);
                return;
            }
            input_ChangeRect3_MouseUp(sender, e);
        }
        private void input_In6_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (SimlationMode)
            {
                ReflectSimlationResult(input_In6, ref editLogic.InputUnit[2].Input[1]);
                return;
            }
            input_ChangeRect3_MouseUp(sender, e);
        }

        /// <summary>
        /// フィルタ設定パネル の表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void input_In7_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // In7 and In8 belong to InputUnit[3], and outside simulation they open block 3.
            if (SimlationMode)
            {
                ReflectSimlationResult(input_In7, ref editLogic.InputUnit[3].Input[0]);
                return;
            }
            input_ChangeRect4_MouseUp(sender, e);
        }
        private void input_In8_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (SimlationMode)
            {
                ReflectSimlationResult(input_In8, ref editLogic.InputUnit[3].Input[1]);
                return;
            }
            input_ChangeRect4_MouseUp(sender, e);
        }

        #endregion

        #region メインインターロック

        /// <summary>
        /// ライン入力MouseUPイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void input_Inter1_2_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The result is reflected unless Interlock1 is AllReset_Manual while ResetUnit[0] is
            // not selected. If that one case holds, the click does nothing in simulation mode.
            // Outside simulation the click opens the block 3 panel, the same one input_ChangeRect4
            // opens.
            if (SimlationMode)
            {
                if (editLogic.Interlock1 != UserLogic.InterLocks1.AllReset_Manual
                    || (editLogic.Interlock1 == UserLogic.InterLocks1.AllReset_Manual && editLogic.ResetUnit[0].Select))
                {
                    ReflectSimlationResult(input_Inter1_2, ref editLogic.ResetUnit[0].Input[0]);
                    return;
                }
            }
            else
            {
                input_ChangeRect4_MouseUp(sender, e);
            }
        }
        private void input_Inter2_2_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (SimlationMode)
            {
                // This follows the same rule as the manual reset line, using Interlock2,
                // AllReset_Auto and ResetUnit[1]. Outside simulation it also opens the block 3
                // panel.
                if (editLogic.Interlock2 != UserLogic.InterLocks2.AllReset_Auto
                    || (editLogic.Interlock2 == UserLogic.InterLocks2.AllReset_Auto && editLogic.ResetUnit[1].Select))
                {
                    ReflectSimlationResult(input_Inter2_2, ref editLogic.ResetUnit[1].Input[0]);
                    return;
                }
            }
            else
            {
                input_ChangeRect4_MouseUp(sender, e);
            }
        }

        #endregion

        #region フィルタ設定ボタン

        /// <summary>
        /// 入力設定画面を表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void input_ChangeRect1_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // ライン入力設定パネル の表示
            ShowInputControl(0, e);
        }
        /// <summary>
        /// The numbered rectangles map to blocks as rectangle n gives block n−1.
        /// </summary>
        private void input_ChangeRect2_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // ライン入力設定パネル の表示
            ShowInputControl(1, e);
        }
        private void input_ChangeRect3_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // ライン入力設定パネル の表示
            ShowInputControl(2, e);
        }
        private void input_ChangeRect4_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // ライン入力設定パネル の表示
            ShowInputControl(3, e);
        }
        /// <summary>
        /// This does the same as input_ChangeRect1_MouseUp and opens block 0.
        /// </summary>
        private void filter_Button1_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // ライン入力設定パネル の表示
            ShowInputControl(0, e);
        }
        /// <summary>
        ///入力ライン強調状態表示
        /// </summary>
        /// <param name="path"></param>
        /// <param name="control"></param>
        private void UpdateContolLine(System.Windows.Shapes.Path path, bool control)
        {
            // Sets the opacity to match the flag as it stands and leaves the flag itself
            // unchanged. ReflectContolLine, by contrast, toggles the flag. In simulation mode the
            // opacity is left as it was.
            if (!SimlationMode)
            {
                if (control)
                {
                    path.Opacity = ON_OPACITY_VALUE;
                }
                else
                {
                    path.Opacity = OFF_OPACITY_VALUE;
                }
            }
        }
        #endregion

        #region ロジック図押下イベント

        /// <summary>
        /// 入力ライン強調状態表示
        /// </summary>
        /// <param name="path"></param>
        /// <param name="control"></param>
        private void ReflectContolLine(System.Windows.Shapes.Path path, ref bool control)
        {
            // Toggles the flag through ref, so the element of the editLogic array changes in
            // place, and the opacity follows the new value. For example, a flag of true becomes
            // false and the line is dimmed to OFF_OPACITY_VALUE. In simulation mode neither the
            // flag nor the line changes.
            if (!SimlationMode)
            {
                if (control)
                {
                    control = false;
                    path.Opacity = OFF_OPACITY_VALUE;
                }
                else
                {
                    control = true;
                    path.Opacity = ON_OPACITY_VALUE;
                }
            }
        }

        /// <summary>
        /// ロジック設定表示
        /// </summary>
        private void ShowControlLogic(short num, MouseButtonEventArgs e)
        {
            // The dialog is modal, and its control type is written back even when the dialog is
            // cancelled.
            if (!SimlationMode)
            {
                // The dialog's owner is the window that holds this control.
                ControlSelect23 hwnd = new ControlSelect23();
                hwnd.Owner = Window.GetWindow(this);
                // The dialog starts from the unit's current control type, so closing it without a
                // new choice keeps that type.
                hwnd.CUnitControlType23 = editLogic.ControlUnit[num].Control;
                hwnd.ShowDialog();
                editLogic.ControlUnit[num].Control = hwnd.CUnitControlType23;
                // Redraws the diagram for unit num with the type just stored in the model.
                UpdateControl(hwnd.CUnitControlType23, num);
            }
        }
        /// <summary>
        /// チャネル入力ラインMouseUPイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void control1_InA_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Lines A to D of control block 1 toggle ControlUnit[0].Input[0] to Input[3]. The
            // toggle is skipped in simulation mode.
            ReflectContolLine(control1_LineA, ref editLogic.ControlUnit[0].Input[0]);
        }
        private void control1_InB_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ReflectContolLine(control1_LineB, ref editLogic.ControlUnit[0].Input[1]);
        }
        private void control1_InC_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ReflectContolLine(control1_LineC, ref editLogic.ControlUnit[0].Input[2]);
        }
        private void control1_InD_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ReflectContolLine(control1_LineD, ref editLogic.ControlUnit[0].Input[3]);
        }
        private void Control_ChangeRect1_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Unlike ShowControlLogic, unit 0 uses the ControlSelect1 dialog and also refreshes
            // the muting button.
            if (!SimlationMode)
            {
                ControlSelect1 hwnd = new ControlSelect1();
                hwnd.Owner = Window.GetWindow(this);
                hwnd.CUnitControlType1 = editLogic.ControlUnit[0].Control;
                hwnd.ShowDialog();
                editLogic.ControlUnit[0].Control = hwnd.CUnitControlType1;
                //描画色変更
                UpdateControl(hwnd.CUnitControlType1, 0);
                // This must run after the control type is stored, because
                // MutingSettingButton_Click chooses its dialog from ControlUnit[0].Control.
                UpdateMutingButton(hwnd.CUnitControlType1);
            }
        }

        /// <summary>
        /// ミューティング設定表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MutingSettingButton_Click(object sender, RoutedEventArgs e)
        {
            if (!SimlationMode)
            {
                // The dialog depends on the control type of unit 0. ParallelMuting opens
                // MutingParallelSetting, which also edits the exit time. SequentialMuting opens
                // MutingSetting. Any other type opens nothing.
                if (editLogic.ControlUnit[0].Control == ControlUnit.ControlTypes.ParallelMuting)
                {
                    //パラレルミューティング設定
                    MutingParallelSetting hwnd = new MutingParallelSetting();
                    // The dialog is loaded from ParallelMuting. After the modal ShowDialog
                    // returns, every field is copied back whatever the dialog's result.
                    hwnd.MutingInputCondition = (int)editLogic.ParallelMuting.MutingInputCondition;
                    hwnd.MutingSensorMaxTimeDiff = editLogic.ParallelMuting.MutingSensorMaxTimeDiff;
                    hwnd.MutingMaxValidTime = editLogic.ParallelMuting.MutingSensorMaxValidTime;
                    hwnd.OverrideMaxValidTime = editLogic.ParallelMuting.OverrideMaxValidTime;
                    hwnd.MutingExitTime = editLogic.ParallelMuting.MutingExitTime;
                    hwnd.Owner = Window.GetWindow(this);
                    hwnd.ShowDialog();
                    editLogic.ParallelMuting.MutingInputCondition = (Muting.MutingInputConditions)hwnd.MutingInputCondition;
                    // Values from the dialog are narrowed to short when they are stored, and the
                    // condition index is cast back to the Muting.MutingInputConditions enum.
                    editLogic.ParallelMuting.MutingSensorMaxTimeDiff = (short)hwnd.MutingSensorMaxTimeDiff;
                    editLogic.ParallelMuting.MutingSensorMaxValidTime = (short)hwnd.MutingMaxValidTime;
                    editLogic.ParallelMuting.OverrideMaxValidTime = (short)hwnd.OverrideMaxValidTime;
                    editLogic.ParallelMuting.MutingExitTime = hwnd.MutingExitTime;
                    // Each label is built as the resource caption, a separator, the value, and the
                    // seconds unit.
                    parallelMSensorMaxTime.Text = Properties.Resources.MS_MaxDiffTime +
                        "：" + editLogic.ParallelMuting.MutingSensorMaxTimeDiff.ToString() + Properties.Resources.COMMON_Second;
                    parallelMMaxValidTime.Text = Properties.Resources.MS_MaxValidTime +
                        "：" + editLogic.ParallelMuting.MutingSensorMaxValidTime.ToString() + Properties.Resources.COMMON_Second;
                    parallelOMaxValidTime.Text = Properties.Resources.MS_MaxValidTime +
                        "：" + editLogic.ParallelMuting.OverrideMaxValidTime.ToString() + Properties.Resources.COMMON_Second;
                    // The exit time is shown with one decimal place, so a value of 3 gives "3.0".
                    parallelLeaveTime.Text = Properties.Resources.MS_ExitTime + ":" + editLogic.ParallelMuting.MutingExitTime.ToString("0.0") + Properties.Resources.COMMON_Second;
                    // Here B_C shows the MS_MutingInputCondition_BPriority text. A condition with
                    // no matching case leaves the label unchanged.
                    switch (editLogic.ParallelMuting.MutingInputCondition)
                    {
                        case Muting.MutingInputConditions.NoPriority:
                            parallelMInputCondition.Text = Properties.Resources.MS_MutingInputCondition +
                                ":" + Properties.Resources.MS_MutingInputCondition_NoPriority;
                            break;
                        case Muting.MutingInputConditions.A_D:
                            parallelMInputCondition.Text = Properties.Resources.MS_MutingInputCondition +
                                ":" + Properties.Resources.MS_MutingInputCondition_ADPriority;
                            break;
                        case Muting.MutingInputConditions.B_C:
                            parallelMInputCondition.Text = Properties.Resources.MS_MutingInputCondition +
                                ":" + Properties.Resources.MS_MutingInputCondition_BPriority;
                            break;
                    }
                    return;
                }
                else if (editLogic.ControlUnit[0].Control == ControlUnit.ControlTypes.SequentialMuting)
                {
                    MutingSetting hwnd = new MutingSetting();
                    // The sequential dialog takes the same four values as the parallel one but has
                    // no exit time.
                    hwnd.MutingInputCondition = (int)editLogic.SeqMuting.MutingInputCondition;
                    hwnd.MutingSensorMaxTimeDiff = editLogic.SeqMuting.MutingSensorMaxTimeDiff;
                    hwnd.MutingMaxValidTime = editLogic.SeqMuting.MutingSensorMaxValidTime;
                    hwnd.OverrideMaxValidTime = editLogic.SeqMuting.OverrideMaxValidTime;                    
                    hwnd.Owner = Window.GetWindow(this);
                    hwnd.ShowDialog();
                    editLogic.SeqMuting.MutingInputCondition = (Muting.MutingInputConditions)hwnd.MutingInputCondition;
                    // In the sequential model the time difference is stored as an int, while the
                    // two valid times are narrowed to short.
                    editLogic.SeqMuting.MutingSensorMaxTimeDiff = (int)hwnd.MutingSensorMaxTimeDiff;
                    editLogic.SeqMuting.MutingSensorMaxValidTime = (short)hwnd.MutingMaxValidTime;
                    editLogic.SeqMuting.OverrideMaxValidTime = (short)hwnd.OverrideMaxValidTime;
                    MSensorMaxTime.Text = Properties.Resources.MS_MaxDiffTime +
                        ":" + editLogic.SeqMuting.MutingSensorMaxTimeDiff.ToString() + Properties.Resources.COMMON_Second;
                    MMaxValidTime.Text = Properties.Resources.MS_MaxValidTime +
                        ":" + editLogic.SeqMuting.MutingSensorMaxValidTime.ToString() + Properties.Resources.COMMON_Second;
                    OMaxValidTime.Text = Properties.Resources.MS_MaxValidTime +
                        ":" + editLogic.SeqMuting.OverrideMaxValidTime.ToString() + Properties.Resources.COMMON_Second;                    
                    // In the sequential panel B_C shows the MS_MutingInputCondition_DPriority
                    // text, and any unmatched condition leaves MInputCondition unchanged.
                    switch (editLogic.SeqMuting.MutingInputCondition)
                    {
                        case Muting.MutingInputConditions.NoPriority:
                            MInputCondition.Text = Properties.Resources.MS_MutingInputCondition +
                                ":" + Properties.Resources.MS_MutingInputCondition_NoPriority;
                            break;
                        case Muting.MutingInputConditions.A_D:
                            MInputCondition.Text = Properties.Resources.MS_MutingInputCondition +
                                ":" + Properties.Resources.MS_MutingInputCondition_ADPriority;
                            break;
                        case Muting.MutingInputConditions.B_C:
                            MInputCondition.Text = Properties.Resources.MS_MutingInputCondition 
                                + ":" + Properties.Resources.MS_MutingInputCondition_DPriority;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// ロジック設定表示
        /// </summary>
        private void LogicSettingButton_Click(object sender, RoutedEventArgs e)
        {
            // This dialog opens in simulation mode too. The logic and comment are written back
            // after it closes, whatever its result.
            LogicSetting hwnd = new LogicSetting();
            hwnd.Comment = editLogic.LogicComment;
            hwnd.Logic = editLogic.LogicCustomer;
            hwnd.Owner = Window.GetWindow(this);
            hwnd.ShowDialog();
            editLogic.LogicCustomer = hwnd.Logic;
            editLogic.LogicComment = hwnd.Comment;
        }
        #region ロジック設定画面を閉じした後で、説明欄の表内容を変更する
        /// <summary>
        /// フィルター設定ボタンの表示内容
        /// </summary>
        private void SetFilterbutton()
        {
            // Gathers the filter times of all units into eight slots, in unit order and then entry
            // order. The total number of FilterData_ONOFF entries across units must not be above
            // 8, or the write throws IndexOutOfRangeException. Slots that no entry reaches keep
            // filter false and show "-".
            decimal[] ONOff = new decimal[8];
            decimal[] OFFOn = new decimal[8];
            bool[] filter = new bool[8];
            int arrayNo = 0;
            string str;
            string str1;
            #region フィルタ値の取得
            for (int i = 0; i < editLogic.InputUnit.Length; i++)
            {
                for (int j = 0; j < editLogic.InputUnit[i].FilterData_ONOFF.Length; j++)
                {
                    ONOff[arrayNo] = editLogic.InputUnit[i].FilterData_ONOFF[j];
                    // FilterData_OFFON is read with the index of FilterData_ONOFF, so it needs at
                    // least as many entries.
                    OFFOn[arrayNo] = editLogic.InputUnit[i].FilterData_OFFON[j];
                    // A NoInput unit shows "-" for all of its slots. The types _1NC, Test and
                    // PNP_One show values only in even slots. Every other type shows values in all
                    // of its slots.
                    if (editLogic.InputUnit[i].Control == InputUnit.ControlTypes.NoInput)
                    {
                        filter[arrayNo] = false;
                    }
                    else if (editLogic.InputUnit[i].Control == InputUnit.ControlTypes._1NC
                        || editLogic.InputUnit[i].Control == InputUnit.ControlTypes.Test
                        || editLogic.InputUnit[i].Control == InputUnit.ControlTypes.PNP_One)
                    {
                        // The parity is that of the global slot number. For example, with two
                        // entries per unit, a _1NC unit at index 1 fills slots 2 and 3, and only
                        // slot 2 shows its times.
                        if (arrayNo % 2 == 1)   // 2回インクリメント後(COM)、　奇数となるため
                        {
                            filter[arrayNo] = false;
                        }
                        else
                        {
                            filter[arrayNo] = true;
                        }
                    }
                    else
                    {
                        filter[arrayNo] = true;
                    }
                    arrayNo++;
                }
            }
            #endregion
            // str and str1 are set again on every pass of the loop below, so these starting values
            // never reach a label.
            str = string.Empty;
            str1 = string.Empty;

            for (int i = 0; i < ONOff.Length; i++)
            {
                if (!filter[i])
                {
                    str = "-";
                    str1 = "-";
                }
                else
                {
                    // Times are formatted with two decimal places, so 1.5 is shown as "1.50".
                    str = ONOff[i].ToString("0.00");
                    str1 = OFFOn[i].ToString("0.00");
                }
                // Slot i fills onOff_In(i+1) and offOn_In(i+1), so slot 0 fills the In1 labels.
                switch (i)
                {
                    case 0:
                        onOff_In1.Text = str;
                        offOn_In1.Text = str1;
                        break;
                    case 1:
                        onOff_In2.Text = str;
                        offOn_In2.Text = str1;
                        break;
                    case 2:
                        onOff_In3.Text = str;
                        offOn_In3.Text = str1;
                        break;
                    case 3:
                        onOff_In4.Text = str;
                        offOn_In4.Text = str1;
                        break;
                    case 4:
                        onOff_In5.Text = str;
                        offOn_In5.Text = str1;
                        break;
                    case 5:
                        onOff_In6.Text = str;
                        offOn_In6.Text = str1;
                        break;
                    case 6:
                        onOff_In7.Text = str;
                        offOn_In7.Text = str1;
                        break;
                    case 7:
                        onOff_In8.Text = str;
                        offOn_In8.Text = str1;
                        break;
                }
            }
        }

        /// <summary>
        /// フィルター設定ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterButton_Click(object sender, RoutedEventArgs e)
        {
            if (!SimlationMode)
            {
                // The sender must be a Button whose Tag text parses as an int. Otherwise btn is
                // null and Tag throws, or int.Parse throws FormatException.
                System.Windows.Controls.Button btn = sender as System.Windows.Controls.Button;
                FilterSetting hwnd = new FilterSetting();
                hwnd.Input = editLogic.InputUnit;
                // The block number comes from the button's Tag, so the one handler serves all four
                // filter buttons.
                hwnd.BlockNo = int.Parse(btn.Tag.ToString());
                hwnd.Owner = Window.GetWindow(this);
                #region Filter設定画面を閉じした後で、説明欄の表内容とフィルター設定ボタンの表示内容を変更する
                hwnd.ShowDialog();
                // The unit array is assigned back first, so that SetFilterbutton then reads the
                // values from the dialog.
                editLogic.InputUnit = hwnd.Input;
                SetFilterbutton();
                #endregion
            }
        }
        #endregion

        #region チャネル入力ラインMouseUPイベント

        /// <summary>
        /// Lines A to E of control block 2 toggle ControlUnit[1].Input[0] to Input[4].
        /// </summary>
        private void control2_InA_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ReflectContolLine(control2_LineA, ref editLogic.ControlUnit[1].Input[0]);
        }
        private void control2_InB_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ReflectContolLine(control2_LineB, ref editLogic.ControlUnit[1].Input[1]);
        }
        private void control2_InC_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ReflectContolLine(control2_LineC, ref editLogic.ControlUnit[1].Input[2]);
        }
        private void control2_InD_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ReflectContolLine(control2_LineD, ref editLogic.ControlUnit[1].Input[3]);
        }
        private void control2_InE_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ReflectContolLine(control2_LineE, ref editLogic.ControlUnit[1].Input[4]);
        }
        /// <summary>
        /// Control block 2 opens its type dialog through ShowControlLogic with unit index 1.
        /// </summary>
        private void Control_ChangeRect2_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ShowControlLogic(1, e);
        }
        /// <summary>
        /// Lines A to F of control block 3 toggle ControlUnit[2].Input[0] to Input[5].
        /// </summary>
        private void control3_InA_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ReflectContolLine(control3_LineA, ref editLogic.ControlUnit[2].Input[0]);
        }
        private void control3_InB_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ReflectContolLine(control3_LineB, ref editLogic.ControlUnit[2].Input[1]);
        }
        private void control3_InC_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ReflectContolLine(control3_LineC, ref editLogic.ControlUnit[2].Input[2]);
        }
        private void control3_InD_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ReflectContolLine(control3_LineD, ref editLogic.ControlUnit[2].Input[3]);
        }
        private void control3_InE_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ReflectContolLine(control3_LineE, ref editLogic.ControlUnit[2].Input[4]);
        }
        private void control3_InF_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ReflectContolLine(control3_LineF, ref editLogic.ControlUnit[2].Input[5]);
        }
        /// <summary>
        /// Control block 3 opens its type dialog through ShowControlLogic with unit index 2.
        /// </summary>
        private void Control_ChangeRect3_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ShowControlLogic(2, e);
        }

        #endregion

        #region ロジック出力チェックボックスの点灯消灯

        /// <summary>
        /// Makes the inputs of an output unit act as a single choice. path0 and longPath0 belong to
        /// the clicked input num, and the other six pairs belong to the remaining inputs. Clicking
        /// the chosen input clears it and leaves none chosen. Clicking any other input clears all
        /// seven flags, dims the other lines, then sets only input[num] and brightens its lines. In
        /// simulation mode nothing changes.
        /// </summary>
        private void OutputConfigure(bool[] input, int num,
            Path path0, Path longPath0,
            Path path1, Path longPath1,
            Path path2, Path longPath2,
            Path path3, Path longPath3,
            Path path4, Path longPath4,
            Path path5, Path longPath5,
            Path path6, Path longPath6)
        {
            if (!SimlationMode)
            {
                // When the clicked input is already chosen, only its own flag and lines change.
                // The other lines are not touched.
                if (input[num])
                {
                    input[num] = false;
                    path0.Opacity = OFF_OPACITY_VALUE;
                    longPath0.Opacity = OFF_OPACITY_VALUE;
                }
                else
                {
                    path1.Opacity = OFF_OPACITY_VALUE;
                    longPath1.Opacity = OFF_OPACITY_VALUE;
                    path2.Opacity = OFF_OPACITY_VALUE;
                    longPath2.Opacity = OFF_OPACITY_VALUE;
                    path3.Opacity = OFF_OPACITY_VALUE;
                    longPath3.Opacity = OFF_OPACITY_VALUE;
                    path4.Opacity = OFF_OPACITY_VALUE;
                    longPath4.Opacity = OFF_OPACITY_VALUE;
                    path5.Opacity = OFF_OPACITY_VALUE;
                    longPath5.Opacity = OFF_OPACITY_VALUE;
                    path6.Opacity = OFF_OPACITY_VALUE;
                    longPath6.Opacity = OFF_OPACITY_VALUE;
                    // The count of 7 is fixed, so input must hold at least seven flags or the loop
                    // throws.
                    for (int i = 0; i < 7; i++)
                    {
                        input[i] = false;
                    }

                    // For example, with B chosen, a click on D clears A to G, sets input[3] to
                    // true, and brightens D's two lines.
                    input[num] = true;
                    path0.Opacity = ON_OPACITY_VALUE;
                    longPath0.Opacity = ON_OPACITY_VALUE;
                }
            }
        }
        private void Output1_InA_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The clicked input's lines come first, then the other six in alphabetical order,
            // matching the parameter layout of OutputConfigure.
            OutputConfigure(editLogic.OutputUnit[0].Input, 0,
                Output1_LineA, Output1_LongLineA,
                Output1_LineB, Output1_LongLineB,
                Output1_LineC, Output1_LongLineC,
                Output1_LineD, Output1_LongLineD,
                Output1_LineE, Output1_LongLineE,
                Output1_LineF, Output1_LongLineF,
                Output1_LineG, Output1_LongLineG);
        }
        private void Output1_InB_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Input B passes index 1, its own lines first, then A and C to G.
            OutputConfigure(editLogic.OutputUnit[0].Input, 1,
                Output1_LineB, Output1_LongLineB,
                Output1_LineA, Output1_LongLineA,
                Output1_LineC, Output1_LongLineC,
                Output1_LineD, Output1_LongLineD,
                Output1_LineE, Output1_LongLineE,
                Output1_LineF, Output1_LongLineF,
                Output1_LineG, Output1_LongLineG);
        }
        private void Output1_InC_MouseUp(object sender, MouseButtonEventArgs e)
        {
            OutputConfigure(editLogic.OutputUnit[0].Input, 2,
                Output1_LineC, Output1_LongLineC,
                Output1_LineA, Output1_LongLineA,
                Output1_LineB, Output1_LongLineB,
                Output1_LineD, Output1_LongLineD,
                Output1_LineE, Output1_LongLineE,
                Output1_LineF, Output1_LongLineF,
                Output1_LineG, Output1_LongLineG);
        }
        private void Output1_InD_MouseUp(object sender, MouseButtonEventArgs e)
        {
            OutputConfigure(editLogic.OutputUnit[0].Input, 3,
                Output1_LineD, Output1_LongLineD,
                Output1_LineA, Output1_LongLineA,
                Output1_LineB, Output1_LongLineB,
                Output1_LineC, Output1_LongLineC,
                Output1_LineE, Output1_LongLineE,
                Output1_LineF, Output1_LongLineF,
                Output1_LineG, Output1_LongLineG);
        }
        private void Output1_InE_MouseUp(object sender, MouseButtonEventArgs e)
        {
            OutputConfigure(editLogic.OutputUnit[0].Input, 4,
                Output1_LineE, Output1_LongLineE,
                Output1_LineA, Output1_LongLineA,
                Output1_LineB, Output1_LongLineB,
                Output1_LineC, Output1_LongLineC,
                Output1_LineD, Output1_LongLineD,
                Output1_LineF, Output1_LongLineF,
                Output1_LineG, Output1_LongLineG);
        }
        private void Output1_InF_MouseUp(object sender, MouseButtonEventArgs e)
        {
            OutputConfigure(editLogic.OutputUnit[0].Input, 5,
                Output1_LineF, Output1_LongLineF,
                Output1_LineA, Output1_LongLineA,
                Output1_LineB, Output1_LongLineB,
                Output1_LineC, Output1_LongLineC,
                Output1_LineD, Output1_LongLineD,
                Output1_LineE, Output1_LongLineE,
                Output1_LineG, Output1_LongLineG);
        }
        private void Output1_InG_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Input G passes index 6, so A to F fill the six "other" parameter pairs.
            OutputConfigure(editLogic.OutputUnit[0].Input, 6,
                Output1_LineG, Output1_LongLineG,
                Output1_LineA, Output1_LongLineA,
                Output1_LineB, Output1_LongLineB,
                Output1_LineC, Output1_LongLineC,
                Output1_LineD, Output1_LongLineD,
                Output1_LineE, Output1_LongLineE,
                Output1_LineF, Output1_LongLineF);
        }
        private void Output2_InA_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The handlers for output 2 mirror those for output 1 and work on OutputUnit[1].Input
            // with the Output2 lines.
            OutputConfigure(editLogic.OutputUnit[1].Input, 0,
                Output2_LineA, Output2_LongLineA,
                Output2_LineB, Output2_LongLineB,
                Output2_LineC, Output2_LongLineC,
                Output2_LineD, Output2_LongLineD,
                Output2_LineE, Output2_LongLineE,
                Output2_LineF, Output2_LongLineF,
                Output2_LineG, Output2_LongLineG);
        }
        private void Output2_InB_MouseUp(object sender, MouseButtonEventArgs e)
        {
            OutputConfigure(editLogic.OutputUnit[1].Input, 1,
                Output2_LineB, Output2_LongLineB,
                Output2_LineA, Output2_LongLineA,
                Output2_LineC, Output2_LongLineC,
                Output2_LineD, Output2_LongLineD,
                Output2_LineE, Output2_LongLineE,
                Output2_LineF, Output2_LongLineF,
                Output2_LineG, Output2_LongLineG);
        }
        private void Output2_InC_MouseUp(object sender, MouseButtonEventArgs e)
        {
            OutputConfigure(editLogic.OutputUnit[1].Input, 2,
                Output2_LineC, Output2_LongLineC,
                Output2_LineA, Output2_LongLineA,
                Output2_LineB, Output2_LongLineB,
                Output2_LineD, Output2_LongLineD,
                Output2_LineE, Output2_LongLineE,
                Output2_LineF, Output2_LongLineF,
                Output2_LineG, Output2_LongLineG);
        }
        private void Output2_InD_MouseUp(object sender, MouseButtonEventArgs e)
        {
            OutputConfigure(editLogic.OutputUnit[1].Input, 3,
                Output2_LineD, Output2_LongLineD,
                Output2_LineA, Output2_LongLineA,
                Output2_LineB, Output2_LongLineB,
                Output2_LineC, Output2_LongLineC,
                Output2_LineE, Output2_LongLineE,
                Output2_LineF, Output2_LongLineF,
                Output2_LineG, Output2_LongLineG);
        }
        private void Output2_InE_MouseUp(object sender, MouseButtonEventArgs e)
        {
            OutputConfigure(editLogic.OutputUnit[1].Input, 4,
                Output2_LineE, Output2_LongLineE,
                Output2_LineA, Output2_LongLineA,
                Output2_LineB, Output2_LongLineB,
                Output2_LineC, Output2_LongLineC,
                Output2_LineD, Output2_LongLineD,
                Output2_LineF, Output2_LongLineF,
                Output2_LineG, Output2_LongLineG);
        }
        private void Output2_InF_MouseUp(object sender, MouseButtonEventArgs e)
        {
            OutputConfigure(editLogic.OutputUnit[1].Input, 5,
                Output2_LineF, Output2_LongLineF,
                Output2_LineA, Output2_LongLineA,
                Output2_LineB, Output2_LongLineB,
                Output2_LineC, Output2_LongLineC,
                Output2_LineD, Output2_LongLineD,
                Output2_LineE, Output2_LongLineE,
                Output2_LineG, Output2_LongLineG);
        }
        private void Output2_InG_MouseUp(object sender, MouseButtonEventArgs e)
        {
            OutputConfigure(editLogic.OutputUnit[1].Input, 6,
                Output2_LineG, Output2_LongLineG,
                Output2_LineA, Output2_LongLineA,
                Output2_LineB, Output2_LongLineB,
                Output2_LineC, Output2_LongLineC,
                Output2_LineD, Output2_LongLineD,
                Output2_LineE, Output2_LongLineE,
                Output2_LineF, Output2_LongLineF);
        }

        #endregion

        #region メインインターロック

        /// <summary>
        /// 手動復帰のSelectionChangedイベント
        /// </summary>
        private void interLock1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The null check covers the handler running before the other combo box field is
            // assigned. If interLock1 is set to 0, interLock2 is forced to 0. If it is set to any
            // other index while interLock2 is 0, interLock2 moves to 1. For example, choosing 2
            // here while interLock2 is 0 sets interLock2 to 1.
            if (interLock2 != null)
            {
                if (interLock1.SelectedIndex == 0)
                {
                    // Setting the other box raises its own SelectionChanged handler, which runs
                    // the same rule back on this box. The chain stops once neither index changes.
                    interLock2.SelectedIndex = 0;
                }
                else if (interLock2.SelectedIndex == 0)
                {
                    interLock2.SelectedIndex = 1;
                }
            }

            if (interLock1 != null)
            {
                // The index is read from the sender and cast to the enum, so the item order in the
                // combo box must match the values of InterLocks1. If the sender is not a ComboBox,
                // cmb is null and the access throws.
                System.Windows.Controls.ComboBox cmb = sender as System.Windows.Controls.ComboBox;
                editLogic.Interlock1 = (UserLogic.InterLocks1)cmb.SelectedIndex;
            }
        }

        /// <summary>
        /// 自動復帰のSelectionChangedイベント
        /// </summary>
        private void interLock2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This mirrors the manual-reset handler. Index 0 here forces interLock1 to 0, and any
            // other index moves interLock1 from 0 to 1.
            if (interLock1 != null)
            {
                if (interLock2.SelectedIndex == 0)
                {
                    interLock1.SelectedIndex = 0;
                }
                else if (interLock1.SelectedIndex == 0)
                {
                    interLock1.SelectedIndex = 1;
                }
            }

            if (interLock2 != null)
            {
                System.Windows.Controls.ComboBox cmb = sender as System.Windows.Controls.ComboBox;
                // The selected index is stored as InterLocks2, so the item order must follow that
                // enum.
                editLogic.Interlock2 = (UserLogic.InterLocks2)cmb.SelectedIndex;
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
