/*
 * A WPF user control that draws a user logic setup and lets it be edited or viewed as a print
 * preview. The constructor applies the saved language, builds the markup, gathers the named lines,
 * rectangles, labels and time boxes into index-addressable arrays, and then shows editLogic. The
 * brush fields form the palette, with each colour paired with a brighter highlight. The preview
 * methods read only the first control unit of editLogic and switch parts of the form on or off
 * through Opacity. ViewPrintPreviewData and ClearPrintPreviewData are meant to be called as a
 * pair.
 */
#region using
using Conet;
using ConetUI;
using System;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using Xceed.Wpf.Toolkit;
using System.Drawing.Printing;
#endregion

namespace SF_C20
{
    /// <summary>
    /// UserLogicViewer.xaml の相互作用ロジック
    /// </summary>
    public partial class UserLogicViewer : UserControl
    {
        /// <summary>
        /// オブジェクトの表示状態(ON状態)
        /// </summary>
        const double ON_OPACITY_VALUE = 1.0;

        /// <summary>
        /// オブジェクトの表示状態(OFF状態)
        /// </summary>
        const double OFF_OPACITY_VALUE = 0.0;

        /// <summary>
        /// The logic the screen displays; ViewMutingData reads its first control unit when deciding
        /// what to show.
        /// </summary>
        private UserLogic editLogic = new UserLogic();
        private UserLogic baseLogic = new UserLogic();

        private LogicChecker logicCheck = new LogicChecker();
        private Simulation sim = new Simulation();

        /// <summary>
        /// Both timers use Normal dispatcher priority, and their Tick handlers run on the UI
        /// thread, so they may touch controls directly.
        /// </summary>
        private DispatcherTimer exitTime = new DispatcherTimer(DispatcherPriority.Normal);

        private DispatcherTimer sMute_Timeout = new DispatcherTimer(DispatcherPriority.Normal);

        /// <summary>
        /// Each brush below is a separate new instance, so changing one brush's Color does not
        /// affect the others.
        /// </summary>
        private SolidColorBrush boxBaseColor = new SolidColorBrush(Color.FromArgb(255, 51, 51, 51));

        private SolidColorBrush inBlockColor = new SolidColorBrush(Color.FromArgb(255, 84, 98, 114));
        private SolidColorBrush outBlockColor = new SolidColorBrush(Color.FromArgb(255, 54, 71, 89));

        private SolidColorBrush controlInBlockColor = new SolidColorBrush(Color.FromArgb(255, 112, 112, 112));
        private SolidColorBrush controlBlockColor = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));

        private SolidColorBrush editModeTerminalColor = new SolidColorBrush(Color.FromArgb(255, 179, 179, 179));
        /// <summary>
        /// Terminal colours in simulation mode: the dark teal is for an off terminal and the bright
        /// cyan is for an on terminal.
        /// </summary>
        private SolidColorBrush simlationOffTerminalColor = new SolidColorBrush(Color.FromArgb(255, 0, 139, 140));
        private SolidColorBrush simlationOnTerminalColor = new SolidColorBrush(Color.FromArgb(255, 40, 255, 255));

        private SolidColorBrush editModetimeBoxColor = new SolidColorBrush(Color.FromArgb(255, 51, 153, 255));
        /// <summary>
        /// Brushes.White is a shared, frozen brush, so its Color cannot be changed the way the
        /// newly created brushes can.
        /// </summary>
        private SolidColorBrush simukationModeTimeBoxColor = Brushes.White;

        /// <summary>
        /// Brushes.Red is shared and frozen, like Brushes.White.
        /// </summary>
        private SolidColorBrush logicErrorColor = Brushes.Red;
        private SolidColorBrush logicHighlighErrorColor = new SolidColorBrush(Color.FromArgb(255, 255, 20, 20));
        private SolidColorBrush logicDifferenceColor = Brushes.White;

        private SolidColorBrush frameColor = new SolidColorBrush(Color.FromArgb(255, 179, 179, 179));
        private SolidColorBrush frameHighlightColor = new SolidColorBrush(Color.FromArgb(255, 233, 233, 233));

        private SolidColorBrush rectColor = new SolidColorBrush(Color.FromArgb(255, 51, 51, 51));
        private SolidColorBrush rectHighlightColor = new SolidColorBrush(Color.FromArgb(255, 71, 71, 71));

        /// <summary>
        /// The brushes from a to g come in pairs, a normal colour and a brighter highlight colour.
        /// </summary>
        private SolidColorBrush aColor = new SolidColorBrush(Color.FromArgb(255, 51, 204, 255));
        private SolidColorBrush aHighlightColor = new SolidColorBrush(Color.FromArgb(255, 65, 255, 255));

        private SolidColorBrush bColor = new SolidColorBrush(Color.FromArgb(255, 51, 204, 0));
        private SolidColorBrush bHighlightColor = new SolidColorBrush(Color.FromArgb(255, 66, 255, 20));

        private SolidColorBrush cColor = new SolidColorBrush(Color.FromArgb(255, 255, 222, 4));
        private SolidColorBrush cHighlightColor = new SolidColorBrush(Color.FromArgb(255, 255, 255, 25));

        private SolidColorBrush dColor = new SolidColorBrush(Color.FromArgb(255, 255, 153, 0));
        private SolidColorBrush dHighlightColor = new SolidColorBrush(Color.FromArgb(255, 255, 199, 20));

        private SolidColorBrush eColor = new SolidColorBrush(Color.FromArgb(255, 251, 133, 202));
        private SolidColorBrush eHighlightColor = new SolidColorBrush(Color.FromArgb(255, 255, 173, 255));

        private SolidColorBrush fColor = new SolidColorBrush(Color.FromArgb(255, 186, 142, 255));
        private SolidColorBrush fHighlightColor = new SolidColorBrush(Color.FromArgb(255, 242, 185, 255));

        private SolidColorBrush gColor = new SolidColorBrush(Color.FromArgb(255, 204, 102, 102));
        private SolidColorBrush gHighlightColor = new SolidColorBrush(Color.FromArgb(255, 255, 132, 132));

        /// <summary>
        /// The mode switch button uses a cyan background with a white foreground when on, and a
        /// grey background with a light grey foreground when off. Each state has its own highlight.
        /// </summary>
        private SolidColorBrush modeChangeOnButtonColor = new SolidColorBrush(Color.FromArgb(255, 0, 204, 204));
        private SolidColorBrush modeChangeOnButtonHighlightColor = new SolidColorBrush(Color.FromArgb(255, 20, 255, 255));

        private SolidColorBrush modeChangeOffButtonColor = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
        private SolidColorBrush modeChangeOffButtonHighlightColor = new SolidColorBrush(Color.FromArgb(255, 167, 167, 167));

        private SolidColorBrush modeChangeOffForeColor = new SolidColorBrush(Color.FromArgb(255, 204, 204, 204));
        private SolidColorBrush modeChangeOnForeColor = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));

        private NumericKeypad kp = new NumericKeypad();

        public string DeviceName { get; set; }

        public string DeviceVersion { get; set; }

        public string DeviceSerialNumber { get; set; }

        public bool SimlationMode { get; set; }

        //ユーザーコントロールが最初に呼ばれる関数
        /// <summary>
        /// Builds the screen, then gathers the named parts into arrays. ConnectComponents must run
        /// before the arrays are filled, because each array slot copies the field's reference at
        /// that moment; filled earlier, every slot would stay null.
        /// </summary>
        public UserLogicViewer()
        {
            // Language change to Thread.
            if (Properties.Settings.Default.Language != "Auto")
            {
                // This runs before InitializeComponent so that anything the markup looks up by
                // culture while loading uses the chosen language. "Auto" keeps the thread's
                // culture, and a name unknown to CultureInfo throws here.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);
            }

            InitializeComponent();
            ConnectComponents();

            // The first two rows of StandardTime each get a two-element long array, which the
            // runtime fills with zeros.
            StandardTime[0] = new long[2];
            StandardTime[1] = new long[2];
            inputName = new Label[4];
            inputName[0] = input_s1;
            inputName[1] = input_s2;
            inputName[2] = input_s3;
            inputName[3] = input_s4;
            // The same slot layout is used in every line array: 0 and 1 hold Output1's long and
            // short line, 2 and 3 hold Output2's, and 4 to 6 hold control1 to control3.
            line_a = new Path[7];
            line_a[0] = Output1_LongLineA;
            line_a[1] = Output1_LineA;
            line_a[2] = Output2_LongLineA;
            line_a[3] = Output2_LineA;
            line_a[4] = control1_LineA;
            line_a[5] = control2_LineA;
            line_a[6] = control3_LineA;
            line_b = new Path[7];
            line_b[0] = Output1_LongLineB;
            line_b[1] = Output1_LineB;
            line_b[2] = Output2_LongLineB;
            line_b[3] = Output2_LineB;
            line_b[4] = control1_LineB;
            line_b[5] = control2_LineB;
            line_b[6] = control3_LineB;
            line_c = new Path[7];
            line_c[0] = Output1_LongLineC;
            line_c[1] = Output1_LineC;
            line_c[2] = Output2_LongLineC;
            line_c[3] = Output2_LineC;
            line_c[4] = control1_LineC;
            line_c[5] = control2_LineC;
            line_c[6] = control3_LineC;
            line_d = new Path[7];
            line_d[0] = Output1_LongLineD;
            line_d[1] = Output1_LineD;
            line_d[2] = Output2_LongLineD;
            line_d[3] = Output2_LineD;
            line_d[4] = control1_LineD;
            line_d[5] = control2_LineD;
            line_d[6] = control3_LineD;
            // Slot 4 is never set, so line_e[4] stays null.
            line_e = new Path[7];
            line_e[0] = Output1_LongLineE;
            line_e[1] = Output1_LineE;
            line_e[2] = Output2_LongLineE;
            line_e[3] = Output2_LineE;
            line_e[5] = control2_LineE;
            line_e[6] = control3_LineE;
            // Slots 4 and 5 stay null here, and only control3 has an F line.
            line_f = new Path[7];
            line_f[0] = Output1_LongLineF;
            line_f[1] = Output1_LineF;
            line_f[2] = Output2_LongLineF;
            line_f[3] = Output2_LineF;
            line_f[6] = control3_LineF;
            // Only the output slots 0 to 3 are filled, so line_g[4] to line_g[6] stay null. Any
            // loop over these arrays by index must skip null entries.
            line_g = new Path[7];
            line_g[0] = Output1_LongLineG;
            line_g[1] = Output1_LineG;
            line_g[2] = Output2_LongLineG;
            line_g[3] = Output2_LineG;

            // Four filter rectangles, indexed 0 to 3 in the same order as their names.
            filter = new Rectangle[4];
            filter[0] = FilterRec1;
            filter[1] = FilterRec2;
            filter[2] = FilterRec3;
            filter[3] = FilterRec4;


            // Both interlock backups start at zero.
            interLockBackup1 = 0;
            interLockBackup2 = 0;




            // The four interlock input rectangles are held in separate fields rather than in an
            // array: two for interlock 1 and two for interlock 2.
            recInPut1 = input_Inter1_1;
            recInPut2 = input_Inter1_2;
            recInPut3 = input_Inter2_1;
            recInPut4 = input_Inter2_2;

            recIn = new Rectangle[2];
            recIn[0] = input_In1;
            recIn[1] = input_In2;


            // Four Xceed DoubleUpDown time inputs, indexed 0 to 3 in the same order as their
            // names.
            timeBox = new DoubleUpDown[4];
            timeBox[0] = input_time1;
            timeBox[1] = input_time2;
            timeBox[2] = input_time3;
            timeBox[3] = input_time4;

            // フリー版対応
            DeviceName = String.Empty;
            // These start empty rather than null, so string operations on them do not need a null
            // check.
            DeviceVersion = String.Empty;
            DeviceSerialNumber = String.Empty;

            // The viewer starts in edit mode, not simulation mode.
            SimlationMode = false;

            // The numeric keypad is fixed at 240 by 240.
            kp.Height = 240;
            kp.Width = 240;

            this.AddLostKeyboardFocus();

            // The screen shows the logic it holds from the start, so GetUserLogic reads filled boxes.
            SetUserLogic(editLogic);
        }

        /// <summary>
        /// PresentationVisitorへ含める一番上のGridを取得する
        /// プリント、プレビュー機能で使用する
        /// </summary>
        /// <returns></returns>
        public Grid GetGrid()
        {
            // This returns the root Grid of the control itself, not a copy, so print and preview
            // code work on the live visual tree.
            return this.Grid;
        }

        /// <summary>
        /// プレビューでしか使われないPrintData,MutingData,フィルター状態を表示する
        /// 帳票を最初に呼び出す時に呼ばれる
        /// </summary>
        public void ViewPrintPreviewData()
        {
            // Muting data is shown before print data, and the filter buttons are set last, reusing
            // the preview state for the filter display.
            this.ViewMutingData();
            this.ViewPrintData();

            //プレビューファイルをフィルターの状態表示にも使用する
            this.SetFilterbutton();
        }

        /// <summary>
        /// 帳票を終了する時呼ばれる
        /// </summary>
        public void ClearPrintPreviewData()
        {
            // These undo only the muting and print data views; the filter button state set during
            // the preview is not touched here.
            this.ClearMutingData();
            this.ClearPrintData();
        }
        /// <summary>
        /// プレビューでしか使われない帳票内容を表示する
        /// ViewPrintPreviewDataから内容が大きいので分けた
        /// </summary>
        public void ViewMutingData()
        {
            //ミューティング設定欄を有効化する
            if (editLogic.ControlUnit[0].Control == ControlUnit.ControlTypes.ParallelMuting
                || editLogic.ControlUnit[0].Control == ControlUnit.ControlTypes.SequentialMuting)
            {
                // Only the first control unit is checked. For any control type other than the two
                // muting types, nothing here changes, and earlier opacities remain. Opacity 0
                // hides an element but it still takes up layout space and can still receive input.
                MutingTitle.Opacity = ON_OPACITY_VALUE;
                MBar.Opacity = ON_OPACITY_VALUE;
                MSensorMaxTime.Opacity = ON_OPACITY_VALUE;
                MMaxValidTime.Opacity = ON_OPACITY_VALUE;
                MInputCondition.Opacity = ON_OPACITY_VALUE;
                OverrideTitle.Opacity = ON_OPACITY_VALUE;
                OBar.Opacity = ON_OPACITY_VALUE;
                OMaxValidTime.Opacity = ON_OPACITY_VALUE;

                // Exactly one of the two muting grids becomes visible. For example, ParallelMuting
                // gives parallelGrid 1.0 and sequentialGrid 0.0, and SequentialMuting gives the
                // reverse.
                if (editLogic.ControlUnit[0].Control == ControlUnit.ControlTypes.ParallelMuting)
                {
                    parallelGrid.Opacity = ON_OPACITY_VALUE;
                    sequentialGrid.Opacity = OFF_OPACITY_VALUE;
                }
                else if (editLogic.ControlUnit[0].Control == ControlUnit.ControlTypes.SequentialMuting)
                {
                    parallelGrid.Opacity = OFF_OPACITY_VALUE;
                    sequentialGrid.Opacity = ON_OPACITY_VALUE;
                }
            }
        }
    }
}
