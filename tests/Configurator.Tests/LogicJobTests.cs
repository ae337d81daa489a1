/*
 * Covers the file, check and simulation paths of a UserLogic. Saving runs UpdateHashCode and
 * serializes with DataContractSerializer; opening reads the file back with the same serializer and
 * asks ValidHashCode whether the file still matches. LogicChecker returns fault codes, empty when
 * the logic passes, and a comma list of changed-area flags when comparing two logics. Simulation
 * is stepped by one simulate call per input change, updating the logic's outputs and flags in
 * place.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Xunit;

namespace SF_C20.Tests
{
    /// <summary>Save and Open, Error Check and simulation, as MainWindow and the viewer call them.</summary>
    public class LogicJobTests
    {
        private static string SaveAsMainWindowDoes(UserLogic logic)
        {
            // A random .sfc name in the temp directory; each test deletes the file at its end.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sfc");
            var serializer = new DataContractSerializer(typeof(UserLogic));
            using (var fs = new FileStream(path, FileMode.Create))
            {
                // Runs before WriteObject, as saving does, so that the saved file passes
                // ValidHashCode when it is opened.
                logic.UpdateHashCode();
                serializer.WriteObject(fs, logic);
            }
            return path;
        }

        private static UserLogic Read(string path)
        {
            using (var fs = new FileStream(path, FileMode.Open))
            {
                return (UserLogic)new DataContractSerializer(typeof(UserLogic)).ReadObject(fs);
            }
        }

        [Fact]
        public void SavedLogicOpensWithItsHashAndAHandEditIsRejected()
        {
            var logic = TestSetup.AndOfTwoInputs();
            logic.InputUnit[0].SafetyInputDiscrepancyTime = 2.5;
            string path = SaveAsMainWindowDoes(logic);

            // The asserts check the hash, the changed discrepancy time and settings that came from
            // AndOfTwoInputs.
            var opened = Read(path);
            Assert.True(opened.ValidHashCode(path));
            Assert.Equal(InputUnit.ControlTypes._2NC, opened.InputUnit[1].Control);
            Assert.Equal(2.5, opened.InputUnit[0].SafetyInputDiscrepancyTime);
            Assert.True(opened.OutputUnit[1].Input[4]);

            // Editing one value in the XML text without updating the hash leaves the file
            // readable, but ValidHashCode now returns false.
            File.WriteAllText(path, File.ReadAllText(path).Replace("<SafetyInputDiscrepancyTime>2.5<", "<SafetyInputDiscrepancyTime>3.5<"));
            Assert.False(Read(path).ValidHashCode(path));
            File.Delete(path);
        }

        [Fact]
        public void ASavedLogicWhoseCommentIsOnlySpacesOpens()
        {
            var logic = TestSetup.AndOfTwoInputs();
            // A comment of only spaces must still round-trip with a valid hash.
            logic.LogicComment = "  ";
            string path = SaveAsMainWindowDoes(logic);
            Assert.True(Read(path).ValidHashCode(path));
            File.Delete(path);
        }

        [Fact]
        public void ErrorCheckPassesAValidLogicAndNamesTheFaultOfAnother()
        {
            var checker = new LogicChecker();
            var logic = TestSetup.AndOfTwoInputs();
            // An empty string means Error Check found no fault.
            Assert.Equal(string.Empty, checker.LogicErrorCheck(logic));

            // An AND with a single input: control unit 0, wrong input count.
            logic.ControlUnit[0].Input[1] = false;
            Assert.Equal("09,", checker.LogicErrorCheck(logic));
        }

        [Fact]
        public void InputSelectWithoutAKeySelectNamesEachSelectedInput()
        {
            var logic = TestSetup.AndOfTwoInputs();
            // An InputSelect over inputs 0 and 2, neither of them KeySelect, yields one code per
            // selected input, "00,02,"; making input 2 a KeySelect clears both codes.
            logic.ControlUnit[0].Control = ControlUnit.ControlTypes.InputSelect;
            logic.ControlUnit[0].Input[1] = false;
            logic.ControlUnit[0].Input[2] = true;
            logic.InputUnit[2].Control = InputUnit.ControlTypes._2NC;
            Assert.Equal("00,02,", new LogicChecker().LogicErrorCheck(logic));

            logic.InputUnit[2].Control = InputUnit.ControlTypes.KeySelect;
            Assert.Equal(string.Empty, new LogicChecker().LogicErrorCheck(logic));
        }

        [Fact]
        public void CompareWithTheDeviceFlagsTheChangedAreaOnly()
        {
            var device = TestSetup.AndOfTwoInputs();
            var edited = new UserLogic(device);
            var checker = new LogicChecker();
            // The first flag is 1 when anything differs; a copy made with the UserLogic copy
            // constructor differs nowhere, so the result starts with "0,".
            Assert.StartsWith("0,", checker.LogicDefferenceCheck(edited, device));

            // Auxiliary output 5 is area 56 of the viewer's highlight, the comment area 57.
            edited.AuxiliarOutput[4] = UserLogic.AuxiliaryOutputs.IN8;
            edited.LogicComment = "changed";
            // Flags after the first are per area, counted from 1; Range and Where keep the indexes
            // flagged "1", which must be exactly 56 and 57.
            string[] flags = checker.LogicDefferenceCheck(edited, device).Split(',');
            Assert.Equal("1", flags[0]);
            Assert.Equal(new[] { 56, 57 }, Enumerable.Range(1, flags.Length - 1).Where(i => flags[i] == "1"));
        }

        [Fact]
        public void AndOfTwoDualChannelInputsDrivesBothOutputsAfterAManualReset()
        {
            var logic = TestSetup.AndOfTwoInputs();
            var sim = new Simulation();
            // The first call runs with every input off.
            sim.simulate(logic);

            // One channel at a time, as the viewer changes them.
            foreach (var (unit, channel) in new[] { (0, 0), (0, 1), (1, 0), (1, 1) })
            {
                logic.InputUnit[unit].Input[channel] = true;
                sim.simulate(logic);
            }
            // With all four channels closed the AND is on, but the outputs stay off and ResetFlag
            // stays set, because interlock 1 needs a manual reset.
            Assert.True(logic.ControlUnit[0].Output);
            Assert.False(logic.OutputUnit[0].Output[0]);
            Assert.True(logic.ResetFlag);

            // The reset is a press and release.
            logic.ResetUnit[0].Input[0] = true;
            sim.simulate(logic);
            logic.ResetUnit[0].Input[0] = false;
            sim.simulate(logic);
            Assert.True(logic.OutputUnit[0].Output[0] && logic.OutputUnit[0].Output[1]);
            Assert.True(logic.OutputUnit[1].Output[0] && logic.OutputUnit[1].Output[1]);

            // A channel opening drops both outputs.
            logic.InputUnit[1].Input[0] = false;
            sim.simulate(logic);
            Assert.False(logic.OutputUnit[0].Output[0] || logic.OutputUnit[1].Output[0]);
        }

        [Fact]
        public void ParallelMutingWithNoPriorityKeepsTheControlOnWhileTheCurtainIsBroken()
        {
            var logic = new UserLogic();
            logic.InputUnit[0].Control = InputUnit.ControlTypes.PNP_Same;
            logic.InputUnit[1].Control = InputUnit.ControlTypes.Muting_Same;
            logic.ControlUnit[0].Control = ControlUnit.ControlTypes.ParallelMuting;
            logic.ControlUnit[0].Input[0] = true;
            logic.ControlUnit[0].Input[1] = true;
            var sim = new Simulation();
            sim.simulate(logic);

            // Curtain clear, muting sensor A then B, then the curtain is broken.
            foreach (var (unit, channel, on) in new[] { (0, 0, true), (0, 1, true), (1, 0, true), (1, 1, true), (0, 1, false) })
            {
                logic.InputUnit[unit].Input[channel] = on;
                sim.simulate(logic);
            }
            // The last step opened curtain channel 1; with both muting channels on, muting holds
            // the control output on.
            Assert.True(logic.MutingOnFlag);
            Assert.True(logic.ControlUnit[0].Output);
        }

        [Fact]
        public void SequentialMutingOfAT1HoldsWhenTheFirstSensorClearsOnTheWayOut()
        {
            var logic = new UserLogic { SpecialFlag = true };
            logic.InputUnit[0].Control = InputUnit.ControlTypes.PNP_Same;
            logic.InputUnit[1].Control = InputUnit.ControlTypes.Muting_Same;
            logic.InputUnit[2].Control = InputUnit.ControlTypes.Muting_Same;
            logic.ControlUnit[0].Control = ControlUnit.ControlTypes.SequentialMuting;
            logic.ControlUnit[0].Input[0] = logic.ControlUnit[0].Input[1] = logic.ControlUnit[0].Input[2] = true;
            var sim = new Simulation();

            // Curtain clear, then a BC pass: D, C, B, A on, D off, then A off (LHHL).
            foreach (var (unit, channel, on) in new[] { (0, 0, true), (0, 1, true), (2, 1, true), (2, 0, true), (1, 1, true), (1, 0, true), (2, 1, false), (1, 0, false) })
            {
                logic.InputUnit[unit].Input[channel] = on;
                // Each step runs on a task with a five-second wait, so a simulate that never
                // returns fails the test instead of hanging the run.
                Assert.True(Task.Run(() => sim.simulate(logic)).Wait(5000));
            }
            Assert.True(logic.MutingOnFlag);
        }
    }
}
