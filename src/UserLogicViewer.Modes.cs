/*
 * Switches the logic viewer between an edit mode and a simulation mode, and paints the diagram
 * shapes to match each mode and the simulated logic state. Entering simulation first requires
 * ErrorCheck to pass. It then seeds editLogic with starting inputs, flags and reset units, locks
 * the editing controls and the main window's menu items and toolbar buttons, and draws every
 * terminal from that seeded state. Leaving simulation reverses those locks and clears the
 * simulated outputs. The shared SimlationMode flag gates the hover handlers, so mouse-over
 * highlighting recolors shapes only while editing and never overwrites simulation colors. Two
 * one-shot timer handlers re-run sim.simulate and SimlationUpdate when a muting exit delay or a
 * timeout elapses.
 */
namespace SF_C20
{
	/// <summary>
	/// UserLogicViewer.xamlの相互作用ロジック
	/// </summary>
	public partial class UserLogicViewer : System.Windows.Controls.UserControl, 
		System.Windows.Markup.IComponentConnector
	{
        /// <summary>
        /// Returns the viewer to edit mode. When simulation is not active the whole body is
        /// skipped, so a click while already editing changes nothing.
        /// </summary>
        private void EditMode_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            if (SimlationMode)
            {

                // Clearing the flag makes both ChangeColor overloads react to mouse hover again.
                SimlationMode = false;

                // The two mode buttons swap fills, so the on color always marks the active mode,
                // and the logic button, which is locked during simulation, is usable again.
                EditModeButton.Fill = modeChangeOnButtonColor;
                SimlationModeButton.Fill = modeChangeOffButtonColor;
                logicButton.IsEnabled = true;
                // Counterpart of the ViewMutingData call made on entry to simulation.
                ClearMutingData();
                // The muting settings button was disabled on entering simulation. It comes back
                // only when the first control unit uses parallel or sequential muting; for any
                // other control type it stays disabled.
                if (editLogic.ControlUnit[0].Control == ControlUnit.ControlTypes.ParallelMuting
                    || editLogic.ControlUnit[0].Control == ControlUnit.ControlTypes.SequentialMuting)
                {
                    MutingSettingButton.IsEnabled = true;
                }

                // The four filter buttons disabled on entry are not re-enabled directly here.
                // Instead FilterInit receives each input unit's index and control type.
                for (int i = 0; i < editLogic.InputUnit.Length; i++)
                {
                    FilterInit(i, editLogic.InputUnit[i].Control);
                }

                // Each timer box gets back both its enabled state and the edit background that
                // SimlationMode_MouseUp replaced with the simulation background.
                this.input_time1.IsEnabled = true;
                this.input_time1.Background = editModetimeBoxColor;
                this.input_time2.IsEnabled = true;
                this.input_time2.Background = editModetimeBoxColor;
                this.input_time3.IsEnabled = true;
                this.input_time3.Background = editModetimeBoxColor;
                this.input_time4.IsEnabled = true;
                this.input_time4.Background = editModetimeBoxColor;
                this.output_OffDelay1.IsEnabled = true;
                this.output_OffDelay1.Background = editModetimeBoxColor;
                this.output_OnDelay1.IsEnabled = true;
                this.output_OnDelay1.Background = editModetimeBoxColor;
                this.output_OffDelay2.IsEnabled = true;
                this.output_OffDelay2.Background = editModetimeBoxColor;
                this.output_OnDelay2.IsEnabled = true;
                this.output_OnDelay2.Background = editModetimeBoxColor;
                interLock1.IsEnabled = true;
                interLock2.IsEnabled = true;
                // Both interlock buttons revert to the off colors whatever the interlock settings
                // are, undoing the on/off coloring chosen on entry to simulation.
                ChangeRecColor(InterLock1Button, modeChangeOffButtonColor, InterLock1Title, modeChangeOffForeColor);
                ChangeRecColor(InterLock2Button, modeChangeOffButtonColor, InterLock2Title, modeChangeOffForeColor);
                auxOutput1.IsEnabled = true;
                auxOutput2.IsEnabled = true;
                auxOutput3.IsEnabled = true;
                auxOutput4.IsEnabled = true;
                auxOutput5.IsEnabled = true;

                // GetWindow returns the window hosting this control, and the cast assumes it is a
                // MainWindow. The items unlocked here are the same set that SimlationMode_MouseUp
                // locks, so the two lists must be kept in step.
                MainWindow mw = (MainWindow)System.Windows.Window.GetWindow(this);
                mw.MenuItemNewFile.IsEnabled = true;
                mw.MenuItemOpenFile.IsEnabled = true;
                mw.MenuItemSaveFile.IsEnabled = true;
                mw.MenuItemSaveAs.IsEnabled = true;
                mw.MenuItemSanpleLogic.IsEnabled = true;
                mw.MenuItemPrint.IsEnabled = true;
                mw.MenuItemDeviceInfo.IsEnabled = true;
                mw.MenuItemPlcCommSetting.IsEnabled = true;
                mw.MenuItemReceiveUserLogic.IsEnabled = true;
                mw.MenuItemSendUserLogic.IsEnabled = true;
                mw.MenuItemMonitor.IsEnabled = true;

                mw.Tool_new.IsEnabled = true;
                mw.Tool_open.IsEnabled = true;
                mw.Tool_Save.IsEnabled = true;
                mw.Tool_SaveAs.IsEnabled = true;
                mw.Tool_SampleLogic.IsEnabled = true;
                mw.Tool_Print.IsEnabled = true;
                mw.Tool_ReceiveUserLogic.IsEnabled = true;
                mw.Tool_SendUserLogic.IsEnabled = true;
                mw.Tool_Monitor.IsEnabled = true;
                mw.Tool_DefferenceCheck.IsEnabled = true;
                mw.Tool_ErrorCheck.IsEnabled = true;
                mw.Tool_StopEmphasize.IsEnabled = true;

                // The null check on input_In1 covers the case where the diagram shapes do not
                // exist yet. When it fails, both the terminal colors and the simulated output
                // values below are left as they were.
                if (input_In1 != null)
                {
                    input_In1.Fill = editModeTerminalColor;
                    input_In2.Fill = editModeTerminalColor;
                    input_In3.Fill = editModeTerminalColor;
                    input_In4.Fill = editModeTerminalColor;
                    input_In5.Fill = editModeTerminalColor;
                    input_In6.Fill = editModeTerminalColor;
                    input_In7.Fill = editModeTerminalColor;
                    input_In8.Fill = editModeTerminalColor;
                    input_Inter1_2.Fill = editModeTerminalColor;
                    input_Inter2_2.Fill = editModeTerminalColor;
                    control_frame1.Stroke = editModeTerminalColor;
                    control_frame2.Stroke = editModeTerminalColor;
                    control_frame3.Stroke = editModeTerminalColor;
                    control_namebox1.Fill = editModeTerminalColor;
                    control_namebox2.Fill = editModeTerminalColor;
                    control_namebox3.Fill = editModeTerminalColor;
                    output_Out1.Fill = editModeTerminalColor;
                    output_Out2.Fill = editModeTerminalColor;
                    output_Out3.Fill = editModeTerminalColor;
                    output_Out4.Fill = editModeTerminalColor;
                    aux_Out1.Fill = editModeTerminalColor;
                    aux_Out2.Fill = editModeTerminalColor;
                    aux_Out3.Fill = editModeTerminalColor;
                    aux_Out4.Fill = editModeTerminalColor;
                    aux_Out5.Fill = editModeTerminalColor;

                    // Drops every simulated unit output and the muting and override flags. This
                    // way any aux terminal drawn later starts from off, and the next simulation
                    // entry does not inherit old results.
                    for (int i = 0; i < editLogic.InputUnit.Length; i++)
                    {
                        editLogic.InputUnit[i].Output = false;
                    }
                    for (int i = 0; i < editLogic.ControlUnit.Length; i++)
                    {
                        editLogic.ControlUnit[i].Output = false;
                    }
                    for (int i = 0; i < editLogic.OutputUnit.Length; i++)
                    {
                        for (int j = 0; j < editLogic.OutputUnit[i].Output.Length; j++)
                        {
                            editLogic.OutputUnit[i].Output[j] = false;
                        }
                    }
                    editLogic.MutingOnFlag = false;
                    editLogic.OverrideOnFlag = false;
                }
            }
        }

        /// <summary>
        /// シュミレーションモード切り替えMouseUp時処理
        /// </summary>
        private void SimlationMode_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Stays in the current mode when simulation is already running or ErrorCheck returns
            // true. Only logic that passes the check while in edit mode proceeds to the else
            // branch.
            if (SimlationMode || ErrorCheck())
            {

            }
            else
            {
                // Simulator flags are reset before any editLogic state below is seeded and before
                // the mode flag turns hover recoloring off.
                sim.InitializeFlag();
                SimlationMode = true;

                EditModeButton.Fill = modeChangeOffButtonColor;
                SimlationModeButton.Fill = modeChangeOnButtonColor;
                // The logic button is locked for the duration of the simulation and unlocked again
                // by EditMode_MouseUp.
                logicButton.IsEnabled = false;

                // The device code from settings is split on hyphens and only its last segment is
                // tested. For a code such as "A-B-T1" that segment is "T1", which sets
                // SpecialFlag; any other ending clears it. HoldOff is cleared in both cases. A
                // code with no hyphen is compared as a whole.
                string[] kishuCode = SF_C20.Properties.Settings.Default.KishuCode.Split('-');
                if (kishuCode[kishuCode.Length - 1] == "T1")
                {
                    editLogic.SpecialFlag = true;
                    editLogic.HoldOff = false;
                }
                else
                {
                    editLogic.SpecialFlag = false;
                    editLogic.HoldOff = false;
                }

                // Counterpart of ClearMutingData in EditMode_MouseUp.
                ViewMutingData();

                // Output arrays are created with two entries only when missing, because
                // UpdateAuxOutputSimlateResult reads Output[0] and Output[1] of the first two
                // output units. Existing arrays and their values are kept.
                for (int i = 0; i < editLogic.OutputUnit.Length; i++)
                {
                    if (editLogic.OutputUnit[i].Output == null)
                        editLogic.OutputUnit[i].Output = new bool[2];
                }
                // InterlockState likewise gets a two-entry array only if it has none yet.
                if (editLogic.InterlockState == null)
                {
                    editLogic.InterlockState = new bool[2];
                }

                // The muting button is disabled here whatever its state, and EditMode_MouseUp
                // re-enables it only for the muting control types.
                if (MutingSettingButton.IsEnabled)
                {
                    MutingSettingButton.IsEnabled = false;
                }

                // Filter buttons, timer boxes and interlock selectors are locked so that settings
                // cannot change while the logic is being simulated. The timer boxes also take the
                // simulation background to show they are read-only.
                FilterButton1.IsEnabled = false;
                FilterButton2.IsEnabled = false;
                FilterButton3.IsEnabled = false;
                FilterButton4.IsEnabled = false;

                this.input_time1.IsEnabled = false;
                this.input_time1.Background = simukationModeTimeBoxColor;
                this.input_time2.IsEnabled = false;
                this.input_time2.Background = simukationModeTimeBoxColor;
                this.input_time3.IsEnabled = false;
                this.input_time3.Background = simukationModeTimeBoxColor;
                this.input_time4.IsEnabled = false;
                this.input_time4.Background = simukationModeTimeBoxColor;
                this.output_OffDelay1.IsEnabled = false;
                this.output_OffDelay1.Background = simukationModeTimeBoxColor;
                this.output_OnDelay1.IsEnabled = false;
                this.output_OnDelay1.Background = simukationModeTimeBoxColor;
                this.output_OffDelay2.IsEnabled = false;
                this.output_OffDelay2.Background = simukationModeTimeBoxColor;
                this.output_OnDelay2.IsEnabled = false;
                this.output_OnDelay2.Background = simukationModeTimeBoxColor;
                interLock1.IsEnabled = false;
                interLock2.IsEnabled = false;

                // Both entries are replaced with fresh ResetUnit objects, discarding any reset
                // state left from a previous simulation run.
                editLogic.ResetUnit = new ResetUnit[2];
                for (int i = 0; i < editLogic.ResetUnit.Length; i++)
                {
                    editLogic.ResetUnit[i] = new ResetUnit();
                }
                // This branch is taken when Interlock1 holds its enum default, the zero value.
                // Interlock 2 is shown active with its terminal lit, while interlock 1 is painted
                // with off colors. Reset unit 1 starts with its first input set, both reset units
                // start with output set, and reset unit 0 is deselected.
                if (editLogic.Interlock1 == default(UserLogic.InterLocks1))
                {
                    ChangeRecColor(InterLock2Button, modeChangeOnButtonColor, InterLock2Title, modeChangeOnForeColor);
                    input_Inter2_2.Fill = simlationOnTerminalColor;

                    ChangeRecColor(InterLock1Button, simlationOffTerminalColor, InterLock1Title, modeChangeOffForeColor);
                    input_Inter1_2.Fill = editModeTerminalColor;

                    editLogic.ResetUnit[1].Input[0] = true;
                    editLogic.ResetUnit[0].Output = true;
                    editLogic.ResetUnit[1].Output = true;
                    editLogic.ResetUnit[0].Select = false;
                }
                else
                {
                    // Otherwise both interlock buttons are shown on. Each interlock's terminal is
                    // lit, and its reset unit seeded with first input and output set, only when
                    // that interlock is PartialReset_Auto. Any other setting leaves the terminal
                    // off and the reset unit as freshly created.
                    ChangeRecColor(InterLock1Button, modeChangeOnButtonColor, InterLock1Title, modeChangeOnForeColor);
                    if (editLogic.Interlock1 == UserLogic.InterLocks1.PartialReset_Auto)
                    {
                        input_Inter1_2.Fill = simlationOnTerminalColor;

                        editLogic.ResetUnit[0].Input[0] = true;
                        editLogic.ResetUnit[0].Output = true;
                    }
                    else
                    {
                        input_Inter1_2.Fill = simlationOffTerminalColor;
                    }

                    ChangeRecColor(InterLock2Button, modeChangeOnButtonColor, InterLock2Title, modeChangeOnForeColor);
                    if (editLogic.Interlock2 == UserLogic.InterLocks2.PartialReset_Auto)
                    {
                        input_Inter2_2.Fill = simlationOnTerminalColor;

                        editLogic.ResetUnit[1].Input[0] = true;
                        editLogic.ResetUnit[1].Output = true;
                    }
                    else
                    {
                        input_Inter2_2.Fill = simlationOffTerminalColor;
                    }
                }

                // The aux output selectors are locked so the mapping used by
                // UpdateAuxOutputSimlateResult cannot change mid-simulation.
                auxOutput1.IsEnabled = false;
                auxOutput2.IsEnabled = false;
                auxOutput3.IsEnabled = false;
                auxOutput4.IsEnabled = false;
                auxOutput5.IsEnabled = false;

                // This is the same menu and toolbar list that EditMode_MouseUp re-enables, so
                // adding an item means editing both methods.
                MainWindow mw = (MainWindow)System.Windows.Window.GetWindow(this);
                mw.MenuItemNewFile.IsEnabled = false;
                mw.MenuItemOpenFile.IsEnabled = false;
                mw.MenuItemSaveFile.IsEnabled = false;
                mw.MenuItemSaveAs.IsEnabled = false;
                mw.MenuItemSanpleLogic.IsEnabled = false;
                mw.MenuItemPrint.IsEnabled = false;
                mw.MenuItemDeviceInfo.IsEnabled = false;
                mw.MenuItemPlcCommSetting.IsEnabled = false;
                mw.MenuItemReceiveUserLogic.IsEnabled = false;
                mw.MenuItemSendUserLogic.IsEnabled = false;
                mw.MenuItemMonitor.IsEnabled = false;

                mw.Tool_new.IsEnabled = false;
                mw.Tool_open.IsEnabled = false;
                mw.Tool_Save.IsEnabled = false;
                mw.Tool_SaveAs.IsEnabled = false;
                mw.Tool_SampleLogic.IsEnabled = false;
                mw.Tool_Print.IsEnabled = false;
                mw.Tool_ReceiveUserLogic.IsEnabled = false;
                mw.Tool_SendUserLogic.IsEnabled = false;
                mw.Tool_Monitor.IsEnabled = false;
                mw.Tool_DefferenceCheck.IsEnabled = false;
                mw.Tool_ErrorCheck.IsEnabled = false;
                mw.Tool_StopEmphasize.IsEnabled = false;

                //フラグのリセットを始め、初期値の設定。
                for (int i = 0; i < editLogic.ControlUnit.Length; i++)
                {
                    // Every control unit starts in the off state, with OutFlagOff set and
                    // OutFlagOn cleared. Input units get the same pair of flags in the next loop.
                    editLogic.ControlUnit[i].OutFlagOff = true;
                    editLogic.ControlUnit[i].OutFlagOn = false;
                }

                for (int i = 0; i < editLogic.InputUnit.Length; i++)
                {
                    editLogic.InputUnit[i].OutFlagOff = true;
                    editLogic.InputUnit[i].OutFlagOn = false;
                    // Control types in the first group start with the second contact closed and
                    // the first open; every other type starts with both contacts open. For
                    // example, a _1NO_1NC unit begins with Input = {false, true}, so its second
                    // terminal is drawn lit below.
                    switch (editLogic.InputUnit[i].Control)
                    {
                        case InputUnit.ControlTypes._1NO_1NC:
                        case InputUnit.ControlTypes.Muting_Deff:
                        case InputUnit.ControlTypes.Override:
                        case InputUnit.ControlTypes.KeySelect:
                        case InputUnit.ControlTypes.PNP_Deff:
                            editLogic.InputUnit[i].Input[0] = false;
                            editLogic.InputUnit[i].Input[1] = true;
                            break;
                        default:
                            editLogic.InputUnit[i].Input[0] = false;
                            editLogic.InputUnit[i].Input[1] = false;
                            break;
                    }
                }

                // Muting exit and timeout flags start cleared. ExitTimer_Tick later clears the
                // exit flag again when its delay ends.
                editLogic.MutingExitFlag = false;
                editLogic.TimeOutFlag = false;

                // This is the same shape guard as in EditMode_MouseUp. When the shapes are absent,
                // only the aux terminals below are touched.
                if (input_In1 != null)
                {
                    for (int i = 0; i < editLogic.InputUnit.Length; i++)
                    {
                        // Input unit i drives terminals In(2i+1) and In(2i+2); unit 2, for
                        // example, maps to input_In5 and input_In6. The first terminal is always
                        // drawn off because Input[0] was just cleared, and the second follows
                        // Input[1]. Only units 0 to 3 have shapes, so any further index falls
                        // through the switch without drawing.
                        switch (i)
                        {
                            case 0:
                                input_In1.Fill = simlationOffTerminalColor;
                                if (editLogic.InputUnit[i].Input[1])
                                {
                                    input_In2.Fill = simlationOnTerminalColor;
                                }
                                else
                                {
                                    input_In2.Fill = simlationOffTerminalColor;
                                }
                                break;
                            case 1:
                                input_In3.Fill = simlationOffTerminalColor;
                                if (editLogic.InputUnit[i].Input[1])
                                {
                                    input_In4.Fill = simlationOnTerminalColor;
                                }
                                else
                                {
                                    input_In4.Fill = simlationOffTerminalColor;
                                }
                                break;
                            case 2:
                                input_In5.Fill = simlationOffTerminalColor;
                                if (editLogic.InputUnit[i].Input[1])
                                {
                                    input_In6.Fill = simlationOnTerminalColor;
                                }
                                else
                                {
                                    input_In6.Fill = simlationOffTerminalColor;
                                }
                                break;
                            case 3:
                                input_In7.Fill = simlationOffTerminalColor;
                                if (editLogic.InputUnit[i].Input[1])
                                {
                                    input_In8.Fill = simlationOnTerminalColor;
                                }
                                else
                                {
                                    input_In8.Fill = simlationOffTerminalColor;
                                }
                                break;
                        }
                    }
                    // Control frames, name boxes, output and aux terminals all start with the off
                    // color. The aux terminals are then redrawn from their selected signals just
                    // below.
                    control_frame1.Stroke = simlationOffTerminalColor;
                    control_frame2.Stroke = simlationOffTerminalColor;
                    control_frame3.Stroke = simlationOffTerminalColor;
                    control_namebox1.Fill = simlationOffTerminalColor;
                    control_namebox2.Fill = simlationOffTerminalColor;
                    control_namebox3.Fill = simlationOffTerminalColor;
                    output_Out1.Fill = simlationOffTerminalColor;
                    output_Out2.Fill = simlationOffTerminalColor;
                    output_Out3.Fill = simlationOffTerminalColor;
                    output_Out4.Fill = simlationOffTerminalColor;
                    aux_Out1.Fill = simlationOffTerminalColor;
                    aux_Out2.Fill = simlationOffTerminalColor;
                    aux_Out3.Fill = simlationOffTerminalColor;
                    aux_Out4.Fill = simlationOffTerminalColor;
                    aux_Out5.Fill = simlationOffTerminalColor;
                }

                // Each aux terminal is drawn from whichever signal its combo box selects. This
                // relies on the output arrays created above.
                UpdateAuxOutputSimlateResult(aux_Out1, auxOutput1.SelectedIndex);
                UpdateAuxOutputSimlateResult(aux_Out2, auxOutput2.SelectedIndex);
                UpdateAuxOutputSimlateResult(aux_Out3, auxOutput3.SelectedIndex);
                UpdateAuxOutputSimlateResult(aux_Out4, auxOutput4.SelectedIndex);
                UpdateAuxOutputSimlateResult(aux_Out5, auxOutput5.SelectedIndex);
            }
        }

        /// <summary>
        /// 接点状態色更新
        /// </summary>
        private void UpdateControlSimlateResult(System.Windows.Shapes.Path path, System.Windows.Shapes.Rectangle rect, bool flag)
        {
            // Paints a contact's path fill and its frame rectangle's stroke together, using the
            // simulation on color when flag is true and the off color otherwise.
            if (flag)
            {
                path.Fill = simlationOnTerminalColor;
                rect.Stroke = simlationOnTerminalColor;
            }
            else
            {
                path.Fill = simlationOffTerminalColor;
                rect.Stroke = simlationOffTerminalColor;
            }
        }

        /// <summary>
        /// Fills a single terminal rectangle with the simulation on color when flag is true, and
        /// the off color otherwise.
        /// </summary>
        private void UpdateSimlateResult(System.Windows.Shapes.Rectangle rect, bool flag)
        {
            if (flag)
            {
                rect.Fill = simlationOnTerminalColor;
            }
            else
            {
                rect.Fill = simlationOffTerminalColor;
            }
        }

        /// <summary>
        /// Maps an aux output selection index to the simulated signal it shows. Indexes 0 to 3 are
        /// the two output units' two outputs, with each unit's second output drawn inverted.
        /// Indexes 4 to 7 are input unit outputs, 8 to 10 control unit outputs, and 11 follows
        /// ResetFlag. Index 12 is always on, 13 is on while muting or override is active, 14 to 21
        /// are raw input contacts, and 22 is always off. Any other index, including -1 for no
        /// selection, leaves the rectangle unchanged.
        /// </summary>
        private void UpdateAuxOutputSimlateResult(System.Windows.Shapes.Rectangle rect, int selectItemNum)
        {
            switch (selectItemNum)
            {
                case 0:
                    UpdateSimlateResult(rect, editLogic.OutputUnit[0].Output[0]);
                    break;
                case 1:
                    // This terminal is inverted: it lights when OutputUnit[0].Output[1] is false.
                    // Case 3 does the same for the second output unit.
                    UpdateSimlateResult(rect, !editLogic.OutputUnit[0].Output[1]);
                    break;
                case 2:
                    UpdateSimlateResult(rect, editLogic.OutputUnit[1].Output[0]);
                    break;
                case 3:
                    UpdateSimlateResult(rect, !editLogic.OutputUnit[1].Output[1]);
                    break;
                case 4:
                    UpdateSimlateResult(rect, editLogic.InputUnit[0].Output);
                    break;
                case 5:
                    UpdateSimlateResult(rect, editLogic.InputUnit[1].Output);
                    break;
                case 6:
                    UpdateSimlateResult(rect, editLogic.InputUnit[2].Output);
                    break;
                case 7:
                    UpdateSimlateResult(rect, editLogic.InputUnit[3].Output);
                    break;
                case 8:
                    UpdateSimlateResult(rect, editLogic.ControlUnit[0].Output);
                    break;
                case 9:
                    UpdateSimlateResult(rect, editLogic.ControlUnit[1].Output);
                    break;
                case 10:
                    UpdateSimlateResult(rect, editLogic.ControlUnit[2].Output);
                    break;
                case 11:
                    // Lit exactly when ResetFlag is true.
                    if (!editLogic.ResetFlag)
                    {
                        UpdateSimlateResult(rect, false);
                    }
                    else
                    {
                        UpdateSimlateResult(rect, true);
                    }
                    break;
                case 12:
                    UpdateSimlateResult(rect, true);
                    break;
                case 13:
                    // Lit when either muting or override is on, and off only when both flags are
                    // false.
                    if (!editLogic.MutingOnFlag && !editLogic.OverrideOnFlag)
                    {
                        UpdateSimlateResult(rect, false);
                    }
                    else
                    {
                        UpdateSimlateResult(rect, true);
                    }
                    break;
                case 14:
                    // For indexes 14 to 21, the unit is (index − 14) / 2 and the contact is (index
                    // − 14) % 2. Index 19 gives 5, so it shows unit 2, contact 1.
                    UpdateSimlateResult(rect, editLogic.InputUnit[0].Input[0]);
                    break;
                case 15:
                    UpdateSimlateResult(rect, editLogic.InputUnit[0].Input[1]);
                    break;
                case 16:
                    UpdateSimlateResult(rect, editLogic.InputUnit[1].Input[0]);
                    break;
                case 17:
                    UpdateSimlateResult(rect, editLogic.InputUnit[1].Input[1]);
                    break;
                case 18:
                    UpdateSimlateResult(rect, editLogic.InputUnit[2].Input[0]);
                    break;
                case 19:
                    UpdateSimlateResult(rect, editLogic.InputUnit[2].Input[1]);
                    break;
                case 20:
                    UpdateSimlateResult(rect, editLogic.InputUnit[3].Input[0]);
                    break;
                case 21:
                    UpdateSimlateResult(rect, editLogic.InputUnit[3].Input[1]);
                    break;
                case 22:
                    // Index 22 always shows off, whatever the simulated state.
                    UpdateSimlateResult(rect, false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 解放遅れタイマー処理
        /// </summary>
        private void ExitTimer_Tick(object sender, System.EventArgs e)
        {

            // The timer is stopped and this handler detached, so it fires once per subscription; a
            // later start needs the handler attached again.
            this.exitTime.Stop();
            this.exitTime.Tick -= new System.EventHandler(this.ExitTimer_Tick);
            // The exit flag is cleared before simulate runs, so this pass computes with the muting
            // exit delay over. The view is then redrawn from the new result.
            editLogic.MutingExitFlag = false;

            sim.simulate(editLogic);
            SimlationUpdate();
        }

        /// <summary>
        /// タイムアウト処理
        /// </summary>
        private void Timeout_Tick(object sender, System.EventArgs e)
        {

            // Follows the same one-shot pattern as ExitTimer_Tick. Unlike that handler, it changes
            // no flag itself and only re-runs the simulation and the redraw.
            this.sMute_Timeout.Stop();
            sMute_Timeout.Tick -= new System.EventHandler(this.Timeout_Tick);

            sim.simulate(editLogic);
            SimlationUpdate();
        }

        /// <summary>
        /// Applies hover colors to a name box and its frame, and is ignored during simulation so
        /// simulated state colors are never overwritten.
        /// </summary>
        private void ChangeColor(System.Windows.Shapes.Path path, System.Windows.Shapes.Rectangle rect,
System.Windows.Media.SolidColorBrush changeFrameColor, System.Windows.Media.SolidColorBrush changeRectColor)
        {
            if (!SimlationMode)
            {
                // When the name box already carries the error or difference brush, only the
                // frame's fill changes, keeping that marking visible. The != test compares brush
                // references, so only those exact brush instances are recognized.
                if (path.Fill != logicErrorColor
&& path.Fill != logicDifferenceColor)
                {
                    path.Fill = changeFrameColor;
                    rect.Stroke = changeFrameColor;
                    rect.Fill = changeRectColor;
                }
                else
                {
                    rect.Fill = changeRectColor;
                }
            }
        }

        /// <summary>
        /// Leaving restores the normal frame and fill colors, and entering applies the highlight
        /// pair. The same pairing repeats for each control block and input block below.
        /// </summary>
        private void Control_ChangeRect1_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(control_namebox1, control_frame1, this.frameColor, this.rectColor);
        }

        private void Control_ChangeRect1_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(control_namebox1, control_frame1, this.frameHighlightColor, this.rectHighlightColor);
        }

        private void Control_ChangeRect2_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(control_namebox2, control_frame2, this.frameColor, this.rectColor);
        }

        private void Control_ChangeRect2_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(control_namebox2, control_frame2, this.frameHighlightColor, this.rectHighlightColor);
        }

        private void Control_ChangeRect3_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(control_namebox3, control_frame3, this.frameColor, this.rectColor);
        }

        private void Control_ChangeRect3_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(control_namebox3, control_frame3, this.frameHighlightColor, this.rectHighlightColor);
        }

        /// <summary>
        /// The input blocks pass the Namebox and Frame exposed by each input control, so the same
        /// error-marking rule applies to them as to the control blocks.
        /// </summary>
        private void input_ChangeRect1_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.input_Control1.Namebox, this.input_Control1.Frame, this.frameColor, this.rectColor);
        }

        private void input_ChangeRect1_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.input_Control1.Namebox, this.input_Control1.Frame, this.frameHighlightColor, this.rectHighlightColor);
        }

        private void input_ChangeRect2_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.input_Control2.Namebox, this.input_Control2.Frame, this.frameColor, this.rectColor);
        }

        private void input_ChangeRect2_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.input_Control2.Namebox, this.input_Control2.Frame, this.frameHighlightColor, this.rectHighlightColor);
        }

        private void input_ChangeRect3_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.input_Control3.Namebox, this.input_Control3.Frame, this.frameColor, this.rectColor);
        }

        private void input_ChangeRect3_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.input_Control3.Namebox, this.input_Control3.Frame, this.frameHighlightColor, this.rectHighlightColor);
        }

        private void input_ChangeRect4_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.input_Control4.Namebox, this.input_Control4.Frame, this.frameColor, this.rectColor);
        }

        private void input_ChangeRect4_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.input_Control4.Namebox, this.input_Control4.Frame, this.frameHighlightColor, this.rectHighlightColor);
        }

        /// <summary>
        /// Applies hover colors to a single connection path and does nothing during simulation. The
        /// fill always takes the new color.
        /// </summary>
        private void ChangeColor(System.Windows.Shapes.Path path, System.Windows.Media.SolidColorBrush color)
        {
            if (!SimlationMode)
            {
                path.Fill = color;
                // The stroke is left alone while it holds the error or difference brush, again
                // compared by reference, so an error or difference outline survives hovering.
                if (path.Stroke != logicErrorColor
                    && path.Stroke != logicDifferenceColor)
                {
                    path.Stroke = color;
                }
            }
        }

        /// <summary>
        /// The A connection paths swap between aColor when the mouse leaves and aHighlightColor
        /// when it enters, for the three controls and both outputs.
        /// </summary>
        private void control1_InA_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control1_InA, this.aColor);
        }

        private void control1_InA_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control1_InA, this.aHighlightColor);
        }

        private void control2_InA_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control2_InA, this.aColor);
        }

        private void control2_InA_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control2_InA, this.aHighlightColor);
        }

        private void control3_InA_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control3_InA, this.aColor);
        }

        private void control3_InA_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control3_InA, this.aHighlightColor);
        }

        private void output1_InA_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.output1_InA, this.aColor);
        }

        private void output1_InA_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.output1_InA, this.aHighlightColor);
        }

        private void output2_InA_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.output2_InA, this.aColor);
        }

        private void output2_InA_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.output2_InA, this.aHighlightColor);
        }

        /// <summary>
        /// The B paths use bColor and bHighlightColor, covering the same three controls and two
        /// outputs as the A paths.
        /// </summary>
        private void control1_InB_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control1_InB, this.bColor);
        }

        private void control1_InB_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control1_InB, this.bHighlightColor);
        }

        private void control2_InB_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control2_InB, this.bColor);
        }

        private void control2_InB_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control2_InB, this.bHighlightColor);
        }

        private void control3_InB_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control3_InB, this.bColor);
        }

        private void control3_InB_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control3_InB, this.bHighlightColor);
        }

        private void output1_InB_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.output1_InB, this.bColor);
        }

        private void output1_InB_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.output1_InB, this.bHighlightColor);
        }

        private void output2_InB_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.output2_InB, this.bColor);
        }

        private void output2_InB_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.output2_InB, this.bHighlightColor);
        }

        /// <summary>
        /// The C paths use cColor and cHighlightColor for the three controls and output 1.
        /// </summary>
        private void control1_InC_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control1_InC, this.cColor);
        }

        private void control1_InC_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control1_InC, this.cHighlightColor);
        }

        private void control2_InC_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control2_InC, this.cColor);
        }

        private void control2_InC_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control2_InC, this.cHighlightColor);
        }

        private void control3_InC_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control3_InC, this.cColor);
        }

        private void control3_InC_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.control3_InC, this.cHighlightColor);
        }

        /// <summary>
        /// The output 1 C path follows the same leave and enter pairing as every other path handler
        /// in this file.
        /// </summary>
        private void output1_InC_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.output1_InC, this.cColor);
        }

        private void output1_InC_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ChangeColor(this.output1_InC, this.cHighlightColor);
        }
    }
}
