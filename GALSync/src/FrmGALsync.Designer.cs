using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Data;
using System.Security.AccessControl;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.XPath;
using System.DirectoryServices;
using Microsoft.Win32;

using SecureData;

namespace GALSync
{
    public partial class FrmGALsync : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGALsync));
            this.panelMenu = new System.Windows.Forms.Panel();
            this.btnMenu5 = new System.Windows.Forms.Button();
            this.btnMenuAbout = new System.Windows.Forms.Button();
            this.btnMenuClose = new System.Windows.Forms.Button();
            this.btnMenuLog = new System.Windows.Forms.Button();
            this.btnMenuRun = new System.Windows.Forms.Button();
            this.btnMenuTest = new System.Windows.Forms.Button();
            this.btnMenuSetup = new System.Windows.Forms.Button();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageMainSetup = new System.Windows.Forms.TabPage();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panelSetupTabControl = new System.Windows.Forms.Panel();
            this.btnSetupControlButton01 = new System.Windows.Forms.Button();
            this.btnSetupControlLogs = new System.Windows.Forms.Button();
            this.btnSetupControlTransfer = new System.Windows.Forms.Button();
            this.btnSetupControlAD = new System.Windows.Forms.Button();
            this.btnSetupControlSecurity = new System.Windows.Forms.Button();
            this.btnSetupControlProfile = new System.Windows.Forms.Button();
            this.lblSetupSelectedProfile = new System.Windows.Forms.Label();
            this.tabControlSetup = new System.Windows.Forms.TabControl();
            this.tabPageSetupProfile = new System.Windows.Forms.TabPage();
            this.btnSetupProfileDelete = new System.Windows.Forms.Button();
            this.lblSetupProfileText = new System.Windows.Forms.Label();
            this.listViewSetupProfile = new System.Windows.Forms.ListView();
            this.btnSetupProfileCopy = new System.Windows.Forms.Button();
            this.btnSetupProfileNew = new System.Windows.Forms.Button();
            this.tabPageSetupSecurity = new System.Windows.Forms.TabPage();
            this.lblSetupSecurityLabel02 = new System.Windows.Forms.Label();
            this.lblSetupSecurityLabel04 = new System.Windows.Forms.Label();
            this.lblSetupSecurityLabel03 = new System.Windows.Forms.Label();
            this.btnSetupSecurityKeySymOpen = new System.Windows.Forms.Button();
            this.btnSetupSecurityKeySymGenerate = new System.Windows.Forms.Button();
            this.rbSetupSecurityKeysSym = new System.Windows.Forms.RadioButton();
            this.rbSetupSecurityNoCrypt = new System.Windows.Forms.RadioButton();
            this.lblSetupSecurityLabel06 = new System.Windows.Forms.Label();
            this.lblSetupSecurityLabel05 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblSetupSecurityLabel07 = new System.Windows.Forms.Label();
            this.lblSetupSecurityLabel01 = new System.Windows.Forms.Label();
            this.btnSetupSecurityKeyAsymOpen = new System.Windows.Forms.Button();
            this.btnSetupSecurityKeyAsymGenerate = new System.Windows.Forms.Button();
            this.rbSetupSecurityKeysAsym = new System.Windows.Forms.RadioButton();
            this.tabPageSetupActiveDirectoryExport = new System.Windows.Forms.TabPage();
            this.chkSetupADExportProperties = new System.Windows.Forms.CheckBox();
            this.btnSetupADExportLdapShow = new System.Windows.Forms.Button();
            this.listViewSetupADExportDomains = new System.Windows.Forms.ListView();
            this.btnSetupADExportLdapEdit = new System.Windows.Forms.Button();
            this.lvSetupADExportProperties = new System.Windows.Forms.ListView();
            this.btnSetupADExportLdapDelete = new System.Windows.Forms.Button();
            this.btnSetupADExportLdapNew = new System.Windows.Forms.Button();
            this.tvSetupADExportObjects = new CheckedTreeView.CheckedTreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabPageSetupActiveDirectoryImport = new System.Windows.Forms.TabPage();
            this.listboxDomain = new System.Windows.Forms.ListBox();
            this.txtSetupADCreateOU = new System.Windows.Forms.TextBox();
            this.btnSetupADCreateOU = new System.Windows.Forms.Button();
            this.btnSetupADEditProperty = new System.Windows.Forms.Button();
            this.lvSetupADImportProperties = new System.Windows.Forms.ListView();
            this.tvSetupADImportObjects = new CheckedTreeView.CheckedTreeView();
            this.lblText1 = new System.Windows.Forms.Label();
            this.txtSetupADImportLdapPassword = new SecureData.SecureStringTextBox();
            this.txtSetupADImportLdapPath = new System.Windows.Forms.TextBox();
            this.txtSetupADImportLdapUser = new System.Windows.Forms.TextBox();
            this.lblSetupADImportLdapPath = new System.Windows.Forms.Label();
            this.lblSetupADImportLdapUser = new System.Windows.Forms.Label();
            this.lblSetupADImportLdapPassword = new System.Windows.Forms.Label();
            this.btnSetupADImportShow = new System.Windows.Forms.Button();
            this.tabPageSetupTransfer = new System.Windows.Forms.TabPage();
            this.btnSetupEmailConfiguration = new System.Windows.Forms.Button();
            this.rbSetupTransferEmail = new System.Windows.Forms.RadioButton();
            this.lblSetupTransferLabel03 = new System.Windows.Forms.Label();
            this.lblSetupTransferLabel02 = new System.Windows.Forms.Label();
            this.lblSetupTransferLabel01 = new System.Windows.Forms.Label();
            this.btnSetupFileShareConfiguration = new System.Windows.Forms.Button();
            this.btnSetupFTPConfiguration = new System.Windows.Forms.Button();
            this.rbSetupTransferFileShare = new System.Windows.Forms.RadioButton();
            this.rbSetupTransferFTP = new System.Windows.Forms.RadioButton();
            this.rbSetupTransferManual = new System.Windows.Forms.RadioButton();
            this.lblSetupObjectFileName = new System.Windows.Forms.Label();
            this.btnSetupObjectFile = new System.Windows.Forms.Button();
            this.txtSetupObjectFileName = new System.Windows.Forms.TextBox();
            this.tabPageSetupLog = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnLogReportsConfiguration = new System.Windows.Forms.Button();
            this.lblLogReportsSmtp = new System.Windows.Forms.Label();
            this.txtLogReportsSmtp = new System.Windows.Forms.TextBox();
            this.rbLogReportsSummery = new System.Windows.Forms.RadioButton();
            this.rbLogReportsError = new System.Windows.Forms.RadioButton();
            this.chkLogReports = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblLogConfigLabel07 = new System.Windows.Forms.Label();
            this.lblLogConfigLabel06 = new System.Windows.Forms.Label();
            this.lblLogConfigLabel05 = new System.Windows.Forms.Label();
            this.lblLogConfigLabel04 = new System.Windows.Forms.Label();
            this.rbLogFileSupport = new System.Windows.Forms.RadioButton();
            this.lblLogConfigDeleteFiles02 = new System.Windows.Forms.Label();
            this.numericLogFile = new System.Windows.Forms.NumericUpDown();
            this.lblLogConfigDeleteFiles01 = new System.Windows.Forms.Label();
            this.rbLogFileExpert = new System.Windows.Forms.RadioButton();
            this.rbLogFileAdvanced = new System.Windows.Forms.RadioButton();
            this.rbLogFileBasic = new System.Windows.Forms.RadioButton();
            this.chkLogFile = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.rbLogEventUltimate = new System.Windows.Forms.RadioButton();
            this.lblLogConfigLabel03 = new System.Windows.Forms.Label();
            this.lblLogConfigLabel01 = new System.Windows.Forms.Label();
            this.lblLogConfigLabel02 = new System.Windows.Forms.Label();
            this.rbLogEventHigh = new System.Windows.Forms.RadioButton();
            this.rbLogEventMedium = new System.Windows.Forms.RadioButton();
            this.rbLogEventLow = new System.Windows.Forms.RadioButton();
            this.chkLogEvent = new System.Windows.Forms.CheckBox();
            this.tabPageMainTest = new System.Windows.Forms.TabPage();
            this.lblTestSelectedProfile = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.btnTestProfileGo = new System.Windows.Forms.Button();
            this.txtTestStandardOutput = new System.Windows.Forms.TextBox();
            this.listViewTestProfile = new System.Windows.Forms.ListView();
            this.tabPageMainRun = new System.Windows.Forms.TabPage();
            this.lblRunSelectedProfile = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.btnRunScheduler = new System.Windows.Forms.Button();
            this.btnRunProfileGo = new System.Windows.Forms.Button();
            this.txtRunStandardOutput = new System.Windows.Forms.TextBox();
            this.listViewRunProfile = new System.Windows.Forms.ListView();
            this.tabPageMainLog = new System.Windows.Forms.TabPage();
            this.listViewLogFiles = new System.Windows.Forms.ListView();
            this.label25 = new System.Windows.Forms.Label();
            this.listViewLogProfile = new System.Windows.Forms.ListView();
            this.tabPageMainAbout = new System.Windows.Forms.TabPage();
            this.button7 = new System.Windows.Forms.Button();
            this.label35 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.groupBoxVersion = new System.Windows.Forms.GroupBox();
            this.lblAboutVersion = new System.Windows.Forms.Label();
            this.groupBoxProduct = new System.Windows.Forms.GroupBox();
            this.lblAboutSerialText = new System.Windows.Forms.Label();
            this.lblAboutProductText = new System.Windows.Forms.Label();
            this.lblAboutSerial = new System.Windows.Forms.Label();
            this.lblAboutProduct = new System.Windows.Forms.Label();
            this.groupBoxCustomer = new System.Windows.Forms.GroupBox();
            this.lblAboutContactsText = new System.Windows.Forms.Label();
            this.lblAboutCompanyText = new System.Windows.Forms.Label();
            this.lblAboutNameText = new System.Windows.Forms.Label();
            this.lblAboutContacts = new System.Windows.Forms.Label();
            this.lblAboutCompany = new System.Windows.Forms.Label();
            this.lblAboutName = new System.Windows.Forms.Label();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.lblHeaderVersion = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblHeaderProductName = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbHelpIcon = new System.Windows.Forms.PictureBox();
            this.lblMainHeader = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelMenu.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageMainSetup.SuspendLayout();
            this.panelSetupTabControl.SuspendLayout();
            this.tabControlSetup.SuspendLayout();
            this.tabPageSetupProfile.SuspendLayout();
            this.tabPageSetupSecurity.SuspendLayout();
            this.tabPageSetupActiveDirectoryExport.SuspendLayout();
            this.tabPageSetupActiveDirectoryImport.SuspendLayout();
            this.tabPageSetupTransfer.SuspendLayout();
            this.tabPageSetupLog.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericLogFile)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tabPageMainTest.SuspendLayout();
            this.tabPageMainRun.SuspendLayout();
            this.tabPageMainLog.SuspendLayout();
            this.tabPageMainAbout.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBoxVersion.SuspendLayout();
            this.groupBoxProduct.SuspendLayout();
            this.groupBoxCustomer.SuspendLayout();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelMain.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHelpIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMenu
            // 
            this.panelMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panelMenu.BackColor = System.Drawing.SystemColors.Control;
            this.panelMenu.Controls.Add(this.btnMenu5);
            this.panelMenu.Controls.Add(this.btnMenuAbout);
            this.panelMenu.Controls.Add(this.btnMenuClose);
            this.panelMenu.Controls.Add(this.btnMenuLog);
            this.panelMenu.Controls.Add(this.btnMenuRun);
            this.panelMenu.Controls.Add(this.btnMenuTest);
            this.panelMenu.Controls.Add(this.btnMenuSetup);
            this.panelMenu.Location = new System.Drawing.Point(0, 83);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new System.Drawing.Size(126, 580);
            this.panelMenu.TabIndex = 1;
            // 
            // btnMenu5
            // 
            this.btnMenu5.Location = new System.Drawing.Point(10, 298);
            this.btnMenu5.Name = "btnMenu5";
            this.btnMenu5.Size = new System.Drawing.Size(109, 67);
            this.btnMenu5.TabIndex = 6;
            this.btnMenu5.UseVisualStyleBackColor = true;
            this.btnMenu5.Visible = false;
            // 
            // btnMenuAbout
            // 
            this.btnMenuAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMenuAbout.Image = global::GALSync.Properties.Resources.about;
            this.btnMenuAbout.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnMenuAbout.Location = new System.Drawing.Point(10, 508);
            this.btnMenuAbout.Name = "btnMenuAbout";
            this.btnMenuAbout.Size = new System.Drawing.Size(109, 67);
            this.btnMenuAbout.TabIndex = 5;
            this.btnMenuAbout.Text = "&About";
            this.btnMenuAbout.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnMenuAbout, "View licence information");
            this.btnMenuAbout.UseVisualStyleBackColor = true;
            this.btnMenuAbout.Click += new System.EventHandler(this.btnMenuAbout_Click);
            // 
            // btnMenuClose
            // 
            this.btnMenuClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMenuClose.Image = global::GALSync.Properties.Resources.close;
            this.btnMenuClose.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnMenuClose.Location = new System.Drawing.Point(10, 435);
            this.btnMenuClose.Name = "btnMenuClose";
            this.btnMenuClose.Size = new System.Drawing.Size(109, 67);
            this.btnMenuClose.TabIndex = 4;
            this.btnMenuClose.Text = "Close";
            this.btnMenuClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnMenuClose, "Close this program");
            this.btnMenuClose.UseVisualStyleBackColor = true;
            this.btnMenuClose.Click += new System.EventHandler(this.btnMenuClose_Click);
            // 
            // btnMenuLog
            // 
            this.btnMenuLog.Image = global::GALSync.Properties.Resources.logging;
            this.btnMenuLog.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnMenuLog.Location = new System.Drawing.Point(10, 225);
            this.btnMenuLog.Name = "btnMenuLog";
            this.btnMenuLog.Size = new System.Drawing.Size(109, 67);
            this.btnMenuLog.TabIndex = 3;
            this.btnMenuLog.Text = "&Logs";
            this.btnMenuLog.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnMenuLog, "View log files");
            this.btnMenuLog.UseVisualStyleBackColor = true;
            this.btnMenuLog.Click += new System.EventHandler(this.btnMenuLog_Click);
            // 
            // btnMenuRun
            // 
            this.btnMenuRun.Image = global::GALSync.Properties.Resources.rules;
            this.btnMenuRun.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnMenuRun.Location = new System.Drawing.Point(10, 152);
            this.btnMenuRun.Name = "btnMenuRun";
            this.btnMenuRun.Size = new System.Drawing.Size(109, 67);
            this.btnMenuRun.TabIndex = 2;
            this.btnMenuRun.Text = "&Run";
            this.btnMenuRun.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnMenuRun, "Run a configuration profile or configure scheduled execution");
            this.btnMenuRun.UseVisualStyleBackColor = true;
            this.btnMenuRun.Click += new System.EventHandler(this.btnMenuRun_Click);
            // 
            // btnMenuTest
            // 
            this.btnMenuTest.Image = global::GALSync.Properties.Resources.ruletest;
            this.btnMenuTest.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnMenuTest.Location = new System.Drawing.Point(10, 79);
            this.btnMenuTest.Name = "btnMenuTest";
            this.btnMenuTest.Size = new System.Drawing.Size(109, 67);
            this.btnMenuTest.TabIndex = 1;
            this.btnMenuTest.Text = "&Test";
            this.btnMenuTest.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnMenuTest, "Test a configuration profile without changing data");
            this.btnMenuTest.UseVisualStyleBackColor = true;
            this.btnMenuTest.Click += new System.EventHandler(this.btnMenuTest_Click);
            // 
            // btnMenuSetup
            // 
            this.btnMenuSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMenuSetup.Image = global::GALSync.Properties.Resources.setup;
            this.btnMenuSetup.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnMenuSetup.Location = new System.Drawing.Point(10, 6);
            this.btnMenuSetup.Name = "btnMenuSetup";
            this.btnMenuSetup.Size = new System.Drawing.Size(109, 67);
            this.btnMenuSetup.TabIndex = 0;
            this.btnMenuSetup.Text = "Setu&p";
            this.btnMenuSetup.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnMenuSetup, "Configure profiles for export or import");
            this.btnMenuSetup.UseVisualStyleBackColor = true;
            this.btnMenuSetup.Click += new System.EventHandler(this.btnMenuSetup_Click);
            // 
            // tabControlMain
            // 
            this.tabControlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlMain.Controls.Add(this.tabPageMainSetup);
            this.tabControlMain.Controls.Add(this.tabPageMainTest);
            this.tabControlMain.Controls.Add(this.tabPageMainRun);
            this.tabControlMain.Controls.Add(this.tabPageMainLog);
            this.tabControlMain.Controls.Add(this.tabPageMainAbout);
            this.tabControlMain.Location = new System.Drawing.Point(3, 16);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.Padding = new System.Drawing.Point(0, 0);
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(855, 562);
            this.tabControlMain.TabIndex = 0;
            // 
            // tabPageMainSetup
            // 
            this.tabPageMainSetup.AutoScroll = true;
            this.tabPageMainSetup.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMainSetup.Controls.Add(this.btnCancel);
            this.tabPageMainSetup.Controls.Add(this.btnSave);
            this.tabPageMainSetup.Controls.Add(this.panelSetupTabControl);
            this.tabPageMainSetup.Controls.Add(this.lblSetupSelectedProfile);
            this.tabPageMainSetup.Controls.Add(this.tabControlSetup);
            this.tabPageMainSetup.Location = new System.Drawing.Point(4, 28);
            this.tabPageMainSetup.Name = "tabPageMainSetup";
            this.tabPageMainSetup.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMainSetup.Size = new System.Drawing.Size(847, 530);
            this.tabPageMainSetup.TabIndex = 0;
            this.tabPageMainSetup.Text = "Setup";
            this.tabPageMainSetup.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Image = global::GALSync.Properties.Resources.cancel;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(754, 496);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnCancel, "Do not save modifications");
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Image = global::GALSync.Properties.Resources.save;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(660, 496);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 30);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "&Save";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnSave, "save all settings");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panelSetupTabControl
            // 
            this.panelSetupTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSetupTabControl.Controls.Add(this.btnSetupControlButton01);
            this.panelSetupTabControl.Controls.Add(this.btnSetupControlLogs);
            this.panelSetupTabControl.Controls.Add(this.btnSetupControlTransfer);
            this.panelSetupTabControl.Controls.Add(this.btnSetupControlAD);
            this.panelSetupTabControl.Controls.Add(this.btnSetupControlSecurity);
            this.panelSetupTabControl.Controls.Add(this.btnSetupControlProfile);
            this.panelSetupTabControl.Location = new System.Drawing.Point(3, 0);
            this.panelSetupTabControl.Name = "panelSetupTabControl";
            this.panelSetupTabControl.Size = new System.Drawing.Size(865, 33);
            this.panelSetupTabControl.TabIndex = 0;
            // 
            // btnSetupControlButton01
            // 
            this.btnSetupControlButton01.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetupControlButton01.Location = new System.Drawing.Point(705, 1);
            this.btnSetupControlButton01.Name = "btnSetupControlButton01";
            this.btnSetupControlButton01.Size = new System.Drawing.Size(120, 30);
            this.btnSetupControlButton01.TabIndex = 5;
            this.btnSetupControlButton01.UseVisualStyleBackColor = true;
            this.btnSetupControlButton01.Visible = false;
            // 
            // btnSetupControlLogs
            // 
            this.btnSetupControlLogs.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetupControlLogs.Location = new System.Drawing.Point(565, 1);
            this.btnSetupControlLogs.Name = "btnSetupControlLogs";
            this.btnSetupControlLogs.Size = new System.Drawing.Size(120, 30);
            this.btnSetupControlLogs.TabIndex = 4;
            this.btnSetupControlLogs.Text = "Lo&gs";
            this.toolTip1.SetToolTip(this.btnSetupControlLogs, "Log settings define the protocol type and level for a given profile");
            this.btnSetupControlLogs.UseVisualStyleBackColor = true;
            this.btnSetupControlLogs.Click += new System.EventHandler(this.btnSetupControlLogs_Click);
            // 
            // btnSetupControlTransfer
            // 
            this.btnSetupControlTransfer.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetupControlTransfer.Location = new System.Drawing.Point(425, 1);
            this.btnSetupControlTransfer.Name = "btnSetupControlTransfer";
            this.btnSetupControlTransfer.Size = new System.Drawing.Size(120, 30);
            this.btnSetupControlTransfer.TabIndex = 3;
            this.btnSetupControlTransfer.Text = "Trans&fer";
            this.toolTip1.SetToolTip(this.btnSetupControlTransfer, "Transfer settings define the transport protocol for exchangeing data for a given " +
                    "profile");
            this.btnSetupControlTransfer.UseVisualStyleBackColor = true;
            this.btnSetupControlTransfer.Click += new System.EventHandler(this.btnSetupControlTransfer_Click);
            // 
            // btnSetupControlAD
            // 
            this.btnSetupControlAD.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetupControlAD.Location = new System.Drawing.Point(285, 1);
            this.btnSetupControlAD.Name = "btnSetupControlAD";
            this.btnSetupControlAD.Size = new System.Drawing.Size(120, 30);
            this.btnSetupControlAD.TabIndex = 2;
            this.btnSetupControlAD.Text = "D&irectory";
            this.toolTip1.SetToolTip(this.btnSetupControlAD, "Directory settings define all configurations regarding the objects you export or " +
                    "import for a given profile");
            this.btnSetupControlAD.UseVisualStyleBackColor = true;
            this.btnSetupControlAD.Click += new System.EventHandler(this.btnSetupControlAD_Click);
            // 
            // btnSetupControlSecurity
            // 
            this.btnSetupControlSecurity.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetupControlSecurity.Location = new System.Drawing.Point(145, 1);
            this.btnSetupControlSecurity.Name = "btnSetupControlSecurity";
            this.btnSetupControlSecurity.Size = new System.Drawing.Size(120, 30);
            this.btnSetupControlSecurity.TabIndex = 1;
            this.btnSetupControlSecurity.Text = "Sec&urity";
            this.toolTip1.SetToolTip(this.btnSetupControlSecurity, "Securtity settings define the level of data encryption for a given profile");
            this.btnSetupControlSecurity.UseVisualStyleBackColor = true;
            this.btnSetupControlSecurity.Click += new System.EventHandler(this.btnSetupControlSecurity_Click);
            // 
            // btnSetupControlProfile
            // 
            this.btnSetupControlProfile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetupControlProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetupControlProfile.Location = new System.Drawing.Point(5, 1);
            this.btnSetupControlProfile.Name = "btnSetupControlProfile";
            this.btnSetupControlProfile.Size = new System.Drawing.Size(120, 30);
            this.btnSetupControlProfile.TabIndex = 0;
            this.btnSetupControlProfile.Text = "Profile";
            this.toolTip1.SetToolTip(this.btnSetupControlProfile, "Profiles represent a certain set of configuration settings for a specific import" +
                    " or export");
            this.btnSetupControlProfile.UseVisualStyleBackColor = true;
            this.btnSetupControlProfile.Click += new System.EventHandler(this.btnSetupControlProfile_Click);
            // 
            // lblSetupSelectedProfile
            // 
            this.lblSetupSelectedProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSetupSelectedProfile.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblSetupSelectedProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetupSelectedProfile.ForeColor = System.Drawing.Color.White;
            this.lblSetupSelectedProfile.Location = new System.Drawing.Point(3, 497);
            this.lblSetupSelectedProfile.Name = "lblSetupSelectedProfile";
            this.lblSetupSelectedProfile.Size = new System.Drawing.Size(651, 27);
            this.lblSetupSelectedProfile.TabIndex = 1;
            this.lblSetupSelectedProfile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabControlSetup
            // 
            this.tabControlSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlSetup.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlSetup.Controls.Add(this.tabPageSetupProfile);
            this.tabControlSetup.Controls.Add(this.tabPageSetupSecurity);
            this.tabControlSetup.Controls.Add(this.tabPageSetupActiveDirectoryExport);
            this.tabControlSetup.Controls.Add(this.tabPageSetupActiveDirectoryImport);
            this.tabControlSetup.Controls.Add(this.tabPageSetupTransfer);
            this.tabControlSetup.Controls.Add(this.tabPageSetupLog);
            this.tabControlSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlSetup.Location = new System.Drawing.Point(3, 3);
            this.tabControlSetup.Name = "tabControlSetup";
            this.tabControlSetup.SelectedIndex = 0;
            this.tabControlSetup.Size = new System.Drawing.Size(848, 487);
            this.tabControlSetup.TabIndex = 0;
            this.tabControlSetup.SelectedIndexChanged += new System.EventHandler(this.tabControlSetup_SelectedIndexChanged);
            // 
            // tabPageSetupProfile
            // 
            this.tabPageSetupProfile.AutoScroll = true;
            this.tabPageSetupProfile.Controls.Add(this.btnSetupProfileDelete);
            this.tabPageSetupProfile.Controls.Add(this.lblSetupProfileText);
            this.tabPageSetupProfile.Controls.Add(this.listViewSetupProfile);
            this.tabPageSetupProfile.Controls.Add(this.btnSetupProfileCopy);
            this.tabPageSetupProfile.Controls.Add(this.btnSetupProfileNew);
            this.tabPageSetupProfile.Location = new System.Drawing.Point(4, 30);
            this.tabPageSetupProfile.Name = "tabPageSetupProfile";
            this.tabPageSetupProfile.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSetupProfile.Size = new System.Drawing.Size(840, 453);
            this.tabPageSetupProfile.TabIndex = 0;
            this.tabPageSetupProfile.Text = "Profile";
            this.tabPageSetupProfile.UseVisualStyleBackColor = true;
            // 
            // btnSetupProfileDelete
            // 
            this.btnSetupProfileDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnSetupProfileDelete.Location = new System.Drawing.Point(568, 420);
            this.btnSetupProfileDelete.Name = "btnSetupProfileDelete";
            this.btnSetupProfileDelete.Size = new System.Drawing.Size(200, 30);
            this.btnSetupProfileDelete.TabIndex = 5;
            this.btnSetupProfileDelete.Text = "&Delete Configuration Profile";
            this.toolTip1.SetToolTip(this.btnSetupProfileDelete, "The file containing the configuration settings of the selected profile will be d" +
                    "eleted.");
            this.btnSetupProfileDelete.UseVisualStyleBackColor = true;
            this.btnSetupProfileDelete.Click += new System.EventHandler(this.btnSetupProfileDelete_Click);
            // 
            // lblSetupProfileText
            // 
            this.lblSetupProfileText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSetupProfileText.AutoSize = true;
            this.lblSetupProfileText.Location = new System.Drawing.Point(3, 18);
            this.lblSetupProfileText.Name = "lblSetupProfileText";
            this.lblSetupProfileText.Size = new System.Drawing.Size(493, 18);
            this.lblSetupProfileText.TabIndex = 4;
            this.lblSetupProfileText.Text = "Create a new configuration profile or choose a configuration profile to edit.";
            // 
            // listViewSetupProfile
            // 
            this.listViewSetupProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewSetupProfile.CheckBoxes = true;
            this.listViewSetupProfile.FullRowSelect = true;
            this.listViewSetupProfile.GridLines = true;
            this.listViewSetupProfile.Location = new System.Drawing.Point(3, 53);
            this.listViewSetupProfile.MultiSelect = false;
            this.listViewSetupProfile.Name = "listViewSetupProfile";
            this.listViewSetupProfile.Size = new System.Drawing.Size(813, 361);
            this.listViewSetupProfile.TabIndex = 3;
            this.listViewSetupProfile.UseCompatibleStateImageBehavior = false;
            this.listViewSetupProfile.View = System.Windows.Forms.View.Details;
            this.listViewSetupProfile.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewSetupProfile_ItemCheck);
            // 
            // btnSetupProfileCopy
            // 
            this.btnSetupProfileCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnSetupProfileCopy.Location = new System.Drawing.Point(317, 420);
            this.btnSetupProfileCopy.Name = "btnSetupProfileCopy";
            this.btnSetupProfileCopy.Size = new System.Drawing.Size(200, 30);
            this.btnSetupProfileCopy.TabIndex = 1;
            this.btnSetupProfileCopy.Text = "C&opy Configuration Profile";
            this.toolTip1.SetToolTip(this.btnSetupProfileCopy, "A new profile will be created containing all settings of the selected configurat" +
                    "ion profile");
            this.btnSetupProfileCopy.UseVisualStyleBackColor = true;
            this.btnSetupProfileCopy.Click += new System.EventHandler(this.btnSetupProfileCopy_Click);
            // 
            // btnSetupProfileNew
            // 
            this.btnSetupProfileNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnSetupProfileNew.Location = new System.Drawing.Point(64, 420);
            this.btnSetupProfileNew.Name = "btnSetupProfileNew";
            this.btnSetupProfileNew.Size = new System.Drawing.Size(200, 30);
            this.btnSetupProfileNew.TabIndex = 0;
            this.btnSetupProfileNew.Text = "&New Configuration Profile";
            this.toolTip1.SetToolTip(this.btnSetupProfileNew, "A new profile will  be  created represented by a file containing all settings y" +
                    "ou will configure");
            this.btnSetupProfileNew.UseVisualStyleBackColor = true;
            this.btnSetupProfileNew.Click += new System.EventHandler(this.btnSetupProfileNew_Click);
            // 
            // tabPageSetupSecurity
            // 
            this.tabPageSetupSecurity.AutoScroll = true;
            this.tabPageSetupSecurity.Controls.Add(this.lblSetupSecurityLabel02);
            this.tabPageSetupSecurity.Controls.Add(this.lblSetupSecurityLabel04);
            this.tabPageSetupSecurity.Controls.Add(this.lblSetupSecurityLabel03);
            this.tabPageSetupSecurity.Controls.Add(this.btnSetupSecurityKeySymOpen);
            this.tabPageSetupSecurity.Controls.Add(this.btnSetupSecurityKeySymGenerate);
            this.tabPageSetupSecurity.Controls.Add(this.rbSetupSecurityKeysSym);
            this.tabPageSetupSecurity.Controls.Add(this.rbSetupSecurityNoCrypt);
            this.tabPageSetupSecurity.Controls.Add(this.lblSetupSecurityLabel06);
            this.tabPageSetupSecurity.Controls.Add(this.lblSetupSecurityLabel05);
            this.tabPageSetupSecurity.Controls.Add(this.label6);
            this.tabPageSetupSecurity.Controls.Add(this.lblSetupSecurityLabel07);
            this.tabPageSetupSecurity.Controls.Add(this.lblSetupSecurityLabel01);
            this.tabPageSetupSecurity.Controls.Add(this.btnSetupSecurityKeyAsymOpen);
            this.tabPageSetupSecurity.Controls.Add(this.btnSetupSecurityKeyAsymGenerate);
            this.tabPageSetupSecurity.Controls.Add(this.rbSetupSecurityKeysAsym);
            this.tabPageSetupSecurity.Location = new System.Drawing.Point(4, 30);
            this.tabPageSetupSecurity.Name = "tabPageSetupSecurity";
            this.tabPageSetupSecurity.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSetupSecurity.Size = new System.Drawing.Size(840, 453);
            this.tabPageSetupSecurity.TabIndex = 1;
            this.tabPageSetupSecurity.Text = "Security";
            this.tabPageSetupSecurity.UseVisualStyleBackColor = true;
            // 
            // lblSetupSecurityLabel02
            // 
            this.lblSetupSecurityLabel02.AutoSize = true;
            this.lblSetupSecurityLabel02.Location = new System.Drawing.Point(250, 146);
            this.lblSetupSecurityLabel02.Name = "lblSetupSecurityLabel02";
            this.lblSetupSecurityLabel02.Size = new System.Drawing.Size(331, 18);
            this.lblSetupSecurityLabel02.TabIndex = 26;
            this.lblSetupSecurityLabel02.Text = "Create a key and share this key with your partner.";
            // 
            // lblSetupSecurityLabel04
            // 
            this.lblSetupSecurityLabel04.AutoSize = true;
            this.lblSetupSecurityLabel04.Location = new System.Drawing.Point(250, 234);
            this.lblSetupSecurityLabel04.Name = "lblSetupSecurityLabel04";
            this.lblSetupSecurityLabel04.Size = new System.Drawing.Size(447, 18);
            this.lblSetupSecurityLabel04.TabIndex = 25;
            this.lblSetupSecurityLabel04.Text = "Generate Key: A file is created which you may send to your partner.";
            // 
            // lblSetupSecurityLabel03
            // 
            this.lblSetupSecurityLabel03.AutoSize = true;
            this.lblSetupSecurityLabel03.Location = new System.Drawing.Point(250, 184);
            this.lblSetupSecurityLabel03.Name = "lblSetupSecurityLabel03";
            this.lblSetupSecurityLabel03.Size = new System.Drawing.Size(357, 18);
            this.lblSetupSecurityLabel03.TabIndex = 24;
            this.lblSetupSecurityLabel03.Text = "Open Key : Insert File you received from your partner.";
            // 
            // btnSetupSecurityKeySymOpen
            // 
            this.btnSetupSecurityKeySymOpen.Location = new System.Drawing.Point(60, 178);
            this.btnSetupSecurityKeySymOpen.Name = "btnSetupSecurityKeySymOpen";
            this.btnSetupSecurityKeySymOpen.Size = new System.Drawing.Size(115, 30);
            this.btnSetupSecurityKeySymOpen.TabIndex = 23;
            this.btnSetupSecurityKeySymOpen.Text = "Open &Key";
            this.btnSetupSecurityKeySymOpen.UseVisualStyleBackColor = true;
            this.btnSetupSecurityKeySymOpen.Click += new System.EventHandler(this.btnSetupSecurityKeySymOpen_Click);
            // 
            // btnSetupSecurityKeySymGenerate
            // 
            this.btnSetupSecurityKeySymGenerate.Location = new System.Drawing.Point(60, 228);
            this.btnSetupSecurityKeySymGenerate.Name = "btnSetupSecurityKeySymGenerate";
            this.btnSetupSecurityKeySymGenerate.Size = new System.Drawing.Size(115, 30);
            this.btnSetupSecurityKeySymGenerate.TabIndex = 22;
            this.btnSetupSecurityKeySymGenerate.Text = "G&enerate Key";
            this.btnSetupSecurityKeySymGenerate.UseVisualStyleBackColor = true;
            this.btnSetupSecurityKeySymGenerate.Click += new System.EventHandler(this.btnSetupSecurityKeySymGenerate_Click);
            // 
            // rbSetupSecurityKeysSym
            // 
            this.rbSetupSecurityKeysSym.AutoSize = true;
            this.rbSetupSecurityKeysSym.Location = new System.Drawing.Point(31, 142);
            this.rbSetupSecurityKeysSym.Name = "rbSetupSecurityKeysSym";
            this.rbSetupSecurityKeysSym.Size = new System.Drawing.Size(137, 22);
            this.rbSetupSecurityKeysSym.TabIndex = 21;
            this.rbSetupSecurityKeysSym.Text = "&Symmetric Keys";
            this.rbSetupSecurityKeysSym.UseVisualStyleBackColor = true;
            this.rbSetupSecurityKeysSym.CheckedChanged += new System.EventHandler(this.rbSetupSecurityKeysSym_CheckedChanged);
            // 
            // rbSetupSecurityNoCrypt
            // 
            this.rbSetupSecurityNoCrypt.AutoSize = true;
            this.rbSetupSecurityNoCrypt.Checked = true;
            this.rbSetupSecurityNoCrypt.Location = new System.Drawing.Point(31, 82);
            this.rbSetupSecurityNoCrypt.Name = "rbSetupSecurityNoCrypt";
            this.rbSetupSecurityNoCrypt.Size = new System.Drawing.Size(123, 22);
            this.rbSetupSecurityNoCrypt.TabIndex = 14;
            this.rbSetupSecurityNoCrypt.TabStop = true;
            this.rbSetupSecurityNoCrypt.Text = "&No Encryption";
            this.rbSetupSecurityNoCrypt.UseVisualStyleBackColor = true;
            this.rbSetupSecurityNoCrypt.CheckedChanged += new System.EventHandler(this.rbSetupSecurityNoCrypt_CheckedChanged);
            // 
            // lblSetupSecurityLabel06
            // 
            this.lblSetupSecurityLabel06.AutoSize = true;
            this.lblSetupSecurityLabel06.Location = new System.Drawing.Point(250, 315);
            this.lblSetupSecurityLabel06.Name = "lblSetupSecurityLabel06";
            this.lblSetupSecurityLabel06.Size = new System.Drawing.Size(532, 18);
            this.lblSetupSecurityLabel06.TabIndex = 13;
            this.lblSetupSecurityLabel06.Text = "Export: Store the received file with the public key you received from your partn" +
                "er.";
            // 
            // lblSetupSecurityLabel05
            // 
            this.lblSetupSecurityLabel05.AutoSize = true;
            this.lblSetupSecurityLabel05.Location = new System.Drawing.Point(250, 296);
            this.lblSetupSecurityLabel05.Name = "lblSetupSecurityLabel05";
            this.lblSetupSecurityLabel05.Size = new System.Drawing.Size(405, 18);
            this.lblSetupSecurityLabel05.TabIndex = 12;
            this.lblSetupSecurityLabel05.Text = "Import: Create a public key and send this key to your partner.";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(250, 402);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(415, 42);
            this.label6.TabIndex = 11;
            this.label6.Text = "Generate Key: A file is created which you send to your partner. Only if you want " +
                "to import directory data received from your partner.";
            // 
            // lblSetupSecurityLabel07
            // 
            this.lblSetupSecurityLabel07.Location = new System.Drawing.Point(250, 350);
            this.lblSetupSecurityLabel07.Name = "lblSetupSecurityLabel07";
            this.lblSetupSecurityLabel07.Size = new System.Drawing.Size(357, 39);
            this.lblSetupSecurityLabel07.TabIndex = 10;
            this.lblSetupSecurityLabel07.Text = "Open Key : Insert File you received from your partner. Only if you want to export" +
                " your directory.";
            // 
            // lblSetupSecurityLabel01
            // 
            this.lblSetupSecurityLabel01.Location = new System.Drawing.Point(38, 22);
            this.lblSetupSecurityLabel01.Name = "lblSetupSecurityLabel01";
            this.lblSetupSecurityLabel01.Size = new System.Drawing.Size(695, 45);
            this.lblSetupSecurityLabel01.TabIndex = 8;
            this.lblSetupSecurityLabel01.Text = "Choose the security level. Encryption is used to secure the data file which conta" +
                "ins all the directory objects to synchronize.";
            // 
            // btnSetupSecurityKeyAsymOpen
            // 
            this.btnSetupSecurityKeyAsymOpen.Enabled = false;
            this.btnSetupSecurityKeyAsymOpen.Location = new System.Drawing.Point(60, 356);
            this.btnSetupSecurityKeyAsymOpen.Name = "btnSetupSecurityKeyAsymOpen";
            this.btnSetupSecurityKeyAsymOpen.Size = new System.Drawing.Size(115, 30);
            this.btnSetupSecurityKeyAsymOpen.TabIndex = 5;
            this.btnSetupSecurityKeyAsymOpen.Text = "&Open Key";
            this.btnSetupSecurityKeyAsymOpen.UseVisualStyleBackColor = true;
            this.btnSetupSecurityKeyAsymOpen.Click += new System.EventHandler(this.btnSetupSecurityKeyAsymOpen_Click);
            // 
            // btnSetupSecurityKeyAsymGenerate
            // 
            this.btnSetupSecurityKeyAsymGenerate.Enabled = false;
            this.btnSetupSecurityKeyAsymGenerate.Location = new System.Drawing.Point(60, 408);
            this.btnSetupSecurityKeyAsymGenerate.Name = "btnSetupSecurityKeyAsymGenerate";
            this.btnSetupSecurityKeyAsymGenerate.Size = new System.Drawing.Size(115, 30);
            this.btnSetupSecurityKeyAsymGenerate.TabIndex = 4;
            this.btnSetupSecurityKeyAsymGenerate.Text = "&Generate Key";
            this.btnSetupSecurityKeyAsymGenerate.UseVisualStyleBackColor = true;
            this.btnSetupSecurityKeyAsymGenerate.Click += new System.EventHandler(this.btnSetupSecurityKeyAsymGenerate_Click);
            // 
            // rbSetupSecurityKeysAsym
            // 
            this.rbSetupSecurityKeysAsym.AutoSize = true;
            this.rbSetupSecurityKeysAsym.Location = new System.Drawing.Point(31, 292);
            this.rbSetupSecurityKeysAsym.Name = "rbSetupSecurityKeysAsym";
            this.rbSetupSecurityKeysAsym.Size = new System.Drawing.Size(144, 22);
            this.rbSetupSecurityKeysAsym.TabIndex = 1;
            this.rbSetupSecurityKeysAsym.Text = "As&ymmetric Keys";
            this.rbSetupSecurityKeysAsym.UseVisualStyleBackColor = true;
            this.rbSetupSecurityKeysAsym.CheckedChanged += new System.EventHandler(this.rbSetupSecurityKeysAsym_CheckedChanged);
            // 
            // tabPageSetupActiveDirectoryExport
            // 
            this.tabPageSetupActiveDirectoryExport.AutoScroll = true;
            this.tabPageSetupActiveDirectoryExport.Controls.Add(this.chkSetupADExportProperties);
            this.tabPageSetupActiveDirectoryExport.Controls.Add(this.btnSetupADExportLdapShow);
            this.tabPageSetupActiveDirectoryExport.Controls.Add(this.listViewSetupADExportDomains);
            this.tabPageSetupActiveDirectoryExport.Controls.Add(this.btnSetupADExportLdapEdit);
            this.tabPageSetupActiveDirectoryExport.Controls.Add(this.lvSetupADExportProperties);
            this.tabPageSetupActiveDirectoryExport.Controls.Add(this.btnSetupADExportLdapDelete);
            this.tabPageSetupActiveDirectoryExport.Controls.Add(this.btnSetupADExportLdapNew);
            this.tabPageSetupActiveDirectoryExport.Controls.Add(this.tvSetupADExportObjects);
            this.tabPageSetupActiveDirectoryExport.Location = new System.Drawing.Point(4, 30);
            this.tabPageSetupActiveDirectoryExport.Name = "tabPageSetupActiveDirectoryExport";
            this.tabPageSetupActiveDirectoryExport.Size = new System.Drawing.Size(840, 453);
            this.tabPageSetupActiveDirectoryExport.TabIndex = 2;
            this.tabPageSetupActiveDirectoryExport.Text = "Active Directory";
            this.tabPageSetupActiveDirectoryExport.UseVisualStyleBackColor = true;
            this.tabPageSetupActiveDirectoryExport.Click += new System.EventHandler(this.tabPageSetupActiveDirectoryExport_Click);
            // 
            // chkSetupADExportProperties
            // 
            this.chkSetupADExportProperties.AutoSize = true;
            this.chkSetupADExportProperties.Enabled = false;
            this.chkSetupADExportProperties.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSetupADExportProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSetupADExportProperties.Location = new System.Drawing.Point(3, 200);
            this.chkSetupADExportProperties.Name = "chkSetupADExportProperties";
            this.chkSetupADExportProperties.Size = new System.Drawing.Size(149, 21);
            this.chkSetupADExportProperties.TabIndex = 29;
            this.chkSetupADExportProperties.Text = "Select all properties";
            this.chkSetupADExportProperties.UseVisualStyleBackColor = true;
            this.chkSetupADExportProperties.CheckedChanged += new System.EventHandler(this.chkSetupADExportProperties_CheckedChanged);
            // 
            // btnSetupADExportLdapShow
            // 
            this.btnSetupADExportLdapShow.AutoSize = true;
            this.btnSetupADExportLdapShow.Enabled = false;
            this.btnSetupADExportLdapShow.Location = new System.Drawing.Point(374, 158);
            this.btnSetupADExportLdapShow.Name = "btnSetupADExportLdapShow";
            this.btnSetupADExportLdapShow.Size = new System.Drawing.Size(100, 30);
            this.btnSetupADExportLdapShow.TabIndex = 28;
            this.btnSetupADExportLdapShow.Text = "S&how";
            this.toolTip1.SetToolTip(this.btnSetupADExportLdapShow, "Connect to domain and select objects");
            this.btnSetupADExportLdapShow.UseVisualStyleBackColor = true;
            this.btnSetupADExportLdapShow.Click += new System.EventHandler(this.btnSetupADExportLdapShow_Click);
            // 
            // listViewSetupADExportDomains
            // 
            this.listViewSetupADExportDomains.CheckBoxes = true;
            this.listViewSetupADExportDomains.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewSetupADExportDomains.FullRowSelect = true;
            this.listViewSetupADExportDomains.GridLines = true;
            this.listViewSetupADExportDomains.Location = new System.Drawing.Point(3, 6);
            this.listViewSetupADExportDomains.Name = "listViewSetupADExportDomains";
            this.listViewSetupADExportDomains.Size = new System.Drawing.Size(471, 134);
            this.listViewSetupADExportDomains.TabIndex = 23;
            this.listViewSetupADExportDomains.UseCompatibleStateImageBehavior = false;
            this.listViewSetupADExportDomains.View = System.Windows.Forms.View.Details;
            this.listViewSetupADExportDomains.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewSetupADExportDomains_ItemCheck);
            // 
            // btnSetupADExportLdapEdit
            // 
            this.btnSetupADExportLdapEdit.AutoSize = true;
            this.btnSetupADExportLdapEdit.Enabled = false;
            this.btnSetupADExportLdapEdit.Location = new System.Drawing.Point(126, 158);
            this.btnSetupADExportLdapEdit.Name = "btnSetupADExportLdapEdit";
            this.btnSetupADExportLdapEdit.Size = new System.Drawing.Size(100, 30);
            this.btnSetupADExportLdapEdit.TabIndex = 27;
            this.btnSetupADExportLdapEdit.Text = "&Edit";
            this.toolTip1.SetToolTip(this.btnSetupADExportLdapEdit, "Modify domain access");
            this.btnSetupADExportLdapEdit.UseVisualStyleBackColor = true;
            this.btnSetupADExportLdapEdit.Click += new System.EventHandler(this.btnSetupADExportLdapEdit_Click);
            // 
            // lvSetupADExportProperties
            // 
            this.lvSetupADExportProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lvSetupADExportProperties.CheckBoxes = true;
            this.lvSetupADExportProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvSetupADExportProperties.FullRowSelect = true;
            this.lvSetupADExportProperties.Location = new System.Drawing.Point(3, 224);
            this.lvSetupADExportProperties.Name = "lvSetupADExportProperties";
            this.lvSetupADExportProperties.Size = new System.Drawing.Size(471, 226);
            this.lvSetupADExportProperties.TabIndex = 26;
            this.lvSetupADExportProperties.UseCompatibleStateImageBehavior = false;
            this.lvSetupADExportProperties.View = System.Windows.Forms.View.Details;
            this.lvSetupADExportProperties.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvSetupADExportProperties_ItemCheck);
            // 
            // btnSetupADExportLdapDelete
            // 
            this.btnSetupADExportLdapDelete.AutoSize = true;
            this.btnSetupADExportLdapDelete.Enabled = false;
            this.btnSetupADExportLdapDelete.Location = new System.Drawing.Point(250, 158);
            this.btnSetupADExportLdapDelete.Name = "btnSetupADExportLdapDelete";
            this.btnSetupADExportLdapDelete.Size = new System.Drawing.Size(100, 30);
            this.btnSetupADExportLdapDelete.TabIndex = 25;
            this.btnSetupADExportLdapDelete.Text = "&Delete";
            this.toolTip1.SetToolTip(this.btnSetupADExportLdapDelete, "Delete domain access con figuration");
            this.btnSetupADExportLdapDelete.UseVisualStyleBackColor = true;
            this.btnSetupADExportLdapDelete.Click += new System.EventHandler(this.btnSetupADExportLdapDelete_Click);
            // 
            // btnSetupADExportLdapNew
            // 
            this.btnSetupADExportLdapNew.AutoSize = true;
            this.btnSetupADExportLdapNew.Location = new System.Drawing.Point(3, 158);
            this.btnSetupADExportLdapNew.Name = "btnSetupADExportLdapNew";
            this.btnSetupADExportLdapNew.Size = new System.Drawing.Size(100, 30);
            this.btnSetupADExportLdapNew.TabIndex = 24;
            this.btnSetupADExportLdapNew.Text = "&New";
            this.toolTip1.SetToolTip(this.btnSetupADExportLdapNew, "Configure access to one or multiple domain in the forest");
            this.btnSetupADExportLdapNew.UseVisualStyleBackColor = true;
            this.btnSetupADExportLdapNew.Click += new System.EventHandler(this.btnSetupADExportLdapAdd_Click);
            // 
            // tvSetupADExportObjects
            // 
            this.tvSetupADExportObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tvSetupADExportObjects.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvSetupADExportObjects.FullRowSelect = true;
            this.tvSetupADExportObjects.ImageIndex = 0;
            this.tvSetupADExportObjects.ImageList = this.imageList1;
            this.tvSetupADExportObjects.Location = new System.Drawing.Point(480, 6);
            this.tvSetupADExportObjects.Name = "tvSetupADExportObjects";
            this.tvSetupADExportObjects.SelectedImageIndex = 0;
            this.tvSetupADExportObjects.Size = new System.Drawing.Size(354, 444);
            this.tvSetupADExportObjects.TabIndex = 0;
            this.tvSetupADExportObjects.AfterChoose += new CheckedTreeView.AfterChooseEventHandler(this.tvSetupADExportObjects_AfterChoose);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Folder");
            this.imageList1.Images.SetKeyName(1, "User");
            this.imageList1.Images.SetKeyName(2, "Group");
            this.imageList1.Images.SetKeyName(3, "Contact");
            this.imageList1.Images.SetKeyName(4, "ContactGroup");
            // 
            // tabPageSetupActiveDirectoryImport
            // 
            this.tabPageSetupActiveDirectoryImport.AutoScroll = true;
            this.tabPageSetupActiveDirectoryImport.Controls.Add(this.listboxDomain);
            this.tabPageSetupActiveDirectoryImport.Controls.Add(this.txtSetupADCreateOU);
            this.tabPageSetupActiveDirectoryImport.Controls.Add(this.btnSetupADCreateOU);
            this.tabPageSetupActiveDirectoryImport.Controls.Add(this.btnSetupADEditProperty);
            this.tabPageSetupActiveDirectoryImport.Controls.Add(this.lvSetupADImportProperties);
            this.tabPageSetupActiveDirectoryImport.Controls.Add(this.tvSetupADImportObjects);
            this.tabPageSetupActiveDirectoryImport.Controls.Add(this.lblText1);
            this.tabPageSetupActiveDirectoryImport.Controls.Add(this.txtSetupADImportLdapPassword);
            this.tabPageSetupActiveDirectoryImport.Controls.Add(this.txtSetupADImportLdapPath);
            this.tabPageSetupActiveDirectoryImport.Controls.Add(this.txtSetupADImportLdapUser);
            this.tabPageSetupActiveDirectoryImport.Controls.Add(this.lblSetupADImportLdapPath);
            this.tabPageSetupActiveDirectoryImport.Controls.Add(this.lblSetupADImportLdapUser);
            this.tabPageSetupActiveDirectoryImport.Controls.Add(this.lblSetupADImportLdapPassword);
            this.tabPageSetupActiveDirectoryImport.Controls.Add(this.btnSetupADImportShow);
            this.tabPageSetupActiveDirectoryImport.Location = new System.Drawing.Point(4, 30);
            this.tabPageSetupActiveDirectoryImport.Name = "tabPageSetupActiveDirectoryImport";
            this.tabPageSetupActiveDirectoryImport.Size = new System.Drawing.Size(840, 453);
            this.tabPageSetupActiveDirectoryImport.TabIndex = 6;
            this.tabPageSetupActiveDirectoryImport.Text = "ActiveDirectory";
            this.tabPageSetupActiveDirectoryImport.UseVisualStyleBackColor = true;
            // 
            // listboxDomain
            // 
            this.listboxDomain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listboxDomain.FormattingEnabled = true;
            this.listboxDomain.ItemHeight = 18;
            this.listboxDomain.Location = new System.Drawing.Point(6, 63);
            this.listboxDomain.Name = "listboxDomain";
            this.listboxDomain.Size = new System.Drawing.Size(454, 76);
            this.listboxDomain.TabIndex = 106;
            this.listboxDomain.SelectedIndexChanged += new System.EventHandler(this.listboxDomain_SelectedIndexChanged);
            // 
            // txtSetupADCreateOU
            // 
            this.txtSetupADCreateOU.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSetupADCreateOU.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSetupADCreateOU.Enabled = false;
            this.txtSetupADCreateOU.Location = new System.Drawing.Point(466, 426);
            this.txtSetupADCreateOU.Name = "txtSetupADCreateOU";
            this.txtSetupADCreateOU.Size = new System.Drawing.Size(262, 24);
            this.txtSetupADCreateOU.TabIndex = 105;
            // 
            // btnSetupADCreateOU
            // 
            this.btnSetupADCreateOU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetupADCreateOU.Enabled = false;
            this.btnSetupADCreateOU.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetupADCreateOU.Location = new System.Drawing.Point(734, 426);
            this.btnSetupADCreateOU.Name = "btnSetupADCreateOU";
            this.btnSetupADCreateOU.Size = new System.Drawing.Size(100, 24);
            this.btnSetupADCreateOU.TabIndex = 104;
            this.btnSetupADCreateOU.Text = "Create OU";
            this.btnSetupADCreateOU.UseVisualStyleBackColor = true;
            this.btnSetupADCreateOU.Click += new System.EventHandler(this.btnSetupADCreateOU_Click);
            // 
            // btnSetupADEditProperty
            // 
            this.btnSetupADEditProperty.Enabled = false;
            this.btnSetupADEditProperty.Location = new System.Drawing.Point(340, 256);
            this.btnSetupADEditProperty.Name = "btnSetupADEditProperty";
            this.btnSetupADEditProperty.Size = new System.Drawing.Size(120, 30);
            this.btnSetupADEditProperty.TabIndex = 103;
            this.btnSetupADEditProperty.Text = "Edit property";
            this.btnSetupADEditProperty.UseVisualStyleBackColor = true;
            this.btnSetupADEditProperty.Click += new System.EventHandler(this.btnSetupADEditProperty_Click);
            // 
            // lvSetupADImportProperties
            // 
            this.lvSetupADImportProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lvSetupADImportProperties.CheckBoxes = true;
            this.lvSetupADImportProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvSetupADImportProperties.FullRowSelect = true;
            this.lvSetupADImportProperties.Location = new System.Drawing.Point(3, 292);
            this.lvSetupADImportProperties.Name = "lvSetupADImportProperties";
            this.lvSetupADImportProperties.Size = new System.Drawing.Size(457, 158);
            this.lvSetupADImportProperties.TabIndex = 102;
            this.lvSetupADImportProperties.UseCompatibleStateImageBehavior = false;
            this.lvSetupADImportProperties.View = System.Windows.Forms.View.Details;
            this.lvSetupADImportProperties.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvSetupADImportProperties_ItemCheck);
            // 
            // tvSetupADImportObjects
            // 
            this.tvSetupADImportObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tvSetupADImportObjects.CheckBoxes = true;
            this.tvSetupADImportObjects.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvSetupADImportObjects.ImageIndex = 0;
            this.tvSetupADImportObjects.ImageList = this.imageList1;
            this.tvSetupADImportObjects.Location = new System.Drawing.Point(466, 4);
            this.tvSetupADImportObjects.Name = "tvSetupADImportObjects";
            this.tvSetupADImportObjects.SelectedImageIndex = 0;
            this.tvSetupADImportObjects.Size = new System.Drawing.Size(368, 416);
            this.tvSetupADImportObjects.TabIndex = 0;
            this.tvSetupADImportObjects.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvSetupADImportObjects_BeforeCheck);
            // 
            // lblText1
            // 
            this.lblText1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblText1.Location = new System.Drawing.Point(3, 3);
            this.lblText1.Name = "lblText1";
            this.lblText1.Size = new System.Drawing.Size(457, 64);
            this.lblText1.TabIndex = 95;
            this.lblText1.Text = "Strongly recommended to create before a new OU containing the imported data. For " +
                "import account must have WRITE permission to the organizational unit objects sh" +
                "ould be imported to.";
            // 
            // txtSetupADImportLdapPassword
            // 
            ((System.Windows.Forms.TextBoxBase)(this.txtSetupADImportLdapPassword)).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSetupADImportLdapPassword.Location = new System.Drawing.Point(86, 226);
            this.txtSetupADImportLdapPassword.Name = "txtSetupADImportLdapPassword";
            ((System.Windows.Forms.TextBox)(this.txtSetupADImportLdapPassword)).PasswordChar = '*';
            this.txtSetupADImportLdapPassword.ProtectedText = "";
            this.txtSetupADImportLdapPassword.Size = new System.Drawing.Size(374, 24);
            this.txtSetupADImportLdapPassword.TabIndex = 94;
            this.txtSetupADImportLdapPassword.TextChanged += new System.EventHandler(this.txtSetupADImportLdapPassword_TextChanged);
            // 
            // txtSetupADImportLdapPath
            // 
            this.txtSetupADImportLdapPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSetupADImportLdapPath.Location = new System.Drawing.Point(86, 151);
            this.txtSetupADImportLdapPath.Name = "txtSetupADImportLdapPath";
            this.txtSetupADImportLdapPath.Size = new System.Drawing.Size(374, 24);
            this.txtSetupADImportLdapPath.TabIndex = 92;
            this.toolTip1.SetToolTip(this.txtSetupADImportLdapPath, "syntax: LDAP://dc=<domain>,dc=<suffix>  i.e.  LDAP://dc=mycompany,dc=com  or  LDAP" +
                    "://dc=sales,dc=mycompany,dc=com");
            this.txtSetupADImportLdapPath.TextChanged += new System.EventHandler(this.txtSetupADImportLdapPath_TextChanged);
            // 
            // txtSetupADImportLdapUser
            // 
            this.txtSetupADImportLdapUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSetupADImportLdapUser.Location = new System.Drawing.Point(86, 189);
            this.txtSetupADImportLdapUser.Name = "txtSetupADImportLdapUser";
            this.txtSetupADImportLdapUser.Size = new System.Drawing.Size(374, 24);
            this.txtSetupADImportLdapUser.TabIndex = 93;
            this.txtSetupADImportLdapUser.TextChanged += new System.EventHandler(this.txtSetupADImportLdapUser_TextChanged);
            // 
            // lblSetupADImportLdapPath
            // 
            this.lblSetupADImportLdapPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSetupADImportLdapPath.AutoSize = true;
            this.lblSetupADImportLdapPath.BackColor = System.Drawing.Color.Transparent;
            this.lblSetupADImportLdapPath.Location = new System.Drawing.Point(0, 151);
            this.lblSetupADImportLdapPath.Name = "lblSetupADImportLdapPath";
            this.lblSetupADImportLdapPath.Size = new System.Drawing.Size(80, 18);
            this.lblSetupADImportLdapPath.TabIndex = 89;
            this.lblSetupADImportLdapPath.Text = "LDAP Path";
            // 
            // lblSetupADImportLdapUser
            // 
            this.lblSetupADImportLdapUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSetupADImportLdapUser.AutoSize = true;
            this.lblSetupADImportLdapUser.BackColor = System.Drawing.Color.Transparent;
            this.lblSetupADImportLdapUser.Location = new System.Drawing.Point(0, 189);
            this.lblSetupADImportLdapUser.Name = "lblSetupADImportLdapUser";
            this.lblSetupADImportLdapUser.Size = new System.Drawing.Size(77, 18);
            this.lblSetupADImportLdapUser.TabIndex = 90;
            this.lblSetupADImportLdapUser.Text = "Username";
            // 
            // lblSetupADImportLdapPassword
            // 
            this.lblSetupADImportLdapPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSetupADImportLdapPassword.AutoSize = true;
            this.lblSetupADImportLdapPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblSetupADImportLdapPassword.Location = new System.Drawing.Point(0, 228);
            this.lblSetupADImportLdapPassword.Name = "lblSetupADImportLdapPassword";
            this.lblSetupADImportLdapPassword.Size = new System.Drawing.Size(75, 18);
            this.lblSetupADImportLdapPassword.TabIndex = 91;
            this.lblSetupADImportLdapPassword.Text = "Password";
            // 
            // btnSetupADImportShow
            // 
            this.btnSetupADImportShow.Location = new System.Drawing.Point(208, 256);
            this.btnSetupADImportShow.Name = "btnSetupADImportShow";
            this.btnSetupADImportShow.Size = new System.Drawing.Size(100, 30);
            this.btnSetupADImportShow.TabIndex = 88;
            this.btnSetupADImportShow.Text = "S&how";
            this.btnSetupADImportShow.UseVisualStyleBackColor = true;
            this.btnSetupADImportShow.Click += new System.EventHandler(this.btnSetupADImportShow_Click);
            // 
            // tabPageSetupTransfer
            // 
            this.tabPageSetupTransfer.AutoScroll = true;
            this.tabPageSetupTransfer.Controls.Add(this.btnSetupEmailConfiguration);
            this.tabPageSetupTransfer.Controls.Add(this.rbSetupTransferEmail);
            this.tabPageSetupTransfer.Controls.Add(this.lblSetupTransferLabel03);
            this.tabPageSetupTransfer.Controls.Add(this.lblSetupTransferLabel02);
            this.tabPageSetupTransfer.Controls.Add(this.lblSetupTransferLabel01);
            this.tabPageSetupTransfer.Controls.Add(this.btnSetupFileShareConfiguration);
            this.tabPageSetupTransfer.Controls.Add(this.btnSetupFTPConfiguration);
            this.tabPageSetupTransfer.Controls.Add(this.rbSetupTransferFileShare);
            this.tabPageSetupTransfer.Controls.Add(this.rbSetupTransferFTP);
            this.tabPageSetupTransfer.Controls.Add(this.rbSetupTransferManual);
            this.tabPageSetupTransfer.Controls.Add(this.lblSetupObjectFileName);
            this.tabPageSetupTransfer.Controls.Add(this.btnSetupObjectFile);
            this.tabPageSetupTransfer.Controls.Add(this.txtSetupObjectFileName);
            this.tabPageSetupTransfer.Location = new System.Drawing.Point(4, 30);
            this.tabPageSetupTransfer.Name = "tabPageSetupTransfer";
            this.tabPageSetupTransfer.Size = new System.Drawing.Size(840, 453);
            this.tabPageSetupTransfer.TabIndex = 4;
            this.tabPageSetupTransfer.Text = "Transfer";
            this.tabPageSetupTransfer.UseVisualStyleBackColor = true;
            // 
            // btnSetupEmailConfiguration
            // 
            this.btnSetupEmailConfiguration.Enabled = false;
            this.btnSetupEmailConfiguration.Location = new System.Drawing.Point(245, 302);
            this.btnSetupEmailConfiguration.Name = "btnSetupEmailConfiguration";
            this.btnSetupEmailConfiguration.Size = new System.Drawing.Size(156, 30);
            this.btnSetupEmailConfiguration.TabIndex = 23;
            this.btnSetupEmailConfiguration.Text = "Config&uration";
            this.btnSetupEmailConfiguration.UseVisualStyleBackColor = true;
            this.btnSetupEmailConfiguration.Click += new System.EventHandler(this.btnSetupEmailConfiguration_Click);
            // 
            // rbSetupTransferEmail
            // 
            this.rbSetupTransferEmail.AutoSize = true;
            this.rbSetupTransferEmail.Location = new System.Drawing.Point(63, 306);
            this.rbSetupTransferEmail.Name = "rbSetupTransferEmail";
            this.rbSetupTransferEmail.Size = new System.Drawing.Size(71, 22);
            this.rbSetupTransferEmail.TabIndex = 22;
            this.rbSetupTransferEmail.Text = "&E-mail";
            this.rbSetupTransferEmail.UseVisualStyleBackColor = true;
            this.rbSetupTransferEmail.CheckedChanged += new System.EventHandler(this.rbSetupTransferEMAIL_CheckedChanged);
            // 
            // lblSetupTransferLabel03
            // 
            this.lblSetupTransferLabel03.AutoSize = true;
            this.lblSetupTransferLabel03.Location = new System.Drawing.Point(60, 218);
            this.lblSetupTransferLabel03.Name = "lblSetupTransferLabel03";
            this.lblSetupTransferLabel03.Size = new System.Drawing.Size(367, 18);
            this.lblSetupTransferLabel03.TabIndex = 21;
            this.lblSetupTransferLabel03.Text = "Choose the transport protocol to use for transmission.";
            // 
            // lblSetupTransferLabel02
            // 
            this.lblSetupTransferLabel02.AutoSize = true;
            this.lblSetupTransferLabel02.Location = new System.Drawing.Point(60, 88);
            this.lblSetupTransferLabel02.Name = "lblSetupTransferLabel02";
            this.lblSetupTransferLabel02.Size = new System.Drawing.Size(379, 18);
            this.lblSetupTransferLabel02.TabIndex = 20;
            this.lblSetupTransferLabel02.Text = "Choose location to store data file on your local machine.";
            // 
            // lblSetupTransferLabel01
            // 
            this.lblSetupTransferLabel01.AutoSize = true;
            this.lblSetupTransferLabel01.Location = new System.Drawing.Point(60, 29);
            this.lblSetupTransferLabel01.Name = "lblSetupTransferLabel01";
            this.lblSetupTransferLabel01.Size = new System.Drawing.Size(548, 18);
            this.lblSetupTransferLabel01.TabIndex = 19;
            this.lblSetupTransferLabel01.Text = "The data file contains the directory information you want to share with your par" +
                "tner.";
            // 
            // btnSetupFileShareConfiguration
            // 
            this.btnSetupFileShareConfiguration.Enabled = false;
            this.btnSetupFileShareConfiguration.Location = new System.Drawing.Point(245, 401);
            this.btnSetupFileShareConfiguration.Name = "btnSetupFileShareConfiguration";
            this.btnSetupFileShareConfiguration.Size = new System.Drawing.Size(156, 30);
            this.btnSetupFileShareConfiguration.TabIndex = 18;
            this.btnSetupFileShareConfiguration.Text = "Co&nfiguration";
            this.btnSetupFileShareConfiguration.UseVisualStyleBackColor = true;
            this.btnSetupFileShareConfiguration.Click += new System.EventHandler(this.btnSetupFileShareConfiguration_Click);
            // 
            // btnSetupFTPConfiguration
            // 
            this.btnSetupFTPConfiguration.Enabled = false;
            this.btnSetupFTPConfiguration.Location = new System.Drawing.Point(245, 352);
            this.btnSetupFTPConfiguration.Name = "btnSetupFTPConfiguration";
            this.btnSetupFTPConfiguration.Size = new System.Drawing.Size(156, 30);
            this.btnSetupFTPConfiguration.TabIndex = 17;
            this.btnSetupFTPConfiguration.Text = "C&onfiguration";
            this.btnSetupFTPConfiguration.UseVisualStyleBackColor = true;
            this.btnSetupFTPConfiguration.Click += new System.EventHandler(this.btnSetupFTPConfiguration_Click);
            // 
            // rbSetupTransferFileShare
            // 
            this.rbSetupTransferFileShare.AutoSize = true;
            this.rbSetupTransferFileShare.Location = new System.Drawing.Point(63, 405);
            this.rbSetupTransferFileShare.Name = "rbSetupTransferFileShare";
            this.rbSetupTransferFileShare.Size = new System.Drawing.Size(95, 22);
            this.rbSetupTransferFileShare.TabIndex = 16;
            this.rbSetupTransferFileShare.Text = "F&ile Share";
            this.rbSetupTransferFileShare.UseVisualStyleBackColor = true;
            this.rbSetupTransferFileShare.CheckedChanged += new System.EventHandler(this.rbSetupTransferFileShare_CheckedChanged);
            // 
            // rbSetupTransferFTP
            // 
            this.rbSetupTransferFTP.AutoSize = true;
            this.rbSetupTransferFTP.Location = new System.Drawing.Point(63, 356);
            this.rbSetupTransferFTP.Name = "rbSetupTransferFTP";
            this.rbSetupTransferFTP.Size = new System.Drawing.Size(57, 22);
            this.rbSetupTransferFTP.TabIndex = 15;
            this.rbSetupTransferFTP.Text = "&FTP";
            this.rbSetupTransferFTP.UseVisualStyleBackColor = true;
            this.rbSetupTransferFTP.CheckedChanged += new System.EventHandler(this.rbSetupTransferFTP_CheckedChanged);
            // 
            // rbSetupTransferManual
            // 
            this.rbSetupTransferManual.AutoSize = true;
            this.rbSetupTransferManual.Checked = true;
            this.rbSetupTransferManual.Location = new System.Drawing.Point(63, 258);
            this.rbSetupTransferManual.Name = "rbSetupTransferManual";
            this.rbSetupTransferManual.Size = new System.Drawing.Size(77, 22);
            this.rbSetupTransferManual.TabIndex = 14;
            this.rbSetupTransferManual.TabStop = true;
            this.rbSetupTransferManual.Text = "&Manual";
            this.rbSetupTransferManual.UseVisualStyleBackColor = true;
            this.rbSetupTransferManual.CheckedChanged += new System.EventHandler(this.rbSetupTransferManual_CheckedChanged);
            // 
            // lblSetupObjectFileName
            // 
            this.lblSetupObjectFileName.AutoSize = true;
            this.lblSetupObjectFileName.Location = new System.Drawing.Point(60, 117);
            this.lblSetupObjectFileName.Name = "lblSetupObjectFileName";
            this.lblSetupObjectFileName.Size = new System.Drawing.Size(66, 18);
            this.lblSetupObjectFileName.TabIndex = 13;
            this.lblSetupObjectFileName.Text = "Data File";
            // 
            // btnSetupObjectFile
            // 
            this.btnSetupObjectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetupObjectFile.Location = new System.Drawing.Point(706, 137);
            this.btnSetupObjectFile.Name = "btnSetupObjectFile";
            this.btnSetupObjectFile.Size = new System.Drawing.Size(50, 30);
            this.btnSetupObjectFile.TabIndex = 12;
            this.btnSetupObjectFile.Text = "&...";
            this.btnSetupObjectFile.UseVisualStyleBackColor = true;
            this.btnSetupObjectFile.Click += new System.EventHandler(this.btnSetupObjectFile_Click);
            // 
            // txtSetupObjectFileName
            // 
            this.txtSetupObjectFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSetupObjectFileName.Enabled = false;
            this.txtSetupObjectFileName.Location = new System.Drawing.Point(64, 140);
            this.txtSetupObjectFileName.Name = "txtSetupObjectFileName";
            this.txtSetupObjectFileName.Size = new System.Drawing.Size(636, 24);
            this.txtSetupObjectFileName.TabIndex = 11;
            // 
            // tabPageSetupLog
            // 
            this.tabPageSetupLog.AutoScroll = true;
            this.tabPageSetupLog.Controls.Add(this.groupBox3);
            this.tabPageSetupLog.Controls.Add(this.groupBox2);
            this.tabPageSetupLog.Controls.Add(this.groupBox1);
            this.tabPageSetupLog.Location = new System.Drawing.Point(4, 30);
            this.tabPageSetupLog.Name = "tabPageSetupLog";
            this.tabPageSetupLog.Size = new System.Drawing.Size(840, 453);
            this.tabPageSetupLog.TabIndex = 5;
            this.tabPageSetupLog.Text = "Log Config";
            this.tabPageSetupLog.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.btnLogReportsConfiguration);
            this.groupBox3.Controls.Add(this.lblLogReportsSmtp);
            this.groupBox3.Controls.Add(this.txtLogReportsSmtp);
            this.groupBox3.Controls.Add(this.rbLogReportsSummery);
            this.groupBox3.Controls.Add(this.rbLogReportsError);
            this.groupBox3.Controls.Add(this.chkLogReports);
            this.groupBox3.Location = new System.Drawing.Point(3, 328);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(823, 122);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            // 
            // btnLogReportsConfiguration
            // 
            this.btnLogReportsConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLogReportsConfiguration.Location = new System.Drawing.Point(629, 85);
            this.btnLogReportsConfiguration.Name = "btnLogReportsConfiguration";
            this.btnLogReportsConfiguration.Size = new System.Drawing.Size(156, 30);
            this.btnLogReportsConfiguration.TabIndex = 18;
            this.btnLogReportsConfiguration.Text = "Co&nfiguration";
            this.btnLogReportsConfiguration.UseVisualStyleBackColor = true;
            this.btnLogReportsConfiguration.Click += new System.EventHandler(this.btnLogReportsConfiguration_Click);
            // 
            // lblLogReportsSmtp
            // 
            this.lblLogReportsSmtp.AutoSize = true;
            this.lblLogReportsSmtp.Location = new System.Drawing.Point(153, 91);
            this.lblLogReportsSmtp.Name = "lblLogReportsSmtp";
            this.lblLogReportsSmtp.Size = new System.Drawing.Size(102, 18);
            this.lblLogReportsSmtp.TabIndex = 4;
            this.lblLogReportsSmtp.Text = "Send report to";
            // 
            // txtLogReportsSmtp
            // 
            this.txtLogReportsSmtp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLogReportsSmtp.Enabled = false;
            this.txtLogReportsSmtp.Location = new System.Drawing.Point(261, 88);
            this.txtLogReportsSmtp.Name = "txtLogReportsSmtp";
            this.txtLogReportsSmtp.Size = new System.Drawing.Size(349, 24);
            this.txtLogReportsSmtp.TabIndex = 3;
            // 
            // rbLogReportsSummery
            // 
            this.rbLogReportsSummery.AutoSize = true;
            this.rbLogReportsSummery.Location = new System.Drawing.Point(156, 52);
            this.rbLogReportsSummery.Name = "rbLogReportsSummery";
            this.rbLogReportsSummery.Size = new System.Drawing.Size(153, 22);
            this.rbLogReportsSummery.TabIndex = 2;
            this.rbLogReportsSummery.TabStop = true;
            this.rbLogReportsSummery.Text = "Errors && Summer&y";
            this.rbLogReportsSummery.UseVisualStyleBackColor = true;
            this.rbLogReportsSummery.CheckedChanged += new System.EventHandler(this.rbLogReportsSummery_CheckedChanged);
            // 
            // rbLogReportsError
            // 
            this.rbLogReportsError.AutoSize = true;
            this.rbLogReportsError.Location = new System.Drawing.Point(156, 22);
            this.rbLogReportsError.Name = "rbLogReportsError";
            this.rbLogReportsError.Size = new System.Drawing.Size(71, 22);
            this.rbLogReportsError.TabIndex = 1;
            this.rbLogReportsError.TabStop = true;
            this.rbLogReportsError.Text = "&Errors";
            this.rbLogReportsError.UseVisualStyleBackColor = true;
            this.rbLogReportsError.CheckedChanged += new System.EventHandler(this.rbLogReportsError_CheckedChanged);
            // 
            // chkLogReports
            // 
            this.chkLogReports.AutoSize = true;
            this.chkLogReports.Location = new System.Drawing.Point(6, 23);
            this.chkLogReports.Name = "chkLogReports";
            this.chkLogReports.Size = new System.Drawing.Size(112, 22);
            this.chkLogReports.TabIndex = 0;
            this.chkLogReports.Text = "L&og Reports";
            this.chkLogReports.UseVisualStyleBackColor = true;
            this.chkLogReports.CheckedChanged += new System.EventHandler(this.chkLogReports_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.lblLogConfigLabel07);
            this.groupBox2.Controls.Add(this.lblLogConfigLabel06);
            this.groupBox2.Controls.Add(this.lblLogConfigLabel05);
            this.groupBox2.Controls.Add(this.lblLogConfigLabel04);
            this.groupBox2.Controls.Add(this.rbLogFileSupport);
            this.groupBox2.Controls.Add(this.lblLogConfigDeleteFiles02);
            this.groupBox2.Controls.Add(this.numericLogFile);
            this.groupBox2.Controls.Add(this.lblLogConfigDeleteFiles01);
            this.groupBox2.Controls.Add(this.rbLogFileExpert);
            this.groupBox2.Controls.Add(this.rbLogFileAdvanced);
            this.groupBox2.Controls.Add(this.rbLogFileBasic);
            this.groupBox2.Controls.Add(this.chkLogFile);
            this.groupBox2.Location = new System.Drawing.Point(3, 146);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(824, 181);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // lblLogConfigLabel07
            // 
            this.lblLogConfigLabel07.AutoSize = true;
            this.lblLogConfigLabel07.Location = new System.Drawing.Point(305, 108);
            this.lblLogConfigLabel07.Name = "lblLogConfigLabel07";
            this.lblLogConfigLabel07.Size = new System.Drawing.Size(301, 18);
            this.lblLogConfigLabel07.TabIndex = 11;
            this.lblLogConfigLabel07.Text = "errors, warnings, information && process data";
            // 
            // lblLogConfigLabel06
            // 
            this.lblLogConfigLabel06.AutoSize = true;
            this.lblLogConfigLabel06.Location = new System.Drawing.Point(305, 80);
            this.lblLogConfigLabel06.Name = "lblLogConfigLabel06";
            this.lblLogConfigLabel06.Size = new System.Drawing.Size(304, 18);
            this.lblLogConfigLabel06.TabIndex = 10;
            this.lblLogConfigLabel06.Text = "errors, warnings, information && directory data";
            // 
            // lblLogConfigLabel05
            // 
            this.lblLogConfigLabel05.AutoSize = true;
            this.lblLogConfigLabel05.Location = new System.Drawing.Point(305, 54);
            this.lblLogConfigLabel05.Name = "lblLogConfigLabel05";
            this.lblLogConfigLabel05.Size = new System.Drawing.Size(207, 18);
            this.lblLogConfigLabel05.TabIndex = 9;
            this.lblLogConfigLabel05.Text = "errors, warnings && information";
            // 
            // lblLogConfigLabel04
            // 
            this.lblLogConfigLabel04.AutoSize = true;
            this.lblLogConfigLabel04.Location = new System.Drawing.Point(305, 24);
            this.lblLogConfigLabel04.Name = "lblLogConfigLabel04";
            this.lblLogConfigLabel04.Size = new System.Drawing.Size(125, 18);
            this.lblLogConfigLabel04.TabIndex = 8;
            this.lblLogConfigLabel04.Text = "errors && warnings";
            // 
            // rbLogFileSupport
            // 
            this.rbLogFileSupport.AutoSize = true;
            this.rbLogFileSupport.Location = new System.Drawing.Point(156, 106);
            this.rbLogFileSupport.Name = "rbLogFileSupport";
            this.rbLogFileSupport.Size = new System.Drawing.Size(81, 22);
            this.rbLogFileSupport.TabIndex = 7;
            this.rbLogFileSupport.TabStop = true;
            this.rbLogFileSupport.Text = "S&upport";
            this.rbLogFileSupport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbLogFileSupport.UseVisualStyleBackColor = true;
            this.rbLogFileSupport.CheckedChanged += new System.EventHandler(this.rbLogFileSupport_CheckedChanged);
            // 
            // lblLogConfigDeleteFiles02
            // 
            this.lblLogConfigDeleteFiles02.AutoSize = true;
            this.lblLogConfigDeleteFiles02.Location = new System.Drawing.Point(370, 148);
            this.lblLogConfigDeleteFiles02.Name = "lblLogConfigDeleteFiles02";
            this.lblLogConfigDeleteFiles02.Size = new System.Drawing.Size(43, 18);
            this.lblLogConfigDeleteFiles02.TabIndex = 6;
            this.lblLogConfigDeleteFiles02.Text = "days.";
            // 
            // numericLogFile
            // 
            this.numericLogFile.Location = new System.Drawing.Point(308, 142);
            this.numericLogFile.Name = "numericLogFile";
            this.numericLogFile.Size = new System.Drawing.Size(56, 24);
            this.numericLogFile.TabIndex = 5;
            this.numericLogFile.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.numericLogFile.ValueChanged += new System.EventHandler(this.numericLogFile_ValueChanged);
            // 
            // lblLogConfigDeleteFiles01
            // 
            this.lblLogConfigDeleteFiles01.Location = new System.Drawing.Point(153, 148);
            this.lblLogConfigDeleteFiles01.Name = "lblLogConfigDeleteFiles01";
            this.lblLogConfigDeleteFiles01.Size = new System.Drawing.Size(156, 18);
            this.lblLogConfigDeleteFiles01.TabIndex = 4;
            this.lblLogConfigDeleteFiles01.Text = "Delete files older than";
            // 
            // rbLogFileExpert
            // 
            this.rbLogFileExpert.AutoSize = true;
            this.rbLogFileExpert.Location = new System.Drawing.Point(156, 78);
            this.rbLogFileExpert.Name = "rbLogFileExpert";
            this.rbLogFileExpert.Size = new System.Drawing.Size(71, 22);
            this.rbLogFileExpert.TabIndex = 3;
            this.rbLogFileExpert.TabStop = true;
            this.rbLogFileExpert.Text = "E&xpert";
            this.rbLogFileExpert.UseVisualStyleBackColor = true;
            this.rbLogFileExpert.CheckedChanged += new System.EventHandler(this.rbLogFileExpert_CheckedChanged);
            // 
            // rbLogFileAdvanced
            // 
            this.rbLogFileAdvanced.AutoSize = true;
            this.rbLogFileAdvanced.Location = new System.Drawing.Point(156, 50);
            this.rbLogFileAdvanced.Name = "rbLogFileAdvanced";
            this.rbLogFileAdvanced.Size = new System.Drawing.Size(93, 22);
            this.rbLogFileAdvanced.TabIndex = 2;
            this.rbLogFileAdvanced.TabStop = true;
            this.rbLogFileAdvanced.Text = "&Advanced";
            this.rbLogFileAdvanced.UseVisualStyleBackColor = true;
            this.rbLogFileAdvanced.CheckedChanged += new System.EventHandler(this.rbLogFileAdvanced_CheckedChanged);
            // 
            // rbLogFileBasic
            // 
            this.rbLogFileBasic.AutoSize = true;
            this.rbLogFileBasic.Location = new System.Drawing.Point(156, 22);
            this.rbLogFileBasic.Name = "rbLogFileBasic";
            this.rbLogFileBasic.Size = new System.Drawing.Size(66, 22);
            this.rbLogFileBasic.TabIndex = 1;
            this.rbLogFileBasic.TabStop = true;
            this.rbLogFileBasic.Text = "&Basic";
            this.rbLogFileBasic.UseVisualStyleBackColor = true;
            this.rbLogFileBasic.CheckedChanged += new System.EventHandler(this.rbLogFileBasic_CheckedChanged);
            // 
            // chkLogFile
            // 
            this.chkLogFile.AutoSize = true;
            this.chkLogFile.Location = new System.Drawing.Point(6, 18);
            this.chkLogFile.Name = "chkLogFile";
            this.chkLogFile.Size = new System.Drawing.Size(82, 22);
            this.chkLogFile.TabIndex = 0;
            this.chkLogFile.Text = "F&ile Log";
            this.chkLogFile.UseVisualStyleBackColor = true;
            this.chkLogFile.CheckedChanged += new System.EventHandler(this.chkLogFile_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.rbLogEventUltimate);
            this.groupBox1.Controls.Add(this.lblLogConfigLabel03);
            this.groupBox1.Controls.Add(this.lblLogConfigLabel01);
            this.groupBox1.Controls.Add(this.lblLogConfigLabel02);
            this.groupBox1.Controls.Add(this.rbLogEventHigh);
            this.groupBox1.Controls.Add(this.rbLogEventMedium);
            this.groupBox1.Controls.Add(this.rbLogEventLow);
            this.groupBox1.Controls.Add(this.chkLogEvent);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(824, 137);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(305, 111);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(330, 18);
            this.label7.TabIndex = 13;
            this.label7.Text = "errors, warnings && information with directory data";
            // 
            // rbLogEventUltimate
            // 
            this.rbLogEventUltimate.AutoSize = true;
            this.rbLogEventUltimate.Location = new System.Drawing.Point(156, 109);
            this.rbLogEventUltimate.Name = "rbLogEventUltimate";
            this.rbLogEventUltimate.Size = new System.Drawing.Size(83, 22);
            this.rbLogEventUltimate.TabIndex = 12;
            this.rbLogEventUltimate.TabStop = true;
            this.rbLogEventUltimate.Text = "&Ultimate";
            this.rbLogEventUltimate.UseVisualStyleBackColor = true;
            this.rbLogEventUltimate.CheckedChanged += new System.EventHandler(this.rbLogEventUltimate_CheckedChanged);
            // 
            // lblLogConfigLabel03
            // 
            this.lblLogConfigLabel03.AutoSize = true;
            this.lblLogConfigLabel03.Location = new System.Drawing.Point(305, 81);
            this.lblLogConfigLabel03.Name = "lblLogConfigLabel03";
            this.lblLogConfigLabel03.Size = new System.Drawing.Size(207, 18);
            this.lblLogConfigLabel03.TabIndex = 11;
            this.lblLogConfigLabel03.Text = "errors, warnings && information";
            // 
            // lblLogConfigLabel01
            // 
            this.lblLogConfigLabel01.AutoSize = true;
            this.lblLogConfigLabel01.Location = new System.Drawing.Point(305, 25);
            this.lblLogConfigLabel01.Name = "lblLogConfigLabel01";
            this.lblLogConfigLabel01.Size = new System.Drawing.Size(48, 18);
            this.lblLogConfigLabel01.TabIndex = 10;
            this.lblLogConfigLabel01.Text = "errors";
            // 
            // lblLogConfigLabel02
            // 
            this.lblLogConfigLabel02.AutoSize = true;
            this.lblLogConfigLabel02.Location = new System.Drawing.Point(305, 53);
            this.lblLogConfigLabel02.Name = "lblLogConfigLabel02";
            this.lblLogConfigLabel02.Size = new System.Drawing.Size(125, 18);
            this.lblLogConfigLabel02.TabIndex = 9;
            this.lblLogConfigLabel02.Text = "errors && warnings";
            // 
            // rbLogEventHigh
            // 
            this.rbLogEventHigh.AutoSize = true;
            this.rbLogEventHigh.Location = new System.Drawing.Point(156, 79);
            this.rbLogEventHigh.Name = "rbLogEventHigh";
            this.rbLogEventHigh.Size = new System.Drawing.Size(59, 22);
            this.rbLogEventHigh.TabIndex = 3;
            this.rbLogEventHigh.TabStop = true;
            this.rbLogEventHigh.Text = "&High";
            this.rbLogEventHigh.UseVisualStyleBackColor = true;
            this.rbLogEventHigh.CheckedChanged += new System.EventHandler(this.rbLogEventHigh_CheckedChanged);
            // 
            // rbLogEventMedium
            // 
            this.rbLogEventMedium.AutoSize = true;
            this.rbLogEventMedium.Location = new System.Drawing.Point(156, 51);
            this.rbLogEventMedium.Name = "rbLogEventMedium";
            this.rbLogEventMedium.Size = new System.Drawing.Size(82, 22);
            this.rbLogEventMedium.TabIndex = 2;
            this.rbLogEventMedium.TabStop = true;
            this.rbLogEventMedium.Text = "&Medium";
            this.rbLogEventMedium.UseVisualStyleBackColor = true;
            this.rbLogEventMedium.CheckedChanged += new System.EventHandler(this.rbLogEventMedium_CheckedChanged);
            // 
            // rbLogEventLow
            // 
            this.rbLogEventLow.AutoSize = true;
            this.rbLogEventLow.Location = new System.Drawing.Point(156, 23);
            this.rbLogEventLow.Name = "rbLogEventLow";
            this.rbLogEventLow.Size = new System.Drawing.Size(57, 22);
            this.rbLogEventLow.TabIndex = 1;
            this.rbLogEventLow.TabStop = true;
            this.rbLogEventLow.Text = "Lo&w";
            this.rbLogEventLow.UseVisualStyleBackColor = true;
            this.rbLogEventLow.CheckedChanged += new System.EventHandler(this.rbLogEventLow_CheckedChanged);
            // 
            // chkLogEvent
            // 
            this.chkLogEvent.AutoSize = true;
            this.chkLogEvent.Location = new System.Drawing.Point(6, 23);
            this.chkLogEvent.Name = "chkLogEvent";
            this.chkLogEvent.Size = new System.Drawing.Size(96, 22);
            this.chkLogEvent.TabIndex = 0;
            this.chkLogEvent.Text = "E&vent Log";
            this.chkLogEvent.UseVisualStyleBackColor = true;
            this.chkLogEvent.CheckedChanged += new System.EventHandler(this.chkLogEvent_CheckedChanged);
            // 
            // tabPageMainTest
            // 
            this.tabPageMainTest.AutoScroll = true;
            this.tabPageMainTest.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMainTest.Controls.Add(this.lblTestSelectedProfile);
            this.tabPageMainTest.Controls.Add(this.label23);
            this.tabPageMainTest.Controls.Add(this.btnTestProfileGo);
            this.tabPageMainTest.Controls.Add(this.txtTestStandardOutput);
            this.tabPageMainTest.Controls.Add(this.listViewTestProfile);
            this.tabPageMainTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageMainTest.Location = new System.Drawing.Point(4, 28);
            this.tabPageMainTest.Name = "tabPageMainTest";
            this.tabPageMainTest.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMainTest.Size = new System.Drawing.Size(847, 530);
            this.tabPageMainTest.TabIndex = 1;
            this.tabPageMainTest.Text = "Test";
            this.tabPageMainTest.UseVisualStyleBackColor = true;
            // 
            // lblTestSelectedProfile
            // 
            this.lblTestSelectedProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTestSelectedProfile.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblTestSelectedProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestSelectedProfile.ForeColor = System.Drawing.Color.White;
            this.lblTestSelectedProfile.Location = new System.Drawing.Point(5, 245);
            this.lblTestSelectedProfile.Name = "lblTestSelectedProfile";
            this.lblTestSelectedProfile.Size = new System.Drawing.Size(840, 21);
            this.lblTestSelectedProfile.TabIndex = 13;
            this.lblTestSelectedProfile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(5, 10);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(222, 18);
            this.label23.TabIndex = 12;
            this.label23.Text = "Choose the configuration profile.";
            // 
            // btnTestProfileGo
            // 
            this.btnTestProfileGo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.btnTestProfileGo.Location = new System.Drawing.Point(320, 200);
            this.btnTestProfileGo.Name = "btnTestProfileGo";
            this.btnTestProfileGo.Size = new System.Drawing.Size(200, 30);
            this.btnTestProfileGo.TabIndex = 6;
            this.btnTestProfileGo.Text = "T&est configuration profile";
            this.btnTestProfileGo.UseVisualStyleBackColor = true;
            this.btnTestProfileGo.Click += new System.EventHandler(this.btnTestProfileGo_Click);
            // 
            // txtTestStandardOutput
            // 
            this.txtTestStandardOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTestStandardOutput.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTestStandardOutput.Location = new System.Drawing.Point(5, 270);
            this.txtTestStandardOutput.Multiline = true;
            this.txtTestStandardOutput.Name = "txtTestStandardOutput";
            this.txtTestStandardOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtTestStandardOutput.Size = new System.Drawing.Size(840, 256);
            this.txtTestStandardOutput.TabIndex = 5;
            // 
            // listViewTestProfile
            // 
            this.listViewTestProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewTestProfile.CheckBoxes = true;
            this.listViewTestProfile.FullRowSelect = true;
            this.listViewTestProfile.GridLines = true;
            this.listViewTestProfile.Location = new System.Drawing.Point(5, 45);
            this.listViewTestProfile.MultiSelect = false;
            this.listViewTestProfile.Name = "listViewTestProfile";
            this.listViewTestProfile.Size = new System.Drawing.Size(840, 140);
            this.listViewTestProfile.TabIndex = 4;
            this.listViewTestProfile.UseCompatibleStateImageBehavior = false;
            this.listViewTestProfile.View = System.Windows.Forms.View.Details;
            this.listViewTestProfile.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewTestProfile_ItemCheck);
            // 
            // tabPageMainRun
            // 
            this.tabPageMainRun.AutoScroll = true;
            this.tabPageMainRun.Controls.Add(this.lblRunSelectedProfile);
            this.tabPageMainRun.Controls.Add(this.label22);
            this.tabPageMainRun.Controls.Add(this.btnRunScheduler);
            this.tabPageMainRun.Controls.Add(this.btnRunProfileGo);
            this.tabPageMainRun.Controls.Add(this.txtRunStandardOutput);
            this.tabPageMainRun.Controls.Add(this.listViewRunProfile);
            this.tabPageMainRun.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageMainRun.Location = new System.Drawing.Point(4, 28);
            this.tabPageMainRun.Name = "tabPageMainRun";
            this.tabPageMainRun.Size = new System.Drawing.Size(847, 530);
            this.tabPageMainRun.TabIndex = 2;
            this.tabPageMainRun.Text = "Run";
            this.tabPageMainRun.UseVisualStyleBackColor = true;
            // 
            // lblRunSelectedProfile
            // 
            this.lblRunSelectedProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRunSelectedProfile.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblRunSelectedProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRunSelectedProfile.ForeColor = System.Drawing.Color.White;
            this.lblRunSelectedProfile.Location = new System.Drawing.Point(5, 245);
            this.lblRunSelectedProfile.Name = "lblRunSelectedProfile";
            this.lblRunSelectedProfile.Size = new System.Drawing.Size(840, 21);
            this.lblRunSelectedProfile.TabIndex = 14;
            this.lblRunSelectedProfile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(5, 10);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(222, 18);
            this.label22.TabIndex = 11;
            this.label22.Text = "Choose the configuration profile.";
            // 
            // btnRunScheduler
            // 
            this.btnRunScheduler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.btnRunScheduler.Location = new System.Drawing.Point(405, 200);
            this.btnRunScheduler.Name = "btnRunScheduler";
            this.btnRunScheduler.Size = new System.Drawing.Size(200, 30);
            this.btnRunScheduler.TabIndex = 10;
            this.btnRunScheduler.Text = "Co&nfigure schedule service";
            this.btnRunScheduler.UseVisualStyleBackColor = true;
            this.btnRunScheduler.Click += new System.EventHandler(this.btnRunScheduler_Click);
            // 
            // btnRunProfileGo
            // 
            this.btnRunProfileGo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.btnRunProfileGo.Location = new System.Drawing.Point(180, 200);
            this.btnRunProfileGo.Name = "btnRunProfileGo";
            this.btnRunProfileGo.Size = new System.Drawing.Size(200, 30);
            this.btnRunProfileGo.TabIndex = 9;
            this.btnRunProfileGo.Text = "R&un configuration profile";
            this.btnRunProfileGo.UseVisualStyleBackColor = true;
            this.btnRunProfileGo.Click += new System.EventHandler(this.btnRunProfileGo_Click);
            // 
            // txtRunStandardOutput
            // 
            this.txtRunStandardOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRunStandardOutput.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRunStandardOutput.Location = new System.Drawing.Point(5, 270);
            this.txtRunStandardOutput.Multiline = true;
            this.txtRunStandardOutput.Name = "txtRunStandardOutput";
            this.txtRunStandardOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRunStandardOutput.Size = new System.Drawing.Size(840, 256);
            this.txtRunStandardOutput.TabIndex = 8;
            this.txtRunStandardOutput.WordWrap = false;
            // 
            // listViewRunProfile
            // 
            this.listViewRunProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewRunProfile.CheckBoxes = true;
            this.listViewRunProfile.FullRowSelect = true;
            this.listViewRunProfile.GridLines = true;
            this.listViewRunProfile.Location = new System.Drawing.Point(5, 45);
            this.listViewRunProfile.MultiSelect = false;
            this.listViewRunProfile.Name = "listViewRunProfile";
            this.listViewRunProfile.Size = new System.Drawing.Size(840, 140);
            this.listViewRunProfile.TabIndex = 7;
            this.listViewRunProfile.UseCompatibleStateImageBehavior = false;
            this.listViewRunProfile.View = System.Windows.Forms.View.Details;
            this.listViewRunProfile.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewRunProfile_ItemCheck);
            // 
            // tabPageMainLog
            // 
            this.tabPageMainLog.AutoScroll = true;
            this.tabPageMainLog.Controls.Add(this.listViewLogFiles);
            this.tabPageMainLog.Controls.Add(this.label25);
            this.tabPageMainLog.Controls.Add(this.listViewLogProfile);
            this.tabPageMainLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageMainLog.Location = new System.Drawing.Point(4, 28);
            this.tabPageMainLog.Name = "tabPageMainLog";
            this.tabPageMainLog.Size = new System.Drawing.Size(847, 530);
            this.tabPageMainLog.TabIndex = 3;
            this.tabPageMainLog.Text = "Logs && Statistics";
            this.tabPageMainLog.UseVisualStyleBackColor = true;
            // 
            // listViewLogFiles
            // 
            this.listViewLogFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewLogFiles.CheckBoxes = true;
            this.listViewLogFiles.FullRowSelect = true;
            this.listViewLogFiles.GridLines = true;
            this.listViewLogFiles.Location = new System.Drawing.Point(451, 45);
            this.listViewLogFiles.Name = "listViewLogFiles";
            this.listViewLogFiles.Size = new System.Drawing.Size(394, 477);
            this.listViewLogFiles.TabIndex = 15;
            this.listViewLogFiles.UseCompatibleStateImageBehavior = false;
            this.listViewLogFiles.View = System.Windows.Forms.View.Details;
            this.listViewLogFiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewLogFiles_ItemCheck);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(5, 10);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(222, 18);
            this.label25.TabIndex = 14;
            this.label25.Text = "Choose the configuration profile.";
            // 
            // listViewLogProfile
            // 
            this.listViewLogProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewLogProfile.CheckBoxes = true;
            this.listViewLogProfile.FullRowSelect = true;
            this.listViewLogProfile.GridLines = true;
            this.listViewLogProfile.Location = new System.Drawing.Point(5, 45);
            this.listViewLogProfile.MultiSelect = false;
            this.listViewLogProfile.Name = "listViewLogProfile";
            this.listViewLogProfile.Size = new System.Drawing.Size(440, 477);
            this.listViewLogProfile.TabIndex = 12;
            this.listViewLogProfile.UseCompatibleStateImageBehavior = false;
            this.listViewLogProfile.View = System.Windows.Forms.View.Details;
            this.listViewLogProfile.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewLogProfile_ItemCheck);
            // 
            // tabPageMainAbout
            // 
            this.tabPageMainAbout.AutoScroll = true;
            this.tabPageMainAbout.Controls.Add(this.button7);
            this.tabPageMainAbout.Controls.Add(this.label35);
            this.tabPageMainAbout.Controls.Add(this.panel2);
            this.tabPageMainAbout.Controls.Add(this.groupBoxVersion);
            this.tabPageMainAbout.Controls.Add(this.groupBoxProduct);
            this.tabPageMainAbout.Controls.Add(this.groupBoxCustomer);
            this.tabPageMainAbout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageMainAbout.Location = new System.Drawing.Point(4, 28);
            this.tabPageMainAbout.Name = "tabPageMainAbout";
            this.tabPageMainAbout.Size = new System.Drawing.Size(847, 530);
            this.tabPageMainAbout.TabIndex = 4;
            this.tabPageMainAbout.Text = "About";
            this.tabPageMainAbout.UseVisualStyleBackColor = true;
            // 
            // button7
            // 
            this.button7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button7.Enabled = false;
            this.button7.Location = new System.Drawing.Point(346, 244);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(160, 30);
            this.button7.TabIndex = 5;
            this.button7.Text = "Apply License ...";
            this.button7.UseVisualStyleBackColor = true;
            // 
            // label35
            // 
            this.label35.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label35.Location = new System.Drawing.Point(6, 501);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(833, 18);
            this.label35.TabIndex = 4;
            this.label35.Text = "(c) Copyright, 2007-2008. LannoTia GmbH && Co. KG. All rights reserved.";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.AntiqueWhite;
            this.panel2.Controls.Add(this.label33);
            this.panel2.Controls.Add(this.label32);
            this.panel2.Location = new System.Drawing.Point(6, 405);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(833, 93);
            this.panel2.TabIndex = 3;
            // 
            // label33
            // 
            this.label33.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(78, 9);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(737, 78);
            this.label33.TabIndex = 1;
            this.label33.Text = resources.GetString("label33.Text");
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(6, 9);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(73, 17);
            this.label32.TabIndex = 0;
            this.label32.Text = "Warning:";
            // 
            // groupBoxVersion
            // 
            this.groupBoxVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxVersion.Controls.Add(this.lblAboutVersion);
            this.groupBoxVersion.Location = new System.Drawing.Point(6, 280);
            this.groupBoxVersion.Name = "groupBoxVersion";
            this.groupBoxVersion.Size = new System.Drawing.Size(833, 119);
            this.groupBoxVersion.TabIndex = 2;
            this.groupBoxVersion.TabStop = false;
            this.groupBoxVersion.Text = "Version Information";
            // 
            // lblAboutVersion
            // 
            this.lblAboutVersion.AutoSize = true;
            this.lblAboutVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAboutVersion.Location = new System.Drawing.Point(126, 44);
            this.lblAboutVersion.Name = "lblAboutVersion";
            this.lblAboutVersion.Size = new System.Drawing.Size(129, 18);
            this.lblAboutVersion.TabIndex = 0;
            this.lblAboutVersion.Text = "Version Number";
            // 
            // groupBoxProduct
            // 
            this.groupBoxProduct.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxProduct.Controls.Add(this.lblAboutSerialText);
            this.groupBoxProduct.Controls.Add(this.lblAboutProductText);
            this.groupBoxProduct.Controls.Add(this.lblAboutSerial);
            this.groupBoxProduct.Controls.Add(this.lblAboutProduct);
            this.groupBoxProduct.Location = new System.Drawing.Point(6, 132);
            this.groupBoxProduct.Name = "groupBoxProduct";
            this.groupBoxProduct.Size = new System.Drawing.Size(834, 105);
            this.groupBoxProduct.TabIndex = 1;
            this.groupBoxProduct.TabStop = false;
            this.groupBoxProduct.Text = "Licensed Product Details";
            // 
            // lblAboutSerialText
            // 
            this.lblAboutSerialText.AutoSize = true;
            this.lblAboutSerialText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAboutSerialText.ForeColor = System.Drawing.Color.Red;
            this.lblAboutSerialText.Location = new System.Drawing.Point(126, 64);
            this.lblAboutSerialText.Name = "lblAboutSerialText";
            this.lblAboutSerialText.Size = new System.Drawing.Size(108, 18);
            this.lblAboutSerialText.TabIndex = 5;
            this.lblAboutSerialText.Text = "xxx-xxxxx-xxx";
            // 
            // lblAboutProductText
            // 
            this.lblAboutProductText.AutoSize = true;
            this.lblAboutProductText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAboutProductText.Location = new System.Drawing.Point(126, 36);
            this.lblAboutProductText.Name = "lblAboutProductText";
            this.lblAboutProductText.Size = new System.Drawing.Size(75, 18);
            this.lblAboutProductText.TabIndex = 4;
            this.lblAboutProductText.Text = "GALsync";
            // 
            // lblAboutSerial
            // 
            this.lblAboutSerial.AutoSize = true;
            this.lblAboutSerial.Location = new System.Drawing.Point(6, 64);
            this.lblAboutSerial.Name = "lblAboutSerial";
            this.lblAboutSerial.Size = new System.Drawing.Size(102, 18);
            this.lblAboutSerial.TabIndex = 2;
            this.lblAboutSerial.Text = "Serial Number";
            // 
            // lblAboutProduct
            // 
            this.lblAboutProduct.AutoSize = true;
            this.lblAboutProduct.Location = new System.Drawing.Point(6, 36);
            this.lblAboutProduct.Name = "lblAboutProduct";
            this.lblAboutProduct.Size = new System.Drawing.Size(60, 18);
            this.lblAboutProduct.TabIndex = 1;
            this.lblAboutProduct.Text = "Product";
            // 
            // groupBoxCustomer
            // 
            this.groupBoxCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxCustomer.Controls.Add(this.lblAboutContactsText);
            this.groupBoxCustomer.Controls.Add(this.lblAboutCompanyText);
            this.groupBoxCustomer.Controls.Add(this.lblAboutNameText);
            this.groupBoxCustomer.Controls.Add(this.lblAboutContacts);
            this.groupBoxCustomer.Controls.Add(this.lblAboutCompany);
            this.groupBoxCustomer.Controls.Add(this.lblAboutName);
            this.groupBoxCustomer.Location = new System.Drawing.Point(5, 4);
            this.groupBoxCustomer.Name = "groupBoxCustomer";
            this.groupBoxCustomer.Size = new System.Drawing.Size(834, 122);
            this.groupBoxCustomer.TabIndex = 0;
            this.groupBoxCustomer.TabStop = false;
            this.groupBoxCustomer.Text = "Licensed Customer Details";
            // 
            // lblAboutContactsText
            // 
            this.lblAboutContactsText.AutoSize = true;
            this.lblAboutContactsText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAboutContactsText.ForeColor = System.Drawing.Color.Red;
            this.lblAboutContactsText.Location = new System.Drawing.Point(127, 84);
            this.lblAboutContactsText.Name = "lblAboutContactsText";
            this.lblAboutContactsText.Size = new System.Drawing.Size(103, 18);
            this.lblAboutContactsText.TabIndex = 5;
            this.lblAboutContactsText.Text = "Trial Version";
            // 
            // lblAboutCompanyText
            // 
            this.lblAboutCompanyText.AutoSize = true;
            this.lblAboutCompanyText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAboutCompanyText.ForeColor = System.Drawing.Color.Red;
            this.lblAboutCompanyText.Location = new System.Drawing.Point(127, 59);
            this.lblAboutCompanyText.Name = "lblAboutCompanyText";
            this.lblAboutCompanyText.Size = new System.Drawing.Size(103, 18);
            this.lblAboutCompanyText.TabIndex = 4;
            this.lblAboutCompanyText.Text = "Trial Version";
            // 
            // lblAboutNameText
            // 
            this.lblAboutNameText.AutoSize = true;
            this.lblAboutNameText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAboutNameText.ForeColor = System.Drawing.Color.Red;
            this.lblAboutNameText.Location = new System.Drawing.Point(127, 35);
            this.lblAboutNameText.Name = "lblAboutNameText";
            this.lblAboutNameText.Size = new System.Drawing.Size(103, 18);
            this.lblAboutNameText.TabIndex = 3;
            this.lblAboutNameText.Text = "Trial Version";
            // 
            // lblAboutContacts
            // 
            this.lblAboutContacts.AutoSize = true;
            this.lblAboutContacts.Location = new System.Drawing.Point(6, 84);
            this.lblAboutContacts.Name = "lblAboutContacts";
            this.lblAboutContacts.Size = new System.Drawing.Size(68, 18);
            this.lblAboutContacts.TabIndex = 2;
            this.lblAboutContacts.Text = "Contacts";
            // 
            // lblAboutCompany
            // 
            this.lblAboutCompany.AutoSize = true;
            this.lblAboutCompany.Location = new System.Drawing.Point(6, 59);
            this.lblAboutCompany.Name = "lblAboutCompany";
            this.lblAboutCompany.Size = new System.Drawing.Size(72, 18);
            this.lblAboutCompany.TabIndex = 1;
            this.lblAboutCompany.Text = "Company";
            // 
            // lblAboutName
            // 
            this.lblAboutName.AutoSize = true;
            this.lblAboutName.Location = new System.Drawing.Point(6, 35);
            this.lblAboutName.Name = "lblAboutName";
            this.lblAboutName.Size = new System.Drawing.Size(48, 18);
            this.lblAboutName.TabIndex = 0;
            this.lblAboutName.Text = "Name";
            // 
            // panelHeader
            // 
            this.panelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelHeader.BackColor = System.Drawing.Color.White;
            this.panelHeader.Controls.Add(this.lblHeaderVersion);
            this.panelHeader.Controls.Add(this.pictureBox1);
            this.panelHeader.Controls.Add(this.lblHeaderProductName);
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(992, 82);
            this.panelHeader.TabIndex = 2;
            // 
            // lblHeaderVersion
            // 
            this.lblHeaderVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeaderVersion.AutoSize = true;
            this.lblHeaderVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderVersion.ForeColor = System.Drawing.Color.DimGray;
            this.lblHeaderVersion.Location = new System.Drawing.Point(772, 44);
            this.lblHeaderVersion.Name = "lblHeaderVersion";
            this.lblHeaderVersion.Size = new System.Drawing.Size(130, 20);
            this.lblHeaderVersion.TabIndex = 3;
            this.lblHeaderVersion.Text = "Version Number";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::GALSync.Properties.Resources.LannoTia;
            this.pictureBox1.Location = new System.Drawing.Point(10, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(160, 56);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // lblHeaderProductName
            // 
            this.lblHeaderProductName.AutoSize = true;
            this.lblHeaderProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderProductName.Location = new System.Drawing.Point(224, 31);
            this.lblHeaderProductName.Name = "lblHeaderProductName";
            this.lblHeaderProductName.Size = new System.Drawing.Size(138, 36);
            this.lblHeaderProductName.TabIndex = 0;
            this.lblHeaderProductName.Text = "GALsync";
            // 
            // panelMain
            // 
            this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Controls.Add(this.tabControlMain);
            this.panelMain.Location = new System.Drawing.Point(132, 83);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(860, 580);
            this.panelMain.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel1.Controls.Add(this.pbHelpIcon);
            this.panel1.Controls.Add(this.lblMainHeader);
            this.panel1.ForeColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(851, 39);
            this.panel1.TabIndex = 0;
            // 
            // pbHelpIcon
            // 
            this.pbHelpIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbHelpIcon.Image = global::GALSync.Properties.Resources.help;
            this.pbHelpIcon.Location = new System.Drawing.Point(812, 7);
            this.pbHelpIcon.Name = "pbHelpIcon";
            this.pbHelpIcon.Size = new System.Drawing.Size(24, 24);
            this.pbHelpIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbHelpIcon.TabIndex = 9;
            this.pbHelpIcon.TabStop = false;
            this.toolTip1.SetToolTip(this.pbHelpIcon, "View help");
            this.pbHelpIcon.Visible = false;
            this.pbHelpIcon.Click += new System.EventHandler(this.lblHelpIcon_Click);
            // 
            // lblMainHeader
            // 
            this.lblMainHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMainHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMainHeader.Location = new System.Drawing.Point(4, 0);
            this.lblMainHeader.Name = "lblMainHeader";
            this.lblMainHeader.Size = new System.Drawing.Size(844, 38);
            this.lblMainHeader.TabIndex = 0;
            this.lblMainHeader.Text = "GALsync";
            this.lblMainHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmGALsync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(992, 663);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.panelMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 570);
            this.Name = "FrmGALsync";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GALsync";
            this.Load += new System.EventHandler(this.FrmGALsync_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmGALsync_FormClosing);
            this.Resize += new System.EventHandler(this.FrmGALsync_Resize);
            this.panelMenu.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageMainSetup.ResumeLayout(false);
            this.panelSetupTabControl.ResumeLayout(false);
            this.tabControlSetup.ResumeLayout(false);
            this.tabPageSetupProfile.ResumeLayout(false);
            this.tabPageSetupProfile.PerformLayout();
            this.tabPageSetupSecurity.ResumeLayout(false);
            this.tabPageSetupSecurity.PerformLayout();
            this.tabPageSetupActiveDirectoryExport.ResumeLayout(false);
            this.tabPageSetupActiveDirectoryExport.PerformLayout();
            this.tabPageSetupActiveDirectoryImport.ResumeLayout(false);
            this.tabPageSetupActiveDirectoryImport.PerformLayout();
            this.tabPageSetupTransfer.ResumeLayout(false);
            this.tabPageSetupTransfer.PerformLayout();
            this.tabPageSetupLog.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericLogFile)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPageMainTest.ResumeLayout(false);
            this.tabPageMainTest.PerformLayout();
            this.tabPageMainRun.ResumeLayout(false);
            this.tabPageMainRun.PerformLayout();
            this.tabPageMainLog.ResumeLayout(false);
            this.tabPageMainLog.PerformLayout();
            this.tabPageMainAbout.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBoxVersion.ResumeLayout(false);
            this.groupBoxVersion.PerformLayout();
            this.groupBoxProduct.ResumeLayout(false);
            this.groupBoxProduct.PerformLayout();
            this.groupBoxCustomer.ResumeLayout(false);
            this.groupBoxCustomer.PerformLayout();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbHelpIcon)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
