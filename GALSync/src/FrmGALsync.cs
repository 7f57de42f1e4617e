/*
 * Builds the main GALsync window. After the designer controls exist, the constructor runs
 * GSconsole.exe from the application folder twice: once with -v to read a version string, and once
 * with -l to read license fields separated by pipes. The results go into the About labels and the
 * header. Each query has its own catch and is gated by the shared process field, so a console that
 * is missing or fails shows a warning box and leaves the placeholder strings in place. The
 * constructor then adds columns to the profile, log, domain and property list views and sizes them
 * as fractions of each list's current width. FrmGALsync_Resize reapplies the same fractions to
 * five of those lists.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

namespace GALSync
{
    public partial class FrmGALsync : Form
    {
        // fields
        private const string helpfile = "GALsync Help.chm";

        private ConfigFileHandler configxmlsetup;
        private ConfigFileHandler configxmltest;
        private ConfigFileHandler configxmlrun;

        private System.Windows.Forms.Panel panelMenu;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageMainSetup;
        private System.Windows.Forms.TabPage tabPageMainTest;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblHeaderProductName;
        private System.Windows.Forms.Button btnMenuAbout;
        private System.Windows.Forms.Button btnMenuClose;
        private System.Windows.Forms.Button btnMenuLog;
        private System.Windows.Forms.Button btnMenuRun;
        private System.Windows.Forms.Button btnMenuTest;
        private System.Windows.Forms.Button btnMenuSetup;
        private System.Windows.Forms.TabPage tabPageMainRun;
        private System.Windows.Forms.TabPage tabPageMainLog;
        private System.Windows.Forms.TabPage tabPageMainAbout;
        private System.Windows.Forms.Label lblMainHeader;
        private System.Windows.Forms.TabControl tabControlSetup;
        private System.Windows.Forms.TabPage tabPageSetupProfile;
        private System.Windows.Forms.TabPage tabPageSetupSecurity;
        private System.Windows.Forms.TabPage tabPageSetupActiveDirectoryExport;
        private System.Windows.Forms.TabPage tabPageSetupTransfer;
        private System.Windows.Forms.TabPage tabPageSetupLog;
        private System.Windows.Forms.Button btnMenu5;
        private System.Windows.Forms.Button btnSetupProfileNew;
        private System.Windows.Forms.Button btnSetupProfileCopy;
        private System.Windows.Forms.Label lblSetupSelectedProfile;
        private System.Windows.Forms.RadioButton rbSetupSecurityKeysAsym;
        private System.Windows.Forms.Button btnSetupSecurityKeyAsymOpen;
        private System.Windows.Forms.Button btnSetupSecurityKeyAsymGenerate;
        private CheckedTreeView.CheckedTreeView tvSetupADExportObjects;
        private System.Windows.Forms.Button btnSetupFileShareConfiguration;
        private System.Windows.Forms.Button btnSetupFTPConfiguration;
        private System.Windows.Forms.RadioButton rbSetupTransferFileShare;
        private System.Windows.Forms.RadioButton rbSetupTransferFTP;
        private System.Windows.Forms.RadioButton rbSetupTransferManual;
        private System.Windows.Forms.Label lblSetupObjectFileName;
        private System.Windows.Forms.Button btnSetupObjectFile;
        private System.Windows.Forms.TextBox txtSetupObjectFileName;
        private System.Windows.Forms.Label lblSetupSecurityLabel01;
        private System.Windows.Forms.Label lblSetupSecurityLabel06;
        private System.Windows.Forms.Label lblSetupSecurityLabel05;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblSetupSecurityLabel07;
        private System.Windows.Forms.Label lblSetupTransferLabel03;
        private System.Windows.Forms.Label lblSetupTransferLabel02;
        private System.Windows.Forms.Label lblSetupTransferLabel01;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbLogFileExpert;
        private System.Windows.Forms.RadioButton rbLogFileAdvanced;
        private System.Windows.Forms.RadioButton rbLogFileBasic;
        private System.Windows.Forms.CheckBox chkLogFile;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbLogEventHigh;
        private System.Windows.Forms.RadioButton rbLogEventMedium;
        private System.Windows.Forms.RadioButton rbLogEventLow;
        private System.Windows.Forms.CheckBox chkLogEvent;
        private System.Windows.Forms.Label lblLogConfigDeleteFiles02;
        private System.Windows.Forms.NumericUpDown numericLogFile;
        private System.Windows.Forms.Label lblLogConfigDeleteFiles01;
        private System.Windows.Forms.CheckBox chkLogReports;
        private System.Windows.Forms.RadioButton rbLogFileSupport;
        private System.Windows.Forms.RadioButton rbLogReportsSummery;
        private System.Windows.Forms.RadioButton rbLogReportsError;
        private System.Windows.Forms.Label lblLogReportsSmtp;
        private System.Windows.Forms.TextBox txtLogReportsSmtp;
        private System.Windows.Forms.Label lblLogConfigLabel04;
        private System.Windows.Forms.Label lblLogConfigLabel07;
        private System.Windows.Forms.Label lblLogConfigLabel06;
        private System.Windows.Forms.Label lblLogConfigLabel05;
        private System.Windows.Forms.Label lblLogConfigLabel03;
        private System.Windows.Forms.Label lblLogConfigLabel01;
        private System.Windows.Forms.Label lblLogConfigLabel02;
        private System.Windows.Forms.ListView listViewSetupProfile;
        private System.Windows.Forms.Button btnTestProfileGo;
        private System.Windows.Forms.TextBox txtTestStandardOutput;
        private System.Windows.Forms.ListView listViewTestProfile;
        private System.Windows.Forms.Button btnRunScheduler;
        private System.Windows.Forms.Button btnRunProfileGo;
        private System.Windows.Forms.ListView listViewRunProfile;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lblSetupProfileText;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ListView listViewLogFiles;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ListView listViewLogProfile;
        private System.Windows.Forms.Button btnSetupProfileDelete;
        private System.Windows.Forms.GroupBox groupBoxProduct;
        private System.Windows.Forms.Label lblAboutProduct;
        private System.Windows.Forms.GroupBox groupBoxCustomer;
        private System.Windows.Forms.Label lblAboutContacts;
        private System.Windows.Forms.Label lblAboutCompany;
        private System.Windows.Forms.Label lblAboutName;
        private System.Windows.Forms.Label lblAboutSerial;
        private System.Windows.Forms.GroupBox groupBoxVersion;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Label lblTestSelectedProfile;
        private System.Windows.Forms.Label lblRunSelectedProfile;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panelSetupTabControl;
        private System.Windows.Forms.Button btnSetupControlLogs;
        private System.Windows.Forms.Button btnSetupControlTransfer;
        private System.Windows.Forms.Button btnSetupControlAD;
        private System.Windows.Forms.Button btnSetupControlSecurity;
        private System.Windows.Forms.Button btnSetupControlProfile;
        private System.Windows.Forms.Button btnSetupControlButton01;
        public System.Windows.Forms.TextBox txtRunStandardOutput;
        private System.Windows.Forms.RadioButton rbSetupSecurityNoCrypt;
        private System.Windows.Forms.Label lblAboutProductText;
        private System.Windows.Forms.Label lblAboutContactsText;
        private System.Windows.Forms.Label lblAboutCompanyText;
        private System.Windows.Forms.Label lblAboutNameText;
        private System.Windows.Forms.Label lblAboutVersion;
        private System.Windows.Forms.Label lblAboutSerialText;
        private System.Windows.Forms.Button btnSetupADExportLdapShow;
        private System.Windows.Forms.ListView listViewSetupADExportDomains;
        private System.Windows.Forms.Button btnSetupADExportLdapEdit;
        private System.Windows.Forms.ListView lvSetupADExportProperties;
        private System.Windows.Forms.Button btnSetupADExportLdapDelete;
        private System.Windows.Forms.Button btnSetupADExportLdapNew;
        private System.Windows.Forms.TabPage tabPageSetupActiveDirectoryImport;
        private System.Windows.Forms.Label lblText1;
        private SecureData.SecureStringTextBox txtSetupADImportLdapPassword;
        private System.Windows.Forms.TextBox txtSetupADImportLdapPath;
        private System.Windows.Forms.TextBox txtSetupADImportLdapUser;
        private System.Windows.Forms.Label lblSetupADImportLdapPath;
        private System.Windows.Forms.Label lblSetupADImportLdapUser;
        private System.Windows.Forms.Label lblSetupADImportLdapPassword;
        private System.Windows.Forms.Button btnSetupADImportShow;
        private CheckedTreeView.CheckedTreeView tvSetupADImportObjects;
        private System.Windows.Forms.Button btnLogReportsConfiguration;
        private System.Windows.Forms.PictureBox pbHelpIcon;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnSetupEmailConfiguration;
        private System.Windows.Forms.RadioButton rbSetupTransferEmail;
        private System.Windows.Forms.Label lblHeaderVersion;
        private System.Windows.Forms.ListView lvSetupADImportProperties;
        private System.Windows.Forms.Button btnSetupADEditProperty;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RadioButton rbLogEventUltimate;
        private System.Windows.Forms.CheckBox chkSetupADExportProperties;
        private System.Windows.Forms.Button btnSetupADCreateOU;
        private System.Windows.Forms.TextBox txtSetupADCreateOU;
        private System.Windows.Forms.ListBox listboxDomain;
        private System.Windows.Forms.Label lblSetupSecurityLabel02;
        private System.Windows.Forms.Label lblSetupSecurityLabel04;
        private System.Windows.Forms.Label lblSetupSecurityLabel03;
        private System.Windows.Forms.Button btnSetupSecurityKeySymOpen;
        private System.Windows.Forms.Button btnSetupSecurityKeySymGenerate;
        private System.Windows.Forms.RadioButton rbSetupSecurityKeysSym;

        /// <summary>
        /// Placeholder texts for the About labels and header. The constructor replaces them with
        /// GSconsole output when the matching query succeeds, and keeps them when it fails.
        /// </summary>
        private string version = "TRIAL VERSION";
        private string licName = "Trial Version";
        private string licCompany = "Trial Version";
        private string licContacts = "Trial Version";
        private string licSerialkey = "ooo-ooooo-ooo";

        /// <summary>
        /// Filter string in the Windows Forms file dialog format: pairs of description and pattern
        /// joined by '|', here XML files first and then all files.
        /// </summary>
        private string strXmlFilter = "XML-Files (*.xml)|*.xml|All Files (*.*)|*.*";
        /// <summary>
        /// Built once at construction from the executable's folder. Both constructor queries launch
        /// this path, so GSconsole.exe must sit next to the application.
        /// </summary>
        private string strGSconsolePath = Path.Combine(Application.StartupPath, "GSconsole.exe");

        /// <summary>
        /// Default folders under the application directory. They are built by concatenating a
        /// literal backslash rather than with Path.Combine, so they assume Windows path separators.
        /// </summary>
        private string strInitialProfiles = Application.StartupPath + "\\Profiles";
        private string strInitialKeys = Application.StartupPath + "\\Keys";
        private string strInitialExport = Application.StartupPath + "\\Export";
        private string strInitialImport = Application.StartupPath + "\\Import";

        private LdapDomain ldapsetup = null;

        private int preselectedproperties = 7;
        private bool bAll = false;
        private bool bDontChange = false;
        private bool bLoadingDomains = false;

        private TreeNode nodeImportSelected = null;

        /// <summary>
        /// Created with the parameterless constructor, so it has no Path and is bound to no
        /// directory object until one is assigned.
        /// </summary>
        private System.DirectoryServices.DirectoryEntry directoryEntry = new System.DirectoryServices.DirectoryEntry();
        /// <summary>
        /// Shared by both constructor queries. It is set to null after each successful run, and
        /// each query only starts while it is null.
        /// </summary>
        private System.Diagnostics.Process process = null;
        private bool bfirstrun = true;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Win32 call that writes the Windows directory path into lpBuffer, up to uSize characters,
        /// and returns the path length. SetLastError = true lets Marshal.GetLastWin32Error report
        /// why a call returned 0.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        static extern uint GetWindowsDirectory(
           System.Text.StringBuilder lpBuffer,
           uint uSize);

        public FrmGALsync()
        {
            // Must run first: every label and list view used below is created here, and the column
            // widths read each control's designer-set Width.
            InitializeComponent();
            // The field initializer leaves process null, so the version query always gets a chance
            // to run.
            if (process == null)
            {
                try
                {
                    // UseShellExecute must be false for .NET to allow RedirectStandardOutput.
                    // CreateNoWindow keeps the console program from opening its own window while
                    // the form is being built.
                    System.Diagnostics.ProcessStartInfo procInfoGSconsole = new System.Diagnostics.ProcessStartInfo(strGSconsolePath);
                    procInfoGSconsole.Arguments = " -v";
                    procInfoGSconsole.RedirectStandardOutput = true;
                    procInfoGSconsole.UseShellExecute = false;
                    procInfoGSconsole.CreateNoWindow = true;
                    process = System.Diagnostics.Process.Start(procInfoGSconsole);
                    process.WaitForExit();
                    // The whole standard output is read after the process has exited and becomes
                    // the version text. Any trailing newline is kept, so the About label shows it
                    // as printed.
                    version = process.StandardOutput.ReadToEnd();
                    process.Close();
                    process = null;
                }
                catch (Exception ex)
                {
                    // Any failure to start, wait on or read the console lands here. The warning is
                    // shown and version keeps its placeholder.
                    System.Windows.Forms.MessageBox.Show("Exception to call GSconsole. " + ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // If the version query threw after Process.Start succeeded, process is still non-null
            // here, and the license query is skipped as well.
            if (process == null)
            {
                try
                {
                    System.Diagnostics.ProcessStartInfo procInfoGSconsole = new System.Diagnostics.ProcessStartInfo(strGSconsolePath);
                    procInfoGSconsole.Arguments = " -l";
                    procInfoGSconsole.RedirectStandardOutput = true;
                    procInfoGSconsole.UseShellExecute = false;
                    procInfoGSconsole.CreateNoWindow = true;
                    process = System.Diagnostics.Process.Start(procInfoGSconsole);
                    process.WaitForExit();
                    string strLicData = process.StandardOutput.ReadToEnd();
                    process.Close();
                    process = null;
                    // The output is split on '|' and parts 0 to 3 are taken in order. With output
                    // "A|B", licName becomes "A" and licCompany becomes "B". Indexing part 2 then
                    // throws, the catch shows a warning, and contacts and serial keep their
                    // placeholders.
                    licName = strLicData.Split('|')[0];
                    licCompany = strLicData.Split('|')[1];
                    licContacts = strLicData.Split('|')[2];
                    licSerialkey = strLicData.Split('|')[3];
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Exception to call GSconsole. " + ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // The About tab always shows the full version string. The header shows it only after
            // the check below trims it.
            lblAboutVersion.Text = version;
            if (version.LastIndexOf('.') > 2)
            {
                lblHeaderVersion.Text = version.Substring(0, version.LastIndexOf('.'));
            }
            lblAboutNameText.Text = licName;
            lblAboutCompanyText.Text = licCompany;
            lblAboutContactsText.Text = licContacts;
            lblAboutSerialText.Text = licSerialkey;

            // The window title comes from the assembly's product name rather than a literal.
            this.Text = Application.ProductName;

            // The setup, test and run profile lists share one layout. There is a fixed 25-pixel
            // first column, and the remaining width minus 50 is split 2:1:5 among Name, Direction
            // and Path.
            listViewSetupProfile.Columns.Add("");
            listViewSetupProfile.Columns[0].Width = 25;
            listViewSetupProfile.Columns.Add("Name");
            // Integer arithmetic, multiplied before dividing. For a list 850 pixels wide, 800 * 2
            // / 8 = 200 for Name, 800 / 8 = 100 for Direction and 800 * 5 / 8 = 500 for Path.
            // Adding the 25-pixel column gives 825, leaving 25 pixels spare.
            listViewSetupProfile.Columns[1].Width = (listViewSetupProfile.Width - 50) * 2 / 8;
            listViewSetupProfile.Columns.Add("Direction");
            listViewSetupProfile.Columns[2].Width = (listViewSetupProfile.Width - 50) / 8;
            listViewSetupProfile.Columns.Add("Path");
            listViewSetupProfile.Columns[3].Width = (listViewSetupProfile.Width - 50) * 5 / 8;

            listViewTestProfile.Columns.Add("");
            listViewTestProfile.Columns[0].Width = 25;
            listViewTestProfile.Columns.Add("Name");
            listViewTestProfile.Columns[1].Width = (listViewTestProfile.Width - 50) * 2 / 8;
            listViewTestProfile.Columns.Add("Direction");
            listViewTestProfile.Columns[2].Width = (listViewTestProfile.Width - 50) / 8;
            listViewTestProfile.Columns.Add("Path");
            listViewTestProfile.Columns[3].Width = (listViewTestProfile.Width - 50) * 5 / 8;

            listViewRunProfile.Columns.Add("");
            listViewRunProfile.Columns[0].Width = 25;
            listViewRunProfile.Columns.Add("Name");
            listViewRunProfile.Columns[1].Width = (listViewRunProfile.Width - 50) * 2 / 8;
            listViewRunProfile.Columns.Add("Direction");
            listViewRunProfile.Columns[2].Width = (listViewRunProfile.Width - 50) / 8;
            listViewRunProfile.Columns.Add("Path");
            listViewRunProfile.Columns[3].Width = (listViewRunProfile.Width - 50) * 5 / 8;

            // The log profile list splits the spare width 2:1 between Name and Direction.
            listViewLogProfile.Columns.Add("");
            listViewLogProfile.Columns[0].Width = 25;
            listViewLogProfile.Columns.Add("Name");
            listViewLogProfile.Columns[1].Width = (listViewLogProfile.Width - 50) * 2 / 3;
            listViewLogProfile.Columns.Add("Direction");
            listViewLogProfile.Columns[2].Width = (listViewLogProfile.Width - 50) / 3;
            listViewLogProfile.Columns.Add("Prefix");
            // Prefix gets width 0, so it is hidden from view. Items can still carry a value in
            // that column.
            listViewLogProfile.Columns[3].Width = 0;

            // The log files list gives a third of the width minus 50 to Date and two thirds to
            // File. For a width of 350 that is 100 and 200.
            listViewLogFiles.Columns.Add("");
            listViewLogFiles.Columns[0].Width = 25;
            listViewLogFiles.Columns.Add("Date");
            listViewLogFiles.Columns[1].Width = (listViewLogFiles.Width - 50) / 3;
            listViewLogFiles.Columns.Add("File");
            listViewLogFiles.Columns[2].Width = (listViewLogFiles.Width - 50) * 2 / 3;

            // The three domain columns each get an equal third of the width minus 50. Integer
            // division can lose up to two pixels in total.
            listViewSetupADExportDomains.Columns.Add("");
            listViewSetupADExportDomains.Columns[0].Width = 25;
            listViewSetupADExportDomains.Columns.Add("LDAP Path");
            listViewSetupADExportDomains.Columns[1].Width = (listViewSetupADExportDomains.Width - 50) / 3;
            listViewSetupADExportDomains.Columns.Add("Username");
            listViewSetupADExportDomains.Columns[2].Width = (listViewSetupADExportDomains.Width - 50) / 3;
            listViewSetupADExportDomains.Columns.Add("Password");
            listViewSetupADExportDomains.Columns[3].Width = (listViewSetupADExportDomains.Width - 50) / 3;

            // Property and Values split the spare width evenly. For a width of 451, (451 - 50) / 2
            // = 200 each, dropping the odd pixel.
            lvSetupADExportProperties.Columns.Add("");
            lvSetupADExportProperties.Columns[0].Width = 25;
            lvSetupADExportProperties.Columns.Add("Property");
            lvSetupADExportProperties.Columns[1].Width = (lvSetupADExportProperties.Width - 50) /2;
            lvSetupADExportProperties.Columns.Add("Values");
            lvSetupADExportProperties.Columns[2].Width = (lvSetupADExportProperties.Width - 50) / 2;

            lvSetupADImportProperties.Columns.Add("");
            lvSetupADImportProperties.Columns[0].Width = 25;
            lvSetupADImportProperties.Columns.Add("Property");
            // Property takes 4/10 of the spare width. Prefix, Suffix, Find and Replace take 1.5/10
            // each, for 10/10 in total.
            lvSetupADImportProperties.Columns[1].Width = (lvSetupADImportProperties.Width - 50) * 4 / 10;
            lvSetupADImportProperties.Columns.Add("Prefix");
            // 1.5 makes the arithmetic floating point, so the result is cast back to int, which
            // truncates. For a width of 550, Property gets 500 * 4 / 10 = 200 and each of the
            // other four gets 75.
            lvSetupADImportProperties.Columns[2].Width = (int)((lvSetupADImportProperties.Width - 50) * 1.5 / 10);
            lvSetupADImportProperties.Columns.Add("Suffix");
            lvSetupADImportProperties.Columns[3].Width = (int)((lvSetupADImportProperties.Width - 50) * 1.5 / 10);
            lvSetupADImportProperties.Columns.Add("Find");
            lvSetupADImportProperties.Columns[4].Width = (int)((lvSetupADImportProperties.Width - 50) * 1.5 / 10);
            lvSetupADImportProperties.Columns.Add("Replace");
            lvSetupADImportProperties.Columns[5].Width = (int)((lvSetupADImportProperties.Width - 50) * 1.5 / 10);
        }

        /// <summary>
        /// Reapplies the constructor's column formulas to the current list widths. Only the setup,
        /// test, run, log profile and log file lists are recalculated here. The domain and both
        /// property lists keep the widths set in the constructor.
        /// </summary>
        private void FrmGALsync_Resize(object sender, EventArgs e)
        {
            // If this handler runs before the constructor has added columns, Columns[0] throws
            // ArgumentOutOfRangeException. The empty catch swallows that and any other error,
            // leaving widths as they were.
            try
            {
                // These are the same fractions as in the constructor, so the Name, Direction and
                // Path proportions stay 2:1:5 at any window size.
                listViewSetupProfile.Columns[0].Width = 25;
                listViewSetupProfile.Columns[1].Width = (listViewSetupProfile.Width - 50) * 2 / 8;
                listViewSetupProfile.Columns[2].Width = (listViewSetupProfile.Width - 50) / 8;
                listViewSetupProfile.Columns[3].Width = (listViewSetupProfile.Width - 50) * 5 / 8;

                listViewTestProfile.Columns[0].Width = 25;
                listViewTestProfile.Columns[1].Width = (listViewTestProfile.Width - 50) * 2 / 8;
                listViewTestProfile.Columns[2].Width = (listViewTestProfile.Width - 50) / 8;
                listViewTestProfile.Columns[3].Width = (listViewTestProfile.Width - 50) * 5 / 8;

                listViewRunProfile.Columns[0].Width = 25;
                listViewRunProfile.Columns[1].Width = (listViewRunProfile.Width - 50) * 2 / 8;
                listViewRunProfile.Columns[2].Width = (listViewRunProfile.Width - 50) / 8;
                listViewRunProfile.Columns[3].Width = (listViewRunProfile.Width - 50) * 5 / 8;

                // The log profile list keeps its 2:1 split, and Prefix is reset to width 0 so a
                // user-dragged column is hidden again on the next call.
                listViewLogProfile.Columns[0].Width = 25;
                listViewLogProfile.Columns[1].Width = (listViewLogProfile.Width - 50) * 2 / 3;
                listViewLogProfile.Columns[2].Width = (listViewLogProfile.Width - 50) / 3;
                listViewLogProfile.Columns[3].Width = 0;

                // The log file list keeps Date at one third and File at two thirds of the width
                // minus 50, after the fixed 25-pixel first column.
                listViewLogFiles.Columns[0].Width = 25;
                listViewLogFiles.Columns[1].Width = (listViewLogFiles.Width - 50) / 3;
                listViewLogFiles.Columns[2].Width = (listViewLogFiles.Width - 50) * 2 / 3;
            }
            catch (Exception) { }
        }
    }
}
