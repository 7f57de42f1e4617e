/*
 * Event handlers and helpers for the main form's setup, run, test and log pages. They turn list,
 * tree, text box, radio button and check box changes into calls on the ConfigFileHandler instances
 * configxmlsetup, configxmlrun and configxmltest, and fill the controls back from them. The
 * profile and domain lists are made single-select inside their ItemCheck handlers, which create or
 * drop the matching handler, and most setup handlers then call configxmlsetup directly. While the
 * import LDAP fields are filled in code, bLoadingDomains is set so that their TextChanged
 * handlers, which otherwise save domain 1 on each change, do nothing. Active Directory trees and
 * property lists are built from configxmlsetup.loadAD and the ADProperties table, and their checks
 * are written back through the Serialize and set methods of configxmlsetup.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.DirectoryServices;
using System.Diagnostics;
using System.ServiceProcess;
using System.Collections.Generic;
using SecureData;


using Independentsoft.Webdav.Exchange;

namespace GALSync
{
	public partial class FrmGALsync : Form
	{
		#region private void tvSetupADExportObjects_AfterChoose()
		/// <summary>
		/// Stores the current export selection for ldapsetup, or, when bDontChange is set, reloads
		/// the saved checks into the tree and so discards the user's change. While saving, the tree
		/// is disabled so no further check can come in. Each checked row of
		/// lvSetupADExportProperties adds its SubItems[1] text, which is the property name, because
		/// column 0 is left blank when the rows are built.
		/// </summary>
		private void tvSetupADExportObjects_AfterChoose()
		{
			if (bDontChange == false)
			{

				List<String> chkdProperties = new List<String>();
				tvSetupADExportObjects.Enabled = false;
				configxmlsetup.SerializeTreeViewExport(ldapsetup,this.tvSetupADExportObjects);
				for(int i = 0; i < lvSetupADExportProperties.Items.Count; i++)
				{
					if(lvSetupADExportProperties.Items[i].Checked == true)
					{
						chkdProperties.Add(lvSetupADExportProperties.Items[i].SubItems[1].Text);
					}
				}
				configxmlsetup.setPropertiesExport(ldapsetup,chkdProperties);
				tvSetupADExportObjects.Enabled = true;
			}else
			{
				configxmlsetup.DeserializeTreeView(ldapsetup,this.tvSetupADExportObjects);	
			}

		}
		#endregion
		/// <summary>
		/// BeforeCheck fires before the node's state flips, so Checked == false means the node is
		/// about to be checked. In that case every root node and every descendant of the first root
		/// is cleared, so only one node stays checked. Each uncheck made in code raises this
		/// handler again for that node, and the nested call skips the clearing because that node is
		/// still checked. The outer call finishes last, so nodeImportSelected and the stored import
		/// selection of domain 1 end up with the node the user clicked.
		/// </summary>
		private void tvSetupADImportObjects_BeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e) 
		{

			#region only on check one Node.

			try
			{
				if (e.Node.Checked == false)
					{
					
					Console.WriteLine("Checked");
					for (int i=0; i< tvSetupADImportObjects.Nodes.Count; i++) 
						{
						if (tvSetupADImportObjects.Nodes[i].Checked == true) 
							{ 
								tvSetupADImportObjects.Nodes[i].Checked = false;
							}
						uncheckNodes(tvSetupADImportObjects.Nodes[0]);
						}
				}
			}
			catch(Exception Ex)
			{

				// Errors while clearing only reach the console, and the selection is still stored
				// below.
				Console.WriteLine(Ex.Message.ToString());	
			}
			#endregion

			//=== set the path in the properties to export only this path	
			Console.WriteLine(e.Node.FullPath);
			try
			{
				TreeNode node = e.Node;
				nodeImportSelected = node;
				tvSetupADImportObjects.Enabled = false;
			
				configxmlsetup.SerializeTreeViewImport(configxmlsetup.getDomain(1),this.tvSetupADImportObjects,node);
				
				tvSetupADImportObjects.Enabled = true;
				
			}catch(Exception )
			{
			}
		}
		#region private void uncheckNodes(TreeNode node)
		/// <summary>
		/// Depth-first walk that unchecks every checked descendant of node but not node itself; any
		/// exception ends the walk silently.
		/// </summary>
		private void uncheckNodes(TreeNode node)
		{
			try
			{
				foreach (TreeNode tn in node.Nodes) 
				{
					if (tn.Checked == true)
					{
						tn.Checked = false;
					}
					this.uncheckNodes(tn);
				}
			}catch(Exception)
			{
			}		

		}
		#endregion
		#region private void loadDomains()
		/// <summary>
		/// Fills the domain controls for the current setup profile. An export profile lists every
		/// stored domain in the list view. An import profile shows only domain 1 in the text boxes.
		/// If there is no domain 1, or its path and user are both empty, the path box gets the root
		/// path of a default DirectorySearcher instead, when one can be read. The flag is reset at
		/// the end, also after an error, so the text boxes save again.
		/// </summary>
		private void loadDomains()
		{
			try
			{
				// shown, not saved: the fields hold the chosen profile's stored domain
				bLoadingDomains = true;
				// The fields are cleared first so that a profile without a domain, or an export
				// profile, does not keep the previous profile's values.
				txtSetupADImportLdapPath.Text = "";
				txtSetupADImportLdapUser.Text = "";
				txtSetupADImportLdapPassword.ProtectedText = "";
				bLoadingDomains = false;
				//===handel first run by user
				if(configxmlsetup != null)
				{
					// export or import operation ?!
					if(configxmlsetup.getDirection().Equals( DirectionType.export.ToString()) )
					{
					#region  Export
						// --- if Folder already exist, fill ListView with all Directortys. ---
						btnSetupADExportLdapEdit.Enabled = false;
						// Edit, delete and show stay off until a row is checked in
						// listViewSetupADExportDomains; its ItemCheck handler turns them on.
						btnSetupADExportLdapDelete.Enabled = false;
						btnSetupADExportLdapShow.Enabled = false;
						List<LdapDomain> LdapDomains = configxmlsetup.allDomains();
						listViewSetupADExportDomains.Items.Clear();
						foreach(LdapDomain domain in LdapDomains)
						{
							// Column 0 holds the id as text;
							// listViewSetupADExportDomains_ItemCheck turns it back into an int
							// with Convert.ToInt32 to look up the domain.
							ListViewItem lviDomain = new ListViewItem(domain.Id.ToString());
							lviDomain.SubItems.Add(domain.Path);
							lviDomain.SubItems.Add(domain.User);
							lviDomain.SubItems.Add(domain.Password);
							listViewSetupADExportDomains.Items.Add(lviDomain);
						}

					#endregion
					}
					if(configxmlsetup.getDirection().Equals(DirectionType.import.ToString()))
					{
					#region Import
						// --- Filing all textBox ---
						LdapDomain domain = configxmlsetup.getDomain(1);
						if(domain == null)
						{
							try
							{
								// A DirectorySearcher built without a root searches from the
								// current domain. When no domain can be reached, reading
								// SearchRoot.Path throws and the empty catch leaves the field
								// blank.
								DirectorySearcher dSearch = new DirectorySearcher();
								string strPath = dSearch.SearchRoot.Path;
								if (!(string.IsNullOrEmpty(strPath)))
								{
									// bLoadingDomains is false at this point, so this assignment
									// raises TextChanged. For this import profile, that saves the
									// found path as domain 1 through saveSetupADImportDomain.
									txtSetupADImportLdapPath.Text = strPath;
								}
							}catch(Exception)
							{
							}
						}else
						{
							bLoadingDomains = true;
							txtSetupADImportLdapPath.Text = domain.Path;
							txtSetupADImportLdapUser.Text = domain.User;
							txtSetupADImportLdapPassword.ProtectedText = domain.Password;
							bLoadingDomains = false;
							// A stored domain with neither path nor user falls back to the default
							// domain path, the same as when no domain is stored.
							if(string.IsNullOrEmpty(txtSetupADImportLdapPath.Text)&& string.IsNullOrEmpty(txtSetupADImportLdapUser.Text))
							{
								try
								{
									DirectorySearcher dSearch = new DirectorySearcher();
									string strPath = dSearch.SearchRoot.Path;
									if (!(string.IsNullOrEmpty(strPath)))
									{
										txtSetupADImportLdapPath.Text = strPath;
									}
								}catch(Exception)
								{
								}
							}
						}
						#endregion
					}
				}
			}catch(Exception Ex)
			{
				MessageBox.Show(Ex.Message.ToString(),"Error to load the domain",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			bLoadingDomains = false;
		}
		#endregion

		#region private void listViewSetupProfile_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		/// <summary>
		/// ItemCheck fires before the item's state changes, so CurrentValue Unchecked means the
		/// user is checking this profile. All other checked items are cleared first. Each clear
		/// re-enters this handler in the else branch, which sets configxmlsetup to null and
		/// disables the setup buttons, so the new ConfigFileHandler has to be created after the
		/// loop. The config file name is read from the item's last column.
		/// </summary>
		private void listViewSetupProfile_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			try
			{
				if( e.CurrentValue == CheckState.Unchecked)
				{
					#region SetupProfile
					try
					{
						for(int i = 0; i < listViewSetupProfile.Items.Count; i++)
						{
							if(listViewSetupProfile.Items[i].Checked == true)
							{
								listViewSetupProfile.Items[i].Checked = false;
							}
						}
						configxmlsetup = null;
						configxmlsetup = new ConfigFileHandler();

						// ---get filename of config file from listbox ---
						string strFileName = listViewSetupProfile.Items[e.Index].SubItems[(listViewSetupProfile.Items[e.Index].SubItems.Count)-1].Text;
						// ---set filename to Transfer from string to configFile ---
						configxmlsetup.loadConfig(strFileName);
						//--check privilege
						if(configxmlsetup != null)
						{
							lblSetupSelectedProfile.Text = configxmlsetup.getProfileName() + " | " + configxmlsetup.getDirection();
							// --- reload Domains out of config.xml ---
							loadProfiles();
							// --- fixing somehow problemens ---
							configxmlsetup.setSaved(true);
							// On the first selection after start, bfirstrun is cleared and the
							// profile is loaded a second time from its own file name; then the
							// pages are filled again and the profile is marked saved.
							if(bfirstrun == true)
							{
								bfirstrun = false;
								configxmlsetup.loadConfig(configxmlsetup.getFileName());
								loadProfiles();
								configxmlsetup.setSaved(true);
							}
						}else
						{
							lblSetupSelectedProfile.Text = "";
						}
						if(string.IsNullOrEmpty(lblSetupSelectedProfile.Text))
						{
							MessageBox.Show("No valid Configuration File.","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
					}catch(Exception Ex)
					{
						// Errors while loading go to the console only; no message box is shown.
						Console.WriteLine(Ex.Message.ToString());
					}
					#endregion
				}else
				{
					#region SetupProfile
					// With no profile checked, configxmlsetup is null, and only the profile button
					// stays enabled among the setup controls.
					configxmlsetup = null;
					lblSetupSelectedProfile.Text = "";
					btnSetupControlProfile.Enabled = true;
					btnSetupControlSecurity.Enabled = false;
					btnSetupControlAD.Enabled = false;
					btnSetupControlTransfer.Enabled = false;
					btnSetupControlLogs.Enabled = false;
					btnSave.Enabled = false;
					btnCancel.Enabled = false;
					
					#endregion
					
				}
			}catch(Exception Ex)
			{
				Console.WriteLine(Ex.Message.ToString());
				
			}
		}
		#endregion
		#region private void listViewRunProfile_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		/// <summary>
		/// Same single-select pattern as the setup profile list, for the run page. The output box
		/// is cleared on every check change. The nested calls for the other items set configxmlrun
		/// to null and clear the label, and then the newly checked profile's file, taken from the
		/// last column, is loaded into a new handler.
		/// </summary>
		private void listViewRunProfile_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			txtRunStandardOutput.Text = "";
			if( e.CurrentValue == CheckState.Unchecked)
			{
				#region RunProfile
				for(int i = 0; i < listViewRunProfile.Items.Count; i++)
				{
					if(listViewRunProfile.Items[i].Checked == true)
					{
						listViewRunProfile.Items[i].Checked = false;
					}
				}
				configxmlrun = new ConfigFileHandler();

				// ---get filename of config file from listbox ---
				string strFileName = listViewRunProfile.Items[e.Index].SubItems[(listViewRunProfile.Items[e.Index].SubItems.Count)-1].Text;
				// ---set filename to Transfer from string to configFile ---
				configxmlrun.loadConfig(strFileName);
				//--check privilege
				if(configxmlrun != null)
				{
					lblRunSelectedProfile.Text = configxmlrun.getProfileName() + " | " + configxmlrun.getDirection();
				}else
				{
					lblRunSelectedProfile.Text = "";
				}
				if(string.IsNullOrEmpty(lblRunSelectedProfile.Text))
				{
					MessageBox.Show("No valid Configuration File.","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
				#endregion
			}else
			{
				#region RunProfile
				configxmlrun = null;
				lblRunSelectedProfile.Text = "";
				#endregion
			}
		}
		#endregion
		#region private void listViewTestProfile_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		/// <summary>
		/// Test-page counterpart of listViewRunProfile_ItemCheck, working on configxmltest and
		/// lblTestSelectedProfile; no output box is cleared here.
		/// </summary>
		private void listViewTestProfile_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if( e.CurrentValue == CheckState.Unchecked)
			{
				#region RunProfile
				for(int i = 0; i < listViewTestProfile.Items.Count; i++)
				{
					if(listViewTestProfile.Items[i].Checked == true)
					{

						listViewTestProfile.Items[i].Checked = false;
					}
				}
				configxmltest = new ConfigFileHandler();

				// ---get filename of config file from listbox ---
				string strFileName = listViewTestProfile.Items[e.Index].SubItems[(listViewTestProfile.Items[e.Index].SubItems.Count)-1].Text;
				// ---set filename to Transfer from string to configFile ---
				configxmltest.loadConfig(strFileName);
				//--check privilege
				if(configxmltest != null)
				{
					lblTestSelectedProfile.Text = configxmltest.getProfileName() + " | " + configxmltest.getDirection();
				}else
				{
					lblTestSelectedProfile.Text = "";
				}
				if(string.IsNullOrEmpty(lblTestSelectedProfile.Text))
				{
					MessageBox.Show("No valid Configuration File.","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
				#endregion
			}else
			{
				#region RunProfile
				configxmltest = null;
				lblTestSelectedProfile.Text = "";
				#endregion
			}
		}
		#endregion
		#region private void listViewLogProfile_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		/// <summary>
		/// Lists the log files of the checked profile. The file list is cleared on every check
		/// change, so unchecking leaves it empty. Checking makes the profile list single-select and
		/// then scans the LogFiles\GALsync folder under FolderUtils.GetSystemDirectoryName() for
		/// files whose names start with the profile text from the last column, ignoring case.
		/// </summary>
		private void listViewLogProfile_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			try{
				listViewLogFiles.Items.Clear();
			if( e.CurrentValue == CheckState.Unchecked)
			{
				#region inti files
				// only one item could be selected
				for(int i = 0; i < listViewLogProfile.Items.Count; i++)
				{
					if(listViewLogProfile.Items[i].Checked == true)
					{
						listViewLogProfile.Items[i].Checked = false;
					}
				}
				// string of profilename
				string strProfile = listViewLogProfile.Items[e.Index].SubItems[(listViewLogProfile.Items[e.Index].SubItems.Count)-1].Text;
				string strProfileFolder = FolderUtils.GetSystemDirectoryName()+ "\\LogFiles\\GALsync";
				if(Directory.Exists(strProfileFolder))
				{
					//=== logfiles
					try
					{
						DirectoryInfo dInfo = new DirectoryInfo(strProfileFolder);
						FileInfo[] files =  dInfo.GetFiles();
						foreach(FileInfo file in files)
						{
							if(file.Name.ToLower().StartsWith(strProfile.ToLower()))
							{
								// Column 0 stays blank. The date goes in column 1 and the full
								// file name in the last column, where listViewLogFiles_ItemCheck
								// reads it.
								ListViewItem lviLogFile = new ListViewItem("");
								// Each log name is read as ending in an eight-digit year-month-day
								// stamp followed by a four-character extension. For a 20-character
								// name, the start is (20 - 4) - 8 = 8, so the year is characters 8
								// to 11, the month 12 to 13 and the day 14 to 15, shown as
								// day.month.year. A name shorter than twelve characters makes
								// Substring throw; the outer catch writes the error to the
								// console, and the list stays partly filled.
								int intTruncationLength = (file.Name.Length-4)-8;
								string strDate = file.Name.Substring(intTruncationLength+6,2)+ "." + file.Name.Substring(intTruncationLength+4,2) + "."+ file.Name.Substring(intTruncationLength,4);
								lviLogFile.SubItems.Add(strDate);
								lviLogFile.SubItems.Add(file.Name);
								listViewLogFiles.Items.Add(lviLogFile);
							}							
						}
					}catch(IOException IOEx)
					{
						MessageBox.Show("Error to show all files: "+ IOEx.Message.ToString() , "Error");
					}
				}else
				{
					MessageBox.Show("Directory does not exist. "+ strProfileFolder,"Error");
				}
				
				#endregion
			}else
			{
				#region sonst nix
				#endregion
			}
			}catch(Exception Ex)
			{
				Console.WriteLine(Ex.Message.ToString());
			}
		}
		#endregion
		#region listViewLogFiles_ItemCheck
		/// <summary>
		/// Opens the log file the user checks in Notepad, after making listViewLogFiles
		/// single-select the same way as the profile lists. The file name comes from the last
		/// column and is joined to the same LogFiles\GALsync folder under the system directory.
		/// </summary>
		private void listViewLogFiles_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			try{
				if( e.CurrentValue == CheckState.Unchecked)
				{
					#region InitFiles
					for(int i = 0; i < listViewLogFiles.Items.Count; i++)
					{
						if(listViewLogFiles.Items[i].Checked == true)
						{
							listViewLogFiles.Items[i].Checked = false;
						}
					}
					// --- string of logfilename ---
					string strLogFile = listViewLogFiles.Items[e.Index].SubItems[(listViewLogFiles.Items[e.Index].SubItems.Count)-1].Text;
					string strProfileFolder = FolderUtils.GetSystemDirectoryName() + "\\LogFiles\\GALsync";

					if(Directory.Exists(strProfileFolder))
					{
						string strLogFilePath = Path.Combine(strProfileFolder,strLogFile);
						//=== logfilesPath
						try
						{
							
							// The path is quoted so that a path with spaces reaches Notepad as one
							// argument. RedirectStandardOutput is only allowed when
							// UseShellExecute is false.
							Process.Start(new System.Diagnostics.ProcessStartInfo ("notepad.exe") { Arguments = "\"" + strLogFilePath + "\"", RedirectStandardOutput = true, UseShellExecute = false, CreateNoWindow=true});
						}catch(Exception Ex)
						{
							MessageBox.Show("Can not open notepad. " + Ex.Message.ToString() ,"Error");
						}
					}else
					{
						MessageBox.Show("Directory does not exist. "+ strProfileFolder,"Error");
					}
					#endregion
				}else
				{
					#region sonst nix
					#endregion
				}
				
			}catch(Exception Ex)
			{
				Console.WriteLine(Ex.Message.ToString());
			}
		}
		#endregion



		#region btnSetupSecurityKeyAsymGenerate_Click
		/// <summary>
		/// Asks for a target file and calls generateAsymmetricPair on configxmlsetup with that
		/// name, then offers to mail the file. The splash form is shown and Application.DoEvents
		/// lets it paint before the blocking call on the UI thread.
		/// </summary>
		private void btnSetupSecurityKeyAsymGenerate_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = strXmlFilter;
			saveFileDialog.AddExtension = true;
			saveFileDialog.DefaultExt = "xml";
			saveFileDialog.InitialDirectory = strInitialKeys;
			if(saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				SplashForm Splash = new SplashForm();
				Splash.Message.Text = "Generate Keys ...";
				Splash.Footer.Text = "Please wait";
				Splash.Show();
				Application.DoEvents();
				String fileName = saveFileDialog.FileName;
				configxmlsetup.generateAsymmetricPair(fileName);
				Splash.Close();
				if(DialogResult.Yes == MessageBox.Show("Would you like to send the key to your partner?","Send key.",MessageBoxButtons.YesNo,MessageBoxIcon.Question))
				{
					bool success = false;
					SMTPMail smtp = null;
					// The mail dialog is shown again until sendMailKeyFile reports success, or
					// until the user leaves the dialog without OK or without SMTP settings. The
					// settings from the last try are passed back in, so a retry starts from them.
					while(success == false)
					{
						FrmSMTPConfig frmSetupEmailServerConfig = new FrmSMTPConfig(smtp);
						// The subject is set to "Key file" only when the dialog has not already
						// filled one in.
						if(string.IsNullOrEmpty(frmSetupEmailServerConfig.txtSubject.Text))
						{
							frmSetupEmailServerConfig.txtSubject.Text = "Key file";
						}
						frmSetupEmailServerConfig.ShowDialog();
						smtp = frmSetupEmailServerConfig.getSMTP();
						bool ok = frmSetupEmailServerConfig.getOK();
						frmSetupEmailServerConfig.Dispose();
						if(smtp != null && ok == true)
						{
							success = sendMailKeyFile(smtp, fileName);
						}else
						{
							success = true;
						}
					}
				}
			}
		}
		#endregion
		#region btnSetupSecurityKeyAsymOpen_Click
		/// <summary>
		/// Lets the user pick a key file and passes its path to importPublicKey, with the same
		/// splash and DoEvents pattern as key generation.
		/// </summary>
		private void btnSetupSecurityKeyAsymOpen_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = strXmlFilter;
			openFileDialog.AddExtension = true;
			openFileDialog.DefaultExt = "xml";
			openFileDialog.InitialDirectory = strInitialKeys;
			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
				SplashForm Splash = new SplashForm();
				Splash.Message.Text = "Reading Key ...";
				Splash.Footer.Text = "Please wait";
				Splash.Show();
				Application.DoEvents();
				configxmlsetup.importPublicKey(openFileDialog.FileName);
				Splash.Close();
			}
		}
		#endregion


		#region public void saveSetupADImportDomain()
		/// <summary>
		/// Writes the three import LDAP text boxes into domain 1 of the setup profile, taking the
		/// password from ProtectedText. If there is no domain 1, a new domain with Id 0 goes to
		/// addDomain. Otherwise the stored domain gets Id 1 and goes to editDomain. Nothing happens
		/// while no setup profile is loaded. The TextChanged handlers call this method, so it runs
		/// on every change the user types.
		/// </summary>
		public void saveSetupADImportDomain()
		{
			if(configxmlsetup != null)
			{
				//save domain ONLY 1
				LdapDomain domain = configxmlsetup.getDomain(1);
				if(domain == null)
				{
					domain = new LdapDomain();
					domain.Id = 0;
					domain.Path = txtSetupADImportLdapPath.Text;
					domain.User = txtSetupADImportLdapUser.Text;
					domain.Password = txtSetupADImportLdapPassword.ProtectedText;// encripten
					configxmlsetup.addDomain(domain);
				}	else
				{
					domain.Id = 1;
					domain.Path = txtSetupADImportLdapPath.Text;
					domain.User = txtSetupADImportLdapUser.Text;
					domain.Password = txtSetupADImportLdapPassword.ProtectedText;// encripten
					configxmlsetup.editDomain(domain);
				}
			}
		}
		#endregion
		#region private void btnSetupADImportShow_Click(object sender, System.EventArgs e)
		private void btnSetupADImportShow_Click(object sender, System.EventArgs e)
		{
			LdapDomain domain = configxmlsetup.getDomain(1);
			if(domain == null)
			{
				MessageBox.Show("Please enter data for connecting a domain.","No data",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}else
			{
				try
				{
				domain.Path = checkLDAPprefix(domain.Path);
				txtSetupADImportLdapPath.Text = domain.Path;
				configxmlsetup.editDomain(domain);
				
				loadSetupADImportCheckedTreeView(configxmlsetup.getDomain(1));
					
				saveSetupADImportDomain();
				}catch(Exception)
				{
				}
			}
			configxmlsetup.setSaved(true);
		}
		#endregion
		#region private void txtSetupADImportLdapPath_TextChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Saves domain 1 on each change, except while loadDomains fills the fields
		/// (bLoadingDomains) or when the profile is not an import profile. The user and password
		/// handlers below follow the same rule.
		/// </summary>
		private void txtSetupADImportLdapPath_TextChanged(object sender, System.EventArgs e)
		{
			if(!bLoadingDomains && configxmlsetup.getDirection().Equals( DirectionType.import.ToString()) )
			{
				saveSetupADImportDomain();
			}
		}
		#endregion
		#region private void txtSetupADImportLdapUser_TextChanged(object sender, System.EventArgs e)
		private void txtSetupADImportLdapUser_TextChanged(object sender, System.EventArgs e)
		{
			if(!bLoadingDomains && configxmlsetup.getDirection().Equals( DirectionType.import.ToString()) )
			{
				saveSetupADImportDomain();
			}
		}
		#endregion
		#region private void txtSetupADImportLdapPassword_TextChanged(object sender, System.EventArgs e)
		private void txtSetupADImportLdapPassword_TextChanged(object sender, System.EventArgs e)
		{
			if(!bLoadingDomains && configxmlsetup.getDirection().Equals( DirectionType.import.ToString()) )
			{
				saveSetupADImportDomain();
			}
		}
		#endregion
		#region string checkLDAPprefix(string strLdapPath)
		public string checkLDAPprefix(string strLdapPath)
		{
			string strSchema = "LDAP://";
			if(!strLdapPath.ToUpper().StartsWith(strSchema))
			{
				// eigene hinzufügen
				strLdapPath = strSchema +  strLdapPath.Trim();
			}else
			{
				if(!strLdapPath.Substring(0,7).Equals(strSchema))
				{
					//direkt korrigieren
					strLdapPath = strSchema + strLdapPath.Substring(7,strLdapPath.Length-7);
				}
			}
			return strLdapPath;
		}
		#endregion
		#region private void listViewSetupADExportDomains_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		/// <summary>
		/// Single-select ItemCheck for the export domain list. Checking an item looks up the domain
		/// by the id in column 0, stores it in ldapsetup and enables edit, delete and show. The
		/// nested calls for the other items run the else branch first and set ldapsetup to null, so
		/// the lookup has to come after the loop. Any change clears the export tree, the property
		/// list and the select-all box, so a newly chosen domain starts empty until it is loaded.
		/// </summary>
		private void listViewSetupADExportDomains_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			
			try
			{
				if( e.CurrentValue == CheckState.Unchecked)
				{
					for(int i = 0; i < listViewSetupADExportDomains.Items.Count; i++)
					{
						if(listViewSetupADExportDomains.Items[i].Checked == true)
						{
							listViewSetupADExportDomains.Items[i].Checked = false;
						}
					}
					ldapsetup = new LdapDomain();
					ldapsetup = configxmlsetup.getDomain(Convert.ToInt32(listViewSetupADExportDomains.Items[e.Index].Text));
					btnSetupADExportLdapEdit.Enabled = true;
					btnSetupADExportLdapDelete.Enabled = true;
					btnSetupADExportLdapShow.Enabled = true;
				}else
				{
					btnSetupADExportLdapEdit.Enabled = false;
					btnSetupADExportLdapDelete.Enabled = false;
					btnSetupADExportLdapShow.Enabled = false;
					ldapsetup = null;
				}
			}catch(Exception Ex)
			{
				Console.WriteLine(Ex.Message.ToString());
			}
			//clean up
			tvSetupADExportObjects.Nodes.Clear();
			lvSetupADExportProperties.Items.Clear();
			chkSetupADExportProperties.Checked = false;

		}
		#endregion
		#region public void loadSetupADExportCheckedTreeView(LdapDomain domain)
		/// <summary>
		/// Loads the AD structure of domain for export into tvSetupADExportObjects, restores its
		/// saved checks and fills lvSetupADExportProperties. loadAD returns a wrapper node whose
		/// first child becomes the only root of the tree; a null result leaves the tree empty.
		/// Errors, including connection failures, are shown in a message box.
		/// </summary>
		public void loadSetupADExportCheckedTreeView(LdapDomain domain)
		{
			//=== get a path to serialize
			try
			{
				// --- lade Ad auf treeview ---
				TreeNode node = configxmlsetup.loadAD(domain,domain.Path,DirectionType.export);
				// --- lade checked Objekte ---
				tvSetupADExportObjects.Nodes.Clear();
				if(node != null)
				{
					tvSetupADExportObjects.Nodes.Add(node.Nodes[0]);
					configxmlsetup.DeserializeTreeView(domain,tvSetupADExportObjects);

					#region  das nach rechts verschieben
					//===== liste für ExportProperties auffühlen
					lvSetupADExportProperties.Items.Clear();
					List<string> lstChkdProp = configxmlsetup.getPropertiesExport(domain);
					bool checkAll = false;
					// An export profile with no saved properties is treated as all properties: the
					// select-all box is checked after the list is built.
					if(lstChkdProp.Count == 0)
					{
						checkAll = true;
					}
					// Each entry of ADProperties.allProperties becomes a row, except
					// XmlNodeObjectClass, XmlNodeProxyAddressesAtt and
					// XmlNodeMsExchHideFromAddressListsAtt. A row is checked when its name is in
					// the saved list or when its index is below preselectedproperties. The index
					// also counts skipped entries, so preselectedproperties = 3 pre-checks only
					// the shown entries among the first three.
					for(int i = 0; i < ADProperties.allProperties.Length; i++)
					{
						
						//manche Attribute auslasse
						if(!ADProperties.allProperties[i].Equals(ADProperties.XmlNodeObjectClass) && !ADProperties.allProperties[i].Equals(ADProperties.XmlNodeProxyAddressesAtt) && !ADProperties.allProperties[i].Equals(ADProperties.XmlNodeMsExchHideFromAddressListsAtt))
						{
							ListViewItem lviSetupADExportProperties = new ListViewItem("");
							lviSetupADExportProperties.SubItems.Add(ADProperties.allProperties[i]);
				
							//Wenn schon gespeicherte properties vorhanden sind diese als chked setzen
							foreach(string chkProp in lstChkdProp)
							{
								if(ADProperties.allProperties[i].Equals(chkProp))
								{
									lviSetupADExportProperties.Checked = true;
								}
							}
							if(i < preselectedproperties)
							{
								lviSetupADExportProperties.Checked = true;

							}
							lvSetupADExportProperties.Items.Add(lviSetupADExportProperties);
						
						}
					}
					if(checkAll)
					{
						chkSetupADExportProperties.Checked = true;
					}
					// setup enable
					chkSetupADExportProperties.Enabled = true;
					#endregion
				}
			}catch(Exception Ex)
			{
				MessageBox.Show(Ex.Message.ToString(),"Export: Error to connect AD",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		#endregion
		#region public void loadSetupADImportCheckedTreeView(LdapDomain domain)
		/// <summary>
		/// Import counterpart of loadSetupADExportCheckedTreeView: fills tvSetupADImportObjects and
		/// lvSetupADImportProperties, then enables the OU creation controls. Every property row has
		/// six columns: a blank check column, the property name and four option columns.
		/// </summary>
		public void loadSetupADImportCheckedTreeView(LdapDomain domain)
		{
			//=== get a path to serialize
			try
			{
				// --- lade Ad auf treeview ---
				TreeNode node = configxmlsetup.loadAD(domain,domain.Path,DirectionType.import);
				// --- lade checked Objekte ---
				tvSetupADImportObjects.Nodes.Clear();
				if(node != null)
				{
					tvSetupADImportObjects.Nodes.Add(node.Nodes[0]);
					configxmlsetup.DeserializeTreeView(domain,tvSetupADImportObjects);

					#region  das nach rechts verschieben
					//===== liste für ImportProperties auffühlen
					lvSetupADImportProperties.Items.Clear();
					// --- get Properties ---
					List<string[]> lstChkdProp = configxmlsetup.getPropertiesImport();
					// --- if no properties in config file ---
					if(lstChkdProp == null || lstChkdProp.Count<1)
					{
						// With no saved import properties, one default row is added per
						// allProperties entry. Only XmlNodeObjectClass and
						// XmlNodeMsExchHideFromAddressListsAtt are skipped, so, unlike export,
						// XmlNodeProxyAddressesAtt is listed.
						for(int i = 0; i < ADProperties.allProperties.Length; i++)
						{
							if(!ADProperties.allProperties[i].Equals(ADProperties.XmlNodeObjectClass)&& !ADProperties.allProperties[i].Equals(ADProperties.XmlNodeMsExchHideFromAddressListsAtt))
							{
								//add a new List view item
								ListViewItem lviSetupADImportProperties = new ListViewItem("");
								lviSetupADImportProperties.SubItems.Add(ADProperties.allProperties[i]);
								lviSetupADImportProperties.SubItems.Add("");//0=always
								lviSetupADImportProperties.SubItems.Add("");// 0 = none
								lviSetupADImportProperties.SubItems.Add("");// 0 = replace
								lviSetupADImportProperties.SubItems.Add("");
								lvSetupADImportProperties.Items.Add(lviSetupADImportProperties);
							}
						}
					}else
					{
						// Saved entries are shown in stored order. Each string[] must hold at
						// least five elements: index 0 is the property name and 1 to 4 are the
						// option columns, and an empty string stays empty.
						for(int i = 0; i < lstChkdProp.Count; i++)
						{
							//add a new List view item
							ListViewItem lviSetupADImportProperties = new ListViewItem("");
							string[] strArr = lstChkdProp[i];
							//extract, put, and ADD all properties and options
							if(!string.IsNullOrEmpty(strArr[0].ToString()))
							{
								lviSetupADImportProperties.SubItems.Add(strArr[0].ToString());
							}else
							{
								lviSetupADImportProperties.SubItems.Add("");
							}
							if(!string.IsNullOrEmpty(strArr[1].ToString()))
							{
								lviSetupADImportProperties.SubItems.Add(strArr[1].ToString());
							}else
							{
								lviSetupADImportProperties.SubItems.Add("");
							}
							if(!string.IsNullOrEmpty(strArr[2].ToString()))
							{
								lviSetupADImportProperties.SubItems.Add(strArr[2].ToString());
							}else
							{
								lviSetupADImportProperties.SubItems.Add("");
							}
							if(!string.IsNullOrEmpty(strArr[3].ToString()))
							{
								lviSetupADImportProperties.SubItems.Add(strArr[3].ToString());
							}else
							{
								lviSetupADImportProperties.SubItems.Add("");
							}
							if(!string.IsNullOrEmpty(strArr[4].ToString()))
							{
								lviSetupADImportProperties.SubItems.Add(strArr[4].ToString());
							}else
							{
								lviSetupADImportProperties.SubItems.Add("");
							}
							lvSetupADImportProperties.Items.Add(lviSetupADImportProperties);
						}
					}
					#endregion
					//=== enable
					btnSetupADCreateOU.Enabled = true;
					txtSetupADCreateOU.Enabled = true;
				
				}
			}catch(Exception Ex)
			{
				MessageBox.Show(Ex.Message.ToString(),"Import: Error to connect AD",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		#endregion
		#region private void btnSetupObjectFile_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Chooses the data file of the setup profile, with a save dialog for export and an open
		/// dialog for import. OverwritePrompt false lets an export reuse an existing file without a
		/// prompt, and CheckFileExists false lets an import name a file that does not exist yet.
		/// The chosen path goes to both the text box and setDataFileName; Cancel changes nothing.
		/// </summary>
		private void btnSetupObjectFile_Click(object sender, System.EventArgs e)
		{
			if(configxmlsetup.getDirection().Equals(DirectionType.export.ToString()))
			{
				#region export
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.OverwritePrompt = false;
				saveFileDialog.Filter = strXmlFilter;
				saveFileDialog.AddExtension = true;
				saveFileDialog.DefaultExt = "xml";
				saveFileDialog.InitialDirectory = strInitialExport;
				if(string.IsNullOrEmpty(configxmlsetup.getDataFileName()))
				{
					if(!string.IsNullOrEmpty(configxmlsetup.getFileName()))
					{
						string conFileName = configxmlsetup.getFileName();
						// With no data file set, the suggested name is the config file's last path
						// segment without its last four characters, plus "Data". Backslashes are
						// first turned into '/', so "cfg\Sales.xml" gives "Sales.xml" and then
						// "SalesData". A segment shorter than four characters makes Substring
						// throw.
						saveFileDialog.FileName = conFileName.Replace("\\","/").Split('/')[(conFileName.Replace("\\","/").Split('/')).Length-1].Substring(0, conFileName.Replace("\\","/").Split('/')[(conFileName.Replace("\\","/").Split('/')).Length-1].Length-4) + "Data";
					}
				}
				if(saveFileDialog.ShowDialog() ==  DialogResult.OK)
				{
					txtSetupObjectFileName.Text = saveFileDialog.FileName;
					configxmlsetup.setDataFileName(saveFileDialog.FileName);
				}
				#endregion
			}
			if(configxmlsetup.getDirection().Equals(DirectionType.import.ToString()))
			{
				#region import
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.CheckFileExists = false;
				openFileDialog.Filter = strXmlFilter;
				openFileDialog.AddExtension = true;
				openFileDialog.DefaultExt = "xml";
				openFileDialog.InitialDirectory = strInitialImport;
				if(string.IsNullOrEmpty(configxmlsetup.getDataFileName()))
				{
					if(!string.IsNullOrEmpty(configxmlsetup.getFileName()))
					{
						string conFileName = configxmlsetup.getFileName();
						openFileDialog.FileName = conFileName.Replace("\\","/").Split('/')[(conFileName.Replace("\\","/").Split('/')).Length-1].Substring(0, conFileName.Replace("\\","/").Split('/')[(conFileName.Replace("\\","/").Split('/')).Length-1].Length-4) + "Data";
					}
				}
				if(openFileDialog.ShowDialog() ==  DialogResult.OK)
				{
					txtSetupObjectFileName.Text = openFileDialog.FileName;
					configxmlsetup.setDataFileName(openFileDialog.FileName);
				}
				#endregion
			}
		}
		#endregion


		#region private void btnSetupFTPConfiguration_Click(object sender, System.EventArgs e)
		private void btnSetupFTPConfiguration_Click(object sender, System.EventArgs e)
		{
			// The FTP form gets the setup handler, and the handler returned by getConfigFile
			// afterwards replaces configxmlsetup for all later setup calls.
			FrmFTPTransfer frmFTPTransfer = new FrmFTPTransfer(configxmlsetup);
			frmFTPTransfer.ShowDialog();
			configxmlsetup = frmFTPTransfer.getConfigFile();
			frmFTPTransfer.Dispose();
		}
		#endregion
		#region private void btnSetupFileShareConfiguration_Click(object sender, System.EventArgs e)
		private void btnSetupFileShareConfiguration_Click(object sender, System.EventArgs e)
		{
			// Same exchange as for FTP: the handler returned by the file share form replaces
			// configxmlsetup.
			FrmShareTransfer frmShareTransfer = new FrmShareTransfer(configxmlsetup);
			frmShareTransfer.ShowDialog();
			configxmlsetup = frmShareTransfer.getConfigFile();
			frmShareTransfer.Dispose();
		}
		#endregion
		#region private void rbSetupTransferManual_CheckedChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Each transfer radio button unchecks the other three, enables only its own configuration
		/// button and stores its TransferType name. The event for the button being unchecked does
		/// nothing.
		/// </summary>
		private void rbSetupTransferManual_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbSetupTransferManual.Checked)
			{
				rbSetupTransferFTP.Checked = false;
				rbSetupTransferEmail.Checked = false;
				rbSetupTransferFileShare.Checked = false;
				btnSetupEmailConfiguration.Enabled = false;
				btnSetupFTPConfiguration.Enabled = false;
				btnSetupFileShareConfiguration.Enabled = false;
				configxmlsetup.setTransferType(TransferType.manual.ToString());
			}
		}
		#endregion
		#region private void rbSetupTransferFTP_CheckedChanged(object sender, System.EventArgs e)
		private void rbSetupTransferFTP_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbSetupTransferFTP.Checked)
			{
				rbSetupTransferManual.Checked = false;
				rbSetupTransferEmail.Checked = false;
				rbSetupTransferFileShare.Checked = false;
				btnSetupEmailConfiguration.Enabled = false;
				btnSetupFTPConfiguration.Enabled = true;
				btnSetupFileShareConfiguration.Enabled = false;
				configxmlsetup.setTransferType(TransferType.ftp.ToString());
			}
		}
		#endregion
		#region private void rbSetupTransferFileShare_CheckedChanged(object sender, System.EventArgs e)
		private void rbSetupTransferFileShare_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbSetupTransferFileShare.Checked)
			{
				rbSetupTransferManual.Checked = false;
				rbSetupTransferEmail.Checked = false;
				rbSetupTransferFTP.Checked = false;
				btnSetupEmailConfiguration.Enabled = false;
				btnSetupFTPConfiguration.Enabled = false;
				btnSetupFileShareConfiguration.Enabled = true;
				configxmlsetup.setTransferType(TransferType.fileshare.ToString());
			}
		}
		#endregion

		#region 
		/// <summary>
		/// Stores the event-log flag on every change, unchecking included. When no level is chosen,
		/// Low is selected, and its handler then stores "low".
		/// </summary>
		private void chkLogEvent_CheckedChanged(object sender, System.EventArgs e)
		{
			configxmlsetup.setLogEvent(chkLogEvent.Checked);
			if(!rbLogEventLow.Checked && !rbLogEventMedium.Checked && !rbLogEventHigh.Checked && !rbLogEventUltimate.Checked)
			{
				rbLogEventLow.Checked = true;
			}
		}
		#endregion
		#region
		/// <summary>
		/// Stores the log-file flag. Only when the box is checked and no detail level is chosen are
		/// Basic and the current numericLogFile value stored, so the day count is saved here only
		/// in that first default case.
		/// </summary>
		private void chkLogFile_CheckedChanged(object sender, System.EventArgs e)
		{
			configxmlsetup.setLogFile(chkLogFile.Checked);
			if(chkLogFile.Checked == true)
			{
				if(!rbLogFileBasic.Checked && !rbLogFileAdvanced.Checked && !rbLogFileExpert.Checked && !rbLogFileSupport.Checked)
				{
					rbLogFileBasic.Checked = true;
					configxmlsetup.setLogFileDays(numericLogFile.Value.ToString());
				}
			}
		}
		#endregion
		#region private void chkLogReports_CheckedChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Stores the report flag, and selects the error option when no report kind is chosen.
		/// </summary>
		private void chkLogReports_CheckedChanged(object sender, System.EventArgs e)
		{
			configxmlsetup.setLogReports(chkLogReports.Checked);
			if(!rbLogReportsError.Checked && !rbLogReportsSummery.Checked)
			{ 
				rbLogReportsError.Checked = true;
			}
			
		}
		#endregion
		
		#region private void rbLogEventLow_CheckedChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Each level radio button writes its level name only when it becomes checked; the button
		/// being unchecked at the same time writes nothing.
		/// </summary>
		private void rbLogEventLow_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbLogEventLow.Checked)
			{
				configxmlsetup.setLogEventDetails("low");
			}
		}
		#endregion
		#region private void rbLogEventMedium_CheckedChanged(object sender, System.EventArgs e)
		private void rbLogEventMedium_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbLogEventMedium.Checked)
			{
				configxmlsetup.setLogEventDetails("medium");
			}
		}
		#endregion
		#region private void rbLogEventHigh_CheckedChanged(object sender, System.EventArgs e)
		private void rbLogEventHigh_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbLogEventHigh.Checked)
			{
				configxmlsetup.setLogEventDetails("high");
			}
		}
		#endregion
		#region private void rbLogEventUltimate_CheckedChanged(object sender, System.EventArgs e)
		private void rbLogEventUltimate_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbLogEventUltimate.Checked)
			{
				configxmlsetup.setLogEventDetails("ultimate");
			}
		}
		#endregion

		#region private void rbLogFileBasic_CheckedChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Log-file counterpart of the event level buttons, writing "basic" or "advanced" when
		/// checked.
		/// </summary>
		private void rbLogFileBasic_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbLogFileBasic.Checked)
			{
				configxmlsetup.setLogFileDetails("basic");
			}
		}
		#endregion
		#region private void rbLogFileAdvanced_CheckedChanged(object sender, System.EventArgs e)
		private void rbLogFileAdvanced_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbLogFileAdvanced.Checked)
			{
				configxmlsetup.setLogFileDetails("advanced");
			}
		}
		#endregion
	}
}
