/*
 * Keeps the logic editor's diagram in step with the edited logic held in editLogic. It shows the
 * right control-logic panel for each of the three control slots and enables the muting settings
 * button and the output arrows. It runs the logic error check and the comparison against another
 * logic, and colours the elements each reports. It opens the input-control dialog and applies each
 * simulated terminal toggle. Both highlighters only ever add colour, so ClearHighlighting runs
 * first to restore the base colours. Checks and highlights exchange plain comma-separated strings
 * whose tokens or positions map to fixed diagram elements. When SimlationMode is set, the muting
 * button, output arrows and dialog are left unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace SF_C20
{
    /// <summary>
    /// UserLogicViewer.xaml の相互作用ロジック
    /// </summary>
    public partial class UserLogicViewer : UserControl
    {
        #region Method For OutSide

        /// <summary>
        /// セイフティI/Oユニット選択時のイベントのメソッド
        /// 選択された内容で、LogicEditer表示する
        /// </summary>
        /// <param name="cmct">制御種別</param>
        /// <param name="controLogiclNum">制御ロジック番号</param>
        public void UpdateControl(ControlUnit.ControlTypes cmct, int controLogiclNum)
        {
            // StackPanelを非表示にした状態でスタンバイ
            switch (controLogiclNum)
            {
                // Slot 0 can show seven kinds of panel, so all seven are hidden before one is
                // shown again; a value outside 0 to 2 hides nothing here.
                case 0:
                    And1.Visibility = Visibility.Hidden;
                    BothHands1.Visibility = Visibility.Hidden;
                    InputSelect1.Visibility = Visibility.Hidden;
                    None1.Visibility = Visibility.Hidden;
                    Or1.Visibility = Visibility.Hidden;
                    ParallelMuting1.Visibility = Visibility.Hidden;
                    SequentialMuting1.Visibility = Visibility.Hidden;
                    break;

                // Slots 1 and 2 only offer AND, OR and no-control panels, so only those three are
                // hidden. The caption text is not cleared here; it keeps its old value until the
                // second switch writes a new one.
                case 1:
                    And2.Visibility = Visibility.Hidden;
                    None2.Visibility = Visibility.Hidden;
                    Or2.Visibility = Visibility.Hidden;
                    break;

                case 2:
                    And3.Visibility = Visibility.Hidden;
                    None3.Visibility = Visibility.Hidden;
                    Or3.Visibility = Visibility.Hidden;
                    break;
            }

            // セイフティI/Oユニットから設定を選択すると適切なものだけ表示する仕組み
            switch (cmct)
            {
                // AND, OR and NoControl show the panel and set the caption of the slot given by
                // controLogiclNum. For example, (OR, 2) hides And3, None3 and Or3 and then shows
                // Or3 with text3 set to the OR caption.
                case ControlUnit.ControlTypes.AND:
                    switch (controLogiclNum)
                    {
                        case 0:
                            And1.Visibility = Visibility.Visible;
                            text1.Text = SF_C20.Properties.Resources.CS_AND;
                            break;

                        case 1:
                            And2.Visibility = Visibility.Visible;
                            text2.Text = SF_C20.Properties.Resources.CS_AND;
                            break;

                        case 2:
                            And3.Visibility = Visibility.Visible;
                              text3.Text = SF_C20.Properties.Resources.CS_AND;
                            break;

                        // For a slot number outside 0 to 2 the first switch hid nothing and this
                        // shows nothing, so the view is left as it was.
                        default:
                            break;
                    }
                    break;

                case ControlUnit.ControlTypes.OR:
                    switch (controLogiclNum)
                    {
                        case 0:
                            Or1.Visibility = Visibility.Visible;
                            text1.Text = SF_C20.Properties.Resources.CS_OR;
                            break;

                        case 1:
                            Or2.Visibility = Visibility.Visible;
                            text2.Text = SF_C20.Properties.Resources.CS_OR;
                            break;

                        case 2:
                            Or3.Visibility = Visibility.Visible;
                             text3.Text = SF_C20.Properties.Resources.CS_OR;
                            break;

                        default:
                            break;
                    }
                    break;

                // The input select, muting and two-hand types have panels only in slot 0, so they
                // always write text1 and show the slot 0 panel, whatever controLogiclNum is. With
                // (InputSelect, 1), slot 1's And2, None2 and Or2 are hidden and InputSelect1 is
                // shown.
                case ControlUnit.ControlTypes.InputSelect:
                    text1.Text = SF_C20.Properties.Resources.ULV_CS_InputSelect;
                    InputSelect1.Visibility = Visibility.Visible;
                    break;

                case ControlUnit.ControlTypes.ParallelMuting:
                    text1.Text = SF_C20.Properties.Resources.ULV_CS_Parallel;
                    ParallelMuting1.Visibility = Visibility.Visible;
                    break;

                case ControlUnit.ControlTypes.SequentialMuting:
                    text1.Text = SF_C20.Properties.Resources.ULV_CS_Sequential;
                    SequentialMuting1.Visibility = Visibility.Visible;
                    break;

                case ControlUnit.ControlTypes.BothHands:
                    text1.Text = SF_C20.Properties.Resources.ULV_CS_BothHands;
                    BothHands1.Visibility = Visibility.Visible;
                    break;

                // A type with no case here leaves every panel of the slot hidden by the first
                // switch.
                case ControlUnit.ControlTypes.NoControl:
                    switch (controLogiclNum)
                    {
                        case 0:
                            None1.Visibility = Visibility.Visible;
                            text1.Text = SF_C20.Properties.Resources.ULV_CS_NoControl;
                            break;

                        case 1:
                            None2.Visibility = Visibility.Visible;
                            text2.Text = SF_C20.Properties.Resources.ULV_CS_NoControl;
                            break;

                        case 2:
                            None3.Visibility = Visibility.Visible;
                            text3.Text = SF_C20.Properties.Resources.ULV_CS_NoControl;
                            break;

                        default:
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// 並列/直列ミューティングの設定ボタンを使えるようにするメソッド
        /// </summary>
        /// <param name="cmct">制御種別</param>
        public void UpdateMutingButton(ControlUnit.ControlTypes cmct)
        {
            // In simulation mode the button keeps whatever enabled state it already had.
            if (!SimlationMode)
            {
                // Only the two muting types enable the button; every other type disables it, so
                // switching away from muting turns it off again.
                if (cmct == ControlUnit.ControlTypes.ParallelMuting || cmct == ControlUnit.ControlTypes.SequentialMuting)
                {
                    MutingSettingButton.IsEnabled = true;
                }
                else
                { MutingSettingButton.IsEnabled = false; }
            }
        }

        /// <summary>
        /// 出力設定LEDとコネクター削除矢印の表示を更新するメソッド
        /// </summary>
        /// <param name="path">短い矢印</param>
        /// <param name="longPath">長い矢印</param>
        /// <param name="input">表示する場合はtrue</param>
        public void UpdateOutputConfigure(Path path, Path longPath, bool input)
        {
            // Both arrows always get the same opacity, ON_OPACITY_VALUE when input is true and
            // OFF_OPACITY_VALUE when false; in simulation mode neither is changed.
            if (!SimlationMode)
            {
                if (input)
                {
                    path.Opacity = ON_OPACITY_VALUE;
                    longPath.Opacity = ON_OPACITY_VALUE;
                }
                else
                {
                    path.Opacity = OFF_OPACITY_VALUE;
                    longPath.Opacity = OFF_OPACITY_VALUE;
                }
            }
        }

        /// <summary>
        /// LogicEditerの現在の状態でのエラーチェック
        /// </summary>
        public bool ErrorCheck()
        {
            bool retBool = false;
            // The check result is a comma-separated string. A single token, with no comma, means
            // no errors; any other result lists error codes that ViewErrorArea matches one by one.
            string[] errorData = logicCheck.LogicErrorCheck(editLogic).Split(new char[] { ',' });
            // Old error or difference colours are removed before the new result is shown, so only
            // this check's errors stay marked.
            ClearHighlighting();
            // For example, a result "00,13" splits into two tokens and takes the error branch,
            // while a result with no comma shows the OK message and leaves the diagram at its base
            // colours.
            if (errorData.Length == 1)
            {
                System.Windows.MessageBox.Show(Properties.Resources.ULV_ErrorCheck_OK);
            }
            else
            {
                System.Windows.MessageBox.Show( Properties.Resources.ULV_ErrorCheck_NG);
                // The error message box is modal, so the error areas are coloured only after the
                // user closes it.
                ViewErrorArea(errorData);
                retBool = true;
            }
            // The return value is true when errors were found and false when the check passed.
            return retBool;
        }

        /// <summary>
        /// 比較画面に表示されているロジックとファイルロジックの比較
        /// </summary>
        /// <returns>差異の有無</returns>
        public bool DefferenceCheck()
        {
            bool retBool = false;
            // GetUserLogic runs before the comparison, so editLogic is passed to
            // LogicDefferenceCheck only after that call.
            GetUserLogic();
            string[] defferenceData = logicCheck.LogicDefferenceCheck(editLogic, baseLogic).Split(new char[] { ',' });
            // Only the first field of the result is read here. The method returns false when that
            // field is "1" and true for any other value, including an empty string.
            if (defferenceData[0] == "1") { retBool = false; } else { retBool = true; }
            return retBool;
        }

        /// <summary>
        /// ファイルロジックと比較画面のロジックの差異を強調表示する
        /// </summary>
        /// <param name="deviceLogic">比較対象のロジック</param>
        public void DefferenceView(UserLogic deviceLogic)
        {
            ClearHighlighting();
            GetUserLogic();
            // The same comparison as DefferenceCheck, but against the logic passed in rather than
            // baseLogic, and the per-element fields after the first are used as well.
            string[] defferenceData = logicCheck.LogicDefferenceCheck(editLogic, deviceLogic).Split(new char[] { ',' });
            // Field 0 is the overall flag; when it is not "1", the view keeps only the cleared
            // colours from ClearHighlighting.
            if (defferenceData[0] == "1")
            {
                //差異がある場合
                for (int i = 1; i < defferenceData.Length; i++)
                {
                    // Each position i from 1 onward stands for one diagram element, and only
                    // fields equal to "1" are coloured. For example, "1,0,1,0,0,1" colours
                    // input_Control1 at position 2 and input_Control2 at position 5.
                    if (defferenceData[i] == "1")
                    {
                        // Indexes with no matching case change nothing.
                        ViewDefferenceArea(i);
                    }
                }
            }
        }

        /// <summary>
        /// 強調表示を解除する
        /// </summary>
        public void ClearHighlighting()
        {
            // Restores the base colour of each element that ViewErrorArea or ViewDefferenceArea
            // can colour. It must be kept in step with both: an element added to either
            // highlighter but not here would keep its highlight.
            input_Control1.Namebox.Fill = editModeTerminalColor;
            input_Control1.Frame.Stroke = editModeTerminalColor;
            input_Control2.Namebox.Fill = editModeTerminalColor;
            input_Control2.Frame.Stroke = editModeTerminalColor;
            input_Control3.Namebox.Fill = editModeTerminalColor;
            input_Control3.Frame.Stroke = editModeTerminalColor;
            input_Control4.Namebox.Fill = editModeTerminalColor;
            input_Control4.Frame.Stroke = editModeTerminalColor;
            control_namebox1.Fill = editModeTerminalColor;
            control_frame1.Stroke = editModeTerminalColor;
            control_namebox2.Fill = editModeTerminalColor;
            control_frame2.Stroke = editModeTerminalColor;
            control_namebox3.Fill = editModeTerminalColor;
            control_frame3.Stroke = editModeTerminalColor;
            input_time1.Background = editModetimeBoxColor;
            input_time2.Background = editModetimeBoxColor;
            input_time3.Background = editModetimeBoxColor;
            input_time4.Background = editModetimeBoxColor;
            // Connection lines do not share one base colour; each returns to the colour of its
            // input letter, aColor for A through gColor for G, on every control and output.
            control1_InA.Stroke = aColor;
            control1_InB.Stroke = bColor;
            control1_InC.Stroke = cColor;
            control1_InD.Stroke = dColor;
            control2_InA.Stroke = aColor;
            control2_InB.Stroke = bColor;
            control2_InC.Stroke = cColor;
            control2_InD.Stroke = dColor;
            control2_InE.Stroke = eColor;
            control3_InA.Stroke = aColor;
            control3_InB.Stroke = bColor;
            control3_InC.Stroke = cColor;
            control3_InD.Stroke = dColor;
            control3_InE.Stroke = eColor;
            output1_InA.Stroke = aColor;
            output1_InB.Stroke = bColor;
            output1_InC.Stroke = cColor;
            output1_InD.Stroke = dColor;
            output1_InE.Stroke = eColor;
            output1_InF.Stroke = fColor;
            output1_InG.Stroke = gColor;
            output2_InA.Stroke = aColor;
            output2_InB.Stroke = bColor;
            output2_InC.Stroke = cColor;
            output2_InD.Stroke = dColor;
            output2_InE.Stroke = eColor;
            output2_InF.Stroke = fColor;
            output2_InG.Stroke = gColor;
            control3_InF.Stroke = fColor;
            // The muting line and logic button outline use controlInBlockColor; the aux output and
            // interlock boxes use boxBaseColor; the delay boxes use the time-box colour.
            MutingSettingLine.Stroke = controlInBlockColor;
            auxOutput1.Background = boxBaseColor;
            auxOutput2.Background = boxBaseColor;
            auxOutput3.Background = boxBaseColor;
            auxOutput4.Background = boxBaseColor;
            auxOutput5.Background = boxBaseColor;
            interLock1.Background = boxBaseColor;
            interLock2.Background = boxBaseColor;
            output_OffDelay1.Background = editModetimeBoxColor;
            output_OnDelay1.Background = editModetimeBoxColor;
            output_OffDelay2.Background = editModetimeBoxColor;
            output_OnDelay2.Background = editModetimeBoxColor;
            FilterRec1.Stroke = editModeTerminalColor;
            FilterRec2.Stroke = editModeTerminalColor;
            FilterRec3.Stroke = editModeTerminalColor;
            FilterRec4.Stroke = editModeTerminalColor;
            logicButtonRec.Stroke = controlInBlockColor;
        }
        #endregion

        #region For Check
        /// <summary>
        /// エラー箇所を強調表示する
        /// </summary>
        /// <param name="errorData">エラーデータ</param>
        private void ViewErrorArea(string[] errorData)
        {
            // Every token is checked, including the first, and tokens with no case are skipped.
            // Errors add colour only, so several codes on the same control simply mark it more
            // than once.
            for (int i = 0; i < errorData.Length; i++)
            {
                switch (errorData[i])
                {
                    // In a two-digit code, the first digit picks the control (0 to 2 for control 1
                    // to 3), and a second digit of 0 to 3 picks input S1 to S4. That input box,
                    // the control box and the joining line are marked; "00" marks input_Control1,
                    // control 1 and line A.
                    case "00":
                        control_frame1.Stroke = logicErrorColor;
                        control_namebox1.Fill = logicErrorColor;
                        input_Control1.Namebox.Fill = logicErrorColor;
                        input_Control1.Frame.Stroke = logicErrorColor;
                        control1_InA.Stroke = logicErrorColor;
                        break;

                    case "01":
                        control_frame1.Stroke = logicErrorColor;
                        control_namebox1.Fill = logicErrorColor;
                        input_Control2.Namebox.Fill = logicErrorColor;
                        input_Control2.Frame.Stroke = logicErrorColor;
                        control1_InB.Stroke = logicErrorColor;
                        break;

                    case "02":
                        control_frame1.Stroke = logicErrorColor;
                        control_namebox1.Fill = logicErrorColor;
                        input_Control3.Namebox.Fill = logicErrorColor;
                        input_Control3.Frame.Stroke = logicErrorColor;
                        control1_InC.Stroke = logicErrorColor;
                        break;

                    case "03":
                        control_frame1.Stroke = logicErrorColor;
                        control_namebox1.Fill = logicErrorColor;
                        input_Control4.Namebox.Fill = logicErrorColor;
                        input_Control4.Frame.Stroke = logicErrorColor;
                        control1_InD.Stroke = logicErrorColor;
                        break;

                    // A second digit of 9 marks every input line of that control but not its
                    // boxes: A to D for control 1.
                    case "09":
                        control1_InA.Stroke = logicErrorColor;
                        control1_InB.Stroke = logicErrorColor;
                        control1_InC.Stroke = logicErrorColor;
                        control1_InD.Stroke = logicErrorColor;
                        break;

                    case "10":
                        control_frame2.Stroke = logicErrorColor;
                        control_namebox2.Fill = logicErrorColor;
                        input_Control1.Namebox.Fill = logicErrorColor;
                        input_Control1.Frame.Stroke = logicErrorColor;
                        control2_InA.Stroke = logicErrorColor;
                        break;

                    case "11":
                        control_frame2.Stroke = logicErrorColor;
                        control_namebox2.Fill = logicErrorColor;
                        input_Control2.Namebox.Fill = logicErrorColor;
                        input_Control2.Frame.Stroke = logicErrorColor;
                        control2_InB.Stroke = logicErrorColor;
                        break;

                    case "12":
                        control_frame2.Stroke = logicErrorColor;
                        control_namebox2.Fill = logicErrorColor;
                        input_Control3.Namebox.Fill = logicErrorColor;
                        input_Control3.Frame.Stroke = logicErrorColor;
                        control2_InC.Stroke = logicErrorColor;
                        break;

                    case "13":
                        control_frame2.Stroke = logicErrorColor;
                        control_namebox2.Fill = logicErrorColor;
                        input_Control4.Namebox.Fill = logicErrorColor;
                        input_Control4.Frame.Stroke = logicErrorColor;
                        control2_InD.Stroke = logicErrorColor;
                        break;

                    // Control 2 has one more input line than control 1, so "19" marks A to E.
                    case "19":
                        control2_InA.Stroke = logicErrorColor;
                        control2_InB.Stroke = logicErrorColor;
                        control2_InC.Stroke = logicErrorColor;
                        control2_InD.Stroke = logicErrorColor;
                        control2_InE.Stroke = logicErrorColor;
                        break;

                    case "20":
                        control_frame3.Stroke = logicErrorColor;
                        control_namebox3.Fill = logicErrorColor;
                        input_Control1.Namebox.Fill = logicErrorColor;
                        input_Control1.Frame.Stroke = logicErrorColor;
                        control3_InA.Stroke = logicErrorColor;
                        break;

                    case "21":
                        control_frame3.Stroke = logicErrorColor;
                        control_namebox3.Fill = logicErrorColor;
                        input_Control2.Namebox.Fill = logicErrorColor;
                        input_Control2.Frame.Stroke = logicErrorColor;
                        control3_InB.Stroke = logicErrorColor;
                        break;

                    case "22":
                        control_frame3.Stroke = logicErrorColor;
                        control_namebox3.Fill = logicErrorColor;
                        input_Control3.Namebox.Fill = logicErrorColor;
                        input_Control3.Frame.Stroke = logicErrorColor;
                        control3_InC.Stroke = logicErrorColor;
                        break;

                    case "23":
                        control_frame3.Stroke = logicErrorColor;
                        control_namebox3.Fill = logicErrorColor;
                        input_Control4.Namebox.Fill = logicErrorColor;
                        input_Control4.Frame.Stroke = logicErrorColor;
                        control3_InD.Stroke = logicErrorColor;
                        break;

                    // Control 3 has six input lines, so "29" marks A to F.
                    case "29":
                        control3_InA.Stroke = logicErrorColor;
                        control3_InB.Stroke = logicErrorColor;
                        control3_InC.Stroke = logicErrorColor;
                        control3_InD.Stroke = logicErrorColor;
                        control3_InE.Stroke = logicErrorColor;
                        control3_InF.Stroke = logicErrorColor;
                        break;

                    // "9999" is not tied to one control; it marks all seven input lines of both
                    // outputs.
                    case "9999":
                        output1_InA.Stroke = logicErrorColor;
                        output1_InB.Stroke = logicErrorColor;
                        output1_InC.Stroke = logicErrorColor;
                        output1_InD.Stroke = logicErrorColor;
                        output1_InE.Stroke = logicErrorColor;
                        output1_InF.Stroke = logicErrorColor;
                        output1_InG.Stroke = logicErrorColor;
                        output2_InA.Stroke = logicErrorColor;
                        output2_InB.Stroke = logicErrorColor;
                        output2_InC.Stroke = logicErrorColor;
                        output2_InD.Stroke = logicErrorColor;
                        output2_InE.Stroke = logicErrorColor;
                        output2_InF.Stroke = logicErrorColor;
                        output2_InG.Stroke = logicErrorColor;
                        break;
                }
            }
        }

        /// <summary>
        /// 差異箇所を強調表示する
        /// </summary>
        /// <param name="num">差異箇所を示す変数</param>
        private void ViewDefferenceArea(int num)
        {
            // Positions follow a fixed layout: 1 to 12 are three per input S1 to S4 (time box,
            // control box, filter), 13 to 30 are each control's box and then its input lines, and
            // 31 is the muting line. 32 to 49 are each output's off delay, on delay and lines A to
            // G, 50 and 51 the interlocks, 52 to 56 the aux outputs, and 57 the logic button
            // outline.
            switch (num)
            {
                // For example, position 7 is the first of the third group of three, so it colours
                // input_time3.
                case 1:
                    input_time1.Background = logicDifferenceColor;
                    break;

                case 2:
                    input_Control1.Namebox.Fill = logicDifferenceColor;
                    input_Control1.Frame.Stroke = logicDifferenceColor;
                    break;

                case 3:
                    FilterRec1.Stroke = logicDifferenceColor;
                    break;

                case 4:
                    input_time2.Background = logicDifferenceColor;
                    break;

                case 5:
                    input_Control2.Namebox.Fill = logicDifferenceColor;
                    input_Control2.Frame.Stroke = logicDifferenceColor;
                    break;

                case 6:
                    FilterRec2.Stroke = logicDifferenceColor;
                    break;

                case 7:
                    input_time3.Background = logicDifferenceColor;
                    break;

                case 8:
                    input_Control3.Namebox.Fill = logicDifferenceColor;
                    input_Control3.Frame.Stroke = logicDifferenceColor;
                    break;

                case 9:
                    FilterRec3.Stroke = logicDifferenceColor;
                    break;

                case 10:
                    input_time4.Background = logicDifferenceColor;
                    break;

                case 11:
                    input_Control4.Namebox.Fill = logicDifferenceColor;
                    input_Control4.Frame.Stroke = logicDifferenceColor;
                    break;

                case 12:
                    FilterRec4.Stroke = logicDifferenceColor;
                    break;

                // Control 1's box is followed by its four input lines, 14 to 17.
                case 13:
                    control_namebox1.Fill = logicDifferenceColor;
                    control_frame1.Stroke = logicDifferenceColor;
                    break;

                case 14:
                    control1_InA.Stroke = logicDifferenceColor;
                    break;

                case 15:
                    control1_InB.Stroke = logicDifferenceColor;
                    break;

                case 16:
                    control1_InC.Stroke = logicDifferenceColor;
                    break;

                case 17:
                    control1_InD.Stroke = logicDifferenceColor;
                    break;

                // Control 2's box is followed by five input lines, 19 to 23.
                case 18:
                    control_namebox2.Fill = logicDifferenceColor;
                    control_frame2.Stroke = logicDifferenceColor;
                    break;

                case 19:
                    control2_InA.Stroke = logicDifferenceColor;
                    break;

                case 20:
                    control2_InB.Stroke = logicDifferenceColor;
                    break;

                case 21:
                    control2_InC.Stroke = logicDifferenceColor;
                    break;

                case 22:
                    control2_InD.Stroke = logicDifferenceColor;
                    break;

                case 23:
                    control2_InE.Stroke = logicDifferenceColor;
                    break;

                // Control 3's box is followed by six input lines, 25 to 30.
                case 24:
                    control_namebox3.Fill = logicDifferenceColor;
                    control_frame3.Stroke = logicDifferenceColor;
                    break;

                case 25:
                    control3_InA.Stroke = logicDifferenceColor;
                    break;

                case 26:
                    control3_InB.Stroke = logicDifferenceColor;
                    break;

                case 27:
                    control3_InC.Stroke = logicDifferenceColor;
                    break;

                case 28:
                    control3_InD.Stroke = logicDifferenceColor;
                    break;

                case 29:
                    control3_InE.Stroke = logicDifferenceColor;
                    break;

                case 30:
                    control3_InF.Stroke = logicDifferenceColor;
                    break;

                case 31:
                    MutingSettingLine.Stroke = logicDifferenceColor;
                    break;

                // Output 1 takes nine positions, 32 to 40: off delay, on delay and then seven
                // input lines.
                case 32:
                    output_OffDelay1.Background = logicDifferenceColor;
                    break;

                case 33:
                    output_OnDelay1.Background = logicDifferenceColor;
                    break;

                case 34:
                    output1_InA.Stroke = logicDifferenceColor;
                    break;

                case 35:
                    output1_InB.Stroke = logicDifferenceColor;
                    break;

                case 36:
                    output1_InC.Stroke = logicDifferenceColor;
                    break;

                case 37:
                    output1_InD.Stroke = logicDifferenceColor;
                    break;

                case 38:
                    output1_InE.Stroke = logicDifferenceColor;
                    break;

                case 39:
                    output1_InF.Stroke = logicDifferenceColor;
                    break;

                case 40:
                    output1_InG.Stroke = logicDifferenceColor;
                    break;

                // Output 2 repeats output 1's layout nine positions later, 41 to 49.
                case 41:
                    output_OffDelay2.Background = logicDifferenceColor;
                    break;

                case 42:
                    output_OnDelay2.Background = logicDifferenceColor;
                    break;

                case 43:
                    output2_InA.Stroke = logicDifferenceColor;
                    break;

                case 44:
                    output2_InB.Stroke = logicDifferenceColor;
                    break;

                case 45:
                    output2_InC.Stroke = logicDifferenceColor;
                    break;

                case 46:
                    output2_InD.Stroke = logicDifferenceColor;
                    break;

                case 47:
                    output2_InE.Stroke = logicDifferenceColor;
                    break;

                case 48:
                    output2_InF.Stroke = logicDifferenceColor;
                    break;

                case 49:
                    output2_InG.Stroke = logicDifferenceColor;
                    break;

                // The interlock and aux output combo boxes are coloured by their background rather
                // than by a stroke.
                case 50:
                    interLock1.Background = logicDifferenceColor;
                    break;

                case 51:
                    interLock2.Background = logicDifferenceColor;
                    break;

                case 52:
                    auxOutput1.Background = logicDifferenceColor;
                    break;

                case 53:
                    auxOutput2.Background = logicDifferenceColor;
                    break;

                case 54:
                    auxOutput3.Background = logicDifferenceColor;
                    break;

                case 55:
                    auxOutput4.Background = logicDifferenceColor;
                    break;

                case 56:
                    auxOutput5.Background = logicDifferenceColor;
                    break;

                case 57:
                    logicButtonRec.Stroke = logicDifferenceColor;
                    break;
            }
        }
        #endregion

        #region For Input Control Edit
        /// <summary>
        /// マウス位置を基にウィンドウの表示位置を計算する
        /// </summary>
        /// <param name="width">ウィンドウの幅</param>
        /// <param name="height">ウィンドウの高さ</param>
        /// <param name="e">MouseButtonEventArgs</param>
        /// <returns>表示位置</returns>
        private Point CalcWindowPosition(double width, double height, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The mouse position is taken relative to this control and turned into screen
            // coordinates, so the dialog can be placed next to the click.
            Point position = new Point();
            Point mousePoint = e.GetPosition(this);
            Point screenPoint = this.PointToScreen(mousePoint);

            // The horizontal position is always the mouse's screen X; only the vertical position
            // changes.
            position.X = screenPoint.X;
            // The window opens below the mouse if its bottom fits within the primary screen's
            // height, or else above the mouse if its top stays above zero. Otherwise it is centred
            // on the mouse. With height 300, a screen height of 1080 and a mouse at Y 900, 1200
            // does not fit, 600 is above zero, so Y is 600.
            if (screenPoint.Y + height < System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height)
            {
                position.Y = screenPoint.Y;
            }
            else if (0 < screenPoint.Y - height)
            {
                position.Y = screenPoint.Y - height;
            }
            else
            {
                // With height 1000 and a mouse at Y 200, neither side fits, so Y is 200 − 500 =
                // −300.
                position.Y = screenPoint.Y - height / 2;
            }
            return position;
        }

        /// <summary>
        /// It is a method that displays a Simple setup screen according to the arguments.
        /// </summary>
        /// <param name="num">S(n)を示す変数</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void ShowInputControl(Int16 num, System.Windows.Input.MouseButtonEventArgs e)
        {
            // In simulation mode no dialog opens and the input's control type is left unchanged.
            if (!SimlationMode)
            {
                InputControl inputControl = new InputControl();
                // The owner is the window that contains this control, so the dialog stays over
                // that window.
                inputControl.Owner = Window.GetWindow(this);

                // The dialog starts from the current control type of input num, where num is the
                // index into InputUnit.
                inputControl.IUnitControlType = editLogic.InputUnit[num].Control;

                // ShowDialog blocks until the dialog closes. Its result is not checked, so the
                // lines after it always write back whatever IUnitControlType then holds and redraw
                // that input with UpdateInputControl.
                inputControl.ShowDialog();
                editLogic.InputUnit[num].Control = inputControl.IUnitControlType;
                UpdateInputControl(inputControl.IUnitControlType, num);
            }
        }
        #endregion

        #region For Simlation
        /// <summary>
        /// シミュレーションの結果を反映させる
        /// </summary>
        /// <param name="rect">操作された端子</param>
        /// <param name="logical">端子の論理状態</param>
        private void ReflectSimlationResult(Rectangle rect, ref bool logical)
        {
            // Flips the terminal's logical state and its fill. Because logical is passed by ref,
            // the caller's own variable is changed before the simulation reads the logic.
            if (logical == true)
            {
                rect.Fill = simlationOffTerminalColor;
                logical = false;
            }
            else
            {
                rect.Fill = simlationOnTerminalColor;
                logical = true;
            }
            // The simulation runs on editLogic after the flip, and the flags and outputs used
            // below are read after it returns.
            sim.simulate(editLogic);
            // The exit timer starts only when the muting exit flag is set and the timer is not
            // already running, so a running timer keeps counting from its first start. Its
            // interval is the parallel-muting exit time in seconds.
            if (editLogic.MutingExitFlag && exitTime.IsEnabled != true)
            {
                exitTime.Interval = TimeSpan.FromSeconds((double)editLogic.ParallelMuting.MutingExitTime);
                // Stop does not remove the Tick handler, so it is removed before it is added again;
                // ExitTimer_Tick then runs once per tick however often the timer was started.
                exitTime.Tick -= new EventHandler(ExitTimer_Tick);
                exitTime.Tick += new EventHandler(ExitTimer_Tick);
                exitTime.Start();
            }
            else if (editLogic.MutingExitFlag != true && exitTime.IsEnabled == true)
            {
                // When the flag clears while the timer runs, it is stopped so ExitTimer_Tick does
                // not fire for a muting that has ended.
                exitTime.Stop();
            
            }
            // TimeOutFlag is read on every call, and the timeout uses a fixed interval of three
            // seconds.
            if (editLogic.TimeOutFlag)
            {
                // Unlike the exit timer, this timeout is started on every simulation step while
                // TimeOutFlag is set. Its handler is removed first, so only one is ever attached.
                sMute_Timeout.Interval = new TimeSpan(0, 0, 3);
                sMute_Timeout.Tick -= new EventHandler(Timeout_Tick);
                sMute_Timeout.Tick += new EventHandler(Timeout_Tick);
                sMute_Timeout.Start();
            }
            else
            {
                // When TimeOutFlag is not set, the timeout is stopped, so Timeout_Tick can fire
                // only while the flag stays set.
                sMute_Timeout.Stop();
            }
            // The screen is refreshed last, after the simulation and timer handling, so it shows
            // this step's results.
            SimlationUpdate();
        }

        /// <summary>
        /// シミュレーション結果を画面に反映させる
        /// </summary>
        private void SimlationUpdate()
        {
            // The three control units at indexes 0 to 2 redraw their name box and frame from each
            // unit's simulated output.
            UpdateControlSimlateResult(control_namebox1, control_frame1, editLogic.ControlUnit[0].Output);
            UpdateControlSimlateResult(control_namebox2, control_frame2, editLogic.ControlUnit[1].Output);
            UpdateControlSimlateResult(control_namebox3, control_frame3, editLogic.ControlUnit[2].Output);
            // Each of the two output units has two outputs, giving four output terminals: Out1 and
            // Out2 from unit 0, and Out3 and Out4 from unit 1.
            UpdateSimlateResult(output_Out1, editLogic.OutputUnit[0].Output[0]);
            UpdateSimlateResult(output_Out2, editLogic.OutputUnit[0].Output[1]);
            UpdateSimlateResult(output_Out3, editLogic.OutputUnit[1].Output[0]);
            UpdateSimlateResult(output_Out4, editLogic.OutputUnit[1].Output[1]);
            // The aux outputs pass the selected index of their combo boxes rather than a simulated
            // value, so each one follows whichever item is chosen in its box.
            UpdateAuxOutputSimlateResult(aux_Out1, auxOutput1.SelectedIndex);
            UpdateAuxOutputSimlateResult(aux_Out2, auxOutput2.SelectedIndex);
            UpdateAuxOutputSimlateResult(aux_Out3, auxOutput3.SelectedIndex);
            UpdateAuxOutputSimlateResult(aux_Out4, auxOutput4.SelectedIndex);
            UpdateAuxOutputSimlateResult(aux_Out5, auxOutput5.SelectedIndex);
        }
        #endregion
    }
}
