/*
 * Moves data between a UserLogic object and the screen, and switches the screen between its normal
 * and print layouts. SetUserLogic stores the logic and calls UpdateUserLogicViewer, which redraws
 * the input diagrams, control and output lines, muting texts and combo boxes from it; GetUserLogic
 * later copies the control values back into that same stored object and folds the active muting
 * mode into the shared muting fields. ViewPrintData and ClearPrintData are a pair that fade the
 * print-only texts in and the editing controls out, and back again. UpdateInputControl hides every
 * diagram of one input slot before showing the one for its type.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SF_C20
{
    /// <summary>
    /// UserLogicViewer.xaml の相互作用ロジック
    /// </summary>
    public partial class UserLogicViewer : UserControl
    {
        /// <summary>
        /// Switches the screen to the print layout. It fills and shows the device and application
        /// details, and hides the mode buttons and the logic button. Opacity is used instead of
        /// Visibility, so hidden parts keep their space and the layout does not shift between
        /// screen and print.
        /// </summary>
        public void ViewPrintData()
        {
            // The current culture's date format is used, and any '-' separators are changed to
            // '/'.
            string nSystemDate = DateTimeOffset.Now.DateTime.ToString();
            // ToString with no format gives the current culture's short date and long time, and
            // Replace changes every '-' in that text, so a culture that writes dates with dots
            // keeps its dots. The next clock tick replaces this text with the timer's fixed
            // format.
            DayTime.Text = nSystemDate.Replace('-', '/');
            // DayTime is shown here and faded out only by ClearPrintData.
            DayTime.Opacity = ON_OPACITY_VALUE;
            // Each caption is joined to its value with nothing in between, so any colon or space
            // has to be part of the resource text itself.
            ConectingDeviceName.Text = Properties.Resources.ULV_Print_Info3 + DeviceName;
            ConectingDeviceVersion.Text = Properties.Resources.ULV_Print_Info4 + DeviceVersion;
            ConectingDeviceSerialNumber.Text = Properties.Resources.ULV_Print_Info5 + DeviceSerialNumber;
            // The version comes from the file of the executing assembly, so it is the program's
            // own file version; the connected device's version is the separate DeviceVersion value
            // shown above.
            System.Diagnostics.FileVersionInfo version = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string[] seVer = version.FileVersion.Split('.');
            ApplicationVersion.Text = Properties.Resources.ULV_Print_Info2 + seVer[0] + "." + seVer[1].PadLeft (2, '0');
            // If FileDescription is null, the concatenation treats it as empty and the caption is
            // shown alone.
            ApplicationName.Text = Properties.Resources.ULV_Print_Info1 + version.FileDescription;
            ConectingDeviceName.Opacity = ON_OPACITY_VALUE;
            ConectingDeviceVersion.Opacity = ON_OPACITY_VALUE;
            ConectingDeviceSerialNumber.Opacity = ON_OPACITY_VALUE;
            ApplicationName.Opacity = ON_OPACITY_VALUE;
            ApplicationVersion.Opacity = ON_OPACITY_VALUE;

            // Faded elements still take part in layout, and since Opacity leaves IsHitTestVisible
            // unchanged they can still receive mouse input.
            mode.Opacity = OFF_OPACITY_VALUE;
            EditModeButton.Opacity = OFF_OPACITY_VALUE;
            SimlationModeButton.Opacity = OFF_OPACITY_VALUE;
            EditModeButtonText.Opacity = OFF_OPACITY_VALUE;
            SimlationModeButtonText.Opacity = OFF_OPACITY_VALUE;

            // editLogic must already be set through SetUserLogic; if it is still null, this line
            // throws NullReferenceException.
            logicSetting.Text = Properties.Resources.ULV_Print_Info6 + editLogic.LogicCustomer;
            // The customer and comment texts are built the same way as the device details, caption
            // first and value straight after it.
            comment.Text = Properties.Resources.ULV_Print_Info7 + editLogic.LogicComment;
            logicSetting.Opacity = ON_OPACITY_VALUE;
            comment.Opacity = ON_OPACITY_VALUE;
            logicButton.Opacity = OFF_OPACITY_VALUE;
            logicButtonRec.Opacity = OFF_OPACITY_VALUE;

            // filterValue appears only in the print layout; ClearPrintData hides it again.
            filterValue.Opacity = ON_OPACITY_VALUE;
            // The title is the filter caption followed directly by the seconds unit, with nothing
            // added between them.
            textFilterTitle.Text = Properties.Resources.ULV_Filter + Properties.Resources.COMMON_Second;

            // Only one muting grid is shown, depending on the muting mode. If the first control
            // unit uses neither muting mode, both grids keep the opacity they already had.
            if (editLogic.ControlUnit[0].Control == ControlUnit.ControlTypes.ParallelMuting)
            {
                // Only the first control unit decides which grid prints; control units 2 and 3 are
                // not checked.
                parallelGrid.Opacity = ON_OPACITY_VALUE;
                sequentialGrid.Opacity = OFF_OPACITY_VALUE;
            }
            else if (  editLogic.ControlUnit[0].Control == ControlUnit.ControlTypes.SequentialMuting)
            {
                parallelGrid.Opacity = OFF_OPACITY_VALUE;
                sequentialGrid.Opacity = ON_OPACITY_VALUE;
            }
                
        }

        /// <summary>
        /// Hides every muting and override element, including both muting grids.
        /// </summary>
        public void ClearMutingData()
        {
            // A grid's opacity multiplies into everything inside it, so fading a grid at the end
            // also fades whatever muting texts it holds, in addition to the texts faded one by one
            // here.
            MutingTitle.Opacity = OFF_OPACITY_VALUE;
            MBar.Opacity = OFF_OPACITY_VALUE;
            MSensorMaxTime.Opacity = OFF_OPACITY_VALUE;
            MMaxValidTime.Opacity = OFF_OPACITY_VALUE;
            MInputCondition.Opacity = OFF_OPACITY_VALUE;
            OverrideTitle.Opacity = OFF_OPACITY_VALUE;
            OBar.Opacity = OFF_OPACITY_VALUE;
            OMaxValidTime.Opacity = OFF_OPACITY_VALUE;
            parallelGrid.Opacity = OFF_OPACITY_VALUE;
            sequentialGrid.Opacity = OFF_OPACITY_VALUE;
        }

        /// <summary>
        /// Undoes ViewPrintData. The device labels are reset to their bare captions, so old device
        /// details do not stay in the text while it is hidden.
        /// </summary>
        public void ClearPrintData()
        {
            // Each element that ViewPrintData changed is set back. DayTime is only faded, so its
            // printed text stays until the next clock tick rewrites it.
            DayTime.Opacity = OFF_OPACITY_VALUE;
            ConectingDeviceName.Text = Properties.Resources.ULV_Print_Info3;
            ConectingDeviceVersion.Text = Properties.Resources.ULV_Print_Info4;
            ConectingDeviceSerialNumber.Text = Properties.Resources.ULV_Print_Info5;
            ConectingDeviceName.Opacity = OFF_OPACITY_VALUE;
            ConectingDeviceVersion.Opacity = OFF_OPACITY_VALUE;
            ConectingDeviceSerialNumber.Opacity = OFF_OPACITY_VALUE;
            ApplicationName.Opacity = OFF_OPACITY_VALUE;
            ApplicationVersion.Opacity = OFF_OPACITY_VALUE;

            // The mode caption and buttons come back at full opacity; their handlers stay attached
            // throughout, so they work as before.
            mode.Opacity = ON_OPACITY_VALUE;
            EditModeButton.Opacity = ON_OPACITY_VALUE;
            SimlationModeButton.Opacity = ON_OPACITY_VALUE;
            EditModeButtonText.Opacity = ON_OPACITY_VALUE;
            SimlationModeButtonText.Opacity = ON_OPACITY_VALUE;

            // logicSetting and comment keep their printed text while faded; only the device labels
            // are reset to bare captions.
            logicSetting.Opacity = OFF_OPACITY_VALUE;
            comment.Opacity = OFF_OPACITY_VALUE;
            logicButton.Opacity = ON_OPACITY_VALUE;
            logicButtonRec.Opacity = ON_OPACITY_VALUE;

            filterValue.Opacity = OFF_OPACITY_VALUE;

            // Both muting grids are hidden on screen; ViewPrintData shows one of them again for
            // printing.
            parallelGrid.Opacity = OFF_OPACITY_VALUE;
            sequentialGrid.Opacity = OFF_OPACITY_VALUE;
        }

        
        /// <param name="eLogic"></param>
        public void SetUserLogic(UserLogic eLogic)
        {
            // editLogic is the instance this screen edits and returns. baseLogic is built with the
            // copy constructor and is kept apart from the edits.
            editLogic = eLogic;
            baseLogic = new UserLogic (eLogic);
            // The controls are filled from editLogic, so later edits and GetUserLogic work on this
            // same instance.
            UpdateUserLogicViewer(editLogic);
        }

        /// <summary>
        /// Copies the current control values into editLogic and fills the shared muting fields from
        /// the active muting mode, then returns editLogic.
        /// </summary>
        public UserLogic GetUserLogic()
        {
            #region wpftoolkit NuClear対応
            // wpftoolkit の NuClear非対応対策
            editLogic.InputUnit[0].SafetyInputDiscrepancyTime = (double)input_time1.Value;
            // Value is a nullable double, and casting it to double throws
            // InvalidOperationException when a box holds no value, so each of these boxes must
            // hold a number before GetUserLogic runs, including boxes that are faded out.
            editLogic.InputUnit[1].SafetyInputDiscrepancyTime = (double)input_time2.Value;
            editLogic.InputUnit[2].SafetyInputDiscrepancyTime = (double)input_time3.Value;
            editLogic.InputUnit[3].SafetyInputDiscrepancyTime = (double)input_time4.Value;
            // Output delays are copied the same way: unit 0 from the first pair of boxes, unit 1
            // from the second pair.
            editLogic.OutputUnit[0].OffDelayTime = (double)output_OffDelay1.Value;
            editLogic.OutputUnit[0].OnDelayTime = (double)output_OnDelay1.Value;
            editLogic.OutputUnit[1].OffDelayTime = (double)output_OffDelay2.Value;
            editLogic.OutputUnit[1].OnDelayTime = (double)output_OnDelay2.Value;
            #endregion

            // SelectedIndex is cast straight to the enum, so the item order of each combo box must
            // match the enum's values. If nothing is selected, the index is -1 and the enum gets
            // -1.
            editLogic.AuxiliarOutput[0] = (UserLogic.AuxiliaryOutputs)auxOutput1.SelectedIndex;
            editLogic.AuxiliarOutput[1] = (UserLogic.AuxiliaryOutputs)auxOutput2.SelectedIndex;
            editLogic.AuxiliarOutput[2] = (UserLogic.AuxiliaryOutputs)auxOutput3.SelectedIndex;
            editLogic.AuxiliarOutput[3] = (UserLogic.AuxiliaryOutputs)auxOutput4.SelectedIndex;
            editLogic.AuxiliarOutput[4] = (UserLogic.AuxiliaryOutputs)auxOutput5.SelectedIndex;
            // The interlock boxes follow the same index-to-enum rule, each into its own enum type.
            editLogic.Interlock1 = (UserLogic.InterLocks1)interLock1.SelectedIndex;
            editLogic.Interlock2 = (UserLogic.InterLocks2)interLock2.SelectedIndex;
            // The connected device's version is stamped onto the logic on every read.
            editLogic.ProgramVersion = DeviceVersion;

            // Only the settings of the active muting mode reach the shared fields. The other
            // mode's settings stay in SeqMuting or ParallelMuting but are not used by these
            // fields.
            if (editLogic.ControlUnit[0].Control == ControlUnit.ControlTypes.SequentialMuting)
            {
                // MutingInputCondition ,MutingSensorMaxValidTime , OverrideMaxValidTime 
                // はセンサミューティングと共通なので、シーケンスミューティングの値をベースロジックに反映しておく
                editLogic.MutingInputCondition = editLogic.SeqMuting.MutingInputCondition;

                // The valid times and the input condition are copied unchanged; only the time
                // difference below is limited. A negative difference passes that test and is
                // copied as is, so -3 stays -3.
                editLogic.MutingSensorMaxValidTime = editLogic.SeqMuting.MutingSensorMaxValidTime;
                editLogic.OverrideMaxValidTime = editLogic.SeqMuting.OverrideMaxValidTime;

                // A sequential muting difference above 10 or equal to 0 is stored as 10; any value
                // from 1 to 10 is copied as is. For example, 0 becomes 10, 15 becomes 10 and 7
                // stays 7. The parallel branch below copies its value without this limit.
                if (editLogic.SeqMuting.MutingSensorMaxTimeDiff  > 10 || editLogic.SeqMuting.MutingSensorMaxTimeDiff == 0 )
                     editLogic.MutingSensorMaxTimeDiff = 10;
                else 
                    editLogic.MutingSensorMaxTimeDiff = (short) editLogic.SeqMuting.MutingSensorMaxTimeDiff ;
                

            }
            else
            {
                // Any control type other than sequential muting takes the shared muting fields
                // from the parallel settings, including types that are not muting at all.
                editLogic.MutingInputCondition = editLogic.ParallelMuting.MutingInputCondition;
                // In this branch all four shared fields come from ParallelMuting, with the time
                // difference narrowed to short by the cast.
                editLogic.MutingSensorMaxTimeDiff  = (short) editLogic.ParallelMuting.MutingSensorMaxTimeDiff;
                editLogic.MutingSensorMaxValidTime = editLogic.ParallelMuting.MutingSensorMaxValidTime;
                editLogic.OverrideMaxValidTime = editLogic.ParallelMuting.OverrideMaxValidTime;
            }

            // This returns the same editLogic instance that the screen edits, not a copy. Later
            // changes on either side are shared.
            return editLogic;
        }

        /// <param name="logic"></param>
        public void UpdateUserLogicViewer(UserLogic logic)
        {
            //安全入力
            UpdateInputControl(logic.InputUnit[0].Control, 0);
            // Slots 0 to 3 pair each InputUnit with its own set of diagrams, and each call also
            // runs FilterInit for that slot.
            UpdateInputControl(logic.InputUnit[1].Control, 1);
            UpdateInputControl(logic.InputUnit[2].Control, 2);
            UpdateInputControl(logic.InputUnit[3].Control, 3);

            // The times are written even for types that fade the spin box out, so a hidden box
            // still carries the logic's value for GetUserLogic.
            input_time1.Value = logic.InputUnit[0].SafetyInputDiscrepancyTime;
            input_time2.Value = logic.InputUnit[1].SafetyInputDiscrepancyTime;
            input_time3.Value = logic.InputUnit[2].SafetyInputDiscrepancyTime;
            input_time4.Value = logic.InputUnit[3].SafetyInputDiscrepancyTime;

            //コントロール部第１画面
            UpdateContolLine(control1_LineA, logic.ControlUnit[0].Input[0]);
            // Control unit 0 draws four input lines, unit 1 five and unit 2 six, so each
            // ControlUnit[n].Input must hold at least that many entries or the indexing throws.
            UpdateContolLine(control1_LineB, logic.ControlUnit[0].Input[1]);
            UpdateContolLine(control1_LineC, logic.ControlUnit[0].Input[2]);
            UpdateContolLine(control1_LineD, logic.ControlUnit[0].Input[3]);
           
            // Only control unit 0's type is passed to UpdateMutingButton here.
            UpdateMutingButton( logic.ControlUnit[0].Control);

            // These screen labels always show the sequential muting values, whatever the current
            // control type is.
            MSensorMaxTime.Text = Properties.Resources.MS_MaxDiffTime + "："+ logic.SeqMuting.MutingSensorMaxTimeDiff + Properties.Resources.COMMON_Second;
            // Numbers joined to strings are formatted with the current culture, so a value of 1.5
            // shows as 1,5 where the comma is the decimal mark.
            MMaxValidTime.Text = Properties.Resources.MS_MaxValidTime + "：" + logic.SeqMuting.MutingSensorMaxValidTime + Properties.Resources.COMMON_Second;
            // OMaxValidTime uses the same MS_MaxValidTime caption as MMaxValidTime and differs
            // only in reading OverrideMaxValidTime.
            OMaxValidTime.Text = Properties.Resources.MS_MaxValidTime + "：" + logic.SeqMuting.OverrideMaxValidTime + Properties.Resources.COMMON_Second;

            // If the condition matches none of the cases, the previous text stays.
            switch (logic.SeqMuting.MutingInputCondition)
            {

                case Muting.MutingInputConditions.NoPriority:
                    MInputCondition.Text = Properties.Resources.MS_MutingInputCondition + ":" + 
                        Properties.Resources.MS_MutingInputCondition_NoPriority ;
                    break;
                    
                // A_D selects the AD-priority caption here and in the parallel switch below.
                case Muting.MutingInputConditions.A_D:
                 
                    MInputCondition.Text = Properties.Resources.MS_MutingInputCondition + ":" +
                        Properties.Resources.MS_MutingInputCondition_ADPriority;
                    break;
              
                case Muting.MutingInputConditions.B_C:
                    MInputCondition.Text = Properties.Resources.MS_MutingInputCondition + ":" +
                        Properties.Resources.MS_MutingInputCondition_DPriority ;
                    break;
            }
            #region Parallel

            // The parallel texts are filled whatever the control type, like the sequential ones,
            // and become visible only when the print layout raises parallelGrid.
            parallelMSensorMaxTime.Text = Properties.Resources.MS_MaxDiffTime + "：" + logic.ParallelMuting.MutingSensorMaxTimeDiff 
                + Properties.Resources.COMMON_Second;
            // The parallel valid times reuse the sequential captions but read their values from
            // ParallelMuting.
            parallelMMaxValidTime.Text = Properties.Resources.MS_MaxValidTime + "：" + logic.ParallelMuting.MutingSensorMaxValidTime  + Properties.Resources.COMMON_Second;
            parallelOMaxValidTime.Text = Properties.Resources.MS_MaxValidTime + "：" + logic.ParallelMuting.OverrideMaxValidTime  + Properties.Resources.COMMON_Second;
            // The exit time is shown with one decimal place, so 2 is shown as "2.0".
            parallelLeaveTime.Text = Properties.Resources.MS_ExitTime + ":" +
                            logic.ParallelMuting.MutingExitTime.ToString("0.0") + Properties.Resources.COMMON_Second;

            // If the condition matches none of the cases, the previous text stays.
            switch (logic.ParallelMuting.MutingInputCondition)
            {

                case Muting.MutingInputConditions.NoPriority:
                    parallelMInputCondition.Text = Properties.Resources.MS_MutingInputCondition + ":"
                        + Properties.Resources.MS_MutingInputCondition_NoPriority;
                    break;

                case Muting.MutingInputConditions.A_D:
                    parallelMInputCondition.Text = Properties.Resources.MS_MutingInputCondition + ":"
                        + Properties.Resources.MS_MutingInputCondition_ADPriority;
                    break;

                case Muting.MutingInputConditions.B_C:
                    parallelMInputCondition.Text = Properties.Resources.MS_MutingInputCondition + ":"
                        + Properties.Resources.MS_MutingInputCondition_BPriority;
                    break;
            }

            #endregion
            // UpdateControl is called after the muting texts are filled in.
            UpdateControl(logic.ControlUnit[0].Control, 0);

            //コントロール部第２画面
            UpdateContolLine(control2_LineA, logic.ControlUnit[1].Input[0]);
            UpdateContolLine(control2_LineB, logic.ControlUnit[1].Input[1]);
            UpdateContolLine(control2_LineC, logic.ControlUnit[1].Input[2]);
            UpdateContolLine(control2_LineD, logic.ControlUnit[1].Input[3]);
            UpdateContolLine(control2_LineE, logic.ControlUnit[1].Input[4]);
            // Unit 1 draws its five lines before UpdateControl runs, the same lines-then-control
            // order as unit 0.
            UpdateControl(logic.ControlUnit[1].Control, 1);

            //コントロール部第３画面
            UpdateContolLine(control3_LineA, logic.ControlUnit[2].Input[0]);
            // Control unit 2 draws six lines, A to F, the most of any control unit.
            UpdateContolLine(control3_LineB, logic.ControlUnit[2].Input[1]);
            UpdateContolLine(control3_LineC, logic.ControlUnit[2].Input[2]);
            UpdateContolLine(control3_LineD, logic.ControlUnit[2].Input[3]);
            UpdateContolLine(control3_LineE, logic.ControlUnit[2].Input[4]);
            UpdateContolLine(control3_LineF, logic.ControlUnit[2].Input[5]);
            UpdateControl(logic.ControlUnit[2].Control, 2);

            //出力部第１
            UpdateOutputConfigure(Output1_LineA, Output1_LongLineA,logic.OutputUnit[0].Input[0]);
            // Each row passes its short and long path together with one input of the output unit;
            // output units 1 and 2 both read Input[0] to Input[6].
            UpdateOutputConfigure(Output1_LineB, Output1_LongLineB,logic.OutputUnit[0].Input[1]);
            UpdateOutputConfigure(Output1_LineC, Output1_LongLineC,logic.OutputUnit[0].Input[2]);
            UpdateOutputConfigure(Output1_LineD, Output1_LongLineD,logic.OutputUnit[0].Input[3]);
            UpdateOutputConfigure(Output1_LineE, Output1_LongLineE,logic.OutputUnit[0].Input[4]);
            UpdateOutputConfigure(Output1_LineF, Output1_LongLineF,logic.OutputUnit[0].Input[5]);
            UpdateOutputConfigure(Output1_LineG, Output1_LongLineG,logic.OutputUnit[0].Input[6]);

            // The delays are written after all seven rows, and GetUserLogic reads them back from
            // these same boxes.
            output_OffDelay1.Value = logic.OutputUnit[0].OffDelayTime;
            output_OnDelay1.Value = logic.OutputUnit[0].OnDelayTime;

            //出力部第２
            UpdateOutputConfigure(Output2_LineA, Output2_LongLineA, logic.OutputUnit[1].Input[0]);
            // Output unit 2 uses the same seven rows as unit 1, each with its own pair of paths.
            UpdateOutputConfigure(Output2_LineB, Output2_LongLineB, logic.OutputUnit[1].Input[1]);
            UpdateOutputConfigure(Output2_LineC, Output2_LongLineC, logic.OutputUnit[1].Input[2]);
            UpdateOutputConfigure(Output2_LineD, Output2_LongLineD, logic.OutputUnit[1].Input[3]);
            UpdateOutputConfigure(Output2_LineE, Output2_LongLineE, logic.OutputUnit[1].Input[4]);
            UpdateOutputConfigure(Output2_LineF, Output2_LongLineF, logic.OutputUnit[1].Input[5]);
            UpdateOutputConfigure(Output2_LineG, Output2_LongLineG, logic.OutputUnit[1].Input[6]);
            
            output_OffDelay2.Value = logic.OutputUnit[1].OffDelayTime;
            output_OnDelay2.Value = logic.OutputUnit[1].OnDelayTime;

            //補助出力部
            auxOutput1.SelectedIndex = (int)logic.AuxiliarOutput[0];
            // This is the reverse of the casts in GetUserLogic: an enum value n selects the item
            // at index n of its box.
            auxOutput2.SelectedIndex = (int)logic.AuxiliarOutput[1];
            auxOutput3.SelectedIndex = (int)logic.AuxiliarOutput[2];
            auxOutput4.SelectedIndex = (int)logic.AuxiliarOutput[3];
            auxOutput5.SelectedIndex = (int)logic.AuxiliarOutput[4];

            // The interlock enums are used directly as combo box indexes, in the same way as the
            // auxiliary outputs.
            int interlock1Index = (int)logic.Interlock1;
            int interlock2Index = (int)logic.Interlock2;
            // Setting SelectedIndex raises SelectionChanged when the index changes, so
            // interLock1_SelectionChanged and interLock2_SelectionChanged run during this update,
            // after every other control has been filled.
            interLock1.SelectedIndex = interlock1Index;
            interLock2.SelectedIndex = interlock2Index;
        }

        #region xaml内部処理

        /// <param name="imct"></param>
        /// <param name="inputControlNum"></param>
        public void UpdateInputControl(InputUnit.ControlTypes imct, int inputControlNum)
        {
            #region Invisible
            //Invisibleで隠す
            switch (inputControlNum)
            {
                // Every diagram of the slot is collapsed first, so a type change leaves no old
                // diagram behind; Collapsed also frees the layout space the diagram used. A type
                // that the second switch does not list leaves all twelve diagrams collapsed and
                // the time controls faded.
                case 0:
                    _2NC1.Visibility = Visibility.Collapsed;
                    _1NO_1NC1.Visibility = Visibility.Collapsed;
                    PNP_Same1.Visibility = Visibility.Collapsed;
                    Muting_Same1.Visibility = Visibility.Collapsed;
                    Muting_Deff1.Visibility = Visibility.Collapsed;
                    Override1.Visibility = Visibility.Collapsed;
                    KeySelect1.Visibility = Visibility.Collapsed;
                    Test1.Visibility = Visibility.Collapsed;
                    _1NC1.Visibility = Visibility.Collapsed;
                    PNP_Deff1.Visibility = Visibility.Collapsed;
                    ConnectionLess1.Visibility = Visibility.Collapsed;
                    PNP_One1.Visibility = Visibility.Collapsed;
                    // The discrepancy label and spinner are hidden with Opacity, so they keep
                    // their layout space. Below, only the _2NC and _1NO_1NC types show them again.
                    input_s1.Opacity = OFF_OPACITY_VALUE;
                    input_time1.Opacity = OFF_OPACITY_VALUE;
                    break;
                // Each slot case hides the same twelve views, with the slot number as the name
                // suffix.
                case 1:
                    _2NC2.Visibility = Visibility.Collapsed;
                    _1NO_1NC2.Visibility = Visibility.Collapsed;
                    PNP_Same2.Visibility = Visibility.Collapsed;
                    Muting_Same2.Visibility = Visibility.Collapsed;
                    Muting_Deff2.Visibility = Visibility.Collapsed;
                    Override2.Visibility = Visibility.Collapsed;
                    KeySelect2.Visibility = Visibility.Collapsed;
                    Test2.Visibility = Visibility.Collapsed;
                    _1NC2.Visibility = Visibility.Collapsed;
                    PNP_Deff2.Visibility = Visibility.Collapsed;
                    ConnectionLess2.Visibility = Visibility.Collapsed;
                    PNP_One2.Visibility = Visibility.Collapsed;
                    input_s2.Opacity = OFF_OPACITY_VALUE;
                    input_time2.Opacity = OFF_OPACITY_VALUE;
                    break;
                case 2:
                    _2NC3.Visibility = Visibility.Collapsed;
                    _1NO_1NC3.Visibility = Visibility.Collapsed;
                    PNP_Same3.Visibility = Visibility.Collapsed;
                    Muting_Same3.Visibility = Visibility.Collapsed;
                    Muting_Deff3.Visibility = Visibility.Collapsed;
                    Override3.Visibility = Visibility.Collapsed;
                    KeySelect3.Visibility = Visibility.Collapsed;
                    Test3.Visibility = Visibility.Collapsed;
                    _1NC3.Visibility = Visibility.Collapsed;
                    PNP_Deff3.Visibility = Visibility.Collapsed;
                    ConnectionLess3.Visibility = Visibility.Collapsed;
                    PNP_One3.Visibility = Visibility.Collapsed;
                    input_s3.Opacity = OFF_OPACITY_VALUE;
                    input_time3.Opacity = OFF_OPACITY_VALUE;
                    break;
                // Slot numbers stop at 3; any other value matches no case here or in the type
                // switch below, so nothing is hidden or shown, yet FilterInit is still called with
                // that number.
                case 3:
                    _2NC4.Visibility = Visibility.Collapsed;
                    _1NO_1NC4.Visibility = Visibility.Collapsed;
                    PNP_Same4.Visibility = Visibility.Collapsed;
                    Muting_Same4.Visibility = Visibility.Collapsed;
                    Muting_Deff4.Visibility = Visibility.Collapsed;
                    Override4.Visibility = Visibility.Collapsed;
                    KeySelect4.Visibility = Visibility.Collapsed;
                    Test4.Visibility = Visibility.Collapsed;
                    _1NC4.Visibility = Visibility.Collapsed;
                    PNP_Deff4.Visibility = Visibility.Collapsed;
                    ConnectionLess4.Visibility = Visibility.Collapsed;
                    PNP_One4.Visibility = Visibility.Collapsed;
                    input_s4.Opacity = OFF_OPACITY_VALUE;
                    input_time4.Opacity = OFF_OPACITY_VALUE;
                    break;
            }
            #endregion


            #region Visible
            //Visibleで再表示
            switch (imct)
            {
                // Two-channel types show the discrepancy time, so its label and spinner become
                // visible again.
                case InputUnit.ControlTypes._2NC:
                    // For example, changing slot 2 from PNP_Same to _2NC: case 1 above collapses
                    // all twelve views, including PNP_Same2, and fades input_s2 and input_time2;
                    // this case then shows _2NC2 and fades the label and box back in.
                    switch (inputControlNum)
                    {
                        case 0:
                            _2NC1.Visibility = Visibility.Visible;
                            input_s1.Opacity = ON_OPACITY_VALUE;
                            input_time1.Opacity = ON_OPACITY_VALUE;
                            break;
                        case 1:
                            _2NC2.Visibility = Visibility.Visible;
                            input_s2.Opacity = ON_OPACITY_VALUE;
                            input_time2.Opacity = ON_OPACITY_VALUE;
                            break;
                        case 2:
                            _2NC3.Visibility = Visibility.Visible;
                            input_s3.Opacity = ON_OPACITY_VALUE;
                            input_time3.Opacity = ON_OPACITY_VALUE;
                            break;
                        case 3:
                            _2NC4.Visibility = Visibility.Visible;
                            input_s4.Opacity = ON_OPACITY_VALUE;
                            input_time4.Opacity = ON_OPACITY_VALUE;
                            break;
                    }
                    break;
                // _1NO_1NC differs from _2NC only in which diagram it shows; both bring the
                // discrepancy label and box back.
                case InputUnit.ControlTypes._1NO_1NC:
                    switch (inputControlNum)
                    {
                        case 0:
                            _1NO_1NC1.Visibility = Visibility.Visible;
                            input_s1.Opacity = ON_OPACITY_VALUE;
                            input_time1.Opacity = ON_OPACITY_VALUE;
                            break;
                        case 1:
                            _1NO_1NC2.Visibility = Visibility.Visible;
                            input_s2.Opacity = ON_OPACITY_VALUE;
                            input_time2.Opacity = ON_OPACITY_VALUE;
                            break;
                        case 2:
                            _1NO_1NC3.Visibility = Visibility.Visible;
                            input_s3.Opacity = ON_OPACITY_VALUE;
                            input_time3.Opacity = ON_OPACITY_VALUE;
                            break;
                        case 3:
                            _1NO_1NC4.Visibility = Visibility.Visible;
                            input_s4.Opacity = ON_OPACITY_VALUE;
                            input_time4.Opacity = ON_OPACITY_VALUE;
                            break;
                    }
                    break;
                // From here on, single-channel and other types show only their diagram. Their
                // discrepancy spinner stays hidden, but its value is still written back in
                // GetUserLogic.
                case InputUnit.ControlTypes._1NC:
                    switch (inputControlNum)
                    {
                        case 0:
                            _1NC1.Visibility = Visibility.Visible;
                            break;
                        case 1:
                            _1NC2.Visibility = Visibility.Visible;
                            break;
                        case 2:
                            _1NC3.Visibility = Visibility.Visible;
                            break;
                        case 3:
                            _1NC4.Visibility = Visibility.Visible;
                            break;
                    }
                    break;
                case InputUnit.ControlTypes.PNP_Same:
                    switch (inputControlNum)
                    {
                        case 0:
                            PNP_Same1.Visibility = Visibility.Visible;
                            break;
                        case 1:
                            PNP_Same2.Visibility = Visibility.Visible;
                            break;
                        case 2:
                            PNP_Same3.Visibility = Visibility.Visible;
                            break;
                        case 3:
                            PNP_Same4.Visibility = Visibility.Visible;
                            break;
                    }
                    break;
                case InputUnit.ControlTypes.PNP_Deff:
                    switch (inputControlNum)
                    {
                        case 0:
                            PNP_Deff1.Visibility = Visibility.Visible;
                            break;
                        case 1:
                            PNP_Deff2.Visibility = Visibility.Visible;
                            break;
                        case 2:
                            PNP_Deff3.Visibility = Visibility.Visible;
                            break;
                        case 3:
                            PNP_Deff4.Visibility = Visibility.Visible;
                            break;
                    }
                    break;
                // Muting and override inputs show only their own diagrams; nothing in this method
                // ties them to the muting texts or to the control type.
                case InputUnit.ControlTypes.Muting_Same:
                    switch (inputControlNum)
                    {
                        case 0:
                            Muting_Same1.Visibility = Visibility.Visible;
                            break;
                        case 1:
                            Muting_Same2.Visibility = Visibility.Visible;
                            break;
                        case 2:
                            Muting_Same3.Visibility = Visibility.Visible;
                            break;
                        case 3:
                            Muting_Same4.Visibility = Visibility.Visible;
                            break;
                    }
                    break;
                case InputUnit.ControlTypes.Muting_Deff:
                    switch (inputControlNum)
                    {
                        case 0:
                            Muting_Deff1.Visibility = Visibility.Visible;
                            break;
                        case 1:
                            Muting_Deff2.Visibility = Visibility.Visible;
                            break;
                        case 2:
                            Muting_Deff3.Visibility = Visibility.Visible;
                            break;
                        case 3:
                            Muting_Deff4.Visibility = Visibility.Visible;
                            break;
                    }
                    break;
                case InputUnit.ControlTypes.Override:
                    switch (inputControlNum)
                    {
                        case 0:
                            Override1.Visibility = Visibility.Visible;
                            break;
                        case 1:
                            Override2.Visibility = Visibility.Visible;
                            break;
                        case 2:
                            Override3.Visibility = Visibility.Visible;
                            break;
                        case 3:
                            Override4.Visibility = Visibility.Visible;
                            break;
                    }
                    break;
                case InputUnit.ControlTypes.KeySelect:
                    switch (inputControlNum)
                    {
                        case 0:
                            KeySelect1.Visibility = Visibility.Visible;
                            break;
                        case 1:
                            KeySelect2.Visibility = Visibility.Visible;
                            break;
                        case 2:
                            KeySelect3.Visibility = Visibility.Visible;
                            break;
                        case 3:
                            KeySelect4.Visibility = Visibility.Visible;
                            break;
                    }
                    break;
                case InputUnit.ControlTypes.Test:
                    switch (inputControlNum)
                    {
                        case 0:
                            Test1.Visibility = Visibility.Visible;
                            break;
                        case 1:
                            Test2.Visibility = Visibility.Visible;
                            break;
                        case 2:
                            Test3.Visibility = Visibility.Visible;
                            break;
                        case 3:
                            Test4.Visibility = Visibility.Visible;
                            break;
                    }
                    break;
                case InputUnit.ControlTypes.PNP_One:
                    switch (inputControlNum)
                    {
                        case 0:
                            PNP_One1.Visibility = Visibility.Visible;
                            break;
                        case 1:
                            PNP_One2.Visibility = Visibility.Visible;
                            break;
                        case 2:
                            PNP_One3.Visibility = Visibility.Visible;
                            break;
                        case 3:
                            PNP_One4.Visibility = Visibility.Visible;
                            break;
                    }
                    break;
                // NoInput shows the ConnectionLess diagram.
                case InputUnit.ControlTypes.NoInput:
                    switch (inputControlNum)
                    {
                        case 0:
                            ConnectionLess1.Visibility = Visibility.Visible;
                            break;
                        case 1:
                            ConnectionLess2.Visibility = Visibility.Visible;
                            break;
                        case 2:
                            ConnectionLess3.Visibility = Visibility.Visible;
                            break;
                        case 3:
                            ConnectionLess4.Visibility = Visibility.Visible;
                            break;
                    }
                    break;
            }
            #endregion

            // The filter setup runs after the diagrams are shown, for every input number and type.
            FilterInit(inputControlNum, imct);

        }

        #endregion
    }
}
