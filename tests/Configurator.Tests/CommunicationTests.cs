/*
 * Exercises the program's Communication jobs end to end against a StandIn device. Most tests call
 * Identify first, so the global settings match the device before logics are sent or read. Each job
 * then goes through StandIn.Run, which opens the port, runs the delegate only if opening
 * succeeded, closes the port and returns the Communication so its ErrorType can be asserted.
 * Results come back through locals assigned inside the delegates. Calls grouped in one delegate
 * run in order over the same open port.
 */
using System;
using System.Linq;
using SF_C20.Properties;
using Xunit;

namespace SF_C20.Tests
{
    /// <summary>
    /// The device jobs, through Communication as MainWindow, DeviceInfoWindow, PasswordChecker,
    /// ChangePassword, SettingReset and MonitorWindow call it, against the controller stand-in.
    /// </summary>
    public class CommunicationTests
    {
        /// <summary>What a logic carries to the device and back.</summary>
        private static string Carried(UserLogic l)
        {
            // Flattens every field the tests set into one string, so two logics compare with a
            // single Assert.Equal: units are joined with '|', sections with ';' and array members
            // with ','. Fields left out of this string, such as DateTimes or the device identity,
            // are not compared.
            return string.Join(";",
                string.Join("|", l.InputUnit.Select(u => $"{u.Control} {u.SafetyInputDiscrepancyTime} {string.Join(",", u.FilterData_ONOFF)} {string.Join(",", u.FilterData_OFFON)}")),
                string.Join("|", l.ControlUnit.Select(u => $"{u.Control} {string.Join(",", u.Input)}")),
                string.Join("|", l.OutputUnit.Select(u => $"{string.Join(",", u.Input)} {u.OffDelayTime} {u.OnDelayTime}")),
                string.Join(",", l.AuxiliarOutput), l.Interlock1, l.Interlock2,
                $"{l.ParallelMuting.MutingSensorMaxTimeDiff} {l.ParallelMuting.MutingSensorMaxValidTime} {l.ParallelMuting.OverrideMaxValidTime} {l.ParallelMuting.MutingInputCondition} {l.ParallelMuting.MutingExitTime}",
                l.LogicComment, l.LogicCustomer);
        }

        /// <summary>As MainWindow's search does before every device job: the device's version decides the encoding.</summary>
        private static UserLogic Identify(StandIn device)
        {
            UserLogic identity = null;
            // identity is assigned only if the port opened; when ErrorType is not Ok, this
            // assertion fails before identity is dereferenced.
            Assert.Equal(Communication.ErrorTypes.Ok, device.Run(c => identity = c.GetControllerInitialStatus()).ErrorType);
            // Settings.Default is shared by every test in the process, so each test that sends or
            // reads a logic identifies its own device first.
            Settings.Default.KishuCode = identity.DeviceCode;
            Settings.Default.ProgramVersion = identity.ProgramVersion;
            return identity;
        }

        [Fact]
        public void ALogicSentToTheDeviceIsReceivedBackEqual()
        {
            // Disposing the StandIn at the end of the test kills its processes and deletes its pty
            // directory.
            using var device = new StandIn();
            Identify(device);
            var logic = TestSetup.AndOfTwoInputs();
            // Each assignment moves a field away from its AndOfTwoInputs or default value, so a
            // field the encoding drops or swaps shows up as a difference in Carried.
            logic.InputUnit[2].Control = InputUnit.ControlTypes.Muting_Same;
            logic.InputUnit[3].Control = InputUnit.ControlTypes.Override;
            logic.InputUnit[0].SafetyInputDiscrepancyTime = 0.5;
            logic.InputUnit[1].FilterData_ONOFF[0] = 0.5m;
            logic.InputUnit[1].FilterData_OFFON[1] = 1.2m;
            logic.ControlUnit[1].Control = ControlUnit.ControlTypes.OR;
            logic.ControlUnit[1].Input[0] = true;
            logic.ControlUnit[1].Input[4] = true;
            // Output unit 2 is moved off index 4, which AndOfTwoInputs set, onto index 5, so the
            // output source selection is round-tripped as well.
            logic.OutputUnit[1].Input[4] = false;
            logic.OutputUnit[1].Input[5] = true;
            logic.OutputUnit[0].OffDelayTime = 1.5;
            logic.OutputUnit[1].OnDelayTime = 0.5;
            logic.AuxiliarOutput[2] = UserLogic.AuxiliaryOutputs.IN3;
            logic.Interlock1 = UserLogic.InterLocks1.PartialReset_Auto;
            logic.Interlock2 = UserLogic.InterLocks2.PartialReset_Manual;
            logic.ParallelMuting.MutingSensorMaxTimeDiff = 2;
            logic.ParallelMuting.MutingSensorMaxValidTime = 120;
            logic.ParallelMuting.OverrideMaxValidTime = 30;
            logic.ParallelMuting.MutingInputCondition = Muting.MutingInputConditions.A_D;
            logic.ParallelMuting.MutingExitTime = 1.5m;
            logic.LogicComment = "PressLine12Cell4Zone";
            logic.LogicCustomer = "B0";

            // The logic is read back with GetLatestSettingHistory in a second Run, so the
            // comparison covers what the device stored rather than state held by one
            // Communication.
            Assert.Equal(Communication.ErrorTypes.Ok, device.Run(c => c.SendUserLogic(logic)).ErrorType);
            UserLogic received = null;
            Assert.Equal(Communication.ErrorTypes.Ok, device.Run(c => received = c.GetLatestSettingHistory()).ErrorType);

            Assert.Equal(Carried(logic), Carried(received));
        }

        [Fact]
        public void DeviceInformationReadsIdentityHistoriesErrorsAndPassword()
        {
            // The lockout history given here is 4 then 2, newest first; the error history asserted
            // below holds these two followed by zeros.
            using var device = new StandIn(true, 4, 2);
            var identity = Identify(device);
            Assert.Equal("1.10", identity.ProgramVersion);
            Assert.Equal("SF-C20-A2", identity.DeviceCode);
            Assert.Equal("A00001", identity.SerialNumber);

            var logic = TestSetup.AndOfTwoInputs();
            // Two sends with different comments leave two entries in the setting history, the
            // later one first.
            device.Run(c => c.SendUserLogic(logic));
            logic.LogicComment = "second";
            device.Run(c => c.SendUserLogic(logic));

            UserLogic[] histories = null;
            string[] errors = null;
            string password = null;
            Assert.Equal(Communication.ErrorTypes.Ok, device.Run(c =>
            {
                histories = c.GetSettingHistory();
                errors = c.GetErrorHistory();
                password = c.GetPassword();
            }).ErrorType);

            // Five history slots come back. Slots 0 and 1 hold the two sends, newest first, and
            // slot 2 was never written, so its timestamp is DateTime.MinValue.
            Assert.Equal(5, histories.Length);
            Assert.Equal("second", histories[0].LogicComment);
            Assert.Equal(logic.ControlUnit[0].Control, histories[1].ControlUnit[0].Control);
            Assert.Equal(DateTime.MinValue, histories[2].DateTimes);
            Assert.Equal(new[] { "4", "2", "0", "0", "0" }, errors);
            // No SetPassword ran on this device, so the password read is "0000".
            Assert.Equal("0000", password);
        }

        [Fact]
        public void PlcLinkPasswordResetAndMonitor()
        {
            using var device = new StandIn();
            Identify(device);
            // All four link fields are set, so the tuple comparison below covers each of them.
            var link = new PlcCommSetting
            {
                PlcSpeed = PlcCommSetting.PlcSpeeds.br38400bps,
                PartyBit = PlcCommSetting.PartyBits.Even,
                StopBit = PlcCommSetting.StopBits.twoBit,
                PlcAddress = 17,
            };
            PlcCommSetting readLink = null;
            string password = null;
            // Set and get run in one Run over one open port; ErrorType is checked right after each
            // set, before the following get runs on the same Communication.
            device.Run(c =>
            {
                c.SetPlcCommSetting(link);
                Assert.Equal(Communication.ErrorTypes.Ok, c.ErrorType);
                readLink = c.GetPlcCommSetting();
                c.SetPassword("0742");
                Assert.Equal(Communication.ErrorTypes.Ok, c.ErrorType);
                password = c.GetPassword();
            });
            Assert.Equal((link.PlcSpeed, link.PartyBit, link.StopBit, link.PlcAddress), (readLink.PlcSpeed, readLink.PartyBit, readLink.StopBit, readLink.PlcAddress));
            Assert.Equal("0742", password);

            // SetInitialized returns the password to "0000", as the next read shows.
            Assert.Equal(Communication.ErrorTypes.Ok, device.Run(c => c.SetInitialized()).ErrorType);
            device.Run(c => password = c.GetPassword());
            Assert.Equal("0000", password);

            // The monitor reads the running logic, then the live status.
            UserLogic running = null, status = null;
            Assert.Equal(Communication.ErrorTypes.Ok, device.Run(c =>
            {
                running = c.GetDeviceSettingLogic();
                status = c.GetControllerStatus();
            }).ErrorType);
            Assert.NotNull(running);
            // GetControllerStatus reports the same program version that Identify read.
            Assert.Equal("1.10", status.ProgramVersion);
        }

        [Fact]
        public void DeviceCodeMemoryReadAndFullReset()
        {
            using var device = new StandIn();
            // SendDeviceCode runs before Identify, so the identity read afterwards carries the new
            // values: "21A3" and "B12345" come back as device code "SF-C21-A3" and serial
            // "B12345".
            Assert.Equal(Communication.ErrorTypes.Ok, device.Run(c => c.SendDeviceCode("21A3", "B12345")).ErrorType);
            var identity = Identify(device);
            Assert.Equal(("SF-C21-A3", "B12345"), (identity.DeviceCode, identity.SerialNumber));

            var logic = TestSetup.AndOfTwoInputs();
            device.Run(c => c.SendUserLogic(logic));
            byte[] memory = null;
            // CommonHiddenCommand with these arguments returns device memory as bytes; after one
            // SendUserLogic, byte 6 is expected to be 0x01.
            Assert.Equal(Communication.ErrorTypes.Ok, device.Run(c => memory = c.CommonHiddenCommand(0, 0, 22, 23, 0)).ErrorType);
            Assert.Equal(0x01, memory[6]);

            // SendFullInitialized clears the setting history, so even the slot filled by the
            // earlier send reads DateTime.MinValue.
            Assert.Equal(Communication.ErrorTypes.Ok, device.Run(c => c.SendFullInitialized()).ErrorType);
            UserLogic[] histories = null;
            device.Run(c => histories = c.GetSettingHistory());
            Assert.Equal(DateTime.MinValue, histories[0].DateTimes);
        }

        [Fact]
        public void SilenceIsATimeOutAndAMissingPortIsNg()
        {
            // withDevice false links the pty pair but starts no device, so the port opens and a
            // job gets no answer.
            using var silent = new StandIn(withDevice: false);
            Assert.Equal(Communication.ErrorTypes.TimeOut, silent.Run(c => c.GetControllerStatus()).ErrorType);

            // Opening a path that does not exist fails in OpenHandle and gives Ng, distinct from
            // the TimeOut of an open but silent port; CloseHandle is still called afterwards, as
            // Run does.
            var comm = new Communication();
            comm.OpenHandle(silent.AppPort + "-missing");
            Assert.Equal(Communication.ErrorTypes.Ng, comm.ErrorType);
            comm.CloseHandle();
        }
    }
}
