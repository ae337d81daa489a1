/*
 * Closes this startup window about two seconds after it loads, waiting on a worker thread so the
 * UI stays responsive meanwhile.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace SF_C20
{
    /// <summary>
    /// Logica di interazione per ApplicationStartingWindow.xaml
    /// </summary>
    public partial class ApplicationStartingWindow : Window
    {
        public ApplicationStartingWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Thread t = new Thread(new ThreadStart(CloseWindow));
            t.Start();
        }
        private void CloseWindow()
        {
            Thread.Sleep(2000);
            // Close must run on the window's own thread, because calling it directly from this
            // worker thread would throw InvalidOperationException.
            this.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { Close(); }));
        }
    }
}
