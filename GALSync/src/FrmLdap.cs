/*
 * Dialog that adds an LDAP domain to a configuration handler, or edits one already in it. A null
 * domain means add. On Ok the path is checked and normalized, and a new LdapDomain is built from
 * the fields. It is then passed to addDomain or editDomain before the form closes.
 */
using System;
using System.Windows.Forms;

namespace GALSync
{
    public partial class FrmLdap : Form
    {
        #region Properties
        /// <summary>Configuration file</summary>
        private ConfigFileHandler configxml = null;
        /// <summary>Domain to edit; null adds a domain</summary>
        private LdapDomain domain = null;
        #endregion

        #region Initialization
        /// <summary>FrmLdap constructor. Adds a domain.</summary>
        /// <param name="configxml">Export profile</param>
        public FrmLdap(ConfigFileHandler configxml)
            : this(configxml, null)
        {
        }

        /// <summary>FrmLdap constructor. Edits a domain.</summary>
        /// <param name="configxml">Export profile</param>
        /// <param name="domain">Domain of the profile</param>
        public FrmLdap(ConfigFileHandler configxml, LdapDomain domain)
        {
            InitializeComponent();
            this.configxml = configxml;
            this.domain = domain;
            // When adding, the fields keep the values the designer set.
            if (domain != null)
            {
                txtLdapPath.Text = domain.Path;
                txtLdapUser.Text = domain.User;
                txtLdapPassword.ProtectedText = domain.Password;
                // Selection is stored as the enum name, so the radio button is checked only on an
                // exact, case-sensitive match with "groupmembership".
                rbGroupmembership.Checked = SelectOption.groupmembership.ToString().Equals(domain.Selection);
            }
        }
        #endregion

        #region Events
        /// <summary>Add or edit the domain in the profile.</summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty, and the form stays open so the user can
            // correct it.
            if (string.IsNullOrWhiteSpace(txtLdapPath.Text))
            {
                MessageBox.Show("Please insert LDAP path.", "No path", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            LdapDomain ldap = new LdapDomain();
            ldap.Path = txtLdapPath.Text.Trim();
            if (!ldap.Path.ToUpper().StartsWith("LDAP://"))
            {
                ldap.Path = "LDAP://" + ldap.Path;
            }
            ldap.Path = "LDAP://" + ldap.Path.Substring(7);
            ldap.User = txtLdapUser.Text;
            ldap.Password = txtLdapPassword.ProtectedText;
            ldap.Selection = (rbGroupmembership.Checked ? SelectOption.groupmembership : SelectOption.objects).ToString();
            if (domain == null)
            {
                configxml.addDomain(ldap);
            }
            else
            {
                // The new object has no Id of its own, so it takes the Id of the edited domain.
                ldap.Id = domain.Id;
                configxml.editDomain(ldap);
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Methods
        /// <summary>Get configuration file</summary>
        public ConfigFileHandler getConfigFile()
        {
            return configxml;
        }
        #endregion
    }
}
