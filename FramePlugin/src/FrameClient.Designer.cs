using System.Drawing;
using System.Windows.Forms;

namespace FramePlugin
{
    partial class FrameClient
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Area_T = new System.Windows.Forms.GroupBox();
            this.Height_V = new System.Windows.Forms.NumericUpDown();
            this.Width_V = new System.Windows.Forms.NumericUpDown();
            this.Y_V = new System.Windows.Forms.NumericUpDown();
            this.X_V = new System.Windows.Forms.NumericUpDown();
            this.Height_T = new System.Windows.Forms.Label();
            this.Width_T = new System.Windows.Forms.Label();
            this.Y_T = new System.Windows.Forms.Label();
            this.X_T = new System.Windows.Forms.Label();
            this.Alpha_V = new System.Windows.Forms.TrackBar();
            this.Alpha_T = new System.Windows.Forms.Label();
            this.AlphaTips = new System.Windows.Forms.Label();
            this.effectscomboBox = new System.Windows.Forms.ComboBox();
            this.speedcomboBox = new System.Windows.Forms.ComboBox();
            this.picturecomboBox = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.piclabel = new System.Windows.Forms.Label();
            this.effectslabel = new System.Windows.Forms.Label();
            this.speedlabel = new System.Windows.Forms.Label();
            this.borderradioButton = new System.Windows.Forms.RadioButton();
            this.noBorderradioButton = new System.Windows.Forms.RadioButton();
            this.Duration = new System.Windows.Forms.TextBox();
            this.Duration_T = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.defaultgroupBox = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Area_T.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Height_V)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Width_V)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Y_V)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.X_V)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Alpha_V)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.defaultgroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // Area_T
            // 
            this.Area_T.Controls.Add(this.Height_V);
            this.Area_T.Controls.Add(this.Width_V);
            this.Area_T.Controls.Add(this.Y_V);
            this.Area_T.Controls.Add(this.X_V);
            this.Area_T.Controls.Add(this.Height_T);
            this.Area_T.Controls.Add(this.Width_T);
            this.Area_T.Controls.Add(this.Y_T);
            this.Area_T.Controls.Add(this.X_T);
            this.Area_T.Location = new System.Drawing.Point(0, 0);
            this.Area_T.Name = "Area_T";
            this.Area_T.Size = new System.Drawing.Size(179, 139);
            this.Area_T.TabIndex = 0;
            this.Area_T.TabStop = false;
            this.Area_T.Text = "Area";
            // 
            // Height_V
            // 
            this.Height_V.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Height_V.Location = new System.Drawing.Point(67, 101);
            this.Height_V.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.Height_V.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.Height_V.Name = "Height_V";
            this.Height_V.Size = new System.Drawing.Size(89, 21);
            this.Height_V.TabIndex = 7;
            this.Height_V.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.Height_V.ValueChanged += new System.EventHandler(Height_ValueChanged);
            this.Height_V.Leave += new System.EventHandler(CheckLeaveValue);
            this.Height_V.KeyPress += new KeyPressEventHandler(NumericUpDown_KeyPress);
            // 
            // Width_V
            // 
            this.Width_V.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Width_V.Location = new System.Drawing.Point(67, 74);
            this.Width_V.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.Width_V.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.Width_V.Name = "Width_V";
            this.Width_V.Size = new System.Drawing.Size(89, 21);
            this.Width_V.TabIndex = 5;
            this.Width_V.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.Width_V.ValueChanged += new System.EventHandler(Width_ValueChanged);
            this.Width_V.Leave += new System.EventHandler(CheckLeaveValue);
            this.Width_V.KeyPress += new KeyPressEventHandler(NumericUpDown_KeyPress);
            // 
            // Y_V
            // 
            this.Y_V.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Y_V.Location = new System.Drawing.Point(67, 47);
            this.Y_V.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.Y_V.Name = "Y_V";
            this.Y_V.Size = new System.Drawing.Size(89, 21);
            this.Y_V.TabIndex = 3;
            this.Y_V.ValueChanged += new System.EventHandler(Y_ValueChanged);
            this.Y_V.Leave += new System.EventHandler(CheckLeaveValue);
            this.Y_V.KeyPress += new KeyPressEventHandler(NumericUpDown_KeyPress);
            // 
            // X_V
            // 
            this.X_V.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.X_V.Location = new System.Drawing.Point(67, 20);
            this.X_V.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.X_V.Name = "X_V";
            this.X_V.Size = new System.Drawing.Size(89, 21);
            this.X_V.TabIndex = 1;
            this.X_V.ValueChanged += new System.EventHandler(X_ValueChanged);
            this.X_V.Leave += new System.EventHandler(CheckLeaveValue);
            this.X_V.KeyPress += new KeyPressEventHandler(NumericUpDown_KeyPress);
            // 
            // Height_T
            // 
            this.Height_T.Location = new System.Drawing.Point(6, 105);
            this.Height_T.Name = "Height_T";
            this.Height_T.Size = new System.Drawing.Size(47, 12);
            this.Height_T.TabIndex = 6;
            this.Height_T.Text = "Height";
            this.Height_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Width_T
            // 
            this.Width_T.Location = new System.Drawing.Point(6, 78);
            this.Width_T.Name = "Width_T";
            this.Width_T.Size = new System.Drawing.Size(47, 12);
            this.Width_T.TabIndex = 4;
            this.Width_T.Text = "Width";
            this.Width_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Y_T
            // 
            this.Y_T.Location = new System.Drawing.Point(6, 51);
            this.Y_T.Name = "Y_T";
            this.Y_T.Size = new System.Drawing.Size(47, 12);
            this.Y_T.TabIndex = 2;
            this.Y_T.Text = "Y";
            this.Y_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // X_T
            // 
            this.X_T.Location = new System.Drawing.Point(6, 24);
            this.X_T.Name = "X_T";
            this.X_T.Size = new System.Drawing.Size(47, 12);
            this.X_T.TabIndex = 0;
            this.X_T.Text = "X";
            this.X_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Alpha_V
            // 
            this.Alpha_V.AutoSize = false;
            this.Alpha_V.Location = new System.Drawing.Point(67, 24);
            this.Alpha_V.Margin = new System.Windows.Forms.Padding(0);
            this.Alpha_V.Maximum = 100;
            this.Alpha_V.Name = "Alpha_V";
            this.Alpha_V.Size = new System.Drawing.Size(89, 20);
            this.Alpha_V.TabIndex = 1;
            this.Alpha_V.TickStyle = System.Windows.Forms.TickStyle.None;
            this.Alpha_V.Value = 100;
            this.Alpha_V.Scroll += new System.EventHandler(Alpha_V_Scroll);
            // 
            // Alpha_T
            // 
            this.Alpha_T.Location = new System.Drawing.Point(3, 27);
            this.Alpha_T.Name = "Alpha_T";
            this.Alpha_T.Size = new System.Drawing.Size(47, 12);
            this.Alpha_T.TabIndex = 0;
            this.Alpha_T.Text = "Alpha";
            this.Alpha_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AlphaTips
            // 
            this.AlphaTips.AutoSize = true;
            this.AlphaTips.Location = new System.Drawing.Point(163, 27);
            this.AlphaTips.Name = "AlphaTips";
            this.AlphaTips.Size = new System.Drawing.Size(29, 12);
            this.AlphaTips.TabIndex = 2;
            this.AlphaTips.Text = "100%";
            // 
            // effectscomboBox
            // 
            this.effectscomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.effectscomboBox.FormattingEnabled = true;
            this.effectscomboBox.Location = new System.Drawing.Point(112, 47);
            this.effectscomboBox.Name = "effectscomboBox";
            this.effectscomboBox.Size = new System.Drawing.Size(106, 20);
            this.effectscomboBox.TabIndex = 3;
            this.effectscomboBox.SelectedIndexChanged += new System.EventHandler(this.effectscomboBox_SelectedIndexChanged);
            // 
            // speedcomboBox
            // 
            this.speedcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.speedcomboBox.FormattingEnabled = true;
            this.speedcomboBox.Location = new System.Drawing.Point(112, 74);
            this.speedcomboBox.Name = "speedcomboBox";
            this.speedcomboBox.Size = new System.Drawing.Size(106, 20);
            this.speedcomboBox.TabIndex = 5;
            this.speedcomboBox.SelectedIndexChanged += new System.EventHandler(this.speedcomboBox_SelectedIndexChanged);
            // 
            // picturecomboBox
            // 
            this.picturecomboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.picturecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.picturecomboBox.FormattingEnabled = true;
            this.picturecomboBox.Location = new System.Drawing.Point(112, 100);
            this.picturecomboBox.Name = "picturecomboBox";
            this.picturecomboBox.Size = new System.Drawing.Size(106, 22);
            this.picturecomboBox.TabIndex = 7;
            this.picturecomboBox.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
            this.picturecomboBox.SelectedIndexChanged += new System.EventHandler(this.picturecomboBox_SelectedIndexChanged);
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
            this.groupBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.groupBox2.Location = new System.Drawing.Point(182, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(298, 139);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Border Setting";
            // 
            // piclabel
            // 
            this.piclabel.Location = new System.Drawing.Point(6, 99);
            this.piclabel.Name = "piclabel";
            this.piclabel.Size = new System.Drawing.Size(95, 24);
            this.piclabel.TabIndex = 6;
            this.piclabel.Text = "Picture";
            this.piclabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // effectslabel
            // 
            this.effectslabel.Location = new System.Drawing.Point(6, 45);
            this.effectslabel.Name = "effectslabel";
            this.effectslabel.Size = new System.Drawing.Size(95, 24);
            this.effectslabel.TabIndex = 2;
            this.effectslabel.Text = "effects";
            this.effectslabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // speedlabel
            // 
            this.speedlabel.Location = new System.Drawing.Point(6, 72);
            this.speedlabel.Name = "speedlabel";
            this.speedlabel.Size = new System.Drawing.Size(95, 24);
            this.speedlabel.TabIndex = 4;
            this.speedlabel.Text = "Speed";
            this.speedlabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // borderradioButton
            // 
            this.borderradioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.borderradioButton.Location = new System.Drawing.Point(123, 18);
            this.borderradioButton.Name = "borderradioButton";
            this.borderradioButton.Size = new System.Drawing.Size(95, 24);
            this.borderradioButton.TabIndex = 1;
            this.borderradioButton.Text = "Border";
            this.borderradioButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.borderradioButton.UseVisualStyleBackColor = true;
            this.borderradioButton.Click += new System.EventHandler(this.borderradioButton_Click);
            // 
            // noBorderradioButton
            // 
            this.noBorderradioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.noBorderradioButton.Checked = true;
            this.noBorderradioButton.Location = new System.Drawing.Point(8, 18);
            this.noBorderradioButton.Name = "noBorderradioButton";
            this.noBorderradioButton.Size = new System.Drawing.Size(95, 24);
            this.noBorderradioButton.TabIndex = 0;
            this.noBorderradioButton.TabStop = true;
            this.noBorderradioButton.Text = "No Border";
            this.noBorderradioButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.noBorderradioButton.UseVisualStyleBackColor = true;
            this.noBorderradioButton.Click += new System.EventHandler(this.noBorderradioButton_Click);
            // 
            // Duration
            // 
            this.Duration.Location = new System.Drawing.Point(297, 23);
            this.Duration.Name = "Duration";
            this.Duration.ReadOnly = true;
            this.Duration.Size = new System.Drawing.Size(106, 21);
            this.Duration.TabIndex = 4;
            // 
            // Duration_T
            // 
            this.Duration_T.Location = new System.Drawing.Point(199, 21);
            this.Duration_T.Name = "Duration_T";
            this.Duration_T.Size = new System.Drawing.Size(89, 24);
            this.Duration_T.TabIndex = 3;
            this.Duration_T.Text = "Duration";
            this.Duration_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(392, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "S";
            // 
            // defaultgroupBox
            // 
            this.defaultgroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.defaultgroupBox.Controls.Add(this.label2);
            this.defaultgroupBox.Controls.Add(this.Alpha_T);
            this.defaultgroupBox.Controls.Add(this.Duration);
            this.defaultgroupBox.Controls.Add(this.label1);
            this.defaultgroupBox.Controls.Add(this.Alpha_V);
            this.defaultgroupBox.Controls.Add(this.Duration_T);
            this.defaultgroupBox.Controls.Add(this.AlphaTips);
            this.defaultgroupBox.Location = new System.Drawing.Point(0, 139);
            this.defaultgroupBox.Name = "defaultgroupBox";
            this.defaultgroupBox.Size = new System.Drawing.Size(480, 55);
            this.defaultgroupBox.TabIndex = 2;
            this.defaultgroupBox.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(410, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "S";
            // 
            // FrameClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(483, 503);
            this.Controls.Add(this.defaultgroupBox);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.Area_T);
            this.Name = "FrameClient";
            this.Text = "ClientForm";
            this.Area_T.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Height_V)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Width_V)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Y_V)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.X_V)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Alpha_V)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.defaultgroupBox.ResumeLayout(false);
            this.defaultgroupBox.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

        private GroupBox Area_T;
        private Label Y_T;
        private Label X_T;
        private Label Height_T;
        private Label Width_T;
        private TrackBar Alpha_V;
        private NumericUpDown Height_V;
        private NumericUpDown Width_V;
        private NumericUpDown Y_V;
        private NumericUpDown X_V;
        private Label Alpha_T;
        private Label AlphaTips;
        private ComboBox effectscomboBox;
        private ComboBox speedcomboBox;
        private ComboBox picturecomboBox;
        private GroupBox groupBox2;
        private Label effectslabel;
        private Label speedlabel;
        private RadioButton borderradioButton;
        private RadioButton noBorderradioButton;
        private TextBox Duration;
        private Label Duration_T;
        private Label label1;
        private Label piclabel;
        private GroupBox defaultgroupBox;
        private Label label2;
    }
}
