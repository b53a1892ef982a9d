using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using Zenrotro.Translation;
using System.Reflection;

namespace EquipmentSmartSettings
{
    public partial class SmartSettingsForm : Form
    {
        #region 窗体的操作

        /// <summary>
        /// Designer components are disposed, then the window is hidden.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The window is hidden here so the dialog disappears when it is disposed from
            // GetcardLostorConnection.
            this.Hide();
            base.Dispose(disposing);
        }
        #endregion

        #region 初始化资源
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartSettingsForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageBasicSetting = new System.Windows.Forms.TabPage();
            this.gotoTab2 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelpix = new System.Windows.Forms.Label();
            this.widthnumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.FillColorradioButton = new System.Windows.Forms.RadioButton();
            this.SingleOrDouColorradioButton = new System.Windows.Forms.RadioButton();
            this.tabPageOEPolarity = new System.Windows.Forms.TabPage();
            this.gotoTab3 = new System.Windows.Forms.Button();
            this.backtoTab1 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dataDiaplayStatecomboBox = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dataBradioButton = new System.Windows.Forms.RadioButton();
            this.dataAradioButton = new System.Windows.Forms.RadioButton();
            this.dataAutoSwitchcheckBox = new System.Windows.Forms.CheckBox();
            this.tabPageColorChanel = new System.Windows.Forms.TabPage();
            this.backtoTab2 = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.OeDisplayStatuscomboBox = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.OeBradioButton = new System.Windows.Forms.RadioButton();
            this.OeAradioButton = new System.Windows.Forms.RadioButton();
            this.OEAutoSwitchcheckBox = new System.Windows.Forms.CheckBox();
            this.gotoTab4 = new System.Windows.Forms.Button();
            this.tabPageRGBRowHight = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.stateAcomboBox = new System.Windows.Forms.ComboBox();
            this.stateDcomboBox = new System.Windows.Forms.ComboBox();
            this.stateCcomboBox = new System.Windows.Forms.ComboBox();
            this.stateBcomboBox = new System.Windows.Forms.ComboBox();
            this.stateDradioButton = new System.Windows.Forms.RadioButton();
            this.stateCradioButton = new System.Windows.Forms.RadioButton();
            this.stateBradioButton = new System.Windows.Forms.RadioButton();
            this.stateAradioButton = new System.Windows.Forms.RadioButton();
            this.colorChanelAutoSwitchcheckBox = new System.Windows.Forms.CheckBox();
            this.backtoTab3 = new System.Windows.Forms.Button();
            this.gotoTab5 = new System.Windows.Forms.Button();
            this.tabPageScanningMode = new System.Windows.Forms.TabPage();
            this.backtoTab4 = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.RgbRowheghtnumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.gotoTab6 = new System.Windows.Forms.Button();
            this.tabPageTracingPoint = new System.Windows.Forms.TabPage();
            this.backtoTab5 = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.scanModecomboBox = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.gotoTab7 = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.reaetButton = new System.Windows.Forms.Button();
            this.undoButton = new System.Windows.Forms.Button();
            this.backttoTab6 = new System.Windows.Forms.Button();
            this.autotimer = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPageBasicSetting.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.widthnumericUpDown)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tabPageOEPolarity.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPageColorChanel.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tabPageRGBRowHight.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPageScanningMode.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RgbRowheghtnumericUpDown)).BeginInit();
            this.tabPageTracingPoint.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageBasicSetting);
            this.tabControl1.Controls.Add(this.tabPageOEPolarity);
            this.tabControl1.Controls.Add(this.tabPageColorChanel);
            this.tabControl1.Controls.Add(this.tabPageRGBRowHight);
            this.tabControl1.Controls.Add(this.tabPageScanningMode);
            this.tabControl1.Controls.Add(this.tabPageTracingPoint);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(3, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(787, 576);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabStop = false;
            // 
            // tabPageBasicSetting
            // 
            this.tabPageBasicSetting.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageBasicSetting.Controls.Add(this.gotoTab2);
            this.tabPageBasicSetting.Controls.Add(this.groupBox2);
            this.tabPageBasicSetting.Controls.Add(this.groupBox1);
            this.tabPageBasicSetting.Location = new System.Drawing.Point(4, 22);
            this.tabPageBasicSetting.Name = "tabPageBasicSetting";
            this.tabPageBasicSetting.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBasicSetting.Size = new System.Drawing.Size(779, 550);
            this.tabPageBasicSetting.TabIndex = 0;
            this.tabPageBasicSetting.Text = "tabPage1";
            // 
            // gotoTab2
            // 
            this.gotoTab2.Location = new System.Drawing.Point(219, 308);
            this.gotoTab2.Name = "gotoTab2";
            this.gotoTab2.Size = new System.Drawing.Size(75, 23);
            this.gotoTab2.TabIndex = 12;
            this.gotoTab2.Text = "Next";
            this.gotoTab2.UseVisualStyleBackColor = true;
            this.gotoTab2.Click += new System.EventHandler(this.gotoTab2_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelpix);
            this.groupBox2.Controls.Add(this.widthnumericUpDown);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(6, 90);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(293, 179);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Module Information";
            // 
            // labelpix
            // 
            this.labelpix.Location = new System.Drawing.Point(195, 19);
            this.labelpix.Name = "labelpix";
            this.labelpix.Size = new System.Drawing.Size(82, 18);
            this.labelpix.TabIndex = 15;
            this.labelpix.Text = "Pixel";
            this.labelpix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // widthnumericUpDown
            // 
            this.widthnumericUpDown.Location = new System.Drawing.Point(119, 18);
            this.widthnumericUpDown.KeyPress += new KeyPressEventHandler(NumericUpDown_KeyPress);
            this.widthnumericUpDown.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.widthnumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.widthnumericUpDown.Name = "widthnumericUpDown";
            this.widthnumericUpDown.Size = new System.Drawing.Size(70, 21);
            this.widthnumericUpDown.TabIndex = 14;
            this.widthnumericUpDown.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.widthnumericUpDown.ValueChanged += new System.EventHandler(this.widthnumericUpDown_ValueChanged);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(19, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(258, 124);
            this.label3.TabIndex = 12;
            this.label3.Text = "If a single module width greater than 32, please choose 32!";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Unit Plate Width";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.FillColorradioButton);
            this.groupBox1.Controls.Add(this.SingleOrDouColorradioButton);
            this.groupBox1.Location = new System.Drawing.Point(7, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(292, 82);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Screen Type";
            // 
            // FillColorradioButton
            // 
            this.FillColorradioButton.Location = new System.Drawing.Point(18, 41);
            this.FillColorradioButton.Name = "FillColorradioButton";
            this.FillColorradioButton.Size = new System.Drawing.Size(258, 24);
            this.FillColorradioButton.TabIndex = 1;
            this.FillColorradioButton.TabStop = true;
            this.FillColorradioButton.Text = "Full-Color";
            this.FillColorradioButton.UseVisualStyleBackColor = true;
            this.FillColorradioButton.Click += new System.EventHandler(this.FillColorradioButton_Click);
            // 
            // SingleOrDouColorradioButton
            // 
            this.SingleOrDouColorradioButton.Location = new System.Drawing.Point(18, 20);
            this.SingleOrDouColorradioButton.Name = "SingleOrDouColorradioButton";
            this.SingleOrDouColorradioButton.Size = new System.Drawing.Size(258, 24);
            this.SingleOrDouColorradioButton.TabIndex = 0;
            this.SingleOrDouColorradioButton.TabStop = true;
            this.SingleOrDouColorradioButton.Text = "Single  or Double Color";
            this.SingleOrDouColorradioButton.UseVisualStyleBackColor = true;
            this.SingleOrDouColorradioButton.Click += new System.EventHandler(this.SingleOrDouColorradioButton_Click);
            // 
            // tabPageOEPolarity
            // 
            this.tabPageOEPolarity.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageOEPolarity.Controls.Add(this.gotoTab3);
            this.tabPageOEPolarity.Controls.Add(this.backtoTab1);
            this.tabPageOEPolarity.Controls.Add(this.groupBox3);
            this.tabPageOEPolarity.Location = new System.Drawing.Point(4, 22);
            this.tabPageOEPolarity.Name = "tabPageOEPolarity";
            this.tabPageOEPolarity.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOEPolarity.Size = new System.Drawing.Size(779, 550);
            this.tabPageOEPolarity.TabIndex = 1;
            this.tabPageOEPolarity.Text = "tabPage2";
            // 
            // gotoTab3
            // 
            this.gotoTab3.Location = new System.Drawing.Point(219, 308);
            this.gotoTab3.Name = "gotoTab3";
            this.gotoTab3.Size = new System.Drawing.Size(75, 23);
            this.gotoTab3.TabIndex = 2;
            this.gotoTab3.Text = "Next";
            this.gotoTab3.UseVisualStyleBackColor = true;
            this.gotoTab3.Click += new System.EventHandler(this.gotoTab3_Click);
            // 
            // backtoTab1
            // 
            this.backtoTab1.Location = new System.Drawing.Point(132, 308);
            this.backtoTab1.Name = "backtoTab1";
            this.backtoTab1.Size = new System.Drawing.Size(75, 23);
            this.backtoTab1.TabIndex = 1;
            this.backtoTab1.Text = "Back";
            this.backtoTab1.UseVisualStyleBackColor = true;
            this.backtoTab1.Click += new System.EventHandler(this.backtoTab1_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dataDiaplayStatecomboBox);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.dataBradioButton);
            this.groupBox3.Controls.Add(this.dataAradioButton);
            this.groupBox3.Controls.Add(this.dataAutoSwitchcheckBox);
            this.groupBox3.Location = new System.Drawing.Point(7, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(296, 100);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Display Status";
            // 
            // dataDiaplayStatecomboBox
            // 
            this.dataDiaplayStatecomboBox.AllowDrop = true;
            this.dataDiaplayStatecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dataDiaplayStatecomboBox.FormattingEnabled = true;
            this.dataDiaplayStatecomboBox.Location = new System.Drawing.Point(133, 67);
            this.dataDiaplayStatecomboBox.Name = "dataDiaplayStatecomboBox";
            this.dataDiaplayStatecomboBox.Size = new System.Drawing.Size(157, 20);
            this.dataDiaplayStatecomboBox.TabIndex = 4;
            this.dataDiaplayStatecomboBox.SelectedIndexChanged += new System.EventHandler(this.dataDiaplayStatecomboBox_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(7, 69);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(121, 16);
            this.label7.TabIndex = 3;
            this.label7.Text = "Display Status";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dataBradioButton
            // 
            this.dataBradioButton.AutoSize = true;
            this.dataBradioButton.Location = new System.Drawing.Point(197, 41);
            this.dataBradioButton.Name = "dataBradioButton";
            this.dataBradioButton.Size = new System.Drawing.Size(29, 16);
            this.dataBradioButton.TabIndex = 2;
            this.dataBradioButton.TabStop = true;
            this.dataBradioButton.Text = "B";
            this.dataBradioButton.UseVisualStyleBackColor = true;
            this.dataBradioButton.Click += new System.EventHandler(this.dataBradioButton_Click);
            // 
            // dataAradioButton
            // 
            this.dataAradioButton.AutoSize = true;
            this.dataAradioButton.Location = new System.Drawing.Point(133, 41);
            this.dataAradioButton.Name = "dataAradioButton";
            this.dataAradioButton.Size = new System.Drawing.Size(29, 16);
            this.dataAradioButton.TabIndex = 1;
            this.dataAradioButton.TabStop = true;
            this.dataAradioButton.Text = "A";
            this.dataAradioButton.UseVisualStyleBackColor = true;
            this.dataAradioButton.Click += new System.EventHandler(this.dataAradioButton_Click);
            // 
            // dataAutoSwitchcheckBox
            // 
            this.dataAutoSwitchcheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dataAutoSwitchcheckBox.Location = new System.Drawing.Point(7, 21);
            this.dataAutoSwitchcheckBox.Name = "dataAutoSwitchcheckBox";
            this.dataAutoSwitchcheckBox.Size = new System.Drawing.Size(121, 24);
            this.dataAutoSwitchcheckBox.TabIndex = 0;
            this.dataAutoSwitchcheckBox.Text = "Auto Switch";
            this.dataAutoSwitchcheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dataAutoSwitchcheckBox.UseVisualStyleBackColor = true;
            // 
            // tabPageColorChanel
            // 
            this.tabPageColorChanel.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageColorChanel.Controls.Add(this.backtoTab2);
            this.tabPageColorChanel.Controls.Add(this.groupBox7);
            this.tabPageColorChanel.Controls.Add(this.gotoTab4);
            this.tabPageColorChanel.Location = new System.Drawing.Point(4, 22);
            this.tabPageColorChanel.Name = "tabPageColorChanel";
            this.tabPageColorChanel.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageColorChanel.Size = new System.Drawing.Size(779, 550);
            this.tabPageColorChanel.TabIndex = 2;
            this.tabPageColorChanel.Text = "tabPage3";
            // 
            // backtoTab2
            // 
            this.backtoTab2.Location = new System.Drawing.Point(132, 308);
            this.backtoTab2.Name = "backtoTab2";
            this.backtoTab2.Size = new System.Drawing.Size(75, 23);
            this.backtoTab2.TabIndex = 4;
            this.backtoTab2.Text = "Back";
            this.backtoTab2.UseVisualStyleBackColor = true;
            this.backtoTab2.Click += new System.EventHandler(this.backtoTab2_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.OeDisplayStatuscomboBox);
            this.groupBox7.Controls.Add(this.label10);
            this.groupBox7.Controls.Add(this.OeBradioButton);
            this.groupBox7.Controls.Add(this.OeAradioButton);
            this.groupBox7.Controls.Add(this.OEAutoSwitchcheckBox);
            this.groupBox7.Location = new System.Drawing.Point(7, 4);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(296, 100);
            this.groupBox7.TabIndex = 3;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Display Status";
            // 
            // OeDisplayStatuscomboBox
            // 
            this.OeDisplayStatuscomboBox.AllowDrop = true;
            this.OeDisplayStatuscomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OeDisplayStatuscomboBox.FormattingEnabled = true;
            this.OeDisplayStatuscomboBox.Location = new System.Drawing.Point(133, 67);
            this.OeDisplayStatuscomboBox.Name = "OeDisplayStatuscomboBox";
            this.OeDisplayStatuscomboBox.Size = new System.Drawing.Size(157, 20);
            this.OeDisplayStatuscomboBox.TabIndex = 4;
            this.OeDisplayStatuscomboBox.SelectedIndexChanged += new System.EventHandler(this.OeDisplayStatuscomboBox_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(7, 69);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(121, 16);
            this.label10.TabIndex = 3;
            this.label10.Text = "Display Status";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // OeBradioButton
            // 
            this.OeBradioButton.AutoSize = true;
            this.OeBradioButton.Location = new System.Drawing.Point(197, 41);
            this.OeBradioButton.Name = "OeBradioButton";
            this.OeBradioButton.Size = new System.Drawing.Size(29, 16);
            this.OeBradioButton.TabIndex = 2;
            this.OeBradioButton.TabStop = true;
            this.OeBradioButton.Text = "B";
            this.OeBradioButton.UseVisualStyleBackColor = true;
            this.OeBradioButton.Click += new System.EventHandler(this.OeBradioButton_Click);
            // 
            // OeAradioButton
            // 
            this.OeAradioButton.AutoSize = true;
            this.OeAradioButton.Location = new System.Drawing.Point(133, 41);
            this.OeAradioButton.Name = "OeAradioButton";
            this.OeAradioButton.Size = new System.Drawing.Size(29, 16);
            this.OeAradioButton.TabIndex = 1;
            this.OeAradioButton.TabStop = true;
            this.OeAradioButton.Text = "A";
            this.OeAradioButton.UseVisualStyleBackColor = true;
            this.OeAradioButton.Click += new System.EventHandler(this.OeAradioButton_Click);
            // 
            // OEAutoSwitchcheckBox
            // 
            this.OEAutoSwitchcheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.OEAutoSwitchcheckBox.Location = new System.Drawing.Point(7, 21);
            this.OEAutoSwitchcheckBox.Name = "OEAutoSwitchcheckBox";
            this.OEAutoSwitchcheckBox.Size = new System.Drawing.Size(121, 24);
            this.OEAutoSwitchcheckBox.TabIndex = 0;
            this.OEAutoSwitchcheckBox.Text = "Auto Switch";
            this.OEAutoSwitchcheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.OEAutoSwitchcheckBox.UseVisualStyleBackColor = true;
            // 
            // gotoTab4
            // 
            this.gotoTab4.Location = new System.Drawing.Point(219, 308);
            this.gotoTab4.Name = "gotoTab4";
            this.gotoTab4.Size = new System.Drawing.Size(75, 23);
            this.gotoTab4.TabIndex = 5;
            this.gotoTab4.Text = "Next";
            this.gotoTab4.UseVisualStyleBackColor = true;
            this.gotoTab4.Click += new System.EventHandler(this.gotoTab4_Click);
            // 
            // tabPageRGBRowHight
            // 
            this.tabPageRGBRowHight.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageRGBRowHight.Controls.Add(this.groupBox4);
            this.tabPageRGBRowHight.Controls.Add(this.backtoTab3);
            this.tabPageRGBRowHight.Controls.Add(this.gotoTab5);
            this.tabPageRGBRowHight.Location = new System.Drawing.Point(4, 22);
            this.tabPageRGBRowHight.Name = "tabPageRGBRowHight";
            this.tabPageRGBRowHight.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRGBRowHight.Size = new System.Drawing.Size(779, 550);
            this.tabPageRGBRowHight.TabIndex = 3;
            this.tabPageRGBRowHight.Text = "tabPage4";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.stateAcomboBox);
            this.groupBox4.Controls.Add(this.stateDcomboBox);
            this.groupBox4.Controls.Add(this.stateCcomboBox);
            this.groupBox4.Controls.Add(this.stateBcomboBox);
            this.groupBox4.Controls.Add(this.stateDradioButton);
            this.groupBox4.Controls.Add(this.stateCradioButton);
            this.groupBox4.Controls.Add(this.stateBradioButton);
            this.groupBox4.Controls.Add(this.stateAradioButton);
            this.groupBox4.Controls.Add(this.colorChanelAutoSwitchcheckBox);
            this.groupBox4.Location = new System.Drawing.Point(7, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(292, 176);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            // 
            // stateAcomboBox
            // 
            this.stateAcomboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.stateAcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stateAcomboBox.FormattingEnabled = true;
            this.stateAcomboBox.Location = new System.Drawing.Point(149, 39);
            this.stateAcomboBox.Name = "stateAcomboBox";
            this.stateAcomboBox.Size = new System.Drawing.Size(121, 22);
            this.stateAcomboBox.TabIndex = 9;
            this.stateAcomboBox.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
            this.stateAcomboBox.SelectedIndexChanged += new System.EventHandler(this.stateComboBox_SelectedIndexChanged);
            // 
            // stateDcomboBox
            // 
            this.stateDcomboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.stateDcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stateDcomboBox.FormattingEnabled = true;
            this.stateDcomboBox.Location = new System.Drawing.Point(149, 128);
            this.stateDcomboBox.Name = "stateDcomboBox";
            this.stateDcomboBox.Size = new System.Drawing.Size(121, 22);
            this.stateDcomboBox.TabIndex = 8;
            this.stateDcomboBox.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
            this.stateDcomboBox.SelectedIndexChanged += new System.EventHandler(this.stateComboBox_SelectedIndexChanged);
            // 
            // stateCcomboBox
            // 
            this.stateCcomboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.stateCcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stateCcomboBox.FormattingEnabled = true;
            this.stateCcomboBox.Location = new System.Drawing.Point(149, 100);
            this.stateCcomboBox.Name = "stateCcomboBox";
            this.stateCcomboBox.Size = new System.Drawing.Size(121, 22);
            this.stateCcomboBox.TabIndex = 7;
            this.stateCcomboBox.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
            this.stateCcomboBox.SelectedIndexChanged += new System.EventHandler(this.stateComboBox_SelectedIndexChanged);
            // 
            // stateBcomboBox
            // 
            this.stateBcomboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.stateBcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stateBcomboBox.FormattingEnabled = true;
            this.stateBcomboBox.Location = new System.Drawing.Point(149, 71);
            this.stateBcomboBox.Name = "stateBcomboBox";
            this.stateBcomboBox.Size = new System.Drawing.Size(121, 22);
            this.stateBcomboBox.TabIndex = 6;
            this.stateBcomboBox.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
            this.stateBcomboBox.SelectedIndexChanged += new System.EventHandler(this.stateComboBox_SelectedIndexChanged);
            // 
            // stateDradioButton
            // 
            this.stateDradioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.stateDradioButton.Location = new System.Drawing.Point(18, 130);
            this.stateDradioButton.Name = "stateDradioButton";
            this.stateDradioButton.Size = new System.Drawing.Size(104, 16);
            this.stateDradioButton.TabIndex = 4;
            this.stateDradioButton.TabStop = true;
            this.stateDradioButton.Text = "State D";
            this.stateDradioButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.stateDradioButton.UseVisualStyleBackColor = true;
            this.stateDradioButton.Click += new System.EventHandler(this.stateRadioButton_Click);
            // 
            // stateCradioButton
            // 
            this.stateCradioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.stateCradioButton.Location = new System.Drawing.Point(18, 102);
            this.stateCradioButton.Name = "stateCradioButton";
            this.stateCradioButton.Size = new System.Drawing.Size(104, 16);
            this.stateCradioButton.TabIndex = 3;
            this.stateCradioButton.TabStop = true;
            this.stateCradioButton.Text = "State C";
            this.stateCradioButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.stateCradioButton.UseVisualStyleBackColor = true;
            this.stateCradioButton.Click += new System.EventHandler(this.stateRadioButton_Click);
            // 
            // stateBradioButton
            // 
            this.stateBradioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.stateBradioButton.Location = new System.Drawing.Point(18, 73);
            this.stateBradioButton.Name = "stateBradioButton";
            this.stateBradioButton.Size = new System.Drawing.Size(104, 16);
            this.stateBradioButton.TabIndex = 2;
            this.stateBradioButton.TabStop = true;
            this.stateBradioButton.Text = "State B";
            this.stateBradioButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.stateBradioButton.UseVisualStyleBackColor = true;
            this.stateBradioButton.Click += new System.EventHandler(this.stateRadioButton_Click);
            // 
            // stateAradioButton
            // 
            this.stateAradioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.stateAradioButton.Location = new System.Drawing.Point(18, 44);
            this.stateAradioButton.Name = "stateAradioButton";
            this.stateAradioButton.Size = new System.Drawing.Size(104, 16);
            this.stateAradioButton.TabIndex = 1;
            this.stateAradioButton.TabStop = true;
            this.stateAradioButton.Text = "State A";
            this.stateAradioButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.stateAradioButton.UseVisualStyleBackColor = true;
            this.stateAradioButton.Click += new System.EventHandler(this.stateRadioButton_Click);
            // 
            // colorChanelAutoSwitchcheckBox
            // 
            this.colorChanelAutoSwitchcheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.colorChanelAutoSwitchcheckBox.Location = new System.Drawing.Point(18, 21);
            this.colorChanelAutoSwitchcheckBox.Name = "colorChanelAutoSwitchcheckBox";
            this.colorChanelAutoSwitchcheckBox.Size = new System.Drawing.Size(104, 16);
            this.colorChanelAutoSwitchcheckBox.TabIndex = 0;
            this.colorChanelAutoSwitchcheckBox.Text = "Auto Switch";
            this.colorChanelAutoSwitchcheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.colorChanelAutoSwitchcheckBox.UseVisualStyleBackColor = true;
            // 
            // backtoTab3
            // 
            this.backtoTab3.Location = new System.Drawing.Point(132, 308);
            this.backtoTab3.Name = "backtoTab3";
            this.backtoTab3.Size = new System.Drawing.Size(75, 23);
            this.backtoTab3.TabIndex = 4;
            this.backtoTab3.Text = "Back ";
            this.backtoTab3.UseVisualStyleBackColor = true;
            this.backtoTab3.Click += new System.EventHandler(this.backtoTab3_Click);
            // 
            // gotoTab5
            // 
            this.gotoTab5.Location = new System.Drawing.Point(219, 308);
            this.gotoTab5.Name = "gotoTab5";
            this.gotoTab5.Size = new System.Drawing.Size(75, 23);
            this.gotoTab5.TabIndex = 5;
            this.gotoTab5.Text = "Next";
            this.gotoTab5.UseVisualStyleBackColor = true;
            this.gotoTab5.Click += new System.EventHandler(this.gotoTab5_Click);
            // 
            // tabPageScanningMode
            // 
            this.tabPageScanningMode.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageScanningMode.Controls.Add(this.backtoTab4);
            this.tabPageScanningMode.Controls.Add(this.groupBox5);
            this.tabPageScanningMode.Controls.Add(this.gotoTab6);
            this.tabPageScanningMode.ForeColor = System.Drawing.Color.Black;
            this.tabPageScanningMode.Location = new System.Drawing.Point(4, 22);
            this.tabPageScanningMode.Name = "tabPageScanningMode";
            this.tabPageScanningMode.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageScanningMode.Size = new System.Drawing.Size(779, 550);
            this.tabPageScanningMode.TabIndex = 4;
            this.tabPageScanningMode.Text = "tabPage5";
            // 
            // backtoTab4
            // 
            this.backtoTab4.Location = new System.Drawing.Point(132, 308);
            this.backtoTab4.Name = "backtoTab4";
            this.backtoTab4.Size = new System.Drawing.Size(75, 23);
            this.backtoTab4.TabIndex = 4;
            this.backtoTab4.Text = "Back";
            this.backtoTab4.UseVisualStyleBackColor = true;
            this.backtoTab4.Click += new System.EventHandler(this.backtoTab4_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.RgbRowheghtnumericUpDown);
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Location = new System.Drawing.Point(7, 4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(293, 100);
            this.groupBox5.TabIndex = 3;
            this.groupBox5.TabStop = false;
            // 
            // RgbRowheghtnumericUpDown
            // 
            this.RgbRowheghtnumericUpDown.Location = new System.Drawing.Point(196, 38);
            this.RgbRowheghtnumericUpDown.KeyPress += new KeyPressEventHandler(NumericUpDown_KeyPress);
            this.RgbRowheghtnumericUpDown.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.RgbRowheghtnumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.RgbRowheghtnumericUpDown.Name = "RgbRowheghtnumericUpDown";
            this.RgbRowheghtnumericUpDown.Size = new System.Drawing.Size(94, 21);
            this.RgbRowheghtnumericUpDown.TabIndex = 6;
            this.RgbRowheghtnumericUpDown.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(46, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(241, 24);
            this.label2.TabIndex = 2;
            this.label2.Text = "Tips : a pixel high as unit.";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(6, 42);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(184, 17);
            this.label8.TabIndex = 0;
            this.label8.Text = "Module lit a few lines?";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gotoTab6
            // 
            this.gotoTab6.Location = new System.Drawing.Point(219, 308);
            this.gotoTab6.Name = "gotoTab6";
            this.gotoTab6.Size = new System.Drawing.Size(75, 23);
            this.gotoTab6.TabIndex = 5;
            this.gotoTab6.Text = "Next";
            this.gotoTab6.UseVisualStyleBackColor = true;
            this.gotoTab6.Click += new System.EventHandler(this.gotoTab6_Click);
            // 
            // tabPageTracingPoint
            // 
            this.tabPageTracingPoint.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTracingPoint.Controls.Add(this.backtoTab5);
            this.tabPageTracingPoint.Controls.Add(this.groupBox6);
            this.tabPageTracingPoint.Controls.Add(this.gotoTab7);
            this.tabPageTracingPoint.Location = new System.Drawing.Point(4, 22);
            this.tabPageTracingPoint.Name = "tabPageTracingPoint";
            this.tabPageTracingPoint.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTracingPoint.Size = new System.Drawing.Size(779, 550);
            this.tabPageTracingPoint.TabIndex = 5;
            this.tabPageTracingPoint.Text = "tabPage1";
            // 
            // backtoTab5
            // 
            this.backtoTab5.Location = new System.Drawing.Point(132, 308);
            this.backtoTab5.Name = "backtoTab5";
            this.backtoTab5.Size = new System.Drawing.Size(75, 23);
            this.backtoTab5.TabIndex = 7;
            this.backtoTab5.Text = "Back";
            this.backtoTab5.UseVisualStyleBackColor = true;
            this.backtoTab5.Click += new System.EventHandler(this.backtoTab5_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label4);
            this.groupBox6.Controls.Add(this.scanModecomboBox);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Location = new System.Drawing.Point(7, 4);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(293, 100);
            this.groupBox6.TabIndex = 6;
            this.groupBox6.TabStop = false;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(46, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(241, 24);
            this.label4.TabIndex = 3;
            this.label4.Text = "Tips : a pixel high as unit.";
            // 
            // scanModecomboBox
            // 
            this.scanModecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scanModecomboBox.FormattingEnabled = true;
            this.scanModecomboBox.Location = new System.Drawing.Point(193, 39);
            this.scanModecomboBox.Name = "scanModecomboBox";
            this.scanModecomboBox.Size = new System.Drawing.Size(94, 20);
            this.scanModecomboBox.TabIndex = 1;
            this.scanModecomboBox.SelectedIndexChanged += new System.EventHandler(this.scanModecomboBox_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(6, 42);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(184, 17);
            this.label9.TabIndex = 0;
            this.label9.Text = "Module lit a few lines?";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gotoTab7
            // 
            this.gotoTab7.Location = new System.Drawing.Point(219, 308);
            this.gotoTab7.Name = "gotoTab7";
            this.gotoTab7.Size = new System.Drawing.Size(75, 23);
            this.gotoTab7.TabIndex = 8;
            this.gotoTab7.Text = "Next";
            this.gotoTab7.UseVisualStyleBackColor = true;
            this.gotoTab7.Click += new System.EventHandler(this.gotoTab7_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.dataGridView1);
            this.tabPage1.Controls.Add(this.reaetButton);
            this.tabPage1.Controls.Add(this.undoButton);
            this.tabPage1.Controls.Add(this.backttoTab6);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(779, 550);
            this.tabPage1.TabIndex = 6;
            this.tabPage1.Text = "tabPage1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(7, 35);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 50;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(764, 474);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyUp);
            this.dataGridView1.Click += new System.EventHandler(this.dataGridView1_Click);
            this.dataGridView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyUp);
            // 
            // reaetButton
            // 
            this.reaetButton.Location = new System.Drawing.Point(682, 6);
            this.reaetButton.Name = "reaetButton";
            this.reaetButton.Size = new System.Drawing.Size(75, 23);
            this.reaetButton.TabIndex = 4;
            this.reaetButton.Text = "Reset";
            this.reaetButton.UseVisualStyleBackColor = true;
            this.reaetButton.Click += new System.EventHandler(this.reaetButton_Click);
            // 
            // undoButton
            // 
            this.undoButton.Location = new System.Drawing.Point(592, 6);
            this.undoButton.Name = "undoButton";
            this.undoButton.Size = new System.Drawing.Size(75, 23);
            this.undoButton.TabIndex = 3;
            this.undoButton.Text = "Undo";
            this.undoButton.UseVisualStyleBackColor = true;
            this.undoButton.Click += new System.EventHandler(this.undoButton_Click);
            // 
            // backttoTab6
            // 
            this.backttoTab6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.backttoTab6.Location = new System.Drawing.Point(682, 515);
            this.backttoTab6.Name = "backttoTab6";
            this.backttoTab6.Size = new System.Drawing.Size(75, 23);
            this.backttoTab6.TabIndex = 1;
            this.backttoTab6.Text = "Back";
            this.backttoTab6.UseVisualStyleBackColor = true;
            this.backttoTab6.Click += new System.EventHandler(this.backttoTab6_Click);
            // 
            // autotimer
            // 
            this.autotimer.Interval = 2500;
            this.autotimer.Tick += new System.EventHandler(this.autotimer_Tick);
            // 
            // SmartSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 572);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "SmartSettingsForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form1";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SmartSettingsForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Window_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPageBasicSetting.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.widthnumericUpDown)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tabPageOEPolarity.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPageColorChanel.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tabPageRGBRowHight.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.tabPageScanningMode.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RgbRowheghtnumericUpDown)).EndInit();
            this.tabPageTracingPoint.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region 窗口显示文字多国语言转换
        private void WindowTranslated()
        {
            //第一个页面
            groupBox1.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Screen Type");
            // Each key must match the designer text exactly, because it is also the lookup key for
            // the translation.
            SingleOrDouColorradioButton.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Single  or Double Color");
            FillColorradioButton.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Full-Color");
            groupBox2.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Module Information");
            label1.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Unit Plate Width");
            labelpix.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Pixel");
            // The width box stops at 32, so wider modules are entered as 32.
            label3.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "If a single module width greater than 32, please choose 32!");
            gotoTab2.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Next");
            ////第二个页面
            groupBox3.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Display Status");
            dataAutoSwitchcheckBox.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Auto Switch");
            label7.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Display Status");
            backtoTab1.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Back");
            gotoTab3.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Next");

            ////第三个页面
            groupBox7.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Display Status");
            OEAutoSwitchcheckBox.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Auto Switch");
            label10.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Display Status");
            backtoTab2.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Back");
            gotoTab4.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Next");

            ////第四个页面
            colorChanelAutoSwitchcheckBox.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Auto Switch");
            stateAradioButton.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "State A");
            stateBradioButton.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "State B");
            stateCradioButton.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "State C");
            stateDradioButton.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "State D");
            backtoTab3.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Back");
            gotoTab5.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Next");

            ////第五个页面
            label8.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Module lit a few lines?");
            label2.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Tips : a pixel high as unit.");
            backtoTab4.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Back");
            gotoTab6.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Next");

            ////第六个页面
            label9.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Module lit a few lines?");
            label4.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Tips : a pixel high as unit.");
            backtoTab5.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Back");
            gotoTab7.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Next");

            ////第七个页面
            undoButton.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Undo");
            reaetButton.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Reset");
            backttoTab6.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Back");
        }
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageBasicSetting;
        private System.Windows.Forms.TabPage tabPageOEPolarity;
        private System.Windows.Forms.TabPage tabPageColorChanel;
        private System.Windows.Forms.TabPage tabPageRGBRowHight;
        private System.Windows.Forms.TabPage tabPageScanningMode;
        private System.Windows.Forms.TabPage tabPageTracingPoint;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton FillColorradioButton;
        private System.Windows.Forms.RadioButton SingleOrDouColorradioButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button gotoTab2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton dataBradioButton;
        private System.Windows.Forms.RadioButton dataAradioButton;
        private System.Windows.Forms.CheckBox dataAutoSwitchcheckBox;
        private System.Windows.Forms.Button gotoTab3;
        private System.Windows.Forms.Button backtoTab1;
        private System.Windows.Forms.ComboBox dataDiaplayStatecomboBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox stateDcomboBox;
        private System.Windows.Forms.ComboBox stateCcomboBox;
        private System.Windows.Forms.ComboBox stateBcomboBox;
        private System.Windows.Forms.RadioButton stateDradioButton;
        private System.Windows.Forms.RadioButton stateCradioButton;
        private System.Windows.Forms.RadioButton stateBradioButton;
        private System.Windows.Forms.RadioButton stateAradioButton;
        private System.Windows.Forms.CheckBox colorChanelAutoSwitchcheckBox;
        private System.Windows.Forms.Button backtoTab3;
        private System.Windows.Forms.Button gotoTab5;
        private System.Windows.Forms.Button backtoTab4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button gotoTab6;
        private System.Windows.Forms.Button backtoTab5;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button gotoTab7;
        private System.Windows.Forms.Button backtoTab2;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.ComboBox OeDisplayStatuscomboBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton OeBradioButton;
        private System.Windows.Forms.RadioButton OeAradioButton;
        private System.Windows.Forms.CheckBox OEAutoSwitchcheckBox;
        private System.Windows.Forms.Button gotoTab4;
        private System.Windows.Forms.ComboBox stateAcomboBox;
        private System.Windows.Forms.Timer AutoSwitchtimer;
        private System.Windows.Forms.Timer autotimer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button reaetButton;
        private System.Windows.Forms.Button undoButton;
        private System.Windows.Forms.Button backttoTab6;
        private System.Windows.Forms.NumericUpDown widthnumericUpDown;
        private System.Windows.Forms.NumericUpDown RgbRowheghtnumericUpDown;
        private System.Windows.Forms.ComboBox scanModecomboBox;
        private System.Windows.Forms.Label labelpix;
        #endregion

        #region private var
        /// <summary>
        /// The test-pattern window made in the constructor. It is stopped and set to null when the
        /// form closes.
        /// </summary>
        private Zenrotro.ScreenTestWindow DrawLienWindow;
        /// <summary>
        /// The dialog position recorded on Load, used to put it back after the tracing page.
        /// </summary>
        public int thisLeft, thisTop;
        #endregion
    }
}
