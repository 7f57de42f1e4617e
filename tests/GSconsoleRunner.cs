using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// the tests share the directory, the mailbox and the log folder
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALsync.Tests
{
    /// <summary>Runs bin/GSconsole.exe under Mono as the front end and the README do.</summary>
    public static class GSconsoleRunner
    {
        /// <summary>
        /// Root is the nearest folder at or above the test binaries that holds
        /// Directory.Build.props; bin and tests/data are taken relative to it.
        /// </summary>
        public static readonly string Root = FindRoot();
        public static readonly string Bin = Path.Combine(Root, "bin");
        public static readonly string Data = Path.Combine(Root, "tests", "data");
        // FolderUtils.GetSystemDirectoryName() is "" on Mono: "\LogFiles\GALsync" maps to /LogFiles/GALsync
        public static readonly string LogFolder = "/LogFiles/GALsync";

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // The test binaries must sit below a folder holding Directory.Build.props, or the
            // climb runs past the filesystem root.
            while (!File.Exists(Path.Combine(dir, "Directory.Build.props")))
            {
                // BaseDirectory ends in a slash, and GetDirectoryName of "/a/b/" is "/a/b", so
                // without the trim the first pass would not climb.
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }

        /// <summary>Runs GSconsole.exe with the arguments; returns the exit code, stdout and stderr.</summary>
        public static int Run(out string output, params string[] args)
        {
            // The path is quoted so a Root with spaces stays one argument to mono.
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "GSconsole.exe") + "\"");
            foreach (string a in args)
            {
                psi.Arguments += " \"" + a + "\"";
            }
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.WorkingDirectory = Bin;
            // Lets Mono resolve the Windows-style paths the program builds, such as the
            // backslashed log folder.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                // Stderr is drained in the background while stdout is read, so a child that fills
                // either pipe cannot block the other. Stderr is appended after stdout, not
                // interleaved.
                var err = p.StandardError.ReadToEndAsync();
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                output += err.Result;
                return p.ExitCode;
            }
        }

        /// <summary>Writes a profile into a fresh folder; its file name (less .xml) is the log prefix.</summary>
        public static string WriteProfile(string name, string xml)
        {
            // A new GUID folder per call keeps profiles of different tests apart.
            string dir = Path.Combine(Path.GetTempPath(), "galsync-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, name + ".xml");
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + xml);
            // Any log whose name starts with the profile name is deleted, so today's log holds
            // only this test's run. A prefix match also removes the logs of longer names, such as
            // "corp" removing "corp-export".
            foreach (string old in Directory.Exists(LogFolder) ? Directory.GetFiles(LogFolder, name + "*") : new string[0])
            {
                File.Delete(old);
            }
            return file;
        }

        /// <summary>Today's log file of a profile.</summary>
        public static string LogFile(string name)
        {
            // Uses the local date, so a run that crosses midnight writes a file other than the one
            // checked.
            return Path.Combine(LogFolder, name + DateTime.Now.ToString("yyyyMMdd") + ".log");
        }
    }
}
