/*
 * Builds a MainWindow and shows it when the startup handler runs.
 */
using System.Windows;

namespace SF_C20
{
    public partial class App : Application
    {
        void Application_Startup(object sender, StartupEventArgs e)
        {
            // アプリケーション起動時のスタートアップウィンドウ
            MainWindow myWindow = new MainWindow();
            // Show returns at once; the application's message loop keeps the window open.
            myWindow.Show();
        }
    }
}
