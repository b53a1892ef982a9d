namespace SceneNodePlugin
{
    partial class SceneClient
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Duration = new System.Windows.Forms.TextBox();
            this.FixedTimeVal = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.LoopTimeVal = new System.Windows.Forms.NumericUpDown();
            this.Duration_T = new System.Windows.Forms.Label();
            this.FixedTimeBtn = new System.Windows.Forms.RadioButton();
            this.LoopTimeBtn = new System.Windows.Forms.RadioButton();
            this.Background = new System.Windows.Forms.GroupBox();
            this.AlphaTips = new System.Windows.Forms.Label();
            this.Alpha_T = new System.Windows.Forms.Label();
            this.Alpha_V = new System.Windows.Forms.TrackBar();
            this.ChoiceImage = new System.Windows.Forms.Button();
            this.ChoiceColor = new System.Windows.Forms.Button();
            this.ImageFilePath = new System.Windows.Forms.TextBox();
            this.BgColor = new System.Windows.Forms.TextBox();
            this.ImageBtn = new System.Windows.Forms.RadioButton();
            this.ColorBtn = new System.Windows.Forms.RadioButton();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.picturecomboBox = new System.Windows.Forms.ComboBox();
            this.piclabel = new System.Windows.Forms.Label();
            this.effectscomboBox = new System.Windows.Forms.ComboBox();
            this.effectslabel = new System.Windows.Forms.Label();
            this.speedcomboBox = new System.Windows.Forms.ComboBox();
            this.speedlabel = new System.Windows.Forms.Label();
            this.borderradioButton = new System.Windows.Forms.RadioButton();
            this.noBorderradioButton = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LoopTimeVal)).BeginInit();
            this.Background.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Alpha_V)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.Duration);
            this.groupBox1.Controls.Add(this.FixedTimeVal);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.LoopTimeVal);
            this.groupBox1.Controls.Add(this.Duration_T);
            this.groupBox1.Controls.Add(this.FixedTimeBtn);
            this.groupBox1.Controls.Add(this.LoopTimeBtn);
            this.groupBox1.Location = new System.Drawing.Point(3, 141);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(489, 82);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Play Mode";
            // 
            // Duration
            // 
            this.Duration.Location = new System.Drawing.Point(353, 15);
            this.Duration.Name = "Duration";
            this.Duration.ReadOnly = true;
            this.Duration.Size = new System.Drawing.Size(106, 21);
            this.Duration.TabIndex = 17;
            // 
            // FixedTimeVal
            // 
            this.FixedTimeVal.CustomFormat = "HH:mm:ss";
            this.FixedTimeVal.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.FixedTimeVal.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.FixedTimeVal.Location = new System.Drawing.Point(98, 43);
            this.FixedTimeVal.Name = "FixedTimeVal";
            this.FixedTimeVal.ShowUpDown = true;
            this.FixedTimeVal.Size = new System.Drawing.Size(106, 21);
            this.FixedTimeVal.TabIndex = 4;
            this.FixedTimeVal.ValueChanged += new System.EventHandler(this.FixedTimeVal_ValueChanged);
            this.FixedTimeVal.Validating += new System.ComponentModel.CancelEventHandler(this.FixedTimeVal_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(463, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "S";
            // 
            // LoopTimeVal
            // 
            this.LoopTimeVal.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoopTimeVal.Location = new System.Drawing.Point(98, 18);
            this.LoopTimeVal.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LoopTimeVal.Name = "LoopTimeVal";
            this.LoopTimeVal.Size = new System.Drawing.Size(106, 21);
            this.LoopTimeVal.TabIndex = 2;
            this.LoopTimeVal.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LoopTimeVal.ValueChanged += new System.EventHandler(this.LoopTimeVal_ValueChanged);
            this.LoopTimeVal.Leave += new System.EventHandler(this.CheckLeaveValue);
            this.LoopTimeVal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // Duration_T
            // 
            this.Duration_T.AutoSize = true;
            this.Duration_T.Location = new System.Drawing.Point(291, 18);
            this.Duration_T.Name = "Duration_T";
            this.Duration_T.Size = new System.Drawing.Size(53, 12);
            this.Duration_T.TabIndex = 5;
            this.Duration_T.Text = "Duration";
            // 
            // FixedTimeBtn
            // 
            this.FixedTimeBtn.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FixedTimeBtn.Location = new System.Drawing.Point(6, 45);
            this.FixedTimeBtn.Name = "FixedTimeBtn";
            this.FixedTimeBtn.Size = new System.Drawing.Size(84, 16);
            this.FixedTimeBtn.TabIndex = 3;
            this.FixedTimeBtn.TabStop = true;
            this.FixedTimeBtn.Text = "Fixed Time";
            this.FixedTimeBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.FixedTimeBtn.UseVisualStyleBackColor = true;
            this.FixedTimeBtn.CheckedChanged += new System.EventHandler(this.FixedTimeBtn_CheckedChanged);
            // 
            // LoopTimeBtn
            // 
            this.LoopTimeBtn.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LoopTimeBtn.Location = new System.Drawing.Point(6, 20);
            this.LoopTimeBtn.Name = "LoopTimeBtn";
            this.LoopTimeBtn.Size = new System.Drawing.Size(84, 16);
            this.LoopTimeBtn.TabIndex = 0;
            this.LoopTimeBtn.TabStop = true;
            this.LoopTimeBtn.Text = "Loop Times";
            this.LoopTimeBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LoopTimeBtn.UseVisualStyleBackColor = true;
            this.LoopTimeBtn.CheckedChanged += new System.EventHandler(this.LoopTimeBtn_CheckedChanged);
            // 
            // Background
            // 
            this.Background.Controls.Add(this.AlphaTips);
            this.Background.Controls.Add(this.Alpha_T);
            this.Background.Controls.Add(this.Alpha_V);
            this.Background.Controls.Add(this.ChoiceImage);
            this.Background.Controls.Add(this.ChoiceColor);
            this.Background.Controls.Add(this.ImageFilePath);
            this.Background.Controls.Add(this.BgColor);
            this.Background.Controls.Add(this.ImageBtn);
            this.Background.Controls.Add(this.ColorBtn);
            this.Background.Location = new System.Drawing.Point(4, 2);
            this.Background.Name = "Background";
            this.Background.Size = new System.Drawing.Size(250, 135);
            this.Background.TabIndex = 1;
            this.Background.TabStop = false;
            this.Background.Text = "Background";
            // 
            // AlphaTips
            // 
            this.AlphaTips.AutoSize = true;
            this.AlphaTips.Location = new System.Drawing.Point(189, 77);
            this.AlphaTips.Name = "AlphaTips";
            this.AlphaTips.Size = new System.Drawing.Size(29, 12);
            this.AlphaTips.TabIndex = 5;
            this.AlphaTips.Text = "100%";
            // 
            // Alpha_T
            // 
            this.Alpha_T.AutoSize = true;
            this.Alpha_T.Location = new System.Drawing.Point(55, 77);
            this.Alpha_T.Name = "Alpha_T";
            this.Alpha_T.Size = new System.Drawing.Size(35, 12);
            this.Alpha_T.TabIndex = 5;
            this.Alpha_T.Text = "Alpha";
            this.Alpha_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Alpha_V
            // 
            this.Alpha_V.AutoSize = false;
            this.Alpha_V.Location = new System.Drawing.Point(97, 73);
            this.Alpha_V.Maximum = 100;
            this.Alpha_V.Name = "Alpha_V";
            this.Alpha_V.Size = new System.Drawing.Size(83, 21);
            this.Alpha_V.TabIndex = 11;
            this.Alpha_V.TickStyle = System.Windows.Forms.TickStyle.None;
            this.Alpha_V.Scroll += new System.EventHandler(this.Alpha_V_Scroll);
            // 
            // ChoiceImage
            // 
            this.ChoiceImage.Location = new System.Drawing.Point(191, 48);
            this.ChoiceImage.Name = "ChoiceImage";
            this.ChoiceImage.Size = new System.Drawing.Size(49, 21);
            this.ChoiceImage.TabIndex = 10;
            this.ChoiceImage.Text = "...";
            this.ChoiceImage.UseVisualStyleBackColor = true;
            this.ChoiceImage.Click += new System.EventHandler(this.ChoiceImage_Click);
            // 
            // ChoiceColor
            // 
            this.ChoiceColor.Location = new System.Drawing.Point(191, 20);
            this.ChoiceColor.Name = "ChoiceColor";
            this.ChoiceColor.Size = new System.Drawing.Size(49, 21);
            this.ChoiceColor.TabIndex = 7;
            this.ChoiceColor.Text = "...";
            this.ChoiceColor.UseVisualStyleBackColor = true;
            this.ChoiceColor.Click += new System.EventHandler(this.ChoiceColor_Click);
            // 
            // ImageFilePath
            // 
            this.ImageFilePath.Location = new System.Drawing.Point(96, 47);
            this.ImageFilePath.Name = "ImageFilePath";
            this.ImageFilePath.ReadOnly = true;
            this.ImageFilePath.Size = new System.Drawing.Size(84, 21);
            this.ImageFilePath.TabIndex = 9;
            // 
            // BgColor
            // 
            this.BgColor.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.BgColor.Location = new System.Drawing.Point(97, 19);
            this.BgColor.Name = "BgColor";
            this.BgColor.ReadOnly = true;
            this.BgColor.Size = new System.Drawing.Size(83, 21);
            this.BgColor.TabIndex = 6;
            // 
            // ImageBtn
            // 
            this.ImageBtn.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ImageBtn.Location = new System.Drawing.Point(6, 48);
            this.ImageBtn.Name = "ImageBtn";
            this.ImageBtn.Size = new System.Drawing.Size(84, 19);
            this.ImageBtn.TabIndex = 8;
            this.ImageBtn.Text = "Image";
            this.ImageBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ImageBtn.UseVisualStyleBackColor = true;
            this.ImageBtn.CheckedChanged += new System.EventHandler(this.ImageBtn_CheckedChanged);
            // 
            // ColorBtn
            // 
            this.ColorBtn.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ColorBtn.Location = new System.Drawing.Point(6, 21);
            this.ColorBtn.Name = "ColorBtn";
            this.ColorBtn.Size = new System.Drawing.Size(84, 16);
            this.ColorBtn.TabIndex = 5;
            this.ColorBtn.Text = "Color";
            this.ColorBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ColorBtn.UseVisualStyleBackColor = true;
            this.ColorBtn.CheckedChanged += new System.EventHandler(this.ColorBtn_CheckedChanged);
            // 
            // colorDialog1
            // 
            this.colorDialog1.Color = System.Drawing.Color.Teal;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.picturecomboBox);
            this.groupBox2.Controls.Add(this.piclabel);
            this.groupBox2.Controls.Add(this.effectscomboBox);
            this.groupBox2.Controls.Add(this.effectslabel);
            this.groupBox2.Controls.Add(this.speedcomboBox);
            this.groupBox2.Controls.Add(this.speedlabel);
            this.groupBox2.Controls.Add(this.borderradioButton);
            this.groupBox2.Controls.Add(this.noBorderradioButton);
            this.groupBox2.Location = new System.Drawing.Point(258, 1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(234, 135);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Border Setting";
            // 
            // picturecomboBox
            // 
            this.picturecomboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.picturecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.picturecomboBox.FormattingEnabled = true;
            this.picturecomboBox.Location = new System.Drawing.Point(100, 102);
            this.picturecomboBox.Name = "picturecomboBox";
            this.picturecomboBox.Size = new System.Drawing.Size(106, 22);
            this.picturecomboBox.TabIndex = 16;
            this.picturecomboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_DrawItem);
            this.picturecomboBox.SelectedIndexChanged += new System.EventHandler(this.picturecomboBox_SelectedIndexChanged);
            // 
            // piclabel
            // 
            this.piclabel.Location = new System.Drawing.Point(13, 101);
            this.piclabel.Name = "piclabel";
            this.piclabel.Size = new System.Drawing.Size(76, 23);
            this.piclabel.TabIndex = 6;
            this.piclabel.Text = "Picture";
            this.piclabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // effectscomboBox
            // 
            this.effectscomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.effectscomboBox.FormattingEnabled = true;
            this.effectscomboBox.Location = new System.Drawing.Point(100, 48);
            this.effectscomboBox.Name = "effectscomboBox";
            this.effectscomboBox.Size = new System.Drawing.Size(106, 20);
            this.effectscomboBox.TabIndex = 13;
            this.effectscomboBox.SelectedIndexChanged += new System.EventHandler(this.effectscomboBox_SelectedIndexChanged);
            // 
            // effectslabel
            // 
            this.effectslabel.Location = new System.Drawing.Point(12, 46);
            this.effectslabel.Name = "effectslabel";
            this.effectslabel.Size = new System.Drawing.Size(78, 23);
            this.effectslabel.TabIndex = 4;
            this.effectslabel.Text = "effects";
            this.effectslabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // speedcomboBox
            // 
            this.speedcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.speedcomboBox.FormattingEnabled = true;
            this.speedcomboBox.Location = new System.Drawing.Point(100, 75);
            this.speedcomboBox.Name = "speedcomboBox";
            this.speedcomboBox.Size = new System.Drawing.Size(106, 20);
            this.speedcomboBox.TabIndex = 15;
            this.speedcomboBox.SelectedIndexChanged += new System.EventHandler(this.speedcomboBox_SelectedIndexChanged);
            // 
            // speedlabel
            // 
            this.speedlabel.Location = new System.Drawing.Point(12, 72);
            this.speedlabel.Name = "speedlabel";
            this.speedlabel.Size = new System.Drawing.Size(78, 23);
            this.speedlabel.TabIndex = 2;
            this.speedlabel.Text = "Speed";
            this.speedlabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // borderradioButton
            // 
            this.borderradioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.borderradioButton.Location = new System.Drawing.Point(100, 21);
            this.borderradioButton.Name = "borderradioButton";
            this.borderradioButton.Size = new System.Drawing.Size(104, 16);
            this.borderradioButton.TabIndex = 14;
            this.borderradioButton.Text = "Border";
            this.borderradioButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.borderradioButton.UseVisualStyleBackColor = true;
            this.borderradioButton.Click += new System.EventHandler(this.borderradioButton_Click);
            this.borderradioButton.CheckedChanged += new System.EventHandler(this.borderradioButton_CheckedChanged);
            // 
            // noBorderradioButton
            // 
            this.noBorderradioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.noBorderradioButton.Checked = true;
            this.noBorderradioButton.Location = new System.Drawing.Point(12, 21);
            this.noBorderradioButton.Name = "noBorderradioButton";
            this.noBorderradioButton.Size = new System.Drawing.Size(78, 16);
            this.noBorderradioButton.TabIndex = 12;
            this.noBorderradioButton.TabStop = true;
            this.noBorderradioButton.Text = "No Border";
            this.noBorderradioButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.noBorderradioButton.UseVisualStyleBackColor = true;
            this.noBorderradioButton.Click += new System.EventHandler(this.noBorderradioButton_Click);
            // 
            // SceneClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 503);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.Background);
            this.Controls.Add(this.groupBox1);
            this.Name = "SceneClient";
            this.Text = "ClientForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LoopTimeVal)).EndInit();
            this.Background.ResumeLayout(false);
            this.Background.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Alpha_V)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton FixedTimeBtn;
        private System.Windows.Forms.RadioButton LoopTimeBtn;
        private System.Windows.Forms.NumericUpDown LoopTimeVal;
        private System.Windows.Forms.DateTimePicker FixedTimeVal;
        private System.Windows.Forms.GroupBox Background;
        private System.Windows.Forms.RadioButton ColorBtn;
        private System.Windows.Forms.TextBox ImageFilePath;
        private System.Windows.Forms.TextBox BgColor;
        private System.Windows.Forms.RadioButton ImageBtn;
        private System.Windows.Forms.Button ChoiceImage;
        private System.Windows.Forms.Button ChoiceColor;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TrackBar Alpha_V;
        private System.Windows.Forms.Label Alpha_T;
        private System.Windows.Forms.Label AlphaTips;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton borderradioButton;
        private System.Windows.Forms.RadioButton noBorderradioButton;
        private System.Windows.Forms.ComboBox effectscomboBox;
        private System.Windows.Forms.Label effectslabel;
        private System.Windows.Forms.ComboBox speedcomboBox;
        private System.Windows.Forms.Label speedlabel;
        private System.Windows.Forms.ComboBox picturecomboBox;
        private System.Windows.Forms.Label piclabel;
        private System.Windows.Forms.Label Duration_T;
        private System.Windows.Forms.TextBox Duration;
        private System.Windows.Forms.Label label1;
    }
}
