/*
 * Checks the main window's log viewer. The test writes two dated log files for a profile and puts
 * a shell script named notepad.exe first on PATH. It then opens the viewer, picks the profile, and
 * checks the listed dates and file names. Opening one file must make the script copy that file's
 * text to a known path. PATH and the log files are restored afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GALsync.Tests
{
    /// <summary>The main window's log viewer (issue 6), through FrmGALsync on the test's display.</summary>
    [Collection("GUI")]
    public class TransferGuiTests
    {
        [Fact]
        public void LogViewerListsTheProfilesLogFilesByDateAndOpensTheChosenOne()
        {
            string[] logs = { "logviewer20240102.log", "logviewer20240315.log" };
            Directory.CreateDirectory(GSconsoleRunner.LogFolder);
            // Leftover logviewer files from earlier runs are removed, so the list holds exactly
            // the two files written below.
            foreach (string old in Directory.GetFiles(GSconsoleRunner.LogFolder, "logviewer*"))
            {
                File.Delete(old);
            }
            foreach (string log in logs)
            {
                // Each file holds its own name, so the copied text shows which file was opened.
                File.WriteAllText(Path.Combine(GSconsoleRunner.LogFolder, log), "log " + log);
            }
            string path = Environment.GetEnvironmentVariable("PATH");
            using (var g = new GuiTests.Gui("logviewer:export"))
            {
                // notepad.exe: a double on PATH that writes down the file it is given to show
                string opened = Path.Combine(g.Dir, "opened");
                // The script turns backslashes in its argument into slashes, copies the file to
                // opened.new and then renames it, so the polling below never reads a half-written
                // file.
                File.WriteAllText(Path.Combine(g.Dir, "notepad.exe"), "#!/bin/sh\ncat \"$(printf %s \"$1\" | tr '\\\\' /)\" >" + opened + ".new && mv " + opened + ".new " + opened + "\n");
                Process.Start("chmod", "+x " + Path.Combine(g.Dir, "notepad.exe")).WaitForExit();
                // Prepended with the Unix separator, so this script is found before any other
                // notepad.exe.
                Environment.SetEnvironmentVariable("PATH", g.Dir + ":" + path);
                try
                {
                    g.Get<Button>("btnMenuLog").PerformClick();
                    g.Choose("listViewLogProfile", "logviewer");
                    // The date is read from the name: logviewer20240315.log shows as 15.03.2024.
                    // Sorting the actual rows makes the check independent of display order.
                    Assert.Equal(new[] { "02.01.2024 logviewer20240102.log", "15.03.2024 logviewer20240315.log" },
                        g.Get<ListView>("listViewLogFiles").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + " " + i.SubItems[2].Text).OrderBy(s => s));

                    g.Choose("listViewLogFiles", "logviewer20240315.log", 2);
                    // Polls for up to 100 × 100 ms, about ten seconds, while the script runs.
                    for (int i = 0; i < 100 && !File.Exists(opened); i++)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    Assert.Equal("log logviewer20240315.log", File.ReadAllText(opened));
                    Assert.Empty(g.Boxes);
                }
                finally
                {
                    // Runs even when an assertion fails, so later tests do not find the script on
                    // PATH or these log files in the folder.
                    Environment.SetEnvironmentVariable("PATH", path);
                    foreach (string log in logs)
                    {
                        File.Delete(Path.Combine(GSconsoleRunner.LogFolder, log));
                    }
                }
            }
        }
    }
}
