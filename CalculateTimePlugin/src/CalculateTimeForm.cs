using System;
using System.Globalization;
using System.Windows.Forms;
using Zenrotro.Data;
using Zenrotro.Plugin;
using Zenrotro.Translation;

namespace CalculateTimePlugin
{
    /// <summary>
    /// 计时设置: caption, target time, count down/up and the units shown.
    /// </summary>
    public class CalculateTimeForm : Form, INodeClient
    {
        private Label fixedTextLabel;
        private TextBox fixedTextBox;
        private Label objTimeLabel;
        private DateTimePicker objTimePicker;
        private Label countStyleLabel;
        private ComboBox countStyleCombox;
        private CheckBox dayCheckBox;
        private CheckBox hourCheckBox;
        private CheckBox minCheckBox;
        private CheckBox secCheckBox;

        private void InitializeComponent()
        {
            this.fixedTextLabel = new System.Windows.Forms.Label();
            this.fixedTextBox = new System.Windows.Forms.TextBox();
            this.objTimeLabel = new System.Windows.Forms.Label();
            this.objTimePicker = new System.Windows.Forms.DateTimePicker();
            this.countStyleLabel = new System.Windows.Forms.Label();
            this.countStyleCombox = new System.Windows.Forms.ComboBox();
            this.dayCheckBox = new System.Windows.Forms.CheckBox();
            this.hourCheckBox = new System.Windows.Forms.CheckBox();
            this.minCheckBox = new System.Windows.Forms.CheckBox();
            this.secCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            this.fixedTextLabel.Location = new System.Drawing.Point(20, 23);
            this.fixedTextLabel.Size = new System.Drawing.Size(100, 20);
            this.fixedTextBox.Location = new System.Drawing.Point(130, 20);
            this.fixedTextBox.Size = new System.Drawing.Size(220, 21);
            this.fixedTextBox.TextChanged += new System.EventHandler(this.fixedTextBox_TextChanged);
            this.objTimeLabel.Location = new System.Drawing.Point(20, 58);
            this.objTimeLabel.Size = new System.Drawing.Size(100, 20);
            this.objTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.objTimePicker.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.objTimePicker.Location = new System.Drawing.Point(130, 55);
            this.objTimePicker.Size = new System.Drawing.Size(220, 21);
            this.objTimePicker.ValueChanged += new System.EventHandler(this.objTimePicker_ValueChanged);
            this.countStyleLabel.Location = new System.Drawing.Point(20, 93);
            this.countStyleLabel.Size = new System.Drawing.Size(100, 20);
            this.countStyleCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countStyleCombox.Location = new System.Drawing.Point(130, 90);
            this.countStyleCombox.Size = new System.Drawing.Size(220, 21);
            this.countStyleCombox.SelectedIndexChanged += new System.EventHandler(this.countStyleCombox_SelectedIndexChanged);
            this.dayCheckBox.Location = new System.Drawing.Point(20, 125);
            this.dayCheckBox.Size = new System.Drawing.Size(80, 20);
            this.dayCheckBox.Tag = "daychecked";
            this.dayCheckBox.CheckedChanged += new System.EventHandler(this.unitCheckBox_CheckedChanged);
            this.hourCheckBox.Location = new System.Drawing.Point(110, 125);
            this.hourCheckBox.Size = new System.Drawing.Size(80, 20);
            this.hourCheckBox.Tag = "hourchecked";
            this.hourCheckBox.CheckedChanged += new System.EventHandler(this.unitCheckBox_CheckedChanged);
            this.minCheckBox.Location = new System.Drawing.Point(200, 125);
            this.minCheckBox.Size = new System.Drawing.Size(80, 20);
            this.minCheckBox.Tag = "minchecked";
            this.minCheckBox.CheckedChanged += new System.EventHandler(this.unitCheckBox_CheckedChanged);
            this.secCheckBox.Location = new System.Drawing.Point(290, 125);
            this.secCheckBox.Size = new System.Drawing.Size(80, 20);
            this.secCheckBox.Tag = "secchecked";
            this.secCheckBox.CheckedChanged += new System.EventHandler(this.unitCheckBox_CheckedChanged);
            this.ClientSize = new System.Drawing.Size(400, 170);
            this.Controls.Add(this.fixedTextLabel);
            this.Controls.Add(this.fixedTextBox);
            this.Controls.Add(this.objTimeLabel);
            this.Controls.Add(this.objTimePicker);
            this.Controls.Add(this.countStyleLabel);
            this.Controls.Add(this.countStyleCombox);
            this.Controls.Add(this.dayCheckBox);
            this.Controls.Add(this.hourCheckBox);
            this.Controls.Add(this.minCheckBox);
            this.Controls.Add(this.secCheckBox);
            this.Name = "CalculateTimeForm";
            this.ResumeLayout(false);
        }

        private static CalculateTimeForm instance_;

        public static CalculateTimeForm Instance
        {
            get
            {
                if (instance_ == null)
                {
                    instance_ = new CalculateTimeForm();
                }
                return instance_;
            }
        }

        public Form Client
        {
            get { return Instance; }
        }

        // "ObjTime" is kept as "yyyy/M/d H:m:s" (CalculateTimeNode)
        internal const string TimeFormat = "yyyy/M/d H:m:s";

        private Area node_;
        private bool is_init_;

        public CalculateTimeForm()
        {
            InitializeComponent();
            fixedTextLabel.Text = LanguageManager.Instance.Tr("CalculateTimePlugin", "Text");
            objTimeLabel.Text = LanguageManager.Instance.Tr("CalculateTimePlugin", "Target time");
            countStyleLabel.Text = LanguageManager.Instance.Tr("CalculateTimePlugin", "Style");
            countStyleCombox.Items.Add(LanguageManager.Instance.Tr("CalculateTimePlugin", "Count down"));
            countStyleCombox.Items.Add(LanguageManager.Instance.Tr("CalculateTimePlugin", "Count up"));
            dayCheckBox.Text = LanguageManager.Instance.Tr("CalculateTimePlugin", "Day");
            hourCheckBox.Text = LanguageManager.Instance.Tr("CalculateTimePlugin", "Hour");
            minCheckBox.Text = LanguageManager.Instance.Tr("CalculateTimePlugin", "Minute");
            secCheckBox.Text = LanguageManager.Instance.Tr("CalculateTimePlugin", "Second");
        }

        public void Init(Node node)
        {
            node_ = node as Area;
            if (node_ == null)
            {
                return;
            }
            is_init_ = true;
            fixedTextBox.Text = node_.GetAttribute2String("fixedText");
            DateTime time;
            if (DateTime.TryParseExact(node_.GetAttribute2String("ObjTime"), TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                objTimePicker.Value = time;
            }
            countStyleCombox.SelectedIndex = node_.GetAttribute2Int("CountStyle");
            dayCheckBox.Checked = node_.GetAttribute2Int("daychecked") == 1;
            hourCheckBox.Checked = node_.GetAttribute2Int("hourchecked") == 1;
            minCheckBox.Checked = node_.GetAttribute2Int("minchecked") == 1;
            secCheckBox.Checked = node_.GetAttribute2Int("secchecked") == 1;
            is_init_ = false;
        }

        public void Finish()
        {
        }

        private void fixedTextBox_TextChanged(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            node_.SetAttribute("fixedText", fixedTextBox.Text);
        }

        private void objTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            node_.SetAttribute("ObjTime", objTimePicker.Value.ToString(TimeFormat, CultureInfo.InvariantCulture));
        }

        private void countStyleCombox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            node_.SetAttribute("CountStyle", countStyleCombox.SelectedIndex);
        }

        private void unitCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            CheckBox box = (CheckBox)sender;
            node_.SetAttribute((string)box.Tag, box.Checked ? 1 : 0);
        }
    }
}
