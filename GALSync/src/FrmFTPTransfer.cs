/*
 * Edits a profile's FTP upload settings in a dialog: the constructor copies
 * ConfigFileHandler.getFTP into the fields, OK runs checkInput and stores readInput through
 * setFTP, and Test runs the same check and read before a live round trip. Password boxes hold the
 * stored encoded form in ProtectedText; only unprotect, called from createClient, turns it into
 * plain text for the network credentials.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace GALSync
{
    public partial class FrmFTPTransfer : Form
    {
        #region Properties
        /// <summary>Configuration file</summary>
        private ConfigFileHandler configxml = null;
        #endregion

        #region Initialization
        /// <summary>FrmFTPTransfer constructor. Shows the FTP settings of the profile.</summary>
        /// <param name="configxml">ConfigFileHandler of the profile</param>
        public FrmFTPTransfer(ConfigFileHandler configxml)
        {
            InitializeComponent();
            this.configxml = configxml;
            FtpTransfer ftp = configxml.getFTP();
            txtFtpHost.Text = ftp.ftphost;
            txtFtpUser.Text = ftp.ftpuser;
            // Passwords are kept in the stored encoded form, the same form readInput reads back
            // and unprotect decodes.
            txtFtpPassword.ProtectedText = ftp.ftppassword;
            txtProxyAddress.Text = ftp.proxyaddress;
            txtProxyPort.Text = ftp.proxyport;
            txtProxyDomain.Text = ftp.proxydomain;
            txtProxyUser.Text = ftp.proxyuser;
            txtProxyPassword.ProtectedText = ftp.proxypassword;
        }
        #endregion

        #region Events
        /// <summary>Pass the settings to the profile.</summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // On a missing field checkInput has already shown a message, and the dialog stays open
            // with nothing saved.
            if (checkInput())
            {
                configxml.setFTP(readInput());
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>Upload a test file to the FTP address, download it again and delete it there.</summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            if (checkInput())
            {
                FtpTransfer ftp = readInput();
                string strTestfile = configxml.writeTestfile();
                try
                {
                    WebClient client = createClient(ftp);
                    client.UploadFile(new Uri(ftp.ftphost), strTestfile);
                    File.Delete(strTestfile);
                    // The local copy is deleted first so the download must recreate it under the
                    // same name, proving the file came back.
                    client.DownloadFile(new Uri(ftp.ftphost), strTestfile);
                    File.Delete(strTestfile);
                    // A failed server-side delete is swallowed, so the test still reports success
                    // once upload and download worked.
                    try
                    {
                        // delete the test file on the server
                        FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftp.ftphost);
                        request.Method = WebRequestMethods.Ftp.DeleteFile;
                        request.Credentials = client.Credentials;
                        request.GetResponse().Close();
                    }
                    catch (Exception)
                    {
                    }
                    MessageBox.Show("Upload and download of a test file to " + ftp.ftphost + " succeeded.", "Test", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    // Any failure in building the client, uploading or downloading, such as a bad
                    // URI or an undecodable password, lands here.
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>Report the first empty required field</summary>
        private bool checkInput()
        {
            // Proxy fields are optional and never checked; host, user and password are tested in
            // that order.
            if (string.IsNullOrEmpty(txtFtpHost.Text))
            {
                MessageBox.Show("Please insert FTP address.", "No address", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (string.IsNullOrEmpty(txtFtpUser.Text))
            {
                MessageBox.Show("Please insert user.", "No user", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (string.IsNullOrEmpty(txtFtpPassword.ProtectedText))
            {
                MessageBox.Show("Please insert password.", "No password", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                return true;
            }
            return false;
        }

        private FtpTransfer readInput()
        {
            FtpTransfer ftp = new FtpTransfer();
            ftp.ftphost = txtFtpHost.Text;
            ftp.ftpuser = txtFtpUser.Text;
            ftp.ftppassword = txtFtpPassword.ProtectedText;
            ftp.proxyaddress = txtProxyAddress.Text;
            ftp.proxyport = txtProxyPort.Text;
            ftp.proxydomain = txtProxyDomain.Text;
            ftp.proxyuser = txtProxyUser.Text;
            ftp.proxypassword = txtProxyPassword.ProtectedText;
            // The file name has no field in this dialog, so it is copied from the stored settings
            // to keep setFTP from losing it.
            ftp.ftpfilename = configxml.getFTP().ftpfilename;
            return ftp;
        }

        /// <summary>WebClient with the credentials and the proxy, as GSconsole makes it</summary>
        private WebClient createClient(FtpTransfer ftp)
        {
            WebClient client = new WebClient();
            // Without a proxy address the port, domain, user and password of the proxy are
            // ignored.
            if (!String.IsNullOrEmpty(ftp.proxyaddress))
            {
                // 8080 stays when the port text does not parse: "3128" gives 3128, while "" or
                // "abc" throws in Convert.ToInt32 and keeps 8080.
                int proxyport = 8080;
                try
                {
                    proxyport = Convert.ToInt32(ftp.proxyport);
                }
                catch (Exception)
                { }
                WebProxy proxy = new WebProxy(ftp.proxyaddress, proxyport);
                // The domain only applies to the proxy login.
                proxy.Credentials = new NetworkCredential(ftp.proxyuser, unprotect(ftp.proxypassword), ftp.proxydomain);
                client.Proxy = proxy;
            }
            client.Credentials = new NetworkCredential(ftp.ftpuser, unprotect(ftp.ftppassword));
            return client;
        }

        private static string unprotect(string text)
        {
            // An empty proxy password yields a null password instead of decoding nothing.
            if (String.IsNullOrEmpty(text))
            {
                return null;
            }
            // Base64-decodes, unprotects with DPAPI at machine scope without extra entropy and
            // reads UTF-8, so only data protected on the same machine decodes; other input throws.
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.LocalMachine));
        }

        /// <summary>Get configuration file</summary>
        public ConfigFileHandler getConfigFile()
        {
            return configxml;
        }
        #endregion
    }
}
