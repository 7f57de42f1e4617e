namespace GALSync
{
    partial class FrmLdap
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>Required method for Designer support.</summary>
        private void InitializeComponent()
        {
            this.lblLdapPathHint = new System.Windows.Forms.Label();
            this.lblLdapPath = new System.Windows.Forms.Label();
            this.txtLdapPath = new System.Windows.Forms.TextBox();
            this.lblLdapUser = new System.Windows.Forms.Label();
            this.txtLdapUser = new System.Windows.Forms.TextBox();
            this.lblLdapPassword = new System.Windows.Forms.Label();
            this.txtLdapPassword = new SecureData.SecureStringTextBox();
            this.grpSelection = new System.Windows.Forms.GroupBox();
            this.rbObjects = new System.Windows.Forms.RadioButton();
            this.rbGroupmembership = new System.Windows.Forms.RadioButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLdapPathHint
            // 
            this.lblLdapPathHint.AutoSize = true;
            this.lblLdapPathHint.ForeColor = System.Drawing.Color.DimGray;
            this.lblLdapPathHint.Location = new System.Drawing.Point(150, 10);
            this.lblLdapPathHint.Name = "lblLdapPathHint";
            this.lblLdapPathHint.Size = new System.Drawing.Size(192, 17);
            this.lblLdapPathHint.TabIndex = 1;
            this.lblLdapPathHint.Text = "LDAP://DC=example,DC=com";
            // 
            // lblLdapPath
            // 
            this.lblLdapPath.AutoSize = true;
            this.lblLdapPath.Location = new System.Drawing.Point(29, 33);
            this.lblLdapPath.Name = "lblLdapPath";
            this.lblLdapPath.Size = new System.Drawing.Size(72, 17);
            this.lblLdapPath.TabIndex = 2;
            this.lblLdapPath.Text = "LDAP path";
            // 
            // txtLdapPath
            // 
            this.txtLdapPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLdapPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLdapPath.Location = new System.Drawing.Point(150, 30);
            this.txtLdapPath.Name = "txtLdapPath";
            this.txtLdapPath.Size = new System.Drawing.Size(310, 22);
            this.txtLdapPath.TabIndex = 3;
            // 
            // lblLdapUser
            // 
            this.lblLdapUser.AutoSize = true;
            this.lblLdapUser.Location = new System.Drawing.Point(29, 65);
            this.lblLdapUser.Name = "lblLdapUser";
            this.lblLdapUser.Size = new System.Drawing.Size(32, 17);
            this.lblLdapUser.TabIndex = 4;
            this.lblLdapUser.Text = "User";
            // 
            // txtLdapUser
            // 
            this.txtLdapUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLdapUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLdapUser.Location = new System.Drawing.Point(150, 62);
            this.txtLdapUser.Name = "txtLdapUser";
            this.txtLdapUser.Size = new System.Drawing.Size(310, 22);
            this.txtLdapUser.TabIndex = 5;
            // 
            // lblLdapPassword
            // 
            this.lblLdapPassword.AutoSize = true;
            this.lblLdapPassword.Location = new System.Drawing.Point(29, 97);
            this.lblLdapPassword.Name = "lblLdapPassword";
            this.lblLdapPassword.Size = new System.Drawing.Size(64, 17);
            this.lblLdapPassword.TabIndex = 6;
            this.lblLdapPassword.Text = "Password";
            // 
            // txtLdapPassword
            // 
            this.txtLdapPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLdapPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLdapPassword.Location = new System.Drawing.Point(150, 94);
            this.txtLdapPassword.Name = "txtLdapPassword";
            this.txtLdapPassword.PasswordChar = '*';
            this.txtLdapPassword.ProtectedText = "";
            this.txtLdapPassword.Size = new System.Drawing.Size(310, 22);
            this.txtLdapPassword.TabIndex = 7;
            // 
            // grpSelection
            // 
            this.grpSelection.Controls.Add(this.rbObjects);
            this.grpSelection.Controls.Add(this.rbGroupmembership);
            this.grpSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSelection.Location = new System.Drawing.Point(29, 126);
            this.grpSelection.Name = "grpSelection";
            this.grpSelection.Size = new System.Drawing.Size(431, 60);
            this.grpSelection.TabIndex = 8;
            this.grpSelection.TabStop = false;
            this.grpSelection.Text = "Selection";
            // 
            // rbObjects
            // 
            this.rbObjects.AutoSize = true;
            this.rbObjects.Checked = true;
            this.rbObjects.Location = new System.Drawing.Point(20, 25);
            this.rbObjects.Name = "rbObjects";
            this.rbObjects.Size = new System.Drawing.Size(76, 21);
            this.rbObjects.TabIndex = 9;
            this.rbObjects.Text = "Objects";
            this.rbObjects.UseVisualStyleBackColor = true;
            // 
            // rbGroupmembership
            // 
            this.rbGroupmembership.AutoSize = true;
            this.rbGroupmembership.Location = new System.Drawing.Point(150, 25);
            this.rbGroupmembership.Name = "rbGroupmembership";
            this.rbGroupmembership.Size = new System.Drawing.Size(150, 21);
            this.rbGroupmembership.TabIndex = 10;
            this.rbGroupmembership.Text = "Group membership";
            this.rbGroupmembership.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnOk.Location = new System.Drawing.Point(207, 216);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(115, 30);
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "&Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.Location = new System.Drawing.Point(345, 216);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(115, 30);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmLdap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 261);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpSelection);
            this.Controls.Add(this.txtLdapPassword);
            this.Controls.Add(this.lblLdapPassword);
            this.Controls.Add(this.txtLdapUser);
            this.Controls.Add(this.lblLdapUser);
            this.Controls.Add(this.txtLdapPath);
            this.Controls.Add(this.lblLdapPath);
            this.Controls.Add(this.lblLdapPathHint);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmLdap";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LDAP";
            this.grpSelection.ResumeLayout(false);
            this.grpSelection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblLdapPathHint;
        private System.Windows.Forms.Label lblLdapPath;
        private System.Windows.Forms.TextBox txtLdapPath;
        private System.Windows.Forms.Label lblLdapUser;
        private System.Windows.Forms.TextBox txtLdapUser;
        private System.Windows.Forms.Label lblLdapPassword;
        private SecureData.SecureStringTextBox txtLdapPassword;
        private System.Windows.Forms.GroupBox grpSelection;
        private System.Windows.Forms.RadioButton rbObjects;
        private System.Windows.Forms.RadioButton rbGroupmembership;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
