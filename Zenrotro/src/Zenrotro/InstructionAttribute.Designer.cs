namespace Zenrotro
{
    partial class InstructionAttribute
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstructionAttribute));
            this.Command_T = new System.Windows.Forms.Label();
            this.Command = new System.Windows.Forms.ComboBox();
            this.ExecutionTime_T = new System.Windows.Forms.Label();
            this.ExecutionTime = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.EndTime = new System.Windows.Forms.DateTimePicker();
            this.StartTime = new System.Windows.Forms.DateTimePicker();
            this.EndTime_T = new System.Windows.Forms.Label();
            this.StartTime_T = new System.Windows.Forms.Label();
            this.UnlimitedData = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Sunday = new System.Windows.Forms.CheckBox();
            this.Saturday = new System.Windows.Forms.CheckBox();
            this.Friday = new System.Windows.Forms.CheckBox();
            this.Wednesday = new System.Windows.Forms.CheckBox();
            this.UnlimitedWeek = new System.Windows.Forms.CheckBox();
            this.Tuesday = new System.Windows.Forms.CheckBox();
            this.Monday = new System.Windows.Forms.CheckBox();
            this.Thursday = new System.Windows.Forms.CheckBox();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.Unit = new System.Windows.Forms.Label();
            this.TrackBar = new System.Windows.Forms.TrackBar();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // Command_T
            // 
            this.Command_T.Location = new System.Drawing.Point(2, 40);
            this.Command_T.Name = "Command_T";
            this.Command_T.Size = new System.Drawing.Size(122, 12);
            this.Command_T.TabIndex = 0;
            this.Command_T.Text = "Command";
            this.Command_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Command
            // 
            this.Command.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Command.DropDownWidth = 150;
            this.Command.FormattingEnabled = true;
            this.Command.Location = new System.Drawing.Point(130, 36);
            this.Command.Name = "Command";
            this.Command.Size = new System.Drawing.Size(127, 20);
            this.Command.TabIndex = 1;
            this.Command.SelectedIndexChanged += new System.EventHandler(this.Command_SelectedIndexChanged);
            // 
            // ExecutionTime_T
            // 
            this.ExecutionTime_T.Location = new System.Drawing.Point(0, 76);
            this.ExecutionTime_T.Name = "ExecutionTime_T";
            this.ExecutionTime_T.Size = new System.Drawing.Size(124, 12);
            this.ExecutionTime_T.TabIndex = 0;
            this.ExecutionTime_T.Text = "Execution Time";
            this.ExecutionTime_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ExecutionTime
            // 
            this.ExecutionTime.CustomFormat = "HH:mm:ss";
            this.ExecutionTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ExecutionTime.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ExecutionTime.Location = new System.Drawing.Point(130, 72);
            this.ExecutionTime.Name = "ExecutionTime";
            this.ExecutionTime.ShowUpDown = true;
            this.ExecutionTime.Size = new System.Drawing.Size(127, 21);
            this.ExecutionTime.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.EndTime);
            this.groupBox1.Controls.Add(this.StartTime);
            this.groupBox1.Controls.Add(this.EndTime_T);
            this.groupBox1.Controls.Add(this.StartTime_T);
            this.groupBox1.Controls.Add(this.UnlimitedData);
            this.groupBox1.Location = new System.Drawing.Point(28, 99);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(229, 121);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Effective Date";
            // 
            // EndTime
            // 
            this.EndTime.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.EndTime.Location = new System.Drawing.Point(102, 72);
            this.EndTime.Name = "EndTime";
            this.EndTime.Size = new System.Drawing.Size(121, 21);
            this.EndTime.TabIndex = 5;
            // 
            // StartTime
            // 
            this.StartTime.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.StartTime.Location = new System.Drawing.Point(102, 45);
            this.StartTime.Name = "StartTime";
            this.StartTime.Size = new System.Drawing.Size(121, 21);
            this.StartTime.TabIndex = 4;
            // 
            // EndTime_T
            // 
            this.EndTime_T.Location = new System.Drawing.Point(6, 76);
            this.EndTime_T.Name = "EndTime_T";
            this.EndTime_T.Size = new System.Drawing.Size(90, 12);
            this.EndTime_T.TabIndex = 0;
            this.EndTime_T.Text = "End Time";
            this.EndTime_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // StartTime_T
            // 
            this.StartTime_T.Location = new System.Drawing.Point(6, 49);
            this.StartTime_T.Name = "StartTime_T";
            this.StartTime_T.Size = new System.Drawing.Size(90, 12);
            this.StartTime_T.TabIndex = 0;
            this.StartTime_T.Text = "Start Time";
            this.StartTime_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UnlimitedData
            // 
            this.UnlimitedData.AutoSize = true;
            this.UnlimitedData.Location = new System.Drawing.Point(8, 20);
            this.UnlimitedData.Name = "UnlimitedData";
            this.UnlimitedData.Size = new System.Drawing.Size(78, 16);
            this.UnlimitedData.TabIndex = 3;
            this.UnlimitedData.Text = "Unlimited";
            this.UnlimitedData.UseVisualStyleBackColor = true;
            this.UnlimitedData.CheckedChanged += new System.EventHandler(this.Unlimited_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Sunday);
            this.groupBox2.Controls.Add(this.Saturday);
            this.groupBox2.Controls.Add(this.Friday);
            this.groupBox2.Controls.Add(this.Wednesday);
            this.groupBox2.Controls.Add(this.UnlimitedWeek);
            this.groupBox2.Controls.Add(this.Tuesday);
            this.groupBox2.Controls.Add(this.Monday);
            this.groupBox2.Controls.Add(this.Thursday);
            this.groupBox2.Location = new System.Drawing.Point(291, 99);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(223, 121);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Effective Week";
            // 
            // Sunday
            // 
            this.Sunday.AutoSize = true;
            this.Sunday.Location = new System.Drawing.Point(113, 94);
            this.Sunday.Name = "Sunday";
            this.Sunday.Size = new System.Drawing.Size(60, 16);
            this.Sunday.TabIndex = 13;
            this.Sunday.Text = "Sunday";
            this.Sunday.UseVisualStyleBackColor = true;
            // 
            // Saturday
            // 
            this.Saturday.AutoSize = true;
            this.Saturday.Location = new System.Drawing.Point(113, 70);
            this.Saturday.Name = "Saturday";
            this.Saturday.Size = new System.Drawing.Size(72, 16);
            this.Saturday.TabIndex = 11;
            this.Saturday.Text = "Saturday";
            this.Saturday.UseVisualStyleBackColor = true;
            // 
            // Friday
            // 
            this.Friday.AutoSize = true;
            this.Friday.Location = new System.Drawing.Point(113, 46);
            this.Friday.Name = "Friday";
            this.Friday.Size = new System.Drawing.Size(60, 16);
            this.Friday.TabIndex = 9;
            this.Friday.Text = "Friday";
            this.Friday.UseVisualStyleBackColor = true;
            // 
            // Wednesday
            // 
            this.Wednesday.AutoSize = true;
            this.Wednesday.Location = new System.Drawing.Point(6, 94);
            this.Wednesday.Name = "Wednesday";
            this.Wednesday.Size = new System.Drawing.Size(78, 16);
            this.Wednesday.TabIndex = 12;
            this.Wednesday.Text = "Wednesday";
            this.Wednesday.UseVisualStyleBackColor = true;
            // 
            // UnlimitedWeek
            // 
            this.UnlimitedWeek.AutoSize = true;
            this.UnlimitedWeek.Location = new System.Drawing.Point(6, 20);
            this.UnlimitedWeek.Name = "UnlimitedWeek";
            this.UnlimitedWeek.Size = new System.Drawing.Size(78, 16);
            this.UnlimitedWeek.TabIndex = 6;
            this.UnlimitedWeek.Text = "Unlimited";
            this.UnlimitedWeek.UseVisualStyleBackColor = true;
            this.UnlimitedWeek.CheckedChanged += new System.EventHandler(this.UnlimitedWeek_CheckedChanged);
            // 
            // Tuesday
            // 
            this.Tuesday.AutoSize = true;
            this.Tuesday.Location = new System.Drawing.Point(6, 70);
            this.Tuesday.Name = "Tuesday";
            this.Tuesday.Size = new System.Drawing.Size(66, 16);
            this.Tuesday.TabIndex = 10;
            this.Tuesday.Text = "Tuesday";
            this.Tuesday.UseVisualStyleBackColor = true;
            // 
            // Monday
            // 
            this.Monday.AutoSize = true;
            this.Monday.Location = new System.Drawing.Point(6, 46);
            this.Monday.Name = "Monday";
            this.Monday.Size = new System.Drawing.Size(60, 16);
            this.Monday.TabIndex = 8;
            this.Monday.Text = "Monday";
            this.Monday.UseVisualStyleBackColor = true;
            // 
            // Thursday
            // 
            this.Thursday.AutoSize = true;
            this.Thursday.Location = new System.Drawing.Point(113, 20);
            this.Thursday.Name = "Thursday";
            this.Thursday.Size = new System.Drawing.Size(72, 16);
            this.Thursday.TabIndex = 7;
            this.Thursday.Text = "Thursday";
            this.Thursday.UseVisualStyleBackColor = true;
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(317, 237);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 14;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(439, 237);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 15;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Unit
            // 
            this.Unit.AutoSize = true;
            this.Unit.Location = new System.Drawing.Point(480, 40);
            this.Unit.Name = "Unit";
            this.Unit.Size = new System.Drawing.Size(11, 12);
            this.Unit.TabIndex = 0;
            this.Unit.Text = "S";
            // 
            // TrackBar
            // 
            this.TrackBar.AutoSize = false;
            this.TrackBar.Location = new System.Drawing.Point(297, 36);
            this.TrackBar.Name = "TrackBar";
            this.TrackBar.Size = new System.Drawing.Size(167, 24);
            this.TrackBar.TabIndex = 2;
            this.TrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TrackBar.Scroll += new System.EventHandler(this.TrackBar_Scroll);
            // 
            // InstructionAttribute
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(526, 272);
            this.Controls.Add(this.TrackBar);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ExecutionTime);
            this.Controls.Add(this.Command);
            this.Controls.Add(this.ExecutionTime_T);
            this.Controls.Add(this.Unit);
            this.Controls.Add(this.Command_T);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InstructionAttribute";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Instruction Attribute";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.InstructionAttribute_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label Command_T;
        private System.Windows.Forms.ComboBox Command;
        private System.Windows.Forms.Label ExecutionTime_T;
        private System.Windows.Forms.DateTimePicker ExecutionTime;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DateTimePicker EndTime;
        private System.Windows.Forms.DateTimePicker StartTime;
        private System.Windows.Forms.Label EndTime_T;
        private System.Windows.Forms.Label StartTime_T;
        private System.Windows.Forms.CheckBox Sunday;
        private System.Windows.Forms.CheckBox Saturday;
        private System.Windows.Forms.CheckBox Friday;
        private System.Windows.Forms.CheckBox Wednesday;
        private System.Windows.Forms.CheckBox Tuesday;
        private System.Windows.Forms.CheckBox Monday;
        private System.Windows.Forms.CheckBox Thursday;
        private System.Windows.Forms.CheckBox UnlimitedData;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Label Unit;
        private System.Windows.Forms.CheckBox UnlimitedWeek;
        private System.Windows.Forms.TrackBar TrackBar;
    }
}
