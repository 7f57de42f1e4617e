namespace GALSync
{
    partial class FrmShareTransfer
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtShareDomain = new System.Windows.Forms.TextBox();
            this.lblShareDomain = new System.Windows.Forms.Label();
            this.txtSharePassword = new SecureData.SecureStringTextBox();
            this.txtShareUser = new System.Windows.Forms.TextBox();
            this.lblShareUser = new System.Windows.Forms.Label();
            this.lblSharePassword = new System.Windows.Forms.Label();
            this.lblSharePath = new System.Windows.Forms.Label();
            this.txtSharePath = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnShareOk = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnTest = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtShareDomain);
            this.groupBox1.Controls.Add(this.lblShareDomain);
            this.groupBox1.Controls.Add(this.txtSharePassword);
            this.groupBox1.Controls.Add(this.txtShareUser);
            this.groupBox1.Controls.Add(this.lblShareUser);
            this.groupBox1.Controls.Add(this.lblSharePassword);
            this.groupBox1.Location = new System.Drawing.Point(29, 88);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(432, 143);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Access Information";
            // 
            // txtShareDomain
            // 
            this.txtShareDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtShareDomain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtShareDomain.Location = new System.Drawing.Point(104, 40);
            this.txtShareDomain.Name = "txtShareDomain";
            this.txtShareDomain.Size = new System.Drawing.Size(322, 22);
            this.txtShareDomain.TabIndex = 2;
            // 
            // lblShareDomain
            // 
            this.lblShareDomain.AutoSize = true;
            this.lblShareDomain.Location = new System.Drawing.Point(6, 43);
            this.lblShareDomain.Name = "lblShareDomain";
            this.lblShareDomain.Size = new System.Drawing.Size(56, 17);
            this.lblShareDomain.TabIndex = 78;
            this.lblShareDomain.Text = "Domain";
            // 
            // txtSharePassword
            // 
            this.txtSharePassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSharePassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSharePassword.Location = new System.Drawing.Point(104, 96);
            this.txtSharePassword.Name = "txtSharePassword";
            this.txtSharePassword.PasswordChar = '*';
            this.txtSharePassword.ProtectedText = "";
            this.txtSharePassword.Size = new System.Drawing.Size(322, 22);
            this.txtSharePassword.TabIndex = 4;
            // 
            // txtShareUser
            // 
            this.txtShareUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtShareUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtShareUser.Location = new System.Drawing.Point(104, 68);
            this.txtShareUser.Name = "txtShareUser";
            this.txtShareUser.Size = new System.Drawing.Size(322, 22);
            this.txtShareUser.TabIndex = 3;
            // 
            // lblShareUser
            // 
            this.lblShareUser.AutoSize = true;
            this.lblShareUser.Location = new System.Drawing.Point(6, 71);
            this.lblShareUser.Name = "lblShareUser";
            this.lblShareUser.Size = new System.Drawing.Size(38, 17);
            this.lblShareUser.TabIndex = 79;
            this.lblShareUser.Text = "User";
            // 
            // lblSharePassword
            // 
            this.lblSharePassword.AutoSize = true;
            this.lblSharePassword.Location = new System.Drawing.Point(6, 98);
            this.lblSharePassword.Name = "lblSharePassword";
            this.lblSharePassword.Size = new System.Drawing.Size(69, 17);
            this.lblSharePassword.TabIndex = 80;
            this.lblSharePassword.Text = "Password";
            // 
            // lblSharePath
            // 
            this.lblSharePath.AutoSize = true;
            this.lblSharePath.Location = new System.Drawing.Point(35, 50);
            this.lblSharePath.Name = "lblSharePath";
            this.lblSharePath.Size = new System.Drawing.Size(37, 17);
            this.lblSharePath.TabIndex = 6;
            this.lblSharePath.Text = "Path";
            // 
            // txtSharePath
            // 
            this.txtSharePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSharePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSharePath.Location = new System.Drawing.Point(109, 48);
            this.txtSharePath.Name = "txtSharePath";
            this.txtSharePath.Size = new System.Drawing.Size(346, 22);
            this.txtSharePath.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.Location = new System.Drawing.Point(345, 263);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(115, 30);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnShareOk
            // 
            this.btnShareOk.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnShareOk.Location = new System.Drawing.Point(207, 263);
            this.btnShareOk.Name = "btnShareOk";
            this.btnShareOk.Size = new System.Drawing.Size(115, 30);
            this.btnShareOk.TabIndex = 4;
            this.btnShareOk.Text = "&Ok";
            this.btnShareOk.UseVisualStyleBackColor = true;
            this.btnShareOk.Click += new System.EventHandler(this.btnShareOk_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(106, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "\\\\server\\share\\exp.xml ";
            // 
            // btnTest
            // 
            this.btnTest.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnTest.Location = new System.Drawing.Point(29, 263);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(115, 30);
            this.btnTest.TabIndex = 3;
            this.btnTest.Text = "&Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // FrmShareTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 321);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnShareOk);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblSharePath);
            this.Controls.Add(this.txtSharePath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmShareTransfer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "File Share";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private SecureData.SecureStringTextBox txtSharePassword;
        private System.Windows.Forms.TextBox txtShareUser;
        private System.Windows.Forms.Label lblShareUser;
        private System.Windows.Forms.Label lblSharePassword;
        private System.Windows.Forms.Label lblSharePath;
        private System.Windows.Forms.TextBox txtSharePath;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnShareOk;
        private System.Windows.Forms.TextBox txtShareDomain;
        private System.Windows.Forms.Label lblShareDomain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnTest;
    }
}
