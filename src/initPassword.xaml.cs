/*
 * A dialog for resetting a device password with a one-time code. When it loads, it shows a request
 * code built from DevicePassword and SerialNumber, so the caller must set those and CommPort
 * before showing it. OK or Enter checks the typed initialization code against the same inputs. If
 * it matches, a background worker opens the port, writes the fixed password and closes the port.
 * The completion handler reports the result and, on success, stores the new password in
 * DevicePassword and closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using Solriro.Utility;

namespace SF_C20
{
    /// <summary>
    /// InitPassword.xaml の相互作用ロジック
    /// </summary>
    public partial class InitPassword
        : Window
    {
        private List<string> listRequestCode = new List<string>();
        private List<string> listInitCode = new List<string>();

        /// <summary>
        /// Written to the device on success and then copied into DevicePassword, so the caller can
        /// read the new value after the dialog closes.
        /// </summary>
        private const string PASSWORD = "0000";
        
        public string CommPort { get; set; }
        public string DevicePassword { get; set; }
        public string SerialNumber { get; set; }

        private OnetimeCodeHelper pass = new OnetimeCodeHelper();

        public InitPassword()
        {
            InitializeComponent();

            // 初期化
            this.DevicePassword = string.Empty;
        }

        #region ロードイベント
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // ◆要求コードの作成
            string requestCode = string.Empty;
            // The same password, serial number and 6 are passed to ValidInitCode, so the entered
            // code is checked against the inputs behind the code shown here.
            requestCode = pass.GetRequestCode(this.DevicePassword, this.SerialNumber, 6);
            this.requestKey.Text = requestCode;
        }
        #endregion

        #region 初期化▲ボタンのクリック
        private void OK_Button_Click(object sender, RoutedEventArgs e)
        {
            // 初期化コードを取得
            string initCode = string.Empty;
            // Trimming keeps stray spaces around a pasted code from causing a rejection.
            initCode = this.InitCode.Text.Trim();

            // 初期化コードチェック
            if (string.IsNullOrEmpty(initCode))
            {
                // エラー
                System.Windows.MessageBox.Show(Properties.Resources.IP_MsgCodeError);
                this.InitCode.Focus();
                return;
            }

            // An empty entry is caught above without calling the helper. Both failures show the
            // same message and return focus to the input.
            if (!pass.ValidInitCode(this.DevicePassword, this.SerialNumber, 6, 7, 1025, initCode))
            {
                // エラー
                System.Windows.MessageBox.Show(Properties.Resources.IP_MsgCodeError);
                this.InitCode.Focus();
                return;
            }

            this.InitCommunication();
        }
        #endregion

        #region キャンセルボタンのクリック
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            // キャンセルして画面を閉じる
            this.Close();
        }
        #endregion

        #region KeyDownイベント処理
        /// <summary>
        /// 初期化コードのキー押下イベントを処理します。
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">イベントの内容</param>
        private void Code_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Enter reuses the OK handler, so both paths go through the same validation.
                this.OK_Button_Click(sender, e);
            }
        }
        #endregion

        #region 初期化▲のクリック後が押下された時の通信処理
        private void InitCommunication()
        {
            var comm = new Communication();
            // The worker keeps the port I/O off the UI thread. The completion handler runs back on
            // the UI thread, which lets it touch the dialog's controls.
            var bw = new BackgroundWorker();
            bw.DoWork += (o, ea) =>
            {
                // シリアルポートを開く
                comm.OpenHandle(this.CommPort);

                comm.SetPassword(PASSWORD);

                // シリアルポートを閉じる
                comm.CloseHandle();
            };
            bw.RunWorkerCompleted += (o, ea) =>
            {
                this.BusyIndicator.IsBusy = false;

                // Ng and TimeOut both show the failure message and keep the dialog open for a
                // retry. Any other result leaves it open with no message.
                switch (comm.ErrorType)
                {
                    case Communication.ErrorTypes.Ok:
                        this.DevicePassword = PASSWORD;
                        MessageBox.Show(Properties.Resources.IP_Comm_OK);
                        this.Close();
                        break;
                    case Communication.ErrorTypes.Ng:
                        MessageBox.Show(Properties.Resources.IP_Comm_NG);
                        this.InitCode.Focus();
                        break;
                    case Communication.ErrorTypes.TimeOut:
                        MessageBox.Show(Properties.Resources.IP_Comm_NG);
                        this.InitCode.Focus();
                        break;
                    default:
                        break;
                }                    
            };

            // The busy indicator is set before the worker starts and cleared first in the
            // completion handler, whatever the result.
            this.BusyIndicator.IsBusy = true;
            bw.RunWorkerAsync();
        }
        #endregion

    }
}
