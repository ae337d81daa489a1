using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using Conet;
using Conet.Devices;
using Microsoft.Win32;
using SF_C20.Properties;

namespace SF_C20
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        #region サンプルロジックファイル用の定数

        //サンプルロジックファイル名(一部あるいは全部止め 起動時にロック等で保護した物)
        private const string SAMPLE_LOGIC1 = @"SF_C20.sampleLogic.ParallelInputControl.sfc";
        /// <summary>
        /// Like the first entry, each of these names is a manifest resource name that
        /// CompareSampleLogic opens with GetManifestResourceStream, so it must match the embedded
        /// resource's name exactly, folders included, joined by dots. FixingLogicWindow pages 0 to
        /// 7 select this set in order.
        /// </summary>
        private const string SAMPLE_LOGIC2 = @"SF_C20.sampleLogic.LightCurtainControl1.sfc";
        private const string SAMPLE_LOGIC3 = @"SF_C20.sampleLogic.LightCurtainControl2.sfc";
        private const string SAMPLE_LOGIC4 = @"SF_C20.sampleLogic.PartStopControl1.sfc";
        private const string SAMPLE_LOGIC5 = @"SF_C20.sampleLogic.PartStopControl2.sfc";
        private const string SAMPLE_LOGIC6 = @"SF_C20.sampleLogic.BothHandsControl.sfc";
        private const string SAMPLE_LOGIC7 = @"SF_C20.sampleLogic.EnableControl.sfc";
        private const string SAMPLE_LOGIC8 = @"SF_C20.sampleLogic.SafetyMSwitchControl.sfc";

        //サンプルロジックファイル名(安全カテゴリ A3)
        private const string SAMPLE_A3_1 = @"SF_C20.sampleLogic.A3No1.sfc";
        /// <summary>
        /// FixingLogicWindow pages 20 to 27 select this set in order, so page 20 loads the first
        /// entry and page 27 the last.
        /// </summary>
        private const string SAMPLE_A3_2 = @"SF_C20.sampleLogic.A3No2.sfc";
        private const string SAMPLE_A3_3 = @"SF_C20.sampleLogic.A3No3.sfc";
        private const string SAMPLE_A3_4 = @"SF_C20.sampleLogic.A3No4.sfc";
        private const string SAMPLE_A3_5 = @"SF_C20.sampleLogic.A3No5.sfc";
        private const string SAMPLE_A3_6 = @"SF_C20.sampleLogic.A3No6.sfc";
        private const string SAMPLE_A3_7 = @"SF_C20.sampleLogic.A3No7.sfc";
        private const string SAMPLE_A3_8 = @"SF_C20.sampleLogic.A3No8.sfc";

        //サンプルロジックファイル名(安全カテゴリ A2)
        private const string SAMPLE_A2_1 = @"SF_C20.sampleLogic.A2No1.sfc";
        /// <summary>
        /// FixingLogicWindow pages 10 to 17 select this set in order, so page 10 loads the first
        /// entry and page 17 the last.
        /// </summary>
        private const string SAMPLE_A2_2 = @"SF_C20.sampleLogic.A2No2.sfc";
        private const string SAMPLE_A2_3 = @"SF_C20.sampleLogic.A2No3.sfc";
        private const string SAMPLE_A2_4 = @"SF_C20.sampleLogic.A2No4.sfc";
        private const string SAMPLE_A2_5 = @"SF_C20.sampleLogic.A2No5.sfc";
        private const string SAMPLE_A2_6 = @"SF_C20.sampleLogic.A2No6.sfc";
        private const string SAMPLE_A2_7 = @"SF_C20.sampleLogic.A2No7.sfc";
        private const string SAMPLE_A2_8 = @"SF_C20.sampleLogic.A2No8.sfc";

        #endregion

        /// <summary>
        /// Used as openFileName whenever no file is associated with the logic; window titles are
        /// built as openFileName followed by the fixed suffix string.
        /// </summary>
        private const string DEFAULT_WINDOW_TITLE = "UnTitle";
        private const string WINDOW_NAME = "Configurator SF-C";

        /// <summary>
        /// The device found by the last successful SFC20_CommunicationPreparation; it becomes null
        /// after a failed search, and device operations read its virtual COM name.
        /// </summary>
        private Device sfc;
        /// <summary>
        /// Set by ChangeLanguage when the user agrees to restart; Window_Closing starts a new
        /// process only when the close is not cancelled, and clears the flag when it is.
        /// </summary>
        private bool restartFlag;
        /// <summary>
        /// The device search object; the constructor limits it to the device manager search, and
        /// both the headless path and SFC20_CommunicationPreparation list devices through it.
        /// </summary>
        private ConetManager cm = new ConetManager();
        /// <summary>
        /// The editor control placed in MainGrid; it holds the logic being edited, and its
        /// DefferenceCheck decides whether a save prompt is needed before logic is replaced.
        /// </summary>
        private UserLogicViewer ulv = new UserLogicViewer();
        /// <summary>
        /// The last logic set through this window by new, open, sample, receive or save; edits live
        /// in the viewer, so the save paths reload this field from GetUserLogic before writing.
        /// </summary>
        private UserLogic ul = new UserLogic();
        private LogicChecker lc = new LogicChecker();
        /// <summary>
        /// An empty path means the logic has no file yet, so Save falls back to Save As. It is set
        /// by Save As, by an accepted open and by the headless backup, and cleared by new, sample
        /// and receive.
        /// </summary>
        private string saveFilePath = string.Empty;
        /// <summary>
        /// The name shown in the window title; it is changed by an accepted open, Save As, a
        /// dropped file and the new and sample paths.
        /// </summary>
        private string openFileName = DEFAULT_WINDOW_TITLE;
        /// <summary>
        /// Carries a result between methods: CheckFileSave stores the prompt answer here, the save
        /// methods overwrite it with Yes or Cancel, and Window_Closing reads it to decide whether
        /// to cancel the close.
        /// </summary>
        private MessageBoxResult mbr = MessageBoxResult.No;
        private string indicativeLanguage = string.Empty;
        /// <summary>
        /// A path for OpenLogic to read instead of showing a dialog; the command line handlers and
        /// Window_Drop set it, and it is set back to null once their work is done.
        /// </summary>
        private string fileData = string.Empty;

        /// <summary>
        /// Names the action CheckFileSave carries out after its prompt; FunctionSelect maps each
        /// value to a method, and CloseApplication maps to nothing because the window is already
        /// closing.
        /// </summary>
        public enum PursueFunction
        {
            NewFile = 0,
            OpenFile = 1,
            CompareSampleLogic = 2,
            ReceiveUserLogic = 3,
            EndApplication = 4,
            CloseApplication = 5,
        }
        
        /// <summary>
        /// Builds the window; in headless mode it runs the whole restore or backup here and shuts
        /// down, so nothing after the early return runs.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            ConetResource.Load(ConetResource.BootAppType.DeviceManager, "dummy");

            // Only the device manager search stays enabled and the mock is off, so GetDevices
            // lists only devices reported through the device manager.
            this.cm.EtherOptions.UseConfigWDSearch = false;
            this.cm.EtherOptions.UseConetSearch = false;
            this.cm.UseDeviceManagerSearch = true;
            this.cm.UseMock = false;

            // Element 0 is the executable path, so the Any check and the loop below both see it as
            // well as the real arguments.
            var commandLineargs = Environment.GetCommandLineArgs();

            // Either flag anywhere in the arguments selects headless mode; the window is never
            // shown, and the exit code tells the caller whether the requested step succeeded.
            if(commandLineargs.Any(w => w.Equals("/rs") || w.Equals("/bk")))
            {
                // Stays -1 unless a /rs send or a /bk backup completes; for example a /rs run
                // where the password dialog reports success ends with exit code 0.
                int exitCode = -1;
                try
                {
                    // デバイス検索
                    IList<Device> ds = new List<Device>();
                    // Only devices whose product id equals 1025 are counted; every other attached
                    // device is ignored.
                    foreach (var d in cm.GetDevices())
                    {
                        //デバイス情報リストに追加
                        if (d.Product.ProductId == 1025)
                            ds.Add(d);
                    }

                    // Exactly one matching device is required; with none or several, a message is
                    // shown and the thrown exception is caught below, so the process exits with
                    // -1.
                    if (ds.Count == 1)
                    {
                        sfc = ds[0];
                    }
                    else
                    {
                        MessageBox.Show("デバイスが接続されていない、または複数台接続しているため、デバイスに接続することができません。");
                        throw new Exception("デバイス検索結果NG");
                    }

                    // One Communication object serves every open and close pair in this path; each
                    // step opens the port, reads or writes, and closes it again.
                    var comm = new Communication();
                    // The muting values are coded by the controller's version, so it is read first,
                    // as the interactive connect does.
                    comm.OpenHandle(sfc.ConnectionInfo.VirtualComName);
                    // A failure here does not stop the run: Settings.Default.ProgramVersion simply
                    // keeps its stored value and the later steps report their own communication
                    // errors.
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                    {
                        UserLogic deviceLogic = comm.GetControllerInitialStatus();
                        if (comm.ErrorType == Communication.ErrorTypes.Ok)
                            Settings.Default.ProgramVersion = deviceLogic.ProgramVersion;
                    }
                    comm.CloseHandle();

                    // Options that take a value read it with ++i, so the value is skipped as a
                    // command. For "prog /dc X /rs F", index 1 consumes X at 2 and index 3
                    // consumes F at 4; a missing value makes the index run past the array, and the
                    // exception ends the run through the catch below.
                    for (int i = 0; i < commandLineargs.Length; i++)
                    {
                        switch (commandLineargs[i])
                        {
                            case "/dc":
                                // The device code given after /dc must equal the connected
                                // device's code string; a mismatch shows a message and ends the
                                // run with exit code -1.
                                if (sfc.DeviceId.CodeString != commandLineargs[++i])
                                {
                                    MessageBox.Show("指定したデバイスコードと、取得したデバイスコードが異なります。");
                                    throw new Exception("デバイスコードの不一致");
                                }
                                // Each handled case continues the loop, so only arguments matching
                                // no case reach the warning after the switch.
                                continue;
                            case "/rs":
                                // The next argument is the logic file path. OpenLogic reads
                                // fileData instead of showing a dialog, and on any read or hash
                                // failure it shows an error and leaves ul and saveFilePath as they
                                // were; then nothing is sent and the exit code stays -1.
                                this.fileData = commandLineargs[++i];
                                this.OpenLogic();
                                // saveFilePath equals the argument only when OpenLogic accepted
                                // that file, so comparing them is how a failed read is detected
                                // here.
                                if (this.saveFilePath != this.fileData)
                                    throw new Exception("ファイル読み込みNG");
                                // Starts at the same "-1" the check below treats as failure, so a
                                // port that does not open leads to the error message.
                                string pw = "-1";

                                comm.OpenHandle(sfc.ConnectionInfo.VirtualComName);
                                if (comm.ErrorType == Communication.ErrorTypes.Ok)
                                    pw = comm.GetPassword();
                                comm.CloseHandle();

                                // The "-1" string is the failure value this code checks from
                                // GetPassword. With the handle not opened, pw keeps its "-1", so
                                // the communication error is shown instead of the password dialog.
                                if (pw != "-1")
                                {
                                    // Because OpenLogic has already put the read file into the
                                    // viewer, GetUserLogic returns that file's logic and the
                                    // dialog sends it to the device.
                                    var handle = new PasswordChecker
                                    {
                                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                                        DevicePassword = pw,
                                        EditUserLogic = this.ulv.GetUserLogic(),
                                        CommPort = sfc.ConnectionInfo.VirtualComName,
                                        Process = PasswordChecker.Processing.SendUserLogic
                                    };
                                    handle.ShowDialog();

                                    // The exit code becomes 0 only when the password dialog
                                    // reports that its send completed.
                                    if (handle.SuccessedProcessing)
                                        exitCode = 0;
                                }
                                else
                                {
                                    MessageBox.Show(Properties.Resources.COMMON_Comm_NG_Msg, Properties.Resources.COMMON_Comm_NG_Title, MessageBoxButton.OK, MessageBoxImage.Error);
                                }
                                
                                continue;
                            case "/bk":
                                comm.OpenHandle(sfc.ConnectionInfo.VirtualComName);
                                // ul is replaced by the device's latest setting, or by null when
                                // the port did not open.
                                this.ul = comm.ErrorType == Communication.ErrorTypes.Ok ? comm.GetLatestSettingHistory() : null;
                                comm.CloseHandle();

                                // ul is null when the port did not open or the device read failed.
                                if (this.ul != null)
                                {
                                    // The output path argument is consumed only after a successful
                                    // read; when the read fails it stays in the array and the next
                                    // iteration logs it as an unknown command.
                                    this.saveFilePath = commandLineargs[++i];
                                    // The hash is refreshed just before writing, as the
                                    // interactive save paths do, because OpenLogic rejects a file
                                    // whose stored hash does not validate.
                                    DataContractSerializer s = new DataContractSerializer(typeof(UserLogic));
                                    // FileMode.Create makes a new file or truncates an existing
                                    // one at that path.
                                    using (FileStream fs = new FileStream(this.saveFilePath, FileMode.Create))
                                    {
                                        this.ul.UpdateHashCode();
                                        s.WriteObject(fs, this.ul);
                                    }
                                    exitCode = 0;
                                }
                                else
                                {
                                    MessageBox.Show(Properties.Resources.COMMON_Comm_NG_Msg, Properties.Resources.COMMON_Comm_NG_Title, MessageBoxButton.OK, MessageBoxImage.Error);
                                }

                                continue;
                        }
                        // 上記以外（/cの場合はここ）
                        ConetLog.Print(ConetLog.Level.Warn, "未対応のコマンドです。[" + commandLineargs[i] + "]");
                    }
                }
                catch (Exception ex)
                {
                    // コンソールがないので、ログ出力するだけ
                    ConetLog.Print(ConetLog.Level.Warn, ex.ToString());
                }
                // 終了
                Application.Current.Shutdown(exitCode);
                // Returning here skips the command bindings and the viewer setup below. Shutdown
                // closes this window without showing it, so Window_Closing runs but Window_Loaded,
                // which holds the interactive argument handling, never runs.
                return;
            }
            else
            {
                // The starting window is shown modally, so the constructor waits until it is
                // closed before binding commands and placing the viewer.
                var asw = new ApplicationStartingWindow();
                asw.ShowDialog();
            }

            // The standard keyboard commands reuse the menu handlers with null sender and args;
            // unlike the Tool_ handlers, these bindings do not check SimlationMode.
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.New, (e, i) => { MenuItemNewFile_Click(null, null); }));
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Open, (e, i) => { MenuItemOpenFile_Click(null, null); }));
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Save, (e, i) => { MenuItemSaveFile_Click(null, null); }));
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Print, (e, i) => { MenuItemPrint_Click(null, null); }));

            // The viewer joins the visual tree only in interactive mode; the headless path returns
            // before this.
            this.MainGrid.Children.Add(this.ulv);
            // The indicator is cleared here so the window opens idle; each device operation sets
            // it again while its worker runs.
            this.BusyIndicator.IsBusy = false;
        }

	    /// <summary>
	    /// Runs once the window is shown: resets to a new logic, syncs the language menu, then
	    /// either processes command line arguments or asks the user through StartWindow how to
	    /// begin.
	    /// </summary>
	    private void Window_Loaded(object sender, RoutedEventArgs e)
	    {
	        // Loading first goes through the New path so that ul, the viewer and the title start
	        // in a known empty state. The viewer already shows an empty logic, so DefferenceCheck
	        // finds no change and no save prompt appears.
	        this.MenuItemNewFile_Click(sender, e);

            // A stored language matching none of these values leaves every language item
            // unchecked.
            if(Settings.Default.Language == "Auto")
                this.MenuItemAuto.IsChecked = true;
            else if(Settings.Default.Language == "ja-JP")
                this.MenuItemJapanese.IsChecked = true;
            else if(Settings.Default.Language == "en-US")
                this.MenuItemEnglish.IsChecked = true;
            else if(Settings.Default.Language == "zh-CN")
                this.MenuItemChinese.IsChecked = true;
            else if(Settings.Default.Language == "es-ES")
                this.MenuItemSpanish.IsChecked = true;
            else if(Settings.Default.Language == "fr-FR")
                this.MenuItemFrench.IsChecked = true;
            else if(Settings.Default.Language == "it-IT")
                this.MenuItemItalian.IsChecked = true;
            else if(Settings.Default.Language == "pt-PT")
                this.MenuItemPortuguese.IsChecked = true;

            // These are the same arguments the constructor saw; in headless mode this handler
            // never runs, so only interactive arguments reach it.
            var commandLineargs = Environment.GetCommandLineArgs();

            // Length above 1 means at least one argument after the executable path. Only element 1
            // is tried as a file, and the command loop starts at 2, so "prog /m" neither opens a
            // file nor runs the monitor.
            if (commandLineargs.Length > 1)
            {
                try
                {
                    if (File.Exists(commandLineargs[1]))
                    {
                        this.fileData = commandLineargs[1];
                        // fileData is set, so OpenLogic reads this path without a dialog; the
                        // viewer is still empty from the New step, so no save prompt comes first.
                        this.MenuItemOpenFile_Click(sender, e);
                    }

                    for (int i = 2; i < commandLineargs.Length; i++)
                    {
                        switch (commandLineargs[i])
                        {
                            case "/rd":
                                // Commands run in the order given. Handlers that start a
                                // BackgroundWorker return before the device work ends, so the next
                                // argument is handled while that work is still running.
                                this.MenuItemReceiveUserLogic_Click(sender, e);
                                continue;
                            case "/wd":
                                this.MenuItemSendUserLogic_Click(sender, e);
                                continue;
                            case "/dc":
                                // When no single device is found, the loop continues without
                                // consuming the code value, so the next iteration logs that value
                                // as an unknown command.
                                if (!this.SFC20_CommunicationPreparation())
                                    continue;

                                // A mismatch throws, and the catch below logs it, so any arguments
                                // after it are skipped.
                                if (sfc.DeviceId.CodeString != commandLineargs[++i])
                                {
                                    MessageBox.Show("指定したデバイスコードと、取得したデバイスコードが異なります。");
                                    throw new Exception("デバイスコードの不一致。");
                                }
                                continue;
                            case "/m":
                                this.MenuItemMonitor_Click(sender, e);
                                continue;
                            case "/s":
                                this.MenuItemDeviceInfo_Click(sender, e);
                                continue;
                            case "/cs":
                                this.MenuItemPlcCommSetting_Click(sender, e);
                                continue;
                        }
                        // 上記以外
                        ConetLog.Print(ConetLog.Level.Warn, "未対応のコマンドです。[" + commandLineargs[i] + "]");
                    }
                }
                catch (Exception ex)
                {
                    // 驚くこと無かれ 以下の表示は想定外の場合のみ
                    ConetLog.Print(ConetLog.Level.Fatal, "コマンドライン処理内で不具合発生。\n" + ex.ToString());
                }
            }
            else
            {
                // StartWindow is modal and owned by this window; its New choice needs nothing more
                // because the New path has already run.
                StartWindow sw = new StartWindow();
                sw.Owner = this;
                sw.ShowDialog();

                switch (sw.ClickButton)
                {
                    case StartWindow.PushButton.New:
                        break;
                    case StartWindow.PushButton.SampleLogic:
                        MenuItemSanpleLogic_Click(sender, e);
                        break;
                    case StartWindow.PushButton.Open:
                        MenuItemOpenFile_Click(sender, e);
                        break;
                    case StartWindow.PushButton.DeviceSelectingLogic:
                        MenuItemReceiveUserLogic_Click(sender, e);
                        break;
                }
            }
            // Cleared so later Open actions show a dialog instead of rereading the command line
            // file.
            this.fileData = null;
        }

        /// <summary>
        /// Runs on every close, whether from the menu, ChangeLanguage or the window frame, and
        /// decides whether the close goes ahead, saves settings and restarts the program.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Reset first so a Cancel left in mbr by an earlier action does not cancel this close;
            // only the prompt below or the save it triggers can set it again.
            this.mbr = MessageBoxResult.None;

            // With CloseApplication, FunctionSelect does nothing, so after Yes with a good save,
            // or No, the close simply continues.
            if (!this.ulv.DefferenceCheck())
                this.CheckFileSave(sender, null, PursueFunction.CloseApplication);

            // Cancel comes from the prompt, a cancelled Save As or a failed write, so the close
            // is aborted. A pending language change from ChangeLanguage has already written
            // Settings.Default.Language and set restartFlag, so the flag is cleared and the
            // language menu is resynced to the stored setting.
            if (this.mbr == MessageBoxResult.Cancel)
            {
                this.restartFlag = false;
                e.Cancel = true;

                //言語設定が変更されたかの確認
                foreach (MenuItem mi in MenuItemLangage.Items)
                {
                    // Copying the checked item's Tag back into Settings.Default.Language makes the
                    // stored setting match the menu again; a Tag outside the eight listed values
                    // leaves the setting unchanged.
                    if (mi.IsChecked && mi.Tag.ToString() != Settings.Default.Language)
                    {
                        if (mi.Tag.ToString() == "Auto")
                            Settings.Default.Language = "Auto";
                        else if (mi.Tag.ToString() == "ja-JP")
                            Settings.Default.Language = "ja-JP";
                        else if (mi.Tag.ToString() == "en-US")
                            Settings.Default.Language = "en-US";
                        else if (mi.Tag.ToString() == "zh-CN")
                            Settings.Default.Language = "zh-CN";
                        else if (mi.Tag.ToString() == "es-ES")
                            Settings.Default.Language = "es-ES";
                        else if (mi.Tag.ToString() == "fr-FR")
                            Settings.Default.Language = "fr-FR";
                        else if (mi.Tag.ToString() == "it-IT")
                            Settings.Default.Language = "it-IT";
                        else if (mi.Tag.ToString() == "pt-PT")
                            Settings.Default.Language = "pt-PT";

                        this.SetLanguage();

                        // Only the first checked item that differs is handled before the handler
                        // ends.
                        return;
                    }
                }
            }
            else
            {
                // Settings are saved on every close that goes ahead, so a language chosen in
                // ChangeLanguage is written out before the restart below reads it.
                Settings.Default.Save();

                // The new process starts from the executable path in element 0 with no arguments,
                // while this one goes on closing; if that path is missing, an exception is thrown
                // instead.
                if (this.restartFlag)
                {
                    //実行ファイル名を取得
                    var fileName = Environment.GetCommandLineArgs()[0];
                    //プロセスを起動する
                    if (File.Exists(fileName))
                        Process.Start(fileName, string.Empty);
                    else
                        throw new ArgumentException("エラーが発生しました。再起動できません。");
                }
            }
        }

        #region イベント

        /// <summary>
        /// With unsaved edits, CheckFileSave reaches MakeNewLogic through FunctionSelect, which
        /// sets the title and highlighting itself, so the method returns right after the prompt.
        /// </summary>
        private void MenuItemNewFile_Click(object sender, RoutedEventArgs e)
        {
            if (!this.ulv.DefferenceCheck())
            {
                this.CheckFileSave(sender, e, PursueFunction.NewFile);
                return;
            }

            this.MakeNewLogic();

            this.openFileName = DEFAULT_WINDOW_TITLE;
            this.Title = openFileName + " - Configurator SF-C";
            this.ulv.ClearHighlighting();
        }

        /// <summary>
        /// The title is rebuilt from openFileName afterwards; OpenLogic changes that name only for
        /// an accepted file, so a cancelled or failed open keeps the old title.
        /// </summary>
        private void MenuItemOpenFile_Click(object sender, RoutedEventArgs e)
        {
            if (!this.ulv.DefferenceCheck())
                this.CheckFileSave(sender, e, PursueFunction.OpenFile);
            else
                this.OpenLogic();

            this.Title = openFileName + " - Configurator SF-C";
            this.ulv.ClearHighlighting();
        }

        private void MenuItemSaveFile_Click(object sender, RoutedEventArgs e)
        {
            // An empty path has no target file, so the user is asked for one through Save As.
            if (this.saveFilePath == string.Empty)
                this.MenuItemSaveAs_Click(sender, e);
            else
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(UserLogic));
                // FileMode.Create truncates an existing file before writing, so a failure during
                // serialization leaves the file shorter than before. A file that can't be written
                // (read-only, locked) is reported, and Cancel stops the action waiting on the save.
                try
                {
                    using (FileStream fs = new FileStream(this.saveFilePath, FileMode.Create))
                    {
                        // The logic is read from the viewer inside the write, so the file and its
                        // hash reflect the current edits.
                        this.ul = this.ulv.GetUserLogic();
                        this.ul.UpdateHashCode();
                        serializer.WriteObject(fs, this.ul);
                        fs.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
                    this.mbr = MessageBoxResult.Cancel;
                    return;
                }

                // Reached only after a successful write: highlights are cleared and the saved
                // object is set back into the viewer.
                this.ulv.ClearHighlighting();
                this.ulv.SetUserLogic(this.ul);
            }
        }

        /// <summary>
        /// Always asks for a target path, then writes the viewer's logic there and renames the
        /// window after the chosen file.
        /// </summary>
        private void MenuItemSaveAs_Click(object sender, RoutedEventArgs e)
        {
            var sfd = new SaveFileDialog();
            sfd.Filter = Properties.Resources.MW_FileType;
            sfd.RestoreDirectory = true;

            if (sfd.ShowDialog() == true)
            {
                // Yes is set before the write so CheckFileSave runs its pending action; a failed
                // write below replaces it with Cancel.
                this.mbr = MessageBoxResult.Yes;

                // Path and name are taken from the dialog before writing, so they hold the chosen
                // file even if the write below fails.
                this.saveFilePath = sfd.FileName;
                this.openFileName = sfd.SafeFileName;

                DataContractSerializer serializer = new DataContractSerializer(typeof(UserLogic));
                try
                {
                    using (FileStream fs = new FileStream(this.saveFilePath, FileMode.Create))
                    {
                        this.ul = this.ulv.GetUserLogic();
                        this.ul.UpdateHashCode();
                        serializer.WriteObject(fs, this.ul);
                        fs.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
                    this.mbr = MessageBoxResult.Cancel;
                    return;
                }

                this.ulv.ClearHighlighting();
                this.ulv.SetUserLogic(this.ul);
                // Of the two save paths, only Save As renames the window, since only it can change
                // the file.
                this.Title = openFileName + " - Configurator SF-C";
            }
            else
                this.mbr = MessageBoxResult.Cancel;
        }

        /// <summary>
        /// Replaces the current logic with a built-in sample, prompting first when there are
        /// unsaved edits.
        /// </summary>
        private void MenuItemSanpleLogic_Click(object sender, RoutedEventArgs e)
        {
            if (!this.ulv.DefferenceCheck())
                this.CheckFileSave(sender, e, PursueFunction.CompareSampleLogic);
            else
                this.CompareSampleLogic();

            this.Title = openFileName + " - Configurator SF-C";
            this.ulv.ClearHighlighting();
        }

        /// <summary>
        /// The order matters: the viewer shows its print data, Print is constructed on the viewer's
        /// grid, and the print data is removed again.
        /// </summary>
        private void MenuItemPrint_Click(object sender, RoutedEventArgs e)
        {
            this.ulv.ViewPrintPreviewData();
            new Print(this.ulv.GetGrid());
            this.ulv.ClearPrintPreviewData();
        }
        private void MenuItemExitButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Drop(object sender, DragEventArgs e)
        {
            // The cast gives null when the dragged data holds no file list, and the drop is
            // ignored.
            var files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files == null)
                return;

            // The drop is handled only when the window is active once Focus has been called.
            this.Focus();
            if (!this.IsActive)
                return;

            // Dropped files are ignored while the viewer is in simulation mode, as are the toolbar
            // actions.
            if (this.ulv.SimlationMode)
                return;

            // Only the first dropped file is used; fileData stays set through the save prompt so
            // the delayed OpenLogic reads this path.
            this.fileData = files[0];
            if (!this.ulv.DefferenceCheck())
            {
                this.CheckFileSave(sender, e, PursueFunction.OpenFile);
                this.Title = openFileName + " - Configurator SF-C";
            }
            else
            {
                this.OpenLogic();
                // This check uses only the extension, not whether OpenLogic accepted the file, and
                // the comparison is case-sensitive, so a file ending in ".SFC" does not change the
                // title here.
                if (Path.GetExtension(this.fileData) == ".sfc")
                {
                    this.openFileName = Path.GetFileName(this.fileData);
                    this.Title = openFileName + " - Configurator SF-C";
                }
            }
            // Cleared so a later Open shows a dialog again.
            this.fileData = null;
        }

        /// <summary>
        /// Runs during the drag to show a copy cursor only for file lists; marking the event
        /// handled keeps controls beneath from changing the effect.
        /// </summary>
        private void Window_PreviewDragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true))
                e.Effects = DragDropEffects.Copy;
            else
                e.Effects = DragDropEffects.None;
            e.Handled = true;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// Asks whether to save before pending action pf, and runs it only when the answer and any
        /// save allow it; the outcome stays in mbr for Window_Closing.
        /// </summary>
        private void CheckFileSave(object sender, RoutedEventArgs e, PursueFunction pf)
        {
            // Closing the Yes/No/Cancel box gives Cancel, which, like the Cancel button, matches
            // neither branch below, so the pending action is dropped.
            this.mbr = MessageBox.Show(Properties.Resources.MW_File_Save_Msg, string.Empty, MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);

            if (this.mbr == MessageBoxResult.Yes)
            {
                // MenuItemSaveFile_Click itself falls back to Save As for an empty path, so this
                // branch only chooses the route. MenuItemSaveFile_Click sets mbr only when the
                // write fails (Cancel), so after a good save mbr is still Yes from the prompt and
                // the pending action runs.
                if (this.saveFilePath == string.Empty)
                    this.MenuItemSaveAs_Click(sender, e);
                else
                    this.MenuItemSaveFile_Click(sender, e);

                if (this.mbr == MessageBoxResult.Yes)
                    this.FunctionSelect(pf);
            }
            else if (this.mbr == MessageBoxResult.No)
                this.FunctionSelect(pf);
        }

        /// <summary>
        /// Runs the action CheckFileSave was asked to continue with once the user has answered.
        /// </summary>
        private void FunctionSelect(PursueFunction pf)
        {
            switch (pf)
            {
                case PursueFunction.NewFile:
                    this.MakeNewLogic();
                    break;
                case PursueFunction.OpenFile:
                    this.OpenLogic();
                    break;
                case PursueFunction.CompareSampleLogic:
                    this.CompareSampleLogic();
                    break;
                case PursueFunction.ReceiveUserLogic:
                    this.ReceiveUserLogic();
                    break;
                case PursueFunction.EndApplication:
                    // Close raises Window_Closing, which runs its own unsaved-change check.
                    this.Close();
                    break;
                case PursueFunction.CloseApplication:
                    // Nothing to do: Window_Closing, the only caller with this value, continues
                    // the close itself.
                    break;
            }
        }

        /// <summary>
        /// Puts an empty logic into the viewer and detaches it from any file, so the next Save asks
        /// for a path.
        /// </summary>
        private void MakeNewLogic()
        {
            this.ul = new UserLogic();
            this.saveFilePath = string.Empty;
            this.ulv.SetUserLogic(this.ul);
            this.openFileName = DEFAULT_WINDOW_TITLE;
            this.Title = openFileName + " - Configurator SF-C";
            this.ulv.ClearHighlighting();
        }

        /// <summary>
        /// Reads a serialized UserLogic from fileData or from a file the user picks, accepts it
        /// only when its stored hash validates, and otherwise keeps the current logic.
        /// </summary>
        private void OpenLogic()
        {
            string fileName = string.Empty;
            string filePath = string.Empty;

            try
            {
                // A null or empty fileData means an interactive open, so the path comes from a
                // file dialog.
                if (String.IsNullOrEmpty(this.fileData))
                {
                    var ofd = new OpenFileDialog { Filter = Properties.Resources.MW_FileType };
                    // ShowDialog returns false on cancel, and the current logic is kept; only when
                    // ul is null is an empty logic created so the viewer has one.
                    if (ofd.ShowDialog() == false)
                    {
                        if (this.ul == null)
                        {
                            this.ul = new UserLogic();
                            this.ulv.SetUserLogic(this.ul);
                        }

                        return;
                    }

                    filePath = ofd.FileName;
                    fileName = ofd.SafeFileName;
                }
                else
                {
                    filePath = fileData;
                    fileName = Path.GetFileName(fileData);
                }

                DataContractSerializer ds = new DataContractSerializer(typeof(UserLogic));

                // The stream is closed also when ReadObject throws; such a failure is reported
                // through the catch below like any other open error.
                UserLogic tmpUl;
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    // A file that does not hold a serialized UserLogic makes ReadObject throw, and
                    // the method reaches the catch below.
                    tmpUl = (UserLogic)ds.ReadObject(fs);

                    fs.Close();
                }

                // Files whose stored hash does not validate are rejected through the throw and the
                // generic error message. saveFilePath is set only for an accepted file, so a later
                // Save never writes to a rejected one.
                if (tmpUl.ValidHashCode(filePath))
                {
                    // The file version of the running assembly is compared as a string with the
                    // version stored in the file; any difference, older or newer, calls
                    // Dif_FileVersion, and the file is still loaded.
                    var fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                    //バージョンの比較
                    if (tmpUl.FileVersion != fvi.FileVersion)
                        this.Dif_FileVersion(tmpUl);

                    // Window state changes only here, after the hash check, so a rejected file
                    // leaves ul, path and name as they were.
                    this.ul = tmpUl;
                    this.saveFilePath = filePath;
                    this.openFileName = fileName;
                    this.ulv.ClearHighlighting();
                    this.ulv.SetUserLogic(this.ul);
                }
                else
                {
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                // Every failure, from the dialog path to the hash check, shows the same message
                // and keeps the current logic; only a null ul is replaced by an empty one.
                MessageBox.Show(Properties.Resources.MW_File_Open_ErrorMsg);
                if (this.ul == null)
                {
                    this.ul = new UserLogic();
                    this.ulv.SetUserLogic(this.ul);
                }
            }
        }

        /// <summary>
        /// ロードしたファイルのバージョンが本ソフトウェアと異なる場合の処理
        /// </summary>
        /// <param name="userLogic"></param>
        private void Dif_FileVersion(UserLogic userLogic)
        {
            var fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            var version = fvi.FileVersion.CompareTo(userLogic.FileVersion);

            //バージョンが欠けている場合は0とみなす
            if (String.IsNullOrEmpty(userLogic.FileVersion))
            {
                userLogic = new UserLogic(userLogic, 0);
            }
        }

        /// <summary>
        /// Lets the user pick a sample in FixingLogicWindow and loads it from the embedded
        /// resources as a new, untitled logic.
        /// </summary>
        private void CompareSampleLogic()
        {
            FixingLogicWindow flw = new FixingLogicWindow();
            flw.Owner = this;
            // The last dash-separated part of the stored KishuCode is passed to the window, so
            // "AB-CD-20" gives "20"; a code without a dash is passed whole.
            string[] device = Settings.Default.KishuCode.Split(new char[] { '-' });
            flw.Type = device[device.Length-1];
            flw.ShowDialog();

            String fileName = string.Empty;
            // Pages 0 to 7, 10 to 17 and 20 to 27 map to the three sample sets; any other page
            // leaves fileName empty.
            switch (flw.PageNum)
            {
                case 0:
                    fileName = SAMPLE_LOGIC1;
                    break;
                case 1:
                    fileName = SAMPLE_LOGIC2;
                    break;
                case 2:
                    fileName = SAMPLE_LOGIC3;
                    break;
                case 3:
                    fileName = SAMPLE_LOGIC4;
                    break;
                case 4:
                    fileName = SAMPLE_LOGIC5;
                    break;
                case 5:
                    fileName = SAMPLE_LOGIC6;
                    break;
                case 6:
                    fileName = SAMPLE_LOGIC7;
                    break;
                case 7:
                    fileName = SAMPLE_LOGIC8;
                    break;
                case 10:
                    fileName = SAMPLE_A2_1;
                    break;
                case 11:
                    fileName = SAMPLE_A2_2;
                    break;
                case 12:
                    fileName = SAMPLE_A2_3;
                    break;
                case 13:
                    fileName = SAMPLE_A2_4;
                    break;
                case 14:
                    fileName = SAMPLE_A2_5;
                    break;
                case 15:
                    fileName = SAMPLE_A2_6;
                    break;
                case 16:
                    fileName = SAMPLE_A2_7;
                    break;
                case 17:
                    fileName = SAMPLE_A2_8;
                    break;
                case 20:
                    fileName = SAMPLE_A3_1;
                    break;
                case 21:
                    fileName = SAMPLE_A3_2;
                    break;
                case 22:
                    fileName = SAMPLE_A3_3;
                    break;
                case 23:
                    fileName = SAMPLE_A3_4;
                    break;
                case 24:
                    fileName = SAMPLE_A3_5;
                    break;
                case 25:
                    fileName = SAMPLE_A3_6;
                    break;
                case 26:
                    fileName = SAMPLE_A3_7;
                    break;
                case 27:
                    fileName = SAMPLE_A3_8;
                    break;
            }

            // Page 8 loads no sample and keeps the current logic; only a null ul is replaced by an
            // empty one.
            if (flw.PageNum == 8)
            {
                if (this.ul == null)
                {
                    this.ul = new UserLogic();
                    this.saveFilePath = string.Empty;
                    this.ulv.SetUserLogic(this.ul);
                }
            }
            else
            {
                // The sample opens untitled with no path, so a later Save asks where to write it.
                this.openFileName = DEFAULT_WINDOW_TITLE;
                // The using block disposes the resource stream once the logic is read.
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fileName))
                {
                    DataContractSerializer ds = new DataContractSerializer(typeof(UserLogic));
                    this.ul = (UserLogic)ds.ReadObject(stream);
                }
                this.saveFilePath = string.Empty;
                this.ulv.SetUserLogic(this.ul);
            }
        }

        /// <summary>
        /// Reads status, setting history, error history and password from the device on a worker
        /// thread, then shows them in DeviceInfoWindow.
        /// </summary>
        private void MenuItemDeviceInfo_Click(object sender, RoutedEventArgs e)
        {
            // Defaults stay in place if a read is skipped; the arrays have five slots until the
            // device's results replace them.
            UserLogic deviceInfo = new UserLogic();
            UserLogic[] settingHistry = new UserLogic[5];
            String[] errorHistry = new String[5];
            String password = String.Empty;

            if (this.SFC20_CommunicationPreparation())
            {
                var comm = new Communication();

                BackgroundWorker bw = new BackgroundWorker();
                // DoWork runs on a worker thread and writes the captured locals;
                // RunWorkerCompleted runs after it, on the UI thread that started the worker, so
                // it can read them and open windows.
                bw.DoWork += (o, ea) =>
                {
                    // Each read runs only while ErrorType is still Ok, so the first failure skips
                    // the rest, and the completion handler sees ErrorType as CloseHandle leaves
                    // it.
                    comm.OpenHandle(sfc.ConnectionInfo.VirtualComName);
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                        deviceInfo = comm.GetControllerInitialStatus();
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                        settingHistry = comm.GetSettingHistory();
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                        errorHistry = comm.GetErrorHistory();
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                        password = comm.GetPassword();
                    comm.CloseHandle();
                };
                bw.RunWorkerCompleted += (o, ea) =>
                {
                    this.BusyIndicator.IsBusy = false;
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                    {
                        var div = new DeviceInfoWindow();
                        div.Owner = this;
                        div.Device = sfc;
                        div.DeviceInfo = deviceInfo;
                        div.SettingHistry = settingHistry;
                        div.ErrorHistry = errorHistry;
                        div.Password = password;

                        // A good read also stores the device code and program version, and
                        // CompareSampleLogic later reads the stored KishuCode.
                        Settings.Default.KishuCode = deviceInfo.DeviceCode;
                        Settings.Default.ProgramVersion = deviceInfo.ProgramVersion;

                        div.ShowDialog();
                    }
                    else
                    {
                        this.ErrorEvent(comm.ErrorType);
                    }
                };
                // The indicator is turned on before the worker starts, and the completion handler
                // turns it off before showing anything.
                this.BusyIndicator.IsBusy = true;
                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Reads the PLC communication settings and password from the device, then opens
        /// CommProtocolTimeSettingWindow filled with those values and the port name.
        /// </summary>
        private void MenuItemPlcCommSetting_Click(object sender, RoutedEventArgs e)
        {
            if (this.SFC20_CommunicationPreparation())
            {
                // Starts as an empty object so its fields can still be read if the device read is
                // skipped; the worker replaces it on success.
                var plcCommSetting = new PlcCommSetting();
                var comm = new Communication();
                string password = string.Empty;

                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += (o, ea) =>
                {
                    comm.OpenHandle(sfc.ConnectionInfo.VirtualComName);
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                        plcCommSetting = comm.GetPlcCommSetting();
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                        password = comm.GetPassword();
                    comm.CloseHandle();
                };
                bw.RunWorkerCompleted += (o, ea) =>
                {
                    this.BusyIndicator.IsBusy = false;
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                    {
                        var cpts = new CommProtocolTimeSettingWindow();
                        cpts.Owner = this;
                        cpts.PlcSpeed = plcCommSetting.PlcSpeed;
                        cpts.PartyBit = plcCommSetting.PartyBit;
                        cpts.StopBit = plcCommSetting.StopBit;
                        cpts.PlcAddress = plcCommSetting.PlcAddress;
                        cpts.Comport = sfc.ConnectionInfo.VirtualComName;
                        cpts.DevicePassword = password;
                        cpts.ShowDialog();
                    }
                    else
                    {
                        this.ErrorEvent(comm.ErrorType);
                    }
                };
                this.BusyIndicator.IsBusy = true;
                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Receives the device's current logic into the editor, prompting first when there are
        /// unsaved edits.
        /// </summary>
        private void MenuItemReceiveUserLogic_Click(object sender, RoutedEventArgs e)
        {
            if (!this.ulv.DefferenceCheck())
                this.CheckFileSave(sender, e, PursueFunction.ReceiveUserLogic);
            else
                this.ReceiveUserLogic();
        }

        /// <summary>
        /// Sends the edited logic to the device through PasswordChecker, once the device is found
        /// and its password has been read.
        /// </summary>
        private void MenuItemSendUserLogic_Click(object sender, RoutedEventArgs e)
        {
            if (this.SFC20_CommunicationPreparation())
            {
                // The send goes ahead only when the viewer's ErrorCheck returns false.
                if (!this.ulv.ErrorCheck())
                {
                    var comm = new Communication();
                    string password = string.Empty;

                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += (o, ea) =>
                    {
                        comm.OpenHandle(sfc.ConnectionInfo.VirtualComName);
                        if (comm.ErrorType == Communication.ErrorTypes.Ok)
                            password = comm.GetPassword();
                        comm.CloseHandle();
                    };
                    bw.RunWorkerCompleted += (o, ea) =>
                    {
                        this.BusyIndicator.IsBusy = false;
                        if (comm.ErrorType == Communication.ErrorTypes.Ok)
                        {
                            var passwordChecker = new PasswordChecker();
                            passwordChecker.Owner = this;
                            passwordChecker.DevicePassword = password;
                            // The logic is taken from the viewer when the worker completes, so
                            // edits made while it ran are included.
                            passwordChecker.EditUserLogic = this.ulv.GetUserLogic();
                            passwordChecker.CommPort = sfc.ConnectionInfo.VirtualComName;
                            passwordChecker.Process = PasswordChecker.Processing.SendUserLogic;
                            passwordChecker.ShowDialog();
                        }
                        else
                        {
                            this.ErrorEvent(comm.ErrorType);
                        }
                    };
                    this.BusyIndicator.IsBusy = true;
                    bw.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Opens the monitor window for the connected device's port; no worker is used and the
        /// dialog blocks until closed.
        /// </summary>
        private void MenuItemMonitor_Click(object sender, RoutedEventArgs e)
        {
            if (this.SFC20_CommunicationPreparation())
            {
                var monitorWindow = new MonitorWindow();
                monitorWindow.ComportNumber = this.sfc.ConnectionInfo.VirtualComName;
                monitorWindow.ShowDialog();
            }
        }

        /// <summary>
        /// SF-C20を接続して、使用できる状態になっているかの確認
        /// </summary>
        /// <returns></returns>
        private bool SFC20_CommunicationPreparation()
        {
            // Collects the matching devices; only a list of exactly one counts as ready.
            IList<Device> devices = new List<Device>();
            bool result = false;

            // デバイス検索
            if (this.sfc == null)
            {
                // A placeholder Device is put in sfc while the search runs; every branch below
                // then replaces it with the found device or null.
                this.sfc = new Device(new DeviceId(0, ""), new GroupId(), "",
                    new ConnectionInfo(), "", "", new DeviceStatus(), new LeafStatus());
            }

            // The same product id filter as the headless path, so both count devices the same way.
            foreach (var d in this.cm.GetDevices())
            {
                //デバイス情報リストに追加
                if (d.Product.ProductId == 1025)
                    devices.Add(d);
            }

            if (devices.Count == 1)
            {
                Communication comm = new Communication();
                UserLogic deviceLogic = new UserLogic();

                // The found device's own port is opened because sfc is not set to it until the
                // read below succeeds.
                comm.OpenHandle(devices[0].ConnectionInfo.VirtualComName);
                if (comm.ErrorType == Communication.ErrorTypes.Ok)
                {
                    deviceLogic = comm.GetControllerInitialStatus();
                }
                comm.CloseHandle();

                if (comm.ErrorType == Communication.ErrorTypes.Ok)
                {
                    // The viewer's serial number tracks the last reported device: a first
                    // connection or a different unit updates the viewer and Settings and shows a
                    // message, while the same unit again passes silently.
                    if (this.ulv.DeviceSerialNumber != deviceLogic.SerialNumber)
                    {
                        this.ulv.DeviceName = deviceLogic.DeviceCode;
                        this.ulv.DeviceSerialNumber = deviceLogic.SerialNumber;
                        this.ulv.DeviceVersion = deviceLogic.ProgramVersion;

                        Settings.Default.KishuCode = deviceLogic.DeviceCode;
                        Settings.Default.ProgramVersion = deviceLogic.ProgramVersion;

                        MessageBox.Show(Properties.Resources.MW_Serch_OK, string.Empty, MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    // Only this branch returns true, with sfc holding the found device.
                    this.sfc = devices[0];
                    result = true;
                }
                else
                {
                    // Clearing the stored serial number makes the next successful search treat the
                    // device as new and show the message again.
                    this.sfc = null;
                    this.ulv.DeviceSerialNumber = String.Empty;
                    ErrorEvent(comm.ErrorType);
                }
            }
            else if (devices.Count == 0)
            {
                MessageBox.Show(Properties.Resources.MW_Serch_Zero, Properties.Resources.COMMON_Comm_NG_Title, MessageBoxButton.OK, MessageBoxImage.Error);
                this.sfc = null;
                this.ulv.DeviceSerialNumber = String.Empty;

                result = false;
            }
            else if (1 < devices.Count)
            {
                MessageBox.Show(Properties.Resources.MW_Serch_Many, Properties.Resources.COMMON_Comm_NG_Title, MessageBoxButton.OK, MessageBoxImage.Error);
                this.sfc = null;
                this.ulv.DeviceSerialNumber = String.Empty;

                result = false;
            }

            return result;
        }

        /// <summary>
        /// プログラムを受信するメソッド
        /// </summary>
        private void ReceiveUserLogic()
        {
            // Reads the device's latest setting on a worker and, on success, makes it the current
            // untitled logic with no file path.
            UserLogic deviceLogic = new UserLogic();
            if (this.SFC20_CommunicationPreparation())
            {
                var comm = new Communication();

                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += (o, ea) =>
                {
                    comm.OpenHandle(this.sfc.ConnectionInfo.VirtualComName);
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                    {
                        deviceLogic = comm.GetLatestSettingHistory();
                    }
                    comm.CloseHandle();
                };
                bw.RunWorkerCompleted += (o, ea) =>
                {
                    this.BusyIndicator.IsBusy = false;
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                    {
                        this.ul = deviceLogic;
                        this.saveFilePath = string.Empty;
                        // The title is set from DEFAULT_WINDOW_TITLE directly; openFileName itself
                        // is not changed here.
                        this.Title = DEFAULT_WINDOW_TITLE + " - Configurator SF-C";
                        this.ulv.SetUserLogic(this.ul);
                        this.ulv.ClearHighlighting();
                        MessageBox.Show(Properties.Resources.MW_Device_ReceiveLogic_OK);
                    }
                    else
                    {
                        this.ErrorEvent(comm.ErrorType);
                    }
                };
                this.BusyIndicator.IsBusy = true;
                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Only TimeOut and Ng produce a message; any other value, Ok included, shows nothing.
        /// </summary>
        private void ErrorEvent(Communication.ErrorTypes cet)
        {
            if (cet == Communication.ErrorTypes.TimeOut)
            {
                MessageBox.Show(Properties.Resources.COMMON_Comm_TimeOut_Msg, Properties.Resources.COMMON_Comm_NG_Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else if (cet == Communication.ErrorTypes.Ng)
            {
                MessageBox.Show(Properties.Resources.COMMON_Comm_NG_Msg, Properties.Resources.COMMON_Comm_NG_Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// 言語設定を変更する際の処理
        /// 再起動かどうかも問う
        /// </summary>
        /// <param name="lang">新しい言語</param>
        private void ChangeLanguage(string lang)
        {
            // Choosing the language already stored only resyncs the menu check marks.
            if (lang != Settings.Default.Language)
            {
                var r = MessageBox.Show(Properties.Resources.MW_Help_Language_Change_Msg, string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (r == MessageBoxResult.Yes)
                {
                    //再起動する場合
                    Settings.Default.Language = lang;
                    // The new language is stored before Close; if Window_Closing cancels the
                    // close, it clears restartFlag and rewrites the setting from the checked menu
                    // item.
                    this.restartFlag = true;
                    //ウィンドウを閉じる
                    this.Close();
                }
                else
                {
                    //再起動しない場合
                    this.restartFlag = false;
                    // Declining the restart keeps the stored language and moves the check mark
                    // back to it.
                    this.SetLanguage();
                }
            }
            else
            {
                //言語設定が変更されていない場合
                this.SetLanguage();
            }
        }

        /// <summary>
        /// Clears all eight language items, then checks the one matching the stored setting; an
        /// unknown value leaves none checked.
        /// </summary>
        private void SetLanguage()
        {
            this.MenuItemAuto.IsChecked = false;
            this.MenuItemJapanese.IsChecked = false;
            this.MenuItemEnglish.IsChecked = false;
            this.MenuItemChinese.IsChecked = false;
            this.MenuItemSpanish.IsChecked = false;
            this.MenuItemFrench.IsChecked = false;
            this.MenuItemItalian.IsChecked = false;
            this.MenuItemPortuguese.IsChecked = false;

            switch (Settings.Default.Language)
            {
                case "Auto":
                    this.MenuItemAuto.IsChecked = true;
                    break;
                case "ja-JP":
                    this.MenuItemJapanese.IsChecked = true;
                    break;
                case "en-US":
                    this.MenuItemEnglish.IsChecked = true;
                    break;
                case "zh-CN":
                    this.MenuItemChinese.IsChecked = true;
                    break;
                case "es-ES":
                    this.MenuItemSpanish.IsChecked = true;
                    break;
                case "fr-FR":
                    this.MenuItemFrench.IsChecked = true;
                    break;
                case "it-IT":
                    this.MenuItemItalian.IsChecked = true;
                    break;
                case "pt-PT":
                    this.MenuItemPortuguese.IsChecked = true;
                    break;
            }
        }
        #endregion

        private void MenuItemAuto_Click(object sender, RoutedEventArgs e)
        {
            //言語設定を変更
            this.ChangeLanguage("Auto");
        }

        private void MenuItemJapanese_Click(object sender, RoutedEventArgs e)
        {
            //言語設定を変更
            this.ChangeLanguage("ja-JP");
        }

        private void MenuItemEnglish_Click(object sender, RoutedEventArgs e)
        {
            //言語設定を変更
            this.ChangeLanguage("en-US");
        }

        private void MenuItemChinese_Click(object sender, RoutedEventArgs e)
        {
            //言語設定を変更
            this.ChangeLanguage("zh-CN");
        }

        private void MenuItemSpanish_Click(object sender, RoutedEventArgs e)
        {
            //言語設定を変更
            this.ChangeLanguage("es-ES");
        }

        private void MenuItemFrench_Click(object sender, RoutedEventArgs e)
        {
            //言語設定を変更
            this.ChangeLanguage("fr-FR");
        }

        private void MenuItemItalian_Click(object sender, RoutedEventArgs e)
        {
            //言語設定を変更
            this.ChangeLanguage("it-IT");
        }

        private void MenuItemPortuguese_Click(object sender, RoutedEventArgs e)
        {
            //言語設定を変更
            this.ChangeLanguage("pt-PT");
        }

        /// <summary>
        /// Picks a manual under the program folder from the current UI culture; any culture not
        /// listed, such as en-US or pt-PT, gets the default file.
        /// </summary>
        private void MenuItemManual_Click(object sender, RoutedEventArgs e)
        {
            string iniDirPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string language = Thread.CurrentThread.CurrentUICulture.ToString();
            try
            {
                switch (language)
                {
                    case "ja-JP":
                        iniDirPath += @"\manual\WUMJ-SFC21.pdf";
                        break;
                    case "zh-CN":
                        iniDirPath += @"\manual\WUMC-SFC21.pdf";
                        break;
                    case "es-ES":
                        iniDirPath += @"\manual\WUMS-SFC21.pdf";
                        break;
                    case "fr-FR":
                        iniDirPath += @"\manual\WUMF-SFC21.pdf";
                        break;
                    case "it-IT":
                        iniDirPath += @"\manual\WUMI-SFC21.pdf";
                        break;
                    default:
                        iniDirPath += @"\manual\WUME-SFC21.pdf";
                        break;
                }
                // Process.Start with a document path opens it through the shell's file
                // association; a missing file or any other error shows the manual message.
                System.Diagnostics.Process.Start(iniDirPath);
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.MW_Help_Manual_Msg);
            }
        }

        private void MenuItemVersionInfo_Click(object sender, RoutedEventArgs e)
        {
            var info = new InfoWindow();
            info.Owner = this;
            info.ShowDialog();
        }

        #region ツールボタンイベント定義
        /// <summary>
        /// Every Tool_ handler does nothing while the viewer is in simulation mode, and otherwise
        /// calls the matching menu handler or viewer method.
        /// </summary>
        private void Tool_new_Click(object sender, RoutedEventArgs e)
        {
            if (!this.ulv.SimlationMode)
                MenuItemNewFile_Click(sender, e);
        }

        private void Tool_open_Click(object sender, RoutedEventArgs e)
        {
            if (!this.ulv.SimlationMode)
                MenuItemOpenFile_Click(sender, e);
        }

        private void Tool_Save_Click(object sender, RoutedEventArgs e)
        {
            if (!this.ulv.SimlationMode)
                MenuItemSaveFile_Click(sender, e);
        }

        private void Tool_SaveAs_Click(object sender, RoutedEventArgs e)
        {
            if (!this.ulv.SimlationMode)
                MenuItemSaveAs_Click(sender, e);
        }

        private void Tool_SampleLogic_Click(object sender, RoutedEventArgs e)
        {
            if (!this.ulv.SimlationMode)
                MenuItemSanpleLogic_Click(sender, e);
        }

        private void Tool_Print_Click(object sender, RoutedEventArgs e)
        {
            if(!this.ulv.SimlationMode)
                MenuItemPrint_Click(sender, e);
        }

        private void Tool_SendUserLogic_Click(object sender, RoutedEventArgs e)
        {
            if (!this.ulv.SimlationMode)
                MenuItemSendUserLogic_Click(sender, e);
        }

        private void Tool_ReceiveUserLogic_Click(object sender, RoutedEventArgs e)
        {
            if (!this.ulv.SimlationMode)
                MenuItemReceiveUserLogic_Click(sender, e);
        }

        private void Tool_Monitor_Click(object sender, RoutedEventArgs e)
        {
            if (!this.ulv.SimlationMode)
                MenuItemMonitor_Click(sender, e);
        }

        /// <summary>
        /// Reads the device's latest setting on a worker and hands it to DefferenceView for
        /// comparison; unlike receiving, the current logic and file path are left unchanged.
        /// </summary>
        private void Tool_DefferenceCheck_Click(object sender, RoutedEventArgs e)
        {
            if (!this.ulv.SimlationMode)
            {
                UserLogic deviceLogic = new UserLogic();
                //受信がOKでなければReturn

                if (this.SFC20_CommunicationPreparation())
                {
                    var comm = new Communication();

                    BackgroundWorker bw = new BackgroundWorker();
                    bw.DoWork += (o, ea) =>
                    {
                        comm.OpenHandle(this.sfc.ConnectionInfo.VirtualComName);
                        if (comm.ErrorType == Communication.ErrorTypes.Ok)
                        {
                            deviceLogic = comm.GetLatestSettingHistory();
                        }
                        comm.CloseHandle();
                    };
                    bw.RunWorkerCompleted += (o, ea) =>
                    {
                        this.BusyIndicator.IsBusy = false;
                        if (comm.ErrorType == Communication.ErrorTypes.Ok)
                        {
                            this.ulv.DefferenceView(deviceLogic);
                        }
                        else
                        {
                            this.ErrorEvent(comm.ErrorType);
                        }
                    };
                    this.BusyIndicator.IsBusy = true;
                    bw.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// The result of ErrorCheck is not used here.
        /// </summary>
        private void Tool_ErrorCheck_Click(object sender, RoutedEventArgs e)
        {
            if(!this.ulv.SimlationMode)
                this.ulv.ErrorCheck();
        }

        private void Tool_StopEmphasize_Click(object sender, RoutedEventArgs e)
        {
            if (!this.ulv.SimlationMode)
                this.ulv.ClearHighlighting();
        }
        #endregion

        /// <summary>
        /// Asks for confirmation, then sends the full-initialization command to the connected
        /// device on a worker.
        /// </summary>
        private void MenuItemFullReset_Click(object sender, RoutedEventArgs e)
        {
            var r = MessageBox.Show("Is full initialization of a memory performed? ", "Warning", MessageBoxButton.YesNo,
                MessageBoxImage.Warning);
            // Only No stops here; any other answer goes on to the device search.
            if (r == MessageBoxResult.No)
                return;

            if (this.SFC20_CommunicationPreparation())
            {
                var comm = new Communication();

                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += (o, ea) =>
                {
                    comm.OpenHandle(this.sfc.ConnectionInfo.VirtualComName);
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                    {
                        // The command is sent only after the port opened; the completion handler
                        // reports the ErrorType left afterwards.
                        comm.SendFullInitialized();
                    }
                    comm.CloseHandle();
                };
                bw.RunWorkerCompleted += (o, ea) =>
                {
                    this.BusyIndicator.IsBusy = false;
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                    {
                        MessageBox.Show("Full initialization was completed. ");
                    }
                    else
                    {
                        this.ErrorEvent(comm.ErrorType);
                    }
                };
                this.BusyIndicator.IsBusy = true;
                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 機種コード設定ウィンドウ表示イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemSetDeviceCode_Click(object sender, RoutedEventArgs e)
        {
            // Opens the device code setting window for the connected device's port once the device
            // is found.
            if (this.SFC20_CommunicationPreparation())
            {
                var window = new Debug_DeviceCodeSettingWindow();
                window.Comport = this.sfc.ConnectionInfo.VirtualComName;
                window.ShowDialog();
            }
        }

        /// <summary>
        /// パスワードを表示するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemViewPassword_Click(object sender, RoutedEventArgs e)
        {
            // Reads the device password on a worker and shows it in a plain message box.
            if (this.SFC20_CommunicationPreparation())
            {
                var comm = new Communication();
                var password = string.Empty;

                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += (o, ea) =>
                {
                    comm.OpenHandle(sfc.ConnectionInfo.VirtualComName);
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                        password = comm.GetPassword();
                    comm.CloseHandle();
                };
                bw.RunWorkerCompleted += (o, ea) =>
                {
                    this.BusyIndicator.IsBusy = false;
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                    {
                        MessageBox.Show(password);
                    }
                    else
                    {
                        this.ErrorEvent(comm.ErrorType);
                    }
                };
                this.BusyIndicator.IsBusy = true;
                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 通信コマンドによるメモリの内容を読み書きするウィンドウを表示するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemMemoryRWViewer_Click(object sender, RoutedEventArgs e)
        {
            // The memory read and write window gets the whole Device object rather than just its
            // port name.
            if (this.SFC20_CommunicationPreparation())
            {
                var window = new Debug_MemoryReadWriteWindow();
                window.Sfc = this.sfc;
                window.ShowDialog();
            }
        }
    }
}
