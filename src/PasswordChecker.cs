/*
 * A password dialog that runs one of three device operations chosen by Process once the typed
 * digits match DevicePassword: sending PlcCommSetting, sending EditUserLogic, or a reset. The
 * caller must set Process, CommPort, DevicePassword and the data the chosen operation needs before
 * OK is clicked. OK_Button_Click runs the communication on a BackgroundWorker while the busy
 * indicator is shown. The completion handler reports the Communication object's ErrorType and,
 * only on success, sets SuccessedProcessing and closes the window. The password box accepts
 * digits, Tab and Return, and touch input shows a numeric keypad.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SF_C20
{
    /// <summary>
    /// PasswordChecker.xaml の相互作用ロジック
    /// </summary>
    public partial class PasswordChecker : Window
    {
        /// <summary>
        /// Keypad shared by the touch and focus handlers at the end of the class, sized once in the
        /// constructor.
        /// </summary>
        ConetUI.NumericKeypad kp = new ConetUI.NumericKeypad();

        /// <summary>
        /// 登録済パスワードを取得・設定
        /// </summary>
        public string DevicePassword { get; set; }
        /// <summary>
        /// 変更前の各値を保存するクラス
        /// </summary>
        public UserLogic EditUserLogic { get; set; }
        /// <summary>
        /// PLCとの通信設定情報
        /// </summary>
        public PlcCommSetting PlcCommSetting { get; set; }
        /// <summary>
        /// 使用通信ポートを取得・設定
        /// </summary>
        public string CommPort { get; set; }
        /// <summary>実行する処理</summary>
        public Processing Process { get; set; }
        /// <summary>
        /// PLC割付アドレスを取得・設定
        /// </summary>
        public long PlcAddress { get; set; }
        /// <summary>処理の成功・失敗を取得</summary>
        public bool SuccessedProcessing { get; private set; }


        /// <summary>処理の種類</summary>
        public enum Processing
        {
            /// <summary>PLC通信設定</summary>
            CommProtocolTimeSetting,
            /// <summary>ユーザロジックを設定</summary>
            SendUserLogic,
            /// <summary>初期化</summary>
            SettingReset
        }

        public PasswordChecker()
        {
            this.InitializeComponent();

            this.password.Focusable = true;
            this.password.Focus();
            // Starts false; only the Ok branch of the completion handler sets it true, so
            // cancelling, a wrong password or a failed exchange all leave it false.
            this.SuccessedProcessing = false;

            kp.Height = 240.0;
            kp.Width = 240.0;


        }

        /// <summary>実行ボタン</summary>
        private void OK_Button_Click(object sender, RoutedEventArgs e)
        {
            // Compares the strings as they are; on a mismatch a message is shown, no communication
            // starts and the window stays open for another try.
            if (this.password.Password != DevicePassword)
            {
                System.Windows.MessageBox.Show(Properties.Resources.COMMON_Password_Miss);

                return;
            }

            // Both lambdas capture comm and okMessage, so the result from the worker thread
            // reaches the completion handler through comm.ErrorType.
            Communication comm = new Communication();
            string okMessage = string.Empty;

            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (o, ea) =>
            {
                // The chosen operation runs only if OpenHandle left ErrorType at Ok. CloseHandle
                // runs either way, and the completion handler reports ErrorType as these calls
                // left it.
                comm.OpenHandle(CommPort);
                if (comm.ErrorType == Communication.ErrorTypes.Ok)
                {
                    switch (Process)
                    {
                        case Processing.CommProtocolTimeSetting:
                            comm.SetPlcCommSetting(PlcCommSetting);
                            break;
                        case Processing.SendUserLogic:
                            comm.SendUserLogic(EditUserLogic);
                            break;
                        case Processing.SettingReset:
                            comm.SetInitialized();
                            break;
                        default:
                            break;
                    }
                }
                comm.CloseHandle();
            };
            // The worker is started from the UI thread, so RunWorkerCompleted runs there too, and
            // the handler can touch BusyIndicator and show message boxes directly.
            bw.RunWorkerCompleted += (o, ea) =>
            {
                this.BusyIndicator.IsBusy = false;

                switch (comm.ErrorType)
                {
                    case Communication.ErrorTypes.Ok:
                        // Picks the success text that matches the operation; for example,
                        // SendUserLogic shows PC_LogicSending_OK.
                        switch (Process)
                        {
                            case Processing.CommProtocolTimeSetting:
                                okMessage = Properties.Resources.PC_PlcSetting_OK;
                                break;
                            case Processing.SendUserLogic:
                                okMessage = Properties.Resources.PC_LogicSending_OK;
                                break;
                            case Processing.SettingReset:
                                okMessage = Properties.Resources.PC_Initialized_OK;
                                break;
                        }
                        System.Windows.MessageBox.Show(okMessage);
                        // The flag is set before Close so the caller can read it once the dialog
                        // has returned.
                        this.SuccessedProcessing = true;
                        this.Close();
                        break;
                    // On Ng or TimeOut the window stays open and the typed password is kept, so
                    // pressing OK again retries the whole exchange.
                    case Communication.ErrorTypes.Ng:
                        System.Windows.MessageBox.Show(
                            Properties.Resources.COMMON_Comm_NG_Msg,
                            Properties.Resources.COMMON_Comm_NG_Title,
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                        break;
                    case Communication.ErrorTypes.TimeOut:
                        System.Windows.MessageBox.Show(
                            Properties.Resources.COMMON_Comm_TimeOut_Msg,
                            Properties.Resources.COMMON_Comm_NG_Title,
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                        break;
                }
                // Only a reset that succeeded puts the controller back to "0000".
                if (Process == Processing.SettingReset && comm.ErrorType == Communication.ErrorTypes.Ok)
                {
                    // The property changes after Close has already been called, still inside this
                    // handler.
                    DevicePassword = "0000";
                }
            };

            // Busy is switched on before the worker starts so the form stays covered for the whole
            // exchange; the completion handler switches it off first.
            this.BusyIndicator.IsBusy = true;

            bw.RunWorkerAsync();

        }

        /// <summary>画面終了</summary>
        private void Cansel_Button_Click(object sender, RoutedEventArgs e)
        {
            // Closes without touching SuccessedProcessing, which therefore stays false.
            this.Close();
        }

        /// <summary>パスワード入力キーフィルタ</summary>
        private void password_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Return submits as if OK were clicked; the key event is passed on as the routed
                // event args.
                this.OK_Button_Click(sender, e);
            }
            else if (e.Key != System.Windows.Input.Key.Tab)
            {
                // D0–D9 and NumPad0–NumPad9 are each contiguous in the Key enumeration, so two
                // range checks accept top-row and keypad digits. Any other key, for example Key.A,
                // is marked handled to keep it out of the password.
                if ((e.Key < System.Windows.Input.Key.D0) || (System.Windows.Input.Key.D9 < e.Key))
                {
                    if ((e.Key < System.Windows.Input.Key.NumPad0) || (System.Windows.Input.Key.NumPad9 < e.Key))
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// キーボード選択状態でキーダウンすると発生
        /// マウスによるキーは反応しない
        /// </summary>
        private void keypad_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        /// <summary>キーボードのフォーカスはずれ時</summary>
        private void keypad_LostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            //一旦、非表示
            kp.LostKeyFocus();
        }

        /// <summary>マウスで触れた、タッチした時</summary>
        private void keypad_TouchUp(object sender, System.Windows.Input.TouchEventArgs e)
        {
            //キーボードの表示・非表示判断
            kp.ShowKeypad(sender as System.Windows.UIElement);
        }

    }
}
