/*
 * Loads the built Configurator.exe from the repository layout and reads every sample resource name
 * from MainWindow's source with a regular expression. It then deserializes each embedded sample
 * with DataContractSerializer and runs Error Check on it. The configuration folder is taken from
 * the test's own output path, so Debug and Release builds each check their own program.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Xunit;

namespace SF_C20.Tests
{
    public class SampleLogicTests
    {
        /// <summary>
        /// Every sample that MainWindow names is in the built program under that name, loads with
        /// the program's serializer and passes Error Check.
        /// </summary>
        [Fact]
        public void EverySampleMainWindowNamesLoadsAndPassesErrorCheck()
        {
            // The build configuration is the name of the parent of the test output directory.
            string config = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)).Parent.Name;
            // The repository root is everything in the base directory before
            // tests/Configurator.Tests.
            string root = AppContext.BaseDirectory.Substring(0, AppContext.BaseDirectory.IndexOf(Path.Combine("tests", "Configurator.Tests")));
            var program = Assembly.LoadFile(Path.Combine(root, "src", "bin", config, "net48", "Configurator.exe"));
            // Captures the verbatim string value of each SAMPLE_ assignment.
            var names = Regex.Matches(File.ReadAllText(Path.Combine(root, "src", "MainWindow.xaml.cs")), "SAMPLE_\\w+ = @\"([^\"]+)\"")
                .Select(m => m.Groups[1].Value).ToList();
            // If the pattern or the source stops matching all 24 names, the test fails here
            // instead of passing over fewer samples.
            Assert.Equal(24, names.Count);

            var checker = new LogicChecker();
            foreach (string name in names)
            {
                using (Stream stream = program.GetManifestResourceStream(name))
                {
                    Assert.True(stream != null, name);
                    var logic = (UserLogic)new DataContractSerializer(typeof(UserLogic)).ReadObject(stream);
                    // Pairing the name with the result makes a failure show which sample gave
                    // which fault codes.
                    Assert.Equal((name, ""), (name, checker.LogicErrorCheck(logic)));
                }
            }
        }
    }
}
