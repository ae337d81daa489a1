using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace SF_C20
{
    /// <summary>
    /// InfoWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class InfoWindow : Window
    {
        public InfoWindow()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.FileVersionInfo versinfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            this.AppName.Content = versinfo.FileDescription;
            this.CopyRight.Content = versinfo.LegalCopyright;
            string[] fileVersion = versinfo.FileVersion.Split('.');
            this.AppVersion.Content = "Ver." + fileVersion[0] + "." + fileVersion[1].PadLeft(2, '0');
        }
    }
}
