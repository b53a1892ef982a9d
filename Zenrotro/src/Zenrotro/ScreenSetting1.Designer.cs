namespace Zenrotro
{
    partial class ScreenSetting1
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenSetting1));
            this.ScreenInfo = new System.Windows.Forms.DataGridView();
            this.Cancel = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.Info = new System.Windows.Forms.RichTextBox();
            this.HardwareSetting = new System.Windows.Forms.Button();
            this.X_T = new System.Windows.Forms.Label();
            this.Height_T = new System.Windows.Forms.Label();
            this.Y_T = new System.Windows.Forms.Label();
            this.Detection = new System.Windows.Forms.Button();
            this.Y_V = new System.Windows.Forms.NumericUpDown();
            this.Width_T = new System.Windows.Forms.Label();
            this.X_V = new System.Windows.Forms.NumericUpDown();
            this.Width_V = new System.Windows.Forms.NumericUpDown();
            this.Height_V = new System.Windows.Forms.NumericUpDown();
            this.Tips = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.ScreenName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NetCard = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ScreenInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Y_V)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.X_V)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Width_V)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Height_V)).BeginInit();
            this.SuspendLayout();
            // 
            // ScreenInfo
            // 
            this.ScreenInfo.AllowUserToAddRows = false;
            this.ScreenInfo.AllowUserToDeleteRows = false;
            this.ScreenInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ScreenInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ScreenInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ScreenName,
            this.NetCard});
            this.ScreenInfo.Location = new System.Drawing.Point(19, 19);
            this.ScreenInfo.Margin = new System.Windows.Forms.Padding(10);
            this.ScreenInfo.Name = "ScreenInfo";
            this.ScreenInfo.RowHeadersVisible = false;
            this.ScreenInfo.RowTemplate.Height = 23;
            this.ScreenInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ScreenInfo.Size = new System.Drawing.Size(542, 76);
            this.ScreenInfo.TabIndex = 1;
            this.ScreenInfo.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.ScreenInfo_CellValueChanged);
            this.ScreenInfo.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.ScreenInfo_EditingControlShowing);
            this.ScreenInfo.SelectionChanged += new System.EventHandler(this.ScreenInfo_SelectionChanged);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(486, 414);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 9;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(401, 414);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 8;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Info
            // 
            this.Info.HideSelection = false;
            this.Info.Location = new System.Drawing.Point(16, 234);
            this.Info.Name = "Info";
            this.Info.ReadOnly = true;
            this.Info.Size = new System.Drawing.Size(545, 159);
            this.Info.TabIndex = 42;
            this.Info.Text = "";
            // 
            // HardwareSetting
            // 
            this.HardwareSetting.Location = new System.Drawing.Point(421, 201);
            this.HardwareSetting.Name = "HardwareSetting";
            this.HardwareSetting.Size = new System.Drawing.Size(140, 23);
            this.HardwareSetting.TabIndex = 7;
            this.HardwareSetting.Text = "Hardware Setting";
            this.HardwareSetting.UseVisualStyleBackColor = true;
            this.HardwareSetting.Click += new System.EventHandler(this.HardwareSetting_Click);
            // 
            // X_T
            // 
            this.X_T.Location = new System.Drawing.Point(19, 128);
            this.X_T.Name = "X_T";
            this.X_T.Size = new System.Drawing.Size(127, 12);
            this.X_T.TabIndex = 32;
            this.X_T.Text = "X";
            this.X_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Height_T
            // 
            this.Height_T.Location = new System.Drawing.Point(295, 157);
            this.Height_T.Name = "Height_T";
            this.Height_T.Size = new System.Drawing.Size(130, 12);
            this.Height_T.TabIndex = 31;
            this.Height_T.Text = "Screen Height";
            this.Height_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Y_T
            // 
            this.Y_T.Location = new System.Drawing.Point(284, 128);
            this.Y_T.Name = "Y_T";
            this.Y_T.Size = new System.Drawing.Size(150, 12);
            this.Y_T.TabIndex = 34;
            this.Y_T.Text = "Y";
            this.Y_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Detection
            // 
            this.Detection.Location = new System.Drawing.Point(19, 201);
            this.Detection.Name = "Detection";
            this.Detection.Size = new System.Drawing.Size(137, 23);
            this.Detection.TabIndex = 6;
            this.Detection.Text = "Detection Equipment";
            this.Detection.UseVisualStyleBackColor = true;
            this.Detection.Click += new System.EventHandler(this.Detection_Click);
            // 
            // Y_V
            // 
            this.Y_V.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Y_V.Location = new System.Drawing.Point(440, 126);
            this.Y_V.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.Y_V.Minimum = new decimal(new int[] {
            4096,
            0,
            0,
            -2147483648});
            this.Y_V.Name = "Y_V";
            this.Y_V.Size = new System.Drawing.Size(121, 21);
            this.Y_V.TabIndex = 3;
            this.Y_V.Value = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.Y_V.ValueChanged += new System.EventHandler(this.Y_V_ValueChanged);
            this.Y_V.Leave += new System.EventHandler(this.CheckLeaveValue);
            this.Y_V.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // Width_T
            // 
            this.Width_T.Location = new System.Drawing.Point(3, 157);
            this.Width_T.Name = "Width_T";
            this.Width_T.Size = new System.Drawing.Size(152, 12);
            this.Width_T.TabIndex = 33;
            this.Width_T.Text = "Screen Width";
            this.Width_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // X_V
            // 
            this.X_V.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.X_V.Location = new System.Drawing.Point(162, 126);
            this.X_V.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.X_V.Minimum = new decimal(new int[] {
            4096,
            0,
            0,
            -2147483648});
            this.X_V.Name = "X_V";
            this.X_V.Size = new System.Drawing.Size(120, 21);
            this.X_V.TabIndex = 2;
            this.X_V.Value = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.X_V.ValueChanged += new System.EventHandler(this.X_V_ValueChanged);
            this.X_V.Leave += new System.EventHandler(this.CheckLeaveValue);
            this.X_V.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // Width_V
            // 
            this.Width_V.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Width_V.Increment = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.Width_V.Location = new System.Drawing.Point(161, 153);
            this.Width_V.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.Width_V.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.Width_V.Name = "Width_V";
            this.Width_V.Size = new System.Drawing.Size(121, 21);
            this.Width_V.TabIndex = 4;
            this.Width_V.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.Width_V.ValueChanged += new System.EventHandler(this.Width_V_ValueChanged);
            this.Width_V.Leave += new System.EventHandler(this.CheckLeaveValue);
            this.Width_V.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // Height_V
            // 
            this.Height_V.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Height_V.Increment = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.Height_V.Location = new System.Drawing.Point(441, 153);
            this.Height_V.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.Height_V.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.Height_V.Name = "Height_V";
            this.Height_V.Size = new System.Drawing.Size(120, 21);
            this.Height_V.TabIndex = 5;
            this.Height_V.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.Height_V.ValueChanged += new System.EventHandler(this.Height_V_ValueChanged);
            this.Height_V.Leave += new System.EventHandler(this.CheckLeaveValue);
            this.Height_V.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // Tips
            // 
            this.Tips.Location = new System.Drawing.Point(19, 105);
            this.Tips.Name = "Tips";
            this.Tips.Size = new System.Drawing.Size(542, 12);
            this.Tips.TabIndex = 32;
            this.Tips.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // ScreenName
            // 
            this.ScreenName.FillWeight = 50F;
            this.ScreenName.HeaderText = "Screen Name";
            this.ScreenName.MaxInputLength = 260;
            this.ScreenName.Name = "ScreenName";
            // 
            // NetCard
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NetCard.DefaultCellStyle = dataGridViewCellStyle1;
            this.NetCard.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.NetCard.FillWeight = 80F;
            this.NetCard.HeaderText = "Network";
            this.NetCard.Name = "NetCard";
            this.NetCard.ReadOnly = true;
            // 
            // ScreenSetting1
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(571, 444);
            this.Controls.Add(this.ScreenInfo);
            this.Controls.Add(this.Info);
            this.Controls.Add(this.HardwareSetting);
            this.Controls.Add(this.Tips);
            this.Controls.Add(this.X_T);
            this.Controls.Add(this.Height_T);
            this.Controls.Add(this.Y_T);
            this.Controls.Add(this.Detection);
            this.Controls.Add(this.Y_V);
            this.Controls.Add(this.Width_T);
            this.Controls.Add(this.X_V);
            this.Controls.Add(this.Width_V);
            this.Controls.Add(this.Height_V);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScreenSetting1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ScreenSetting1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScreenSetting1_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ScreenInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Y_V)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.X_V)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Width_V)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Height_V)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView ScreenInfo;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.RichTextBox Info;
        private System.Windows.Forms.Button HardwareSetting;
        private System.Windows.Forms.Label X_T;
        private System.Windows.Forms.Label Height_T;
        private System.Windows.Forms.Label Y_T;
        private System.Windows.Forms.Button Detection;
        private System.Windows.Forms.NumericUpDown Y_V;
        private System.Windows.Forms.Label Width_T;
        private System.Windows.Forms.NumericUpDown X_V;
        private System.Windows.Forms.NumericUpDown Width_V;
        private System.Windows.Forms.NumericUpDown Height_V;
        private System.Windows.Forms.Label Tips;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.DataGridViewTextBoxColumn ScreenName;
        private System.Windows.Forms.DataGridViewComboBoxColumn NetCard;
    }
}
