namespace GALSync
{
    partial class FrmScheduleService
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
            this.chkNoService = new System.Windows.Forms.CheckBox();
            this.grpSchedule = new System.Windows.Forms.GroupBox();
            this.rbDaily = new System.Windows.Forms.RadioButton();
            this.rbWeekly = new System.Windows.Forms.RadioButton();
            this.grpDays = new System.Windows.Forms.GroupBox();
            this.chkMonday = new System.Windows.Forms.CheckBox();
            this.chkTuesday = new System.Windows.Forms.CheckBox();
            this.chkWednesday = new System.Windows.Forms.CheckBox();
            this.chkThursday = new System.Windows.Forms.CheckBox();
            this.chkFriday = new System.Windows.Forms.CheckBox();
            this.chkSaturday = new System.Windows.Forms.CheckBox();
            this.chkSunday = new System.Windows.Forms.CheckBox();
            this.lblTime = new System.Windows.Forms.Label();
            this.numHour = new System.Windows.Forms.NumericUpDown();
            this.lblColon = new System.Windows.Forms.Label();
            this.numMinutes = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpSchedule.SuspendLayout();
            this.grpDays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinutes)).BeginInit();
            this.SuspendLayout();
            // 
            // chkNoService
            // 
            this.chkNoService.AutoSize = true;
            this.chkNoService.Location = new System.Drawing.Point(29, 20);
            this.chkNoService.Name = "chkNoService";
            this.chkNoService.Size = new System.Drawing.Size(160, 21);
            this.chkNoService.TabIndex = 1;
            this.chkNoService.Text = "No scheduled run";
            this.chkNoService.UseVisualStyleBackColor = true;
            this.chkNoService.CheckedChanged += new System.EventHandler(this.chkNoService_CheckedChanged);
            // 
            // grpSchedule
            // 
            this.grpSchedule.Controls.Add(this.rbDaily);
            this.grpSchedule.Controls.Add(this.rbWeekly);
            this.grpSchedule.Controls.Add(this.grpDays);
            this.grpSchedule.Controls.Add(this.lblTime);
            this.grpSchedule.Controls.Add(this.numHour);
            this.grpSchedule.Controls.Add(this.lblColon);
            this.grpSchedule.Controls.Add(this.numMinutes);
            this.grpSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSchedule.Location = new System.Drawing.Point(29, 50);
            this.grpSchedule.Name = "grpSchedule";
            this.grpSchedule.Size = new System.Drawing.Size(431, 185);
            this.grpSchedule.TabIndex = 2;
            this.grpSchedule.TabStop = false;
            this.grpSchedule.Text = "Schedule";
            // 
            // rbDaily
            // 
            this.rbDaily.AutoSize = true;
            this.rbDaily.Checked = true;
            this.rbDaily.Location = new System.Drawing.Point(15, 40);
            this.rbDaily.Name = "rbDaily";
            this.rbDaily.Size = new System.Drawing.Size(60, 21);
            this.rbDaily.TabIndex = 3;
            this.rbDaily.Text = "Daily";
            this.rbDaily.UseVisualStyleBackColor = true;
            // 
            // rbWeekly
            // 
            this.rbWeekly.AutoSize = true;
            this.rbWeekly.Location = new System.Drawing.Point(15, 75);
            this.rbWeekly.Name = "rbWeekly";
            this.rbWeekly.Size = new System.Drawing.Size(75, 21);
            this.rbWeekly.TabIndex = 4;
            this.rbWeekly.Text = "Weekly";
            this.rbWeekly.UseVisualStyleBackColor = true;
            this.rbWeekly.CheckedChanged += new System.EventHandler(this.rbWeekly_CheckedChanged);
            // 
            // grpDays
            // 
            this.grpDays.Controls.Add(this.chkMonday);
            this.grpDays.Controls.Add(this.chkTuesday);
            this.grpDays.Controls.Add(this.chkWednesday);
            this.grpDays.Controls.Add(this.chkThursday);
            this.grpDays.Controls.Add(this.chkFriday);
            this.grpDays.Controls.Add(this.chkSaturday);
            this.grpDays.Controls.Add(this.chkSunday);
            this.grpDays.Location = new System.Drawing.Point(115, 20);
            this.grpDays.Name = "grpDays";
            this.grpDays.Size = new System.Drawing.Size(300, 95);
            this.grpDays.TabIndex = 5;
            this.grpDays.TabStop = false;
            this.grpDays.Text = "Days";
            // 
            // chkMonday
            // 
            this.chkMonday.AutoSize = true;
            this.chkMonday.Location = new System.Drawing.Point(10, 25);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Size = new System.Drawing.Size(55, 21);
            this.chkMonday.TabIndex = 6;
            this.chkMonday.Text = "Mon";
            this.chkMonday.UseVisualStyleBackColor = true;
            // 
            // chkTuesday
            // 
            this.chkTuesday.AutoSize = true;
            this.chkTuesday.Location = new System.Drawing.Point(80, 25);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Size = new System.Drawing.Size(55, 21);
            this.chkTuesday.TabIndex = 7;
            this.chkTuesday.Text = "Tue";
            this.chkTuesday.UseVisualStyleBackColor = true;
            // 
            // chkWednesday
            // 
            this.chkWednesday.AutoSize = true;
            this.chkWednesday.Location = new System.Drawing.Point(150, 25);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Size = new System.Drawing.Size(55, 21);
            this.chkWednesday.TabIndex = 8;
            this.chkWednesday.Text = "Wed";
            this.chkWednesday.UseVisualStyleBackColor = true;
            // 
            // chkThursday
            // 
            this.chkThursday.AutoSize = true;
            this.chkThursday.Location = new System.Drawing.Point(220, 25);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Size = new System.Drawing.Size(55, 21);
            this.chkThursday.TabIndex = 9;
            this.chkThursday.Text = "Thu";
            this.chkThursday.UseVisualStyleBackColor = true;
            // 
            // chkFriday
            // 
            this.chkFriday.AutoSize = true;
            this.chkFriday.Location = new System.Drawing.Point(10, 55);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Size = new System.Drawing.Size(55, 21);
            this.chkFriday.TabIndex = 10;
            this.chkFriday.Text = "Fri";
            this.chkFriday.UseVisualStyleBackColor = true;
            // 
            // chkSaturday
            // 
            this.chkSaturday.AutoSize = true;
            this.chkSaturday.Location = new System.Drawing.Point(80, 55);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Size = new System.Drawing.Size(55, 21);
            this.chkSaturday.TabIndex = 11;
            this.chkSaturday.Text = "Sat";
            this.chkSaturday.UseVisualStyleBackColor = true;
            // 
            // chkSunday
            // 
            this.chkSunday.AutoSize = true;
            this.chkSunday.Location = new System.Drawing.Point(150, 55);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Size = new System.Drawing.Size(55, 21);
            this.chkSunday.TabIndex = 12;
            this.chkSunday.Text = "Sun";
            this.chkSunday.UseVisualStyleBackColor = true;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(15, 142);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(90, 17);
            this.lblTime.TabIndex = 13;
            this.lblTime.Text = "Time (h:m)";
            // 
            // numHour
            // 
            this.numHour.Location = new System.Drawing.Point(115, 140);
            this.numHour.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.numHour.Name = "numHour";
            this.numHour.Size = new System.Drawing.Size(60, 22);
            this.numHour.TabIndex = 14;
            // 
            // lblColon
            // 
            this.lblColon.AutoSize = true;
            this.lblColon.Location = new System.Drawing.Point(180, 142);
            this.lblColon.Name = "lblColon";
            this.lblColon.Size = new System.Drawing.Size(12, 17);
            this.lblColon.TabIndex = 15;
            this.lblColon.Text = ":";
            // 
            // numMinutes
            // 
            this.numMinutes.Location = new System.Drawing.Point(195, 140);
            this.numMinutes.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.numMinutes.Name = "numMinutes";
            this.numMinutes.Size = new System.Drawing.Size(60, 22);
            this.numMinutes.TabIndex = 16;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnOk.Location = new System.Drawing.Point(207, 255);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(115, 30);
            this.btnOk.TabIndex = 17;
            this.btnOk.Text = "&Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.Location = new System.Drawing.Point(345, 255);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(115, 30);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmScheduleService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 310);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpSchedule);
            this.Controls.Add(this.chkNoService);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmScheduleService";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Schedule";
            this.grpSchedule.ResumeLayout(false);
            this.grpSchedule.PerformLayout();
            this.grpDays.ResumeLayout(false);
            this.grpDays.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinutes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox chkNoService;
        private System.Windows.Forms.GroupBox grpSchedule;
        private System.Windows.Forms.RadioButton rbDaily;
        private System.Windows.Forms.RadioButton rbWeekly;
        private System.Windows.Forms.GroupBox grpDays;
        private System.Windows.Forms.CheckBox chkMonday;
        private System.Windows.Forms.CheckBox chkTuesday;
        private System.Windows.Forms.CheckBox chkWednesday;
        private System.Windows.Forms.CheckBox chkThursday;
        private System.Windows.Forms.CheckBox chkFriday;
        private System.Windows.Forms.CheckBox chkSaturday;
        private System.Windows.Forms.CheckBox chkSunday;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.NumericUpDown numHour;
        private System.Windows.Forms.Label lblColon;
        private System.Windows.Forms.NumericUpDown numMinutes;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
