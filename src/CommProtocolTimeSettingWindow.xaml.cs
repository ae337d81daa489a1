/*
 * Edits the PLC communication settings PlcSpeed, PartyBit, StopBit and PlcAddress, which the
 * caller sets before the window loads. Window_Loaded shows the enum values as combo box indices,
 * so each enum's order must match its combo items. The button reads the selections back into the
 * properties and a PlcCommSetting, then passes it with DevicePassword and Comport to a modal
 * PasswordChecker in CommProtocolTimeSetting mode.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ConetUI;


namespace SF_C20
{
	/// <summary>
	/// CommProtocolTimeSettingWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class CommProtocolTimeSettingWindow : Window
	{
		private NumericKeypad kp = new NumericKeypad();

		public CommProtocolTimeSettingWindow()
		{
			this.InitializeComponent();
		}

		public PlcCommSetting.PlcSpeeds PlcSpeed { get; set; }

		public PlcCommSetting.PartyBits PartyBit { get; set; }

		public PlcCommSetting.StopBits StopBit { get; set; }

		public long PlcAddress { get; set; }

		public string Comport { get; set; }

		public string DevicePassword { get; set; }



		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			this.PlcSpeedComboBox.SelectedIndex = (int)this.PlcSpeed;
			this.StopBitComboBox.SelectedIndex = (int)this.StopBit;
			this.PartyBitComboBox.SelectedIndex = (int)this.PartyBit;
			this.PlcAddressUpDown.Value = this.PlcAddress;

			this.kp.Height = 240;
			this.kp.Width = 240;
		}

		private void CommProtTimeSettingButton_Click(object sender, RoutedEventArgs e)
		{
			// The chained assignments also update this window's properties, so the caller sees the
			// last selections after the dialog.
			var pcs = new PlcCommSetting()
			{
				PlcSpeed = this.PlcSpeed = (PlcCommSetting.PlcSpeeds)this.PlcSpeedComboBox.SelectedIndex,
				PartyBit = this.PartyBit = (PlcCommSetting.PartyBits)this.PartyBitComboBox.SelectedIndex,
				StopBit = this.StopBit = (PlcCommSetting.StopBits)this.StopBitComboBox.SelectedIndex,
				PlcAddress = this.PlcAddress = this.PlcAddressUpDown.Value.Value,
			};


			var p = new PasswordChecker
			{
				Owner = this,
				DevicePassword = this.DevicePassword,
				PlcCommSetting = pcs,
				CommPort = this.Comport,
				Process = PasswordChecker.Processing.CommProtocolTimeSetting,
			};
			p.ShowDialog();
		}

		private void keypad_PreviewKeyDown(object sender, KeyEventArgs e)
		{
		}

		// キーパネルからフォーカスがはずれたときにキーパネルを閉じる
		private void keypad_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			this.kp.LostKeyFocus();
		}

		// テキストボックスをタッチした際に入力パネルを表示するイベント
		private void keypad_TouchUp(object sender, TouchEventArgs e)
		{
			this.kp.ShowKeypad((UIElement)sender);
		}

		private void PlcAddressUpDown_LostFocus(object sender, RoutedEventArgs e)
		{
			var u = sender as Xceed.Wpf.Toolkit.LongUpDown;

			if (u != null)
			{
				if (u.Value.HasValue == false)
				{
					// An emptied address box becomes 1 when it loses focus.
					u.Value = 1;
				}
			}
		}	
	}
}
