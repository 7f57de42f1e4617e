/*
 * Drives the console program through GSconsoleRunner, which returns the exit code and hands back
 * the captured output, and checks the version and licence output, the exit code and log of a
 * failing export, the log written by a test run, and the single error for a profile without a data
 * file. The export tests build their profiles from one template whose domain path points at port 1
 * of localhost, so the directory cannot be reached.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace GALsync.Tests
{
    /// <summary>GSconsole.exe: version, licence fields, run and test run, the missing data file.</summary>
    public class ConsoleTests
    {
        [Fact]
        public void VersionIsFourDottedNumbers()
        {
            string output;
            Assert.Equal(0, GSconsoleRunner.Run(out output, "-v"));
            Assert.Matches(@"^\d+\.\d+\.\d+\.\d+$", output);
        }

        [Fact]
        public void LicenceFieldsAreTheTrial()
        {
            string output;
            GSconsoleRunner.Run(out output, "-l");
            // Assert.Equal compares the split array element by element, so the output must hold
            // exactly four '|'-separated fields and no trailing line break on the last one.
            Assert.Equal(new[] { "Trial Version", "Trial Version", "Trial Version", "ooo-ooooo-ooo" }, output.Split('|'));
        }

        /// <summary>
        /// Composite format string: {0} is the profile name, {1} the data file path and {2} an
        /// optional log element placed last inside the root; it holds no literal braces, so
        /// string.Format replaces nothing else.
        /// </summary>
        private const string UnreachableExport =
            "<xmlconfig profil=\"{0}\" direction=\"export\" version=\"1.00080520\"><domains>" +
            "<domain id=\"1\" ldapPath=\"LDAP://localhost:1/DC=corp,DC=example\" username=\"\" password=\"\" selection=\"objects\">" +
            "<node1 text=\"OU=Staff\" checkstate=\"1\" objectGUID=\"7d9b3a4e-0000-4000-8000-000000000001\"/></domain></domains>" +
            "<transfer typ=\"manual\"><datafile name=\"{1}\"/></transfer>{2}</xmlconfig>";

        [Fact]
        public void RunLogsTheUnreachableDomainToFileAndConsole()
        {
            string profile = GSconsoleRunner.WriteProfile("unreachable", string.Format(UnreachableExport, "unreachable",
                Path.Combine(Path.GetTempPath(), "unreachableData.xml"), "<log logevent=\"False\" logfile=\"True\" logfiledetails=\"basic\" logfiledays=\"7\" logreports=\"False\"/>"));
            string output;
            // Exit code 1 marks the failed run; the log file is looked up by the name given in the
            // profil attribute above.
            Assert.Equal(1, GSconsoleRunner.Run(out output, profile));
            string[] logged = File.ReadAllLines(GSconsoleRunner.LogFile("unreachable"));
            Assert.Contains(logged, l => l.Contains(" Error "));
            // the console shows the same lines as the log file
            Assert.All(logged, l => Assert.Contains(l, output));
        }

        [Fact]
        public void TestRunWritesTheLogFileWhateverTheProfileSays()
        {
            string log = string.Format(UnreachableExport, "testrun", Path.Combine(Path.GetTempPath(), "testrunData.xml"),
                "<log logevent=\"False\" logfile=\"False\" logreports=\"False\"/>");
            string profile = GSconsoleRunner.WriteProfile("testrun", log);
            string output;
            GSconsoleRunner.Run(out output, profile);
            // The first run, with logfile="False", must leave no log file; the second adds the
            // "test" argument and must write one although the profile is unchanged.
            Assert.False(File.Exists(GSconsoleRunner.LogFile("testrun")));
            GSconsoleRunner.Run(out output, profile, "test");
            Assert.Contains(File.ReadAllLines(GSconsoleRunner.LogFile("testrun")), l => l.Contains(" Error "));
        }

        [Fact]
        public void ProfileWithoutDataFileLogsErrorFourOnly()
        {
            string profile = GSconsoleRunner.WriteProfile("nodatafile",
                "<xmlconfig profil=\"nodatafile\" direction=\"export\"><transfer typ=\"manual\"/></xmlconfig>");
            string output;
            Assert.Equal(1, GSconsoleRunner.Run(out output, profile));
            // Lines are split on '\n' only, so a trailing '\r' stays on each line, which does not
            // affect Contains.
            string[] errors = output.Split('\n').Where(l => l.Contains(" Error ")).ToArray();
            Assert.Single(errors);
            Assert.Contains("Error 004 No data file path.", errors[0]);
        }
    }
}
