namespace GALSync
{
    partial class FrmFTPTransfer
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
            this.lblFtpHostHint = new System.Windows.Forms.Label();
            this.lblFtpHost = new System.Windows.Forms.Label();
            this.txtFtpHost = new System.Windows.Forms.TextBox();
            this.lblFtpUser = new System.Windows.Forms.Label();
            this.txtFtpUser = new System.Windows.Forms.TextBox();
            this.lblFtpPassword = new System.Windows.Forms.Label();
            this.txtFtpPassword = new SecureData.SecureStringTextBox();
            this.grpProxy = new System.Windows.Forms.GroupBox();
            this.lblProxyAddress = new System.Windows.Forms.Label();
            this.txtProxyAddress = new System.Windows.Forms.TextBox();
            this.lblProxyPort = new System.Windows.Forms.Label();
            this.txtProxyPort = new System.Windows.Forms.TextBox();
            this.lblProxyDomain = new System.Windows.Forms.Label();
            this.txtProxyDomain = new System.Windows.Forms.TextBox();
            this.lblProxyUser = new System.Windows.Forms.Label();
            this.txtProxyUser = new System.Windows.Forms.TextBox();
            this.lblProxyPassword = new System.Windows.Forms.Label();
            this.txtProxyPassword = new SecureData.SecureStringTextBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpProxy.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFtpHostHint
            // 
            this.lblFtpHostHint.AutoSize = true;
            this.lblFtpHostHint.ForeColor = System.Drawing.Color.DimGray;
            this.lblFtpHostHint.Location = new System.Drawing.Point(150, 10);
            this.lblFtpHostHint.Name = "lblFtpHostHint";
            this.lblFtpHostHint.Size = new System.Drawing.Size(216, 17);
            this.lblFtpHostHint.TabIndex = 1;
            this.lblFtpHostHint.Text = "ftp://server/folder/exp.xml";
            // 
            // lblFtpHost
            // 
            this.lblFtpHost.AutoSize = true;
            this.lblFtpHost.Location = new System.Drawing.Point(29, 33);
            this.lblFtpHost.Name = "lblFtpHost";
            this.lblFtpHost.Size = new System.Drawing.Size(88, 17);
            this.lblFtpHost.TabIndex = 2;
            this.lblFtpHost.Text = "FTP address";
            // 
            // txtFtpHost
            // 
            this.txtFtpHost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFtpHost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFtpHost.Location = new System.Drawing.Point(150, 30);
            this.txtFtpHost.Name = "txtFtpHost";
            this.txtFtpHost.Size = new System.Drawing.Size(310, 22);
            this.txtFtpHost.TabIndex = 3;
            // 
            // lblFtpUser
            // 
            this.lblFtpUser.AutoSize = true;
            this.lblFtpUser.Location = new System.Drawing.Point(29, 65);
            this.lblFtpUser.Name = "lblFtpUser";
            this.lblFtpUser.Size = new System.Drawing.Size(32, 17);
            this.lblFtpUser.TabIndex = 4;
            this.lblFtpUser.Text = "User";
            // 
            // txtFtpUser
            // 
            this.txtFtpUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFtpUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFtpUser.Location = new System.Drawing.Point(150, 62);
            this.txtFtpUser.Name = "txtFtpUser";
            this.txtFtpUser.Size = new System.Drawing.Size(310, 22);
            this.txtFtpUser.TabIndex = 5;
            // 
            // lblFtpPassword
            // 
            this.lblFtpPassword.AutoSize = true;
            this.lblFtpPassword.Location = new System.Drawing.Point(29, 97);
            this.lblFtpPassword.Name = "lblFtpPassword";
            this.lblFtpPassword.Size = new System.Drawing.Size(64, 17);
            this.lblFtpPassword.TabIndex = 6;
            this.lblFtpPassword.Text = "Password";
            // 
            // txtFtpPassword
            // 
            this.txtFtpPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFtpPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFtpPassword.Location = new System.Drawing.Point(150, 94);
            this.txtFtpPassword.Name = "txtFtpPassword";
            this.txtFtpPassword.PasswordChar = '*';
            this.txtFtpPassword.ProtectedText = "";
            this.txtFtpPassword.Size = new System.Drawing.Size(310, 22);
            this.txtFtpPassword.TabIndex = 7;
            // 
            // grpProxy
            // 
            this.grpProxy.Controls.Add(this.lblProxyAddress);
            this.grpProxy.Controls.Add(this.txtProxyAddress);
            this.grpProxy.Controls.Add(this.lblProxyPort);
            this.grpProxy.Controls.Add(this.txtProxyPort);
            this.grpProxy.Controls.Add(this.lblProxyDomain);
            this.grpProxy.Controls.Add(this.txtProxyDomain);
            this.grpProxy.Controls.Add(this.lblProxyUser);
            this.grpProxy.Controls.Add(this.txtProxyUser);
            this.grpProxy.Controls.Add(this.lblProxyPassword);
            this.grpProxy.Controls.Add(this.txtProxyPassword);
            this.grpProxy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpProxy.Location = new System.Drawing.Point(29, 126);
            this.grpProxy.Name = "grpProxy";
            this.grpProxy.Size = new System.Drawing.Size(431, 193);
            this.grpProxy.TabIndex = 8;
            this.grpProxy.TabStop = false;
            this.grpProxy.Text = "Proxy";
            // 
            // lblProxyAddress
            // 
            this.lblProxyAddress.AutoSize = true;
            this.lblProxyAddress.Location = new System.Drawing.Point(6, 31);
            this.lblProxyAddress.Name = "lblProxyAddress";
            this.lblProxyAddress.Size = new System.Drawing.Size(56, 17);
            this.lblProxyAddress.TabIndex = 9;
            this.lblProxyAddress.Text = "Address";
            // 
            // txtProxyAddress
            // 
            this.txtProxyAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProxyAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProxyAddress.Location = new System.Drawing.Point(121, 28);
            this.txtProxyAddress.Name = "txtProxyAddress";
            this.txtProxyAddress.Size = new System.Drawing.Size(300, 22);
            this.txtProxyAddress.TabIndex = 10;
            // 
            // lblProxyPort
            // 
            this.lblProxyPort.AutoSize = true;
            this.lblProxyPort.Location = new System.Drawing.Point(6, 63);
            this.lblProxyPort.Name = "lblProxyPort";
            this.lblProxyPort.Size = new System.Drawing.Size(32, 17);
            this.lblProxyPort.TabIndex = 11;
            this.lblProxyPort.Text = "Port";
            // 
            // txtProxyPort
            // 
            this.txtProxyPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProxyPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProxyPort.Location = new System.Drawing.Point(121, 60);
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new System.Drawing.Size(300, 22);
            this.txtProxyPort.TabIndex = 12;
            // 
            // lblProxyDomain
            // 
            this.lblProxyDomain.AutoSize = true;
            this.lblProxyDomain.Location = new System.Drawing.Point(6, 95);
            this.lblProxyDomain.Name = "lblProxyDomain";
            this.lblProxyDomain.Size = new System.Drawing.Size(48, 17);
            this.lblProxyDomain.TabIndex = 13;
            this.lblProxyDomain.Text = "Domain";
            // 
            // txtProxyDomain
            // 
            this.txtProxyDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProxyDomain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProxyDomain.Location = new System.Drawing.Point(121, 92);
            this.txtProxyDomain.Name = "txtProxyDomain";
            this.txtProxyDomain.Size = new System.Drawing.Size(300, 22);
            this.txtProxyDomain.TabIndex = 14;
            // 
            // lblProxyUser
            // 
            this.lblProxyUser.AutoSize = true;
            this.lblProxyUser.Location = new System.Drawing.Point(6, 127);
            this.lblProxyUser.Name = "lblProxyUser";
            this.lblProxyUser.Size = new System.Drawing.Size(32, 17);
            this.lblProxyUser.TabIndex = 15;
            this.lblProxyUser.Text = "User";
            // 
            // txtProxyUser
            // 
            this.txtProxyUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProxyUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProxyUser.Location = new System.Drawing.Point(121, 124);
            this.txtProxyUser.Name = "txtProxyUser";
            this.txtProxyUser.Size = new System.Drawing.Size(300, 22);
            this.txtProxyUser.TabIndex = 16;
            // 
            // lblProxyPassword
            // 
            this.lblProxyPassword.AutoSize = true;
            this.lblProxyPassword.Location = new System.Drawing.Point(6, 159);
            this.lblProxyPassword.Name = "lblProxyPassword";
            this.lblProxyPassword.Size = new System.Drawing.Size(64, 17);
            this.lblProxyPassword.TabIndex = 17;
            this.lblProxyPassword.Text = "Password";
            // 
            // txtProxyPassword
            // 
            this.txtProxyPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProxyPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProxyPassword.Location = new System.Drawing.Point(121, 156);
            this.txtProxyPassword.Name = "txtProxyPassword";
            this.txtProxyPassword.PasswordChar = '*';
            this.txtProxyPassword.ProtectedText = "";
            this.txtProxyPassword.Size = new System.Drawing.Size(300, 22);
            this.txtProxyPassword.TabIndex = 18;
            // 
            // btnTest
            // 
            this.btnTest.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnTest.Location = new System.Drawing.Point(29, 349);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(115, 30);
            this.btnTest.TabIndex = 19;
            this.btnTest.Text = "&Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnOk.Location = new System.Drawing.Point(207, 349);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(115, 30);
            this.btnOk.TabIndex = 20;
            this.btnOk.Text = "&Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.Location = new System.Drawing.Point(345, 349);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(115, 30);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmFTPTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 394);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.grpProxy);
            this.Controls.Add(this.txtFtpPassword);
            this.Controls.Add(this.lblFtpPassword);
            this.Controls.Add(this.txtFtpUser);
            this.Controls.Add(this.lblFtpUser);
            this.Controls.Add(this.txtFtpHost);
            this.Controls.Add(this.lblFtpHost);
            this.Controls.Add(this.lblFtpHostHint);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmFTPTransfer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FTP";
            this.grpProxy.ResumeLayout(false);
            this.grpProxy.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblFtpHostHint;
        private System.Windows.Forms.Label lblFtpHost;
        private System.Windows.Forms.TextBox txtFtpHost;
        private System.Windows.Forms.Label lblFtpUser;
        private System.Windows.Forms.TextBox txtFtpUser;
        private System.Windows.Forms.Label lblFtpPassword;
        private SecureData.SecureStringTextBox txtFtpPassword;
        private System.Windows.Forms.GroupBox grpProxy;
        private System.Windows.Forms.Label lblProxyAddress;
        private System.Windows.Forms.TextBox txtProxyAddress;
        private System.Windows.Forms.Label lblProxyPort;
        private System.Windows.Forms.TextBox txtProxyPort;
        private System.Windows.Forms.Label lblProxyDomain;
        private System.Windows.Forms.TextBox txtProxyDomain;
        private System.Windows.Forms.Label lblProxyUser;
        private System.Windows.Forms.TextBox txtProxyUser;
        private System.Windows.Forms.Label lblProxyPassword;
        private SecureData.SecureStringTextBox txtProxyPassword;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
