/*
 * Shows one of three fixed lists of eight XAML pages in a frame and lets the user step through
 * them with Prev and Next. The list is chosen from Type when the frame loads. OK turns the current
 * page's position into PageNum, with an offset that depends on Type, and then closes. Cancel
 * closes without changing PageNum. myFrame_Navigated enables or disables the buttons after each
 * move.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;
namespace SF_C20 {
	/// <summary>
	/// 固定位置を調整
	/// </summary>
	public partial class FixingLogicWindow : Window {
		/// <summary>
		/// Taken from the frame in the constructor; all page moves and lookups go through it.
		/// </summary>
		NavigationService navi;
		/// <summary>
		/// The list in use; it stays empty until myFrame_Loaded replaces it.
		/// </summary>
		List<Uri> page = new List<Uri>();

		List<Uri> pageList = new List<Uri>() { 
			new Uri(@"UC_SampleLogic/SampleLogic1.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/SampleLogic2.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/SampleLogic3.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/SampleLogic4.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/SampleLogic5.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/SampleLogic6.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/SampleLogic7.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/SampleLogic8.xaml", UriKind.Relative),
		};

		List<Uri> pageA3List = new List<Uri>() { 
			new Uri(@"UC_SampleLogic/A3No1.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/A3No2.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/A3No3.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/A3No4.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/A3No5.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/A3No6.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/A3No7.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/A3No8.xaml", UriKind.Relative),
		};
		List<Uri> pageA2List = new List<Uri>() {
			new Uri(@"UC_SampleLogic/A2No1.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/A2No2.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/A2No3.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/A2No4.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/A2No5.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/A2No6.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/A2No7.xaml", UriKind.Relative),
			new Uri(@"UC_SampleLogic/A2No8.xaml", UriKind.Relative),
		};

		public FixingLogicWindow() {
			InitializeComponent();
			navi = myFrame.NavigationService;

			// PageNum stays 8 unless OK is pressed, such as after Cancel or closing the window.
			PageNum = 8;
		}


		///<summary>設定された解析結果、画像。</summary>
		public int PageNum { get; private set; }

		public string Type { get; set; }

		private void myFrame_Loaded(object sender, RoutedEventArgs e) {

			// Type is only read here, so it must be set before the frame loads; null or any other
			// value selects the default list.
			switch(Type) {
				case "A3":
					page = pageA3List;
					break;
				case "A2":
					page = pageA2List;
					break;
				default:
					page = pageList;
					break;
			}
			navi.Navigate(page[0]);
		}
		/// <summary>
		/// 戻る
		/// </summary>
		private void prevButton_Click(object sender, RoutedEventArgs e) {
			if(navi.CanGoBack) {
				navi.GoBack();
			} else {
				// With no back history, this finds the current Uri in the list and moves one entry
				// back; Prev is disabled on the first page, so the index stays at zero or above.
				int index = page.FindIndex(p => p == navi.CurrentSource) - 1;
				navi.Navigate(page[index]);
			}
		}


		/// <summary>
		/// 次へ
		/// </summary>
		private void nextButton_Click(object sender, RoutedEventArgs e) {
			if(navi.CanGoForward) {
				navi.GoForward();
			} else {
				// Next is disabled on the last page, so the index stays inside the list.
				int index = page.FindIndex(p => p == navi.CurrentSource) + 1;
				
				navi.Navigate(page[index]);
			}
			
		}

		/// <summary>
		/// 解析OK
		/// </summary>
		private void okButton_Click(object sender, RoutedEventArgs e) {

			switch(Type) {
				case "A3":
					// For example, on the fourth A3 page the index is 3, giving 23; the same page
					// gives 13 for A2 and 3 otherwise.
					PageNum = page.FindIndex(p => p == navi.CurrentSource) + 20;
					break;
				case "A2":
					PageNum = page.FindIndex(p => p == navi.CurrentSource) + 10;
					break;
				default:
					PageNum = page.FindIndex(p => p == navi.CurrentSource);
					break;
			}
			
			this.Close();
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e) {
			this.Close();
		}

		//ボタンの有効・無効切り替え
		private void myFrame_Navigated(object sender, NavigationEventArgs e) {
			// IndexOf returns -1 if the current page is not in the list, which also disables Prev.
			int index = page.IndexOf(navi.CurrentSource);

			if(index <= 0) {
				prevButton.IsEnabled = false;
			} else {
				prevButton.IsEnabled = true;
			}
			// For example, index 7 with 8 pages disables Next.
			if((index + 1) == page.Count) {
				nextButton.IsEnabled = false;
			} else {
				nextButton.IsEnabled = true;
			}
		}
	}
}
