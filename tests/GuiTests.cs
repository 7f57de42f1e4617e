/*
 * Drives the GALsync main window in-process and checks what its jobs leave in profile files, key
 * files, the mailbox and the directory; one test instead starts GALsync.exe under mono and reads
 * the display's window names through xwininfo. The nested Gui fixture writes profiles with
 * ConfigFileHandler, builds FrmGALsync, points its private path fields at a temporary folder and
 * at bin/ by reflection, and runs a WinForms timer that answers every modal form. A modal form
 * goes first to the test's Reply callback, then, if it is a file dialog and PickFile is set, it
 * gets that path; otherwise its caption is recorded in Boxes and it is closed. Each action is
 * followed by Application.DoEvents so handlers run before the asserts.
 */
extern alias gui;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using gui::GALSync;
using gui::SecureData;
using Xunit;

namespace GALsync.Tests
{
    /// <summary>Runs alone, after the parallel tests: message boxes are closed through the process-wide Application.OpenForms.</summary>
    [CollectionDefinition("GUI", DisableParallelization = true)]
    public class GuiCollection { }

    /// <summary>The main window's jobs (issue 4), through FrmGALsync and its ConfigFileHandler, on the test's display.</summary>
    [Collection("GUI")]
    public class GuiTests
    {
        /// <summary>The main window on a fresh folder holding Profiles, Keys, Export and Import; GSconsole is bin/'s.
        /// Under the test host Application.StartupPath is the host's folder, so the window's paths are pointed here.</summary>
        internal sealed class Gui : IDisposable
        {
            /// <summary>
            /// A fresh folder per fixture, named by a Guid in "N" form (32 hex digits, no hyphens),
            /// so profiles, keys and data files never mix between tests; Dispose deletes it with
            /// everything in it.
            /// </summary>
            public readonly string Dir = Path.Combine(Path.GetTempPath(), "galsync-gui", Guid.NewGuid().ToString("N"));
            public readonly FrmGALsync Form;
            /// <summary>Captions of the message boxes shown since the window opened (each is closed, which answers No).</summary>
            public readonly List<string> Boxes = new List<string>();
            /// <summary>What the next file dialog returns.</summary>
            public string PickFile;
            /// <summary>Answers a dialog in the test's own way (true), or leaves it to PickFile or to be closed.</summary>
            public Func<Form, bool> Reply;
            /// <summary>
            /// A System.Windows.Forms timer ticks on the UI thread, and a modal dialog's own
            /// message loop delivers its ticks, so Answer runs while a PerformClick is still
            /// blocked inside ShowDialog.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 100 };

            /// <param name="profiles">"name:direction" of each profile to create</param>
            public Gui(params string[] profiles)
            {
                // Only Profiles is created here; the four path fields set below name Keys, Export
                // and Import as well.
                Directory.CreateDirectory(Path.Combine(Dir, "Profiles"));
                foreach (string p in profiles)
                {
                    // Each spec is split on ':'; "corp-import:import" gives nd[0] "corp-import"
                    // and nd[1] "import", and a spec with no colon would throw at nd[1].
                    string[] nd = p.Split(':');
                    // The profile file is named after the profile, so Profile(name) finds it again
                    // and the window lists it by that name.
                    new ConfigFileHandler(Profile(nd[0]), true, Encoding.Unicode, nd[0], nd[1]).saveConfig();
                }
                // The timer is started before the window is built, so any box the constructor
                // shows is answered instead of hanging the test.
                timer.Tick += (s, e) => Answer();
                timer.Start();
                Form = new FrmGALsync();
                // Captions of boxes closed while the window was being built are dropped, so each
                // test sees only the boxes its own steps raise.
                Boxes.Clear();
                // the window's own GSconsole path, with bin/ for the host's folder
                Set("strGSconsolePath", ((string)Field("strGSconsolePath").GetValue(Form)).Replace(Application.StartupPath, GSconsoleRunner.Bin));
                // The fields are overwritten after construction, so the test folder replaces
                // whatever the constructor took from the host's StartupPath; Export and Import are
                // then the folders where data file names are expected.
                foreach (string folder in new[] { "Profiles", "Keys", "Export", "Import" })
                {
                    Set("strInitial" + folder, Path.Combine(Dir, folder));
                }
                // Show followed by DoEvents lets the window's load handlers run before the first
                // Get or Click.
                Form.Show();
                Application.DoEvents();
            }

            /// <summary>
            /// The path under which the constructor saved the profile; tests load and save through
            /// ConfigFileHandler at this same path.
            /// </summary>
            public string Profile(string name)
            {
                return Path.Combine(Dir, "Profiles", name + ".xml");
            }

            /// <summary>
            /// The profile is read from disk on every call, so asserts see what the last Save
            /// wrote, not a cached copy.
            /// </summary>
            public string Xml(string name)
            {
                return File.ReadAllText(Profile(name));
            }

            /// <summary>
            /// Reflection on private instance fields; a renamed field gives null here and Set then
            /// throws, which fails the test at once.
            /// </summary>
            private static FieldInfo Field(string field)
            {
                return typeof(FrmGALsync).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
            }

            private void Set(string field, object value)
            {
                Field(field).SetValue(Form, value);
            }

            /// <summary>
            /// Find searches all nested controls; Single throws when no control or more than one
            /// has the name.
            /// </summary>
            public T Get<T>(string name) where T : Control
            {
                return (T)Form.Controls.Find(name, true).Single();
            }

            /// <summary>
            /// PerformClick raises Click only when the button can be selected, so the assert turns
            /// a hidden or disabled button into a failure instead of a silent no-op.
            /// </summary>
            public void Click(string button)
            {
                Button b = Get<Button>(button);
                Assert.True(b.Visible && b.Enabled, button + " can be clicked");
                b.PerformClick();
                Application.DoEvents();
            }

            /// <summary>Ticks the profile (or domain) named in column 1 (0) of a list view, as a click on its box does.</summary>
            public void Choose(string listView, string text, int column = 1)
            {
                // The item is found by exact text in the given sub-item column and Single demands
                // exactly one match; setting Checked raises the list view's check events as a
                // click on the box would.
                Get<ListView>(listView).Items.Cast<ListViewItem>().Single(i => i.SubItems[column].Text == text).Checked = true;
                Application.DoEvents();
            }

            public static IEnumerable<Control> All(Control c)
            {
                // Depth-first, parent before its children, over every nested control, so dialogs
                // built from panels can be searched for their buttons and combos.
                return c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
            }

            /// <summary>
            /// Called on each timer tick; handles only modal forms, so the main window itself is
            /// never closed here.
            /// </summary>
            private void Answer()
            {
                // ToArray takes a snapshot because closing a form removes it from OpenForms while
                // the loop runs.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    // A plain ComboBox with the DropDown style is taken as the file-name box of a
                    // file dialog; the exact type check skips subclasses of ComboBox.
                    ComboBox name = All(f).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                    // Reply comes first; when it returns true the form is left to it, and when it
                    // returns false the form falls through to PickFile or to being closed.
                    if (Reply != null && Reply(f))
                    {
                    }
                    else if (name != null && PickFile != null)
                    {
                        // PickFile is cleared after one use, so a second file dialog in the same
                        // step is closed and recorded instead of reusing the path.
                        name.Text = PickFile;
                        PickFile = null;
                        // The dialog's accept button is found by its text with '&' mnemonics
                        // removed, so both a save and an open dialog are answered.
                        All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open").PerformClick();
                    }
                    else
                    {
                        // The caption is recorded before Close, because the form's text is what
                        // the tests compare against.
                        Boxes.Add(f.Text);
                        f.Close();
                    }
                }
            }

            /// <summary>
            /// The timer is stopped first so no tick runs against a disposed window; the folder is
            /// deleted after the window has let go of its files.
            /// </summary>
            public void Dispose()
            {
                timer.Dispose();
                Form.Dispose();
                Directory.Delete(Dir, true);
            }
        }

        /// <summary>
        /// Walks the tree one level per path element by exact node text; Node(nodes,
        /// "DC=corp,DC=example", "OU=Staff") finds the root node and then its "OU=Staff" child, and
        /// a missing or duplicated name throws.
        /// </summary>
        private static TreeNode Node(TreeNodeCollection nodes, params string[] path)
        {
            TreeNode node = nodes.Cast<TreeNode>().Single(n => n.Text == path[0]);
            return path.Length == 1 ? node : Node(node.Nodes, path.Skip(1).ToArray());
        }

        /// <summary>A click on the node's state image (the mark left of its icon).</summary>
        private static void ClickMark(TreeView tree, TreeNode node)
        {
            // The node must be scrolled into view so that its Bounds and HitTest refer to the rows
            // on screen.
            node.EnsureVisible();
            // y is the middle of the row; with Top 40 and Height 16 it is 48.
            int y = node.Bounds.Top + node.Bounds.Height / 2;
            // Scans pixels from the left edge to where the label starts and takes the first one
            // HitTest places on the state image; First throws if the node shows none.
            int x = Enumerable.Range(0, node.Bounds.Left).First(i => tree.HitTest(i, y).Location == TreeViewHitTestLocations.StateImage);
            // OnNodeMouseClick is protected, so it is invoked by reflection with made-up event
            // data at the found point, as a real click on the mark would be delivered.
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, x, y) });
            Application.DoEvents();
        }

        /// <summary>
        /// The window's title and version text are read from the X server, so this test needs a
        /// display and the xwininfo tool.
        /// </summary>
        [Fact]
        public void StartShowsTheVersionWithoutErrorBox()
        {
            string version;
            GSconsoleRunner.Run(out version, "-v");
            string header = "\"" + version.Substring(0, version.Trim().LastIndexOf('.')) + "\"";
            var psi = new ProcessStartInfo("mono", "GALsync.exe") { WorkingDirectory = GSconsoleRunner.Bin, UseShellExecute = false };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            string windows = "";
            using (Process gsync = Process.Start(psi))
            {
                // Polls every 500 ms for at most 120 rounds, about one minute, stopping early once
                // the version header is on the display.
                try
                {
                    // the window names on the display: the title, the labels shown, any message box
                    for (int i = 0; i < 120 && !windows.Contains(header); i++)
                    {
                        System.Threading.Thread.Sleep(500);
                        using (Process x = Process.Start(new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true }))
                        {
                            windows = x.StandardOutput.ReadToEnd();
                        }
                    }
                }
                finally
                {
                    // Kill in finally, so the window never outlives the test, even when polling
                    // throws.
                    gsync.Kill();
                }
            }
            // The title must be present and no window may be named "Error", so a box raised at
            // start fails the test.
            Assert.Contains("\"GALsync\"", windows);
            Assert.Contains(header, windows);
            Assert.DoesNotContain("\"Error\"", windows);
        }

        /// <summary>
        /// Three profiles are created; only the two import profiles get a stored domain.
        /// </summary>
        [Fact]
        public void ProfilesAreListedAndChoosingOneLoadsItsPages()
        {
            using (var g = new Gui("corp-export:export", "corp-import:import", "partner-import:import"))
            {
                foreach (string name in new[] { "corp", "partner" })
                {
                    var profile = new ConfigFileHandler();
                    profile.loadConfig(g.Profile(name + "-import"));
                    // The password is stored as Base64 of DPAPI data protected for the local
                    // machine, the form the window reads back into its password box.
                    profile.addDomain(new LdapDomain { Path = "LDAP://DC=" + name + ",DC=example", User = name + "-admin", Password = Convert.ToBase64String(
                        ProtectedData.Protect(Encoding.UTF8.GetBytes(name + "-secret"), null, DataProtectionScope.LocalMachine)) });
                    profile.saveConfig();
                }
                foreach (string list in new[] { "listViewSetupProfile", "listViewTestProfile", "listViewRunProfile", "listViewLogProfile" })
                {
                    // All four pages list the same three profiles; the names are sorted before
                    // comparing, so list order does not matter.
                    Assert.Equal(new[] { "corp-export", "corp-import", "partner-import" }, g.Get<ListView>(list).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).OrderBy(s => s));
                }
                // The domain page is disabled until a profile is chosen.
                Assert.False(g.Get<Button>("btnSetupControlAD").Enabled);
                g.Choose("listViewSetupProfile", "corp-import");
                Assert.Equal("corp-import | import", g.Get<Label>("lblSetupSelectedProfile").Text);
                // The data file name is built from the Import folder and the profile name plus
                // "Data.xml".
                Assert.Equal(Path.Combine(g.Dir, "Import", "corp-importData.xml"), g.Get<TextBox>("txtSetupObjectFileName").Text);
                Assert.True(g.Get<RadioButton>("rbSetupSecurityNoCrypt").Checked);
                Assert.True(g.Get<RadioButton>("rbSetupTransferManual").Checked);
                g.Click("btnSetupControlAD");
                Assert.Equal("tabPageSetupActiveDirectoryImport", g.Get<TabControl>("tabControlSetup").SelectedTab.Name);

                // the next import profile shows its own stored domain, whatever the fields held
                g.Get<Button>("btnSetupControlProfile").PerformClick();
                g.Choose("listViewSetupProfile", "partner-import");
                // The fields were filled from corp-import just before; this checks they now show
                // partner-import's domain instead.
                Assert.Equal("LDAP://DC=partner,DC=example partner-admin", g.Get<TextBox>("txtSetupADImportLdapPath").Text + " " + g.Get<TextBox>("txtSetupADImportLdapUser").Text);
                Assert.Equal("partner-secret", Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(
                    g.Get<SecureStringTextBox>("txtSetupADImportLdapPassword").ProtectedText), null, DataProtectionScope.LocalMachine)));
                Assert.Empty(g.Boxes);

                // a password this machine cannot decrypt (the profile comes from another machine): the user is told
                var copied = new ConfigFileHandler();
                // The profile is edited on disk behind the window, replacing the password with
                // bytes this machine cannot decrypt.
                copied.loadConfig(g.Profile("partner-import"));
                LdapDomain domain = copied.getDomain(1);
                domain.Password = Convert.ToBase64String(new byte[64]);
                copied.editDomain(domain);
                copied.saveConfig();
                // Choosing another profile and then partner-import again makes the window reload
                // the edited file and raise the error box.
                g.Choose("listViewSetupProfile", "corp-import");
                g.Choose("listViewSetupProfile", "partner-import");
                Assert.Equal(new[] { "Error to load the domain" }, g.Boxes);

                // a profile folder that cannot be read: the user is told
                g.Boxes.Clear();
                // A file now stands where the Profiles folder was, so listing profiles fails.
                Directory.Delete(Path.Combine(g.Dir, "Profiles"), true);
                File.WriteAllText(Path.Combine(g.Dir, "Profiles"), "");
                g.Click("btnSetupProfileNew");
                // Clicking New records its own "New profile" box first, then the load error.
                Assert.Equal(new[] { "New profile", "Error to load the profiles" }, g.Boxes);
            }
        }

        [Fact]
        public void SecurityKeysAreStoredInTheProfile()
        {
            using (var g = new Gui("corp-export:export", "corp-import:import"))
            {
                string keys = Path.Combine(g.Dir, "Keys");
                // export: symmetric key generated
                g.Choose("listViewSetupProfile", "corp-export");
                // Only the symmetric choice is made for export, and opening an asymmetric key is
                // disabled there.
                g.Click("btnSetupControlSecurity");
                g.Get<RadioButton>("rbSetupSecurityKeysSym").Checked = true;
                Assert.False(g.Get<Button>("btnSetupSecurityKeyAsymOpen").Enabled);
                // a key file that cannot be written: the user is told, the profile keeps no key
                g.PickFile = Path.Combine(keys, "missing", "sym.xml");
                g.Click("btnSetupSecurityKeySymGenerate");
                // Both the error box, captioned with the product name, and the "Send key." offer
                // appear; closing the offer declines it.
                Assert.Equal(new[] { Application.ProductName, "Send key." }, g.Boxes);
                g.Click("btnSave");
                // After the failure the profile must not record symmetric encryption.
                Assert.DoesNotContain("crypt=\"symmetric\"", g.Xml("corp-export"));
                g.Boxes.Clear();
                g.PickFile = Path.Combine(keys, "sym.xml");
                g.Click("btnSetupSecurityKeySymGenerate");
                Assert.Equal(new[] { "Send key." }, g.Boxes);
                g.Click("btnSave");
                Assert.Contains("<RijndaelManagedKey", File.ReadAllText(Path.Combine(keys, "sym.xml")));
                Assert.Contains("crypt=\"symmetric\">", g.Xml("corp-export"));

                // import: the same key opened, then an asymmetric pair generated (import only)
                g.Get<Button>("btnSetupControlProfile").PerformClick();
                g.Choose("listViewSetupProfile", "corp-import");
                g.Click("btnSetupControlSecurity");
                g.Get<RadioButton>("rbSetupSecurityKeysSym").Checked = true;
                // the dialog's all-files entry lists every file
                File.WriteAllText(Path.Combine(keys, "notes.txt"), "");
                string[] listed = null;
                // The callback runs on every tick while the open dialog is up; listed stays null
                // until the first pass, so the filter is switched and the names recorded only
                // once, and returning false lets PickFile answer the same dialog.
                g.Reply = f =>
                {
                    ComboBox types = Gui.All(f).OfType<ComboBox>().FirstOrDefault(c => c.Items.Contains("All Files (*.*)"));
                    if (types != null && listed == null)
                    {
                        types.SelectedItem = "All Files (*.*)";
                        Application.DoEvents();
                        listed = Gui.All(f).OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()).Select(i => i.Text).ToArray();
                    }
                    return false;
                };
                g.PickFile = Path.Combine(keys, "sym.xml");
                g.Click("btnSetupSecurityKeySymOpen");
                // Reply is cleared so later dialogs are handled by PickFile or closed.
                g.Reply = null;
                Assert.Contains("notes.txt", listed);
                g.Click("btnSave");
                Assert.Contains("crypt=\"symmetric\">", g.Xml("corp-import"));
                g.Get<RadioButton>("rbSetupSecurityKeysAsym").Checked = true;
                // For import, opening an asymmetric key is disabled; the pair is generated
                // instead.
                Assert.False(g.Get<Button>("btnSetupSecurityKeyAsymOpen").Enabled);
                g.PickFile = Path.Combine(keys, "public.xml");
                g.Click("btnSetupSecurityKeyAsymGenerate");
                g.Click("btnSave");
                // The public key file holds an RSA Modulus element.
                Assert.Contains("<Modulus>", File.ReadAllText(Path.Combine(keys, "public.xml")));
                Assert.Contains("crypt=\"asymmetric\">", g.Xml("corp-import"));

                // export: the partner's public key opened (export only); GSconsole then encrypts the data file
                g.Get<Button>("btnSetupControlProfile").PerformClick();
                g.Choose("listViewSetupProfile", "corp-export");
                g.Click("btnSetupControlSecurity");
                g.Get<RadioButton>("rbSetupSecurityKeysAsym").Checked = true;
                // For export the generate button is disabled; the partner's public key is opened.
                Assert.False(g.Get<Button>("btnSetupSecurityKeyAsymGenerate").Enabled);
                g.PickFile = Path.Combine(keys, "public.xml");
                g.Click("btnSetupSecurityKeyAsymOpen");
                g.Click("btnSave");
                Assert.Contains("crypt=\"asymmetric\">", g.Xml("corp-export"));
                // the opened key file is left free
                File.Open(Path.Combine(keys, "public.xml"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
                string output;
                // GSconsole reads the saved profile and writes the data file under the window's
                // Export folder; EncryptedData shows it was encrypted.
                GSconsoleRunner.Run(out output, g.Profile("corp-export"));
                Assert.Contains("EncryptedData", File.ReadAllText(Path.Combine(g.Dir, "Export", "corp-exportData.xml")));

                // no encryption
                g.Get<RadioButton>("rbSetupSecurityNoCrypt").Checked = true;
                g.Click("btnSave");
                Assert.Contains("crypt=\"nocrypt\"", g.Xml("corp-export"));
                // One "Send key." from each of the two generate clicks since the list was cleared;
                // opening keys raises none.
                Assert.Equal(new[] { "Send key.", "Send key." }, g.Boxes);
            }
        }

        [Fact]
        public void GeneratedKeyIsMailedToThePartner()
        {
            using (var g = new Gui("corp-export:export"))
            {
                string key = null;
                // The mailbox root comes from GALSYNC_STATE, or /tmp/galsync when unset; messages
                // delivered to the local server land in Maildir/new.
                string maildir = Path.Combine(Environment.GetEnvironmentVariable("GALSYNC_STATE") ?? "/tmp/galsync", "Maildir", "new");
                g.Choose("listViewSetupProfile", "corp-export");
                g.Click("btnSetupControlSecurity");
                g.Get<RadioButton>("rbSetupSecurityKeysSym").Checked = true;
                FileStream locked = null;
                // a new key generated, sent (Yes) with the SMTP settings from the sender; the dialog shown again after a failure is cancelled
                Func<string, Action, string> send = (from, beforeOk) =>
                {
                    string subject = "Key " + Guid.NewGuid().ToString("N");
                    // The key file is named after the Guid part of the subject ("Key " is four
                    // characters), so each call writes a new key.
                    key = Path.Combine(g.Dir, "Keys", subject.Substring(4) + ".xml");
                    int dialogs = 0;
                    g.Boxes.Clear();
                    // The "Send key." box is answered Yes; the first SMTP dialog is filled and
                    // confirmed, and any later one makes the callback return false, so it is
                    // closed and its caption recorded.
                    g.Reply = f =>
                    {
                        if (f.Text == "Send key.")
                        {
                            Gui.All(f).OfType<Button>().Single(b => b.Text.Replace("&", "") == "Yes").PerformClick();
                            return true;
                        }
                        if (!(f is FrmSMTPConfig) || dialogs++ > 0)
                        {
                            return false;
                        }
                        string[] fields = { "txtSmtpHost", "127.0.0.1", "txtFrom", from, "txtTo", "gal@partner.example", "txtSubject", subject };
                        for (int i = 0; i < fields.Length; i += 2)
                        {
                            f.Controls.Find(fields[i], true).Single().Text = fields[i + 1];
                        }
                        // beforeOk runs after the fields are filled and just before OK, the point
                        // where a test can take the key file away.
                        beforeOk();
                        Gui.All(f).OfType<Button>().Single(b => b.Name == "btnOk").PerformClick();
                        return true;
                    };
                    g.PickFile = key;
                    g.Click("btnSetupSecurityKeySymGenerate");
                    // Mails are matched by the unique subject, so messages from other calls or
                    // runs are ignored.
                    return Directory.GetFiles(maildir).Select(File.ReadAllText).SingleOrDefault(m => m.Contains(subject));
                };

                string mail = send("gal@corp.example", () => { });
                Assert.Contains("filename=" + Path.GetFileName(key), mail);
                // On success only one form with an empty caption was closed; the Yes box and the
                // SMTP dialog were answered by Reply and are not recorded.
                Assert.Equal(new[] { "" }, g.Boxes);
                // the key file is left free once the mail is sent
                File.Open(key, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();

                // a key file that cannot be read: no mail without the key, the user is told
                Assert.Null(send("gal@corp.example", () => locked = File.Open(key, FileMode.Open, FileAccess.ReadWrite, FileShare.None)));
                // The lock is released at once so the next send can write a new key.
                locked.Dispose();
                Assert.Equal(new[] { "Error", "SMTP" }, g.Boxes);

                // a sender the server refuses (its error has no inner exception): the server's answer is shown
                Assert.Null(send("j\u00f6rg@corp.example", () => { }));
                Assert.Equal(new[] { "Error", "SMTP" }, g.Boxes);
            }
        }

        [Fact]
        public void ExportDirectoryObjectsAndPropertiesAreStored()
        {
            using (var g = new Gui("corp-export:export"))
            {
                var profile = new ConfigFileHandler();
                profile.loadConfig(g.Profile("corp-export"));
                // The domain carries only a path, so the tree is read without a stored user or
                // password.
                profile.addDomain(new LdapDomain { Path = "LDAP://DC=corp,DC=example" });
                profile.saveConfig();

                g.Choose("listViewSetupProfile", "corp-export");
                g.Click("btnSetupControlAD");
                g.Choose("listViewSetupADExportDomains", "LDAP://DC=corp,DC=example");
                g.Click("btnSetupADExportLdapShow");
                var tree = g.Get<gui::CheckedTreeView.CheckedTreeView>("tvSetupADExportObjects");
                TreeNode jane = Node(tree.Nodes, "DC=corp,DC=example", "OU=Staff", "CN=Jane Doe");
                // The image index of a leaf entry; the tree and the property list are filled by
                // the Show click.
                Assert.Equal(1, jane.ImageIndex);
                ListView properties = g.Get<ListView>("lvSetupADExportProperties");
                Assert.Contains("mail", properties.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

                ClickMark(tree, jane);
                // Marking the child changes its parent too: OU=Staff gets state index 2, the value
                // later stored as its checkstate.
                Assert.Equal(2, jane.Parent.StateImageIndex);
                ClickMark(tree, Node(tree.Nodes, "DC=corp,DC=example", "OU=Groups"));
                // The last property is unchecked and must not appear in the saved profile.
                ListViewItem extra = properties.Items[properties.Items.Count - 1];
                extra.Checked = false;
                // unchecking a preselected property keeps the stored choice (Mono's list view unchecks the box all the same)
                properties.Items[0].Checked = false;
                Application.DoEvents();
                g.Click("btnSave");
                string xml = g.Xml("corp-export");
                Assert.Contains("<node1 text=\"CN=Jane Doe\" checkstate=\"1\"", xml);
                Assert.Contains("<node1 text=\"OU=Groups\" checkstate=\"1\"", xml);
                Assert.Contains("<node1 text=\"OU=Staff\" checkstate=\"2\"", xml);
                // The unchecked extra property is gone from the file, while the preselected first
                // one and "mail" stay.
                Assert.DoesNotContain("\"" + extra.SubItems[1].Text + "\"", xml);
                Assert.Contains("\"" + properties.Items[0].SubItems[1].Text + "\"", xml);
                Assert.Contains("\"mail\"", xml);

                // shown again: the stored choice is restored and left as it is
                g.Click("btnSetupADExportLdapShow");
                // After reloading, the marked child is restored with index 1 and its unmarked
                // sibling shows 0.
                Assert.Equal(1, Node(tree.Nodes, "DC=corp,DC=example", "OU=Staff", "CN=Jane Doe").StateImageIndex);
                Assert.Equal(0, Node(tree.Nodes, "DC=corp,DC=example", "OU=Staff", "CN=John Smith").StateImageIndex);
                // Showing the tree again must not rewrite the profile; the file text is unchanged.
                Assert.Equal(xml, g.Xml("corp-export"));
                Assert.Empty(g.Boxes);
            }
        }

        [Fact]
        public void ImportDirectoryTargetOuIsStoredAndCreated()
        {
            using (var g = new Gui("partner-import:import"))
            {
                // a stored domain holding two earlier target OUs
                var profile = new ConfigFileHandler();
                profile.loadConfig(g.Profile("partner-import"));
                profile.addDomain(new LdapDomain { Path = "LDAP://DC=partner,DC=example" });
                profile.saveConfig();
                var doc = new System.Xml.XmlDocument();
                doc.Load(g.Profile("partner-import"));
                // Two earlier target OUs are written straight into the stored domain element,
                // beside what ConfigFileHandler saves.
                doc.SelectSingleNode("//domain").InnerXml += "<node1 text=\"OU=Old\" checkstate=\"1\" /><node1 text=\"OU=Older\" checkstate=\"1\" />";
                doc.Save(g.Profile("partner-import"));
                g.Choose("listViewSetupProfile", "partner-import");
                g.Click("btnSetupControlAD");
                Assert.Contains("LDAP://DC=corp,DC=example", g.Get<ListBox>("listboxDomain").Items.Cast<string>());
                // the path without its LDAP:// prefix: Show adds it
                g.Get<TextBox>("txtSetupADImportLdapPath").Text = "DC=partner,DC=example";
                g.Get<TextBox>("txtSetupADImportLdapUser").Text = "CN=admin,DC=partner,DC=example";
                g.Get<SecureStringTextBox>("txtSetupADImportLdapPassword").ProtectedText = Convert.ToBase64String(
                    ProtectedData.Protect(Encoding.UTF8.GetBytes("secret"), null, DataProtectionScope.LocalMachine));
                g.Click("btnSetupADImportShow");
                var tree = g.Get<gui::CheckedTreeView.CheckedTreeView>("tvSetupADImportObjects");
                TreeNode staff = Node(tree.Nodes, "DC=partner,DC=example", "OU=Staff");
                // Checking OU=Staff selects it as the new target.
                staff.Checked = true;
                Application.DoEvents();
                g.Click("btnSave");
                // The saved choice replaces the earlier nodes rather than adding to them.
                Assert.DoesNotContain("OU=Old", g.Xml("partner-import"));

                // A unique OU name, "Gui" plus eight hex digits, so repeated runs never collide in
                // the directory.
                string name = "Gui" + Guid.NewGuid().ToString("N").Substring(0, 8);
                g.Get<TextBox>("txtSetupADCreateOU").Text = name;
                g.Click("btnSetupADCreateOU");
                // The created OU appears under OU=Staff and is checked.
                TreeNode created = Node(tree.Nodes, "DC=partner,DC=example", "OU=Staff", "OU=" + name);
                Assert.True(created.Checked);
                g.Click("btnSave");
                string xml = g.Xml("partner-import");
                Assert.Contains("ldapPath=\"LDAP://DC=partner,DC=example\" username=\"CN=admin,DC=partner,DC=example\"", xml);
                Assert.Contains("<node1 text=\"OU=Staff\" checkstate=\"2\"", xml);
                // The stored objectGUID equals the node's Tag, so the entry is recorded by its
                // directory GUID as well as by name.
                Assert.Contains("<node1 text=\"OU=" + name + "\" checkstate=\"1\" objectGUID=\"" + created.Tag + "\"", xml);
                Assert.Empty(g.Boxes);
                // Removes the created OU so the directory is left as it was; this line runs only
                // when all asserts above pass.
                Process.Start("ldapdelete", "-x -H ldap://127.0.0.1:389 \"OU=" + name + ",OU=Staff,DC=partner,DC=example\"").WaitForExit();
            }
        }

        [Fact]
        public void TestAndRunShowTheOutputOfGSconsole()
        {
            using (var g = new Gui("corp-export:export"))
            {
                // the example export profile, its data file in the window's Export folder
                string dataFile = Path.Combine(g.Dir, "Export", "corp-exportData.xml");
                // The example export profile is renamed and given an absolute data file path
                // inside this test's folder.
                File.WriteAllText(g.Profile("corp-export"), File.ReadAllText(Path.Combine(GSconsoleRunner.Data, "export-objects.xml"))
                    .Replace("export-objects", "corp-export").Replace(@"Export\corp-exportData.xml", dataFile));
                string[] pages = { "Test", "Run" };
                // Test and Run go through the same steps, each on its own page.
                foreach (string page in pages)
                {
                    g.Get<Button>("btnMenu" + page).PerformClick();
                    g.Choose("listView" + page + "Profile", "corp-export");
                    g.Click("btn" + page + "ProfileGo");
                    // The output box is read right after Go, so the asserts rely on the click
                    // returning only once GSconsole has finished.
                    string output = g.Get<TextBox>("txt" + page + "StandardOutput").Text;
                    Assert.Contains("Load " + g.Profile("corp-export"), output);
                    Assert.Contains("Writing to file successfull. " + dataFile, output);
                    Assert.DoesNotContain(" Error ", output);
                    Assert.Contains("CN=Jane Doe", File.ReadAllText(dataFile));
                    Assert.Contains("GSconsole has finished.", output);
                    // The data file is deleted so the Run pass must write it anew.
                    File.Delete(dataFile);
                }
                Assert.Empty(g.Boxes);
            }
        }

        [Fact]
        public void SaveCancelAndCloseDoWhatTheirHandlersSay()
        {
            using (var g = new Gui("corp-export:export"))
            {
                g.Choose("listViewSetupProfile", "corp-export");
                g.Click("btnSetupControlTransfer");
                string before = g.Xml("corp-export");
                g.Get<RadioButton>("rbSetupTransferFTP").Checked = true;
                // Cancel restores the stored manual transfer choice, leaves the file untouched and
                // disables Save.
                g.Click("btnCancel");
                Assert.Equal(before, g.Xml("corp-export"));
                Assert.True(g.Get<RadioButton>("rbSetupTransferManual").Checked);
                Assert.False(g.Get<Button>("btnSave").Enabled);

                g.Get<RadioButton>("rbSetupTransferFTP").Checked = true;
                g.Click("btnSave");
                Assert.Contains("typ=\"ftp\"", g.Xml("corp-export"));

                g.Get<RadioButton>("rbSetupTransferManual").Checked = true;
                // The unsaved change makes Close ask "Save profile?"; closing that box declines,
                // so the window is disposed and the file keeps "ftp".
                g.Click("btnMenuClose");
                Assert.Equal(new[] { "Save profile?" }, g.Boxes);
                Assert.True(g.Form.IsDisposed);
                Assert.Contains("typ=\"ftp\"", g.Xml("corp-export"));
            }
        }
    }
}
