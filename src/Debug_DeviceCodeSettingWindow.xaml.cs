/*
 * Writes a device code and serial number to the device on Comport, which starts empty.
 * WriteButton_Click checks only the text lengths, then runs OpenHandle, SendDeviceCode and
 * CloseHandle on a BackgroundWorker thread with BusyIndicator shown. The completion handler clears
 * the indicator, then closes the window on success or leaves it open after showing a failure
 * message.
 */
using System.Windows;


namespace SF_C20
{
    /// <summary>
    /// Debug_DeviceCodeSettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class Debug_DeviceCodeSettingWindow : Window
    {
        public Debug_DeviceCodeSettingWindow()
        {
            this.InitializeComponent();

            this.Comport = string.Empty;
        }

        /// <summary>
        /// COMポート
        /// </summary>
        public string Comport { get; set; }


        #region Event handler declarations
        private void WriteButton_Click(object sender, RoutedEventArgs e)
        {
            // Only the lengths are checked, not the characters: "AB12" with "000123" passes, while
            // "123" or a seven-character serial shows the length message and sends nothing.
            if ((this.DeviceCodeTextBox.Text.Length == 4)
                && (this.SerialNumberTextBox.Text.Length == 6))
            {
                // Both delegates capture comm, so the completion handler reads the ErrorType set
                // on the worker thread.
                var comm = new Communication();

                // The texts are copied on the UI thread before the worker starts, since the text
                // boxes cannot be read from the worker thread.
                var dCode = this.DeviceCodeTextBox.Text;
                var sNumver = this.SerialNumberTextBox.Text;

                System.ComponentModel.BackgroundWorker backgroundProcess
                    = new System.ComponentModel.BackgroundWorker();

                backgroundProcess.DoWork += delegate(object o, 
                    System.ComponentModel.DoWorkEventArgs ea)
                {
                    comm.OpenHandle(this.Comport);
                    // SendDeviceCode is called only if the port opened; CloseHandle is called in
                    // either case, also after an exception in SendDeviceCode.
                    try
                    {
                        if (comm.ErrorType == Communication.ErrorTypes.Ok)
                        {
                            comm.SendDeviceCode(dCode, sNumver);
                        }
                    }
                    finally
                    {
                        comm.CloseHandle();
                    }
                };

                backgroundProcess.RunWorkerCompleted += delegate(object o, 
                    System.ComponentModel.RunWorkerCompletedEventArgs ea)
                {

                    this.BusyIndicator.IsBusy = false;

                    // Success needs both no exception in the worker (ea.Error) and an Ok ErrorType.
                    if (ea.Error == null && comm.ErrorType == Communication.ErrorTypes.Ok)
                    {
                        MessageBox.Show("The writing of the Device Code was completed. ");
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show("The writing of the Device Code was failed.");
                    }
                };

                // Shown before RunWorkerAsync and cleared first in the completion handler, so it
                // is cleared on success and failure alike.
                this.BusyIndicator.IsBusy = true;
                backgroundProcess.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Please check whether the number of characters is right. ");
            }
        }    
        #endregion Event handler declarations


    }
}
