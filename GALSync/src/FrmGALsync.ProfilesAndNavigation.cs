using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Security.Principal;
using Microsoft.Win32;
using System.IO;
using System.DirectoryServices;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace GALSync
{
	public partial class FrmGALsync : System.Windows.Forms.Form
	{
        private void loadProfiles()
        {
            try
            {
                // Baseline with no profile open: only the profile page is reachable and nothing
                // can be saved or cancelled.
                btnSetupControlProfile.Enabled     = true;
                btnSetupControlSecurity.Enabled    = false;
                btnSetupControlAD.Enabled          = false;
                btnSetupControlTransfer.Enabled    = false;
                btnSetupControlLogs.Enabled        = false;
                btnSave.Enabled                    = false;
                btnCancel.Enabled                  = false;
                btnSetupADEditProperty.Enabled     = false;
                lvSetupADExportProperties.Items.Clear();
                lvSetupADImportProperties.Items.Clear();
                chkSetupADExportProperties.Enabled = false;
                btnSetupADCreateOU.Enabled         = false;
                txtSetupADCreateOU.Enabled         = false;
                
                //Create strInitialProfiles if not exist
                if (configxmlsetup == null)
                {
                    // Folders are created only while listing profiles. A creation failure is only
                    // written to the console; the scan below then throws for a missing profiles
                    // folder and the outer catch reports it.
                    if (!Directory.Exists(strInitialProfiles))
                    {
                        try
                        {
                            Directory.CreateDirectory(strInitialProfiles);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error cannot create folder '" + strInitialProfiles + "': " + ex.Message);
                        }

                    }
                    //Create strInitialKeys if not exist
                    if (!Directory.Exists(strInitialKeys))
                    {
                        try
                        {
                            Directory.CreateDirectory(strInitialKeys);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error cannot create folder '" + strInitialKeys + "': " + ex.Message);
                        }

                    }
                    //Create strInitialExport if not exist
                    if (!Directory.Exists(strInitialExport))
                    {
                        try
                        {
                            Directory.CreateDirectory(strInitialExport);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error cannot create folder '" + strInitialExport + "': " + ex.Message);
                        }

                    }
                    //Create strInitialImport if not exist
                    if (!Directory.Exists(strInitialImport))
                    {
                        try
                        {
                            Directory.CreateDirectory(strInitialImport);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error cannot create folder '" + strInitialImport + "': " + ex.Message);
                        }

                    }
                    //test strInitialProfiles for new xml config files
                    ReadOnlyCollection<FileInfo> XmlFiles = FindFiles(strInitialProfiles, "*.xml", true);
                    listViewSetupProfile.Items.Clear();
                    listViewTestProfile.Items.Clear();
                    listViewRunProfile.Items.Clear();
                    listViewLogProfile.Items.Clear();
                    //add files to listviewControl
                    foreach (FileInfo XmlFile in XmlFiles)
                    { 
                        // Each file gets its own handler. Files whose loadConfig returns no
                        // direction are not listed at all.
                        ConfigFileHandler configxml = new ConfigFileHandler();
                        string direction = configxml.loadConfig(XmlFile.FullName);
                        if(!string.IsNullOrEmpty(direction))
                        {
                            string profilename = configxml.getProfileName();
                            //setup
                            ListViewItem lvi = new ListViewItem("");
                            lvi.SubItems.Add(profilename);
                            lvi.SubItems.Add(direction);
                            lvi.SubItems.Add(XmlFile.FullName);
                            listViewSetupProfile.Items.Add(lvi);
                            //test
                            ListViewItem lvi1 = new ListViewItem("");
                            lvi1.SubItems.Add(profilename);
                            lvi1.SubItems.Add(direction);
                            lvi1.SubItems.Add(XmlFile.FullName);
                            listViewTestProfile.Items.Add(lvi1);
                            //run
                            ListViewItem lvi2 = new ListViewItem("");
                            lvi2.SubItems.Add(profilename);
                            lvi2.SubItems.Add(direction);
                            lvi2.SubItems.Add(XmlFile.FullName);
                            listViewRunProfile.Items.Add(lvi2);
                            //log
                            ListViewItem lvi3 = new ListViewItem("");
                            lvi3.SubItems.Add(profilename);
                            lvi3.SubItems.Add(direction);
                            // Shows the profile's file name without folder or extension in the log
                            // list: split on either slash, take the last part, drop its last 4
                            // characters. For example "C:\GALsync\Profiles\Sales.xml" becomes
                            // "Sales". This relies on the ".xml" suffix that the "*.xml" search
                            // guarantees, and a shorter name makes Substring throw.
                            lvi3.SubItems.Add(XmlFile.FullName.Replace("\\", "/").Split('/')[XmlFile.FullName.Replace("\\", "/").Split('/').Length - 1].Substring(0, XmlFile.FullName.Replace("\\", "/").Split('/')[XmlFile.FullName.Replace("\\", "/").Split('/').Length - 1].Length - 4));
                            listViewLogProfile.Items.Add(lvi3);
                        }
                    }
                }
                //single profile open
                if (configxmlsetup != null)
                {
                    //Domain Controller
                    listboxDomain.Items.Clear();
                    foreach (LdapDomain listdomain in configxmlsetup.allDomainsGC())
                    {
                        listboxDomain.Items.Add(listdomain.Path);
                    }

                    //event when config has been changed (once, however often the profile is loaded)
                    configxmlsetup.SavedEvent -= new EventHandler(saveButtons);
                    configxmlsetup.SavedEvent += new EventHandler(saveButtons);

                    btnSetupControlProfile.Enabled = true;
                    btnSetupControlSecurity.Enabled = true;
                    btnSetupControlAD.Enabled = true;
                    btnSetupControlTransfer.Enabled = true;
                    btnSetupControlLogs.Enabled = true;
                    btnSave.Enabled = true;
                    btnCancel.Enabled = true;

                    //security
                    //unchecked => changed setting not saved yet
                    rbSetupSecurityKeysAsym.Checked = false;
                    rbSetupSecurityKeysSym.Checked = false;
                    btnSetupSecurityKeySymGenerate.Enabled = false;
                    btnSetupSecurityKeySymOpen.Enabled = false;
                    btnSetupSecurityKeyAsymGenerate.Enabled = false;
                    btnSetupSecurityKeyAsymOpen.Enabled = false;
                    //nocrypt default
                    if (configxmlsetup.getSecurityCrypt().Equals(CryptType.nocrypt.ToString()) || string.IsNullOrEmpty(configxmlsetup.getSecurityCrypt()))
                    {
                        rbSetupSecurityNoCrypt.Checked          = true;
                        rbSetupSecurityKeysAsym.Checked         = false;
                        rbSetupSecurityKeysSym.Checked          = false;
                    }
                    if (configxmlsetup.getSecurityCrypt().Equals(CryptType.asymmetric.ToString()))
                    {
                        rbSetupSecurityNoCrypt.Checked          = false;
                        rbSetupSecurityKeysAsym.Checked         = true;
                        rbSetupSecurityKeysSym.Checked          = false;
                    }
                    if (configxmlsetup.getSecurityCrypt().Equals(CryptType.symmetric.ToString()))
                    {
                        rbSetupSecurityNoCrypt.Checked          = false;
                        rbSetupSecurityKeysAsym.Checked         = false;
                        rbSetupSecurityKeysSym.Checked          = true;
                    }
                    // Asymmetric keys depend on direction: export only opens an existing key,
                    // import only generates one.
                    if (rbSetupSecurityKeysAsym.Checked)
                    {
                        if (DirectionType.export.ToString().Equals(configxmlsetup.getDirection()))
                        {
                            btnSetupSecurityKeyAsymGenerate.Enabled = false;
                            btnSetupSecurityKeyAsymOpen.Enabled     = true;
                        }
                        if (DirectionType.import.ToString().Equals(configxmlsetup.getDirection()))
                        {
                            btnSetupSecurityKeyAsymGenerate.Enabled = true;
                            btnSetupSecurityKeyAsymOpen.Enabled     = false;
                        }
                        btnSetupSecurityKeySymGenerate.Enabled  = false;
                        btnSetupSecurityKeySymOpen.Enabled      = false;
                    }
                    if(rbSetupSecurityKeysSym.Checked)
                    {
                        btnSetupSecurityKeySymGenerate.Enabled  = true;
                        btnSetupSecurityKeySymOpen.Enabled      = true;
                        btnSetupSecurityKeyAsymGenerate.Enabled = false;
                        btnSetupSecurityKeyAsymOpen.Enabled     = false;
                    }
                    

                    //AD
                    loadDomains();
                    tvSetupADExportObjects.Nodes.Clear();
                    tvSetupADImportObjects.Nodes.Clear();

                    //transfer
                    //no legacy in xmlconfig default manual
                    if (string.IsNullOrEmpty(configxmlsetup.getTransferType()))
                    {
                        rbSetupTransferManual.Checked           = true;
                        rbSetupTransferEmail.Checked            = false;
                        rbSetupTransferFTP.Checked              = false;
                        rbSetupTransferFileShare.Checked        = false;
                        btnSetupEmailConfiguration.Enabled      = false;
                        btnSetupFTPConfiguration.Enabled        = false;
                        btnSetupFileShareConfiguration.Enabled  = false;
                    }

                     
                    txtSetupObjectFileName.Text = configxmlsetup.getDataFileName();
                    // The data file name is filled in only when the profile has none. Any error
                    // leaves the text box empty.
                    if (string.IsNullOrEmpty(txtSetupObjectFileName.Text))
                    {
                        try
                        {
                            if (configxmlsetup.getDirection().ToLower().Equals("export"))
                            {
                                if (!string.IsNullOrEmpty(configxmlsetup.getFileName()))
                                {
                                    string filepath = configxmlsetup.getFileName();
                                    // Derives the default data file from the profile file's base
                                    // name. For example "C:\GALsync\Profiles\Sales.xml" becomes
                                    // "Sales", then strInitialExport\SalesData.xml.
                                    filepath = filepath.Replace("\\", "/").Split('/')[filepath.Replace("\\", "/").Split('/').Length - 1].Substring(0, filepath.Replace("\\", "/").Split('/')[filepath.Replace("\\", "/").Split('/').Length - 1].Length - 4);
                                    filepath = Path.Combine(strInitialExport, filepath + "Data.xml");
                                    configxmlsetup.setDataFileName(filepath);
                                }
                            }
                            if (configxmlsetup.getDirection().ToLower().Equals("import"))
                            {
                                if (!string.IsNullOrEmpty(configxmlsetup.getFileName()))
                                {
                                    string filepath = configxmlsetup.getFileName();
                                    // Same derivation as for export, but placed under
                                    // strInitialImport, so "Sales.xml" becomes
                                    // strInitialImport\SalesData.xml.
                                    filepath = filepath.Replace("\\", "/").Split('/')[filepath.Replace("\\", "/").Split('/').Length - 1].Substring(0, filepath.Replace("\\", "/").Split('/')[filepath.Replace("\\", "/").Split('/').Length - 1].Length - 4);
                                    filepath = Path.Combine(strInitialImport, filepath + "Data.xml");
                                    configxmlsetup.setDataFileName(filepath);
                                }
                            }
                            
                            txtSetupObjectFileName.Text = configxmlsetup.getDataFileName();
                        }
                        catch (Exception) { }
                    }
                    if (configxmlsetup.getTransferType().Equals(TransferType.manual.ToString()))
                    {
                        rbSetupTransferManual.Checked           = true;
                        rbSetupTransferEmail.Checked            = false;
                        rbSetupTransferFTP.Checked              = false;
                        rbSetupTransferFileShare.Checked        = false;
                        btnSetupEmailConfiguration.Enabled      = false;
                        btnSetupFTPConfiguration.Enabled        = false;
                        btnSetupFileShareConfiguration.Enabled  = false;
                    }
                    if (configxmlsetup.getTransferType().Equals(TransferType.email.ToString()))
                    {
                        rbSetupTransferManual.Checked           = false;
                        rbSetupTransferEmail.Checked            = true;
                        rbSetupTransferFTP.Checked              = false;
                        rbSetupTransferFileShare.Checked        = false;
                        btnSetupEmailConfiguration.Enabled      = true;
                        btnSetupFTPConfiguration.Enabled        = false;
                        btnSetupFileShareConfiguration.Enabled  = false;
                    }
                    if (configxmlsetup.getTransferType().Equals(TransferType.ftp.ToString()))
                    {
                        rbSetupTransferManual.Checked           = false;
                        rbSetupTransferEmail.Checked            = false;
                        rbSetupTransferFTP.Checked              = true;
                        rbSetupTransferFileShare.Checked        = false;
                        btnSetupEmailConfiguration.Enabled      = false;
                        btnSetupFTPConfiguration.Enabled        = true;
                        btnSetupFileShareConfiguration.Enabled  = false;
                    }
                    if (configxmlsetup.getTransferType().Equals(TransferType.fileshare.ToString()))
                    {
                        rbSetupTransferManual.Checked           = false;
                        rbSetupTransferEmail.Checked            = false;
                        rbSetupTransferFTP.Checked              = false;
                        rbSetupTransferFileShare.Checked        = true;
                        btnSetupEmailConfiguration.Enabled      = false;
                        btnSetupFTPConfiguration.Enabled        = false;
                        btnSetupFileShareConfiguration.Enabled  = true;
                    }


                    //logs
                    //eventviewer
                    switch (configxmlsetup.getLogEventDetails())
                    {
                        case "low":
                            rbLogEventLow.Checked       = true;
                            break;
                        case "medium":
                            rbLogEventMedium.Checked    = true;
                            break;
                        case "high":
                            rbLogEventHigh.Checked      = true;
                            break;
                        case "ultimate":
                            rbLogEventUltimate.Checked  = true;
                            break;
                        default:
                            rbLogEventLow.Checked       = false;
                            rbLogEventMedium.Checked    = false;
                            rbLogEventHigh.Checked      = false;
                            rbLogEventUltimate.Checked  = false;
                            break;
                    }
                    //logfile
                    switch (configxmlsetup.getLogFileDetails())
                    {
                        case "basic":
                            rbLogFileBasic.Checked      = true;
                            break;
                        case "advanced":
                            rbLogFileAdvanced.Checked   = true;
                            break;
                        case "expert":
                            rbLogFileExpert.Checked     = true;
                            break;
                        case "support":
                            rbLogFileSupport.Checked    = true;
                            break;
                        default:
                            rbLogFileBasic.Checked      = false;
                            rbLogFileAdvanced.Checked   = false;
                            rbLogFileExpert.Checked     = false;
                            rbLogFileSupport.Checked    = false;
                            break;
                    }
                    // Falls back to 7 days when the setting does not convert to an int, or when
                    // NumericUpDown rejects it as outside its Minimum/Maximum.
                    try
                    {
                        int intDays = Convert.ToInt32(configxmlsetup.getLogFileDays());
                        numericLogFile.Value = Convert.ToDecimal(intDays);
                    }
                    catch(Exception)
                    {
                        numericLogFile.Value = 7;
                    }
                    //logemail
                    switch (configxmlsetup.getLogReportsDetails())
                    {
                        case "error":
                            rbLogReportsError.Checked   = true;
                            break;
                        // "summery" must match the value as stored in the config file; changing
                        // the spelling here breaks loading existing profiles.
                        case "summery":
                            rbLogReportsSummery.Checked = true;
                            break;
                        default:
                            rbLogReportsError.Checked   = false;
                            rbLogReportsSummery.Checked = false;
                            break;
                    }
                    chkLogEvent.Checked   = configxmlsetup.getLogEvent();
                    chkLogFile.Checked    = configxmlsetup.getLogFile();
                    chkLogReports.Checked = configxmlsetup.getLogReports();
                    txtLogReportsSmtp.Text = configxmlsetup.getSmtpConfiguration("/xmlconfig/log/smtp").To.ToString();

                }
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining steps, so controls after the failing one keep
                // their previous state.
                MessageBox.Show(ex.Message.ToString(), "Error to load the profiles", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public static string GetWindowsDirectoryName()
        {
            // The same size is passed as the buffer's capacity. GetWindowsDirectory returns 0 on
            // failure, which is turned into an exception.
            StringBuilder pathNameArray = new StringBuilder(261);
            if (GetWindowsDirectory(pathNameArray, 261) != 0)
            {
                return pathNameArray.ToString();
            }
            throw new Exception("Windows Error " + Marshal.GetLastWin32Error() + " at searching the Windows Directory");
        }
        public static string GetSystemDirectoryName()
        {
            return Environment.SystemDirectory;
        }
        public static ReadOnlyCollection<FileInfo>  
        FindFiles(string startDirectory, string filePattern, bool recursive)
        {
            List<FileInfo> fileList = new List<FileInfo>();
            // The collection is read-only so callers cannot change the list that was filled.
            findFiles(new DirectoryInfo(startDirectory), filePattern, recursive, fileList); return new ReadOnlyCollection<FileInfo>(fileList);
        }
        private static void findFiles(DirectoryInfo directory, string filePattern, bool recursive, List<FileInfo> fileList)
        {
            // A null or empty pattern returns every file.
            if (filePattern != null && filePattern.Length > 0)
            {
                // Several patterns are separated by ';', e.g. "*.xml;*.config". A file matching
                // more than one pattern is added once per match.
                string[] filePatterns = filePattern.Split(';'); foreach (string searchPattern in filePatterns)
                {
                    foreach (FileInfo fileInfo in directory.GetFiles(searchPattern))
                        fileList.Add(fileInfo);
                }
            }
            else
            {
                foreach (FileInfo fileInfo in directory.GetFiles())
                    fileList.Add(fileInfo);
            }
            // Walks all subfolders depth first. An unreadable folder makes GetDirectories or
            // GetFiles throw and ends the whole search.
            if (recursive) foreach (DirectoryInfo subDirectory in directory.GetDirectories())
                    findFiles(subDirectory, filePattern, recursive, fileList);
        }
        private void FrmGALsync_Load(object sender, System.EventArgs e)
        {
            loadProfiles();
            // loadProfiles runs first so the lists are filled before the form is shown.
            lblMainHeader.Text = tabControlMain.SelectedTab.Text;
        }

        //save profile
        private void saveProfile()
        {
            if (configxmlsetup != null)
            {
                if (!configxmlsetup.getSaved())
                {

                    // Yes writes the changes to the profile file.
                    if (DialogResult.Yes == MessageBox.Show("Would you like to save the configuration settings in the configuration profile?", "Save profile?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        configxmlsetup.saveConfig();
                    }
                    //reload because of unsaved changes
                    else
                    {
                        // No reloads the profile from disk to drop the unsaved changes, refreshes
                        // the controls, then marks it saved so the question is not asked again.
                        configxmlsetup.loadConfig(configxmlsetup.getFileName());
                        loadProfiles();
                        configxmlsetup.setSaved(true);
                    }
                }
            }
        }
        /// <summary>
        /// Save and Cancel are enabled only while the profile has unsaved changes.
        /// </summary>
        private void saveButtons()
        {
            if (configxmlsetup != null)
            {
                if (configxmlsetup.getSaved())
                {
                    btnSave.Enabled = false;
                    btnCancel.Enabled = false;
                }
                else
                {
                    btnSave.Enabled = true;
                    btnCancel.Enabled = true;
                }
            }
            
        }

        // main side clicks
        private void selectButton(string buttontitle)
        {
            // All menu buttons are reset first, so only the chosen one is shown flat.
            btnMenuSetup.FlatStyle = FlatStyle.Standard;
            btnMenuTest.FlatStyle  = FlatStyle.Standard;
            btnMenuRun.FlatStyle   = FlatStyle.Standard;
            btnMenuLog.FlatStyle   = FlatStyle.Standard;
            btnMenuClose.FlatStyle = FlatStyle.Standard;
            btnMenuAbout.FlatStyle = FlatStyle.Standard;
            btnMenu5.FlatStyle     = FlatStyle.Standard;
            switch (buttontitle)
            {
                case "setup":
                    btnMenuSetup.FlatStyle = FlatStyle.Flat;
                    break;
                case "test":
                    btnMenuTest.FlatStyle = FlatStyle.Flat;
                    // Leaving setup for any other page asks to save pending changes. "setup"
                    // itself does not ask.
                    saveProfile();
                    break;
                case "run":
                    btnMenuRun.FlatStyle = FlatStyle.Flat;
                    saveProfile();
                    break;
                case "logs":
                    btnMenuLog.FlatStyle = FlatStyle.Flat;
                    saveProfile();
                    break;
                case "about":
                    btnMenuAbout.FlatStyle = FlatStyle.Flat;
                    saveProfile();
                    break;
            }
        }
        private void btnMenuSetup_Click(object sender, System.EventArgs e)
        {
            tabControlMain.SelectedTab  = tabPageMainSetup;
            lblMainHeader.Text          = tabPageMainSetup.Text;
            selectButton("setup");
        }
        private void btnMenuTest_Click(object sender, System.EventArgs e)
        {
            tabControlMain.SelectedTab  = tabPageMainTest;
            lblMainHeader.Text          = tabPageMainTest.Text;
            selectButton("test");
        }
        private void btnMenuRun_Click(object sender, System.EventArgs e)
        {
            tabControlMain.SelectedTab  = tabPageMainRun;
            lblMainHeader.Text          = tabPageMainRun.Text;
            selectButton("run");
        }
        private void btnMenuLog_Click(object sender, System.EventArgs e)
        {
            tabControlMain.SelectedTab  = tabPageMainLog;
            lblMainHeader.Text          = tabPageMainLog.Text;
            selectButton("logs");
        }
        private void btnMenuAbout_Click(object sender, System.EventArgs e)
        {
            tabControlMain.SelectedTab  = tabPageMainAbout;
            lblMainHeader.Text          = tabPageMainAbout.Text;
            selectButton("about");
        }

        // setup side clicks
        private void selectSetupButton(string buttontitle)
        {
            // Reset all setup buttons so only the selected one is flat.
            btnSetupControlProfile.FlatStyle    = FlatStyle.Standard;
            btnSetupControlSecurity.FlatStyle   = FlatStyle.Standard;
            btnSetupControlAD.FlatStyle         = FlatStyle.Standard;
            btnSetupControlTransfer.FlatStyle   = FlatStyle.Standard;
            btnSetupControlLogs.FlatStyle       = FlatStyle.Standard;
            btnSetupControlButton01.FlatStyle   = FlatStyle.Standard;
                
            switch (buttontitle)
            {
                case "profile":
                    btnSetupControlProfile.FlatStyle = FlatStyle.Flat;
                    break;
                case "security":
                    btnSetupControlSecurity.FlatStyle = FlatStyle.Flat;
                    break;
                case "directory":
                    btnSetupControlAD.FlatStyle = FlatStyle.Flat;
                    break;
                case "transfer":
                    btnSetupControlTransfer.FlatStyle = FlatStyle.Flat;
                    break;
                case "logs":
                    btnSetupControlLogs.FlatStyle = FlatStyle.Flat;
                    break;
            }
        }
        private void btnSetupControlProfile_Click(object sender, System.EventArgs e)
        {
            tabControlSetup.SelectedTab = tabPageSetupProfile;
            selectSetupButton("profile");
        }
        private void btnSetupControlSecurity_Click(object sender, System.EventArgs e)
        {
            if(configxmlsetup != null)
            {
                tabControlSetup.SelectedTab = tabPageSetupSecurity;
                selectSetupButton("security");
            }
        }
        private void btnSetupControlAD_Click(object sender, System.EventArgs e)
        {
            if (configxmlsetup != null)
            {
                // The AD tab depends on the profile direction. With any other direction the tab
                // stays unchanged, but the button is still marked.
                if (configxmlsetup.getDirection().Equals(DirectionType.export.ToString()))
                {
                    tabControlSetup.SelectedTab = tabPageSetupActiveDirectoryExport;
                }
                if (configxmlsetup.getDirection().Equals(DirectionType.import.ToString()))
                {
                    tabControlSetup.SelectedTab = tabPageSetupActiveDirectoryImport;
                }
                selectSetupButton("directory");
            }
        }
        private void btnSetupControlTransfer_Click(object sender, System.EventArgs e)
        {
            if(configxmlsetup != null)
            {
                tabControlSetup.SelectedTab = tabPageSetupTransfer;
                selectSetupButton("transfer");
            }
        }
        private void btnSetupControlLogs_Click(object sender, System.EventArgs e)
        {
             if(configxmlsetup != null)
            {
                tabControlSetup.SelectedTab = tabPageSetupLog;
                selectSetupButton("logs");
            }
        }

        private void lblHelpIcon_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("Please use external help manual. Support at http://www.support.example", "Help", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        private void btnMenuClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        private void tabControlSetup_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //View exclusion
            if (!tabControlSetup.SelectedTab.Equals(tabPageSetupProfile) && (configxmlsetup == null || string.IsNullOrEmpty(configxmlsetup.getFileName())))
            {
                tabControlSetup.SelectedTab = tabPageSetupProfile;
            }
            //save profile when changing tabcontrol only for profile, is triggered by the other controls too and couses another save confirm window
            if (tabControlSetup.SelectedTab.Equals(tabPageSetupProfile) && configxmlsetup != null && !configxmlsetup.getSaved())
            {
                saveProfile();
            }

        }
        private void btnMainProfileNext_Click(object sender, System.EventArgs e)
        {
            tabControlMain.SelectedTab  = tabPageMainSetup;
            tabControlSetup.SelectedTab = tabPageSetupSecurity;
            lblMainHeader.Text          = tabPageSetupSecurity.Text;
        }
        private void btnSetupProfileNew_Click(object sender, System.EventArgs e)
        {
            FrmProfile frmprofile = new FrmProfile(true);
            frmprofile.ShowDialog();
            // The dialog's result is replaced by null right away. With configxmlsetup null,
            // loadProfiles takes the list branch and rescans the folder, so the new file shows up
            // there.
            this.configxmlsetup = frmprofile.getConfigFile();
            frmprofile.Dispose();
            //call
            this.configxmlsetup = null;
            this.loadProfiles();
        }
        private void btnSetupProfileCopy_Click(object sender, System.EventArgs e)
        {
            if (configxmlsetup != null)
            {
                FrmProfile frmprofile = new FrmProfile(false);
                frmprofile.setConfigFile(configxmlsetup);
                frmprofile.ShowDialog();
                this.configxmlsetup = frmprofile.getConfigFile();
                frmprofile.Dispose();
                //call
                this.configxmlsetup = null;
                this.loadProfiles();
            }
            else
            {
                MessageBox.Show("Please select a configuration profile.", "No selection", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void btnSetupProfileDelete_Click(object sender, System.EventArgs e)
        {
            if (configxmlsetup != null)
            {
                if (MessageBox.Show("Do you want to delete the selected profile file?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The registry value is removed whether or not the file deletion succeeded.
                    DeleteFile(configxmlsetup.getFileName());
                    //delete registry
                    try
                    {
                        using (RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\LannoTia\GALsync\Profiles"))
                        {
                            // The registry value name is the profile name followed by the
                            // direction, e.g. "Sales" + "export" gives "Salesexport". Any failure,
                            // including a missing value or no write access to HKLM, is ignored.
                            registryKey.DeleteValue(configxmlsetup.getProfileName() + configxmlsetup.getDirection());
                        }
                    }
                    catch (Exception) { }
                    //call
                    this.configxmlsetup = null;
                    this.loadProfiles();
                }
            }
            else
            {
                MessageBox.Show("Please select a configuration profile.", "No selection", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        public static bool DeleteFile(string filePath)
        {
            // Failures are reported to the user and signalled by returning false, not by an
            // exception.
            try { System.IO.File.Delete(filePath); } catch (Exception ex)
            { System.Windows.Forms.MessageBox.Show("File '" + filePath + "' could not delete: " + ex.Message, System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); return false; }
            return true;
        }
        private void rbSetupSecurityNoCrypt_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for both losing and gaining the check; only gaining it applies
            // no encryption.
            if (rbSetupSecurityNoCrypt.Checked)
            {
                configxmlsetup.setNoCrypt();
            }
        }
        private void rbSetupSecurityKeysSym_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on both check and uncheck, so switching between the security options always
            // marks the profile unsaved.
            configxmlsetup.setSaved(false);
            if (rbSetupSecurityKeysSym.Checked)
            {
                btnSetupSecurityKeySymGenerate.Enabled = true;
                btnSetupSecurityKeySymOpen.Enabled = true;
                btnSetupSecurityKeyAsymGenerate.Enabled = false;
                btnSetupSecurityKeyAsymOpen.Enabled = false;
            }
            else
            {
                // Unchecking turns off only the symmetric buttons; the option that gains the check
                // sets its own.
                btnSetupSecurityKeySymGenerate.Enabled = false;
                btnSetupSecurityKeySymOpen.Enabled = false;
            }
        }
        private void rbSetupSecurityKeysAsym_CheckedChanged(object sender, EventArgs e)
        {
            configxmlsetup.setSaved(false);
            if (rbSetupSecurityKeysAsym.Checked)
            {
                if (DirectionType.export.ToString().Equals(configxmlsetup.getDirection()))
                {
                    btnSetupSecurityKeyAsymGenerate.Enabled = false;
                    btnSetupSecurityKeyAsymOpen.Enabled = true;
                }
                if (DirectionType.import.ToString().Equals(configxmlsetup.getDirection()))
                {
                    btnSetupSecurityKeyAsymGenerate.Enabled = true;
                    btnSetupSecurityKeyAsymOpen.Enabled = false;
                }
                btnSetupSecurityKeySymGenerate.Enabled = false;
                btnSetupSecurityKeySymOpen.Enabled = false;
            }
            else
            {
                // Unchecking turns off only the asymmetric buttons; the option that gains the
                // check sets its own.
                btnSetupSecurityKeyAsymGenerate.Enabled = false;
                btnSetupSecurityKeyAsymOpen.Enabled = false;
            }
        }
        private void btnSetupADExportLdapAdd_Click(object sender, EventArgs e)
        {
            // Tree and property list refer to the previous domain selection and are cleared before
            // it changes.
            tvSetupADExportObjects.Nodes.Clear();
            lvSetupADExportProperties.Items.Clear();
            chkSetupADExportProperties.Checked = false;
            chkSetupADExportProperties.Enabled = false;
            // A new domain is expected at the end of the list, so when the count grew the last
            // entry is checked.
            int domainCountBefore = listViewSetupADExportDomains.Items.Count;
            FrmLdap frmexportldap = new FrmLdap(configxmlsetup);
            frmexportldap.ShowDialog();
            configxmlsetup = frmexportldap.getConfigFile();
            frmexportldap.Dispose();
            loadDomains();
            int domainCountAfter = listViewSetupADExportDomains.Items.Count;
            if (domainCountBefore < domainCountAfter)
            {
                listViewSetupADExportDomains.Items[domainCountAfter - 1].Checked = true;
            }
        }
        private void btnSetupADExportLdapEdit_Click(object sender, EventArgs e)
        {
            tvSetupADExportObjects.Nodes.Clear();
            lvSetupADExportProperties.Items.Clear();
            chkSetupADExportProperties.Checked = false;
            chkSetupADExportProperties.Enabled = false;
            // Edits the domain held in ldapsetup; the dialog returns the updated config.
            FrmLdap frmexportldap = new FrmLdap(configxmlsetup, ldapsetup);
            frmexportldap.ShowDialog();
            configxmlsetup = frmexportldap.getConfigFile();
            frmexportldap.Dispose();
            loadDomains();
        }
        private void btnSetupADExportLdapDelete_Click(object sender, EventArgs e)
        {
            tvSetupADExportObjects.Nodes.Clear();
            lvSetupADExportProperties.Items.Clear();
            chkSetupADExportProperties.Checked = false;
            chkSetupADExportProperties.Enabled = false;
            // Removes the domain held in ldapsetup and reloads the domain list.
            configxmlsetup.delDomain(ldapsetup);
            tvSetupADExportObjects.Nodes.Clear();
            loadDomains();
        }
        private void btnSetupADExportLdapShow_Click(object sender, EventArgs e)
        {
            try
            {
                loadSetupADExportCheckedTreeView(ldapsetup);
                // Filling the tree is not a user change; the profile is marked saved afterwards.
                // If loading throws, the flag is left as it was.
                configxmlsetup.setSaved(true);
            }
            catch (Exception) { }
        }
        private void tvSetupADExportObjects_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            try
            {
                // A node of another type makes the cast throw before the list is cleared, so the
                // previous properties stay visible.
                DirectoryEntryNode myDirectoryEntryNode = (DirectoryEntryNode)e.Node;
                DirectoryEntry de = myDirectoryEntryNode.DirectoryEntry;
                lvSetupADExportProperties.Items.Clear();
                
                foreach (string attribute in de.Properties.PropertyNames)
                {
                    PropertyValueCollection pvc = de.Properties[attribute];
                    foreach (Object value in pvc)
                    {
                        // A multi-valued attribute gives one row per value, with the attribute
                        // name repeated.
                        string[] data = { attribute, value.ToString() };
                        lvSetupADExportProperties.Items.Add(new ListViewItem(data));
                    }
                }
            }
            catch (Exception)
            { }
        }
    }
}
