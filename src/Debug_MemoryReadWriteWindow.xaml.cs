/*
 * Reads a block of device memory over a virtual COM port on a background thread and lists it byte
 * by byte. The hex start and end addresses typed into the two text boxes (the key handlers allow
 * only hex digits) go into a single hidden command from CommonCommunication, along with the memory
 * and sector combo box indexes. The reply bytes and any error are handled in the completion
 * callback on the UI thread. Sfc must be set before a read, since its connection info supplies the
 * port name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Conet.Devices;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace SF_C20
{
    /// <summary>
    /// Debug_MemoryReadWriteWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class Debug_MemoryReadWriteWindow : Window
    {
        /// <summary>
        /// Passed to the device as its integer value (Read 0, DeviceCodeWrite 1, SerialNumberWrite
        /// 2); only Read refills the list after completion.
        /// </summary>
        private enum Mode
        {
            Read,
            DeviceCodeWrite,
            SerialNumberWrite,
        }

        public Debug_MemoryReadWriteWindow()
        {
            InitializeComponent();
        }

        public Device Sfc
        {
            get;
            set;
        }

        private void StartAddress_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks every key outside the top-row digits, the keypad digits and A to F as handled,
            // relying on the contiguous ranges of the WPF Key enum; editing and navigation keys
            // such as Backspace are suppressed too.
            if(((e.Key < Key.D0) || (Key.D9 < e.Key)) &&
                ((e.Key < Key.NumPad0) || (Key.NumPad9 < e.Key)) &&
                ((e.Key < Key.A) || (Key.F < e.Key)))
            {
                e.Handled = true;
            }
        }

        private void EndAddress_KeyDown(object sender, KeyEventArgs e)
        {
            // Same hex-digit filter as StartAddress_KeyDown.
            if (((e.Key < Key.D0) || (Key.D9 < e.Key)) &&
                ((e.Key < Key.NumPad0) || (Key.NumPad9 < e.Key)) &&
                ((e.Key < Key.A) || (Key.F < e.Key)))
            {
                e.Handled = true;
            }
        }

        private void ReadButton_Click(object sender, RoutedEventArgs e)
        {
            this.CommonCommunication(Mode.Read);
        }

        private void WriteButton_Click(object sender, RoutedEventArgs e)
        {
        }



        private void CommonCommunication(Mode mode)
        {
            // Acts only when end minus start is exactly 56 (hex 38), for example start 100 and end
            // 138; any other span does nothing, and empty or non-hex text makes ulong.Parse throw.
            if (ulong.Parse(this.EndAddress.Text, NumberStyles.HexNumber) - ulong.Parse(this.StartAddress.Text, NumberStyles.HexNumber) == 56)
            {
                var comm = new Communication();

                // Replaced only when the port opens; if it does not, the list shows zero bytes.
                var buffer = new byte[64];

                Int32 memoryType = this.MemoryComboBox.SelectedIndex;
                Int32 sector = this.SectorComboBox.SelectedIndex;

                UInt64 startAddress = ulong.Parse(this.StartAddress.Text, NumberStyles.HexNumber);
                UInt64 endAddress = ulong.Parse(this.EndAddress.Text, NumberStyles.HexNumber);

                var readBackWorker = new BackgroundWorker();

                // Runs on a thread pool thread; the handle is closed whether or not the command
                // was sent.
                readBackWorker.DoWork += (o, ea) =>
                {
                    comm.OpenHandle(this.Sfc.ConnectionInfo.VirtualComName);
                    if (comm.ErrorType == Communication.ErrorTypes.Ok)
                    {
                        buffer = comm.CommonHiddenCommand(memoryType, sector, startAddress, endAddress, (int)mode);
                    }
                    comm.CloseHandle();
                };

                // BackgroundWorker raises this on the thread that called RunWorkerAsync, here the
                // UI thread, so controls can be updated directly.
                readBackWorker.RunWorkerCompleted += (o, ea) =>
                {
                    this.BusyIndicator.IsBusy = false;

                    if (mode == Mode.Read)
                    {
                        this.MemoryView.Items.Clear();
                        for (int i = 0; i < 56; i++)
                        {
                            // Each row pairs the address in decimal with reply byte i+6, so bytes
                            // 6 to 61 are shown; a hex start of 10 lists addresses 16 through 71.
                            this.MemoryView.Items.Add(new string[]{(i+(int)startAddress).ToString(),buffer[i+6].ToString()});
                        }
                    }

                    // Any error type other than the three listed shows no message.
                    switch (comm.ErrorType)
                    {
                        case Communication.ErrorTypes.Ok:
                            break;

                        case Communication.ErrorTypes.Ng:
                            MessageBox.Show("通信に失敗しました。", "エラー", MessageBoxButton.OK, MessageBoxImage.Error);
                            break;

                        case Communication.ErrorTypes.TimeOut:
                            MessageBox.Show("接続機器から応答がありません。", "エラー", MessageBoxButton.OK, MessageBoxImage.Error);
                            break;
                    }

                };

                // Set before starting so the indicator is visible while DoWork runs; the
                // completion handler clears it.
                this.BusyIndicator.IsBusy = true;
                readBackWorker.RunWorkerAsync();
            }
        }

    }
}
