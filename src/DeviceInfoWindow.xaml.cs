/*
 * Shows a connected device's identity, its selected control logic with a name chosen using the
 * KishuCode setting, its error history and five saved setting history entries. It also opens child
 * dialogs for changing the password, resetting settings, initializing the password and viewing a
 * saved setting. The caller fills Device, DeviceInfo, SettingHistry, ErrorHistry and Password
 * before the window loads, and Window_Loaded reads them to build the labels, the error list and
 * the buttons. Each password dialog receives the current Password and the device's virtual COM
 * port name and hands back DevicePassword, which replaces Password so later dialogs start from it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Conet.Devices;
using SF_C20.Properties;

namespace SF_C20
{
    /// <summary>
    /// DeviceInfoWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class DeviceInfoWindow : Window
    {
        public DeviceInfoWindow()
        {
            InitializeComponent();
        }
        
        public Device Device 
        {
            get; set;
        }

        public UserLogic DeviceInfo
        {
            get; set;
        }

        /// <summary>
        /// The first five entries are read when the window loads: SetButtonName reads DateTimes of
        /// entries 0 to 4 directly, while the button handlers pass an entry on and replace null
        /// with an empty UserLogic.
        /// </summary>
        public UserLogic[] SettingHistry
        {
            get; set;
        }

        /// <summary>
        /// At most five entries, since each index also picks a label from the five-element
        /// settingStr in Window_Loaded; entries equal to "0" are not listed.
        /// </summary>
        public String[] ErrorHistry
        {
            get; set;
        }

        /// <summary>
        /// Overwritten by DevicePassword from each password dialog after it closes.
        /// </summary>
        public String Password
        {
            get; set;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.nameLabel.Content = Properties.Resources.ULV_Print_Info3 + this.DeviceInfo.DeviceCode;
            this.versionLabel.Content = Properties.Resources.ULV_Print_Info4 + this.DeviceInfo.ProgramVersion;
            this.serialNumver.Content = Properties.Resources.ULV_Print_Info5 + this.DeviceInfo.SerialNumber;
            String logicName = String.Empty;

            // The offset gives each KishuCode suffix its own block of cases. If the last
            // dash-separated part is A2, 10 is added; if it is A3, 20 is added. For example,
            // control logic 3 on a code ending in -A2 gives 13 and DI_Logic_A2No3. Any other
            // suffix, or a code with no dash (whose whole text is then the last part), keeps the
            // plain number.
            int Version = this.DeviceInfo.ControlLogicNumber;
            string kishu = Settings.Default.KishuCode;
            string[] kishuStr = kishu.Split('-');
            if (kishuStr[kishuStr.Length - 1] == ("A" + "2"))
            {
                Version = this.DeviceInfo.ControlLogicNumber + 10;
            }
            else if (kishuStr[kishuStr.Length - 1] == ("A" + "3"))
            {
                Version = this.DeviceInfo.ControlLogicNumber + 20;
            }
            // Values with no case, such as 9, 19 or anything above 28, leave logicName empty, so
            // the label ends in " []"; for A2 and A3, numbers 0, 1 and 4 reuse the plain names.
            switch (Version)
            {
                case 0:
                    logicName = Properties.Resources.DI_Logic_No0;
                    break;
                case 1:
                    logicName = Properties.Resources.DI_Logic_No1;
                    break;
                case 2:
                    logicName = Properties.Resources.DI_Logic_No2;
                    break;
                case 3:
                    logicName = Properties.Resources.DI_Logic_No3;
                    break;
                case 4:
                    logicName = Properties.Resources.DI_Logic_No4;
                    break;
                case 5:
                    logicName = Properties.Resources.DI_Logic_No5;
                    break;
                case 6:
                    logicName = Properties.Resources.DI_Logic_No6;
                    break;
                case 7:
                    logicName = Properties.Resources.DI_Logic_No7;
                    break;
                case 8:
                    logicName = Properties.Resources.DI_Logic_No8;
                    break;
                case 10:
                    logicName = Properties.Resources.DI_Logic_No0;
                    break;
                case 11:
                    logicName = Properties.Resources.DI_Logic_No1;
                    break;
                case 12:
                    logicName = Properties.Resources.DI_Logic_A2No2;
                    break;
                case 13:
                    logicName = Properties.Resources.DI_Logic_A2No3;
                    break;
                case 14:
                    logicName = Properties.Resources.DI_Logic_No4;
                    break;
                case 15:
                    logicName = Properties.Resources.DI_Logic_A2No5;
                    break;
                case 16:
                    logicName = Properties.Resources.DI_Logic_A2No6;
                    break;
                case 17:
                    logicName = Properties.Resources.DI_Logic_A2No7;
                    break;
                case 18:
                    logicName = Properties.Resources.DI_Logic_A2No8;
                    break;
                case 20:
                    logicName = Properties.Resources.DI_Logic_No0;
                    break;
                case 21:
                    logicName = Properties.Resources.DI_Logic_No1;
                    break;
                case 22:
                    logicName = Properties.Resources.DI_Logic_A3No2;
                    break;
                case 23:
                    logicName = Properties.Resources.DI_Logic_A3No3;
                    break;
                case 24:
                    logicName = Properties.Resources.DI_Logic_No4;
                    break;
                case 25:
                    logicName = Properties.Resources.DI_Logic_A3No5;
                    break;
                case 26:
                    logicName = Properties.Resources.DI_Logic_A3No6;
                    break;
                case 27:
                    logicName = Properties.Resources.DI_Logic_A3No7;
                    break;
                case 28:
                    logicName = Properties.Resources.DI_Logic_A3No8;
                    break;
            }
            
            // Shows the unshifted ControlLogicNumber; only the bracketed name depends on the
            // suffix offset.
            this.selectingLogic.Content = Properties.Resources.DI_SelectingLogic + this.DeviceInfo.ControlLogicNumber.ToString() + " [" + logicName + "]";
            // Five labels shared by the error rows and the setting history buttons, indexed 0 to
            // 4.
            string[] settingStr = { Properties.Resources.DI_History_0, Properties.Resources.DI_History_1, Properties.Resources.DI_History_2, Properties.Resources.DI_History_3, Properties.Resources.DI_History_4 };
            for (int i = 0; i < this.ErrorHistry.Length; i++)
            {
                if (this.ErrorHistry[i] != "0")
                {
                    // Columns are the label for that position, the raw error code, and its
                    // description from ErrorContent.
                    this.errorListView.Items.Add(new string[] { settingStr[i], this.ErrorHistry[i], this.ErrorContent(this.ErrorHistry[i]) });
                }
            }

            // Arguments are evaluated left to right, so each call takes the current id as the
            // index and the label at that same index before id advances: button1 gets entry 0 and
            // button5 gets entry 4.
            int id = 0;
            SetButtonName(this.button1, id, settingStr[id++]);
            SetButtonName(this.button2, id, settingStr[id++]);
            SetButtonName(this.button3, id, settingStr[id++]);
            SetButtonName(this.button4, id, settingStr[id++]);
            SetButtonName(this.button5, id, settingStr[id++]);

        }

        private void changePasswordButton_Click(object sender, RoutedEventArgs e)
        {
            ChangePassword window = new ChangePassword();
            window.Owner = Window.GetWindow(this);
            window.DevicePassword = this.Password;
            window.CommPort = this.Device.ConnectionInfo.VirtualComName;
            // Modal, so DevicePassword is read back only after the dialog closes, and whatever it
            // holds then becomes this window's Password.
            window.ShowDialog();
            this.Password = window.DevicePassword;
        }

        private void settingInitialize_Click(object sender, RoutedEventArgs e)
        {
            PasswordChecker checker = new PasswordChecker();
            checker.Owner = this;
            checker.DevicePassword = this.Password;
            checker.CommPort = this.Device.ConnectionInfo.VirtualComName;
            // Selects SettingReset as the checker's process; the password is read back the same
            // way as in changePasswordButton_Click.
            checker.Process = PasswordChecker.Processing.SettingReset;
            checker.ShowDialog();
            this.Password = checker.DevicePassword;
        }

        private void cancelPasswordButton_Click(object sender, RoutedEventArgs e)
        {
            InitPassword initPassord = new InitPassword();
            initPassord.DevicePassword = this.Password;
            // Unlike the other two dialogs, this one also receives the device serial number.
            initPassord.SerialNumber = this.DeviceInfo.SerialNumber;
            initPassord.CommPort = this.Device.ConnectionInfo.VirtualComName;
            initPassord.Owner = Window.GetWindow(this);
            initPassord.ShowDialog();
            this.Password = initPassord.DevicePassword;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Each of the five buttons opens its own history entry; the title is that entry's
            // label followed by DI_Logic_No0.
            OpenSettingUserLogicViewer(SettingHistry[0], Properties.Resources.DI_History_0 + Properties.Resources.DI_Logic_No0);
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            OpenSettingUserLogicViewer(SettingHistry[1], Properties.Resources.DI_History_1 + Properties.Resources.DI_Logic_No0);
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            OpenSettingUserLogicViewer(SettingHistry[2], Properties.Resources.DI_History_2 + Properties.Resources.DI_Logic_No0);
        }

        private void button4_Click(object sender, RoutedEventArgs e)
        {
            OpenSettingUserLogicViewer(SettingHistry[3], Properties.Resources.DI_History_3 + Properties.Resources.DI_Logic_No0);
        }

        private void button5_Click(object sender, RoutedEventArgs e)
        {
            OpenSettingUserLogicViewer(SettingHistry[4], Properties.Resources.DI_History_4 + Properties.Resources.DI_Logic_No0);
        }

        private void OpenSettingUserLogicViewer(UserLogic ul, string windowName)
        {
            SettingHistoryWindow childwindow = new SettingHistoryWindow();
            // A null entry is replaced by an empty UserLogic so the viewer always receives an
            // object.
            if (ul == null)
            {
                ul = new UserLogic();
            }
            childwindow.SettingUserLogic = ul;
            childwindow.WindowName = windowName;
            childwindow.ShowDialog();
        }

        private void SetButtonName(Button button, int num, String str)
        {
            // Two fixed timestamps the saved time is compared against. Equal to ST disables the
            // button with the Nothing text. Equal to ET shows the FirstStage text and keeps the
            // button enabled. Any other time is shown using DateTime.ToString.
            string ST = "0001/01/01 00:00:00";
            string ET = "0001/01/01 08:59:59.9999999";
            DateTime STDateTime = DateTime.Parse(ST);
            DateTime ETDateTime = DateTime.Parse(ET);
            if (this.SettingHistry[num].DateTimes == STDateTime)
            {
                button.Content = str + " " + Properties.Resources.DI_SettingHistory_SaveTime + Properties.Resources.DI_SettingHistory_Nothing;
                button.IsEnabled = false;
            }
            else if(this.SettingHistry[num].DateTimes == ETDateTime)
            {
                button.Content = str + " " + Properties.Resources.DI_SettingHistory_SaveTime + Properties.Resources.DI_SettingHistory_FirstStage;
                button.IsEnabled = true;
            }
            else
            {
                button.Content = str + " " + Properties.Resources.DI_SettingHistory_SaveTime + this.SettingHistry[num].DateTimes.ToString();
                button.IsEnabled = true;
            }
        }

        private String ErrorContent(string num)
        {
            String str = String.Empty;
            // Codes are compared as strings; a code with no case, such as "3" or "10", gets
            // DI_Error_Default, and "0" never arrives here because Window_Loaded skips it.
            switch (num)
            {
                case "2":
                    str = Properties.Resources.DI_Error_No2;
                    break;
                case "4":
                    str = Properties.Resources.DI_Error_No4;
                    break;
                case "5":
                    str = Properties.Resources.DI_Error_No5;
                    break;
                case "6":
                    str = Properties.Resources.DI_Error_No6;
                    break;
                case "7":
                    str = Properties.Resources.DI_Error_No7;
                    break;
                case "8":
                    str = Properties.Resources.DI_Error_No8;
                    break;
                case "9":
                    str = Properties.Resources.DI_Error_No9;
                    break;
                case "13":
                    str = Properties.Resources.DI_Error_No13;
                    break;
                default:
                    str = Properties.Resources.DI_Error_Default;
                    break;
            }
            return str;
        }

    }
}
