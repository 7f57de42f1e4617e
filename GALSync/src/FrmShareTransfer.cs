/*
 * Lets the user edit the file-share settings held by a ConfigFileHandler and check them by sending
 * a test file through the share. The constructor loads the stored ShareTransfer into the text
 * boxes. Ok checks that all four fields are filled, writes them into the share field (creating it
 * if absent) and passes it back through setShare. Test writes the same typed values into that same
 * share field and round-trips a file. configxml must be non-null before Ok or Test runs, because
 * both call into it.
 */
using System;
using System.IO;
using SecureData;
using Independentsoft.Webdav.Exchange;
using System.Windows.Forms;

namespace GALSync
{
    public partial class FrmShareTransfer : Form
    {
        #region Properties
        /// <summary>Configuration file</summary>
        private ConfigFileHandler configxml = null;
        /// <summary>Set share</summary>
        private ShareTransfer share = null;
        /// <summary>Check, whether a password exists</summary>
        private bool bPassword = false;
        /// <summary>Check, whether a test was successfull</summary>
        private bool bTestSuccess = false;
        #endregion

        #region Initialization
        /// <summary>FrmShareTransfer constructor. Imports parameters.</summary>
        /// <param name="configxml">ConfigFileHandler object with import parameters</param>
        public FrmShareTransfer(ConfigFileHandler configxml)
        {
            InitializeComponent();
            this.Text = "File Share";

            this.configxml = configxml;
            // With a null handler the boxes keep their designer defaults and share stays null;
            // setConfigFile must then supply a handler before Ok or Test is clicked.
            if (configxml != null)
            {
                share = configxml.getShare();
                // A null share means no share profile is stored, so every box is cleared and Ok
                // will later create a new ShareTransfer.
                if (share == null)
                {
                    //Wenn kein Profil gefunden wird, setzte die Parameter zurueck
                    txtSharePath.Text = "";
                    txtShareDomain.Text = "";
                    txtShareUser.Text = "";
                    txtSharePassword.Text = "";
                }
                else
                {
                    //Merke, ob bereits ein Passwort vorhanden ist.
                    if (!String.IsNullOrEmpty(share.sharepassword))
                    {
                        // Only remembers that a password was stored; Ok reads this flag in its
                        // password prompt branch.
                        bPassword = true;
                    }

                    //Uebergabe der gespeicherten Parameter im Dialog
                    txtSharePath.Text = share.sharefolder;
                    txtShareDomain.Text = share.sharedomain;
                    txtShareUser.Text = share.shareuser;
                    // The password is loaded through ProtectedText because Ok and Test read it
                    // back through that same property.
                    txtSharePassword.ProtectedText = share.sharepassword;
                }
            }
        }
        #endregion

        #region Events

        /// <summary>Pass parameters to ConfigFileHandler.</summary>
        private void btnShareOk_Click(object sender, EventArgs e)
        {
            // Every one of path, domain, user and password must be non-empty; if any is empty, the
            // else branch below reports which one.
            if ((!(string.IsNullOrEmpty(txtSharePath.Text))) && (!(string.IsNullOrEmpty(txtShareDomain.Text))) && (!(string.IsNullOrEmpty(txtShareUser.Text))) && (!(string.IsNullOrEmpty(txtSharePassword.ProtectedText))))
            {
                //Create, if needed, an entry
                if (share == null)
                {
                    // A new ShareTransfer is created only when the constructor found no stored
                    // profile, so an existing profile object is updated in place.
                    share = new ShareTransfer();
                }
                //Pass arameters to ShareTransfer
                share.sharefolder = txtSharePath.Text;
                share.sharedomain = txtShareDomain.Text;
                share.shareuser = txtShareUser.Text;
                share.sharepassword = txtSharePassword.ProtectedText;
                //Pass the share to the config file. Otherwise it gets lost
                configxml.setShare(share);
                if ((string.IsNullOrEmpty(txtSharePassword.ProtectedText)) && (bPassword))
                {
                    DialogResult confirm = MessageBox.Show("Please insert the password again. Do you want to set the password?", "No passoword", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (confirm == DialogResult.No)
                    {
                        Close();
                    }
                    else
                    {
                        txtSharePassword.Text = "";
                    }
                }
                else
                {
                    // The dialog closes only after setShare has received the updated share.
                    Close();
                }
            }
            else
            {
                //Report, if required
                if (string.IsNullOrEmpty(txtSharePath.Text))
                {
                    // The else-if chain reports only the first empty field, in the order path,
                    // domain, user, password; for example, an empty domain and an empty user
                    // produce only the domain message.
                    MessageBox.Show("Please insert path.", "No path", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (string.IsNullOrEmpty(txtShareDomain.Text))
                {
                    MessageBox.Show("Please insert domain.", "No domain", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (string.IsNullOrEmpty(txtShareUser.Text))
                {
                    MessageBox.Show("Please insert user.", "No user", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("Please insert password.", "No password", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Set configuration file
        /// </summary>
        /// <param name="configxml">ConfigFileHandler</param>
        public void setConfigFile(ConfigFileHandler configxml)
        {
            // Replaces the handler only; the text boxes and the share field keep what the
            // constructor loaded.
            this.configxml = configxml;
        }

        /// <summary>
        /// Get configuration file
        /// </summary>
        public ConfigFileHandler getConfigFile()
        {
            return configxml;
        }


        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel calls no setShare, but a Test click may already have written the typed values
            // into the share field.
            Close();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // Reset test result
            bTestSuccess = false;
            // test, whether values are entered
            if ((!(string.IsNullOrEmpty(txtSharePath.Text))) && (!(string.IsNullOrEmpty(txtShareDomain.Text))) && (!(string.IsNullOrEmpty(txtShareUser.Text))) && (!(string.IsNullOrEmpty(txtSharePassword.ProtectedText))))
            {
                //Create, if needed, an entry
                if (share == null)
                {
                    share = new ShareTransfer();
                }
                //Pass parameters to ShareTransfer
                share.sharefolder = txtSharePath.Text;
                share.sharedomain = txtShareDomain.Text;
                share.shareuser = txtShareUser.Text;
                share.sharepassword = txtSharePassword.ProtectedText;
                try
                {
                    // Only paths that begin with two backslashes are tried. For example,
                    // \\server\share passes this check, while C:\share goes to the UNC-path
                    // message.
                    if (share.sharefolder.StartsWith("\\\\"))
                    {
                        // writeTestfile supplies a local file path; the test goes ahead only if
                        // that file exists on disk.
                        string strTestfile = configxml.writeTestfile();
                        if (File.Exists(strTestfile) && (!bTestSuccess))
                        {
                            // Upload first, then delete the local copy, so that if the file shows
                            // up again it can only have come from the download below.
                            bTestSuccess = configxml.uploadFileShare(share, strTestfile);
                            // Remove created file
                            if (File.Exists(strTestfile)) { File.Delete(strTestfile); }
                            if (!File.Exists(strTestfile) && (bTestSuccess))
                            {
                                // Download the uploaded file again
                                bTestSuccess = configxml.downloadFileShare(share, strTestfile);
                            }

                            // The final result depends on the local file, not on the download's
                            // return value. If the upload fails, there is no download, the local
                            // file is already gone, and the result is false. If the download
                            // returns true but writes no file, the result is also false.
                            if (File.Exists(strTestfile))
                            {
                                File.Delete(strTestfile);
                                bTestSuccess = true;
                            }
                            else
                            {
                                bTestSuccess = false;
                            }

                            // Errors while removing the test file from the share are swallowed, so
                            // cleanup cannot change the result already decided.
                            try
                            {
                                // delete temporary files on share
                                configxml.deleteFileOnShare(share);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        // If writeTestfile produced no file, the block above is skipped and
                        // bTestSuccess stays false, so the failure message is shown.
                        if (bTestSuccess)
                        {
                            MessageBox.Show("Upload and download of a test file to " + share.sharefolder + " succeeded.", "Test", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("Upload and download of a test file to " + share.sharefolder + " failed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    else
                    {
                        bTestSuccess = false;
                        MessageBox.Show("Please use an UNC-Path.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                //Error occurred
                catch (Exception ex)
                {
                    // Any exception from the handler calls or the File operations counts as a
                    // failed test, and its message is shown to the user.
                    bTestSuccess = false;
                    MessageBox.Show(ex.Message.ToString(), "Test", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                //Report
                if (string.IsNullOrEmpty(txtSharePath.Text))
                {
                    // Same check order as in Ok: path, domain, user, password.
                    MessageBox.Show("Please insert path.", "No path", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (string.IsNullOrEmpty(txtShareDomain.Text))
                {
                    MessageBox.Show("Please insert domain.", "No domain", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (string.IsNullOrEmpty(txtShareUser.Text))
                {
                    MessageBox.Show("Please insert user.", "No user", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("Please insert password.", "No password", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
    }
}
