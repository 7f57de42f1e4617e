/*
 * Dialog that shows mailbox settings and hands back either new ones or the ones it was given. The
 * constructor fills the fields from the passed settings. Ok and Test both run checkInput first and
 * then build a fresh MailboxSettings with readInput. Ok keeps that object and closes. Test only
 * passes it to testMailbox on a new ConfigFileHandler. The caller reads the result through
 * getMailbox after the form closes.
 */
using System;
using System.Windows.Forms;

namespace GALSync
{
    public partial class FrmMailbox : Form
    {
        #region Properties
        /// <summary>Mailbox settings; unchanged unless Ok is pressed</summary>
        private MailboxSettings mailbox = null;
        #endregion

        #region Initialization
        /// <summary>FrmMailbox constructor. Shows the mailbox settings.</summary>
        /// <param name="mailbox">Mailbox settings of the import profile</param>
        public FrmMailbox(MailboxSettings mailbox)
        {
            InitializeComponent();
            // Kept as passed, possibly null, so getMailbox returns it unchanged if the dialog is
            // cancelled or closed.
            this.mailbox = mailbox;
            if (mailbox != null)
            {
                txtExchangeServer.Text = mailbox.ExchangeServer;
                txtLogonName.Text = mailbox.LogonName;
                txtDomain.Text = mailbox.Domain;
                txtUser.Text = mailbox.Username;
                txtPassword.ProtectedText = mailbox.Password;
            }
        }
        #endregion

        #region Events
        /// <summary>Take the settings.</summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (checkInput())
            {
                // Replaces the reference with a new object instead of changing the one passed in,
                // so the caller's original stays as it was.
                mailbox = readInput();
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>Open the mailbox with the entered settings.</summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            // The && short-circuits, so an incomplete form shows checkInput's message and
            // testMailbox is never called. The tested settings are not stored, so testing does not
            // change what getMailbox returns.
            if (checkInput() && new ConfigFileHandler().testMailbox(readInput()))
            {
                MessageBox.Show("The mailbox can be read.", "Test", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region Methods
        /// <summary>Report the first empty required field</summary>
        private bool checkInput()
        {
            // Fields are checked in screen order, and only the first empty one is reported.
            // IsNullOrEmpty lets whitespace-only values through.
            if (string.IsNullOrEmpty(txtExchangeServer.Text))
            {
                MessageBox.Show("Please insert Exchange server.", "No Exchange server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (string.IsNullOrEmpty(txtLogonName.Text))
            {
                MessageBox.Show("Please insert mailbox.", "No mailbox", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (string.IsNullOrEmpty(txtDomain.Text))
            {
                MessageBox.Show("Please insert domain.", "No domain", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (string.IsNullOrEmpty(txtUser.Text))
            {
                MessageBox.Show("Please insert user.", "No user", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (string.IsNullOrEmpty(txtPassword.ProtectedText))
            {
                MessageBox.Show("Please insert password.", "No password", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                return true;
            }
            return false;
        }

        private MailboxSettings readInput()
        {
            // Values are copied as typed, without trimming.
            MailboxSettings settings = new MailboxSettings();
            settings.ExchangeServer = txtExchangeServer.Text;
            settings.LogonName = txtLogonName.Text;
            settings.Domain = txtDomain.Text;
            settings.Username = txtUser.Text;
            settings.Password = txtPassword.ProtectedText;
            return settings;
        }

        /// <summary>Get the mailbox settings (the input on Cancel)</summary>
        public MailboxSettings getMailbox()
        {
            return mailbox;
        }
        #endregion
    }
}
