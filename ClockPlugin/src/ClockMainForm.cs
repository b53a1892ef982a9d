/*
 * Edits the attributes of one clock Area node through a three-page settings form, and renders
 * clock bitmaps from a node's attributes. Init copies the node's attributes into the controls
 * while is_init_ is set, so the change handlers stay silent. After that, each handler writes its
 * attributes straight back into node_: list positions as integers, check boxes as "true" or
 * "false" strings, and colours as ARGB integers. WindowTranslated refills every translated label
 * and list while keeping the selected positions, once from the constructor and again on each
 * language change. drawClocktimer_Tick picks one of three drawer objects by the node's ClockType,
 * and InitDrawImage prepares all three.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Zenrotro.Plugin;
using Zenrotro.Data;
using Zenrotro.Translation;

namespace ClockPlugin
{
    /// <summary>
    /// Settings form for one clock element. Init reads a node's attributes into the controls, and
    /// each user change is written straight back to that node. It also renders the clock bitmap
    /// through three drawers chosen by the "ClockType" attribute (0 analog, 1 digital, 2 picture).
    /// </summary>
    public class ClockMainForm :Form, INodeClient
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// True while the code itself is filling controls (Init, WindowTranslated and the Space
        /// Leave handlers). Every change handler returns early while it is set, so programmatic
        /// updates are never written back to the node. It must be set back to false afterwards, or
        /// the form stops saving changes.
        /// </summary>
        private bool is_init_ = false;
        /// <summary>
        /// Set once in the constructor to LanguageManager.Instance. translator_ holds the same
        /// object seen as an ITranslator and is used only to subscribe to Translated, while
        /// WindowTranslated reads LanguageManager.Instance directly.
        /// </summary>
        private LanguageManager languages_;
        private ITranslator translator_;

        #region 控件定义
        private System.Windows.Forms.ComboBox timeZoneComBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its headers are clipped away in the constructor, so the page shown always follows
        /// clockTypeCombox. Page index 0, 1 and 2 equal the ClockType values 0, 1 and 2.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox digitalClockMultiSinglecheckBox;
        private System.Windows.Forms.CheckBox digiSwapcheckBox;
        private System.Windows.Forms.Button digiClockLunarColorButton;
        private System.Windows.Forms.ComboBox digiClockLunarTypecomboBox;
        private System.Windows.Forms.ComboBox digiClockLunarFontSizecomboBox;
        private System.Windows.Forms.ComboBox digiClockLunarFontcomboBox;
        private System.Windows.Forms.Button digiClockWeekColorButton;
        private System.Windows.Forms.ComboBox digiClockWeekTypeCombox;
        private System.Windows.Forms.ComboBox digiClockWeekFontSizeCombox;
        private System.Windows.Forms.ComboBox digiClockWeekFontCombox;
        private System.Windows.Forms.Button digiClockTimeColorButton;
        private System.Windows.Forms.ComboBox digiClockTimTypecomboBox;
        private System.Windows.Forms.ComboBox digiClockTimeFontSizecomboBox;
        private System.Windows.Forms.ComboBox digiClockTimeFontcomboBox;
        private System.Windows.Forms.CheckBox digiClockLunarcheckBox;
        private System.Windows.Forms.CheckBox digiClockWeekcheckBox;
        private System.Windows.Forms.CheckBox digiClockTimecheckBox;
        private System.Windows.Forms.Button DigitalTopTextColorButton;
        private System.Windows.Forms.ComboBox DigitalClockTopTextFontSizeCombox;
        private System.Windows.Forms.ComboBox DigtalClockTopTextFontCombox;
        private System.Windows.Forms.TextBox DigitalClockTopTextBox;
        private System.Windows.Forms.Button digClockdateColorButton;
        private System.Windows.Forms.ComboBox digiClockDatetypeCombox;
        private System.Windows.Forms.ComboBox digiClockdateFontSizeComBox;
        private System.Windows.Forms.ComboBox DigiClockDateFontcomBox;
        private System.Windows.Forms.CheckBox digiClockDatecheckBox;
        private System.Windows.Forms.CheckBox digitalClocktopTextCheckBox;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Neither Space control sets Minimum or Maximum in InitializeComponent, so both keep the
        /// NumericUpDown defaults of 0 and 100. Init and the Leave handlers compare against that
        /// Maximum.
        /// </summary>
        private System.Windows.Forms.NumericUpDown digitalSpace;
        private System.Windows.Forms.TabPage tabPage3;
        /// <summary>
        /// The twelve picture buttons all raise SetPictureType. The Name string of the clicked
        /// button, such as "picbutton1", is what gets stored in the node.
        /// </summary>
        private System.Windows.Forms.Button picbutton1;
        private System.Windows.Forms.Button picbutton2;
        private System.Windows.Forms.Button picbutton8;
        private System.Windows.Forms.Button picbutton7;
        private System.Windows.Forms.Button picbutton6;
        private System.Windows.Forms.Button picbutton5;
        private System.Windows.Forms.Button picbutton4;
        private System.Windows.Forms.Button picbutton3;
        private System.Windows.Forms.Button picbutton12;
        private System.Windows.Forms.Button picbutton11;
        private System.Windows.Forms.Button picbutton10;
        private System.Windows.Forms.Button picbutton9;
        private System.Windows.Forms.Timer drawClocktimer;
        /// <summary>
        /// Shared by every colour button through SetColorDialog. Its Color is reset from the node
        /// before each ShowDialog, so a colour picked for one button never carries over to the
        /// next.
        /// </summary>
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox AnalogWeektypeComBox;
        private System.Windows.Forms.ComboBox AnalogDatetypeComBox;
        private System.Windows.Forms.ComboBox AnalogLunartypeComBox;
        /// <summary>
        /// Same defaults as digitalSpace; its value is stored as the "AnalogSpace" integer
        /// attribute.
        /// </summary>
        private System.Windows.Forms.NumericUpDown AnalogSpace;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox AnalogSwapcheckBox;
        private System.Windows.Forms.Button AnalogWeekColorButton;
        private System.Windows.Forms.ComboBox AnalogClockWeekFont;
        private System.Windows.Forms.ComboBox AnalogClockWeekFontSize;
        private System.Windows.Forms.CheckBox AnalogWeekcheckBox;
        private System.Windows.Forms.Button AnalogDateColorButton;
        private System.Windows.Forms.ComboBox AnalogClockDateFont;
        private System.Windows.Forms.ComboBox AnalogClockDateFontSize;
        private System.Windows.Forms.CheckBox AnalogDatecheckBox;
        private System.Windows.Forms.Button AnalogLuanrColorButton;
        private System.Windows.Forms.ComboBox AnalogClockLunarFont;
        private System.Windows.Forms.ComboBox AnalogClockLunarFontSize;
        private System.Windows.Forms.CheckBox AnalogLunarcheckBox;
        private System.Windows.Forms.Button AnalogClockTopTextColorButton;
        private System.Windows.Forms.ComboBox AnalogClockTopTextFont;
        private System.Windows.Forms.ComboBox AnalogClockTopTextFontSize;
        /// <summary>
        /// The designer limits this box to 256 characters and starts it with two spaces. Init
        /// overwrites that text with the "AnalogToptext" attribute before the user sees the form
        /// bound to a node.
        /// </summary>
        private System.Windows.Forms.TextBox AnalogClocktextBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ComboBox numberHourScaleFontSize;
        private System.Windows.Forms.ComboBox numberHourScaleFont;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button SecondHandColorButon;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button MinuteHandColorButton;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button MinuteScaleColorButton;
        private System.Windows.Forms.ComboBox MinuteScaleComBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button HouScaleColorButton;
        private System.Windows.Forms.ComboBox HourScaleComBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button hadColorbutton;
        /// <summary>
        /// Its SelectedIndex is saved as "ClockType". That same number chooses the tab page here
        /// and the drawer in drawClocktimer_Tick, so the three items must stay in this order.
        /// </summary>
        private System.Windows.Forms.ComboBox clockTypeCombox;
        /// <summary>
        /// Both radio buttons sit in groupBox4, so checking one unchecks the other. 24h starts
        /// checked in the designer.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton12h;
        private System.Windows.Forms.RadioButton radioButton24h;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit Dispose, where disposing is true. The
            // finalizer path skips it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base Form disposes the child controls, including the colour dialog's host form
            // and the tab pages.
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.timeZoneComBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.AnalogWeektypeComBox = new System.Windows.Forms.ComboBox();
            this.AnalogDatetypeComBox = new System.Windows.Forms.ComboBox();
            this.AnalogLunartypeComBox = new System.Windows.Forms.ComboBox();
            this.AnalogSpace = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.AnalogSwapcheckBox = new System.Windows.Forms.CheckBox();
            this.AnalogWeekColorButton = new System.Windows.Forms.Button();
            this.AnalogClockWeekFont = new System.Windows.Forms.ComboBox();
            this.AnalogClockWeekFontSize = new System.Windows.Forms.ComboBox();
            this.AnalogWeekcheckBox = new System.Windows.Forms.CheckBox();
            this.AnalogDateColorButton = new System.Windows.Forms.Button();
            this.AnalogClockDateFont = new System.Windows.Forms.ComboBox();
            this.AnalogClockDateFontSize = new System.Windows.Forms.ComboBox();
            this.AnalogDatecheckBox = new System.Windows.Forms.CheckBox();
            this.AnalogLuanrColorButton = new System.Windows.Forms.Button();
            this.AnalogClockLunarFont = new System.Windows.Forms.ComboBox();
            this.AnalogClockLunarFontSize = new System.Windows.Forms.ComboBox();
            this.AnalogLunarcheckBox = new System.Windows.Forms.CheckBox();
            this.AnalogClockTopTextColorButton = new System.Windows.Forms.Button();
            this.AnalogClockTopTextFont = new System.Windows.Forms.ComboBox();
            this.AnalogClockTopTextFontSize = new System.Windows.Forms.ComboBox();
            this.AnalogClocktextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.hadColorbutton = new System.Windows.Forms.Button();
            this.numberHourScaleFontSize = new System.Windows.Forms.ComboBox();
            this.numberHourScaleFont = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.SecondHandColorButon = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.MinuteHandColorButton = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.MinuteScaleColorButton = new System.Windows.Forms.Button();
            this.MinuteScaleComBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.HouScaleColorButton = new System.Windows.Forms.Button();
            this.HourScaleComBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButton12h = new System.Windows.Forms.RadioButton();
            this.radioButton24h = new System.Windows.Forms.RadioButton();
            this.digitalSpace = new System.Windows.Forms.NumericUpDown();
            this.digClockdateColorButton = new System.Windows.Forms.Button();
            this.digiClockTimeColorButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.digiClockWeekColorButton = new System.Windows.Forms.Button();
            this.digitalClocktopTextCheckBox = new System.Windows.Forms.CheckBox();
            this.digiClockLunarColorButton = new System.Windows.Forms.Button();
            this.digitalClockMultiSinglecheckBox = new System.Windows.Forms.CheckBox();
            this.digiSwapcheckBox = new System.Windows.Forms.CheckBox();
            this.digiClockLunarTypecomboBox = new System.Windows.Forms.ComboBox();
            this.digiClockLunarFontSizecomboBox = new System.Windows.Forms.ComboBox();
            this.digiClockLunarFontcomboBox = new System.Windows.Forms.ComboBox();
            this.digiClockWeekTypeCombox = new System.Windows.Forms.ComboBox();
            this.digiClockWeekFontSizeCombox = new System.Windows.Forms.ComboBox();
            this.digiClockWeekFontCombox = new System.Windows.Forms.ComboBox();
            this.digiClockTimTypecomboBox = new System.Windows.Forms.ComboBox();
            this.digiClockTimeFontSizecomboBox = new System.Windows.Forms.ComboBox();
            this.digiClockTimeFontcomboBox = new System.Windows.Forms.ComboBox();
            this.digiClockLunarcheckBox = new System.Windows.Forms.CheckBox();
            this.digiClockWeekcheckBox = new System.Windows.Forms.CheckBox();
            this.digiClockTimecheckBox = new System.Windows.Forms.CheckBox();
            this.DigitalTopTextColorButton = new System.Windows.Forms.Button();
            this.DigitalClockTopTextFontSizeCombox = new System.Windows.Forms.ComboBox();
            this.DigtalClockTopTextFontCombox = new System.Windows.Forms.ComboBox();
            this.DigitalClockTopTextBox = new System.Windows.Forms.TextBox();
            this.digiClockDatetypeCombox = new System.Windows.Forms.ComboBox();
            this.digiClockdateFontSizeComBox = new System.Windows.Forms.ComboBox();
            this.DigiClockDateFontcomBox = new System.Windows.Forms.ComboBox();
            this.digiClockDatecheckBox = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.picbutton12 = new System.Windows.Forms.Button();
            this.picbutton11 = new System.Windows.Forms.Button();
            this.picbutton10 = new System.Windows.Forms.Button();
            this.picbutton9 = new System.Windows.Forms.Button();
            this.picbutton8 = new System.Windows.Forms.Button();
            this.picbutton7 = new System.Windows.Forms.Button();
            this.picbutton6 = new System.Windows.Forms.Button();
            this.picbutton5 = new System.Windows.Forms.Button();
            this.picbutton4 = new System.Windows.Forms.Button();
            this.picbutton3 = new System.Windows.Forms.Button();
            this.picbutton2 = new System.Windows.Forms.Button();
            this.picbutton1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.clockTypeCombox = new System.Windows.Forms.ComboBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogSpace)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.digitalSpace)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // timeZoneComBox
            // 
            this.timeZoneComBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timeZoneComBox.FormattingEnabled = true;
            this.timeZoneComBox.Location = new System.Drawing.Point(120, 37);
            this.timeZoneComBox.Name = "timeZoneComBox";
            this.timeZoneComBox.Size = new System.Drawing.Size(265, 20);
            this.timeZoneComBox.TabIndex = 3;
            this.timeZoneComBox.SelectedIndexChanged += new System.EventHandler(this.timeZoneComBox_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(33, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "Time zone";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(-6, 37);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(0, 0);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(605, 392);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(597, 366);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.AnalogWeektypeComBox);
            this.groupBox3.Controls.Add(this.AnalogDatetypeComBox);
            this.groupBox3.Controls.Add(this.AnalogLunartypeComBox);
            this.groupBox3.Controls.Add(this.AnalogSpace);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.AnalogSwapcheckBox);
            this.groupBox3.Controls.Add(this.AnalogWeekColorButton);
            this.groupBox3.Controls.Add(this.AnalogClockWeekFont);
            this.groupBox3.Controls.Add(this.AnalogClockWeekFontSize);
            this.groupBox3.Controls.Add(this.AnalogWeekcheckBox);
            this.groupBox3.Controls.Add(this.AnalogDateColorButton);
            this.groupBox3.Controls.Add(this.AnalogClockDateFont);
            this.groupBox3.Controls.Add(this.AnalogClockDateFontSize);
            this.groupBox3.Controls.Add(this.AnalogDatecheckBox);
            this.groupBox3.Controls.Add(this.AnalogLuanrColorButton);
            this.groupBox3.Controls.Add(this.AnalogClockLunarFont);
            this.groupBox3.Controls.Add(this.AnalogClockLunarFontSize);
            this.groupBox3.Controls.Add(this.AnalogLunarcheckBox);
            this.groupBox3.Controls.Add(this.AnalogClockTopTextColorButton);
            this.groupBox3.Controls.Add(this.AnalogClockTopTextFont);
            this.groupBox3.Controls.Add(this.AnalogClockTopTextFontSize);
            this.groupBox3.Controls.Add(this.AnalogClocktextBox);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Location = new System.Drawing.Point(3, 110);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(497, 205);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Text Setting";
            // 
            // AnalogWeektypeComBox
            // 
            this.AnalogWeektypeComBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnalogWeektypeComBox.FormattingEnabled = true;
            this.AnalogWeektypeComBox.Location = new System.Drawing.Point(295, 127);
            this.AnalogWeektypeComBox.Name = "AnalogWeektypeComBox";
            this.AnalogWeektypeComBox.Size = new System.Drawing.Size(139, 20);
            this.AnalogWeektypeComBox.TabIndex = 18;
            this.AnalogWeektypeComBox.SelectedIndexChanged += new System.EventHandler(this.AnalogWeektypeComBox_SelectedIndexChanged);
            // 
            // AnalogDatetypeComBox
            // 
            this.AnalogDatetypeComBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnalogDatetypeComBox.FormattingEnabled = true;
            this.AnalogDatetypeComBox.Location = new System.Drawing.Point(295, 101);
            this.AnalogDatetypeComBox.Name = "AnalogDatetypeComBox";
            this.AnalogDatetypeComBox.Size = new System.Drawing.Size(139, 20);
            this.AnalogDatetypeComBox.TabIndex = 13;
            this.AnalogDatetypeComBox.SelectedIndexChanged += new System.EventHandler(this.AnalogDatetypeComBox_SelectedIndexChanged);
            // 
            // AnalogLunartypeComBox
            // 
            this.AnalogLunartypeComBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnalogLunartypeComBox.FormattingEnabled = true;
            this.AnalogLunartypeComBox.Location = new System.Drawing.Point(295, 75);
            this.AnalogLunartypeComBox.Name = "AnalogLunartypeComBox";
            this.AnalogLunartypeComBox.Size = new System.Drawing.Size(139, 20);
            this.AnalogLunartypeComBox.TabIndex = 8;
            this.AnalogLunartypeComBox.SelectedIndexChanged += new System.EventHandler(this.AnalogLunartypeComBox_SelectedIndexChanged);
            // 
            // AnalogSpace
            // 
            this.AnalogSpace.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.AnalogSpace.Location = new System.Drawing.Point(119, 153);
            this.AnalogSpace.Name = "AnalogSpace";
            this.AnalogSpace.Size = new System.Drawing.Size(121, 21);
            this.AnalogSpace.TabIndex = 21;
            this.AnalogSpace.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.AnalogSpace.ValueChanged += new System.EventHandler(this.AnalogSpace_ValueChanged);
            this.AnalogSpace.Leave += new System.EventHandler(this.AnalogSpace_Leave);
            this.AnalogSpace.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(33, 157);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 12);
            this.label11.TabIndex = 20;
            this.label11.Text = "Space";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AnalogSwapcheckBox
            // 
            this.AnalogSwapcheckBox.Location = new System.Drawing.Point(247, 158);
            this.AnalogSwapcheckBox.Name = "AnalogSwapcheckBox";
            this.AnalogSwapcheckBox.Size = new System.Drawing.Size(192, 16);
            this.AnalogSwapcheckBox.TabIndex = 22;
            this.AnalogSwapcheckBox.Text = "Swap Date  And Week Losation";
            this.AnalogSwapcheckBox.UseVisualStyleBackColor = true;
            this.AnalogSwapcheckBox.Click += new System.EventHandler(this.AnalogSwapcheckBox_Click);
            // 
            // AnalogWeekColorButton
            // 
            this.AnalogWeekColorButton.BackColor = System.Drawing.Color.Red;
            this.AnalogWeekColorButton.Location = new System.Drawing.Point(440, 126);
            this.AnalogWeekColorButton.Name = "AnalogWeekColorButton";
            this.AnalogWeekColorButton.Size = new System.Drawing.Size(42, 23);
            this.AnalogWeekColorButton.TabIndex = 19;
            this.AnalogWeekColorButton.UseVisualStyleBackColor = false;
            this.AnalogWeekColorButton.Click += new System.EventHandler(this.SetAnalogClockColor);
            // 
            // AnalogClockWeekFont
            // 
            this.AnalogClockWeekFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnalogClockWeekFont.FormattingEnabled = true;
            this.AnalogClockWeekFont.Location = new System.Drawing.Point(118, 127);
            this.AnalogClockWeekFont.Name = "AnalogClockWeekFont";
            this.AnalogClockWeekFont.Size = new System.Drawing.Size(122, 20);
            this.AnalogClockWeekFont.TabIndex = 16;
            this.AnalogClockWeekFont.SelectedIndexChanged += new System.EventHandler(this.SetAnalogClockFont);
            // 
            // AnalogClockWeekFontSize
            // 
            this.AnalogClockWeekFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnalogClockWeekFontSize.FormattingEnabled = true;
            this.AnalogClockWeekFontSize.Location = new System.Drawing.Point(247, 127);
            this.AnalogClockWeekFontSize.Name = "AnalogClockWeekFontSize";
            this.AnalogClockWeekFontSize.Size = new System.Drawing.Size(42, 20);
            this.AnalogClockWeekFontSize.TabIndex = 17;
            this.AnalogClockWeekFontSize.SelectedIndexChanged += new System.EventHandler(this.SetAnalogClockFontSize);
            // 
            // AnalogWeekcheckBox
            // 
            this.AnalogWeekcheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AnalogWeekcheckBox.Location = new System.Drawing.Point(33, 129);
            this.AnalogWeekcheckBox.Name = "AnalogWeekcheckBox";
            this.AnalogWeekcheckBox.Size = new System.Drawing.Size(80, 16);
            this.AnalogWeekcheckBox.TabIndex = 15;
            this.AnalogWeekcheckBox.Text = "Week";
            this.AnalogWeekcheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AnalogWeekcheckBox.UseVisualStyleBackColor = true;
            this.AnalogWeekcheckBox.Click += new System.EventHandler(this.SetAnalogDrawInfo);
            // 
            // AnalogDateColorButton
            // 
            this.AnalogDateColorButton.BackColor = System.Drawing.Color.Red;
            this.AnalogDateColorButton.Location = new System.Drawing.Point(440, 100);
            this.AnalogDateColorButton.Name = "AnalogDateColorButton";
            this.AnalogDateColorButton.Size = new System.Drawing.Size(42, 23);
            this.AnalogDateColorButton.TabIndex = 14;
            this.AnalogDateColorButton.UseVisualStyleBackColor = false;
            this.AnalogDateColorButton.Click += new System.EventHandler(this.SetAnalogClockColor);
            // 
            // AnalogClockDateFont
            // 
            this.AnalogClockDateFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnalogClockDateFont.FormattingEnabled = true;
            this.AnalogClockDateFont.Location = new System.Drawing.Point(119, 101);
            this.AnalogClockDateFont.Name = "AnalogClockDateFont";
            this.AnalogClockDateFont.Size = new System.Drawing.Size(121, 20);
            this.AnalogClockDateFont.TabIndex = 11;
            this.AnalogClockDateFont.SelectedIndexChanged += new System.EventHandler(this.SetAnalogClockFont);
            // 
            // AnalogClockDateFontSize
            // 
            this.AnalogClockDateFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnalogClockDateFontSize.FormattingEnabled = true;
            this.AnalogClockDateFontSize.Location = new System.Drawing.Point(247, 101);
            this.AnalogClockDateFontSize.Name = "AnalogClockDateFontSize";
            this.AnalogClockDateFontSize.Size = new System.Drawing.Size(42, 20);
            this.AnalogClockDateFontSize.TabIndex = 12;
            this.AnalogClockDateFontSize.SelectedIndexChanged += new System.EventHandler(this.SetAnalogClockFontSize);
            // 
            // AnalogDatecheckBox
            // 
            this.AnalogDatecheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AnalogDatecheckBox.Location = new System.Drawing.Point(33, 103);
            this.AnalogDatecheckBox.Name = "AnalogDatecheckBox";
            this.AnalogDatecheckBox.Size = new System.Drawing.Size(80, 16);
            this.AnalogDatecheckBox.TabIndex = 10;
            this.AnalogDatecheckBox.Text = "Date";
            this.AnalogDatecheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AnalogDatecheckBox.UseVisualStyleBackColor = true;
            this.AnalogDatecheckBox.Click += new System.EventHandler(this.SetAnalogDrawInfo);
            // 
            // AnalogLuanrColorButton
            // 
            this.AnalogLuanrColorButton.BackColor = System.Drawing.Color.Red;
            this.AnalogLuanrColorButton.Location = new System.Drawing.Point(440, 74);
            this.AnalogLuanrColorButton.Name = "AnalogLuanrColorButton";
            this.AnalogLuanrColorButton.Size = new System.Drawing.Size(42, 23);
            this.AnalogLuanrColorButton.TabIndex = 9;
            this.AnalogLuanrColorButton.UseVisualStyleBackColor = false;
            this.AnalogLuanrColorButton.Click += new System.EventHandler(this.SetAnalogClockColor);
            // 
            // AnalogClockLunarFont
            // 
            this.AnalogClockLunarFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnalogClockLunarFont.FormattingEnabled = true;
            this.AnalogClockLunarFont.Location = new System.Drawing.Point(119, 75);
            this.AnalogClockLunarFont.Name = "AnalogClockLunarFont";
            this.AnalogClockLunarFont.Size = new System.Drawing.Size(121, 20);
            this.AnalogClockLunarFont.TabIndex = 6;
            this.AnalogClockLunarFont.SelectedIndexChanged += new System.EventHandler(this.SetAnalogClockFont);
            // 
            // AnalogClockLunarFontSize
            // 
            this.AnalogClockLunarFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnalogClockLunarFontSize.FormattingEnabled = true;
            this.AnalogClockLunarFontSize.Location = new System.Drawing.Point(247, 75);
            this.AnalogClockLunarFontSize.Name = "AnalogClockLunarFontSize";
            this.AnalogClockLunarFontSize.Size = new System.Drawing.Size(42, 20);
            this.AnalogClockLunarFontSize.TabIndex = 7;
            this.AnalogClockLunarFontSize.SelectedIndexChanged += new System.EventHandler(this.SetAnalogClockFontSize);
            // 
            // AnalogLunarcheckBox
            // 
            this.AnalogLunarcheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AnalogLunarcheckBox.Location = new System.Drawing.Point(33, 77);
            this.AnalogLunarcheckBox.Name = "AnalogLunarcheckBox";
            this.AnalogLunarcheckBox.Size = new System.Drawing.Size(80, 16);
            this.AnalogLunarcheckBox.TabIndex = 5;
            this.AnalogLunarcheckBox.Text = "Lunar";
            this.AnalogLunarcheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AnalogLunarcheckBox.UseVisualStyleBackColor = true;
            this.AnalogLunarcheckBox.Click += new System.EventHandler(this.SetAnalogDrawInfo);
            // 
            // AnalogClockTopTextColorButton
            // 
            this.AnalogClockTopTextColorButton.BackColor = System.Drawing.Color.Red;
            this.AnalogClockTopTextColorButton.Location = new System.Drawing.Point(298, 48);
            this.AnalogClockTopTextColorButton.Name = "AnalogClockTopTextColorButton";
            this.AnalogClockTopTextColorButton.Size = new System.Drawing.Size(42, 23);
            this.AnalogClockTopTextColorButton.TabIndex = 4;
            this.AnalogClockTopTextColorButton.UseVisualStyleBackColor = false;
            this.AnalogClockTopTextColorButton.Click += new System.EventHandler(this.SetAnalogClockColor);
            // 
            // AnalogClockTopTextFont
            // 
            this.AnalogClockTopTextFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnalogClockTopTextFont.FormattingEnabled = true;
            this.AnalogClockTopTextFont.Location = new System.Drawing.Point(119, 49);
            this.AnalogClockTopTextFont.Name = "AnalogClockTopTextFont";
            this.AnalogClockTopTextFont.Size = new System.Drawing.Size(121, 20);
            this.AnalogClockTopTextFont.TabIndex = 2;
            this.AnalogClockTopTextFont.SelectedIndexChanged += new System.EventHandler(this.SetAnalogClockFont);
            // 
            // AnalogClockTopTextFontSize
            // 
            this.AnalogClockTopTextFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AnalogClockTopTextFontSize.FormattingEnabled = true;
            this.AnalogClockTopTextFontSize.Location = new System.Drawing.Point(247, 49);
            this.AnalogClockTopTextFontSize.Name = "AnalogClockTopTextFontSize";
            this.AnalogClockTopTextFontSize.Size = new System.Drawing.Size(42, 20);
            this.AnalogClockTopTextFontSize.TabIndex = 3;
            this.AnalogClockTopTextFontSize.SelectedIndexChanged += new System.EventHandler(this.SetAnalogClockFontSize);
            // 
            // AnalogClocktextBox
            // 
            this.AnalogClocktextBox.Location = new System.Drawing.Point(119, 22);
            this.AnalogClocktextBox.MaxLength = 256;
            this.AnalogClocktextBox.Name = "AnalogClocktextBox";
            this.AnalogClocktextBox.Size = new System.Drawing.Size(363, 21);
            this.AnalogClocktextBox.TabIndex = 1;
            this.AnalogClocktextBox.Text = "  ";
            this.AnalogClocktextBox.TextChanged += new System.EventHandler(this.AnalogClocktextBox_TextChanged);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(33, 38);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "Top Text";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.hadColorbutton);
            this.groupBox5.Controls.Add(this.numberHourScaleFontSize);
            this.groupBox5.Controls.Add(this.numberHourScaleFont);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.SecondHandColorButon);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.MinuteHandColorButton);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.MinuteScaleColorButton);
            this.groupBox5.Controls.Add(this.MinuteScaleComBox);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.HouScaleColorButton);
            this.groupBox5.Controls.Add(this.HourScaleComBox);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Location = new System.Drawing.Point(3, 4);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(497, 103);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Scale Setting";
            // 
            // hadColorbutton
            // 
            this.hadColorbutton.Location = new System.Drawing.Point(398, 19);
            this.hadColorbutton.Name = "hadColorbutton";
            this.hadColorbutton.Size = new System.Drawing.Size(41, 23);
            this.hadColorbutton.TabIndex = 4;
            this.hadColorbutton.UseVisualStyleBackColor = true;
            this.hadColorbutton.Click += new System.EventHandler(this.SetAnalogClockColor);
            // 
            // numberHourScaleFontSize
            // 
            this.numberHourScaleFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.numberHourScaleFontSize.FormattingEnabled = true;
            this.numberHourScaleFontSize.Location = new System.Drawing.Point(247, 72);
            this.numberHourScaleFontSize.Name = "numberHourScaleFontSize";
            this.numberHourScaleFontSize.Size = new System.Drawing.Size(42, 20);
            this.numberHourScaleFontSize.TabIndex = 12;
            this.numberHourScaleFontSize.SelectedIndexChanged += new System.EventHandler(this.SetAnalogClockFontSize);
            // 
            // numberHourScaleFont
            // 
            this.numberHourScaleFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.numberHourScaleFont.FormattingEnabled = true;
            this.numberHourScaleFont.Location = new System.Drawing.Point(119, 72);
            this.numberHourScaleFont.Name = "numberHourScaleFont";
            this.numberHourScaleFont.Size = new System.Drawing.Size(121, 20);
            this.numberHourScaleFont.TabIndex = 11;
            this.numberHourScaleFont.SelectedIndexChanged += new System.EventHandler(this.SetAnalogClockFont);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(33, 76);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 12);
            this.label9.TabIndex = 10;
            this.label9.Text = "Font";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SecondHandColorButon
            // 
            this.SecondHandColorButon.BackColor = System.Drawing.Color.Blue;
            this.SecondHandColorButon.Location = new System.Drawing.Point(397, 71);
            this.SecondHandColorButon.Name = "SecondHandColorButon";
            this.SecondHandColorButon.Size = new System.Drawing.Size(42, 23);
            this.SecondHandColorButon.TabIndex = 14;
            this.SecondHandColorButon.UseVisualStyleBackColor = false;
            this.SecondHandColorButon.Click += new System.EventHandler(this.SetAnalogClockColor);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(309, 76);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 12);
            this.label8.TabIndex = 13;
            this.label8.Text = "Second";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MinuteHandColorButton
            // 
            this.MinuteHandColorButton.BackColor = System.Drawing.Color.Lime;
            this.MinuteHandColorButton.Location = new System.Drawing.Point(397, 45);
            this.MinuteHandColorButton.Name = "MinuteHandColorButton";
            this.MinuteHandColorButton.Size = new System.Drawing.Size(42, 23);
            this.MinuteHandColorButton.TabIndex = 9;
            this.MinuteHandColorButton.UseVisualStyleBackColor = false;
            this.MinuteHandColorButton.Click += new System.EventHandler(this.SetAnalogClockColor);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(309, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "Minute";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(309, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 12);
            this.label6.TabIndex = 3;
            this.label6.Text = "Hour";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MinuteScaleColorButton
            // 
            this.MinuteScaleColorButton.BackColor = System.Drawing.Color.Lime;
            this.MinuteScaleColorButton.Location = new System.Drawing.Point(247, 45);
            this.MinuteScaleColorButton.Name = "MinuteScaleColorButton";
            this.MinuteScaleColorButton.Size = new System.Drawing.Size(42, 23);
            this.MinuteScaleColorButton.TabIndex = 7;
            this.MinuteScaleColorButton.UseVisualStyleBackColor = false;
            this.MinuteScaleColorButton.Click += new System.EventHandler(this.SetAnalogClockColor);
            // 
            // MinuteScaleComBox
            // 
            this.MinuteScaleComBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MinuteScaleComBox.FormattingEnabled = true;
            this.MinuteScaleComBox.Location = new System.Drawing.Point(119, 46);
            this.MinuteScaleComBox.Name = "MinuteScaleComBox";
            this.MinuteScaleComBox.Size = new System.Drawing.Size(121, 20);
            this.MinuteScaleComBox.TabIndex = 6;
            this.MinuteScaleComBox.SelectedIndexChanged += new System.EventHandler(this.MinuteScaleComBox_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(33, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 12);
            this.label5.TabIndex = 5;
            this.label5.Text = "Minute Scale";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HouScaleColorButton
            // 
            this.HouScaleColorButton.BackColor = System.Drawing.Color.OrangeRed;
            this.HouScaleColorButton.Location = new System.Drawing.Point(247, 19);
            this.HouScaleColorButton.Name = "HouScaleColorButton";
            this.HouScaleColorButton.Size = new System.Drawing.Size(42, 23);
            this.HouScaleColorButton.TabIndex = 2;
            this.HouScaleColorButton.UseVisualStyleBackColor = false;
            this.HouScaleColorButton.Click += new System.EventHandler(this.SetAnalogClockColor);
            // 
            // HourScaleComBox
            // 
            this.HourScaleComBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HourScaleComBox.FormattingEnabled = true;
            this.HourScaleComBox.Location = new System.Drawing.Point(119, 20);
            this.HourScaleComBox.Name = "HourScaleComBox";
            this.HourScaleComBox.Size = new System.Drawing.Size(121, 20);
            this.HourScaleComBox.TabIndex = 1;
            this.HourScaleComBox.SelectedIndexChanged += new System.EventHandler(this.HourScaleComBox_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(33, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "Hour Scale";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(597, 366);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButton12h);
            this.groupBox4.Controls.Add(this.radioButton24h);
            this.groupBox4.Controls.Add(this.digitalSpace);
            this.groupBox4.Controls.Add(this.digClockdateColorButton);
            this.groupBox4.Controls.Add(this.digiClockTimeColorButton);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.digiClockWeekColorButton);
            this.groupBox4.Controls.Add(this.digitalClocktopTextCheckBox);
            this.groupBox4.Controls.Add(this.digiClockLunarColorButton);
            this.groupBox4.Controls.Add(this.digitalClockMultiSinglecheckBox);
            this.groupBox4.Controls.Add(this.digiSwapcheckBox);
            this.groupBox4.Controls.Add(this.digiClockLunarTypecomboBox);
            this.groupBox4.Controls.Add(this.digiClockLunarFontSizecomboBox);
            this.groupBox4.Controls.Add(this.digiClockLunarFontcomboBox);
            this.groupBox4.Controls.Add(this.digiClockWeekTypeCombox);
            this.groupBox4.Controls.Add(this.digiClockWeekFontSizeCombox);
            this.groupBox4.Controls.Add(this.digiClockWeekFontCombox);
            this.groupBox4.Controls.Add(this.digiClockTimTypecomboBox);
            this.groupBox4.Controls.Add(this.digiClockTimeFontSizecomboBox);
            this.groupBox4.Controls.Add(this.digiClockTimeFontcomboBox);
            this.groupBox4.Controls.Add(this.digiClockLunarcheckBox);
            this.groupBox4.Controls.Add(this.digiClockWeekcheckBox);
            this.groupBox4.Controls.Add(this.digiClockTimecheckBox);
            this.groupBox4.Controls.Add(this.DigitalTopTextColorButton);
            this.groupBox4.Controls.Add(this.DigitalClockTopTextFontSizeCombox);
            this.groupBox4.Controls.Add(this.DigtalClockTopTextFontCombox);
            this.groupBox4.Controls.Add(this.DigitalClockTopTextBox);
            this.groupBox4.Controls.Add(this.digiClockDatetypeCombox);
            this.groupBox4.Controls.Add(this.digiClockdateFontSizeComBox);
            this.groupBox4.Controls.Add(this.DigiClockDateFontcomBox);
            this.groupBox4.Controls.Add(this.digiClockDatecheckBox);
            this.groupBox4.Location = new System.Drawing.Point(4, 7);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(495, 290);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "SetDigital Clock";
            // 
            // radioButton12h
            // 
            this.radioButton12h.Location = new System.Drawing.Point(299, 201);
            this.radioButton12h.Name = "radioButton12h";
            this.radioButton12h.Size = new System.Drawing.Size(104, 24);
            this.radioButton12h.TabIndex = 29;
            this.radioButton12h.Text = "12h";
            this.radioButton12h.UseVisualStyleBackColor = true;
            this.radioButton12h.CheckedChanged += new System.EventHandler(this.radioButton12h_CheckedChanged);
            // 
            // radioButton24h
            // 
            this.radioButton24h.Checked = true;
            this.radioButton24h.Location = new System.Drawing.Point(120, 201);
            this.radioButton24h.Name = "radioButton24h";
            this.radioButton24h.Size = new System.Drawing.Size(104, 24);
            this.radioButton24h.TabIndex = 28;
            this.radioButton24h.TabStop = true;
            this.radioButton24h.Text = "24h";
            this.radioButton24h.UseVisualStyleBackColor = true;
            this.radioButton24h.CheckedChanged += new System.EventHandler(this.radioButton24h_CheckedChanged);
            // 
            // digitalSpace
            // 
            this.digitalSpace.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.digitalSpace.Location = new System.Drawing.Point(120, 226);
            this.digitalSpace.Name = "digitalSpace";
            this.digitalSpace.Size = new System.Drawing.Size(123, 21);
            this.digitalSpace.TabIndex = 30;
            this.digitalSpace.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.digitalSpace.ValueChanged += new System.EventHandler(this.digitalSpace_ValueChanged);
            this.digitalSpace.Leave += new System.EventHandler(this.digitalSpace_Leave);
            this.digitalSpace.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // digClockdateColorButton
            // 
            this.digClockdateColorButton.BackColor = System.Drawing.Color.Red;
            this.digClockdateColorButton.Location = new System.Drawing.Point(441, 107);
            this.digClockdateColorButton.Name = "digClockdateColorButton";
            this.digClockdateColorButton.Size = new System.Drawing.Size(44, 23);
            this.digClockdateColorButton.TabIndex = 15;
            this.digClockdateColorButton.UseVisualStyleBackColor = false;
            this.digClockdateColorButton.Click += new System.EventHandler(this.SetDigiClockInfoColor);
            // 
            // digiClockTimeColorButton
            // 
            this.digiClockTimeColorButton.BackColor = System.Drawing.Color.Red;
            this.digiClockTimeColorButton.Location = new System.Drawing.Point(442, 133);
            this.digiClockTimeColorButton.Name = "digiClockTimeColorButton";
            this.digiClockTimeColorButton.Size = new System.Drawing.Size(44, 23);
            this.digiClockTimeColorButton.TabIndex = 20;
            this.digiClockTimeColorButton.UseVisualStyleBackColor = false;
            this.digiClockTimeColorButton.Click += new System.EventHandler(this.SetDigiClockInfoColor);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(34, 228);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 12);
            this.label3.TabIndex = 30;
            this.label3.Text = "Space";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // digiClockWeekColorButton
            // 
            this.digiClockWeekColorButton.BackColor = System.Drawing.Color.Red;
            this.digiClockWeekColorButton.Location = new System.Drawing.Point(442, 81);
            this.digiClockWeekColorButton.Name = "digiClockWeekColorButton";
            this.digiClockWeekColorButton.Size = new System.Drawing.Size(44, 23);
            this.digiClockWeekColorButton.TabIndex = 10;
            this.digiClockWeekColorButton.UseVisualStyleBackColor = false;
            this.digiClockWeekColorButton.Click += new System.EventHandler(this.SetDigiClockInfoColor);
            // 
            // digitalClocktopTextCheckBox
            // 
            this.digitalClocktopTextCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.digitalClocktopTextCheckBox.Location = new System.Drawing.Point(42, 31);
            this.digitalClocktopTextCheckBox.Name = "digitalClocktopTextCheckBox";
            this.digitalClocktopTextCheckBox.Size = new System.Drawing.Size(72, 16);
            this.digitalClocktopTextCheckBox.TabIndex = 1;
            this.digitalClocktopTextCheckBox.Text = "Top Text";
            this.digitalClocktopTextCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.digitalClocktopTextCheckBox.UseVisualStyleBackColor = true;
            this.digitalClocktopTextCheckBox.Click += new System.EventHandler(this.SetDigiClockInfoSymbel);
            // 
            // digiClockLunarColorButton
            // 
            this.digiClockLunarColorButton.BackColor = System.Drawing.Color.Red;
            this.digiClockLunarColorButton.Location = new System.Drawing.Point(441, 159);
            this.digiClockLunarColorButton.Name = "digiClockLunarColorButton";
            this.digiClockLunarColorButton.Size = new System.Drawing.Size(44, 23);
            this.digiClockLunarColorButton.TabIndex = 25;
            this.digiClockLunarColorButton.UseVisualStyleBackColor = false;
            this.digiClockLunarColorButton.Click += new System.EventHandler(this.SetDigiClockInfoColor);
            // 
            // digitalClockMultiSinglecheckBox
            // 
            this.digitalClockMultiSinglecheckBox.Location = new System.Drawing.Point(298, 186);
            this.digitalClockMultiSinglecheckBox.Name = "digitalClockMultiSinglecheckBox";
            this.digitalClockMultiSinglecheckBox.Size = new System.Drawing.Size(186, 16);
            this.digitalClockMultiSinglecheckBox.TabIndex = 27;
            this.digitalClockMultiSinglecheckBox.Text = "Multi/Single line swap";
            this.digitalClockMultiSinglecheckBox.UseVisualStyleBackColor = true;
            this.digitalClockMultiSinglecheckBox.Click += new System.EventHandler(this.SetDigiClockInfoSymbel);
            // 
            // digiSwapcheckBox
            // 
            this.digiSwapcheckBox.Location = new System.Drawing.Point(100, 186);
            this.digiSwapcheckBox.Name = "digiSwapcheckBox";
            this.digiSwapcheckBox.Size = new System.Drawing.Size(195, 16);
            this.digiSwapcheckBox.TabIndex = 26;
            this.digiSwapcheckBox.Text = "Swap Date  And Week Losation";
            this.digiSwapcheckBox.UseVisualStyleBackColor = true;
            this.digiSwapcheckBox.Click += new System.EventHandler(this.SetDigiClockInfoSymbel);
            // 
            // digiClockLunarTypecomboBox
            // 
            this.digiClockLunarTypecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digiClockLunarTypecomboBox.FormattingEnabled = true;
            this.digiClockLunarTypecomboBox.Location = new System.Drawing.Point(299, 160);
            this.digiClockLunarTypecomboBox.Name = "digiClockLunarTypecomboBox";
            this.digiClockLunarTypecomboBox.Size = new System.Drawing.Size(137, 20);
            this.digiClockLunarTypecomboBox.TabIndex = 24;
            this.digiClockLunarTypecomboBox.SelectedIndexChanged += new System.EventHandler(this.SetDigiClockInfoType);
            // 
            // digiClockLunarFontSizecomboBox
            // 
            this.digiClockLunarFontSizecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digiClockLunarFontSizecomboBox.FormattingEnabled = true;
            this.digiClockLunarFontSizecomboBox.Location = new System.Drawing.Point(249, 160);
            this.digiClockLunarFontSizecomboBox.Name = "digiClockLunarFontSizecomboBox";
            this.digiClockLunarFontSizecomboBox.Size = new System.Drawing.Size(44, 20);
            this.digiClockLunarFontSizecomboBox.TabIndex = 23;
            this.digiClockLunarFontSizecomboBox.SelectedIndexChanged += new System.EventHandler(this.SetDigiColockFontSize);
            // 
            // digiClockLunarFontcomboBox
            // 
            this.digiClockLunarFontcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digiClockLunarFontcomboBox.FormattingEnabled = true;
            this.digiClockLunarFontcomboBox.Location = new System.Drawing.Point(120, 160);
            this.digiClockLunarFontcomboBox.Name = "digiClockLunarFontcomboBox";
            this.digiClockLunarFontcomboBox.Size = new System.Drawing.Size(121, 20);
            this.digiClockLunarFontcomboBox.TabIndex = 22;
            this.digiClockLunarFontcomboBox.SelectedIndexChanged += new System.EventHandler(this.SetDigiClockFont);
            // 
            // digiClockWeekTypeCombox
            // 
            this.digiClockWeekTypeCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digiClockWeekTypeCombox.FormattingEnabled = true;
            this.digiClockWeekTypeCombox.Location = new System.Drawing.Point(299, 82);
            this.digiClockWeekTypeCombox.Name = "digiClockWeekTypeCombox";
            this.digiClockWeekTypeCombox.Size = new System.Drawing.Size(137, 20);
            this.digiClockWeekTypeCombox.TabIndex = 9;
            this.digiClockWeekTypeCombox.SelectedIndexChanged += new System.EventHandler(this.SetDigiClockInfoType);
            // 
            // digiClockWeekFontSizeCombox
            // 
            this.digiClockWeekFontSizeCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digiClockWeekFontSizeCombox.FormattingEnabled = true;
            this.digiClockWeekFontSizeCombox.Location = new System.Drawing.Point(249, 82);
            this.digiClockWeekFontSizeCombox.Name = "digiClockWeekFontSizeCombox";
            this.digiClockWeekFontSizeCombox.Size = new System.Drawing.Size(44, 20);
            this.digiClockWeekFontSizeCombox.TabIndex = 8;
            this.digiClockWeekFontSizeCombox.SelectedIndexChanged += new System.EventHandler(this.SetDigiColockFontSize);
            // 
            // digiClockWeekFontCombox
            // 
            this.digiClockWeekFontCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digiClockWeekFontCombox.FormattingEnabled = true;
            this.digiClockWeekFontCombox.Location = new System.Drawing.Point(120, 82);
            this.digiClockWeekFontCombox.Name = "digiClockWeekFontCombox";
            this.digiClockWeekFontCombox.Size = new System.Drawing.Size(121, 20);
            this.digiClockWeekFontCombox.TabIndex = 7;
            this.digiClockWeekFontCombox.SelectedIndexChanged += new System.EventHandler(this.SetDigiClockFont);
            // 
            // digiClockTimTypecomboBox
            // 
            this.digiClockTimTypecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digiClockTimTypecomboBox.FormattingEnabled = true;
            this.digiClockTimTypecomboBox.Location = new System.Drawing.Point(299, 134);
            this.digiClockTimTypecomboBox.Name = "digiClockTimTypecomboBox";
            this.digiClockTimTypecomboBox.Size = new System.Drawing.Size(137, 20);
            this.digiClockTimTypecomboBox.TabIndex = 19;
            this.digiClockTimTypecomboBox.SelectedIndexChanged += new System.EventHandler(this.SetDigiClockInfoType);
            // 
            // digiClockTimeFontSizecomboBox
            // 
            this.digiClockTimeFontSizecomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digiClockTimeFontSizecomboBox.FormattingEnabled = true;
            this.digiClockTimeFontSizecomboBox.Location = new System.Drawing.Point(249, 134);
            this.digiClockTimeFontSizecomboBox.Name = "digiClockTimeFontSizecomboBox";
            this.digiClockTimeFontSizecomboBox.Size = new System.Drawing.Size(44, 20);
            this.digiClockTimeFontSizecomboBox.TabIndex = 18;
            this.digiClockTimeFontSizecomboBox.SelectedIndexChanged += new System.EventHandler(this.SetDigiColockFontSize);
            // 
            // digiClockTimeFontcomboBox
            // 
            this.digiClockTimeFontcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digiClockTimeFontcomboBox.FormattingEnabled = true;
            this.digiClockTimeFontcomboBox.Location = new System.Drawing.Point(120, 134);
            this.digiClockTimeFontcomboBox.Name = "digiClockTimeFontcomboBox";
            this.digiClockTimeFontcomboBox.Size = new System.Drawing.Size(121, 20);
            this.digiClockTimeFontcomboBox.TabIndex = 17;
            this.digiClockTimeFontcomboBox.SelectedValueChanged += new System.EventHandler(this.SetDigiClockFont);
            // 
            // digiClockLunarcheckBox
            // 
            this.digiClockLunarcheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.digiClockLunarcheckBox.Location = new System.Drawing.Point(42, 162);
            this.digiClockLunarcheckBox.Name = "digiClockLunarcheckBox";
            this.digiClockLunarcheckBox.Size = new System.Drawing.Size(72, 16);
            this.digiClockLunarcheckBox.TabIndex = 21;
            this.digiClockLunarcheckBox.Text = "Lunar";
            this.digiClockLunarcheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.digiClockLunarcheckBox.UseVisualStyleBackColor = true;
            this.digiClockLunarcheckBox.Click += new System.EventHandler(this.SetDigiClockInfoSymbel);
            // 
            // digiClockWeekcheckBox
            // 
            this.digiClockWeekcheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.digiClockWeekcheckBox.Location = new System.Drawing.Point(42, 84);
            this.digiClockWeekcheckBox.Name = "digiClockWeekcheckBox";
            this.digiClockWeekcheckBox.Size = new System.Drawing.Size(72, 16);
            this.digiClockWeekcheckBox.TabIndex = 6;
            this.digiClockWeekcheckBox.Text = "Week";
            this.digiClockWeekcheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.digiClockWeekcheckBox.UseVisualStyleBackColor = true;
            this.digiClockWeekcheckBox.Click += new System.EventHandler(this.SetDigiClockInfoSymbel);
            // 
            // digiClockTimecheckBox
            // 
            this.digiClockTimecheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.digiClockTimecheckBox.Location = new System.Drawing.Point(42, 136);
            this.digiClockTimecheckBox.Name = "digiClockTimecheckBox";
            this.digiClockTimecheckBox.Size = new System.Drawing.Size(72, 16);
            this.digiClockTimecheckBox.TabIndex = 16;
            this.digiClockTimecheckBox.Text = "Time";
            this.digiClockTimecheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.digiClockTimecheckBox.UseVisualStyleBackColor = true;
            this.digiClockTimecheckBox.Click += new System.EventHandler(this.SetDigiClockInfoSymbel);
            // 
            // DigitalTopTextColorButton
            // 
            this.DigitalTopTextColorButton.BackColor = System.Drawing.Color.Red;
            this.DigitalTopTextColorButton.Location = new System.Drawing.Point(298, 55);
            this.DigitalTopTextColorButton.Name = "DigitalTopTextColorButton";
            this.DigitalTopTextColorButton.Size = new System.Drawing.Size(44, 23);
            this.DigitalTopTextColorButton.TabIndex = 5;
            this.DigitalTopTextColorButton.UseVisualStyleBackColor = false;
            this.DigitalTopTextColorButton.Click += new System.EventHandler(this.SetDigiClockInfoColor);
            // 
            // DigitalClockTopTextFontSizeCombox
            // 
            this.DigitalClockTopTextFontSizeCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DigitalClockTopTextFontSizeCombox.FormattingEnabled = true;
            this.DigitalClockTopTextFontSizeCombox.Location = new System.Drawing.Point(249, 56);
            this.DigitalClockTopTextFontSizeCombox.Name = "DigitalClockTopTextFontSizeCombox";
            this.DigitalClockTopTextFontSizeCombox.Size = new System.Drawing.Size(44, 20);
            this.DigitalClockTopTextFontSizeCombox.TabIndex = 4;
            this.DigitalClockTopTextFontSizeCombox.SelectedIndexChanged += new System.EventHandler(this.SetDigiColockFontSize);
            // 
            // DigtalClockTopTextFontCombox
            // 
            this.DigtalClockTopTextFontCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DigtalClockTopTextFontCombox.FormattingEnabled = true;
            this.DigtalClockTopTextFontCombox.Location = new System.Drawing.Point(120, 56);
            this.DigtalClockTopTextFontCombox.Name = "DigtalClockTopTextFontCombox";
            this.DigtalClockTopTextFontCombox.Size = new System.Drawing.Size(121, 20);
            this.DigtalClockTopTextFontCombox.TabIndex = 3;
            this.DigtalClockTopTextFontCombox.SelectedIndexChanged += new System.EventHandler(this.SetDigiClockFont);
            // 
            // DigitalClockTopTextBox
            // 
            this.DigitalClockTopTextBox.Location = new System.Drawing.Point(120, 29);
            this.DigitalClockTopTextBox.MaxLength = 256;
            this.DigitalClockTopTextBox.Name = "DigitalClockTopTextBox";
            this.DigitalClockTopTextBox.Size = new System.Drawing.Size(364, 21);
            this.DigitalClockTopTextBox.TabIndex = 2;
            this.DigitalClockTopTextBox.TextChanged += new System.EventHandler(this.DigitalClockTopTextBox_TextChanged);
            // 
            // digiClockDatetypeCombox
            // 
            this.digiClockDatetypeCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digiClockDatetypeCombox.FormattingEnabled = true;
            this.digiClockDatetypeCombox.Location = new System.Drawing.Point(299, 108);
            this.digiClockDatetypeCombox.Name = "digiClockDatetypeCombox";
            this.digiClockDatetypeCombox.Size = new System.Drawing.Size(137, 20);
            this.digiClockDatetypeCombox.TabIndex = 14;
            this.digiClockDatetypeCombox.SelectedIndexChanged += new System.EventHandler(this.SetDigiClockInfoType);
            // 
            // digiClockdateFontSizeComBox
            // 
            this.digiClockdateFontSizeComBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.digiClockdateFontSizeComBox.FormattingEnabled = true;
            this.digiClockdateFontSizeComBox.Location = new System.Drawing.Point(249, 108);
            this.digiClockdateFontSizeComBox.Name = "digiClockdateFontSizeComBox";
            this.digiClockdateFontSizeComBox.Size = new System.Drawing.Size(44, 20);
            this.digiClockdateFontSizeComBox.TabIndex = 13;
            this.digiClockdateFontSizeComBox.SelectedIndexChanged += new System.EventHandler(this.SetDigiColockFontSize);
            // 
            // DigiClockDateFontcomBox
            // 
            this.DigiClockDateFontcomBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DigiClockDateFontcomBox.FormattingEnabled = true;
            this.DigiClockDateFontcomBox.Location = new System.Drawing.Point(120, 108);
            this.DigiClockDateFontcomBox.Name = "DigiClockDateFontcomBox";
            this.DigiClockDateFontcomBox.Size = new System.Drawing.Size(121, 20);
            this.DigiClockDateFontcomBox.TabIndex = 12;
            this.DigiClockDateFontcomBox.SelectedIndexChanged += new System.EventHandler(this.SetDigiClockFont);
            // 
            // digiClockDatecheckBox
            // 
            this.digiClockDatecheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.digiClockDatecheckBox.Location = new System.Drawing.Point(42, 110);
            this.digiClockDatecheckBox.Name = "digiClockDatecheckBox";
            this.digiClockDatecheckBox.Size = new System.Drawing.Size(72, 16);
            this.digiClockDatecheckBox.TabIndex = 11;
            this.digiClockDatecheckBox.Text = "Date";
            this.digiClockDatecheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.digiClockDatecheckBox.UseVisualStyleBackColor = true;
            this.digiClockDatecheckBox.Click += new System.EventHandler(this.SetDigiClockInfoSymbel);
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.picbutton12);
            this.tabPage3.Controls.Add(this.picbutton11);
            this.tabPage3.Controls.Add(this.picbutton10);
            this.tabPage3.Controls.Add(this.picbutton9);
            this.tabPage3.Controls.Add(this.picbutton8);
            this.tabPage3.Controls.Add(this.picbutton7);
            this.tabPage3.Controls.Add(this.picbutton6);
            this.tabPage3.Controls.Add(this.picbutton5);
            this.tabPage3.Controls.Add(this.picbutton4);
            this.tabPage3.Controls.Add(this.picbutton3);
            this.tabPage3.Controls.Add(this.picbutton2);
            this.tabPage3.Controls.Add(this.picbutton1);
            this.tabPage3.ForeColor = System.Drawing.Color.Transparent;
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(597, 366);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "tabPage3";
            // 
            // picbutton12
            // 
            this.picbutton12.BackgroundImage = global::ClockPlugin.Resource1.Bacpicbutton12;
            this.picbutton12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picbutton12.Location = new System.Drawing.Point(370, 218);
            this.picbutton12.Name = "picbutton12";
            this.picbutton12.Size = new System.Drawing.Size(90, 90);
            this.picbutton12.TabIndex = 13;
            this.picbutton12.UseVisualStyleBackColor = true;
            this.picbutton12.Click += new System.EventHandler(this.SetPictureType);
            // 
            // picbutton11
            // 
            this.picbutton11.BackgroundImage = global::ClockPlugin.Resource1.Bacpicbutton11;
            this.picbutton11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picbutton11.Location = new System.Drawing.Point(252, 218);
            this.picbutton11.Name = "picbutton11";
            this.picbutton11.Size = new System.Drawing.Size(90, 90);
            this.picbutton11.TabIndex = 12;
            this.picbutton11.UseVisualStyleBackColor = true;
            this.picbutton11.Click += new System.EventHandler(this.SetPictureType);
            // 
            // picbutton10
            // 
            this.picbutton10.BackgroundImage = global::ClockPlugin.Resource1.Bacpicbutton10;
            this.picbutton10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picbutton10.Location = new System.Drawing.Point(133, 218);
            this.picbutton10.Name = "picbutton10";
            this.picbutton10.Size = new System.Drawing.Size(90, 90);
            this.picbutton10.TabIndex = 11;
            this.picbutton10.UseVisualStyleBackColor = true;
            this.picbutton10.Click += new System.EventHandler(this.SetPictureType);
            // 
            // picbutton9
            // 
            this.picbutton9.BackgroundImage = global::ClockPlugin.Resource1.picbutton9;
            this.picbutton9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picbutton9.Location = new System.Drawing.Point(15, 218);
            this.picbutton9.Name = "picbutton9";
            this.picbutton9.Size = new System.Drawing.Size(90, 90);
            this.picbutton9.TabIndex = 10;
            this.picbutton9.UseVisualStyleBackColor = true;
            this.picbutton9.Click += new System.EventHandler(this.SetPictureType);
            // 
            // picbutton8
            // 
            this.picbutton8.BackgroundImage = global::ClockPlugin.Resource1.picbutton8;
            this.picbutton8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picbutton8.Location = new System.Drawing.Point(370, 117);
            this.picbutton8.Name = "picbutton8";
            this.picbutton8.Size = new System.Drawing.Size(90, 90);
            this.picbutton8.TabIndex = 9;
            this.picbutton8.UseVisualStyleBackColor = true;
            this.picbutton8.Click += new System.EventHandler(this.SetPictureType);
            // 
            // picbutton7
            // 
            this.picbutton7.BackgroundImage = global::ClockPlugin.Resource1.Bacpicbutton7;
            this.picbutton7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picbutton7.Location = new System.Drawing.Point(252, 117);
            this.picbutton7.Name = "picbutton7";
            this.picbutton7.Size = new System.Drawing.Size(90, 90);
            this.picbutton7.TabIndex = 8;
            this.picbutton7.UseVisualStyleBackColor = true;
            this.picbutton7.Click += new System.EventHandler(this.SetPictureType);
            // 
            // picbutton6
            // 
            this.picbutton6.BackgroundImage = global::ClockPlugin.Resource1.Bacpicbutton6;
            this.picbutton6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picbutton6.Location = new System.Drawing.Point(133, 117);
            this.picbutton6.Name = "picbutton6";
            this.picbutton6.Size = new System.Drawing.Size(90, 90);
            this.picbutton6.TabIndex = 7;
            this.picbutton6.UseVisualStyleBackColor = true;
            this.picbutton6.Click += new System.EventHandler(this.SetPictureType);
            // 
            // picbutton5
            // 
            this.picbutton5.BackgroundImage = global::ClockPlugin.Resource1.picbutton5;
            this.picbutton5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picbutton5.Location = new System.Drawing.Point(15, 115);
            this.picbutton5.Name = "picbutton5";
            this.picbutton5.Size = new System.Drawing.Size(90, 90);
            this.picbutton5.TabIndex = 6;
            this.picbutton5.UseVisualStyleBackColor = true;
            this.picbutton5.Click += new System.EventHandler(this.SetPictureType);
            // 
            // picbutton4
            // 
            this.picbutton4.BackgroundImage = global::ClockPlugin.Resource1.Bacpicbutton4;
            this.picbutton4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picbutton4.Location = new System.Drawing.Point(370, 14);
            this.picbutton4.Name = "picbutton4";
            this.picbutton4.Size = new System.Drawing.Size(90, 90);
            this.picbutton4.TabIndex = 5;
            this.picbutton4.UseVisualStyleBackColor = true;
            this.picbutton4.Click += new System.EventHandler(this.SetPictureType);
            // 
            // picbutton3
            // 
            this.picbutton3.BackgroundImage = global::ClockPlugin.Resource1.Bacpicbutton3;
            this.picbutton3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picbutton3.Location = new System.Drawing.Point(252, 14);
            this.picbutton3.Name = "picbutton3";
            this.picbutton3.Size = new System.Drawing.Size(90, 90);
            this.picbutton3.TabIndex = 4;
            this.picbutton3.UseVisualStyleBackColor = true;
            this.picbutton3.Click += new System.EventHandler(this.SetPictureType);
            // 
            // picbutton2
            // 
            this.picbutton2.BackgroundImage = global::ClockPlugin.Resource1.Bacpicbutton2;
            this.picbutton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picbutton2.Location = new System.Drawing.Point(133, 14);
            this.picbutton2.Name = "picbutton2";
            this.picbutton2.Size = new System.Drawing.Size(90, 90);
            this.picbutton2.TabIndex = 3;
            this.picbutton2.UseVisualStyleBackColor = true;
            this.picbutton2.Click += new System.EventHandler(this.SetPictureType);
            // 
            // picbutton1
            // 
            this.picbutton1.BackgroundImage = global::ClockPlugin.Resource1.Bacpicbutton1;
            this.picbutton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picbutton1.Location = new System.Drawing.Point(15, 14);
            this.picbutton1.Name = "picbutton1";
            this.picbutton1.Size = new System.Drawing.Size(90, 90);
            this.picbutton1.TabIndex = 2;
            this.picbutton1.UseVisualStyleBackColor = true;
            this.picbutton1.Click += new System.EventHandler(this.SetPictureType);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(33, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Clock type";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // clockTypeCombox
            // 
            this.clockTypeCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.clockTypeCombox.FormattingEnabled = true;
            this.clockTypeCombox.Location = new System.Drawing.Point(121, 12);
            this.clockTypeCombox.Name = "clockTypeCombox";
            this.clockTypeCombox.Size = new System.Drawing.Size(264, 20);
            this.clockTypeCombox.TabIndex = 1;
            this.clockTypeCombox.SelectedIndexChanged += new System.EventHandler(this.clockTypeCombox_SelectedIndexChanged);
            // 
            // ClockMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 501);
            this.Controls.Add(this.clockTypeCombox);
            this.Controls.Add(this.timeZoneComBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label1);
            this.Name = "ClockMainForm";
            this.Text = "ClockMainForm";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AnalogSpace)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.digitalSpace)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The empty body still chains to the base finalizer. For a Component, that finalizer calls
        /// Dispose(false), which skips the components branch above.
        /// </summary>
        ~ClockMainForm()
        {
        }

        /// <summary>
        /// Backing field for Instance. It is public, so outside code can read it directly or
        /// replace the shared form.
        /// </summary>
        public static ClockMainForm instance_;

        /// <summary>
        /// Created on first access and shared afterwards.
        /// </summary>
        public static ClockMainForm Instance
        {
            get
            {
                // The form is built on the first read, so its constructor runs here, including the
                // translator subscription and the first WindowTranslated call. Every later read
                // returns the same object.
                if (instance_ == null)
                {
                    instance_ = new ClockMainForm();
                }
                return instance_;
            }
        }

        /// <summary>
        /// Hands out the shared Instance, not the object this property is read on.
        /// </summary>
        public Form Client
        {
            get
            {
                // Even a ClockMainForm created with new hands out Instance here, which may be a
                // different object than the one Client is read on.
                return Instance;
            }
        }

        /// <summary>
        /// Clears a combo box before it is refilled with translated text and returns the index to
        /// restore. It returns 0 when the box is still empty (the first fill), so the first item
        /// gets selected. It returns -1 if nothing was selected, which leaves the box unselected
        /// after the refill.
        /// </summary>
        private int ChangeLanguage(ComboBox combox)
        {
            int selIndex = 0;
            if (combox.Items.Count > 0)
            {
                // The index is read before Clear, because clearing the items resets SelectedIndex
                // to -1. Example: with 3 items and index 2 selected, this returns 2, and the
                // caller restores 2 after adding 3 items again.
                selIndex = combox.SelectedIndex;
                // The caller must add at least selIndex + 1 items before restoring the index.
                // Otherwise the ComboBox SelectedIndex setter throws ArgumentOutOfRangeException.
                combox.Items.Clear();
            }
            return selIndex;
        }

        /// <summary>
        /// Swallows '.', '-' and ',' so the Space fields accept only non-negative whole numbers
        /// when typed. Setting Handled drops the character.
        /// </summary>
        private void NumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar == '.') || (e.KeyChar == '-')) || (e.KeyChar == ','))
            {
                // Digits and control keys such as Backspace are not matched here, so they reach
                // the control unchanged.
                e.Handled = true;//不执行事件   
            }
        }
        /// <summary>
        /// Rebuilds every translated label and list. The language manager raises it, and the
        /// constructor calls it once with null arguments, so it must not use sender or e.
        /// </summary>
        private void WindowTranslated(object sender, Zenrotro.Translation.TranslateEventArgs e)
        {
            // Suppresses the change handlers while lists are cleared and refilled. Without it each
            // refill would write a transient index to the node.
            is_init_ = true;
            // Each lookup uses the "ClockPlugin" context, keyed by the same English text the
            // designer set, so an untranslated run shows the designer strings.
            label1.Text = LanguageManager.Instance.Tr("ClockPlugin", "Clock type");
            label2.Text = LanguageManager.Instance.Tr("ClockPlugin", "Time zone");

            //tabPage1
            groupBox5.Text = LanguageManager.Instance.Tr("ClockPlugin", "Scale Setting");
            label4.Text = LanguageManager.Instance.Tr("ClockPlugin", "Hour Scale");
            label5.Text = LanguageManager.Instance.Tr("ClockPlugin", "Minute Scale");
            label6.Text = LanguageManager.Instance.Tr("ClockPlugin", "Hour");
            label7.Text = LanguageManager.Instance.Tr("ClockPlugin", "Minute");
            label8.Text = LanguageManager.Instance.Tr("ClockPlugin", "Second");
            label9.Text = LanguageManager.Instance.Tr("ClockPlugin", "Font");

            groupBox3.Text = LanguageManager.Instance.Tr("ClockPlugin", "Text Setting");
            label10.Text = LanguageManager.Instance.Tr("ClockPlugin", "Top Text");
            AnalogLunarcheckBox.Text = LanguageManager.Instance.Tr("ClockPlugin", "Lunar");
            AnalogDatecheckBox.Text = LanguageManager.Instance.Tr("ClockPlugin", "Date");
            AnalogWeekcheckBox.Text = LanguageManager.Instance.Tr("ClockPlugin", "Week");
            label11.Text = LanguageManager.Instance.Tr("ClockPlugin", "Space");
            // The digital page below reuses this exact key, so both swap check boxes show the same
            // translated text.
            AnalogSwapcheckBox.Text = LanguageManager.Instance.Tr("ClockPlugin", "Swap Date  And Week Losation");

            //tabPage2
            groupBox4.Text = LanguageManager.Instance.Tr("ClockPlugin", "SetDigital Clock");
            // The digital page has a check box for the top text, whereas the analog page uses a
            // plain label (label10).
            digitalClocktopTextCheckBox.Text = LanguageManager.Instance.Tr("ClockPlugin", "Top Text");
            digiClockDatecheckBox.Text = LanguageManager.Instance.Tr("ClockPlugin", "Date");
            digiClockTimecheckBox.Text = LanguageManager.Instance.Tr("ClockPlugin", "Time");
            digiClockWeekcheckBox.Text = LanguageManager.Instance.Tr("ClockPlugin", "Week");
            digiClockLunarcheckBox.Text = LanguageManager.Instance.Tr("ClockPlugin", "Lunar");
            digiSwapcheckBox.Text = LanguageManager.Instance.Tr("ClockPlugin", "Swap Date  And Week Losation");
            digitalClockMultiSinglecheckBox.Text = LanguageManager.Instance.Tr("ClockPlugin", "Multi/Single line swap");
            label3.Text = LanguageManager.Instance.Tr("ClockPlugin", "Space");


            #region 窗体控件的语言支持
            // The position of each item is the value stored in the node and read when drawing. The
            // item order in every list below must stay fixed; only the translated text may change.
            int selIndex = ChangeLanguage(clockTypeCombox);
            // The translated text of each item is stored only in the list. Nothing saves the text,
            // so switching language changes only what the user sees, never the stored ClockType.
            string s = LanguageManager.Instance.Tr("ClockPlugin", "Analog Clock");
            clockTypeCombox.Items.Add(s);
            s = LanguageManager.Instance.Tr("ClockPlugin", "Digital Clock");
            clockTypeCombox.Items.Add(s);
            s = LanguageManager.Instance.Tr("ClockPlugin", "Picture Clock");
            clockTypeCombox.Items.Add(s);
            // Setting SelectedIndex raises clockTypeCombox_SelectedIndexChanged. That handler
            // returns at once because is_init_ is true, so neither the tab nor the node changes
            // here.
            clockTypeCombox.SelectedIndex = selIndex;

            /////TAB PAGE1
            selIndex = ChangeLanguage(HourScaleComBox);
            // Five hour-scale styles give "HourScaletype" values 0 to 4. Example: choosing the
            // fourth item stores 3.
            s = LanguageManager.Instance.Tr("ClockPlugin", "Round");
            HourScaleComBox.Items.Add(s);
            s = LanguageManager.Instance.Tr("ClockPlugin", "Line");
            HourScaleComBox.Items.Add(s);
            s = LanguageManager.Instance.Tr("ClockPlugin", "Square");
            HourScaleComBox.Items.Add(s);
            s = LanguageManager.Instance.Tr("ClockPlugin", "Number");
            HourScaleComBox.Items.Add(s);
            s = LanguageManager.Instance.Tr("ClockPlugin", "All number");
            HourScaleComBox.Items.Add(s);
            HourScaleComBox.SelectedIndex = selIndex;

            selIndex = ChangeLanguage(MinuteScaleComBox);
            // The minute list has only the first three of the hour styles, so "MinuteScaletype"
            // ranges from 0 to 2.
            s = LanguageManager.Instance.Tr("ClockPlugin", "Round");
            MinuteScaleComBox.Items.Add(s);
            s = LanguageManager.Instance.Tr("ClockPlugin", "Line");
            MinuteScaleComBox.Items.Add(s);
            s = LanguageManager.Instance.Tr("ClockPlugin", "Square");
            MinuteScaleComBox.Items.Add(s);
            MinuteScaleComBox.SelectedIndex = selIndex;

            selIndex = ChangeLanguage(AnalogDatetypeComBox);
            // The first five date formats are fixed English patterns and are never translated. The
            // last two come from translation keys, which makes positions 0 to 6 valid for
            // "AnalogDatetype".
            AnalogDatetypeComBox.Items.Add("YYYY/MM/DD");
            AnalogDatetypeComBox.Items.Add("MM/DD/YYYY");
            AnalogDatetypeComBox.Items.Add("DD/MM/YYYY");
            AnalogDatetypeComBox.Items.Add("Jan DD,YYYY");
            AnalogDatetypeComBox.Items.Add("DD Jan,YYYY");

            // These two keys are looked up as they stand. Only the list position, 5 or 6, is
            // stored.
            s = LanguageManager.Instance.Tr("ClockPlugin", "yyyynMMyDDr");
            AnalogDatetypeComBox.Items.Add(s);
            s = LanguageManager.Instance.Tr("ClockPlugin", "MMyDDr");
            AnalogDatetypeComBox.Items.Add(s);
            AnalogDatetypeComBox.SelectedIndex = selIndex;

            selIndex = ChangeLanguage(AnalogLunartypeComBox);
            // The lunar list holds one item, so 0 is the only position the user can pick.
            s = LanguageManager.Instance.Tr("ClockPlugin", "NLWYESW");
            AnalogLunartypeComBox.Items.Add(s);
            AnalogLunartypeComBox.SelectedIndex = selIndex;

            selIndex = ChangeLanguage(AnalogWeektypeComBox);
            // Positions 0 and 2 are fixed English strings and position 1 is translated, so
            // "AnalogWeektype" ranges from 0 to 2.
            AnalogWeektypeComBox.Items.Add("Monday");
            s = LanguageManager.Instance.Tr("ClockPlugin", "XqYi");
            AnalogWeektypeComBox.Items.Add(s);
            AnalogWeektypeComBox.Items.Add("Mon");
            AnalogWeektypeComBox.SelectedIndex = selIndex;
            /////TAB PAGE2
            selIndex = ChangeLanguage(digiClockDatetypeCombox);
            // Built item for item like AnalogDatetypeComBox, so the digital and analog date type
            // values use the same numbering.
            digiClockDatetypeCombox.Items.Add("YYYY/MM/DD");
            digiClockDatetypeCombox.Items.Add("MM/DD/YYYY");
            digiClockDatetypeCombox.Items.Add("DD/MM/YYYY");
            digiClockDatetypeCombox.Items.Add("Jan DD,YYYY");
            digiClockDatetypeCombox.Items.Add("DD Jan,YYYY");

            s = LanguageManager.Instance.Tr("ClockPlugin", "yyyynMMyDDr");
            digiClockDatetypeCombox.Items.Add(s);
            s = LanguageManager.Instance.Tr("ClockPlugin", "MMyDDr");
            digiClockDatetypeCombox.Items.Add(s);
            digiClockDatetypeCombox.SelectedIndex = selIndex;

            selIndex = ChangeLanguage(digiClockLunarTypecomboBox);
            s = LanguageManager.Instance.Tr("ClockPlugin", "NLWYESW");
            digiClockLunarTypecomboBox.Items.Add(s);
            digiClockLunarTypecomboBox.SelectedIndex = selIndex;

            selIndex = ChangeLanguage(digiClockWeekTypeCombox);
            // Same three entries in the same order as AnalogWeektypeComBox.
            digiClockWeekTypeCombox.Items.Add("Monday");
            s = LanguageManager.Instance.Tr("ClockPlugin", "XqYi");
            digiClockWeekTypeCombox.Items.Add(s);
            digiClockWeekTypeCombox.Items.Add("Mon");
            digiClockWeekTypeCombox.SelectedIndex = selIndex;

            selIndex = ChangeLanguage(digiClockTimTypecomboBox);
            // Four time formats: two fixed patterns, then two translated ones. "DigiClockTimetype"
            // ranges from 0 to 3.
            digiClockTimTypecomboBox.Items.Add("HH:MM:SS");
            digiClockTimTypecomboBox.Items.Add("HH:MM");
            s = LanguageManager.Instance.Tr("ClockPlugin", "HHsMMfSSm");
            digiClockTimTypecomboBox.Items.Add(s);
            s = LanguageManager.Instance.Tr("ClockPlugin", "HHsMMf");
            digiClockTimTypecomboBox.Items.Add(s);
            digiClockTimTypecomboBox.SelectedIndex = selIndex;       
            #endregion

            // Same keep-the-index-and-refill step as ChangeLanguage, applied to the time-zone
            // list. On the first fill index 0 is selected.
            int selIndex1 = 0;
            if (timeZoneComBox.Items.Count > 0)
            {
                selIndex1 = timeZoneComBox.SelectedIndex;
                timeZoneComBox.Items.Clear();
            }
            // GetFormCombox supplies the zone list, so the meaning of a saved "timeZone" index
            // depends on the order it adds zones in.
            GetFormCombox aa = new GetFormCombox();
            aa.SetTimeZoneComBox(timeZoneComBox);
            // On the first fill this selects 0, which needs GetFormCombox to have added at least
            // one zone.
            timeZoneComBox.SelectedIndex = selIndex1;
            // Cleared only after every list has been restored. An exception thrown earlier in this
            // method would leave is_init_ true and stop all saving.
            is_init_ = false;
        }

        /// <summary>
        /// The translator subscription and SetForm run before the first WindowTranslated call. The
        /// three drawers are created only at the end, so nothing earlier in construction may use
        /// them.
        /// </summary>
        public ClockMainForm()
        {
            // Must come first, because every later step reads or writes the designer controls.
            InitializeComponent();          
            languages_ = LanguageManager.Instance;
            translator_ = languages_;
            translator_.Translated += new TranslateEventHandler(WindowTranslated);
            // The font lists are filled only once, here. Unlike the lists in WindowTranslated,
            // they are not rebuilt on a language change.
            SetForm();
            // The first call fills the lists and selects index 0 in each. node_ is still null, so
            // no handler can write anything.
            WindowTranslated(null, null);
            
            // Clips the tab control to the page area, which hides the tab headers. Pages are
            // switched only through clockTypeCombox.
            tabControl1.Region = new Region(new RectangleF(tabPage1.Left, tabPage1.Top, tabPage1.Width, tabPage1.Height));            
            tabControl1.SelectedIndex = 0;
            // The drawers are needed by drawClocktimer_Tick, InitDrawImage and SetPictureType,
            // none of which can run before the constructor returns.
            this.analogClock = new DrawAnalogColck();
            this.digitalClock = new DrawDigitalClock();
            this.pictureClock = new DrawPictureClock();
        }      
       
        /// <summary>
        /// Keeps the hidden tabs from being switched by keyboard. Arrow keys are swallowed while
        /// the tab control has focus, and Ctrl+Tab is swallowed anywhere on the form.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                // The four arrow cases return true only while the tab control itself has focus.
                // Arrow keys in the combo boxes and NumericUpDowns still reach them.
                case Keys.Down:
                    if (tabControl1.Focused)
                        return true;
                    break;
                case Keys.Left:
                    if (tabControl1.Focused)
                        return true;
                    break;
                case Keys.Right:
                    if (tabControl1.Focused)
                        return true;
                    break;
                case Keys.Up:
                    if (tabControl1.Focused)
                        return true;
                    break;
                // Returning true marks the key as handled, so the tab control never receives it.
                case (Keys.Control | Keys.Tab):
                    return true;
            }
            // Every other key goes through normal processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Releases nothing. node_ stays set after this returns, so a later user edit still reaches
        /// the last node.
        /// </summary>
        public void Finish()
        {

        }

        /// <summary>
        /// Loads one clock node into the controls. A node that is not an Area sets node_ to null,
        /// which turns every handler into a no-op until the next Init.
        /// </summary>
        public void Init(Node clock_node)
        {
            // node_ is replaced before the check. A null or non-Area argument therefore also drops
            // the node edited before.
            node_ = clock_node as Area;
            if (this.node_ == null)
            {
                return;
            }
            is_init_ = true;
            // Only SyntaxErrorException is caught. Any other exception, such as an out-of-range
            // SelectedIndex, leaves Init with the later controls still showing the previous node,
            // while finally still clears is_init_.
            try
            {
                // The tab is set here explicitly because is_init_ makes
                // clockTypeCombox_SelectedIndexChanged return before it can switch tabs.
                tabControl1.SelectedIndex = node_.GetAttribute2Int("ClockType");     
                // The ComboBox SelectedIndex setter throws ArgumentOutOfRangeException for a value
                // below -1 or at least the item count. Example: a stored ClockType of 3 fails with
                // the three items added in WindowTranslated.
                clockTypeCombox.SelectedIndex = node_.GetAttribute2Int("ClockType");

                // The zone is restored by position. The "timeZoneItemStr" text saved next to it is
                // not read here.
                timeZoneComBox.SelectedIndex = node_.GetAttribute2Int("timeZone");
                // A stored -1 is accepted and leaves the list with nothing selected.
                HourScaleComBox.SelectedIndex = node_.GetAttribute2Int("HourScaletype");
                MinuteScaleComBox.SelectedIndex = node_.GetAttribute2Int("MinuteScaletype");
                AnalogClocktextBox.Text = node_.GetAttribute2String("AnalogToptext");
                // Font and size positions index into the lists SetForm filled, so they load the
                // right font only while those lists keep their order.
                numberHourScaleFont.SelectedIndex = node_.GetAttribute2Int("numberHourScaleFontIndex");
                AnalogClockTopTextFont.SelectedIndex = node_.GetAttribute2Int("AnalogClockTopTextFontIndex");
                AnalogClockDateFont.SelectedIndex = node_.GetAttribute2Int("AnalogClockDateFontIndex");
                AnalogClockWeekFont.SelectedIndex = node_.GetAttribute2Int("AnalogClockWeekFontIndex");
                AnalogClockLunarFont.SelectedIndex = node_.GetAttribute2Int("AnalogClockLunarFontIndex");
          
                numberHourScaleFontSize.SelectedIndex = node_.GetAttribute2Int("numberHourScaleFontSize");
                AnalogClockTopTextFontSize.SelectedIndex = node_.GetAttribute2Int("AnalogClockTopTextFontSize");
                AnalogClockLunarFontSize.SelectedIndex = node_.GetAttribute2Int("AnalogClockLunarFontSize");
                AnalogClockDateFontSize.SelectedIndex = node_.GetAttribute2Int("AnalogClockDateFontSize");
                AnalogClockWeekFontSize.SelectedIndex = node_.GetAttribute2Int("AnalogClockWeekFontSize");

                AnalogLunartypeComBox.SelectedValue = node_.GetAttribute2Int("Analoglunartype");
                AnalogDatetypeComBox.SelectedIndex = node_.GetAttribute2Int("AnalogDatetype");
                AnalogWeektypeComBox.SelectedIndex = node_.GetAttribute2Int("AnalogWeektype");
                // Sets the value to a neighbour first and then to the stored value. Assigning a
                // NumericUpDown its current value changes nothing, so this detour makes sure the
                // control ends up showing the stored number. Example with the default Maximum of
                // 100: a stored 5 goes 6 then 5, and a stored 99 goes 98 then 99. A stored value
                // outside Minimum..Maximum makes the Value setter throw
                // ArgumentOutOfRangeException.
                if ((node_.GetAttribute2Int("AnalogSpace") + 1) < AnalogSpace.Maximum)
                {
                    AnalogSpace.Value = node_.GetAttribute2Int("AnalogSpace") + 1;
                }
                else
                {
                    AnalogSpace.Value = node_.GetAttribute2Int("AnalogSpace") - 1;
                }
                AnalogSpace.Value = node_.GetAttribute2Int("AnalogSpace");
                // Booleans are stored as the strings "true" and "false". Any other value loads as
                // unchecked.
                if (node_.GetAttribute2String("AnalogLunarinfo") == "true")
                {
                    AnalogLunarcheckBox.Checked = true;

                }
                else
                {
                    AnalogLunarcheckBox.Checked = false;

                }
                if (node_.GetAttribute2String("AnalogDateInfo") == "true")
                {
                    AnalogDatecheckBox.Checked = true;
                }
                else
                {
                    AnalogDatecheckBox.Checked = false;
                }
                if (node_.GetAttribute2String("AnalogWeekInfo") == "true")
                {
                    AnalogWeekcheckBox.Checked = true;
                }
                else
                {
                    AnalogWeekcheckBox.Checked = false;
                }
                if (node_.GetAttribute2String("AnalogSwap") == "true")
                {
                    AnalogSwapcheckBox.Checked = true;

                }
                else
                {
                    AnalogSwapcheckBox.Checked = false;

                }
       
                // Colours are stored as ARGB integers written with Color.ToArgb and restored with
                // Color.FromArgb.
                HouScaleColorButton.BackColor = Color.FromArgb(node_.GetAttribute2Int("HouScaleColor"));
                MinuteScaleColorButton.BackColor = Color.FromArgb(node_.GetAttribute2Int("MinuteScaleColor"));
                hadColorbutton.BackColor = Color.FromArgb(node_.GetAttribute2Int("HourHandColor"));
                MinuteHandColorButton.BackColor = Color.FromArgb(node_.GetAttribute2Int("MinuteHandColor"));
                SecondHandColorButon.BackColor = Color.FromArgb(node_.GetAttribute2Int("SecondHandColor"));
                AnalogClockTopTextColorButton.BackColor = Color.FromArgb(node_.GetAttribute2Int("AnalogClockTopTextColor"));
                AnalogLuanrColorButton.BackColor = Color.FromArgb(node_.GetAttribute2Int("AnalogLuanrColor"));
                AnalogDateColorButton.BackColor = Color.FromArgb(node_.GetAttribute2Int("AnalogDateColor"));
                AnalogWeekColorButton.BackColor = Color.FromArgb(node_.GetAttribute2Int("AnalogWeekColor"));
        
                // The digital page is loaded whatever ClockType is, so switching type later shows
                // that node's saved digital settings.
                DigitalClockTopTextBox.Text = node_.GetAttribute2String("DigitalToptext");
                DigtalClockTopTextFontCombox.SelectedIndex = node_.GetAttribute2Int("DigtalClockTopTextFontIndex");
                DigiClockDateFontcomBox.SelectedIndex = node_.GetAttribute2Int("DigiClockDateFontIndex");
                digiClockTimeFontcomboBox.SelectedIndex = node_.GetAttribute2Int("DigiClockTimeFontIndex");
                digiClockWeekFontCombox.SelectedIndex = node_.GetAttribute2Int("DigiClockWeekFontIndex");
                digiClockLunarFontcomboBox.SelectedIndex = node_.GetAttribute2Int("DigiClockLunarFontIndex");
                DigitalClockTopTextFontSizeCombox.SelectedIndex = node_.GetAttribute2Int("DigtalClockTopTextFontSize");
                digiClockdateFontSizeComBox.SelectedIndex = node_.GetAttribute2Int("DigiClockDateFontSize");
                digiClockTimeFontSizecomboBox.SelectedIndex = node_.GetAttribute2Int("DigiClockTimeSize");
                digiClockWeekFontSizeCombox.SelectedIndex = node_.GetAttribute2Int("DigiClockWeekSize");
                digiClockLunarFontSizecomboBox.SelectedIndex = node_.GetAttribute2Int("DigiClockLunarSize");
                digiClockDatetypeCombox.SelectedIndex = node_.GetAttribute2Int("DigiClockDatetype");
                digiClockTimTypecomboBox.SelectedIndex = node_.GetAttribute2Int("DigiClockTimetype");
                digiClockWeekTypeCombox.SelectedIndex = node_.GetAttribute2Int("DigiClockWeektype");
                digiClockLunarTypecomboBox.SelectedIndex = node_.GetAttribute2Int("DigiClocklunartype");
                DigitalTopTextColorButton.BackColor = Color.FromArgb(node_.GetAttribute2Int("DigitalTopTextColor"));
                digClockdateColorButton.BackColor = Color.FromArgb(node_.GetAttribute2Int("DigiClockDateColor"));
                digiClockTimeColorButton.BackColor = Color.FromArgb(node_.GetAttribute2Int("DigiClockTimeColor"));
                digiClockWeekColorButton.BackColor = Color.FromArgb(node_.GetAttribute2Int("DigiClockWeekColor"));
                digiClockLunarColorButton.BackColor = Color.FromArgb(node_.GetAttribute2Int("DigiClockLunarColor"));

                
                // Same neighbour-then-value step as for AnalogSpace, applied to "digitalSpace".
                if ((node_.GetAttribute2Int("digitalSpace") + 1) < digitalSpace.Maximum)
                {
                    digitalSpace.Value = node_.GetAttribute2Int("digitalSpace") + 1;
                }
                else
                {
                    digitalSpace.Value = node_.GetAttribute2Int("digitalSpace") - 1;
                }
                digitalSpace.Value = node_.GetAttribute2Int("digitalSpace");
                if (node_.GetAttribute2String("digiSwapcheck") == "true")
                {
                    digiSwapcheckBox.Checked = true;

                }
                else
                {
                    digiSwapcheckBox.Checked = false;
                }
                if (node_.GetAttribute2String("MultiSinglecheck") == "true")
                {
                    digitalClockMultiSinglecheckBox.Checked = true;

                }
                else
                {
                    digitalClockMultiSinglecheckBox.Checked = false;
                }
                if (node_.GetAttribute2String("digiTopTextCheck") == "true")
                {
                    digitalClocktopTextCheckBox.Checked = true;

                }
                else
                {
                    digitalClocktopTextCheckBox.Checked = false;

                }
                if (node_.GetAttribute2String("digiDatecheck") == "true")
                {
                    digiClockDatecheckBox.Checked = true;

                }
                else
                {
                    digiClockDatecheckBox.Checked = false;

                }
                if (node_.GetAttribute2String("digiTimeCheck") == "true")
                {
                    digiClockTimecheckBox.Checked = true;

                }
                else
                {
                    digiClockTimecheckBox.Checked = false;

                }
                if (node_.GetAttribute2String("digiWeekCheck") == "true")
                {
                    digiClockWeekcheckBox.Checked = true;

                }
                else
                {
                    digiClockWeekcheckBox.Checked = false;

                }
                if (node_.GetAttribute2String("digiLunarCheck") == "true")
                {
                    digiClockLunarcheckBox.Checked = true;

                }
                else
                {
                    digiClockLunarcheckBox.Checked = false;

                }
                // 0 means 24-hour; any other value selects 12-hour.
                if (node_.GetAttribute2Int("digiTimeStyle24or12") == 0)
                {
                    // Checking one button unchecks the other through the shared group box. Both
                    // CheckedChanged handlers fire but return early under is_init_.
                    radioButton24h.Checked = true;

                }
                else
                {
                    radioButton12h.Checked = true;
                }
            
            }
            catch (SyntaxErrorException)
            {
            }
            finally
            {
                // Runs on every exit from the try, so a thrown exception still re-enables saving.
                is_init_ = false;
            }
        }
       

        /// <summary>
        /// Leaving the field resets its display to the value stored in the node, using the same
        /// neighbour-then-value step as Init. is_init_ keeps these assignments from being written
        /// back.
        /// </summary>
        private void AnalogSpace_Leave(object sender, EventArgs e)
        {
            if (node_ == null)
            {
                return;
            }
            // The next three assignments raise ValueChanged, and is_init_ keeps
            // AnalogSpace_ValueChanged from storing the temporary neighbour value.
            is_init_ = true;
            if ((node_.GetAttribute2Int("AnalogSpace") + 1) < AnalogSpace.Maximum)
            {
                AnalogSpace.Value = node_.GetAttribute2Int("AnalogSpace") + 1;
            }
            else
            {
                AnalogSpace.Value = node_.GetAttribute2Int("AnalogSpace") - 1;
            }
            AnalogSpace.Value = node_.GetAttribute2Int("AnalogSpace");
            // Cleared directly rather than in finally. An exception from the Value setter would
            // leave saving switched off.
            is_init_ = false;
        }

        /// <summary>
        /// Mirrors AnalogSpace_Leave for the digital page's "digitalSpace" attribute, with the same
        /// is_init_ guard around the three assignments.
        /// </summary>
        private void digitalSpace_Leave(object sender, EventArgs e)
        {
            if (node_ == null)
            {
                return;
            }
            is_init_ = true;
            if ((node_.GetAttribute2Int("digitalSpace") + 1) < digitalSpace.Maximum)
            {
                digitalSpace.Value = node_.GetAttribute2Int("digitalSpace") + 1;
            }
            else
            {
                digitalSpace.Value = node_.GetAttribute2Int("digitalSpace") - 1;
            }
            digitalSpace.Value = node_.GetAttribute2Int("digitalSpace");
            is_init_ = false;
        }
  
        /// <summary>
        /// Fills the font-name and font-size lists. Stored font and size indices are positions in
        /// these lists, so the list contents must match the ones used when the node was saved.
        /// </summary>
        private void SetForm()
        {
            // One helper fills all twenty lists, so every font list matches every other, and so
            // does every size list.
            GetFormCombox df = new GetFormCombox();
            df.SetFontComBox(numberHourScaleFont);
            df.SetFontComBox(AnalogClockDateFont);
            df.SetFontComBox(AnalogClockLunarFont);
            df.SetFontComBox(AnalogClockTopTextFont);
            df.SetFontComBox(AnalogClockWeekFont);
            df.SetFontSizeComBox(numberHourScaleFontSize);
            df.SetFontSizeComBox(AnalogClockDateFontSize);
            df.SetFontSizeComBox(AnalogClockLunarFontSize);
            df.SetFontSizeComBox(AnalogClockTopTextFontSize);
            df.SetFontSizeComBox(AnalogClockWeekFontSize);
            // Red matches the designer default. Init overwrites it from "AnalogDateColor" once a
            // node is loaded.
            AnalogDateColorButton.BackColor = Color.Red;


            df.SetFontComBox(DigtalClockTopTextFontCombox);
            df.SetFontComBox(DigiClockDateFontcomBox);
            df.SetFontComBox(digiClockTimeFontcomboBox);
            df.SetFontComBox(digiClockWeekFontCombox);
            df.SetFontComBox(digiClockLunarFontcomboBox);
            df.SetFontSizeComBox(DigitalClockTopTextFontSizeCombox);
            df.SetFontSizeComBox(digiClockdateFontSizeComBox);
            df.SetFontSizeComBox(digiClockTimeFontSizecomboBox);
            df.SetFontSizeComBox(digiClockWeekFontSizeCombox);
            df.SetFontSizeComBox(digiClockLunarFontSizecomboBox);
        }
    
        /// <summary>
        /// Maps a saved time-zone string back to a list position. FindString matches by prefix,
        /// without regard to case, and returns -1 when nothing matches.
        /// </summary>
        public int GetTimeZoneIndex(string str)
        {
            // With startIndex 0 the search starts after item 0 and wraps round, so item 0 is
            // tested last. When several zones share the prefix, a later one is returned before
            // item 0.
            return timeZoneComBox.FindString(str, 0);
        }
        /// <summary>
        /// Throws ArgumentOutOfRangeException for an index outside the list.
        /// </summary>
        public string GetTimeZoneIndexString(int index)
        {
            // Returns the display text of the item, the same text
            // timeZoneComBox_SelectedIndexChanged saves as "timeZoneItemStr".
            return timeZoneComBox.Items[index].ToString();
        }

        /// <summary>
        /// Saves both the index and the display text, so a zone can also be looked up by text with
        /// GetTimeZoneIndex.
        /// </summary>
        private void timeZoneComBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            // The position is written first and the display text second.
            node_.SetAttribute("timeZone", timeZoneComBox.SelectedIndex);
            node_.SetAttribute("timeZoneItemStr",timeZoneComBox.SelectedItem.ToString());
        }
        /// <summary>
        /// Wired to Click rather than CheckedChanged, so only user clicks reach here. Setting
        /// Checked from code, as Init does, never writes to the node.
        /// </summary>
        private void AnalogSwapcheckBox_Click(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            // CheckBox toggles Checked before it raises Click, so this reads the state the user
            // just chose.
            if (AnalogSwapcheckBox.Checked)
            {
                node_.SetAttribute("AnalogSwap", "true");
            }
            else
            {
                node_.SetAttribute("AnalogSwap", "false");
            }
        }

        private void AnalogSpace_ValueChanged(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            // Value is a decimal. The cast keeps its whole part, which with the default of zero
            // decimal places is the full value.
            int space = (int)AnalogSpace.Value;
            node_.SetAttribute("AnalogSpace", space);
        }

        /// <summary>
        /// Also wired to Click, so only user clicks are saved. The attribute is chosen by the
        /// sender's Name string, so renaming one of these check boxes silently stops it from
        /// saving.
        /// </summary>
        private void SetAnalogDrawInfo(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            // The cast throws InvalidCastException if this handler is ever wired to something
            // other than a CheckBox.
            CheckBox cb = (CheckBox)sender;
            string name = cb.Name;
            // Each branch reads its own named field, not cb. Because the branch was chosen by
            // name, both refer to the same control.
            if (name == "AnalogLunarcheckBox")
            {
                if (AnalogLunarcheckBox.Checked)
                {
                    node_.SetAttribute("AnalogLunarinfo", "true");
                }
                else
                {
                    node_.SetAttribute("AnalogLunarinfo", "false");
                }
            }
            else if (name == "AnalogDatecheckBox")
            {
                if (AnalogDatecheckBox.Checked)
                {
                    node_.SetAttribute("AnalogDateInfo", "true");
                }
                else
                {
                    node_.SetAttribute("AnalogDateInfo", "false");
                }

            }
            else if (name == "AnalogWeekcheckBox")
            {
                if (AnalogWeekcheckBox.Checked)
                {
                    node_.SetAttribute("AnalogWeekInfo", "true");
                }
                else
                {
                    node_.SetAttribute("AnalogWeekInfo", "false");
                }

            }
        }

        /// <summary>
        /// Stores the selected list position, not a point size. The attribute is chosen by the
        /// sender's Name string.
        /// </summary>
        private void SetAnalogClockFontSize(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            ComboBox cb = (ComboBox)sender;
            if (cb == null)
            {
                return;
            }
            string name = cb.Name;
            // Example: choosing the third size stores 2, whatever point size that item shows.
            int index = cb.SelectedIndex;
            if (name == "numberHourScaleFontSize")
            {
                node_.SetAttribute("numberHourScaleFontSize", index);
            }
            else if (name == "AnalogClockTopTextFontSize")
            {
                node_.SetAttribute("AnalogClockTopTextFontSize", index);
            }
            else if (name == "AnalogClockLunarFontSize")
            {
                node_.SetAttribute("AnalogClockLunarFontSize", index);               
            }
            else if (name == "AnalogClockDateFontSize")
            {
                node_.SetAttribute("AnalogClockDateFontSize", index);
            }
            else if (name == "AnalogClockWeekFontSize")
            {
                node_.SetAttribute("AnalogClockWeekFontSize", index);               
            }
        }

        /// <summary>
        /// Stores both the font name and its list position. Init restores only the position, so
        /// reordering the font list changes which font a saved node shows.
        /// </summary>
        private void SetAnalogClockFont(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            ComboBox cb = (ComboBox)sender;
            if (cb == null)
            {
                return;
            }
            string name = cb.Name;
            string  font = cb.SelectedItem.ToString();
            if (font == null)
            {
                font = "宋体";
            }
            // Each font box writes a name key and an "Index" key. Init reads back only the "Index"
            // key.
            if (name == "numberHourScaleFont")
            {
                node_.SetAttribute("numberHourScaleFont", font);
                node_.SetAttribute("numberHourScaleFontIndex", cb.SelectedIndex);
            }
            else if (name == "AnalogClockTopTextFont")
            {
                node_.SetAttribute("AnalogClockTopTextFont", font);
                node_.SetAttribute("AnalogClockTopTextFontIndex", cb.SelectedIndex);
            }
            else if (name == "AnalogClockLunarFont")
            {
                node_.SetAttribute("AnalogClockLunarFont", font);
                node_.SetAttribute("AnalogClockLunarFontIndex", cb.SelectedIndex);
            }
            else if (name == "AnalogClockDateFont")
            {
                node_.SetAttribute("AnalogClockDateFont", font);
                node_.SetAttribute("AnalogClockDateFontIndex", cb.SelectedIndex);
            }
            else if (name == "AnalogClockWeekFont")
            {
                node_.SetAttribute("AnalogClockWeekFont", font);
                node_.SetAttribute("AnalogClockWeekFontIndex", cb.SelectedIndex);
            }
        }
        
        /// <summary>
        /// The dialog opens on the stored colour. The node and the button change only on OK; Cancel
        /// leaves both as they were. node_ must be non-null, and every caller checks it first.
        /// </summary>
        private void SetColorDialog(Button buton, string key)
        {
            // The stored ARGB integer seeds the dialog. Example: -65536 is 0xFFFF0000, which is
            // opaque red.
            colorDialog1.Color = Color.FromArgb(node_.GetAttribute2Int(key));
            // ShowDialog is modal, so this handler blocks until the dialog closes.
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                // The node is written before the button, and both take the same Color value.
                node_.SetAttribute(key,colorDialog1.Color.ToArgb());
                buton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Dispatches by reference to the sending button, so this handler does not depend on
        /// control names.
        /// </summary>
        private void SetAnalogClockColor(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            // Each matched button passes its own attribute key. A button that matches none of the
            // branches does nothing.
            if (hadColorbutton == sender)
            {
                SetColorDialog(hadColorbutton, "HourHandColor");
            }
            else if (sender == MinuteHandColorButton)
            {
                SetColorDialog(MinuteHandColorButton, "MinuteHandColor"); 

            }
            else if (sender == SecondHandColorButon)
            {
                SetColorDialog(SecondHandColorButon, "SecondHandColor"); 

            }
            else if (sender == HouScaleColorButton)
            {
                SetColorDialog(HouScaleColorButton, "HouScaleColor");                

            }
            else if (sender == MinuteScaleColorButton)
            {
                SetColorDialog(MinuteScaleColorButton, "MinuteScaleColor");                 

            }
            else if (sender == AnalogClockTopTextColorButton)
            {
                SetColorDialog(AnalogClockTopTextColorButton, "AnalogClockTopTextColor");

            }
            else if (sender == AnalogLuanrColorButton)
            {
                SetColorDialog(AnalogLuanrColorButton, "AnalogLuanrColor");

            }
            else if (sender == AnalogDateColorButton)
            {
                SetColorDialog(AnalogDateColorButton, "AnalogDateColor");

            }
            else if (sender == AnalogWeekColorButton)
            {
                SetColorDialog(AnalogWeekColorButton, "AnalogWeekColor");

            }
        }

        /// <summary>
        /// DroppedDown is read before the tab switch. Afterwards the list is reopened if it was
        /// open, and focus is returned to the combo box.
        /// </summary>
        private void clockTypeCombox_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool drop = clockTypeCombox.DroppedDown;
            if ((node_ == null) || (is_init_))
            {
                return;
            }
            // Indices 0, 1 and 2 select the analog, digital and picture pages. These match the
            // ClockType cases in drawClocktimer_Tick.
            int index = clockTypeCombox.SelectedIndex;
            // The switch maps 0, 1 and 2 to the same tab indices. Anything else, such as -1 from a
            // cleared selection, shows the analog page.
            switch (index)
            {
                case 0:
                    tabControl1.SelectedIndex = 0;
                    break;
                case 1:
                    tabControl1.SelectedIndex = 1;
                    break;
                case 2:
                    tabControl1.SelectedIndex = 2;
                    break;
                default:
                    // In that case ClockType is still saved as the raw index. For -1,
                    // drawClocktimer_Tick then returns the blank bitmap.
                    tabControl1.SelectedIndex = 0;
                    break;
            }
            if (drop)
            {
                // Reopens the list so the user can keep browsing clock types after the page
                // switch.
                clockTypeCombox.DroppedDown = true;
            }
            clockTypeCombox.Focus();
            if (node_ != null)
            {
                // The node is written after the page switch. The stored index is the raw
                // SelectedIndex, not the tab index.
                node_.SetAttribute("ClockType", index);
            }
        }

        private void AnalogLunartypeComBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            // Stores the position, which is always 0 with the single lunar item.
            node_.SetAttribute("Analoglunartype", AnalogLunartypeComBox.SelectedIndex);
        }

        private void AnalogDatetypeComBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            // Example: choosing "DD/MM/YYYY" stores 2.
            node_.SetAttribute("AnalogDatetype", AnalogDatetypeComBox.SelectedIndex);
        }

        private void AnalogWeektypeComBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            node_.SetAttribute("AnalogWeektype", AnalogWeektypeComBox.SelectedIndex);
        }

        private void HourScaleComBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            // Example: choosing the "Square" item stores 2 as "HourScaletype".
            node_.SetAttribute("HourScaletype", HourScaleComBox.SelectedIndex);
        }

        private void MinuteScaleComBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            node_.SetAttribute("MinuteScaletype", MinuteScaleComBox.SelectedIndex);
        }

        private void AnalogClocktextBox_TextChanged(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
             // Writes the whole text on every keystroke, so the node always matches the box.
             node_.SetAttribute("AnalogToptext", AnalogClocktextBox.Text);
           
        }

        private void DigitalClockTopTextBox_TextChanged(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            // Same per-keystroke write as the analog top text, under the "DigitalToptext" key.
            node_.SetAttribute("DigitalToptext", DigitalClockTopTextBox.Text);
        }

        /// <summary>
        /// Same scheme as SetAnalogClockFont, for the digital page. digiClockTimeFontcomboBox
        /// raises this on SelectedValueChanged, while the other boxes use SelectedIndexChanged.
        /// </summary>
        private void SetDigiClockFont(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            ComboBox cb = (ComboBox)sender;
            if (cb == null)
            {
                return;
            }
            string name = cb.Name;
            string font = cb.SelectedItem.ToString();
            if (font == null)
            {
                font = "宋体";
            }
            if (name == "DigtalClockTopTextFontCombox")
            {
                // The attribute keys start with "Digtal", and they must match the
                // "DigtalClockTopTextFontIndex" name read in Init.
                node_.SetAttribute("DigtalClockTopTextFont", font);
                node_.SetAttribute("DigtalClockTopTextFontIndex", cb.SelectedIndex);
            }
            else if (name == "DigiClockDateFontcomBox")
            {
                node_.SetAttribute("DigiClockDateFont", font);
                node_.SetAttribute("DigiClockDateFontIndex", cb.SelectedIndex);
            }
            else if (name == "digiClockTimeFontcomboBox")
            {
                node_.SetAttribute("DigiClockTimeFont", font);
                node_.SetAttribute("DigiClockTimeFontIndex", cb.SelectedIndex);
            }
            else if (name == "digiClockWeekFontCombox")
            {
                node_.SetAttribute("DigiClockWeekFont", font);
                node_.SetAttribute("DigiClockWeekFontIndex", cb.SelectedIndex);
            }
            else if (name == "digiClockLunarFontcomboBox")
            {
                node_.SetAttribute("DigiClockLunarFont", font);
                node_.SetAttribute("DigiClockLunarFontIndex", cb.SelectedIndex);
            }
        }

        /// <summary>
        /// Stores list positions. The attribute names differ from the control names (for example
        /// "DigiClockTimeSize"), and they must match the names read in Init.
        /// </summary>
        private void SetDigiColockFontSize(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }

            ComboBox cb = (ComboBox)sender;
            if (cb == null)
            {
                return;
            }
            string name = cb.Name;
            int index = cb.SelectedIndex;
            if (name == "DigitalClockTopTextFontSizeCombox")
            {
                // The size key for the top text also starts with "Digtal", matching what Init
                // reads.
                node_.SetAttribute("DigtalClockTopTextFontSize", index);
            }
            else if (name == "digiClockdateFontSizeComBox")
            {
                node_.SetAttribute("DigiClockDateFontSize", index);
            }
            else if (name == "digiClockTimeFontSizecomboBox")
            {
                node_.SetAttribute("DigiClockTimeSize", index);
            }
            else if (name == "digiClockWeekFontSizeCombox")
            {
                node_.SetAttribute("DigiClockWeekSize", index);
            }
            else if (name == "digiClockLunarFontSizecomboBox")
            {
                node_.SetAttribute("DigiClockLunarSize", index);
            }
        }

        /// <summary>
        /// Stores the format's list position. It must line up with the item order built in
        /// WindowTranslated.
        /// </summary>
        private void SetDigiClockInfoType(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            ComboBox cb = (ComboBox)sender;
            if (cb == null)
            {
                return;
            }
            string name = cb.Name;
            int index = cb.SelectedIndex;
            // The lunar key below is written "DigiClocklunartype", with a lower-case l, the same
            // way Init reads it.
            if (name == "digiClockDatetypeCombox")
            {
                node_.SetAttribute("DigiClockDatetype", index);
            }
            else if (name == "digiClockTimTypecomboBox")
            {
                node_.SetAttribute("DigiClockTimetype", index);
            }
            else if (name == "digiClockWeekTypeCombox")
            {
                node_.SetAttribute("DigiClockWeektype", index);
            }
            else if (name == "digiClockLunarTypecomboBox")
            {
                node_.SetAttribute("DigiClocklunartype", index);
            }
        }

        private void SetDigiClockInfoColor(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            // Dispatches by reference like SetAnalogClockColor. Each button has its own colour
            // key.
            if (sender == DigitalTopTextColorButton)
            {
                SetColorDialog(DigitalTopTextColorButton, "DigitalTopTextColor");
            }
            else if (sender == digClockdateColorButton)
            {
                SetColorDialog(digClockdateColorButton, "DigiClockDateColor");
            }
            else if (sender == digiClockTimeColorButton)
            {
                SetColorDialog(digiClockTimeColorButton, "DigiClockTimeColor");
            }
            else if (sender == digiClockWeekColorButton)
            {
                SetColorDialog(digiClockWeekColorButton, "DigiClockWeekColor");
            }
            else if (sender == digiClockLunarColorButton)
            {
                SetColorDialog(digiClockLunarColorButton, "DigiClockLunarColor");
            }
        }
        /// <summary>
        /// These check boxes are wired to Click, so only user clicks are saved. Each sender maps to
        /// its own "true"/"false" attribute.
        /// </summary>
        private void SetDigiClockInfoSymbel(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            // Like the analog Click handlers, each branch reads Checked after the toggle, so the
            // stored string is the new state.
            if (sender == digiClockDatecheckBox)
            {
                if (digiClockDatecheckBox.Checked)
                {
                    node_.SetAttribute("digiDatecheck", "true");
                }
                else
                {
                    node_.SetAttribute("digiDatecheck", "false");
                }
            }
            else if (sender == digiClockTimecheckBox)
            {
                if (digiClockTimecheckBox.Checked)
                {
                    node_.SetAttribute("digiTimeCheck", "true");
                }
                else
                {
                    node_.SetAttribute("digiTimeCheck", "false");
                }
            }
            else if (sender == digiClockWeekcheckBox)
            {
                if (digiClockWeekcheckBox.Checked)
                {
                    node_.SetAttribute("digiWeekCheck", "true");
                }
                else
                {
                    node_.SetAttribute("digiWeekCheck", "false");
                }
            }
            else if (sender == digiClockLunarcheckBox)
            {
                if (digiClockLunarcheckBox.Checked)
                {
                    node_.SetAttribute("digiLunarCheck", "true");
                }
                else
                {
                    node_.SetAttribute("digiLunarCheck", "false");
                }
            }
            else if (sender == digiSwapcheckBox)
            {
                if (digiSwapcheckBox.Checked)
                {
                    node_.SetAttribute("digiSwapcheck", "true");
                }
                else
                {
                    node_.SetAttribute("digiSwapcheck", "false");
                }
            }
            else if (sender == digitalClockMultiSinglecheckBox)
            {
                if (digitalClockMultiSinglecheckBox.Checked)
                {
                    node_.SetAttribute("MultiSinglecheck", "true");
                }
                else
                {
                    node_.SetAttribute("MultiSinglecheck", "false");
                }
            }
            else if (sender == digitalClocktopTextCheckBox)
            {
                if (digitalClocktopTextCheckBox.Checked)
                {
                    node_.SetAttribute("digiTopTextCheck", "true");
                }
                else
                {
                    node_.SetAttribute("digiTopTextCheck", "false");
                }
            }
        }

        private void digitalSpace_ValueChanged(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            // Writes on every change, including each arrow-button step the user makes.
            int space = (int)digitalSpace.Value;
            node_.SetAttribute("digitalSpace", space);
        }
        /// <summary>
        /// The button's Name is saved as the picture type, so renaming a picbutton changes the
        /// stored value. The picture drawer is reloaded at once so the new image takes effect.
        /// </summary>
        private void SetPictureType(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            Button button = (Button)sender;
            // Example: clicking picbutton7 stores the string "picbutton7".
            string buttonkind = button.Name;
            node_.SetAttribute("pictureClockType", buttonkind);
            // pictureClock is created in the constructor, so it exists by the time any click can
            // arrive.
            pictureClock.InitImage(node_);
        }

        /// <summary>
        /// Renders one frame for the given node, not for node_. Returns null for a null node and a
        /// blank 256×256 bitmap for an unknown ClockType. FrameSymbel and FrameHeight reach only
        /// the analog and digital drawers.
        /// </summary>
        public Bitmap drawClocktimer_Tick(Node node, int FrameSymbel, int FrameHeight)
        {
            if (node == null)
            {
                return null;
            }
           Bitmap map;
            // The drawer is chosen per call from the node's current attribute. A ClockType change
            // saved by clockTypeCombox shows on the next frame without any other step.
            switch (node.GetAttribute2Int("ClockType"))
            {
                case 0:
                    map = analogClock.DrawAnalogClock(node,FrameSymbel,FrameHeight);
                    break;
                case 1:
                    map = digitalClock.DrawDigitalClockFunction(node, FrameSymbel, FrameHeight);
                    break;
                case 2:
                    // The picture drawer takes only the node. It relies on InitImage having run,
                    // from InitDrawImage or SetPictureType.
                    map = pictureClock.PiantPictureClock(node);
                    break;
                default:
                    // The default case covers every value other than 0, 1 and 2, including -1.
                    map = new Bitmap(256, 256);
                    break;
            }
            return map;
        }

        /// <summary>
        /// Prepares all three drawers for the node, whatever its ClockType is.
        /// </summary>
        public void InitDrawImage(Node node)
        {
            // Each drawer reads the node's attributes for its own clock type.
            analogClock.GetDrawClockInfoValue(node);
            digitalClock.InitDigitalClockValue(node);
            // SetPictureType also calls this after a picture change.
            pictureClock.InitImage(node);
        }

        /// <summary>
        /// Created at the end of the constructor and never replaced, so they are shared by every
        /// node drawn through this form.
        /// </summary>
        private DrawAnalogColck analogClock;
        private DrawDigitalClock digitalClock;
        private DrawPictureClock pictureClock;

        /// <summary>
        /// Both radio buttons handle CheckedChanged, so one switch raises two events. Both write
        /// the same value (0 for 24-hour, 1 for 12-hour), so the result does not depend on their
        /// order.
        /// </summary>
        private void radioButton24h_CheckedChanged(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            // With both handlers attached, a switch writes the same value twice: 0 when 24h is
            // checked, 1 otherwise.
            if (radioButton24h.Checked)
            {
                node_.SetAttribute("digiTimeStyle24or12", 0);
            }
            else
            {
                node_.SetAttribute("digiTimeStyle24or12", 1);
            }
        }

        private void radioButton12h_CheckedChanged(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            // Mirrors radioButton24h_CheckedChanged with the values reversed, so both handlers
            // always agree on the stored number.
            if (radioButton12h.Checked)
            {
                node_.SetAttribute("digiTimeStyle24or12", 1);
            }
            else
            {
                node_.SetAttribute("digiTimeStyle24or12", 0);
            }
        }


        /// <summary>
        /// The node being edited. It is null until Init receives an Area, and every change handler
        /// returns early while it is null.
        /// </summary>
        private Area node_;
    }
}
