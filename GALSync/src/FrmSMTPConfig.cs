using System;
using System.Windows.Forms;

namespace GALSync
{
    public partial class FrmSMTPConfig : Form
    {
        #region Properties
        /// <summary>SMTP settings; the input stays unchanged unless Ok is pressed</summary>
        private SMTPMail smtp = null;
        /// <summary>Check, whether the dialog was closed with Ok</summary>
        private bool bOK = false;
        #endregion

        #region Initialization
        /// <summary>FrmSMTPConfig constructor. Shows the SMTP settings.</summary>
        /// <param name="smtp">SMTP settings or null</param>
        public FrmSMTPConfig(SMTPMail smtp)
        {
            InitializeComponent();
            // Kept as given, so getSMTP returns this same object, possibly null, when the dialog
            // is cancelled.
            this.smtp = smtp;
            if (smtp != null)
            {
                txtSmtpHost.Text = smtp.SMTPHost;
                txtFrom.Text = smtp.From;
                txtTo.Text = smtp.To;
                txtCc.Text = smtp.Cc;
                txtBc.Text = smtp.Bc;
                txtSubject.Text = smtp.Subject;
            }
        }
        #endregion

        #region Events
        /// <summary>Take the settings.</summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (checkInput())
            {
                // A new object replaces the reference; the instance passed to the constructor is
                // never modified.
                smtp = readInput();
                // Needed because getSMTP is also non-null after Cancel whenever the input was
                // non-null.
                bOK = true;
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>Send a test message with the entered settings.</summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            if (checkInput())
            {
                // The test uses the current boxes without taking them over; smtp and bOK stay
                // unchanged.
                new ConfigFileHandler().sendMailTest(readInput());
            }
        }
        #endregion

        #region Methods
        /// <summary>Report the first empty required field</summary>
        private bool checkInput()
        {
            // Only server, sender and recipient are required, checked in this order, and only the
            // first empty one is reported. Whitespace alone passes.
            if (string.IsNullOrEmpty(txtSmtpHost.Text))
            {
                MessageBox.Show("Please insert SMTP server.", "No SMTP server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (string.IsNullOrEmpty(txtFrom.Text))
            {
                MessageBox.Show("Please insert sender.", "No sender", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (string.IsNullOrEmpty(txtTo.Text))
            {
                MessageBox.Show("Please insert recipient.", "No recipient", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                return true;
            }
            // Reached only after one of the messages was shown.
            return false;
        }

        private SMTPMail readInput()
        {
            SMTPMail mail = new SMTPMail();
            mail.SMTPHost = txtSmtpHost.Text;
            mail.From = txtFrom.Text;
            mail.To = txtTo.Text;
            mail.Cc = txtCc.Text;
            mail.Bc = txtBc.Text;
            mail.Subject = txtSubject.Text;
            return mail;
        }

        /// <summary>Get the SMTP settings (the input on Cancel)</summary>
        public SMTPMail getSMTP()
        {
            return smtp;
        }

        /// <summary>Get, whether the dialog was closed with Ok</summary>
        public bool getOK()
        {
            return bOK;
        }
        #endregion
    }
}
