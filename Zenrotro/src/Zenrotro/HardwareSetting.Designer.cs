namespace Zenrotro
{
    partial class HardwareSetting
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HardwareSetting));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ModuleInformation_T = new System.Windows.Forms.GroupBox();
            this.DecodingMode = new System.Windows.Forms.Label();
            this.DecodingMode_T = new System.Windows.Forms.Label();
            this.OEPolarityBtn = new System.Windows.Forms.Button();
            this.OEPolarity = new System.Windows.Forms.Label();
            this.OEPolarity_T = new System.Windows.Forms.Label();
            this.DataPolarityBtn = new System.Windows.Forms.Button();
            this.DataPolarity = new System.Windows.Forms.Label();
            this.DataPolarity_T = new System.Windows.Forms.Label();
            this.ScanMode = new System.Windows.Forms.Label();
            this.ScanMode_T = new System.Windows.Forms.Label();
            this.ModuleSize = new System.Windows.Forms.Label();
            this.ModuleSize_T = new System.Windows.Forms.Label();
            this.ModuleType = new System.Windows.Forms.Label();
            this.ModuleType_T = new System.Windows.Forms.Label();
            this.PerformanceSettings_T = new System.Windows.Forms.GroupBox();
            this.EffectiveBrightness = new System.Windows.Forms.Label();
            this.EffectiveBrightness_T = new System.Windows.Forms.Label();
            this.RefreshRate = new System.Windows.Forms.Label();
            this.RefreshRate_T = new System.Windows.Forms.Label();
            this.OE = new System.Windows.Forms.Label();
            this.OE_T = new System.Windows.Forms.Label();
            this.BrightnessTips = new System.Windows.Forms.Label();
            this.Brightness = new System.Windows.Forms.TrackBar();
            this.Brightness_T = new System.Windows.Forms.Label();
            this.GamaTips = new System.Windows.Forms.Label();
            this.Gama = new System.Windows.Forms.TrackBar();
            this.Gama_T = new System.Windows.Forms.Label();
            this.DisplayMode = new System.Windows.Forms.ComboBox();
            this.DisplayMode_T = new System.Windows.Forms.Label();
            this.Gradation = new System.Windows.Forms.ComboBox();
            this.Gradation_T = new System.Windows.Forms.Label();
            this.Frequency = new System.Windows.Forms.ComboBox();
            this.Frequency_T = new System.Windows.Forms.Label();
            this.SmartSettingBtn = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.CardSettingGroupBox = new System.Windows.Forms.Panel();
            this.QuickConnect = new System.Windows.Forms.GroupBox();
            this.TL2R = new System.Windows.Forms.Button();
            this.TR2D = new System.Windows.Forms.Button();
            this.TR2L = new System.Windows.Forms.Button();
            this.TL2D = new System.Windows.Forms.Button();
            this.RD2U = new System.Windows.Forms.Button();
            this.BR2L = new System.Windows.Forms.Button();
            this.BL2R = new System.Windows.Forms.Button();
            this.LB2U = new System.Windows.Forms.Button();
            this.Undo = new System.Windows.Forms.Button();
            this.CardInfoGb = new System.Windows.Forms.GroupBox();
            this.Number_T = new System.Windows.Forms.Label();
            this.CardHeight_T = new System.Windows.Forms.Label();
            this.CardWidth_T = new System.Windows.Forms.Label();
            this.CardWidth = new System.Windows.Forms.NumericUpDown();
            this.EmptyCard = new System.Windows.Forms.CheckBox();
            this.HeightEqual = new System.Windows.Forms.Button();
            this.WidthEqual = new System.Windows.Forms.Button();
            this.CardNunmber_V = new System.Windows.Forms.NumericUpDown();
            this.CardHeight = new System.Windows.Forms.NumericUpDown();
            this.Reset = new System.Windows.Forms.Button();
            this.CardNumber = new System.Windows.Forms.GroupBox();
            this.ColSize = new System.Windows.Forms.NumericUpDown();
            this.ColSize_T = new System.Windows.Forms.Label();
            this.RowSize = new System.Windows.Forms.NumericUpDown();
            this.RowSize_T = new System.Windows.Forms.Label();
            this.ComplexScreenBtn = new System.Windows.Forms.RadioButton();
            this.StandardScreenBtn = new System.Windows.Forms.RadioButton();
            this.StandardScreenTable = new System.Windows.Forms.DataGridView();
            this.M_GB = new System.Windows.Forms.GroupBox();
            this.M_Height = new System.Windows.Forms.NumericUpDown();
            this.M_Height_T = new System.Windows.Forms.Label();
            this.M_Width = new System.Windows.Forms.NumericUpDown();
            this.M_Width_T = new System.Windows.Forms.Label();
            this.ComplexScreenTable = new System.Windows.Forms.DataGridView();
            this.X = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Y = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Width = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Height = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ComplexScreenSize = new System.Windows.Forms.NumericUpDown();
            this.ComplexScreenSize_T = new System.Windows.Forms.Label();
            this.SendBtn = new System.Windows.Forms.Button();
            this.SaveBtn = new System.Windows.Forms.Button();
            this.LoadBtn = new System.Windows.Forms.Button();
            this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.DevConnectTips = new System.Windows.Forms.Label();
            this.FindCard = new System.Windows.Forms.Button();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.CheckTimer = new System.Windows.Forms.Timer(this.components);
            this.Exit = new System.Windows.Forms.Button();
            this.SendProgress = new System.Windows.Forms.ProgressBar();
            this.SendStatus = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.ModuleInformation_T.SuspendLayout();
            this.PerformanceSettings_T.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Brightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gama)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.CardSettingGroupBox.SuspendLayout();
            this.QuickConnect.SuspendLayout();
            this.CardInfoGb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CardWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CardNunmber_V)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CardHeight)).BeginInit();
            this.CardNumber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ColSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RowSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StandardScreenTable)).BeginInit();
            this.M_GB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.M_Height)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.M_Width)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComplexScreenTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComplexScreenSize)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(2, 26);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(781, 535);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ModuleInformation_T);
            this.tabPage1.Controls.Add(this.PerformanceSettings_T);
            this.tabPage1.Controls.Add(this.SmartSettingBtn);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(773, 510);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Hardware Setting";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ModuleInformation_T
            // 
            this.ModuleInformation_T.Controls.Add(this.DecodingMode);
            this.ModuleInformation_T.Controls.Add(this.DecodingMode_T);
            this.ModuleInformation_T.Controls.Add(this.OEPolarityBtn);
            this.ModuleInformation_T.Controls.Add(this.OEPolarity);
            this.ModuleInformation_T.Controls.Add(this.OEPolarity_T);
            this.ModuleInformation_T.Controls.Add(this.DataPolarityBtn);
            this.ModuleInformation_T.Controls.Add(this.DataPolarity);
            this.ModuleInformation_T.Controls.Add(this.DataPolarity_T);
            this.ModuleInformation_T.Controls.Add(this.ScanMode);
            this.ModuleInformation_T.Controls.Add(this.ScanMode_T);
            this.ModuleInformation_T.Controls.Add(this.ModuleSize);
            this.ModuleInformation_T.Controls.Add(this.ModuleSize_T);
            this.ModuleInformation_T.Controls.Add(this.ModuleType);
            this.ModuleInformation_T.Controls.Add(this.ModuleType_T);
            this.ModuleInformation_T.Location = new System.Drawing.Point(8, 171);
            this.ModuleInformation_T.Name = "ModuleInformation_T";
            this.ModuleInformation_T.Size = new System.Drawing.Size(759, 101);
            this.ModuleInformation_T.TabIndex = 1;
            this.ModuleInformation_T.TabStop = false;
            this.ModuleInformation_T.Text = "Module information";
            // 
            // DecodingMode
            // 
            this.DecodingMode.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.DecodingMode.Location = new System.Drawing.Point(525, 73);
            this.DecodingMode.Name = "DecodingMode";
            this.DecodingMode.Size = new System.Drawing.Size(90, 12);
            this.DecodingMode.TabIndex = 23;
            this.DecodingMode.Text = "138 Decoder";
            this.DecodingMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DecodingMode_T
            // 
            this.DecodingMode_T.Location = new System.Drawing.Point(347, 73);
            this.DecodingMode_T.Name = "DecodingMode_T";
            this.DecodingMode_T.Size = new System.Drawing.Size(172, 12);
            this.DecodingMode_T.TabIndex = 22;
            this.DecodingMode_T.Text = "Decoder 138";
            this.DecodingMode_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // OEPolarityBtn
            // 
            this.OEPolarityBtn.Location = new System.Drawing.Point(617, 45);
            this.OEPolarityBtn.Name = "OEPolarityBtn";
            this.OEPolarityBtn.Size = new System.Drawing.Size(100, 20);
            this.OEPolarityBtn.TabIndex = 7;
            this.OEPolarityBtn.Text = "Inversion";
            this.OEPolarityBtn.UseVisualStyleBackColor = true;
            this.OEPolarityBtn.Click += new System.EventHandler(this.OEPolarityBtn_Click);
            // 
            // OEPolarity
            // 
            this.OEPolarity.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.OEPolarity.Location = new System.Drawing.Point(525, 49);
            this.OEPolarity.Name = "OEPolarity";
            this.OEPolarity.Size = new System.Drawing.Size(90, 12);
            this.OEPolarity.TabIndex = 20;
            this.OEPolarity.Text = "High Valid";
            this.OEPolarity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // OEPolarity_T
            // 
            this.OEPolarity_T.Location = new System.Drawing.Point(347, 49);
            this.OEPolarity_T.Name = "OEPolarity_T";
            this.OEPolarity_T.Size = new System.Drawing.Size(172, 12);
            this.OEPolarity_T.TabIndex = 19;
            this.OEPolarity_T.Text = "OE Polarity";
            this.OEPolarity_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DataPolarityBtn
            // 
            this.DataPolarityBtn.Location = new System.Drawing.Point(617, 22);
            this.DataPolarityBtn.Name = "DataPolarityBtn";
            this.DataPolarityBtn.Size = new System.Drawing.Size(100, 20);
            this.DataPolarityBtn.TabIndex = 6;
            this.DataPolarityBtn.Text = "Inversion";
            this.DataPolarityBtn.UseVisualStyleBackColor = true;
            this.DataPolarityBtn.Click += new System.EventHandler(this.DataPolarityBtn_Click);
            // 
            // DataPolarity
            // 
            this.DataPolarity.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.DataPolarity.Location = new System.Drawing.Point(525, 26);
            this.DataPolarity.Name = "DataPolarity";
            this.DataPolarity.Size = new System.Drawing.Size(90, 12);
            this.DataPolarity.TabIndex = 17;
            this.DataPolarity.Text = "High Valid";
            this.DataPolarity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DataPolarity_T
            // 
            this.DataPolarity_T.Location = new System.Drawing.Point(347, 26);
            this.DataPolarity_T.Name = "DataPolarity_T";
            this.DataPolarity_T.Size = new System.Drawing.Size(172, 12);
            this.DataPolarity_T.TabIndex = 16;
            this.DataPolarity_T.Text = "Data Polarity";
            this.DataPolarity_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ScanMode
            // 
            this.ScanMode.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ScanMode.Location = new System.Drawing.Point(148, 73);
            this.ScanMode.Name = "ScanMode";
            this.ScanMode.Size = new System.Drawing.Size(130, 12);
            this.ScanMode.TabIndex = 15;
            this.ScanMode.Text = "1 / 8";
            this.ScanMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ScanMode_T
            // 
            this.ScanMode_T.Location = new System.Drawing.Point(6, 73);
            this.ScanMode_T.Name = "ScanMode_T";
            this.ScanMode_T.Size = new System.Drawing.Size(138, 12);
            this.ScanMode_T.TabIndex = 14;
            this.ScanMode_T.Text = "Scan Type";
            this.ScanMode_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ModuleSize
            // 
            this.ModuleSize.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ModuleSize.Location = new System.Drawing.Point(148, 49);
            this.ModuleSize.Name = "ModuleSize";
            this.ModuleSize.Size = new System.Drawing.Size(130, 12);
            this.ModuleSize.TabIndex = 13;
            this.ModuleSize.Text = "32*16";
            this.ModuleSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ModuleSize_T
            // 
            this.ModuleSize_T.Location = new System.Drawing.Point(6, 49);
            this.ModuleSize_T.Name = "ModuleSize_T";
            this.ModuleSize_T.Size = new System.Drawing.Size(138, 12);
            this.ModuleSize_T.TabIndex = 12;
            this.ModuleSize_T.Text = "Module Size";
            this.ModuleSize_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ModuleType
            // 
            this.ModuleType.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ModuleType.Location = new System.Drawing.Point(148, 26);
            this.ModuleType.Name = "ModuleType";
            this.ModuleType.Size = new System.Drawing.Size(130, 12);
            this.ModuleType.TabIndex = 11;
            this.ModuleType.Text = "Full Color";
            this.ModuleType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ModuleType_T
            // 
            this.ModuleType_T.Location = new System.Drawing.Point(6, 26);
            this.ModuleType_T.Name = "ModuleType_T";
            this.ModuleType_T.Size = new System.Drawing.Size(138, 12);
            this.ModuleType_T.TabIndex = 10;
            this.ModuleType_T.Text = "Module Type";
            this.ModuleType_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PerformanceSettings_T
            // 
            this.PerformanceSettings_T.Controls.Add(this.EffectiveBrightness);
            this.PerformanceSettings_T.Controls.Add(this.EffectiveBrightness_T);
            this.PerformanceSettings_T.Controls.Add(this.RefreshRate);
            this.PerformanceSettings_T.Controls.Add(this.RefreshRate_T);
            this.PerformanceSettings_T.Controls.Add(this.OE);
            this.PerformanceSettings_T.Controls.Add(this.OE_T);
            this.PerformanceSettings_T.Controls.Add(this.BrightnessTips);
            this.PerformanceSettings_T.Controls.Add(this.Brightness);
            this.PerformanceSettings_T.Controls.Add(this.Brightness_T);
            this.PerformanceSettings_T.Controls.Add(this.GamaTips);
            this.PerformanceSettings_T.Controls.Add(this.Gama);
            this.PerformanceSettings_T.Controls.Add(this.Gama_T);
            this.PerformanceSettings_T.Controls.Add(this.DisplayMode);
            this.PerformanceSettings_T.Controls.Add(this.DisplayMode_T);
            this.PerformanceSettings_T.Controls.Add(this.Gradation);
            this.PerformanceSettings_T.Controls.Add(this.Gradation_T);
            this.PerformanceSettings_T.Controls.Add(this.Frequency);
            this.PerformanceSettings_T.Controls.Add(this.Frequency_T);
            this.PerformanceSettings_T.Location = new System.Drawing.Point(8, 6);
            this.PerformanceSettings_T.Name = "PerformanceSettings_T";
            this.PerformanceSettings_T.Size = new System.Drawing.Size(759, 159);
            this.PerformanceSettings_T.TabIndex = 0;
            this.PerformanceSettings_T.TabStop = false;
            this.PerformanceSettings_T.Text = "Performance setting";
            // 
            // EffectiveBrightness
            // 
            this.EffectiveBrightness.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.EffectiveBrightness.Location = new System.Drawing.Point(525, 79);
            this.EffectiveBrightness.Name = "EffectiveBrightness";
            this.EffectiveBrightness.Size = new System.Drawing.Size(90, 12);
            this.EffectiveBrightness.TabIndex = 17;
            this.EffectiveBrightness.Text = "89.6%";
            this.EffectiveBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EffectiveBrightness_T
            // 
            this.EffectiveBrightness_T.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EffectiveBrightness_T.Location = new System.Drawing.Point(347, 79);
            this.EffectiveBrightness_T.Name = "EffectiveBrightness_T";
            this.EffectiveBrightness_T.Size = new System.Drawing.Size(172, 12);
            this.EffectiveBrightness_T.TabIndex = 16;
            this.EffectiveBrightness_T.Text = "Brightness Efficiency";
            this.EffectiveBrightness_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // RefreshRate
            // 
            this.RefreshRate.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.RefreshRate.Location = new System.Drawing.Point(525, 52);
            this.RefreshRate.Name = "RefreshRate";
            this.RefreshRate.Size = new System.Drawing.Size(90, 12);
            this.RefreshRate.TabIndex = 15;
            this.RefreshRate.Text = "1200HZ";
            this.RefreshRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RefreshRate_T
            // 
            this.RefreshRate_T.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RefreshRate_T.Location = new System.Drawing.Point(347, 52);
            this.RefreshRate_T.Name = "RefreshRate_T";
            this.RefreshRate_T.Size = new System.Drawing.Size(172, 12);
            this.RefreshRate_T.TabIndex = 14;
            this.RefreshRate_T.Text = "Refresh Rate";
            this.RefreshRate_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // OE
            // 
            this.OE.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.OE.Location = new System.Drawing.Point(525, 26);
            this.OE.Name = "OE";
            this.OE.Size = new System.Drawing.Size(90, 12);
            this.OE.TabIndex = 13;
            this.OE.Text = "10000NS";
            this.OE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // OE_T
            // 
            this.OE_T.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OE_T.Location = new System.Drawing.Point(347, 26);
            this.OE_T.Name = "OE_T";
            this.OE_T.Size = new System.Drawing.Size(172, 12);
            this.OE_T.TabIndex = 12;
            this.OE_T.Text = "Minimum OE";
            this.OE_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BrightnessTips
            // 
            this.BrightnessTips.Location = new System.Drawing.Point(273, 105);
            this.BrightnessTips.Name = "BrightnessTips";
            this.BrightnessTips.Size = new System.Drawing.Size(67, 12);
            this.BrightnessTips.TabIndex = 11;
            this.BrightnessTips.Text = "100";
            // 
            // Brightness
            // 
            this.Brightness.AutoSize = false;
            this.Brightness.Location = new System.Drawing.Point(150, 101);
            this.Brightness.Maximum = 1000;
            this.Brightness.Minimum = 1;
            this.Brightness.Name = "Brightness";
            this.Brightness.Size = new System.Drawing.Size(117, 20);
            this.Brightness.TabIndex = 4;
            this.Brightness.TickStyle = System.Windows.Forms.TickStyle.None;
            this.Brightness.Value = 1;
            this.Brightness.Scroll += new System.EventHandler(this.Brightness_Scroll);
            // 
            // Brightness_T
            // 
            this.Brightness_T.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Brightness_T.Location = new System.Drawing.Point(6, 105);
            this.Brightness_T.Name = "Brightness_T";
            this.Brightness_T.Size = new System.Drawing.Size(138, 12);
            this.Brightness_T.TabIndex = 9;
            this.Brightness_T.Text = "Light";
            this.Brightness_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GamaTips
            // 
            this.GamaTips.Location = new System.Drawing.Point(273, 130);
            this.GamaTips.Name = "GamaTips";
            this.GamaTips.Size = new System.Drawing.Size(67, 12);
            this.GamaTips.TabIndex = 8;
            this.GamaTips.Text = "2.8";
            // 
            // Gama
            // 
            this.Gama.AutoSize = false;
            this.Gama.Location = new System.Drawing.Point(150, 126);
            this.Gama.Maximum = 50;
            this.Gama.Name = "Gama";
            this.Gama.Size = new System.Drawing.Size(117, 20);
            this.Gama.TabIndex = 5;
            this.Gama.TickStyle = System.Windows.Forms.TickStyle.None;
            this.Gama.Value = 50;
            this.Gama.Scroll += new System.EventHandler(this.Gama_Scroll);
            // 
            // Gama_T
            // 
            this.Gama_T.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Gama_T.Location = new System.Drawing.Point(6, 130);
            this.Gama_T.Name = "Gama_T";
            this.Gama_T.Size = new System.Drawing.Size(138, 12);
            this.Gama_T.TabIndex = 6;
            this.Gama_T.Text = "Gamma";
            this.Gama_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DisplayMode
            // 
            this.DisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DisplayMode.FormattingEnabled = true;
            this.DisplayMode.Items.AddRange(new object[] {
            "TextPriority",
            "ImagePriority"});
            this.DisplayMode.Location = new System.Drawing.Point(150, 74);
            this.DisplayMode.Name = "DisplayMode";
            this.DisplayMode.Size = new System.Drawing.Size(117, 20);
            this.DisplayMode.TabIndex = 3;
            this.DisplayMode.SelectedIndexChanged += new System.EventHandler(this.DisplayMode_SelectedIndexChanged);
            // 
            // DisplayMode_T
            // 
            this.DisplayMode_T.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DisplayMode_T.Location = new System.Drawing.Point(6, 78);
            this.DisplayMode_T.Name = "DisplayMode_T";
            this.DisplayMode_T.Size = new System.Drawing.Size(138, 12);
            this.DisplayMode_T.TabIndex = 4;
            this.DisplayMode_T.Text = "Priority";
            this.DisplayMode_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Gradation
            // 
            this.Gradation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Gradation.FormattingEnabled = true;
            this.Gradation.Items.AddRange(new object[] {
            "0",
            "4",
            "8",
            "16",
            "32",
            "64",
            "128",
            "256",
            "512",
            "1024",
            "2048",
            "4096",
            "8192",
            "16384",
            "32768",
            "65536"});
            this.Gradation.Location = new System.Drawing.Point(150, 48);
            this.Gradation.Name = "Gradation";
            this.Gradation.Size = new System.Drawing.Size(117, 20);
            this.Gradation.TabIndex = 2;
            this.Gradation.SelectedIndexChanged += new System.EventHandler(this.Gradation_SelectedIndexChanged);
            // 
            // Gradation_T
            // 
            this.Gradation_T.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Gradation_T.Location = new System.Drawing.Point(6, 52);
            this.Gradation_T.Name = "Gradation_T";
            this.Gradation_T.Size = new System.Drawing.Size(138, 12);
            this.Gradation_T.TabIndex = 2;
            this.Gradation_T.Text = "Gray Level";
            this.Gradation_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Frequency
            // 
            this.Frequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Frequency.FormattingEnabled = true;
            this.Frequency.Items.AddRange(new object[] {
            "31.25MHz",
            "25MHz",
            "20.8MHz",
            "17.86MHz",
            "15.625MHz",
            "13.9MHz",
            "12.5MHz",
            "11.36MHz",
            "10.4MHz",
            "9.6MHz",
            "8.3MHz",
            "7.8125MHz",
            "6.25MHz",
            "5MHz",
            "4MHz",
            "3.125MHz"});
            this.Frequency.Location = new System.Drawing.Point(150, 22);
            this.Frequency.Name = "Frequency";
            this.Frequency.Size = new System.Drawing.Size(117, 20);
            this.Frequency.TabIndex = 1;
            this.Frequency.SelectedIndexChanged += new System.EventHandler(this.Frequency_SelectedIndexChanged);
            // 
            // Frequency_T
            // 
            this.Frequency_T.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Frequency_T.Location = new System.Drawing.Point(6, 26);
            this.Frequency_T.Name = "Frequency_T";
            this.Frequency_T.Size = new System.Drawing.Size(138, 12);
            this.Frequency_T.TabIndex = 0;
            this.Frequency_T.Text = "Frequency";
            this.Frequency_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SmartSettingBtn
            // 
            this.SmartSettingBtn.Location = new System.Drawing.Point(16, 278);
            this.SmartSettingBtn.Name = "SmartSettingBtn";
            this.SmartSettingBtn.Size = new System.Drawing.Size(113, 23);
            this.SmartSettingBtn.TabIndex = 8;
            this.SmartSettingBtn.Text = "Smart Setting";
            this.SmartSettingBtn.UseVisualStyleBackColor = true;
            this.SmartSettingBtn.Click += new System.EventHandler(this.SmartSettingBtn_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.CardSettingGroupBox);
            this.tabPage2.Controls.Add(this.ComplexScreenBtn);
            this.tabPage2.Controls.Add(this.StandardScreenBtn);
            this.tabPage2.Controls.Add(this.StandardScreenTable);
            this.tabPage2.Controls.Add(this.M_GB);
            this.tabPage2.Controls.Add(this.ComplexScreenTable);
            this.tabPage2.Controls.Add(this.ComplexScreenSize);
            this.tabPage2.Controls.Add(this.ComplexScreenSize_T);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(773, 510);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Connection Setting";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // CardSettingGroupBox
            // 
            this.CardSettingGroupBox.Controls.Add(this.QuickConnect);
            this.CardSettingGroupBox.Controls.Add(this.Undo);
            this.CardSettingGroupBox.Controls.Add(this.CardInfoGb);
            this.CardSettingGroupBox.Controls.Add(this.Reset);
            this.CardSettingGroupBox.Controls.Add(this.CardNumber);
            this.CardSettingGroupBox.Location = new System.Drawing.Point(600, 93);
            this.CardSettingGroupBox.Name = "CardSettingGroupBox";
            this.CardSettingGroupBox.Size = new System.Drawing.Size(173, 353);
            this.CardSettingGroupBox.TabIndex = 25;
            // 
            // QuickConnect
            // 
            this.QuickConnect.Controls.Add(this.TL2R);
            this.QuickConnect.Controls.Add(this.TR2D);
            this.QuickConnect.Controls.Add(this.TR2L);
            this.QuickConnect.Controls.Add(this.TL2D);
            this.QuickConnect.Controls.Add(this.RD2U);
            this.QuickConnect.Controls.Add(this.BR2L);
            this.QuickConnect.Controls.Add(this.BL2R);
            this.QuickConnect.Controls.Add(this.LB2U);
            this.QuickConnect.Location = new System.Drawing.Point(5, 216);
            this.QuickConnect.Name = "QuickConnect";
            this.QuickConnect.Size = new System.Drawing.Size(165, 87);
            this.QuickConnect.TabIndex = 26;
            this.QuickConnect.TabStop = false;
            this.QuickConnect.Text = "Quick Connect";
            // 
            // TL2R
            // 
            this.TL2R.Image = global::Zenrotro.Properties.Resources.TL2R;
            this.TL2R.Location = new System.Drawing.Point(5, 20);
            this.TL2R.Name = "TL2R";
            this.TL2R.Size = new System.Drawing.Size(24, 24);
            this.TL2R.TabIndex = 23;
            this.TL2R.UseVisualStyleBackColor = true;
            this.TL2R.Click += new System.EventHandler(this.TL2R_Click);
            // 
            // TR2D
            // 
            this.TR2D.Image = global::Zenrotro.Properties.Resources.TR2D;
            this.TR2D.Location = new System.Drawing.Point(93, 50);
            this.TR2D.Name = "TR2D";
            this.TR2D.Size = new System.Drawing.Size(24, 24);
            this.TR2D.TabIndex = 29;
            this.TR2D.UseVisualStyleBackColor = true;
            this.TR2D.Click += new System.EventHandler(this.TR2D_Click);
            // 
            // TR2L
            // 
            this.TR2L.Image = global::Zenrotro.Properties.Resources.TR2L;
            this.TR2L.Location = new System.Drawing.Point(49, 20);
            this.TR2L.Name = "TR2L";
            this.TR2L.Size = new System.Drawing.Size(24, 24);
            this.TR2L.TabIndex = 24;
            this.TR2L.UseVisualStyleBackColor = true;
            this.TR2L.Click += new System.EventHandler(this.TR2L_Click);
            // 
            // TL2D
            // 
            this.TL2D.Image = global::Zenrotro.Properties.Resources.TL2D;
            this.TL2D.Location = new System.Drawing.Point(5, 50);
            this.TL2D.Name = "TL2D";
            this.TL2D.Size = new System.Drawing.Size(24, 24);
            this.TL2D.TabIndex = 27;
            this.TL2D.UseVisualStyleBackColor = true;
            this.TL2D.Click += new System.EventHandler(this.TL2D_Click);
            // 
            // RD2U
            // 
            this.RD2U.Image = global::Zenrotro.Properties.Resources.RD2U;
            this.RD2U.Location = new System.Drawing.Point(137, 50);
            this.RD2U.Name = "RD2U";
            this.RD2U.Size = new System.Drawing.Size(24, 24);
            this.RD2U.TabIndex = 30;
            this.RD2U.UseVisualStyleBackColor = true;
            this.RD2U.Click += new System.EventHandler(this.RD2U_Click);
            // 
            // BR2L
            // 
            this.BR2L.Image = global::Zenrotro.Properties.Resources.BR2L;
            this.BR2L.Location = new System.Drawing.Point(137, 20);
            this.BR2L.Name = "BR2L";
            this.BR2L.Size = new System.Drawing.Size(24, 24);
            this.BR2L.TabIndex = 26;
            this.BR2L.UseVisualStyleBackColor = true;
            this.BR2L.Click += new System.EventHandler(this.BR2L_Click);
            // 
            // BL2R
            // 
            this.BL2R.Image = global::Zenrotro.Properties.Resources.BL2R;
            this.BL2R.Location = new System.Drawing.Point(93, 20);
            this.BL2R.Name = "BL2R";
            this.BL2R.Size = new System.Drawing.Size(24, 24);
            this.BL2R.TabIndex = 25;
            this.BL2R.UseVisualStyleBackColor = true;
            this.BL2R.Click += new System.EventHandler(this.BL2R_Click);
            // 
            // LB2U
            // 
            this.LB2U.Image = global::Zenrotro.Properties.Resources.LB2U;
            this.LB2U.Location = new System.Drawing.Point(49, 50);
            this.LB2U.Name = "LB2U";
            this.LB2U.Size = new System.Drawing.Size(24, 24);
            this.LB2U.TabIndex = 28;
            this.LB2U.UseVisualStyleBackColor = true;
            this.LB2U.Click += new System.EventHandler(this.LB2U_Click);
            // 
            // Undo
            // 
            this.Undo.Location = new System.Drawing.Point(11, 319);
            this.Undo.Name = "Undo";
            this.Undo.Size = new System.Drawing.Size(75, 23);
            this.Undo.TabIndex = 31;
            this.Undo.Text = "Undo";
            this.Undo.UseVisualStyleBackColor = true;
            this.Undo.Visible = false;
            this.Undo.Click += new System.EventHandler(this.Undo_Click);
            // 
            // CardInfoGb
            // 
            this.CardInfoGb.Controls.Add(this.Number_T);
            this.CardInfoGb.Controls.Add(this.CardHeight_T);
            this.CardInfoGb.Controls.Add(this.CardWidth_T);
            this.CardInfoGb.Controls.Add(this.CardWidth);
            this.CardInfoGb.Controls.Add(this.EmptyCard);
            this.CardInfoGb.Controls.Add(this.HeightEqual);
            this.CardInfoGb.Controls.Add(this.WidthEqual);
            this.CardInfoGb.Controls.Add(this.CardNunmber_V);
            this.CardInfoGb.Controls.Add(this.CardHeight);
            this.CardInfoGb.Location = new System.Drawing.Point(3, 89);
            this.CardInfoGb.Name = "CardInfoGb";
            this.CardInfoGb.Size = new System.Drawing.Size(164, 121);
            this.CardInfoGb.TabIndex = 20;
            this.CardInfoGb.TabStop = false;
            this.CardInfoGb.Text = "Number Of Unit Board";
            // 
            // Number_T
            // 
            this.Number_T.Location = new System.Drawing.Point(6, 76);
            this.Number_T.Name = "Number_T";
            this.Number_T.Size = new System.Drawing.Size(64, 12);
            this.Number_T.TabIndex = 2;
            this.Number_T.Text = "Nunmber";
            this.Number_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CardHeight_T
            // 
            this.CardHeight_T.Location = new System.Drawing.Point(3, 49);
            this.CardHeight_T.Name = "CardHeight_T";
            this.CardHeight_T.Size = new System.Drawing.Size(58, 12);
            this.CardHeight_T.TabIndex = 2;
            this.CardHeight_T.Text = "Height";
            this.CardHeight_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CardWidth_T
            // 
            this.CardWidth_T.Location = new System.Drawing.Point(3, 24);
            this.CardWidth_T.Name = "CardWidth_T";
            this.CardWidth_T.Size = new System.Drawing.Size(57, 12);
            this.CardWidth_T.TabIndex = 0;
            this.CardWidth_T.Text = "Width";
            this.CardWidth_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CardWidth
            // 
            this.CardWidth.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CardWidth.Location = new System.Drawing.Point(71, 20);
            this.CardWidth.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.CardWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.CardWidth.Name = "CardWidth";
            this.CardWidth.Size = new System.Drawing.Size(46, 21);
            this.CardWidth.TabIndex = 17;
            this.CardWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.CardWidth.ValueChanged += new System.EventHandler(this.CardWidth_ValueChanged);
            this.CardWidth.Leave += new System.EventHandler(this.CheckLeaveValue);
            this.CardWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // EmptyCard
            // 
            this.EmptyCard.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.EmptyCard.Location = new System.Drawing.Point(6, 99);
            this.EmptyCard.Name = "EmptyCard";
            this.EmptyCard.Size = new System.Drawing.Size(113, 16);
            this.EmptyCard.TabIndex = 22;
            this.EmptyCard.Text = "Empty Card";
            this.EmptyCard.UseVisualStyleBackColor = true;
            this.EmptyCard.Visible = false;
            this.EmptyCard.CheckedChanged += new System.EventHandler(this.EmptyCard_CheckedChanged);
            // 
            // HeightEqual
            // 
            this.HeightEqual.Image = global::Zenrotro.Properties.Resources.HeightEqual;
            this.HeightEqual.Location = new System.Drawing.Point(129, 43);
            this.HeightEqual.Name = "HeightEqual";
            this.HeightEqual.Size = new System.Drawing.Size(24, 24);
            this.HeightEqual.TabIndex = 20;
            this.ToolTip.SetToolTip(this.HeightEqual, "Height Equal");
            this.HeightEqual.UseVisualStyleBackColor = true;
            this.HeightEqual.Click += new System.EventHandler(this.HeightEqual_Click);
            // 
            // WidthEqual
            // 
            this.WidthEqual.Image = global::Zenrotro.Properties.Resources.WidthEqual;
            this.WidthEqual.Location = new System.Drawing.Point(129, 16);
            this.WidthEqual.Name = "WidthEqual";
            this.WidthEqual.Size = new System.Drawing.Size(24, 24);
            this.WidthEqual.TabIndex = 18;
            this.ToolTip.SetToolTip(this.WidthEqual, "Width Equal");
            this.WidthEqual.UseVisualStyleBackColor = true;
            this.WidthEqual.Click += new System.EventHandler(this.WidthEqual_Click);
            // 
            // CardNunmber_V
            // 
            this.CardNunmber_V.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CardNunmber_V.Increment = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.CardNunmber_V.Location = new System.Drawing.Point(71, 74);
            this.CardNunmber_V.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.CardNunmber_V.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.CardNunmber_V.Name = "CardNunmber_V";
            this.CardNunmber_V.Size = new System.Drawing.Size(48, 21);
            this.CardNunmber_V.TabIndex = 21;
            this.CardNunmber_V.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.CardNunmber_V.ValueChanged += new System.EventHandler(this.CardNunmber_V_ValueChanged);
            this.CardNunmber_V.Leave += new System.EventHandler(this.CheckLeaveValue);
            this.CardNunmber_V.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // CardHeight
            // 
            this.CardHeight.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.CardHeight.Location = new System.Drawing.Point(71, 45);
            this.CardHeight.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.CardHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.CardHeight.Name = "CardHeight";
            this.CardHeight.Size = new System.Drawing.Size(48, 21);
            this.CardHeight.TabIndex = 19;
            this.CardHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.CardHeight.ValueChanged += new System.EventHandler(this.CardHeight_ValueChanged);
            this.CardHeight.Leave += new System.EventHandler(this.CheckLeaveValue);
            this.CardHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // Reset
            // 
            this.Reset.Location = new System.Drawing.Point(92, 319);
            this.Reset.Name = "Reset";
            this.Reset.Size = new System.Drawing.Size(75, 23);
            this.Reset.TabIndex = 32;
            this.Reset.Text = "Reset";
            this.Reset.UseVisualStyleBackColor = true;
            this.Reset.Click += new System.EventHandler(this.Reset_Click);
            // 
            // CardNumber
            // 
            this.CardNumber.Controls.Add(this.ColSize);
            this.CardNumber.Controls.Add(this.ColSize_T);
            this.CardNumber.Controls.Add(this.RowSize);
            this.CardNumber.Controls.Add(this.RowSize_T);
            this.CardNumber.Location = new System.Drawing.Point(3, 3);
            this.CardNumber.Name = "CardNumber";
            this.CardNumber.Size = new System.Drawing.Size(164, 80);
            this.CardNumber.TabIndex = 19;
            this.CardNumber.TabStop = false;
            this.CardNumber.Text = "Card Number";
            // 
            // ColSize
            // 
            this.ColSize.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ColSize.Location = new System.Drawing.Point(71, 47);
            this.ColSize.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.ColSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ColSize.Name = "ColSize";
            this.ColSize.Size = new System.Drawing.Size(48, 21);
            this.ColSize.TabIndex = 16;
            this.ColSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ColSize.ValueChanged += new System.EventHandler(this.ColSize_ValueChanged);
            this.ColSize.Leave += new System.EventHandler(this.CheckLeaveValue);
            this.ColSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // ColSize_T
            // 
            this.ColSize_T.Location = new System.Drawing.Point(9, 51);
            this.ColSize_T.Name = "ColSize_T";
            this.ColSize_T.Size = new System.Drawing.Size(61, 12);
            this.ColSize_T.TabIndex = 4;
            this.ColSize_T.Text = "Columns";
            this.ColSize_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // RowSize
            // 
            this.RowSize.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RowSize.Location = new System.Drawing.Point(71, 20);
            this.RowSize.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.RowSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.RowSize.Name = "RowSize";
            this.RowSize.Size = new System.Drawing.Size(48, 21);
            this.RowSize.TabIndex = 15;
            this.RowSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.RowSize.ValueChanged += new System.EventHandler(this.RowSize_ValueChanged);
            this.RowSize.Leave += new System.EventHandler(this.CheckLeaveValue);
            this.RowSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // RowSize_T
            // 
            this.RowSize_T.Location = new System.Drawing.Point(6, 22);
            this.RowSize_T.Name = "RowSize_T";
            this.RowSize_T.Size = new System.Drawing.Size(60, 12);
            this.RowSize_T.TabIndex = 6;
            this.RowSize_T.Text = "Rows";
            this.RowSize_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ComplexScreenBtn
            // 
            this.ComplexScreenBtn.AutoSize = true;
            this.ComplexScreenBtn.Location = new System.Drawing.Point(158, 6);
            this.ComplexScreenBtn.Name = "ComplexScreenBtn";
            this.ComplexScreenBtn.Size = new System.Drawing.Size(107, 16);
            this.ComplexScreenBtn.TabIndex = 14;
            this.ComplexScreenBtn.Text = "Complex Screen";
            this.ComplexScreenBtn.UseVisualStyleBackColor = true;
            this.ComplexScreenBtn.CheckedChanged += new System.EventHandler(this.ScreenSwitch_Changed);
            // 
            // StandardScreenBtn
            // 
            this.StandardScreenBtn.AutoSize = true;
            this.StandardScreenBtn.Checked = true;
            this.StandardScreenBtn.Location = new System.Drawing.Point(9, 6);
            this.StandardScreenBtn.Name = "StandardScreenBtn";
            this.StandardScreenBtn.Size = new System.Drawing.Size(113, 16);
            this.StandardScreenBtn.TabIndex = 13;
            this.StandardScreenBtn.TabStop = true;
            this.StandardScreenBtn.Text = "Standard Screen";
            this.StandardScreenBtn.UseVisualStyleBackColor = true;
            this.StandardScreenBtn.CheckedChanged += new System.EventHandler(this.ScreenSwitch_Changed);
            // 
            // StandardScreenTable
            // 
            this.StandardScreenTable.AllowUserToAddRows = false;
            this.StandardScreenTable.AllowUserToDeleteRows = false;
            this.StandardScreenTable.AllowUserToResizeColumns = false;
            this.StandardScreenTable.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.StandardScreenTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.StandardScreenTable.ColumnHeadersHeight = 18;
            this.StandardScreenTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.StandardScreenTable.DefaultCellStyle = dataGridViewCellStyle2;
            this.StandardScreenTable.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.StandardScreenTable.Location = new System.Drawing.Point(3, 28);
            this.StandardScreenTable.MultiSelect = false;
            this.StandardScreenTable.Name = "StandardScreenTable";
            this.StandardScreenTable.ReadOnly = true;
            this.StandardScreenTable.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.StandardScreenTable.RowTemplate.Height = 23;
            this.StandardScreenTable.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.StandardScreenTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.StandardScreenTable.Size = new System.Drawing.Size(591, 476);
            this.StandardScreenTable.TabIndex = 22;
            this.StandardScreenTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.StandardScreenTable_CellValueChanged);
            this.StandardScreenTable.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.StandardScreenTable_CellMouseClick);
            this.StandardScreenTable.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.StandardScreenTable_CellEnter);
            // 
            // M_GB
            // 
            this.M_GB.Controls.Add(this.M_Height);
            this.M_GB.Controls.Add(this.M_Height_T);
            this.M_GB.Controls.Add(this.M_Width);
            this.M_GB.Controls.Add(this.M_Width_T);
            this.M_GB.Location = new System.Drawing.Point(603, 7);
            this.M_GB.Name = "M_GB";
            this.M_GB.Size = new System.Drawing.Size(164, 80);
            this.M_GB.TabIndex = 19;
            this.M_GB.TabStop = false;
            this.M_GB.Text = "Unit Board Size";
            // 
            // M_Height
            // 
            this.M_Height.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.M_Height.Location = new System.Drawing.Point(71, 47);
            this.M_Height.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.M_Height.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.M_Height.Name = "M_Height";
            this.M_Height.Size = new System.Drawing.Size(48, 21);
            this.M_Height.TabIndex = 16;
            this.M_Height.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.M_Height.ValueChanged += new System.EventHandler(this.UnitBoardHeight_ValueChanged);
            this.M_Height.Leave += new System.EventHandler(this.CheckLeaveValue);
            this.M_Height.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // M_Height_T
            // 
            this.M_Height_T.Location = new System.Drawing.Point(9, 51);
            this.M_Height_T.Name = "M_Height_T";
            this.M_Height_T.Size = new System.Drawing.Size(61, 12);
            this.M_Height_T.TabIndex = 4;
            this.M_Height_T.Text = "Height";
            this.M_Height_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // M_Width
            // 
            this.M_Width.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.M_Width.Location = new System.Drawing.Point(71, 20);
            this.M_Width.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.M_Width.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.M_Width.Name = "M_Width";
            this.M_Width.Size = new System.Drawing.Size(48, 21);
            this.M_Width.TabIndex = 15;
            this.M_Width.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.M_Width.ValueChanged += new System.EventHandler(this.UnitBoardWidth_ValueChanged);
            this.M_Width.Leave += new System.EventHandler(this.CheckLeaveValue);
            this.M_Width.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // M_Width_T
            // 
            this.M_Width_T.Location = new System.Drawing.Point(6, 22);
            this.M_Width_T.Name = "M_Width_T";
            this.M_Width_T.Size = new System.Drawing.Size(60, 12);
            this.M_Width_T.TabIndex = 6;
            this.M_Width_T.Text = "Width";
            this.M_Width_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ComplexScreenTable
            // 
            this.ComplexScreenTable.AllowUserToAddRows = false;
            this.ComplexScreenTable.AllowUserToResizeColumns = false;
            this.ComplexScreenTable.AllowUserToResizeRows = false;
            this.ComplexScreenTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ComplexScreenTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.ComplexScreenTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.X,
            this.Y,
            this.Width,
            this.Height});
            this.ComplexScreenTable.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.ComplexScreenTable.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComplexScreenTable.Location = new System.Drawing.Point(6, 28);
            this.ComplexScreenTable.Name = "ComplexScreenTable";
            this.ComplexScreenTable.RowHeadersWidth = 60;
            this.ComplexScreenTable.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.ComplexScreenTable.RowTemplate.Height = 23;
            this.ComplexScreenTable.Size = new System.Drawing.Size(588, 476);
            this.ComplexScreenTable.TabIndex = 21;
            this.ComplexScreenTable.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.ComplexScreenTable_CellValidating);
            this.ComplexScreenTable.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.ComplexScreenTable_CellEndEdit);
            // 
            // X
            // 
            this.X.HeaderText = "X";
            this.X.Name = "X";
            this.X.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.X.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Y
            // 
            this.Y.HeaderText = "Y";
            this.Y.Name = "Y";
            this.Y.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Y.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Width
            // 
            this.Width.HeaderText = "Width";
            this.Width.Name = "Width";
            this.Width.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Width.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Height
            // 
            this.Height.HeaderText = "Height";
            this.Height.Name = "Height";
            this.Height.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Height.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ComplexScreenSize
            // 
            this.ComplexScreenSize.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComplexScreenSize.Location = new System.Drawing.Point(717, 111);
            this.ComplexScreenSize.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.ComplexScreenSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ComplexScreenSize.Name = "ComplexScreenSize";
            this.ComplexScreenSize.Size = new System.Drawing.Size(50, 21);
            this.ComplexScreenSize.TabIndex = 24;
            this.ComplexScreenSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ComplexScreenSize.ValueChanged += new System.EventHandler(this.ComplexScreenSize_ValueChanged);
            this.ComplexScreenSize.Leave += new System.EventHandler(this.CheckLeaveValue);
            this.ComplexScreenSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericUpDown_KeyPress);
            // 
            // ComplexScreenSize_T
            // 
            this.ComplexScreenSize_T.Location = new System.Drawing.Point(603, 113);
            this.ComplexScreenSize_T.Name = "ComplexScreenSize_T";
            this.ComplexScreenSize_T.Size = new System.Drawing.Size(98, 12);
            this.ComplexScreenSize_T.TabIndex = 23;
            this.ComplexScreenSize_T.Text = "Card Size";
            this.ComplexScreenSize_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SendBtn
            // 
            this.SendBtn.Location = new System.Drawing.Point(579, 567);
            this.SendBtn.Name = "SendBtn";
            this.SendBtn.Size = new System.Drawing.Size(94, 23);
            this.SendBtn.TabIndex = 11;
            this.SendBtn.Text = "Send";
            this.SendBtn.UseVisualStyleBackColor = true;
            this.SendBtn.Click += new System.EventHandler(this.SendBtn_Click);
            // 
            // SaveBtn
            // 
            this.SaveBtn.Location = new System.Drawing.Point(488, 567);
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.Size = new System.Drawing.Size(81, 23);
            this.SaveBtn.TabIndex = 10;
            this.SaveBtn.Text = "Save As";
            this.SaveBtn.UseVisualStyleBackColor = true;
            this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
            // 
            // LoadBtn
            // 
            this.LoadBtn.Location = new System.Drawing.Point(397, 567);
            this.LoadBtn.Name = "LoadBtn";
            this.LoadBtn.Size = new System.Drawing.Size(81, 23);
            this.LoadBtn.TabIndex = 9;
            this.LoadBtn.Text = "Load";
            this.LoadBtn.UseVisualStyleBackColor = true;
            this.LoadBtn.Click += new System.EventHandler(this.LoadBtn_Click);
            // 
            // SaveFileDialog
            // 
            this.SaveFileDialog.DefaultExt = "ss";
            this.SaveFileDialog.FileName = "setting.ss";
            this.SaveFileDialog.Filter = "Setting file | *.ss";
            // 
            // OpenFileDialog
            // 
            this.OpenFileDialog.DefaultExt = "ss";
            this.OpenFileDialog.FileName = "setting.ss";
            this.OpenFileDialog.Filter = "Setting file | *.ss";
            // 
            // DevConnectTips
            // 
            this.DevConnectTips.ForeColor = System.Drawing.Color.Red;
            this.DevConnectTips.Location = new System.Drawing.Point(164, 1);
            this.DevConnectTips.Name = "DevConnectTips";
            this.DevConnectTips.Size = new System.Drawing.Size(211, 23);
            this.DevConnectTips.TabIndex = 29;
            this.DevConnectTips.Text = "Found 0 card!";
            this.DevConnectTips.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FindCard
            // 
            this.FindCard.Location = new System.Drawing.Point(9, 1);
            this.FindCard.Name = "FindCard";
            this.FindCard.Size = new System.Drawing.Size(96, 23);
            this.FindCard.TabIndex = 8;
            this.FindCard.Text = "Find Card";
            this.FindCard.UseVisualStyleBackColor = true;
            this.FindCard.Visible = false;
            this.FindCard.Click += new System.EventHandler(this.FindCard_Click);
            // 
            // CheckTimer
            // 
            this.CheckTimer.Interval = 2000;
            this.CheckTimer.Tick += new System.EventHandler(this.CheckTimer_Tick);
            // 
            // Exit
            // 
            this.Exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Exit.Location = new System.Drawing.Point(679, 567);
            this.Exit.Name = "Exit";
            this.Exit.Size = new System.Drawing.Size(94, 23);
            this.Exit.TabIndex = 12;
            this.Exit.Text = "Exit";
            this.Exit.UseVisualStyleBackColor = true;
            this.Exit.Click += new System.EventHandler(this.ExitBtn_Click);
            // 
            // SendProgress
            // 
            this.SendProgress.Location = new System.Drawing.Point(190, 567);
            this.SendProgress.Maximum = 10;
            this.SendProgress.Name = "SendProgress";
            this.SendProgress.Size = new System.Drawing.Size(185, 23);
            this.SendProgress.TabIndex = 30;
            this.SendProgress.Visible = false;
            // 
            // SendStatus
            // 
            this.SendStatus.ForeColor = System.Drawing.Color.Red;
            this.SendStatus.Location = new System.Drawing.Point(4, 567);
            this.SendStatus.Name = "SendStatus";
            this.SendStatus.Size = new System.Drawing.Size(180, 23);
            this.SendStatus.TabIndex = 29;
            this.SendStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HardwareSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Exit;
            this.ClientSize = new System.Drawing.Size(787, 593);
            this.Controls.Add(this.SendProgress);
            this.Controls.Add(this.SendStatus);
            this.Controls.Add(this.DevConnectTips);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.Exit);
            this.Controls.Add(this.SendBtn);
            this.Controls.Add(this.SaveBtn);
            this.Controls.Add(this.FindCard);
            this.Controls.Add(this.LoadBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HardwareSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Hardware setting";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HardwareSetting_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HardwareSetting_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ModuleInformation_T.ResumeLayout(false);
            this.PerformanceSettings_T.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Brightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gama)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.CardSettingGroupBox.ResumeLayout(false);
            this.QuickConnect.ResumeLayout(false);
            this.CardInfoGb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CardWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CardNunmber_V)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CardHeight)).EndInit();
            this.CardNumber.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ColSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RowSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StandardScreenTable)).EndInit();
            this.M_GB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.M_Height)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.M_Width)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComplexScreenTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComplexScreenSize)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox ModuleInformation_T;
        private System.Windows.Forms.Label DecodingMode;
        private System.Windows.Forms.Label DecodingMode_T;
        private System.Windows.Forms.Button OEPolarityBtn;
        private System.Windows.Forms.Label OEPolarity;
        private System.Windows.Forms.Label OEPolarity_T;
        private System.Windows.Forms.Button DataPolarityBtn;
        private System.Windows.Forms.Label DataPolarity;
        private System.Windows.Forms.Label DataPolarity_T;
        private System.Windows.Forms.Label ScanMode;
        private System.Windows.Forms.Label ScanMode_T;
        private System.Windows.Forms.Label ModuleSize;
        private System.Windows.Forms.Label ModuleSize_T;
        private System.Windows.Forms.Label ModuleType;
        private System.Windows.Forms.Label ModuleType_T;
        private System.Windows.Forms.GroupBox PerformanceSettings_T;
        private System.Windows.Forms.Label EffectiveBrightness;
        private System.Windows.Forms.Label EffectiveBrightness_T;
        private System.Windows.Forms.Label RefreshRate;
        private System.Windows.Forms.Label RefreshRate_T;
        private System.Windows.Forms.Label OE;
        private System.Windows.Forms.Label OE_T;
        private System.Windows.Forms.Label BrightnessTips;
        private System.Windows.Forms.TrackBar Brightness;
        private System.Windows.Forms.Label Brightness_T;
        private System.Windows.Forms.Label GamaTips;
        private System.Windows.Forms.TrackBar Gama;
        private System.Windows.Forms.Label Gama_T;
        private System.Windows.Forms.ComboBox DisplayMode;
        private System.Windows.Forms.Label DisplayMode_T;
        private System.Windows.Forms.ComboBox Gradation;
        private System.Windows.Forms.Label Gradation_T;
        private System.Windows.Forms.ComboBox Frequency;
        private System.Windows.Forms.Label Frequency_T;
        private System.Windows.Forms.Button SendBtn;
        private System.Windows.Forms.Button SaveBtn;
        private System.Windows.Forms.Button LoadBtn;
        private System.Windows.Forms.Button SmartSettingBtn;
        private System.Windows.Forms.NumericUpDown ColSize;
        private System.Windows.Forms.Label ColSize_T;
        private System.Windows.Forms.NumericUpDown CardHeight;
        private System.Windows.Forms.Label CardHeight_T;
        private System.Windows.Forms.NumericUpDown CardWidth;
        private System.Windows.Forms.Label CardWidth_T;
        private System.Windows.Forms.NumericUpDown RowSize;
        private System.Windows.Forms.Label RowSize_T;
        private System.Windows.Forms.DataGridView StandardScreenTable;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog;
        private System.Windows.Forms.RadioButton ComplexScreenBtn;
        private System.Windows.Forms.RadioButton StandardScreenBtn;
        private System.Windows.Forms.DataGridView ComplexScreenTable;
        private System.Windows.Forms.Button Reset;
        private System.Windows.Forms.Button Undo;
        private System.Windows.Forms.Label DevConnectTips;
        private System.Windows.Forms.Button FindCard;
        private System.Windows.Forms.GroupBox CardInfoGb;
        private System.Windows.Forms.Label Number_T;
        private System.Windows.Forms.NumericUpDown CardNunmber_V;
        private System.Windows.Forms.CheckBox EmptyCard;
        private System.Windows.Forms.Button HeightEqual;
        private System.Windows.Forms.Button WidthEqual;
        private System.Windows.Forms.ToolTip ToolTip;
        private System.Windows.Forms.Button RD2U;
        private System.Windows.Forms.Button LB2U;
        private System.Windows.Forms.Button BR2L;
        private System.Windows.Forms.Button TR2L;
        private System.Windows.Forms.Button TR2D;
        private System.Windows.Forms.Button TL2D;
        private System.Windows.Forms.Button BL2R;
        private System.Windows.Forms.Button TL2R;
        private System.Windows.Forms.Label ComplexScreenSize_T;
        private System.Windows.Forms.NumericUpDown ComplexScreenSize;
        private System.Windows.Forms.Panel CardSettingGroupBox;
        private System.Windows.Forms.GroupBox CardNumber;
        private System.Windows.Forms.GroupBox QuickConnect;
        private System.Windows.Forms.Timer CheckTimer;
        private System.Windows.Forms.Button Exit;
        private System.Windows.Forms.ProgressBar SendProgress;
        private System.Windows.Forms.Label SendStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn X;
        private System.Windows.Forms.DataGridViewTextBoxColumn Y;
        private System.Windows.Forms.DataGridViewTextBoxColumn Width;
        private System.Windows.Forms.DataGridViewTextBoxColumn Height;
        private System.Windows.Forms.GroupBox M_GB;
        private System.Windows.Forms.NumericUpDown M_Height;
        private System.Windows.Forms.Label M_Height_T;
        private System.Windows.Forms.NumericUpDown M_Width;
        private System.Windows.Forms.Label M_Width_T;
    }
}
