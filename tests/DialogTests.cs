/*
 * Opens each front-end form from the aliased gui assembly, fills its text boxes, clicks a button
 * and checks what reached ConfigFileHandler or which message boxes appeared. Message boxes are
 * closed by a timer that polls for modal forms, so a click that shows one returns instead of
 * blocking, and their captions become the result the tests compare. Passwords go in through
 * ProtectedText already encrypted with machine-scope ProtectedData and are decrypted again to
 * compare. Some tests touch state outside the temp folder: the Profiles folder beside the host, a
 * registry key under LocalMachine, a Maildir under GALSYNC_STATE and the folder behind a UNC path.
 */
extern alias gui;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using gui::GALSync;
using gui::SecureData;
using Microsoft.Win32;
using Xunit;

namespace GALsync.Tests
{
    /// <summary>The front end's dialogs, each through its form (fields set, Ok clicked) and ConfigFileHandler.</summary>
    public class DialogTests
    {
        /// <summary>
        /// Each profile gets its own new folder named by a GUID, so no two tests share or overwrite
        /// a file; the file is written as Unicode and carries the given profile name and direction.
        /// </summary>
        private static ConfigFileHandler NewProfile(string name, string direction)
        {
            string dir = Path.Combine(Path.GetTempPath(), "galsync-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return new ConfigFileHandler(Path.Combine(dir, name + ".xml"), true, Encoding.Unicode, name, direction);
        }

        private static T Get<T>(Form form, string name) where T : Control
        {
            // Find searches child controls recursively; indexing [0] throws if no control has the
            // name, and the cast throws if the control has another type.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>Shows the form, sets text boxes (name, value, ...; a value "pw:x" is the password x) and clicks the button.
        /// Returns the captions of the message boxes it showed, which are closed.</summary>
        private static List<string> Click(Form form, string button, params string[] fields)
        {
            form.Show();
            // fields holds pairs: index i is the control name and i + 1 its value, so an odd count
            // throws on the last pair.
            for (int i = 0; i < fields.Length; i += 2)
            {
                TextBox box = Get<TextBox>(form, fields[i]);
                // A "pw:" value skips the Text property and is set, encrypted by Protect, through
                // ProtectedText; the cast throws if the named box is a plain TextBox.
                if (fields[i + 1].StartsWith("pw:"))
                {
                    ((SecureStringTextBox)box).ProtectedText = Protect(fields[i + 1].Substring(3));
                }
                else
                {
                    box.Text = fields[i + 1];
                }
            }
            // The click runs inside Dismissing, so any message box it opens is closed and its
            // caption recorded.
            return Dismissing(() => Get<Button>(form, button).PerformClick());
        }

        /// <summary>Runs the action, closing the message boxes it shows; returns their captions.</summary>
        private static List<string> Dismissing(Action action)
        {
            var captions = new List<string>();
            // A Windows Forms timer ticks through the UI thread's message loop; a modal message
            // box runs its own loop, which keeps dispatching the ticks, so the handler can close
            // the box while PerformClick is still blocked inside it, checking every 100 ms.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // ToArray takes a snapshot because closing a form changes OpenForms; only modal
                // forms are taken, so the form under test, opened modeless by Show, stays open.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    // A box without a caption is recorded as "", which is why one test filters
                    // empty captions out.
                    captions.Add(f.Text);
                    f.Close();
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return captions;
        }

        /// <summary>A key as the window system hands it to the control: key down, its character (if any), key up.</summary>
        private static void Key(Control control, Keys key, char character = '\0')
        {
            // WndProc is protected on Control, so it is reached by reflection; calling it directly
            // bypasses the message queue yet runs the control's own key handling.
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            // 0x102 is the message that carries the character; for a key without one, such as
            // Home, only the down and up messages are sent, '\0' being the marker for no
            // character.
            foreach (int message in character == '\0' ? new[] { 0x100, 0x101 } : new[] { 0x100, 0x102, 0x101 })
            {
                // The message parameter is the character for 0x102 and the key code otherwise;
                // reading control.Handle creates the window handle if the control has none yet.
                wndProc.Invoke(control, new object[] { Message.Create(control.Handle, message, (IntPtr)(message == 0x102 ? character : (int)key), IntPtr.Zero) });
            }
            // DoEvents handles whatever the key handling posted before the test reads the box.
            Application.DoEvents();
        }

        private static string Protect(string text)
        {
            // Machine scope and no extra entropy; Unprotect below uses the same settings and
            // throws if a stored value was encrypted any other way.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.LocalMachine));
        }

        private static string Unprotect(string text)
        {
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.LocalMachine));
        }

        [Fact]
        public void NewAndCopiedProfileLandInProfiles()
        {
            // the test host's folder here
            string profiles = Path.Combine(Application.StartupPath, "Profiles");
            // made records whether this test created Profiles, so the folder is deleted at the end
            // only then and an existing one is left in place.
            bool made = !Directory.Exists(profiles);
            Directory.CreateDirectory(profiles);
            string created = Path.Combine(profiles, "Dialogtestnew.xml"), copied = Path.Combine(profiles, "Dialogtestcopy.xml");
            // Leftovers of an earlier failed run are cleared first; File.Delete does nothing when
            // the file is absent.
            File.Delete(created);
            File.Delete(copied);
            var form = new FrmProfile(true);
            // Ok with an empty name shows one box captioned "No name"; the expected paths show
            // that "Dialog test new" is saved as Dialogtestnew.xml, without its spaces.
            Assert.Equal(new[] { "No name" }, Click(form, "btnOk"));
            Get<RadioButton>(form, "rbImport").Checked = true;
            Click(form, "btnOk", "txtProfileName", "Dialog test new");
            var profile = new ConfigFileHandler();
            // loadConfig returns the direction, import here because rbImport was checked before
            // Ok.
            Assert.Equal("import", profile.loadConfig(created));
            Assert.Equal("Dialog test new", profile.getProfileName());

            var copy = new FrmProfile(false);
            // The copy form starts from the loaded profile, so the copied file keeps the direction
            // import while taking the new name.
            copy.setConfigFile(profile);
            Click(copy, "btnOk", "txtProfileName", "Dialog test copy");
            var copiedProfile = new ConfigFileHandler();
            Assert.Equal("import", copiedProfile.loadConfig(copied));
            Assert.Equal("Dialog test copy", copiedProfile.getProfileName());
            File.Delete(created);
            File.Delete(copied);
            if (made)
            {
                Directory.Delete(profiles);
            }
        }

        [Fact]
        public void ExportDomainIsAddedAndEdited()
        {
            ConfigFileHandler profile = NewProfile("domains", "export");
            var add = new FrmLdap(profile);
            // A path of only spaces is refused with "No path", so a blank path counts as missing.
            Assert.Equal(new[] { "No path" }, Click(add, "btnOk", "txtLdapPath", "   "));
            Get<RadioButton>(add, "rbGroupmembership").Checked = true;
            Click(add, "btnOk", "txtLdapPath", "ldap://DC=corp,DC=example", "txtLdapUser", "admin", "txtLdapPassword", "pw:secret");
            Assert.Same(profile, add.getConfigFile());
            LdapDomain domain = profile.allDomains().Single();
            Assert.Equal("LDAP://DC=corp,DC=example", domain.Path);
            Assert.Equal("secret", Unprotect(domain.Password));
            Assert.Equal("groupmembership", profile.getDomain(domain.Id).Selection);

            // The edit form opens on the stored domain; only user and selection are changed, and
            // the password field is left untouched, so the stored password must survive the edit.
            var edit = new FrmLdap(profile, profile.getDomain(domain.Id));
            Get<RadioButton>(edit, "rbObjects").Checked = true;
            Click(edit, "btnOk", "txtLdapUser", "operator");
            domain = profile.getDomain(profile.allDomains().Single().Id);
            Assert.Equal("operator", domain.User);
            Assert.Equal("objects", domain.Selection);
            Assert.Equal("secret", Unprotect(domain.Password));
        }

        [Fact]
        public void PasswordBoxStoresWhatItShows()
        {
            // Home, then Backspace: the caret stays at the end, the box and the secret lose the same character
            ConfigFileHandler profile = NewProfile("password", "export");
            var add = new FrmLdap(profile);
            add.Show();
            var box = Get<SecureStringTextBox>(add, "txtLdapPassword");
            foreach (char c in "secret")
            {
                // Keys values for letters equal the upper-case character codes, so 's' is sent as
                // key S with the character 's'.
                Key(box, (Keys)char.ToUpper(c), c);
            }
            Key(box, Keys.Home);
            Key(box, Keys.Back, '\b');
            Assert.Equal("*****", box.Text);
            Click(add, "btnOk", "txtLdapPath", "LDAP://DC=corp,DC=example");
            Assert.Equal("secre", Unprotect(profile.allDomains().Single().Password));
        }

        [Fact]
        public void ImportPropertyRuleIsStored()
        {
            ConfigFileHandler profile = NewProfile("rules", "import");
            profile.addDomain(new LdapDomain { Path = "LDAP://DC=target,DC=example" });
            var list = new ListView();
            // One row with the property name displayName in its second column and the other five
            // columns empty.
            list.Items.Add(new ListViewItem(new[] { "", "displayName", "", "", "", "" }));
            var form = new FrmProperty(list.Items[0]);
            Click(form, "btnOk", "txtPrefix", "EXT ", "txtSuffix", " (corp)", "txtFind", "Corp", "txtReplace", "Partner");
            // The row the form returns replaces the original before setPropertiesImport stores
            // every row; each stored row reads back as five fields, name, prefix, suffix, find and
            // replace.
            list.Items[0] = form.getProperty();
            profile.setPropertiesImport(list.Items);
            Assert.Equal(new[] { "displayName", "EXT ", " (corp)", "Corp", "Partner" }, profile.getPropertiesImport().Single());
        }

        [Fact]
        public void SmtpSettingsAreStoredAndTheTestMailArrives()
        {
            ConfigFileHandler profile = NewProfile("smtp", "export");
            // The form starts from the profile's node at /xmlconfig/transfer/smtp, and the same
            // path reads the values back after setTransferSmtp.
            var form = new FrmSMTPConfig(profile.getSmtpConfiguration("/xmlconfig/transfer/smtp"));
            Click(form, "btnOk", "txtSmtpHost", "127.0.0.1", "txtFrom", "gal@corp.example", "txtTo", "gal@partner.example", "txtSubject", "Data sync");
            profile.setTransferSmtp(form.getSMTP());
            SMTPMail smtp = profile.getSmtpConfiguration("/xmlconfig/transfer/smtp");
            Assert.Equal(new[] { "127.0.0.1", "gal@corp.example", "gal@partner.example", "Data sync" }, new[] { smtp.SMTPHost, smtp.From, smtp.To, smtp.Subject });

            // Cancel hands back the input (null on the key mail's first pass)
            var cancelled = new FrmSMTPConfig(null);
            Click(cancelled, "btnCancel");
            // After Cancel, getSMTP returns the input the form was given, null here, and getOK is
            // false.
            Assert.Null(cancelled.getSMTP());
            Assert.False(cancelled.getOK());

            // A GUID in the subject makes this mail findable among the files left by earlier runs.
            string subject = "Dialog test " + Guid.NewGuid().ToString("N");
            // Boxes with empty captions are allowed on success; any box with a caption fails the
            // test.
            Assert.Empty(Click(new FrmSMTPConfig(smtp), "btnTest", "txtSubject", subject).Where(c => c != ""));
            // The delivered mail is a file in Maildir/new under GALSYNC_STATE, or under
            // /tmp/galsync when that variable is unset.
            string maildir = Path.Combine(Environment.GetEnvironmentVariable("GALSYNC_STATE") ?? "/tmp/galsync", "Maildir", "new");
            Assert.Contains(Directory.GetFiles(maildir), f => File.ReadAllText(f).Contains(subject));
            // a sender the server refuses (its error has no inner exception): the server's answer is shown
            Assert.Equal(new[] { "Error" }, Click(new FrmSMTPConfig(smtp), "btnTest", "txtFrom", "j\u00f6rg@corp.example"));
        }

        [Fact]
        public void MailboxSettingsAreStored()
        {
            ConfigFileHandler profile = NewProfile("mailbox", "import");
            // The form starts from what getMailbox returns, and setMailbox stores what the form
            // returns.
            var form = new FrmMailbox(profile.getMailbox());
            Click(form, "btnOk", "txtExchangeServer", "http://127.0.0.1/exchange", "txtLogonName", "galsync", "txtDomain", "TARGET",
                "txtUser", "svc", "txtPassword", "pw:secret");
            profile.setMailbox(form.getMailbox());
            MailboxSettings mailbox = profile.getMailbox();
            Assert.Equal(new[] { "http://127.0.0.1/exchange", "galsync", "TARGET", "svc" }, new[] { mailbox.ExchangeServer, mailbox.LogonName, mailbox.Domain, mailbox.Username });
            Assert.Equal("secret", Unprotect(mailbox.Password));
            // Test reads the mailbox (the Maildir of the SMTP stand-in) through ConfigFileHandler.testMailbox
            Assert.Equal(new[] { "Test" }, Click(new FrmMailbox(mailbox), "btnTest"));
            // a server name that is no URL: the lookup's error is shown, the mailbox is not read
            Assert.Equal(new[] { "Error to find the mailbox." }, Click(new FrmMailbox(mailbox), "btnTest", "txtExchangeServer", "exchange01"));
        }

        [Fact]
        public void FtpSettingsAreStoredAndTheTestPasses()
        {
            ConfigFileHandler profile = NewProfile("ftp", "export");
            // ftpfilename is set before the form is built and is not typed in it; the last assert
            // checks that Ok kept it.
            profile.setFTP(new FtpTransfer { ftpfilename = "corpData.xml" });
            var form = new FrmFTPTransfer(profile);
            // Test runs on the host, user and password typed here; Ok afterwards stores those same
            // values, since the text boxes keep them.
            List<string> captions = Click(form, "btnTest", "txtFtpHost", "ftp://127.0.0.1/dialogtest.xml", "txtFtpUser", "galsync", "txtFtpPassword", "pw:galsync");
            Assert.Equal(new[] { "Test" }, captions);
            Click(form, "btnOk");
            FtpTransfer ftp = profile.getFTP();
            Assert.Equal(new[] { "ftp://127.0.0.1/dialogtest.xml", "galsync" }, new[] { ftp.ftphost, ftp.ftpuser });
            Assert.Equal("galsync", Unprotect(ftp.ftppassword));
            Assert.Equal("corpData.xml", ftp.ftpfilename);
        }

        [Fact]
        public void FileShareTestPassesWithAUncPathAndRefusesAnyOther()
        {
            // \\server\share is the folder /server/share (MONO_IOMAP=all); each copy, up and back, reports itself, then the outcome
            var form = new FrmShareTransfer(NewProfile("share", "export"));
            Assert.Equal(new[] { "", "", "Test" }, Click(form, "btnTest", "txtSharePath", @"\\server\share\dialogtest.txt", "txtShareDomain", "CORP",
                "txtShareUser", "svc", "txtSharePassword", "pw:secret"));
            // A passing test leaves no file behind in the share folder.
            Assert.False(File.Exists("/server/share/dialogtest.txt"));
            // A share that does not exist shows the transfer error first and then the failure
            // caption.
            Assert.Equal(new[] { "Error to transfer file", "Error" }, Click(form, "btnTest", "txtSharePath", @"\\server\missing\dialogtest.txt"));
            // A path that is not a UNC path is refused before any copy, so only "Error" appears.
            Assert.Equal(new[] { "Error" }, Click(form, "btnTest", "txtSharePath", "/server/share/dialogtest.txt"));
        }

        [Fact]
        public void ScheduleIsStoredAndTheProfileRegistered()
        {
            ConfigFileHandler profile = NewProfile("schedule", "export");
            // The form gets the console path and the profile file; the registry value is both
            // quoted and joined by a space, stored under the profile name followed by its
            // direction.
            var form = new FrmScheduleService(profile, "/opt/GSconsole.exe", profile.getFileName());
            // Unchecking chkNoService turns scheduling on.
            Get<CheckBox>(form, "chkNoService").Checked = false;
            Get<RadioButton>(form, "rbWeekly").Checked = true;
            Get<CheckBox>(form, "chkFriday").Checked = true;
            Get<NumericUpDown>(form, "numHour").Value = 3;
            Get<NumericUpDown>(form, "numMinutes").Value = 30;
            Click(form, "btnOk");
            // Ok changes the handler in memory; saveConfig writes it to disk so a fresh handler
            // can load it back.
            form.getConfigFile().saveConfig();
            var stored = new ConfigFileHandler();
            stored.loadConfig(profile.getFileName());
            Assert.False(stored.getNoService());
            Assert.True(stored.getWeekly() && stored.getFriday() && !stored.getMonday());
            // Hour and minutes come back without leading zeros, so 3 and 30 give "3:30".
            Assert.Equal("3:30", stored.getHour() + ":" + stored.getMinutes());
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\LannoTia\GALsync\Profiles"))
            {
                Assert.Equal("\"/opt/GSconsole.exe\" \"" + profile.getFileName() + "\"", key.GetValue("scheduleexport"));
            }
            // The value is removed so later runs start without it; CreateSubKey opens the key
            // writable, which OpenSubKey above does not.
            Registry.LocalMachine.CreateSubKey(@"Software\LannoTia\GALsync\Profiles").DeleteValue("scheduleexport");
        }

        [Fact]
        public void ChosenProfileShowsAndKeepsItsLogSettings()
        {
            ConfigFileHandler profile = NewProfile("logs", "export");
            profile.setLogEvent(true);
            profile.setLogEventDetails("high");
            profile.setLogFile(true);
            profile.setLogFileDetails("expert");
            profile.setLogFileDays("30");
            profile.setLogReports(true);
            profile.setLogReportsDetails("summery");
            FrmGALsync main = null;
            // the test host's folder holds no GSconsole.exe: the front end reports that
            Dismissing(() => main = new FrmGALsync());
            // The private field configxmlsetup is replaced by reflection and the private
            // loadProfiles is invoked, so the main form shows this profile without it being picked
            // from a list.
            typeof(FrmGALsync).GetField("configxmlsetup", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, profile);
            typeof(FrmGALsync).GetMethod("loadProfiles", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
            Assert.True(Get<RadioButton>(main, "rbLogEventHigh").Checked && Get<RadioButton>(main, "rbLogFileExpert").Checked && Get<RadioButton>(main, "rbLogReportsSummery").Checked);
            Assert.Equal(30, Get<NumericUpDown>(main, "numericLogFile").Value);
            // The handler still returns the values set above, spelling "summery" included, so
            // loading the profile into the form left its log settings unchanged.
            Assert.Equal("high expert 30 summery", string.Join(" ", profile.getLogEventDetails(), profile.getLogFileDetails(), profile.getLogFileDays(), profile.getLogReportsDetails()));
        }
    }
}
