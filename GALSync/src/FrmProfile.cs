/*
 * Creates a profile XML file in the Profiles folder under the application's startup path. It makes
 * either a fresh profile with an import or export direction, or a copy of a handler passed in
 * through setConfigFile. Typing a profile name suggests a cleaned file name, and Ok checks the
 * name, the file name and that the file does not exist yet before saving. A copy needs
 * setConfigFile called before Ok, and getConfigFile afterwards returns the saved handler, or null
 * when a new profile was cancelled.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace GALSync
{
    public partial class FrmProfile : Form
    {
        #region Properties
        /// <summary>Configuration file: the new profile, or the profile to copy</summary>
        private ConfigFileHandler configxml = null;
        /// <summary>true = new profile, false = copy</summary>
        private bool bNew = true;
        #endregion

        #region Initialization
        /// <summary>FrmProfile constructor.</summary>
        /// <param name="bNew">true for a new profile, false for a copy of the profile set by setConfigFile</param>
        public FrmProfile(bool bNew)
        {
            InitializeComponent();
            this.bNew = bNew;
            this.Text = bNew ? "New profile" : "Copy profile";
        }
        #endregion

        #region Events
        /// <summary>Suggest a file name from the profile name.</summary>
        private void txtProfileName_TextChanged(object sender, EventArgs e)
        {
            txtFileName.Text = new ConfigFileHandler().clearText(txtProfileName.Text);
        }

        /// <summary>Write the profile into the Profiles folder.</summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The name is cleaned again because the user may edit the suggested file name. Both
            // the checks and the path use the cleaned text.
            string fileName = new ConfigFileHandler().clearText(txtFileName.Text);
            // For example, the file name "Sales" gives <startup path>\Profiles\Sales.xml.
            string xmlFileName = Path.Combine(Application.StartupPath + "\\Profiles", fileName + ".xml");
            if (string.IsNullOrEmpty(txtProfileName.Text))
            {
                MessageBox.Show("Please insert profile name.", "No name", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (string.IsNullOrEmpty(fileName))
            {
                MessageBox.Show("Please insert file name.", "No file name", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (File.Exists(xmlFileName))
            {
                // An existing file is refused, so neither branch overwrites a profile.
                MessageBox.Show("The file '" + xmlFileName + "' exists already.", "File exists", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                if (bNew)
                {
                    // The direction is stored as the enum name, which setConfigFile later compares
                    // against.
                    string direction = (rbImport.Checked ? DirectionType.import : DirectionType.export).ToString();
                    configxml = new ConfigFileHandler(xmlFileName, true, Encoding.Unicode, txtProfileName.Text, direction);
                    configxml.saveConfig();
                }
                else
                {
                    // The handler stored by setConfigFile saves itself under the new profile name
                    // and path.
                    configxml.saveConfig(txtProfileName.Text, xmlFileName);
                }
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Methods
        /// <summary>Set the profile to copy</summary>
        /// <param name="configxml">ConfigFileHandler</param>
        public void setConfigFile(ConfigFileHandler configxml)
        {
            this.configxml = configxml;
            // Any stored direction other than the import name leaves import unchecked.
            rbImport.Checked = DirectionType.import.ToString().Equals(configxml.getDirection());
            // The group is disabled so that a copy keeps its source's direction.
            grpDirection.Enabled = false;
        }

        /// <summary>Get configuration file</summary>
        public ConfigFileHandler getConfigFile()
        {
            return configxml;
        }
        #endregion
    }
}
