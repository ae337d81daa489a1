/*
 * Displays a user logic's settings in a read-only window through the embedded
 * UserLogicSettingViewer control. The caller must set SettingUserLogic and WindowName before the
 * grid loads, because the Grid_Loaded handler reads both: it passes the logic to the viewer,
 * renders its print-preview layout, hides the header fields and sets the title.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ConetUI;
using Conet;

namespace SF_C20
{
	/// <summary>
	/// ユーザーロジック設定表示のウィンドウ
	/// </summary>
	public partial class SettingHistoryWindow : Window
	{
		/// <summary>
		/// 設定変更するユーザーロジック
		/// </summary>
		public UserLogic SettingUserLogic { get; set; }

		/// <summary>
		/// ウィンドウ名
		/// </summary>
		public String WindowName { get; set; }

		/// <summary>
		/// ユーザーロジック設定表示のウィンドウ
		/// </summary>
		public SettingHistoryWindow() {
			InitializeComponent();
		}

		#region イベント処理

		/// <summary>
		/// グリッド読み込み時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Grid_Loaded(object sender, RoutedEventArgs e)
		{
			//表示
			UserLogicSettingViewer.SetUserLogic(SettingUserLogic);
			// Runs after SetUserLogic so that the refresh and the print-preview rendering work on
			// the logic just handed to the viewer.
			UserLogicSettingViewer.UpdateUserLogicViewer(SettingUserLogic);
			UserLogicSettingViewer.ViewPrintPreviewData();

			//印刷の余白から省く
			UserLogicSettingViewer.ApplicationName.Opacity = 0;
			// These header fields are hidden with Opacity 0 instead of being collapsed, so they
			// keep their layout space and the preview layout does not shift.
			UserLogicSettingViewer.ApplicationVersion.Opacity = 0;
			UserLogicSettingViewer.ConectingDeviceName.Opacity = 0;
			UserLogicSettingViewer.ConectingDeviceVersion.Opacity = 0;
			UserLogicSettingViewer.ConectingDeviceSerialNumber.Opacity = 0;
			UserLogicSettingViewer.DayTime.Opacity = 0;

			//タイトル更新
			Title = WindowName;
		}

		#endregion
	}
}
