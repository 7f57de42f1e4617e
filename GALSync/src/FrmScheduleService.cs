/*
 * Edits a profile's service schedule. The constructor copies the stored flags, days and time from
 * the ConfigFileHandler into the controls, and the two CheckedChanged handlers enable or disable
 * the schedule and day groups to match. OK writes every control back through the handler's
 * setters. It then creates or deletes a registry value named after the profile, which holds the
 * command line for GSconsole. Cancel only closes the form, and getConfigFile hands back the same
 * handler object, so the caller sees any values OK wrote.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace GALSync
{
    public partial class FrmScheduleService : Form
    {
        #region Properties
        /// <summary>Configuration file</summary>
        private ConfigFileHandler configxml = null;
        /// <summary>Path of GSconsole.exe</summary>
        private string gsconsolePath = null;
        /// <summary>Path of the profile file</summary>
        private string profileFile = null;
        #endregion

        #region Initialization
        /// <summary>FrmScheduleService constructor. Shows the schedule of the profile.</summary>
        /// <param name="configxml">ConfigFileHandler of the profile</param>
        /// <param name="gsconsolePath">Path of GSconsole.exe</param>
        /// <param name="profileFile">Path of the profile file</param>
        public FrmScheduleService(ConfigFileHandler configxml, string gsconsolePath, string profileFile)
        {
            InitializeComponent();
            this.configxml = configxml;
            this.gsconsolePath = gsconsolePath;
            this.profileFile = profileFile;
            // a profile without a stored time has never been scheduled
            chkNoService.Checked = configxml.getNoService() || string.IsNullOrEmpty(configxml.getHour());
            rbWeekly.Checked = configxml.getWeekly();
            chkMonday.Checked = configxml.getMonday();
            chkTuesday.Checked = configxml.getTuesday();
            chkWednesday.Checked = configxml.getWednesday();
            chkThursday.Checked = configxml.getThursday();
            chkFriday.Checked = configxml.getFriday();
            chkSaturday.Checked = configxml.getSaturday();
            chkSunday.Checked = configxml.getSunday();
            try
            {
                // Convert.ToDecimal throws on an empty or non-numeric string, and assigning Value
                // throws when the number lies outside the control's range. The catch then keeps
                // the designer defaults, and a failure on the hour also skips the minutes.
                numHour.Value = Convert.ToDecimal(configxml.getHour());
                numMinutes.Value = Convert.ToDecimal(configxml.getMinutes());
            }
            catch (Exception)
            { }
            // This state is set explicitly because CheckedChanged fires only when a value actually
            // changes, so the assignments above may not have reached the handlers.
            grpSchedule.Enabled = !chkNoService.Checked;
            grpDays.Enabled = rbWeekly.Checked;
        }
        #endregion

        #region Events
        private void chkNoService_CheckedChanged(object sender, EventArgs e)
        {
            grpSchedule.Enabled = !chkNoService.Checked;
        }

        private void rbWeekly_CheckedChanged(object sender, EventArgs e)
        {
            grpDays.Enabled = rbWeekly.Checked;
        }

        /// <summary>Store the schedule in the profile and register the profile for the service.</summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Days are required only for an active weekly schedule. For example, an active
            // schedule with the daily option chosen and no day ticked passes, while the same with
            // rbWeekly ticked is rejected before anything is stored.
            if (!chkNoService.Checked && rbWeekly.Checked && !(chkMonday.Checked || chkTuesday.Checked || chkWednesday.Checked || chkThursday.Checked || chkFriday.Checked || chkSaturday.Checked || chkSunday.Checked))
            {
                MessageBox.Show("Please choose a day.", "No day", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The handler is updated before the registry step. If the registry write then fails,
            // it already holds the new schedule while the form stays open.
            configxml.setNoService(chkNoService.Checked);
            configxml.setWeekly(rbWeekly.Checked);
            configxml.setMonday(chkMonday.Checked);
            configxml.setTuesday(chkTuesday.Checked);
            configxml.setWednesday(chkWednesday.Checked);
            configxml.setThursday(chkThursday.Checked);
            configxml.setFriday(chkFriday.Checked);
            configxml.setSaturday(chkSaturday.Checked);
            configxml.setSunday(chkSunday.Checked);
            configxml.setHour(numHour.Value.ToString());
            configxml.setMinutes(numMinutes.Value.ToString());
            try
            {
                // the value that deleting the profile removes; its data is the command the service runs
                RegistryKey registryKey = Registry.LocalMachine.CreateSubKey(@"Software\LannoTia\GALsync\Profiles");
                // Profile name and direction are joined with no separator, so one profile in two
                // directions yields two separate registry values.
                string name = configxml.getProfileName() + configxml.getDirection();
                if (chkNoService.Checked)
                {
                    // With throwOnMissingValue set to false, switching off a profile that was
                    // never registered does not throw.
                    registryKey.DeleteValue(name, false);
                }
                else
                {
                    // Both paths are wrapped in quotes so that paths containing spaces stay single
                    // arguments on the command line.
                    registryKey.SetValue(name, "\"" + gsconsolePath + "\" \"" + profileFile + "\"");
                }
                registryKey.Close();
                Close();
            }
            catch (Exception ex)
            {
                // Any failure, such as missing write rights under HKEY_LOCAL_MACHINE, is shown
                // here and leaves the form open so the user can retry or cancel.
                MessageBox.Show(ex.Message, "Error to register the profile.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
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
