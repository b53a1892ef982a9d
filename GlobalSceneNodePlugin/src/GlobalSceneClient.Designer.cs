namespace GlobalSceneNodePlugin
{
    partial class GlobalSceneClient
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
            this.BorderGB = new System.Windows.Forms.GroupBox();
            this.picturecomboBox = new System.Windows.Forms.ComboBox();
            this.piclabel = new System.Windows.Forms.Label();
            this.effectscomboBox = new System.Windows.Forms.ComboBox();
            this.effectslabel = new System.Windows.Forms.Label();
            this.speedcomboBox = new System.Windows.Forms.ComboBox();
            this.speedlabel = new System.Windows.Forms.Label();
            this.borderradioButton = new System.Windows.Forms.RadioButton();
            this.noBorderradioButton = new System.Windows.Forms.RadioButton();
            this.Background.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Alpha_V)).BeginInit();
            this.BorderGB.SuspendLayout();
            this.SuspendLayout();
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
            // BorderGB
            // 
            this.BorderGB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BorderGB.Controls.Add(this.picturecomboBox);
            this.BorderGB.Controls.Add(this.piclabel);
            this.BorderGB.Controls.Add(this.effectscomboBox);
            this.BorderGB.Controls.Add(this.effectslabel);
            this.BorderGB.Controls.Add(this.speedcomboBox);
            this.BorderGB.Controls.Add(this.speedlabel);
            this.BorderGB.Controls.Add(this.borderradioButton);
            this.BorderGB.Controls.Add(this.noBorderradioButton);
            this.BorderGB.Location = new System.Drawing.Point(258, 1);
            this.BorderGB.Name = "BorderGB";
            this.BorderGB.Size = new System.Drawing.Size(234, 135);
            this.BorderGB.TabIndex = 2;
            this.BorderGB.TabStop = false;
            this.BorderGB.Text = "Border Setting";
            this.BorderGB.Visible = false;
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
            // GlobalSceneClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 503);
            this.Controls.Add(this.BorderGB);
            this.Controls.Add(this.Background);
            this.Name = "GlobalSceneClient";
            this.Text = "ClientForm";
            this.Background.ResumeLayout(false);
            this.Background.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Alpha_V)).EndInit();
            this.BorderGB.ResumeLayout(false);
            this.ResumeLayout(false);

        }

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
        private System.Windows.Forms.GroupBox BorderGB;
        private System.Windows.Forms.RadioButton borderradioButton;
        private System.Windows.Forms.RadioButton noBorderradioButton;
        private System.Windows.Forms.ComboBox effectscomboBox;
        private System.Windows.Forms.Label effectslabel;
        private System.Windows.Forms.ComboBox speedcomboBox;
        private System.Windows.Forms.Label speedlabel;
        private System.Windows.Forms.ComboBox picturecomboBox;
        private System.Windows.Forms.Label piclabel;
    }
}
