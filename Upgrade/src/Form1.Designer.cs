namespace Zenrotro
{
    partial class Form1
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.Info = new System.Windows.Forms.RichTextBox();
            this.NetcardList = new System.Windows.Forms.ComboBox();
            this.Find = new System.Windows.Forms.Button();
            this.FindTime = new System.Windows.Forms.NumericUpDown();
            this.Timer = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.CleanInfo = new System.Windows.Forms.Button();
            this.FindTime_T = new System.Windows.Forms.Label();
            this.CheckCardNO = new System.Windows.Forms.NumericUpDown();
            this.CheckCardNO_T = new System.Windows.Forms.Label();
            this.ReadData = new System.Windows.Forms.Button();
            this.UpgradeAll = new System.Windows.Forms.CheckBox();
            this.UpgradeCard = new System.Windows.Forms.NumericUpDown();
            this.UpgradeCard_T = new System.Windows.Forms.Label();
            this.GB_Upgrade = new System.Windows.Forms.GroupBox();
            this.FilePath = new System.Windows.Forms.TextBox();
            this.ChooseUpgradeFile = new System.Windows.Forms.Button();
            this.Upgrade = new System.Windows.Forms.Button();
            this.Version = new System.Windows.Forms.Label();
            this.UpgradePath_T = new System.Windows.Forms.Label();
            this.FindAll = new System.Windows.Forms.Button();
            this.FindCardTimer = new System.Windows.Forms.Timer(this.components);
            this.UpgradeTimer = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.GB_Check = new System.Windows.Forms.GroupBox();
            this.GB_Read = new System.Windows.Forms.GroupBox();
            this.SavePath = new System.Windows.Forms.TextBox();
            this.ReadCardNo = new System.Windows.Forms.NumericUpDown();
            this.ReadCardNo_T = new System.Windows.Forms.Label();
            this.SavePath_T = new System.Windows.Forms.Label();
            this.ReadVersion = new System.Windows.Forms.Label();
            this.AutoChooseNetcard = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.FindTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckCardNO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpgradeCard)).BeginInit();
            this.GB_Upgrade.SuspendLayout();
            this.GB_Check.SuspendLayout();
            this.GB_Read.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ReadCardNo)).BeginInit();
            this.SuspendLayout();
            // 
            // Info
            // 
            this.Info.HideSelection = false;
            this.Info.Location = new System.Drawing.Point(12, 52);
            this.Info.Name = "Info";
            this.Info.ReadOnly = true;
            this.Info.Size = new System.Drawing.Size(362, 348);
            this.Info.TabIndex = 3;
            this.Info.TabStop = false;
            this.Info.Text = "";
            // 
            // NetcardList
            // 
            this.NetcardList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NetcardList.FormattingEnabled = true;
            this.NetcardList.Location = new System.Drawing.Point(12, 23);
            this.NetcardList.Name = "NetcardList";
            this.NetcardList.Size = new System.Drawing.Size(362, 20);
            this.NetcardList.TabIndex = 1;
            // 
            // Find
            // 
            this.Find.Location = new System.Drawing.Point(17, 70);
            this.Find.Name = "Find";
            this.Find.Size = new System.Drawing.Size(105, 23);
            this.Find.TabIndex = 6;
            this.Find.Text = "Specify Probe";
            this.Find.UseVisualStyleBackColor = true;
            this.Find.Click += new System.EventHandler(this.Find_Click);
            // 
            // FindTime
            // 
            this.FindTime.Location = new System.Drawing.Point(131, 15);
            this.FindTime.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.FindTime.Name = "FindTime";
            this.FindTime.Size = new System.Drawing.Size(100, 21);
            this.FindTime.TabIndex = 4;
            this.FindTime.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.FindTime.Leave += new System.EventHandler(this.CheckLeaveValue);
            this.FindTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // Timer
            // 
            this.Timer.Interval = 300;
            this.Timer.Tick += new System.EventHandler(this.Timer_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "HDFirmware.bin";
            this.openFileDialog1.Filter = "bin|*.bin";
            this.openFileDialog1.Multiselect = true;
            // 
            // CleanInfo
            // 
            this.CleanInfo.Location = new System.Drawing.Point(12, 406);
            this.CleanInfo.Name = "CleanInfo";
            this.CleanInfo.Size = new System.Drawing.Size(159, 23);
            this.CleanInfo.TabIndex = 16;
            this.CleanInfo.Text = "Clear Information";
            this.CleanInfo.UseVisualStyleBackColor = true;
            this.CleanInfo.Click += new System.EventHandler(this.CleanInfo_Click);
            // 
            // FindTime_T
            // 
            this.FindTime_T.AutoSize = true;
            this.FindTime_T.Location = new System.Drawing.Point(16, 19);
            this.FindTime_T.Name = "FindTime_T";
            this.FindTime_T.Size = new System.Drawing.Size(71, 12);
            this.FindTime_T.TabIndex = 8;
            this.FindTime_T.Text = "Probes Time";
            // 
            // CheckCardNO
            // 
            this.CheckCardNO.Location = new System.Drawing.Point(131, 40);
            this.CheckCardNO.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.CheckCardNO.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.CheckCardNO.Name = "CheckCardNO";
            this.CheckCardNO.Size = new System.Drawing.Size(100, 21);
            this.CheckCardNO.TabIndex = 5;
            this.CheckCardNO.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.CheckCardNO.Leave += new System.EventHandler(this.CheckLeaveValue);
            this.CheckCardNO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // CheckCardNO_T
            // 
            this.CheckCardNO_T.AutoSize = true;
            this.CheckCardNO_T.Location = new System.Drawing.Point(16, 44);
            this.CheckCardNO_T.Name = "CheckCardNO_T";
            this.CheckCardNO_T.Size = new System.Drawing.Size(29, 12);
            this.CheckCardNO_T.TabIndex = 8;
            this.CheckCardNO_T.Text = "Card";
            // 
            // ReadData
            // 
            this.ReadData.Location = new System.Drawing.Point(17, 20);
            this.ReadData.Name = "ReadData";
            this.ReadData.Size = new System.Drawing.Size(104, 23);
            this.ReadData.TabIndex = 13;
            this.ReadData.Text = "Readback";
            this.ReadData.UseVisualStyleBackColor = true;
            this.ReadData.Click += new System.EventHandler(this.ReadData_Click);
            // 
            // UpgradeAll
            // 
            this.UpgradeAll.AutoSize = true;
            this.UpgradeAll.Checked = true;
            this.UpgradeAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.UpgradeAll.Location = new System.Drawing.Point(131, 20);
            this.UpgradeAll.Name = "UpgradeAll";
            this.UpgradeAll.Size = new System.Drawing.Size(78, 16);
            this.UpgradeAll.TabIndex = 9;
            this.UpgradeAll.Text = "All Cards";
            this.UpgradeAll.UseVisualStyleBackColor = true;
            this.UpgradeAll.CheckedChanged += new System.EventHandler(this.UpgradeAll_CheckedChanged);
            // 
            // UpgradeCard
            // 
            this.UpgradeCard.Location = new System.Drawing.Point(69, 18);
            this.UpgradeCard.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.UpgradeCard.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.UpgradeCard.Name = "UpgradeCard";
            this.UpgradeCard.Size = new System.Drawing.Size(53, 21);
            this.UpgradeCard.TabIndex = 8;
            this.UpgradeCard.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.UpgradeCard.Leave += new System.EventHandler(this.CheckLeaveValue);
            this.UpgradeCard.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // UpgradeCard_T
            // 
            this.UpgradeCard_T.AutoSize = true;
            this.UpgradeCard_T.Location = new System.Drawing.Point(16, 22);
            this.UpgradeCard_T.Name = "UpgradeCard_T";
            this.UpgradeCard_T.Size = new System.Drawing.Size(29, 12);
            this.UpgradeCard_T.TabIndex = 8;
            this.UpgradeCard_T.Text = "Card";
            // 
            // GB_Upgrade
            // 
            this.GB_Upgrade.Controls.Add(this.FilePath);
            this.GB_Upgrade.Controls.Add(this.ChooseUpgradeFile);
            this.GB_Upgrade.Controls.Add(this.Upgrade);
            this.GB_Upgrade.Controls.Add(this.Version);
            this.GB_Upgrade.Controls.Add(this.UpgradePath_T);
            this.GB_Upgrade.Controls.Add(this.UpgradeCard_T);
            this.GB_Upgrade.Controls.Add(this.UpgradeCard);
            this.GB_Upgrade.Controls.Add(this.UpgradeAll);
            this.GB_Upgrade.Location = new System.Drawing.Point(389, 163);
            this.GB_Upgrade.Name = "GB_Upgrade";
            this.GB_Upgrade.Size = new System.Drawing.Size(251, 130);
            this.GB_Upgrade.TabIndex = 5;
            this.GB_Upgrade.TabStop = false;
            this.GB_Upgrade.Text = "Upgrade";
            // 
            // FilePath
            // 
            this.FilePath.Location = new System.Drawing.Point(61, 98);
            this.FilePath.Name = "FilePath";
            this.FilePath.ReadOnly = true;
            this.FilePath.Size = new System.Drawing.Size(174, 21);
            this.FilePath.TabIndex = 12;
            // 
            // ChooseUpgradeFile
            // 
            this.ChooseUpgradeFile.Location = new System.Drawing.Point(21, 50);
            this.ChooseUpgradeFile.Name = "ChooseUpgradeFile";
            this.ChooseUpgradeFile.Size = new System.Drawing.Size(104, 23);
            this.ChooseUpgradeFile.TabIndex = 10;
            this.ChooseUpgradeFile.Text = "Choose File";
            this.ChooseUpgradeFile.UseVisualStyleBackColor = true;
            this.ChooseUpgradeFile.Click += new System.EventHandler(this.ChooseUpgradeFile_Click);
            // 
            // Upgrade
            // 
            this.Upgrade.Location = new System.Drawing.Point(131, 50);
            this.Upgrade.Name = "Upgrade";
            this.Upgrade.Size = new System.Drawing.Size(104, 23);
            this.Upgrade.TabIndex = 11;
            this.Upgrade.Text = "Upgrade";
            this.Upgrade.UseVisualStyleBackColor = true;
            this.Upgrade.Click += new System.EventHandler(this.Upgrade_Click);
            // 
            // Version
            // 
            this.Version.AutoSize = true;
            this.Version.Location = new System.Drawing.Point(16, 80);
            this.Version.Name = "Version";
            this.Version.Size = new System.Drawing.Size(47, 12);
            this.Version.TabIndex = 8;
            this.Version.Text = "Version";
            // 
            // UpgradePath_T
            // 
            this.UpgradePath_T.AutoSize = true;
            this.UpgradePath_T.Location = new System.Drawing.Point(16, 101);
            this.UpgradePath_T.Name = "UpgradePath_T";
            this.UpgradePath_T.Size = new System.Drawing.Size(29, 12);
            this.UpgradePath_T.TabIndex = 8;
            this.UpgradePath_T.Text = "Path";
            // 
            // FindAll
            // 
            this.FindAll.Location = new System.Drawing.Point(131, 70);
            this.FindAll.Name = "FindAll";
            this.FindAll.Size = new System.Drawing.Size(104, 23);
            this.FindAll.TabIndex = 7;
            this.FindAll.Text = "Probe All";
            this.FindAll.UseVisualStyleBackColor = true;
            this.FindAll.Click += new System.EventHandler(this.FindAll_Click);
            // 
            // FindCardTimer
            // 
            this.FindCardTimer.Interval = 500;
            this.FindCardTimer.Tick += new System.EventHandler(this.FindCardTimer_Tick);
            // 
            // UpgradeTimer
            // 
            this.UpgradeTimer.Interval = 500;
            this.UpgradeTimer.Tick += new System.EventHandler(this.UpgradeTimer_Tick);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "bin";
            this.saveFileDialog1.FileName = "HDFirmware.bin";
            this.saveFileDialog1.Filter = "bin|*.bin";
            // 
            // GB_Check
            // 
            this.GB_Check.Controls.Add(this.FindAll);
            this.GB_Check.Controls.Add(this.FindTime_T);
            this.GB_Check.Controls.Add(this.Find);
            this.GB_Check.Controls.Add(this.CheckCardNO_T);
            this.GB_Check.Controls.Add(this.FindTime);
            this.GB_Check.Controls.Add(this.CheckCardNO);
            this.GB_Check.Location = new System.Drawing.Point(389, 52);
            this.GB_Check.Name = "GB_Check";
            this.GB_Check.Size = new System.Drawing.Size(251, 105);
            this.GB_Check.TabIndex = 4;
            this.GB_Check.TabStop = false;
            this.GB_Check.Text = "Detect";
            // 
            // GB_Read
            // 
            this.GB_Read.Controls.Add(this.SavePath);
            this.GB_Read.Controls.Add(this.ReadData);
            this.GB_Read.Controls.Add(this.ReadCardNo);
            this.GB_Read.Controls.Add(this.ReadCardNo_T);
            this.GB_Read.Controls.Add(this.SavePath_T);
            this.GB_Read.Controls.Add(this.ReadVersion);
            this.GB_Read.Location = new System.Drawing.Point(389, 299);
            this.GB_Read.Name = "GB_Read";
            this.GB_Read.Size = new System.Drawing.Size(251, 101);
            this.GB_Read.TabIndex = 6;
            this.GB_Read.TabStop = false;
            this.GB_Read.Text = "Firmware Readback";
            // 
            // SavePath
            // 
            this.SavePath.Location = new System.Drawing.Point(61, 72);
            this.SavePath.Name = "SavePath";
            this.SavePath.ReadOnly = true;
            this.SavePath.Size = new System.Drawing.Size(176, 21);
            this.SavePath.TabIndex = 15;
            // 
            // ReadCardNo
            // 
            this.ReadCardNo.Location = new System.Drawing.Point(185, 22);
            this.ReadCardNo.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.ReadCardNo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.ReadCardNo.Name = "ReadCardNo";
            this.ReadCardNo.Size = new System.Drawing.Size(53, 21);
            this.ReadCardNo.TabIndex = 14;
            this.ReadCardNo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.ReadCardNo.Leave += new System.EventHandler(this.CheckLeaveValue);
            this.ReadCardNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // ReadCardNo_T
            // 
            this.ReadCardNo_T.AutoSize = true;
            this.ReadCardNo_T.Location = new System.Drawing.Point(129, 25);
            this.ReadCardNo_T.Name = "ReadCardNo_T";
            this.ReadCardNo_T.Size = new System.Drawing.Size(29, 12);
            this.ReadCardNo_T.TabIndex = 8;
            this.ReadCardNo_T.Text = "Card";
            // 
            // SavePath_T
            // 
            this.SavePath_T.AutoSize = true;
            this.SavePath_T.Location = new System.Drawing.Point(16, 75);
            this.SavePath_T.Name = "SavePath_T";
            this.SavePath_T.Size = new System.Drawing.Size(29, 12);
            this.SavePath_T.TabIndex = 8;
            this.SavePath_T.Text = "Path";
            // 
            // ReadVersion
            // 
            this.ReadVersion.AutoSize = true;
            this.ReadVersion.Location = new System.Drawing.Point(16, 54);
            this.ReadVersion.Name = "ReadVersion";
            this.ReadVersion.Size = new System.Drawing.Size(47, 12);
            this.ReadVersion.TabIndex = 8;
            this.ReadVersion.Text = "Version";
            // 
            // AutoChooseNetcard
            // 
            this.AutoChooseNetcard.Location = new System.Drawing.Point(389, 23);
            this.AutoChooseNetcard.Name = "AutoChooseNetcard";
            this.AutoChooseNetcard.Size = new System.Drawing.Size(105, 23);
            this.AutoChooseNetcard.TabIndex = 2;
            this.AutoChooseNetcard.Text = "Auto Select";
            this.AutoChooseNetcard.UseVisualStyleBackColor = true;
            this.AutoChooseNetcard.Click += new System.EventHandler(this.AutoChooseNetcard_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(654, 442);
            this.Controls.Add(this.GB_Read);
            this.Controls.Add(this.GB_Check);
            this.Controls.Add(this.AutoChooseNetcard);
            this.Controls.Add(this.GB_Upgrade);
            this.Controls.Add(this.NetcardList);
            this.Controls.Add(this.Info);
            this.Controls.Add(this.CleanInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FennoLix";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.FindTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckCardNO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpgradeCard)).EndInit();
            this.GB_Upgrade.ResumeLayout(false);
            this.GB_Upgrade.PerformLayout();
            this.GB_Check.ResumeLayout(false);
            this.GB_Check.PerformLayout();
            this.GB_Read.ResumeLayout(false);
            this.GB_Read.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ReadCardNo)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.RichTextBox Info;
        private System.Windows.Forms.ComboBox NetcardList;
        private System.Windows.Forms.Button Find;
        private System.Windows.Forms.NumericUpDown FindTime;
        private System.Windows.Forms.Timer Timer;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button CleanInfo;
        private System.Windows.Forms.Label FindTime_T;
        private System.Windows.Forms.NumericUpDown CheckCardNO;
        private System.Windows.Forms.Label CheckCardNO_T;
        private System.Windows.Forms.Button ReadData;
        private System.Windows.Forms.CheckBox UpgradeAll;
        private System.Windows.Forms.NumericUpDown UpgradeCard;
        private System.Windows.Forms.Label UpgradeCard_T;
        private System.Windows.Forms.GroupBox GB_Upgrade;
        private System.Windows.Forms.Button FindAll;
        private System.Windows.Forms.Timer FindCardTimer;
        private System.Windows.Forms.Button ChooseUpgradeFile;
        private System.Windows.Forms.Timer UpgradeTimer;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button Upgrade;
        private System.Windows.Forms.GroupBox GB_Check;
        private System.Windows.Forms.GroupBox GB_Read;
        private System.Windows.Forms.NumericUpDown ReadCardNo;
        private System.Windows.Forms.Label ReadCardNo_T;
        private System.Windows.Forms.TextBox FilePath;
        private System.Windows.Forms.Label Version;
        private System.Windows.Forms.TextBox SavePath;
        private System.Windows.Forms.Label ReadVersion;
        private System.Windows.Forms.Label UpgradePath_T;
        private System.Windows.Forms.Label SavePath_T;
        private System.Windows.Forms.Button AutoChooseNetcard;
    }
}
