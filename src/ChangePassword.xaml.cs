/*
 * Lets the user replace a password: the OK handler checks the old password against DevicePassword
 * and the two new entries against each other, then sends the new one through a Communication
 * object on a BackgroundWorker thread while BusyIndicator is shown. The completion handler runs on
 * the UI thread, turns the result into a message and, on Ok, stores the new password and closes.
 * DevicePassword starts empty, so unless the caller sets it, only an empty old password passes.
 * Key filtering limits the boxes to digits, Return and Tab.
 */
using System.ComponentModel;
using System.Windows;
using ConetUI;


namespace SF_C20
{
	/// <summary>
	/// ChangePassword.xaml の相互作用ロジック
	/// </summary>
	public partial class ChangePassword : Window
	{
		/// <summary>
		/// One keypad shared by every box wired to keypad_TouchUp, sized 240 by 240 in the
		/// constructor.
		/// </summary>
		private NumericKeypad kp = new NumericKeypad();

		public ChangePassword()
		{
			this.InitializeComponent();
			this.DevicePassword = string.Empty;

			this.kp.Height = 240;
			this.kp.Width = 240;
		}



		public string DevicePassword 
		{
			get; set;
		}

		public string CommPort
		{
			get;
			set;
		}

		#region Down of control event handlers
		private void OK_Button_Click(object sender, RoutedEventArgs e)
		{
			// Example: with DevicePassword "1234", old "1234" and new "5678"/"5678" proceeds; any
			// mismatch shows COMMON_Password_Miss and nothing is sent.
			if ((this.oldPassword.Password == this.DevicePassword) && (this.newPassword1.Password == this.newPassword2.Password))
			{
				// Both delegates capture comm, so the completion handler reads the ErrorType left
				// by the worker's calls.
				var comm = new Communication();
				// The password box belongs to the UI thread, so its text is read here.
				var newPassword = this.newPassword1.Password;

				BackgroundWorker backgroundProcess = new BackgroundWorker();

				backgroundProcess.DoWork += delegate(object o, DoWorkEventArgs ea)
				{
					comm.OpenHandle(this.CommPort);
					try
					{
						comm.SetPassword(newPassword);
					}
					finally
					{
						comm.CloseHandle();
					}
				};


				backgroundProcess.RunWorkerCompleted += delegate(object o, RunWorkerCompletedEventArgs ea)
				{

					this.BusyIndicator.IsBusy = false;


					// Any error type other than Ok, Ng or TimeOut shows nothing, and the window
					// stays open with the busy indicator cleared. An exception in the worker counts
					// as Ng.
					switch (ea.Error == null ? comm.ErrorType : Communication.ErrorTypes.Ng)
					{
						case Communication.ErrorTypes.Ok:
							// newPassword2 matched newPassword1 when the check passed, so it holds
							// the value that was sent.
							this.DevicePassword = this.newPassword2.Password;
							MessageBox.Show(Properties.Resources.CP_Comm_OK);
							this.Close();
							break;

						case Communication.ErrorTypes.Ng:
							MessageBox.Show(Properties.Resources.CP_Comm_NG);
							break;

						case Communication.ErrorTypes.TimeOut:
							MessageBox.Show(Properties.Resources.COMMON_Comm_TimeOut_Msg, Properties.Resources.COMMON_Comm_NG_Title, MessageBoxButton.OK, MessageBoxImage.Stop);
							break;
					}

				};

				// Set before the worker starts and cleared first in the completion handler, so it
				// is cleared on every outcome.
				this.BusyIndicator.IsBusy = true;
				backgroundProcess.RunWorkerAsync();
			}
			else
			{
				MessageBox.Show(Properties.Resources.COMMON_Password_Miss);
			}
		}

	
		private void cancelButton_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}
		
		/// <summary>
		/// Return acts as OK and Tab passes through; any other key outside NumPad0–NumPad9 and
		/// D0–D9 is marked handled so the box ignores it, e.g. Key.A is blocked while Key.D5
		/// passes.
		/// </summary>
		private void Password_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			if (e.Key == System.Windows.Input.Key.Return)
			{
				this.OK_Button_Click(sender, e);
			}
			else if(e.Key == System.Windows.Input.Key.Tab)
			{
			}
			else if ((e.Key < System.Windows.Input.Key.NumPad0)
				 || (System.Windows.Input.Key.NumPad9 < e.Key))
			{
				if ((e.Key < System.Windows.Input.Key.D0)
					 || (System.Windows.Input.Key.D9 < e.Key))
				{
					e.Handled = true;
				}
			}
		}

		// キーパネルからフォーカスがはずれたときにキーパネルを閉じる
		private void keypad_LostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
		{
			this.kp.LostKeyFocus();
		}

		// テキストボックスをタッチした際に入力パネルを表示するイベント
		private void keypad_TouchUp(object sender, System.Windows.Input.TouchEventArgs e)
		{
			this.kp.ShowKeypad((UIElement)sender);
		}
		#endregion Down of control event handlers

		private void oldPassword_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{

		}
	}
}
