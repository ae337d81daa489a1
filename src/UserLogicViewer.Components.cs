/*
 * Binds the named elements of this control's XAML to fields, attaches their input handlers, and
 * runs a one-second clock that writes the current date and time into DayTime. Every other method
 * here and in the display code reads these fields directly, so ConnectComponents has to run before
 * any of them; a name it does not find leaves its field null. Each shape and its caption get the
 * same handlers through HookMouse, so the pair acts as one target, and every numeric spin box goes
 * through HookKeypad. SetTimer starts or restarts the clock, OnTimerTick rewrites DayTime on each
 * tick, and user_UserControlExited stops it; the timer field is the only state these three share.
 */
using System;
using System.Xml;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using System.Windows.Media.Animation;
using Conet;
using System.Windows.Threading;

using System.Windows.Shapes;
using Xceed.Wpf.Toolkit;


namespace SF_C20
{
		/// <summary>
		/// UserLogicViewer.xaml에 대한 상호 작용 논리
		/// </summary>
	using Conet;

	/// <summary>
	/// 컨트롤 로직
	/// </summary>
	public partial class UserLogicViewer : UserControl
	{
		/// <summary>
		/// Static, so one value is shared by every UserLogicViewer instance and can be read or
		/// changed through the class name without an instance.
		/// </summary>
		static public string INFO_DIR = "";
		const int _translateX = -95;


		Rectangle recInPut1, recInPut2, recInPut3, recInPut4;
		/// <summary>
		/// The array fields below have no initializers, so each stays null until something assigns
		/// it; reading an element before then throws NullReferenceException.
		/// </summary>
		Rectangle[] recIn;


		Label[] inputName;
		DoubleUpDown[] timeBox;

		Path[] line_a;
		Path[] line_b;
		Path[] line_c;
		Path[] line_d;
		Path[] line_e;
		Path[] line_f;
		Path[] line_g;

		private Rectangle[] filter;

		int interLockBackup1, interLockBackup2;
		
		/// <summary>
		/// Only the outer array with two slots is created here; StandardTime[0] and StandardTime[1]
		/// stay null until each is given its own long array, and indexing into either before that
		/// throws.
		/// </summary>
		long[][] StandardTime =  new long[2][];
		
		TextBlock[] mutingTexts, parallelMutingTexts;
		Path[] mutingBars, parallelMutingBars;

		/// <summary>
		/// Null until SetTimer first runs. SetTimer and user_UserControlExited both test it for
		/// null before use, and each SetTimer call replaces it with a new timer.
		/// </summary>
		private System.Windows.Threading.DispatcherTimer timer;



		/// <summary>
		/// Wires the three mouse handlers in one call, so a shape and its caption can share the
		/// same set and act as a single target.
		/// </summary>
		void HookMouse(UIElement element, MouseButtonEventHandler up, MouseEventHandler leave, MouseEventHandler enter)
		{
			// MouseUp is raised for any mouse button, so a right or middle click on the element
			// also reaches the up handler, unlike the interlock hookups, which use
			// MouseLeftButtonUp and react to the left button only.
			element.MouseUp += up;
			// Enter and leave are raised for each element on its own, so moving the pointer from a
			// shape onto its caption raises a leave on the shape and then an enter on the caption;
			// both handlers run even though the pointer never left the pair.
			element.MouseLeave += leave;
			element.MouseEnter += enter;
		}

		/// <summary>
		/// Every numeric box that takes typed or touch input gets the same key, focus-loss and
		/// touch handlers.
		/// </summary>
		void HookKeypad(UIElement element)
		{
			// PreviewKeyDown tunnels down from the window, so keypad_PreviewKeyDown sees each key
			// before the text box inside the spin box does and can mark it handled to stop it
			// there.
			element.PreviewKeyDown += keypad_PreviewKeyDown;
			// LostKeyboardFocus bubbles, so it is raised here when focus leaves the spin box or
			// any element inside it, such as its inner text box.
			element.LostKeyboardFocus += keypad_LostKeyboardFocus;
			// TouchUp comes only from touch input; a mouse click on the box does not raise it.
			element.TouchUp += keypad_TouchUp;
		}

		/// <summary>
		/// Looks up every named element in the XAML and attaches its handlers. Each cast needs the
		/// element to exist with that exact type: a wrong type throws InvalidCastException, and a
		/// missing name gives null, which then throws on the next "+=".
		/// </summary>
		void ConnectComponents()
		{
			// FindName searches this control's XAML namescope, so each string must equal an x:Name
			// there exactly, including case; elements created inside templates are not found this
			// way. The field named Grid has the type Grid as well, so the cast and the field share
			// one name.
			Grid = (Grid)FindName("Grid");
			ControlBackGround = (Path)FindName("ControlBackGround");
			InputBackGround = (Path)FindName("InputBackGround");
			// mode and the print-only texts further down are switched by Opacity in ViewPrintData
			// and ClearPrintData; no handler is attached to them here.
			mode = (TextBlock)FindName("mode");
			// filterValue is shown only in the print layout: ViewPrintData raises its opacity and
			// ClearPrintData lowers it again.
			filterValue = (Grid)FindName("filterValue");
			label_OnOff = (TextBlock)FindName("label_OnOff");
			label_OffOn = (TextBlock)FindName("label_OffOn");
			// The eight input labels and their on/off and off/on texts are only looked up; nothing
			// is attached to them here.
			label_In1 = (TextBlock)FindName("label_In1");
			label_In2 = (TextBlock)FindName("label_In2");
			label_In3 = (TextBlock)FindName("label_In3");
			label_In4 = (TextBlock)FindName("label_In4");
			label_In5 = (TextBlock)FindName("label_In5");
			label_In6 = (TextBlock)FindName("label_In6");
			label_In7 = (TextBlock)FindName("label_In7");
			label_In8 = (TextBlock)FindName("label_In8");
			onOff_In1 = (TextBlock)FindName("onOff_In1");
			onOff_In2 = (TextBlock)FindName("onOff_In2");
			onOff_In3 = (TextBlock)FindName("onOff_In3");
			onOff_In4 = (TextBlock)FindName("onOff_In4");
			onOff_In5 = (TextBlock)FindName("onOff_In5");
			onOff_In6 = (TextBlock)FindName("onOff_In6");
			onOff_In7 = (TextBlock)FindName("onOff_In7");
			onOff_In8 = (TextBlock)FindName("onOff_In8");
			offOn_In1 = (TextBlock)FindName("offOn_In1");
			offOn_In2 = (TextBlock)FindName("offOn_In2");
			offOn_In3 = (TextBlock)FindName("offOn_In3");
			offOn_In4 = (TextBlock)FindName("offOn_In4");
			offOn_In5 = (TextBlock)FindName("offOn_In5");
			offOn_In6 = (TextBlock)FindName("offOn_In6");
			offOn_In7 = (TextBlock)FindName("offOn_In7");
			offOn_In8 = (TextBlock)FindName("offOn_In8");
			textFilterTitle = (TextBlock)FindName("textFilterTitle");

			// The interlock button, its title and its combo box all route a left-button release to
			// the same handler, so a click anywhere on the group acts alike.
			InterLock1Button = (Rectangle)FindName("InterLock1Button");
			InterLock1Button.MouseLeftButtonUp += InterLock1Button_MouseUp;
			InterLock2Button = (Rectangle)FindName("InterLock2Button");
			InterLock2Button.MouseLeftButtonUp += InterLock2Button_MouseUp;
			InterLock1Title = (TextBlock)FindName("InterLock1Title");
			InterLock1Title.MouseLeftButtonUp += InterLock1Button_MouseUp;
			InterLock2Title = (TextBlock)FindName("InterLock2Title");
			InterLock2Title.MouseLeftButtonUp += InterLock2Button_MouseUp;
			// interLock1_SelectionChanged runs not only when the user picks an item but also when
			// code sets SelectedIndex to a new value, as UpdateUserLogicViewer does.
			interLock1 = (ComboBox)FindName("interLock1");
			// SelectionChanged is wired separately from the click handler, so picking an item and
			// clicking the box can each fire.
			interLock1.SelectionChanged += interLock1_SelectionChanged;
			interLock1.MouseLeftButtonUp += InterLock1Button_MouseUp;
			interLock2 = (ComboBox)FindName("interLock2");
			// Interlock 2 gets the same pair of hookups as interlock 1, each with its own
			// handlers.
			interLock2.SelectionChanged += interLock2_SelectionChanged;
			interLock2.MouseLeftButtonUp += InterLock2Button_MouseUp;

			// Each muting grid is faded in or out as a whole through its Opacity by the print and
			// clear methods; the texts looked up after it are filled by UpdateUserLogicViewer.
			sequentialGrid = (Grid)FindName("sequentialGrid");
			MutingTitle = (TextBlock)FindName("MutingTitle");
			MSensorMaxTime = (TextBlock)FindName("MSensorMaxTime");
			MMaxValidTime = (TextBlock)FindName("MMaxValidTime");
			OMaxValidTime = (TextBlock)FindName("OMaxValidTime");
			MInputCondition = (TextBlock)FindName("MInputCondition");
			// OverrideTitle and OBar are hidden together with the sequential muting texts by
			// ClearMutingData.
			OverrideTitle = (TextBlock)FindName("OverrideTitle");
			MBar = (Path)FindName("MBar");
			OBar = (Path)FindName("OBar");
			parallelGrid = (Grid)FindName("parallelGrid");
			parallelMutingTitle = (TextBlock)FindName("parallelMutingTitle");
			parallelMSensorMaxTime = (TextBlock)FindName("parallelMSensorMaxTime");
			parallelMMaxValidTime = (TextBlock)FindName("parallelMMaxValidTime");
			parallelOMaxValidTime = (TextBlock)FindName("parallelOMaxValidTime");
			parallelMInputCondition = (TextBlock)FindName("parallelMInputCondition");
			parallelOverrideTitle = (TextBlock)FindName("parallelOverrideTitle");
			parallelMBar = (Path)FindName("parallelMBar");
			parallelOBar = (Path)FindName("parallelOBar");
			// parallelLeaveTime is the only text in the parallel set with no sequential
			// counterpart here.
			parallelLeaveTime = (TextBlock)FindName("parallelLeaveTime");

			// Row A lines: each control column has one path per row, redrawn by UpdateContolLine,
			// and each output has a short and a long path per row, both handed to
			// UpdateOutputConfigure.
			Output2_LineA = (Path)FindName("Output2_LineA");
			control2_LineA = (Path)FindName("control2_LineA");
			control1_LineA = (Path)FindName("control1_LineA");
			control3_LineA = (Path)FindName("control3_LineA");
			Output1_LineA = (Path)FindName("Output1_LineA");
			Output2_LongLineA = (Path)FindName("Output2_LongLineA");
			Output1_LongLineA = (Path)FindName("Output1_LongLineA");
			// The input-side shape and text of each row are looked up but get no mouse handlers
			// here.
			input1_InA = (Path)FindName("input1_InA");
			input1_TextA = (TextBlock)FindName("input1_TextA");
			control1_InA = (Path)FindName("control1_InA");
			// Each shape and the caption drawn over it get identical handlers; without this, a
			// click landing on the text would not reach the shape beneath it.
			HookMouse(control1_InA, control1_InA_MouseUp, control1_InA_MouseLeave, control1_InA_MouseEnter);
			control1_TextA = (TextBlock)FindName("control1_TextA");
			// The caption is given the very same method groups as its shape, so a handler can tell
			// the two apart only through its sender.
			HookMouse(control1_TextA, control1_InA_MouseUp, control1_InA_MouseLeave, control1_InA_MouseEnter);
			control2_InA = (Path)FindName("control2_InA");
			HookMouse(control2_InA, control2_InA_MouseUp, control2_InA_MouseLeave, control2_InA_MouseEnter);
			control2_TextA = (TextBlock)FindName("control2_TextA");
			HookMouse(control2_TextA, control2_InA_MouseUp, control2_InA_MouseLeave, control2_InA_MouseEnter);
			control3_InA = (Path)FindName("control3_InA");
			HookMouse(control3_InA, control3_InA_MouseUp, control3_InA_MouseLeave, control3_InA_MouseEnter);
			control3_TextA = (TextBlock)FindName("control3_TextA");
			HookMouse(control3_TextA, control3_InA_MouseUp, control3_InA_MouseLeave, control3_InA_MouseEnter);
			output1_InA = (Path)FindName("output1_InA");
			HookMouse(output1_InA, Output1_InA_MouseUp, output1_InA_MouseLeave, output1_InA_MouseEnter);
			output1_TextA = (TextBlock)FindName("output1_TextA");
			HookMouse(output1_TextA, Output1_InA_MouseUp, output1_InA_MouseLeave, output1_InA_MouseEnter);
			output2_InA = (Path)FindName("output2_InA");
			HookMouse(output2_InA, Output2_InA_MouseUp, output2_InA_MouseLeave, output2_InA_MouseEnter);
			output2_TextA = (TextBlock)FindName("output2_TextA");
			HookMouse(output2_TextA, Output2_InA_MouseUp, output2_InA_MouseLeave, output2_InA_MouseEnter);

			// Row B repeats row A element for element, with the letter B in every element and
			// handler name.
			control1_LineB = (Path)FindName("control1_LineB");
			Output1_LongLineB = (Path)FindName("Output1_LongLineB");
			control3_LineB = (Path)FindName("control3_LineB");
			Output1_LineB = (Path)FindName("Output1_LineB");
			Output2_LineB = (Path)FindName("Output2_LineB");
			Output2_LongLineB = (Path)FindName("Output2_LongLineB");
			control2_LineB = (Path)FindName("control2_LineB");
			input1_InB = (Path)FindName("input1_InB");
			input1_TextB = (TextBlock)FindName("input1_TextB");
			control1_InB = (Path)FindName("control1_InB");
			HookMouse(control1_InB, control1_InB_MouseUp, control1_InB_MouseLeave, control1_InB_MouseEnter);
			control1_TextB = (TextBlock)FindName("control1_TextB");
			HookMouse(control1_TextB, control1_InB_MouseUp, control1_InB_MouseLeave, control1_InB_MouseEnter);
			control2_InB = (Path)FindName("control2_InB");
			HookMouse(control2_InB, control2_InB_MouseUp, control2_InB_MouseLeave, control2_InB_MouseEnter);
			control2_TextB = (TextBlock)FindName("control2_TextB");
			HookMouse(control2_TextB, control2_InB_MouseUp, control2_InB_MouseLeave, control2_InB_MouseEnter);
			control3_InB = (Path)FindName("control3_InB");
			HookMouse(control3_InB, control3_InB_MouseUp, control3_InB_MouseLeave, control3_InB_MouseEnter);
			control3_TextB = (TextBlock)FindName("control3_TextB");
			HookMouse(control3_TextB, control3_InB_MouseUp, control3_InB_MouseLeave, control3_InB_MouseEnter);
			output1_InB = (Path)FindName("output1_InB");
			HookMouse(output1_InB, Output1_InB_MouseUp, output1_InB_MouseLeave, output1_InB_MouseEnter);
			output1_TextB = (TextBlock)FindName("output1_TextB");
			HookMouse(output1_TextB, Output1_InB_MouseUp, output1_InB_MouseLeave, output1_InB_MouseEnter);
			output2_InB = (Path)FindName("output2_InB");
			HookMouse(output2_InB, Output2_InB_MouseUp, output2_InB_MouseLeave, output2_InB_MouseEnter);
			output2_TextB = (TextBlock)FindName("output2_TextB");
			HookMouse(output2_TextB, Output2_InB_MouseUp, output2_InB_MouseLeave, output2_InB_MouseEnter);

			// Row C names its input shape and text input_InC and input_TextC, without the 1 that
			// rows A, B, D and G use, and these strings must match the XAML exactly as written.
			Output1_LongLineC = (Path)FindName("Output1_LongLineC");
			control3_LineC = (Path)FindName("control3_LineC");
			control2_LineC = (Path)FindName("control2_LineC");
			control1_LineC = (Path)FindName("control1_LineC");
			Output2_LongLineC = (Path)FindName("Output2_LongLineC");
			Output1_LineC = (Path)FindName("Output1_LineC");
			Output2_LineC = (Path)FindName("Output2_LineC");
			input_InC = (Path)FindName("input_InC");
			input_TextC = (TextBlock)FindName("input_TextC");
			control1_InC = (Path)FindName("control1_InC");
			HookMouse(control1_InC, control1_InC_MouseUp, control1_InC_MouseLeave, control1_InC_MouseEnter);
			control1_TextC = (TextBlock)FindName("control1_TextC");
			HookMouse(control1_TextC, control1_InC_MouseUp, control1_InC_MouseLeave, control1_InC_MouseEnter);
			control2_InC = (Path)FindName("control2_InC");
			HookMouse(control2_InC, control2_InC_MouseUp, control2_InC_MouseLeave, control2_InC_MouseEnter);
			control2_TextC = (TextBlock)FindName("control2_TextC");
			HookMouse(control2_TextC, control2_InC_MouseUp, control2_InC_MouseLeave, control2_InC_MouseEnter);
			control3_InC = (Path)FindName("control3_InC");
			HookMouse(control3_InC, control3_InC_MouseUp, control3_InC_MouseLeave, control3_InC_MouseEnter);
			control3_TextC = (TextBlock)FindName("control3_TextC");
			HookMouse(control3_TextC, control3_InC_MouseUp, control3_InC_MouseLeave, control3_InC_MouseEnter);
			output1_InC = (Path)FindName("output1_InC");
			HookMouse(output1_InC, Output1_InC_MouseUp, output1_InC_MouseLeave, output1_InC_MouseEnter);
			output1_TextC = (TextBlock)FindName("output1_TextC");
			HookMouse(output1_TextC, Output1_InC_MouseUp, output1_InC_MouseLeave, output1_InC_MouseEnter);
			output2_InC = (Path)FindName("output2_InC");
			HookMouse(output2_InC, Output2_InC_MouseUp, output2_InC_MouseLeave, output2_InC_MouseEnter);
			output2_TextC = (TextBlock)FindName("output2_TextC");
			HookMouse(output2_TextC, Output2_InC_MouseUp, output2_InC_MouseLeave, output2_InC_MouseEnter);

			// Row D hooks all three controls and both outputs, the same as rows A, B and C.
			Output2_LongLineD = (Path)FindName("Output2_LongLineD");
			Output1_LongLineD = (Path)FindName("Output1_LongLineD");
			control3_LineD = (Path)FindName("control3_LineD");
			control2_LineD = (Path)FindName("control2_LineD");
			control1_LineD = (Path)FindName("control1_LineD");
			Output1_LineD = (Path)FindName("Output1_LineD");
			Output2_LineD = (Path)FindName("Output2_LineD");
			input1_InD = (Path)FindName("input1_InD");
			input1_TextD = (TextBlock)FindName("input1_TextD");
			control1_InD = (Path)FindName("control1_InD");
			HookMouse(control1_InD, control1_InD_MouseUp, control1_InD_MouseLeave, control1_InD_MouseEnter);
			control1_TextD = (TextBlock)FindName("control1_TextD");
			HookMouse(control1_TextD, control1_InD_MouseUp, control1_InD_MouseLeave, control1_InD_MouseEnter);
			control2_InD = (Path)FindName("control2_InD");
			HookMouse(control2_InD, control2_InD_MouseUp, control2_InD_MouseLeave, control2_InD_MouseEnter);
			control2_TextD = (TextBlock)FindName("control2_TextD");
			HookMouse(control2_TextD, control2_InD_MouseUp, control2_InD_MouseLeave, control2_InD_MouseEnter);
			control3_InD = (Path)FindName("control3_InD");
			HookMouse(control3_InD, control3_InD_MouseUp, control3_InD_MouseLeave, control3_InD_MouseEnter);
			control3_TextD = (TextBlock)FindName("control3_TextD");
			HookMouse(control3_TextD, control3_InD_MouseUp, control3_InD_MouseLeave, control3_InD_MouseEnter);
			output1_InD = (Path)FindName("output1_InD");
			HookMouse(output1_InD, Output1_InD_MouseUp, output1_InD_MouseLeave, output1_InD_MouseEnter);
			output1_TextD = (TextBlock)FindName("output1_TextD");
			HookMouse(output1_TextD, Output1_InD_MouseUp, output1_InD_MouseLeave, output1_InD_MouseEnter);
			output2_InD = (Path)FindName("output2_InD");
			HookMouse(output2_InD, Output2_InD_MouseUp, output2_InD_MouseLeave, output2_InD_MouseEnter);
			output2_TextD = (TextBlock)FindName("output2_TextD");
			HookMouse(output2_TextD, Output2_InD_MouseUp, output2_InD_MouseLeave, output2_InD_MouseEnter);

			// Row E has no control 1 line; UpdateUserLogicViewer draws row E only for control
			// units 2 and 3.
			Output1_LongLineE = (Path)FindName("Output1_LongLineE");
			control3_LineE = (Path)FindName("control3_LineE");
			control2_LineE = (Path)FindName("control2_LineE");
			Output2_LongLineE = (Path)FindName("Output2_LongLineE");
			Output1_LineE = (Path)FindName("Output1_LineE");
			Output2_LineE = (Path)FindName("Output2_LineE");
			input_InE = (Path)FindName("input_InE");
			input_TextE = (TextBlock)FindName("input_TextE");
			control2_InE = (Path)FindName("control2_InE");
			// Row E starts at control 2 and row F at control 3, so the first controls in those
			// rows have no hookup here.
			HookMouse(control2_InE, control2_InE_MouseUp, control2_InE_MouseLeave, control2_InE_MouseEnter);
			control2_TextE = (TextBlock)FindName("control2_TextE");
			HookMouse(control2_TextE, control2_InE_MouseUp, control2_InE_MouseLeave, control2_InE_MouseEnter);
			control3_InE = (Path)FindName("control3_InE");
			HookMouse(control3_InE, control3_InE_MouseUp, control3_InE_MouseLeave, control3_InE_MouseEnter);
			control3_TextE = (TextBlock)FindName("control3_TextE");
			HookMouse(control3_TextE, control3_InE_MouseUp, control3_InE_MouseLeave, control3_InE_MouseEnter);
			output1_InE = (Path)FindName("output1_InE");
			HookMouse(output1_InE, Output1_InE_MouseUp, output1_InE_MouseLeave, output1_InE_MouseEnter);
			output1_TextE = (TextBlock)FindName("output1_TextE");
			HookMouse(output1_TextE, Output1_InE_MouseUp, output1_InE_MouseLeave, output1_InE_MouseEnter);
			output2_InE = (Path)FindName("output2_InE");
			HookMouse(output2_InE, Output2_InE_MouseUp, output2_InE_MouseLeave, output2_InE_MouseEnter);
			output2_TextE = (TextBlock)FindName("output2_TextE");
			HookMouse(output2_TextE, Output2_InE_MouseUp, output2_InE_MouseLeave, output2_InE_MouseEnter);

			// Row F has a line for control 3 and the outputs only, since control unit 3 is the
			// only control unit drawn with a sixth input.
			control3_LineF = (Path)FindName("control3_LineF");
			Output1_LongLineF = (Path)FindName("Output1_LongLineF");
			Output2_LongLineF = (Path)FindName("Output2_LongLineF");
			Output1_LineF = (Path)FindName("Output1_LineF");
			Output2_LineF = (Path)FindName("Output2_LineF");
			input_InF = (Path)FindName("input_InF");
			input_TextF = (TextBlock)FindName("input_TextF");
			control3_InF = (Path)FindName("control3_InF");
			HookMouse(control3_InF, control3_InF_MouseUp, control3_InF_MouseLeave, control3_InF_MouseEnter);
			control3_TextF = (TextBlock)FindName("control3_TextF");
			HookMouse(control3_TextF, control3_InF_MouseUp, control3_InF_MouseLeave, control3_InF_MouseEnter);
			output1_InF = (Path)FindName("output1_InF");
			HookMouse(output1_InF, Output1_InF_MouseUp, output1_InF_MouseLeave, output1_InF_MouseEnter);
			output1_TextF = (TextBlock)FindName("output1_TextF");
			HookMouse(output1_TextF, Output1_InF_MouseUp, output1_InF_MouseLeave, output1_InF_MouseEnter);
			output2_InF = (Path)FindName("output2_InF");
			HookMouse(output2_InF, Output2_InF_MouseUp, output2_InF_MouseLeave, output2_InF_MouseEnter);
			output2_TextF = (TextBlock)FindName("output2_TextF");
			HookMouse(output2_TextF, Output2_InF_MouseUp, output2_InF_MouseLeave, output2_InF_MouseEnter);

			// Row G has no control lines at all; only the two output units read a seventh input,
			// Input[6].
			Output1_LongLineG = (Path)FindName("Output1_LongLineG");
			Output2_LongLineG = (Path)FindName("Output2_LongLineG");
			Output1_LineG = (Path)FindName("Output1_LineG");
			Output2_LineG = (Path)FindName("Output2_LineG");
			input1_InG = (Path)FindName("input1_InG");
			input1_TextG = (TextBlock)FindName("input1_TextG");
			// Row G hooks only the two outputs; its input shape and text get no handlers.
			output1_InG = (Path)FindName("output1_InG");
			HookMouse(output1_InG, Output1_InG_MouseUp, output1_InG_MouseLeave, output1_InG_MouseEnter);
			output1_TextG = (TextBlock)FindName("output1_TextG");
			HookMouse(output1_TextG, Output1_InG_MouseUp, output1_InG_MouseLeave, output1_InG_MouseEnter);
			output2_InG = (Path)FindName("output2_InG");
			HookMouse(output2_InG, Output2_InG_MouseUp, output2_InG_MouseLeave, output2_InG_MouseEnter);
			output2_TextG = (TextBlock)FindName("output2_TextG");
			HookMouse(output2_TextG, Output2_InG_MouseUp, output2_InG_MouseLeave, output2_InG_MouseEnter);

			// These generically named paths, rectangles and texts are looked up only and get no
			// handlers here.
			Path_42 = (Path)FindName("Path_42");
			Path_43 = (Path)FindName("Path_43");
			Path_44 = (Path)FindName("Path_44");
			Path_45 = (Path)FindName("Path_45");
			Path_46 = (Path)FindName("Path_46");
			Path_47 = (Path)FindName("Path_47");
			path298 = (Path)FindName("path298");
			path299 = (Path)FindName("path299");
			Rectangle_5 = (Rectangle)FindName("Rectangle_5");
			TextBlock_54 = (TextBlock)FindName("TextBlock_54");
			TextBlock_55 = (TextBlock)FindName("TextBlock_55");
			TextBlock_56 = (TextBlock)FindName("TextBlock_56");
			Rectangle_6 = (Rectangle)FindName("Rectangle_6");
			TextBlock_57 = (TextBlock)FindName("TextBlock_57");
			TextBlock_58 = (TextBlock)FindName("TextBlock_58");
			TextBlock_59 = (TextBlock)FindName("TextBlock_59");

			// The output on and off delay boxes share the keypad handlers with the input time
			// boxes further down.
			output_OffDelay1 = (DoubleUpDown)FindName("output_OffDelay1");
			HookKeypad(output_OffDelay1);
			output_OnDelay1 = (DoubleUpDown)FindName("output_OnDelay1");
			HookKeypad(output_OnDelay1);
			output_OffDelay2 = (DoubleUpDown)FindName("output_OffDelay2");
			HookKeypad(output_OffDelay2);
			output_OnDelay2 = (DoubleUpDown)FindName("output_OnDelay2");
			HookKeypad(output_OnDelay2);

			// No handlers are attached to the auxiliary output boxes; UpdateUserLogicViewer sets
			// their SelectedIndex and GetUserLogic casts it back to the enum.
			auxOutput1 = (ComboBox)FindName("auxOutput1");
			auxOutput2 = (ComboBox)FindName("auxOutput2");
			auxOutput3 = (ComboBox)FindName("auxOutput3");
			auxOutput4 = (ComboBox)FindName("auxOutput4");
			auxOutput5 = (ComboBox)FindName("auxOutput5");
			OutputBackGround = (Path)FindName("OutputBackGround");

			input_Inter1_1 = (Rectangle)FindName("input_Inter1_1");
			input_Inter1_2 = (Rectangle)FindName("input_Inter1_2");
			// Only the second rectangle of each interlock pair reacts to a mouse release.
			input_Inter1_2.MouseUp += input_Inter1_2_MouseUp;
			input_Inter2_1 = (Rectangle)FindName("input_Inter2_1");
			input_Inter2_2 = (Rectangle)FindName("input_Inter2_2");
			input_Inter2_2.MouseUp += input_Inter2_2_MouseUp;

			// The auxiliary and output rectangles are looked up only and receive no handlers here.
			aux_Out5 = (Rectangle)FindName("aux_Out5");
			aux_Out4 = (Rectangle)FindName("aux_Out4");
			aux_Out3 = (Rectangle)FindName("aux_Out3");
			aux_Out2 = (Rectangle)FindName("aux_Out2");
			aux_Out1 = (Rectangle)FindName("aux_Out1");
			output_Out4 = (Rectangle)FindName("output_Out4");
			output_Out3 = (Rectangle)FindName("output_Out3");
			output_Out2 = (Rectangle)FindName("output_Out2");
			output_Out1 = (Rectangle)FindName("output_Out1");

			MutingSettingButton = (Button)FindName("MutingSettingButton");
			// Button.Click is raised for a mouse release, for Enter or Space while the button has
			// focus, and for touch, unlike the MouseUp hookups on the shapes.
			MutingSettingButton.Click += MutingSettingButton_Click;
			MutingSettingLine = (Rectangle)FindName("MutingSettingLine");
			FilterButton1 = (Button)FindName("FilterButton1");
			// All four filter buttons share one Click handler, which has to tell them apart by its
			// sender.
			FilterButton1.Click += FilterButton_Click;
			// Each FilterRec rectangle sits between the filter buttons in this list and is looked
			// up only.
			FilterRec1 = (Rectangle)FindName("FilterRec1");
			FilterButton2 = (Button)FindName("FilterButton2");
			FilterButton2.Click += FilterButton_Click;
			FilterRec2 = (Rectangle)FindName("FilterRec2");
			FilterButton3 = (Button)FindName("FilterButton3");
			FilterButton3.Click += FilterButton_Click;
			FilterRec3 = (Rectangle)FindName("FilterRec3");
			FilterButton4 = (Button)FindName("FilterButton4");
			FilterButton4.Click += FilterButton_Click;
			FilterRec4 = (Rectangle)FindName("FilterRec4");

			// Each of the four input slots holds one view of every device type, and all are looked
			// up whether or not that type is in use.
			input_Control1 = (Input_Control_NoIcon)FindName("input_Control1");
			// UpdateInputControl collapses all twelve type views of a slot and then shows only the
			// one matching its input type, so every one of them must resolve here; input_Control1
			// itself is not touched by that method.
			_2NC1 = (InputControl_2NC_View)FindName("_2NC1");
			_1NO_1NC1 = (InputControl_1NO_1NC_View)FindName("_1NO_1NC1");
			PNP_Same1 = (InputControl_PNP_Same_View)FindName("PNP_Same1");
			Muting_Same1 = (InputControl_Muting_Same_View)FindName("Muting_Same1");
			Muting_Deff1 = (InputControl_Muting_Deff_View)FindName("Muting_Deff1");
			Override1 = (InputControl_Override_View)FindName("Override1");
			KeySelect1 = (InputControl_KeySelect_View)FindName("KeySelect1");
			Test1 = (InputControl_Test_View)FindName("Test1");
			_1NC1 = (InputControl_1NC_View)FindName("_1NC1");
			PNP_Deff1 = (InputControl_PNP_Deff_View)FindName("PNP_Deff1");
			PNP_One1 = (InputControl_PNP_One_View)FindName("PNP_One1");
			ConnectionLess1 = (InputControl_ConnectionLess)FindName("ConnectionLess1");

			// Slots 2 to 4 follow slot 1 exactly, with the slot number as the last character of
			// each name.
			input_Control2 = (Input_Control_NoIcon)FindName("input_Control2");
			_2NC2 = (InputControl_2NC_View)FindName("_2NC2");
			_1NO_1NC2 = (InputControl_1NO_1NC_View)FindName("_1NO_1NC2");
			PNP_Same2 = (InputControl_PNP_Same_View)FindName("PNP_Same2");
			Muting_Same2 = (InputControl_Muting_Same_View)FindName("Muting_Same2");
			Muting_Deff2 = (InputControl_Muting_Deff_View)FindName("Muting_Deff2");
			Override2 = (InputControl_Override_View)FindName("Override2");
			KeySelect2 = (InputControl_KeySelect_View)FindName("KeySelect2");
			Test2 = (InputControl_Test_View)FindName("Test2");
			_1NC2 = (InputControl_1NC_View)FindName("_1NC2");
			PNP_Deff2 = (InputControl_PNP_Deff_View)FindName("PNP_Deff2");
			PNP_One2 = (InputControl_PNP_One_View)FindName("PNP_One2");
			ConnectionLess2 = (InputControl_ConnectionLess)FindName("ConnectionLess2");

			input_Control3 = (Input_Control_NoIcon)FindName("input_Control3");
			_2NC3 = (InputControl_2NC_View)FindName("_2NC3");
			_1NO_1NC3 = (InputControl_1NO_1NC_View)FindName("_1NO_1NC3");
			PNP_Same3 = (InputControl_PNP_Same_View)FindName("PNP_Same3");
			Muting_Same3 = (InputControl_Muting_Same_View)FindName("Muting_Same3");
			Muting_Deff3 = (InputControl_Muting_Deff_View)FindName("Muting_Deff3");
			Override3 = (InputControl_Override_View)FindName("Override3");
			KeySelect3 = (InputControl_KeySelect_View)FindName("KeySelect3");
			Test3 = (InputControl_Test_View)FindName("Test3");
			_1NC3 = (InputControl_1NC_View)FindName("_1NC3");
			PNP_Deff3 = (InputControl_PNP_Deff_View)FindName("PNP_Deff3");
			PNP_One3 = (InputControl_PNP_One_View)FindName("PNP_One3");
			ConnectionLess3 = (InputControl_ConnectionLess)FindName("ConnectionLess3");

			input_Control4 = (Input_Control_NoIcon)FindName("input_Control4");
			_2NC4 = (InputControl_2NC_View)FindName("_2NC4");
			_1NO_1NC4 = (InputControl_1NO_1NC_View)FindName("_1NO_1NC4");
			PNP_Same4 = (InputControl_PNP_Same_View)FindName("PNP_Same4");
			Muting_Same4 = (InputControl_Muting_Same_View)FindName("Muting_Same4");
			Muting_Deff4 = (InputControl_Muting_Deff_View)FindName("Muting_Deff4");
			Override4 = (InputControl_Override_View)FindName("Override4");
			KeySelect4 = (InputControl_KeySelect_View)FindName("KeySelect4");
			Test4 = (InputControl_Test_View)FindName("Test4");
			_1NC4 = (InputControl_1NC_View)FindName("_1NC4");
			PNP_Deff4 = (InputControl_PNP_Deff_View)FindName("PNP_Deff4");
			PNP_One4 = (InputControl_PNP_One_View)FindName("PNP_One4");
			ConnectionLess4 = (InputControl_ConnectionLess)FindName("ConnectionLess4");

			// The four input change rectangles take the full up, leave and enter set, like the
			// logic rows.
			input_ChangeRect1 = (Rectangle)FindName("input_ChangeRect1");
			HookMouse(input_ChangeRect1, input_ChangeRect1_MouseUp, input_ChangeRect1_MouseLeave, input_ChangeRect1_MouseEnter);
			input_ChangeRect2 = (Rectangle)FindName("input_ChangeRect2");
			HookMouse(input_ChangeRect2, input_ChangeRect2_MouseUp, input_ChangeRect2_MouseLeave, input_ChangeRect2_MouseEnter);
			input_ChangeRect3 = (Rectangle)FindName("input_ChangeRect3");
			HookMouse(input_ChangeRect3, input_ChangeRect3_MouseUp, input_ChangeRect3_MouseLeave, input_ChangeRect3_MouseEnter);
			input_ChangeRect4 = (Rectangle)FindName("input_ChangeRect4");
			HookMouse(input_ChangeRect4, input_ChangeRect4_MouseUp, input_ChangeRect4_MouseLeave, input_ChangeRect4_MouseEnter);

			// The eight input rectangles get only MouseUp, so no hover handlers run for them.
			input_In1 = (Rectangle)FindName("input_In1");
			input_In1.MouseUp += input_In1_MouseUp;
			input_In2 = (Rectangle)FindName("input_In2");
			input_In2.MouseUp += input_In2_MouseUp;
			input_In3 = (Rectangle)FindName("input_In3");
			input_In3.MouseUp += input_In3_MouseUp;
			input_In4 = (Rectangle)FindName("input_In4");
			input_In4.MouseUp += input_In4_MouseUp;
			input_In5 = (Rectangle)FindName("input_In5");
			input_In5.MouseUp += input_In5_MouseUp;
			input_In6 = (Rectangle)FindName("input_In6");
			input_In6.MouseUp += input_In6_MouseUp;
			input_In7 = (Rectangle)FindName("input_In7");
			input_In7.MouseUp += input_In7_MouseUp;
			input_In8 = (Rectangle)FindName("input_In8");
			input_In8.MouseUp += input_In8_MouseUp;

			// These labels and the time boxes below are faded in or out by UpdateInputControl
			// according to the input type of their slot.
			input_s1 = (Label)FindName("input_s1");
			input_s2 = (Label)FindName("input_s2");
			input_s3 = (Label)FindName("input_s3");
			input_s4 = (Label)FindName("input_s4");

			// GetUserLogic reads the Value of each time box whether the box is shown or faded out.
			input_time1 = (DoubleUpDown)FindName("input_time1");
			HookKeypad(input_time1);
			input_time2 = (DoubleUpDown)FindName("input_time2");
			HookKeypad(input_time2);
			input_time3 = (DoubleUpDown)FindName("input_time3");
			HookKeypad(input_time3);
			input_time4 = (DoubleUpDown)FindName("input_time4");
			HookKeypad(input_time4);

			// The frames and name boxes of the three control columns are looked up only.
			control_frame1 = (Rectangle)FindName("control_frame1");
			control_frame2 = (Rectangle)FindName("control_frame2");
			control_frame3 = (Rectangle)FindName("control_frame3");
			control_namebox1 = (Path)FindName("control_namebox1");
			control_namebox2 = (Path)FindName("control_namebox2");
			control_namebox3 = (Path)FindName("control_namebox3");

			// Control slot 1 holds more logic views than slots 2 and 3, which have only And, Or
			// and None.
			And1 = (ControlLogic_And_View)FindName("And1");
			BothHands1 = (ControlLogic_BothHands_View)FindName("BothHands1");
			InputSelect1 = (ControlLogic_InputSelect_View)FindName("InputSelect1");
			None1 = (ControlLogic_None_View)FindName("None1");
			Or1 = (ControlLogic_Or_View)FindName("Or1");
			ParallelMuting1 = (ControlLogic_ParallelMuting_View)FindName("ParallelMuting1");
			SequentialMuting1 = (ControlLogic_SequentialMuting_View)FindName("SequentialMuting1");
			text1 = (TextBlock)FindName("text1");
			And2 = (ControlLogic_And_View)FindName("And2");
			Or2 = (ControlLogic_Or_View)FindName("Or2");
			None2 = (ControlLogic_None_View)FindName("None2");
			text2 = (TextBlock)FindName("text2");
			And3 = (ControlLogic_And_View)FindName("And3");
			Or3 = (ControlLogic_Or_View)FindName("Or3");
			None3 = (ControlLogic_None_View)FindName("None3");
			text3 = (TextBlock)FindName("text3");

			// These texts are filled and shown by ViewPrintData and faded out by ClearPrintData.
			ApplicationName = (TextBlock)FindName("ApplicationName");
			ApplicationVersion = (TextBlock)FindName("ApplicationVersion");
			ConectingDeviceName = (TextBlock)FindName("ConectingDeviceName");
			ConectingDeviceVersion = (TextBlock)FindName("ConectingDeviceVersion");
			ConectingDeviceSerialNumber = (TextBlock)FindName("ConectingDeviceSerialNumber");
			// DayTime is written from two places: OnTimerTick on every tick and ViewPrintData once
			// for printing; while the timer runs, the next tick replaces the printed text with the
			// clock format.
			DayTime = (TextBlock)FindName("DayTime");
			logicSetting = (TextBlock)FindName("logicSetting");
			comment = (TextBlock)FindName("comment");

			EditModeButton = (Path)FindName("EditModeButton");
			// The mode buttons and their captions share handlers, as the logic rows do.
			HookMouse(EditModeButton, EditMode_MouseUp, EditModeButton_MouseLeave, EditModeButton_MouseEnter);
			// The edit and simulation buttons each get their own trio of handlers, and each
			// caption is hooked to the trio of its own button.
			SimlationModeButton = (Path)FindName("SimlationModeButton");
			HookMouse(SimlationModeButton, SimlationMode_MouseUp, SimlationModeButton_MouseLeave, SimlationModeButton_MouseEnter);
			EditModeButtonText = (TextBlock)FindName("EditModeButtonText");
			HookMouse(EditModeButtonText, EditMode_MouseUp, EditModeButton_MouseLeave, EditModeButton_MouseEnter);
			SimlationModeButtonText = (TextBlock)FindName("SimlationModeButtonText");
			HookMouse(SimlationModeButtonText, SimlationMode_MouseUp, SimlationModeButton_MouseLeave, SimlationModeButton_MouseEnter);

			// The three control change rectangles take the full handler set, one trio per control
			// column.
			Control_ChangeRect1 = (Rectangle)FindName("Control_ChangeRect1");
			HookMouse(Control_ChangeRect1, Control_ChangeRect1_MouseUp, Control_ChangeRect1_MouseLeave, Control_ChangeRect1_MouseEnter);
			Control_ChangeRect2 = (Rectangle)FindName("Control_ChangeRect2");
			HookMouse(Control_ChangeRect2, Control_ChangeRect2_MouseUp, Control_ChangeRect2_MouseLeave, Control_ChangeRect2_MouseEnter);
			Control_ChangeRect3 = (Rectangle)FindName("Control_ChangeRect3");
			HookMouse(Control_ChangeRect3, Control_ChangeRect3_MouseUp, Control_ChangeRect3_MouseLeave, Control_ChangeRect3_MouseEnter);

			logicButton = (Button)FindName("logicButton");
			// logicButton and logicButtonRec are faded out together for printing and back in
			// afterwards.
			logicButton.Click += LogicSettingButton_Click;
			logicButtonRec = (Rectangle)FindName("logicButtonRec");
		}




		/// <summary>
		/// The null check covers an exit before SetTimer was ever called.
		/// </summary>
		void user_UserControlExited(object sender, EventArgs e)
		{
			// Stop leaves OnTimerTick attached and the timer object in place, so DayTime keeps its
			// last text until SetTimer runs again and replaces the timer.
			if (timer != null)
				timer.Stop();
		}

		/// <summary>
		/// Safe to call more than once. Any older timer is stopped and its Tick unhooked first;
		/// without this, each call would add another one-second clock updater.
		/// </summary>
		public void SetTimer()
		{
			if (timer != null)
			{
				timer.Stop();
				// The method group converts to a delegate equal to the one added with new
				// EventHandler, so this removal matches, and the old timer no longer calls into
				// this control.
				timer.Tick -= OnTimerTick;
				timer = null;
			}

			// The parameterless constructor binds the timer to the dispatcher of the calling
			// thread, so SetTimer must run on the UI thread for Tick to be able to set DayTime.
			timer = new System.Windows.Threading.DispatcherTimer();
			timer.Tick += new EventHandler(OnTimerTick);
			// Interval is 1000 ms, so the clock text changes once a second.
			timer.Interval = new TimeSpan(0, 0, 0, 0, 1000);
			// The first Tick comes one interval after Start, so DayTime keeps its earlier text for
			// about a second after each call.
			timer.Start();
		}

		/// <summary>
		/// DispatcherTimer raises Tick on the dispatcher thread, so DayTime can be set here without
		/// Invoke.
		/// </summary>
		public void OnTimerTick(Object myObject, EventArgs myEventArgs)
		{
			// The time is read once so that the date and time parts come from the same instant;
			// reading Now twice could pair a date taken at 23:59:59.999 with a time taken just
			// after midnight, which would show the old day with the new time.
			DateTime now = System.DateTime.Now;

			// Gives "yyyy/MM/dd HH:mm:ss" with 24-hour time. In a custom format string "/" stands
			// for the current culture's date separator, so the slash shown can vary with the
			// machine's culture.
			DayTime.Text = now.ToString("yyyy/MM/dd") + " " + now.ToString("HH:mm:ss");

		}
	}
}
