/*
 * Runs the GSconsole executable against the selected run or test profile, streams its output into
 * text boxes, and edits the setup configuration object from the form's controls. The shared
 * process field marks a running console: while it is set, neither run nor test can start again,
 * and closing the form asks whether to kill it. Most setup handlers write straight into
 * configxmlsetup, which btnSave_Click persists and btnCancel_Click reloads from its file. Key
 * generation can mail the new key file through sendMailKeyFile, and the Active Directory handlers
 * keep the export and import property lists and their checkboxes in step.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Security;
using System.Security.Cryptography;
using CheckedTreeView;
using System.Diagnostics;
using Microsoft.Win32;
using System.ServiceProcess;

using System.Net.Mail;
using Independentsoft.Webdav.Exchange;

namespace GALSync
{
    public partial class FrmGALsync : Form
    {
        /// <summary>
        /// Radio buttons raise CheckedChanged both when they gain and when they lose the check, so
        /// each of these handlers acts only for the button that became checked.
        /// </summary>
        private void rbLogFileExpert_CheckedChanged(object sender, EventArgs e)
        {
            if (rbLogFileExpert.Checked == true)
            {
                configxmlsetup.setLogFileDetails("expert");
            }
        }

        private void rbLogFileSupport_CheckedChanged(object sender, EventArgs e)
        {
            if (rbLogFileSupport.Checked == true)
            {
                configxmlsetup.setLogFileDetails("support");
            }
        }

        /// <summary>
        /// The day count is stored only while log files are enabled; changes made while chkLogFile
        /// is unchecked are not written.
        /// </summary>
        private void numericLogFile_ValueChanged(object sender, EventArgs e)
        {
            if (chkLogFile.Checked == true)
            {
                configxmlsetup.setLogFileDays(numericLogFile.Value.ToString());
            }
        }

        private void rbLogReportsError_CheckedChanged(object sender, EventArgs e)
        {
            if (rbLogReportsError.Checked == true)
            {
                configxmlsetup.setLogReportsDetails("error");
            }
        }

        private void rbLogReportsSummery_CheckedChanged(object sender, EventArgs e)
        {
            if (rbLogReportsSummery.Checked == true)
            {
                configxmlsetup.setLogReportsDetails("summery");
            }
        }

        /// <summary>
        /// Starts GSconsole with the run profile's file name as its only argument and blocks this
        /// handler until the console ends.
        /// </summary>
        private void btnRunProfileGo_Click(object sender, EventArgs e)
        {
            try
            {
                // A non-null process means a console started by this form is still running; it is
                // reset to null only after a normal finish.
                if (process == null)
                {
                    if (configxmlrun != null)
                    {
                        ProcessStartInfo startInfo = new ProcessStartInfo(strGSconsolePath);
                        // The file name is wrapped in double quotes so a path with spaces reaches
                        // the console as one argument, for example "profile.xml" with the quotes
                        // included.
                        startInfo.Arguments = "\"" + configxmlrun.getFileName().ToString() + "\"";
                        // Redirecting output requires UseShellExecute to be false; CreateNoWindow
                        // hides the console window because its output is shown in the text box
                        // instead.
                        startInfo.RedirectStandardOutput = true;
                        startInfo.UseShellExecute = false;
                        startInfo.CreateNoWindow = true;
                        process = Process.Start(startInfo);

                        // Output is read line by line until the stream ends. DoEvents keeps the
                        // form painting and responsive, which also lets the user press run or test
                        // again, where the process check shows the "twice" message.
                        while (!process.StandardOutput.EndOfStream)
                        {
                            txtRunStandardOutput.AppendText(process.StandardOutput.ReadLine() + "\r\n");
                            Application.DoEvents();
                        }
                        // End of output does not guarantee the process has exited, so it is waited
                        // for before the process is closed.
                        process.WaitForExit();

                        txtRunStandardOutput.AppendText("Wait for GSconsole. \r\n");
                        process.WaitForExit(1000);
                        txtRunStandardOutput.AppendText("GSconsole has finished. \r\n");
                        txtRunStandardOutput.AppendText("\r\n");
                        txtRunStandardOutput.AppendText("\r\n");
                        txtRunStandardOutput.AppendText("\r\n");
                        process.Close();
                        process = null;
                    }
                    else
                    {
                        MessageBox.Show("Please select a configuration profile.", "No selection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show("Sorry. You can not start GSconsole twice.", "GSconsole is running", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception  from test profile. " + ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Same flow as btnRunProfileGo_Click, but it uses the test profile, appends the word test
        /// after the quoted file name, and writes into the test output box.
        /// </summary>
        private void btnTestProfileGo_Click(object sender, EventArgs e)
        {
            try
            {
                if (process == null)
                {
                    if (configxmltest != null)
                    {
                        ProcessStartInfo startInfo = new ProcessStartInfo(strGSconsolePath);

                        // For a profile file named profile.xml the console receives "profile.xml"
                        // test, quotes included, as its arguments.
                        startInfo.Arguments = "\"" + configxmltest.getFileName().ToString() + "\" test";
                        startInfo.RedirectStandardOutput = true;
                        startInfo.UseShellExecute = false;
                        startInfo.CreateNoWindow = true;
                        process = Process.Start(startInfo);

                        while (!process.StandardOutput.EndOfStream)
                        {
                            txtTestStandardOutput.AppendText(process.StandardOutput.ReadLine() + "\r\n");
                            Application.DoEvents();
                        }
                        process.WaitForExit();

                        txtTestStandardOutput.AppendText("Wait for GSconsole. \r\n");
                        process.WaitForExit(1000);
                        txtTestStandardOutput.AppendText("GSconsole has finished. \r\n");
                        txtTestStandardOutput.AppendText("\r\n");
                        txtTestStandardOutput.AppendText("\r\n");
                        txtTestStandardOutput.AppendText("\r\n");
                        process.Close();
                        process = null;
                    }
                    else
                    {
                        MessageBox.Show("Please select a configuration profile.", "No selection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show("Sorry. You can not start GSconsole twice.", "GSconsole is running", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception  from test profile. " + ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #region Setup
        #region SecurityKey

        /// <summary>
        /// Lets the user choose an XML key file and imports it into the setup configuration,
        /// showing a splash while it is read.
        /// </summary>
        private void btnSetupSecurityKeySymOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileOpen = new OpenFileDialog();
            fileOpen.Filter = strXmlFilter;
            fileOpen.AddExtension = true;
            fileOpen.DefaultExt = "xml";
            fileOpen.InitialDirectory = strInitialKeys;

            if (fileOpen.ShowDialog() == DialogResult.OK)
            {
                SplashForm splash = new SplashForm();
                splash.Message.Text = "Reading Key ...";
                splash.Footer.Text = "Please wait";
                splash.Show();
                // DoEvents lets the splash paint before the import blocks the UI thread.
                Application.DoEvents();

                configxmlsetup.importSymmetricKey(fileOpen.FileName);

                splash.Close();
            }
        }

        /// <summary>
        /// Generates new symmetric keys into a chosen XML file and can then mail that file to a
        /// partner.
        /// </summary>
        private void btnSetupSecurityKeySymGenerate_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlgSaveFile = new SaveFileDialog();
            dlgSaveFile.Filter = strXmlFilter;
            dlgSaveFile.AddExtension = true;
            dlgSaveFile.DefaultExt = "xml";
            dlgSaveFile.InitialDirectory = strInitialKeys;

            if (dlgSaveFile.ShowDialog() == DialogResult.OK)
            {
                SplashForm splash = new SplashForm();
                splash.Message.Text = "Generate Keys ...";
                splash.Footer.Text = "Please wait";
                splash.Show();
                Application.DoEvents();

                string securityKeyFile = dlgSaveFile.FileName;
                configxmlsetup.generateSymmetricKeys(securityKeyFile);

                splash.Close();

                if (DialogResult.Yes == MessageBox.Show("Would you like to send the key to your partner?", "Send key.", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    bool bOk = false;
                    SMTPMail smtp = null;
                    // Loops until the key is sent or the user leaves the SMTP dialog without OK.
                    // smtp carries the last entries into the next dialog, so after a failed send
                    // the user corrects them rather than retyping them.
                    while (!bOk)
                    {
                        FrmSMTPConfig smtpsetup = new FrmSMTPConfig(smtp);
                        // A default subject is set only when the dialog did not already fill one
                        // in.
                        if (String.IsNullOrEmpty(smtpsetup.txtSubject.Text))
                        {
                            smtpsetup.txtSubject.Text = "Key file";
                        }
                        smtpsetup.ShowDialog();
                        smtp = smtpsetup.getSMTP();
                        bool ok = smtpsetup.getOK();
                        smtpsetup.Dispose();
                        // Both a settings object and an OK result are needed to try sending;
                        // otherwise bOk is set to true to end the loop without sending.
                        if (smtp != null && ok == true)
                        {
                            bOk = sendMailKeyFile(smtp, securityKeyFile);
                        }
                        else
                        {
                            bOk = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the key file as an attachment and returns true only when client.Send succeeds;
        /// every failure is reported in a message box and gives false.
        /// </summary>
        private bool sendMailKeyFile(SMTPMail smtp, string keyFile)
        {
            bool bRet = false;
            MailMessage email = null;
            try
            {
                // The SmtpClient constructor and a bad From address can throw here; the outer
                // catch reports those as wrong SMTP settings.
                System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient(smtp.SMTPHost.ToString());

                client.DeliveryMethod = SmtpDeliveryMethod.Network;
                email = new MailMessage();

                if (!String.IsNullOrEmpty(smtp.From.ToString()))
                {
                    email.From = new MailAddress(smtp.From.ToString());
                }

                // Without a To address no mail is built or sent, and the method returns false
                // without a message.
                if (!String.IsNullOrEmpty(smtp.To.ToString()))
                {
                    email.To.Add(smtp.To.ToString());
                    if (!String.IsNullOrEmpty(smtp.Cc.ToString()))
                    {
                        email.CC.Add(smtp.Cc.ToString());
                    }
                    if (!String.IsNullOrEmpty(smtp.Bc.ToString()))
                    {
                        email.Bcc.Add(smtp.Bc.ToString());
                    }
                    email.Subject = smtp.Subject.ToString();
                    email.IsBodyHtml = true;
                    email.Body = "Keyfile " + DateTime.Now.ToString();
                    email.BodyEncoding = System.Text.Encoding.UTF8;
                    email.Priority = MailPriority.Normal;

                    try
                    {
                        // The attachment is added only when the file exists; an exception while
                        // attaching ends the method with false before anything is sent.
                        if (File.Exists(keyFile))
                        {
                            email.Attachments.Add(new System.Net.Mail.Attachment(keyFile));
                        }
                    }
                    catch (Exception ex)
                    {
                        // no key mail without its key
                        MessageBox.Show("Error to attach the key file '" + keyFile + "': " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return bRet;
                    }

                    try
                    {
                        client.Send(email);
                        MessageBox.Show("Send email successfull");
                        bRet = true;
                    }
                    catch (SmtpFailedRecipientException ex)
                    {
                        // Relay refusals are recognised by the text of the exception message, so
                        // only that wording gets the longer explanation.
                        if (ex.Message.IndexOf("Unable to relay for") > -1)
                        {
                            // InnerException is shown when present because it usually carries the
                            // server's actual reply.
                            MessageBox.Show("The SMTP-Server '" + client.Host + "' can not send email to the email address. Unable to relay for: " + (ex.InnerException ?? ex).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        else
                        {
                            MessageBox.Show((ex.InnerException ?? ex).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show((ex.InnerException ?? ex).ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wrong SMTP Settings. " + ex.Message.ToString(), "Error to send Message.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                // the message and its attachment release the key file
                if (email != null)
                {
                    email.Attachments.Dispose();
                    email.Dispose();
                }
            }
            return bRet;
        }
        #endregion SecurityKey

        #region LogFile
        /// <summary>
        /// Opens the SMTP dialog on the log report settings at /xmlconfig/log/smtp and stores
        /// whatever it returns, whether or not OK was pressed.
        /// </summary>
        private void btnLogReportsConfiguration_Click(object sender, EventArgs e)
        {
            FrmSMTPConfig smtpsetup = new FrmSMTPConfig(configxmlsetup.getSmtpConfiguration("/xmlconfig/log/smtp"));
            if (String.IsNullOrEmpty(smtpsetup.txtSubject.Text))
            {
                smtpsetup.txtSubject.Text = "Log file";
            }
            smtpsetup.ShowDialog();
            configxmlsetup.setLogReportsSmtp(smtpsetup.getSMTP());
            smtpsetup.Dispose();

            // The To address is read back from the configuration, not from the dialog, so the text
            // box shows what was actually stored.
            txtLogReportsSmtp.Text = configxmlsetup.getSmtpConfiguration("/xmlconfig/log/smtp").To.ToString();
        }

        #endregion LogFile
        #endregion Setup

        #region Run
        /// <summary>
        /// Reloads the run profile from its file before the scheduler dialog opens, so the dialog
        /// starts from the saved state rather than unsaved edits.
        /// </summary>
        private void btnRunScheduler_Click(object sender, EventArgs e)
        {
            if (configxmlrun != null)
            {
                configxmlrun.loadConfig(configxmlrun.getFileName().ToString());
                FrmScheduleService sched = new FrmScheduleService(configxmlrun, strGSconsolePath, configxmlrun.getFileName().ToString());
                sched.ShowDialog();
                // The dialog returns the configuration object to keep; it replaces configxmlrun
                // and is saved straight away.
                configxmlrun = sched.getConfigFile();
                configxmlrun.saveConfig();
                sched.Dispose();
            }
            else
            {
                MessageBox.Show("Please select a configuration profile.", "No selection", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion Run

        #region Save & Cancel
        private void btnSave_Click(object sender, EventArgs e)
        {
            configxmlsetup.saveConfig();
        }

        /// <summary>
        /// Discards edits by reloading the setup profile from its file and refreshing the profile
        /// list. Marking it saved stops FormClosing from treating the reloaded state as unsaved.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            configxmlsetup.loadConfig(configxmlsetup.getFileName());
            loadProfiles();
            configxmlsetup.setSaved(true);
        }

        /// <summary>
        /// With no console running, an unsaved setup profile cancels this close, saves the profile
        /// and calls Close again, which runs this handler again; the form closes on a pass where
        /// getSaved returns true. With a console running, the user chooses between killing it and
        /// keeping the form open.
        /// </summary>
        private void FrmGALsync_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (process == null)
            {
                if (configxmlsetup != null && configxmlsetup.getSaved() == false)
                {
                    e.Cancel = true;
                    saveProfile();
                    Close();
                }
                else
                {
                }
            }
            else
            {
                if (DialogResult.Yes == MessageBox.Show("Do you want to kill the process and exit?", "Cancel process?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    try
                    {
                        process.Kill();
                        process = null;
                        MessageBox.Show("Process is killed.");
                    }
                    catch (Exception ex)
                    {
                        // process is cleared even when Kill throws, so the form still closes and
                        // later starts are not blocked.
                        process = null;
                        MessageBox.Show(ex.Message.ToString(), "Error to kill the process.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion Save & Cancel

        #region Event
        #region Setup
        /// <summary>
        /// The email option enables only the email configuration button and stores the email
        /// transfer type; the other options' buttons are disabled.
        /// </summary>
        private void rbSetupTransferEMAIL_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSetupTransferEmail.Checked == true)
            {
                rbSetupTransferManual.Checked = false;
                rbSetupTransferEmail.Checked = true;
                rbSetupTransferFileShare.Checked = false;
                btnSetupEmailConfiguration.Enabled = true;
                btnSetupFTPConfiguration.Enabled = false;
                btnSetupFileShareConfiguration.Enabled = false;
                configxmlsetup.setTransferType(TransferType.email.ToString());
            }

        }
        /// <summary>
        /// In export direction the SMTP settings for sending data are edited; in import direction
        /// the mailbox to read from is edited. Both checks run, so a direction that is neither
        /// opens no dialog.
        /// </summary>
        private void btnSetupEmailConfiguration_Click(object sender, EventArgs e)
        {
            if (configxmlsetup.getDirection().Equals(DirectionType.export.ToString()))
            {
                FrmSMTPConfig smtpsetup = new FrmSMTPConfig(configxmlsetup.getSmtpConfiguration("/xmlconfig/transfer/smtp"));
                if (String.IsNullOrEmpty(smtpsetup.txtSubject.Text))
                {
                    smtpsetup.txtSubject.Text = "Data sync";
                }
                smtpsetup.ShowDialog();
                configxmlsetup.setTransferSmtp(smtpsetup.getSMTP());
                smtpsetup.Dispose();
            }
            if (configxmlsetup.getDirection().Equals(DirectionType.import.ToString()))
            {
                FrmMailbox mailbox = new FrmMailbox(configxmlsetup.getMailbox());
                mailbox.ShowDialog();
                configxmlsetup.setMailbox(mailbox.getMailbox());
                mailbox.Dispose();
            }
        }
        #endregion Setup

        #region Directory
        /// <summary>
        /// ItemCheck fires before the item's Checked value changes, so the property list is built
        /// from the other items' current state plus or minus item e.Index, then stored as the
        /// export property set.
        /// </summary>
        private void lvSetupADExportProperties_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                List<string> properties = new List<string>();
                if (e.CurrentValue == CheckState.Unchecked)
                {
                    for (int i = 0; i < lvSetupADExportProperties.Items.Count; i++)
                    {
                        // Item becomes checked: it is added even though its Checked value is still
                        // false. With items 0 and 2 checked and e.Index 3, properties from items
                        // 0, 2 and 3 are stored.
                        if (lvSetupADExportProperties.Items[i].Checked || i == e.Index)
                        {
                            properties.Add(lvSetupADExportProperties.Items[i].SubItems[1].Text);
                        }
                    }
                }
                else
                {
                    // Any uncheck clears bAll before the select-all box is cleared, so that box's
                    // handler does not uncheck every other item in turn.
                    bAll = false;
                    chkSetupADExportProperties.Checked = false;

                    // The first preselectedproperties items cannot be unchecked: NewValue is
                    // forced back to Checked and the stored list is left as it was.
                    if (e.Index < preselectedproperties)
                    {
                        e.NewValue = CheckState.Checked; // this will keep the item checked
                        return; // and the stored properties as they are
                    }
                    else
                    {
                        for (int i = 0; i < lvSetupADExportProperties.Items.Count; i++)
                        {
                            // Item becomes unchecked: it is skipped, since its Checked value is
                            // still true at this point.
                            if (lvSetupADExportProperties.Items[i].Checked && i != e.Index)
                            {
                                properties.Add(lvSetupADExportProperties.Items[i].SubItems[1].Text);
                            }
                        }
                    }
                }

                configxmlsetup.setPropertiesExport(ldapsetup, properties);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Allows at most one checked import property. Checking an item first unchecks the others;
        /// each of those unchecks raises this handler again and disables the edit button, and the
        /// button is enabled again after the loop.
        /// </summary>
        private void lvSetupADImportProperties_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                if (e.CurrentValue == CheckState.Unchecked)
                {
                    for (int i = 0; i < lvSetupADImportProperties.Items.Count; i++)
                    {
                        if (lvSetupADImportProperties.Items[i].Checked)
                        {
                            lvSetupADImportProperties.Items[i].Checked = false;
                        }
                    }
                    btnSetupADEditProperty.Enabled = true;
                }
                else
                {
                    btnSetupADEditProperty.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Opens the property editor for each checked import item in turn, replaces the list item
        /// with the edited one, and stores the whole list after each edit.
        /// </summary>
        private void btnSetupADEditProperty_Click(object sender, EventArgs e)
        {
            configxmlsetup.setSaved(false);
            ListViewItem lvi = null;
            for (int i = 0; i < lvSetupADImportProperties.Items.Count; i++)
            {
                if (lvSetupADImportProperties.Items[i].Checked)
                {
                    lvi = lvSetupADImportProperties.Items[i];
                    FrmProperty property = new FrmProperty(lvi);
                    property.ShowDialog();
                    lvSetupADImportProperties.Items[i] = property.getProperty();
                    property.Dispose();
                    configxmlsetup.setPropertiesImport(lvSetupADImportProperties.Items);
                }
            }
        }

        private void tabPageSetupActiveDirectoryExport_Click(object sender, EventArgs e) { }

        /// <summary>
        /// Checking the box checks every export item, each raising ItemCheck, which stores the
        /// growing list. bAll is set afterwards and stays true until some item is unchecked.
        /// </summary>
        private void chkSetupADExportProperties_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSetupADExportProperties.Checked == true)
            {
                for (int i = 0; i < lvSetupADExportProperties.Items.Count; i++)
                {
                    lvSetupADExportProperties.Items[i].Checked = true;
                }
                bAll = true;
            }
            else
            {
                // When the box is cleared because one item was unchecked, bAll is already false
                // and the other items keep their state; only clearing the box itself unchecks them
                // all, and preselected items stay checked.
                if (bAll)
                {
                    for (int i = 0; i < lvSetupADExportProperties.Items.Count; i++)
                    {
                        lvSetupADExportProperties.Items[i].Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Creates an OU under the selected import node; an empty GUID means nothing was created
        /// and nothing else happens.
        /// </summary>
        private void btnSetupADCreateOU_Click(object sender, EventArgs e)
        {
            string ouGuid = configxmlsetup.CreateOU(txtSetupADCreateOU.Text, tvSetupADImportObjects, nodeImportSelected);
            if (!String.IsNullOrEmpty(ouGuid))
            {
                txtSetupADCreateOU.Text = "";
                // The import tree is rebuilt from domain 1 after its path is normalised and
                // stored, so the new OU appears as a child node.
                LdapDomain domain = configxmlsetup.getDomain(1);
                if (domain == null)
                {
                    MessageBox.Show("Please enter data for connecting a domain.", "No data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    SplashForm popup = new SplashForm();
                    popup.Message.Text = "Loading Directory ...";
                    popup.Footer.Text = "Please wait.";
                    popup.Show();
                    Application.DoEvents();
                    domain.Path = checkLDAPprefix(domain.Path);
                    txtSetupADImportLdapPath.Text = domain.Path;
                    configxmlsetup.editDomain(domain);
                    loadSetupADImportCheckedTreeView(configxmlsetup.getDomain(1));
                    saveSetupADImportDomain();
                    popup.Close();
                    // The new child is found by comparing each node's Tag with the returned GUID
                    // and is checked, which selects it for import.
                    nodeImportSelected.Expand();
                    for (int i = 0; i < nodeImportSelected.Nodes.Count; i++)
                    {
                        if (nodeImportSelected.Nodes[i].Tag.ToString().Equals(ouGuid))
                        {
                            nodeImportSelected.Nodes[i].Checked = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The domain chosen in the list becomes the import LDAP path shown in the text box.
        /// </summary>
        private void listboxDomain_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtSetupADImportLdapPath.Text = listboxDomain.Text;
        }

        #endregion Directory

        #endregion Events

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only when called from Dispose rather
            // than from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
