/*
 * A password dialog that only resets the device. Once the typed password matches DevicePassword, a
 * BackgroundWorker opens CommPort, sends the reset command and closes the port. The completion
 * handler then reports comm.ErrorType using message texts written inline rather than taken from
 * resources. The caller must set DevicePassword and CommPort first. The window closes itself only
 * when ErrorType is Ok; there is no success flag, and DevicePassword keeps the value it was given.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SF_C20
{
    /// <summary>
    /// SettingReset.xaml の相互作用ロジック
    /// </summary>
    public partial class SettingReset : Window
    {
        /// <summary>
        /// Keypad used by the touch and focus handlers at the end of the class, sized in the
        /// constructor.
        /// </summary>
        private ConetUI.NumericKeypad kp = new ConetUI.NumericKeypad();

        /// <summary>
        /// 登録済パスワードを取得・設定
        /// </summary>
        public string DevicePassword { get; set; }
        /// <summary>
        /// 使用通信ポートを取得・設定
        /// </summary>
        public string CommPort { get; set; }

        public SettingReset()
        {
            this.InitializeComponent();

            kp.Height = 240.0;
            kp.Width = 240.0;

        }

        /// <summary>
        /// キーフィルタ
        /// </summary>
        private void password_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Unlike the PasswordChecker filter, this one makes no exception for Return or Tab:
            // only D0–D9 and NumPad0–NumPad9 pass, and every other key is marked handled.
            if ((e.Key < System.Windows.Input.Key.D0) || (System.Windows.Input.Key.D9 < e.Key))
            {
                if ((e.Key < System.Windows.Input.Key.NumPad0) || (System.Windows.Input.Key.NumPad9 < e.Key))
                {
                    e.Handled = true;
                }
            }
        }

        private void OK_Button_Click(object sender, RoutedEventArgs e)
        {
            //パスワードチェック
            if (this.password.Password != DevicePassword)
            {
                // A mismatch stops here with a message, and the window stays open for another try.
                System.Windows.MessageBox.Show("パスワードが正しくありません。");

                return;
            }

            // Both lambdas share comm; the completion handler learns the outcome only from
            // comm.ErrorType.
            Communication comm = new Communication();

            //初期化コマンド送信
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (o, ea) =>
            {
                // SetInitialized is called without checking what OpenHandle left in ErrorType, so
                // the handler below sees ErrorType as all three calls left it.
                comm.OpenHandle(this.CommPort);
                comm.SetInitialized();
                comm.CloseHandle();
            };
            bw.RunWorkerCompleted += (o, ea) =>
            {
                // Runs on the UI thread and clears the busy cover before any message box appears.
                this.BusyIndicator.IsBusy = false;

                switch (comm.ErrorType)
                {
                    case Communication.ErrorTypes.Ok:
                        System.Windows.MessageBox.Show("設定が初期化されました。");
                        // Only the Ok case closes the window; after Ng or TimeOut it stays open so
                        // OK can be pressed again.
                        this.Close();
                        break;
                    case Communication.ErrorTypes.Ng:
                        System.Windows.MessageBox.Show("通信エラーにより、設定が初期化されませんでした。");
                        break;
                    case Communication.ErrorTypes.TimeOut:
                        System.Windows.MessageBox.Show(
                            "接続機器から応答がありません。",
                            "エラー",
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                        break;
                    // Any other ErrorType value shows nothing and leaves the window open.
                    default:
                        break;
                }
            };

            // Busy is switched on before the worker starts so the form stays covered until the
            // completion handler clears it.
            this.BusyIndicator.IsBusy = true;

            bw.RunWorkerAsync();
        }

        private void Cansel_Button_Click(object sender, RoutedEventArgs e)
        {
            // Closes without any communication taking place.
            this.Close();
        }

        /// <summary>
        /// キーボード選択状態でキーダウンすると発生
        /// マウスによるキーは反応しない
        /// </summary>
        private void keypad_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        /// <summary>
        /// キーボードのフォーカスはずれ時
        /// </summary>
        private void keypad_LostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            kp.LostKeyFocus();

        }

        /// <summary>
        /// マウスで触れた、タッチした時
        /// </summary>
        private void keypad_TouchUp(object sender, System.Windows.Input.TouchEventArgs e)
        {
            //キーボードの表示・非表示判断
            kp.ShowKeypad(sender as System.Windows.UIElement);

        }

    }
}
