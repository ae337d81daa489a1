/*
 * Shows the live state of a connected device by polling it over a serial port on a worker thread
 * while the window is open. Once the window loads, a loop repeats every half second: open the port
 * named by ComportNumber, read the stored logic settings, read the current controller status,
 * merge the status into the settings, and push the result to the viewer on the UI thread. The
 * worker and the closing handler share commOpenFlag, so the handler can close the port if the
 * thread is aborted while the port is open. A communication error or unexpected exception shows a
 * message box and posts a request to close the window, which ends the loop.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SF_C20
{
    /// <summary>
    /// モニタウインドウ
    /// </summary>
    public partial class MonitorWindow : Window
    {
        /// <summary>
        /// Started in Window_Loaded; Window_Closing aborts it and waits for it to finish.
        /// </summary>
        private Thread thread;


        /// <summary>
        /// Brush for an active signal, used for rectangle fills, control-frame strokes and
        /// control-name path fills.
        /// </summary>
        private SolidColorBrush simlationOnTerminalColor = new SolidColorBrush(Color.FromArgb(255, 40, 255, 255));
        /// <summary>
        /// Brush for an inactive signal, a darker shade used in the same places as the active
        /// brush.
        /// </summary>
        private SolidColorBrush simlationOffTerminalColor = new SolidColorBrush(Color.FromArgb(255, 0, 139, 140));

        /// <summary>
        /// One instance is reused for every poll cycle and opened and closed each time; the closing
        /// handler may also close it.
        /// </summary>
        private Communication comm = new Communication();

        // 通信NG時のタイトル
        private string errorTitle = SF_C20.Properties.Resources.COMMON_Comm_NG_Title;
        // 通信NG時のメッセージ
        private string errorMeg = SF_C20.Properties.Resources.M_Error_Msg;

        // 通信が開いているかどうか
        private bool commOpenFlag;

        /// <summary>
        /// Lets the worker thread hand Close to the UI thread through Dispatcher.BeginInvoke,
        /// because the window can only be closed on the thread that owns it.
        /// </summary>
        private delegate void WindowCloseDelegate();

        public MonitorWindow()
        {
            InitializeComponent();
            // The caller must assign the port before the window loads, because every cycle passes
            // this value to OpenHandle.
            ComportNumber = string.Empty;

            UserLogicSettingViewer.Grid.Background = new SolidColorBrush(Color.FromArgb(255, 97, 131, 160));

        }
        /// <summary>
        /// 選択しているCOMポート番号
        /// </summary>
        public string ComportNumber { get; set; }

        /// <summary>
        /// ウインドウを閉じる
        /// </summary>
        private void WindowClose()
        {
            Close();
        }
        /// <summary>
        /// ウインドウ初期化時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
  

            // Polling runs off the UI thread so that the blocking serial calls and the half-second
            // sleep do not freeze the window.
            thread = new Thread(GetMonitorInfo);
            thread.Start();
        }
        /// <summary>
        /// ウインドウが閉じられるとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // スレッドの停止
            thread.Abort();
            // Join waits until the worker has caught the abort and left its loop, so the flag read
            // below is final and the port is not closed while the worker still uses it.
            thread.Join();

            // 通信が開いていた場合は閉じる
            if (commOpenFlag)
            {
                // Covers an abort that lands after the port was opened but before the end-of-cycle
                // close, and the error paths that leave the loop with the port still open.
                comm.CloseHandle();
            }
        }

        /// <summary>
        /// モニタ情報の取得
        /// </summary>
        private void GetMonitorInfo()
        {
            // ユーザロジックのクラス
            UserLogic settingUlc = new UserLogic();
            // ユーザロジックフリーのクラス
            UserLogic deviceInfo = new UserLogic();

            // ThreadAbortException is caught first and ignored, so the abort from the closing
            // handler ends the thread without showing the error box that the general catch would
            // show.
            try
            {
                
                // スレッドストップAbort()が呼ばれるまで
                while (true)
                {
                    // The sleep comes before the first read, so the first update appears about 500
                    // ms after loading, and cycles are at least 500 ms apart plus communication
                    // time.
                    Thread.Sleep(500);

                    // Set before OpenHandle so that an abort during opening still makes the
                    // closing handler close the handle.
                    commOpenFlag = true;

                    // 通信を開く
                    comm.OpenHandle(ComportNumber);

                    // ユーザロジック情報を取得する(デバイスから取得)
                    settingUlc = comm.GetDeviceSettingLogic();

                    // エラーが無い場合
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                    {
                        // ユーザロジックフリー情報を取得 状態情報のみ(I/Oと補助出力の状態)
                        deviceInfo = comm.GetControllerStatus();
                    }

                    // エラーが無い場合
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                    {
                        // 2つの情報を結合する
                        UserLogic combineUlc = CombineUserLogicComm(settingUlc, deviceInfo);

                        // ウインドウを更新
                        UpdateMonitorWindow(combineUlc);
                    }

                    // 通信状態がNG または TimeOutだった場合
                    if (comm.ErrorType == Communication.ErrorTypes.Ng || comm.ErrorType == Communication.ErrorTypes.TimeOut)
                    {
                        // The box is shown from the worker thread with DefaultDesktopOnly, so it
                        // needs no owner window; the loop waits here until the user dismisses it.
                        MessageBox.Show(errorMeg, errorTitle, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK, MessageBoxOptions.DefaultDesktopOnly);

                        // ウインドウを閉じる
                        this.Dispatcher.BeginInvoke(new WindowCloseDelegate(WindowClose));
                        // This leaves the loop without calling CloseHandle, and commOpenFlag is
                        // still true, so Window_Closing closes the port when the posted close
                        // runs.
                        break;
                    }

                    // 通信を閉じる
                    comm.CloseHandle();
                    // Cleared only after CloseHandle returns, so the port is never left open. An
                    // abort between the two makes the closing handler close it again, which
                    // CloseHandle allows.
                    commOpenFlag = false;
                }
            }
            // Abort()が呼び出された場合の空打ち
            catch (ThreadAbortException)
            {
                // 空打ち
            }
            // 予期せぬ例外処理発生
            catch (Exception)
            {
                // Any other failure, including one raised while merging or updating, ends polling
                // in the same way. The port may still be open here, and the closing handler closes
                // it through commOpenFlag.
                MessageBox.Show(errorMeg, errorTitle, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK, MessageBoxOptions.DefaultDesktopOnly);
                // ウインドウを閉じる
                this.Dispatcher.BeginInvoke(new WindowCloseDelegate(WindowClose));
            }
        }

        /// <summary>
        /// デバイスから取得した情報を組み合わせる
        /// </summary>
        /// <param name="settingHistory"></param>
        /// <param name="deviceInfo"></param>
        /// <returns></returns>
        private UserLogic CombineUserLogicComm(UserLogic settingHistory, UserLogic deviceInfo)
        {
            // ユーザロジック情報を設定
            UserLogic combineUlc = settingHistory;
            // The settings read serves as the base. Version, logic number, run status, inputs,
            // control outputs, outputs, auxiliary outputs and interlock states are overwritten
            // with the values from the status read.
            combineUlc.ProgramVersion = deviceInfo.ProgramVersion;
            combineUlc.ControlLogicNumber = deviceInfo.ControlLogicNumber;
            combineUlc.RunProgStatus = deviceInfo.RunProgStatus;
            // I/Oの状態数もしくはいかなるデータも空だった場合はここで処理が止まる
            for (int i = 0; i < combineUlc.InputUnit.Length; i++)
            {
                // The bounds come from the settings arrays, so every status array must be at least
                // as long at each index. A shorter one throws, and the general catch in
                // GetMonitorInfo then closes the window.
                for (int j = 0; j < combineUlc.InputUnit[i].Input.Length; j++)
                {
                    combineUlc.InputUnit[i].Input[j] = deviceInfo.InputUnit[i].Input[j];
                }
            }
            for (int i = 0; i < combineUlc.ControlUnit.Length; i++)
            {
                // Each control unit has a single output state, which UpdateMonitorData shows as
                // one on/off flag.
                combineUlc.ControlUnit[i].Output = deviceInfo.ControlUnit[i].Output;
            }
            for (int i = 0; i < combineUlc.OutputUnit.Length; i++)
            {
                combineUlc.OutputUnit[i].Output = deviceInfo.OutputUnit[i].Output;
            }
            for (int i = 0; i < combineUlc.AuxiliaryOutputState.Length; i++)
            {
                combineUlc.AuxiliaryOutputState[i] = deviceInfo.AuxiliaryOutputState[i];
            }
            for (int i = 0; i < combineUlc.InterlockState.Length; i++)
            {
                combineUlc.InterlockState[i] = deviceInfo.InterlockState[i];
            }
            return combineUlc;
        }

        /// <summary>
        /// モニタ情報ウインドウの更新
        /// </summary>
        /// <param name="ulc"></param>
        private void UpdateMonitorWindow(UserLogic ulc)
        {
            // ここからGUIを操作するので、Invokeで囲む
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                // モニタ情報ウインドウの更新
                UpdateMonitorData(ulc);
            }));
        }

        /// <summary>
        /// モニタ情報の更新
        /// </summary>
        /// <param name="ulc"></param>
        private void UpdateMonitorData(UserLogic ulc)
        {
            // ユーザーロジックビューアを更新
            UserLogicSettingViewer.UpdateUserLogicViewer(ulc);
            // 入力ステータスを更新
            CommUpdateMonitorWindow(UserLogicSettingViewer.input_In1, ulc.InputUnit[0].Input[0]);
            // Each input unit holds two inputs, so In(2k+1) and In(2k+2) come from unit k. For
            // example, In5 reads unit 2, input 0. This needs at least four input units.
            CommUpdateMonitorWindow(UserLogicSettingViewer.input_In2, ulc.InputUnit[0].Input[1]);
            CommUpdateMonitorWindow(UserLogicSettingViewer.input_In3, ulc.InputUnit[1].Input[0]);
            CommUpdateMonitorWindow(UserLogicSettingViewer.input_In4, ulc.InputUnit[1].Input[1]);
            CommUpdateMonitorWindow(UserLogicSettingViewer.input_In5, ulc.InputUnit[2].Input[0]);
            CommUpdateMonitorWindow(UserLogicSettingViewer.input_In6, ulc.InputUnit[2].Input[1]);
            CommUpdateMonitorWindow(UserLogicSettingViewer.input_In7, ulc.InputUnit[3].Input[0]);
            CommUpdateMonitorWindow(UserLogicSettingViewer.input_In8, ulc.InputUnit[3].Input[1]);

            // コントロールステータスを更新
            CommUpdateMonitorWindow(UserLogicSettingViewer.control_namebox1, UserLogicSettingViewer.control_frame1, ulc.ControlUnit[0].Output);// 番号（0始まり）合わせること
            // Control units are shown by both the name path fill and the frame rectangle stroke;
            // indices 0 to 2 need at least three control units.
            CommUpdateMonitorWindow(UserLogicSettingViewer.control_namebox2, UserLogicSettingViewer.control_frame2, ulc.ControlUnit[1].Output);
            CommUpdateMonitorWindow(UserLogicSettingViewer.control_namebox3, UserLogicSettingViewer.control_frame3, ulc.ControlUnit[2].Output);

            // 出力ステータスを更新
            CommUpdateMonitorWindow(UserLogicSettingViewer.output_Out1, ulc.OutputUnit[0].Output[0]);
            // Outputs follow the same two-per-unit pattern as inputs: Out3 reads unit 1, output 0.
            CommUpdateMonitorWindow(UserLogicSettingViewer.output_Out2, ulc.OutputUnit[0].Output[1]);
            CommUpdateMonitorWindow(UserLogicSettingViewer.output_Out3, ulc.OutputUnit[1].Output[0]);
            CommUpdateMonitorWindow(UserLogicSettingViewer.output_Out4, ulc.OutputUnit[1].Output[1]);
            // 補助出力ステータスを更新
            CommUpdateMonitorWindow(UserLogicSettingViewer.aux_Out1, ulc.AuxiliaryOutputState[0]);
            // Indices 0 to 4 need at least five auxiliary output states.
            CommUpdateMonitorWindow(UserLogicSettingViewer.aux_Out2, ulc.AuxiliaryOutputState[1]);
            CommUpdateMonitorWindow(UserLogicSettingViewer.aux_Out3, ulc.AuxiliaryOutputState[2]);
            CommUpdateMonitorWindow(UserLogicSettingViewer.aux_Out4, ulc.AuxiliaryOutputState[3]);
            CommUpdateMonitorWindow(UserLogicSettingViewer.aux_Out5, ulc.AuxiliaryOutputState[4]);

            // インターロック状態監視
            CommUpdateMonitorWindow(UserLogicSettingViewer.input_Inter1_2, ulc.InterlockState[0]);
            // Indices 0 and 1 need at least two interlock states.
            CommUpdateMonitorWindow(UserLogicSettingViewer.input_Inter2_2, ulc.InterlockState[1]);
        }

        /// <summary>
        /// モニタ情報ウインドウを更新する(Rectangle)
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="flag"></param>
        private void CommUpdateMonitorWindow(Rectangle rect, bool flag)
        {
            // This already runs on the UI thread inside UpdateMonitorWindow's Invoke, so
            // BeginInvoke only queues the brush change to run after the current dispatcher
            // operation.
            if (flag)
            {
                rect.Dispatcher.BeginInvoke(new Action(() =>
                {
                    rect.Fill = simlationOnTerminalColor;
                }));
            }
            else
            {
                rect.Dispatcher.BeginInvoke(new Action(() =>
                {
                    rect.Fill = simlationOffTerminalColor;
                }));
            }
        }

        /// <summary>
        /// モニタ情報ウインドウを更新する(Path, Rectangle)
        /// </summary>
        /// <param name="path"></param>
        /// <param name="rect"></param>
        /// <param name="flag"></param>
        private void CommUpdateMonitorWindow(Path path, Rectangle rect, bool flag)
        {
            if (flag)
            {
                // A control unit is highlighted by changing the frame's border and the name's fill
                // rather than a rectangle fill.
                rect.Dispatcher.BeginInvoke(new Action(() =>
                {
                    rect.Stroke = simlationOnTerminalColor;
                }));
                path.Dispatcher.BeginInvoke(new Action(() =>
                {
                    path.Fill = simlationOnTerminalColor;
                }));
            }
            else
            {
                rect.Dispatcher.BeginInvoke(new Action(() =>
                {
                    rect.Stroke = simlationOffTerminalColor;
                }));
                path.Dispatcher.BeginInvoke(new Action(() =>
                {
                    path.Fill = simlationOffTerminalColor;
                }));
            }
        }
    }
}
