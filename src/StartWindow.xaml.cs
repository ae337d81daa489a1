using System.Windows;
using System.Windows.Controls;

namespace SF_C20
{
	/// <summary>
	/// スタートウィンドウ
	/// </summary>
	public partial class StartWindow : Window
	{
		/// <summary>
		/// ボタン種別
		/// </summary>
		public enum PushButton {
			/// <summary>新規作成</summary>
			New,
			/// <summary>サンプルプラグイン作成</summary>
			SampleLogic,
			/// <summary>開く</summary>
			Open,
			/// <summary>デバイス読込→プラグイン作成</summary>
			DeviceSelectingLogic,
		};

		/// <summary>
		/// 押されたボタン種別
		/// </summary>
		public PushButton ClickButton { get; private set; }

		/// <summary>
		/// 開始ウィンドウ
		/// </summary>
		public StartWindow()
		{
			// ClickButton starts at its enum default, New, so closing the window without pressing
			// a button reads the same as New.
			InitializeComponent();
		}

		#region イベント処理

		/// <summary>
		/// ファイル新規作成ボタンを押したときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void newFileButton_Click(object sender, RoutedEventArgs e)
		{
			// The choice is set before Close so the caller finds it once ShowDialog returns.
			ClickButton = PushButton.New;
			Close();
		}

		/// <summary>
		/// サンプルプラグイン新規作成ボタンを押したときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SampleLogicButton_Click(object sender, RoutedEventArgs e) {
			ClickButton = PushButton.SampleLogic;
			Close();
		}


		/// <summary>
		/// ファイルオープンボタンを押したときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OpneFileButton_Click(object sender, RoutedEventArgs e)
		{
			ClickButton = PushButton.Open;
			Close();
		}

		/// <summary>
		/// ロジック読み込みボタンを押したときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ConectDeviceLogic_Click(object sender, RoutedEventArgs e) {
			// Each button handler records exactly one choice and closes the window, so the caller
			// decides what happens next.
			ClickButton = PushButton.DeviceSelectingLogic;
			Close();
		}

		#endregion
	}
}
