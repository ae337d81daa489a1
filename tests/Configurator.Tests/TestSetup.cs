using System.Runtime.CompilerServices;
using System.Text;

namespace SF_C20.Tests
{
    internal static class TestSetup
    {
        /// <summary>
        /// The program runs on .NET Framework, where Shift_JIS (code page 932) is built in; here
        /// it comes from the code-pages provider.
        /// </summary>
        [ModuleInitializer]
        internal static void RegisterCodePages()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// Inputs 1 and 2 dual-channel (2NC), control unit 1 an AND of A and B, both outputs
        /// driven by control unit 1 (E), interlock 1 with a manual reset.
        /// </summary>
        internal static UserLogic AndOfTwoInputs()
        {
            var logic = new UserLogic();
            logic.InputUnit[0].Control = InputUnit.ControlTypes._2NC;
            logic.InputUnit[1].Control = InputUnit.ControlTypes._2NC;
            logic.ControlUnit[0].Control = ControlUnit.ControlTypes.AND;
            logic.ControlUnit[0].Input[0] = true;
            logic.ControlUnit[0].Input[1] = true;
            logic.OutputUnit[0].Input[4] = true;
            logic.OutputUnit[1].Input[4] = true;
            logic.Interlock1 = UserLogic.InterLocks1.AllReset_Manual;
            logic.ResetUnit[1].Select = false;
            return logic;
        }
    }
}
