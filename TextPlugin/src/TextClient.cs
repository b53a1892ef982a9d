/*
 * A single editor form for a text area's text, font, font size and colour. Init loads the area's
 * attributes into the controls while is_init_ holds back the change handlers. After that, each
 * edit goes through SetAttribute, which stores the value and sends a drawn preview page to the
 * node. Finish sends "restart".
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Zenrotro.Data;
using Zenrotro.Plugin;
using Zenrotro.Translation;

namespace TextPlugin
{
    /// <summary>
    /// 文本编辑: the text, its font, size and colour. Each change shows the first page as
    /// "preview_image"; leaving the editor sends "restart", which exports and plays the pages.
    /// </summary>
    public class TextClient : Form, INodeClient
    {
        private TextBox textBox;
        private ComboBox fontCombox;
        private NumericUpDown fontSize;
        private Button colorButton;
        private ColorDialog colorDialog1;

        private void InitializeComponent()
        {
            this.textBox = new System.Windows.Forms.TextBox();
            this.fontCombox = new System.Windows.Forms.ComboBox();
            this.fontSize = new System.Windows.Forms.NumericUpDown();
            this.colorButton = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.fontSize)).BeginInit();
            this.SuspendLayout();
            this.fontCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontCombox.Location = new System.Drawing.Point(10, 10);
            this.fontCombox.Size = new System.Drawing.Size(200, 21);
            this.fontCombox.SelectedIndexChanged += new System.EventHandler(this.fontCombox_SelectedIndexChanged);
            this.fontSize.Location = new System.Drawing.Point(220, 10);
            this.fontSize.Minimum = 1;
            this.fontSize.Maximum = 500;
            this.fontSize.Size = new System.Drawing.Size(60, 21);
            this.fontSize.ValueChanged += new System.EventHandler(this.fontSize_ValueChanged);
            this.colorButton.Location = new System.Drawing.Point(290, 9);
            this.colorButton.Size = new System.Drawing.Size(60, 23);
            this.colorButton.Click += new System.EventHandler(this.colorButton_Click);
            this.textBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBox.Location = new System.Drawing.Point(10, 40);
            this.textBox.Multiline = true;
            this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox.Size = new System.Drawing.Size(380, 250);
            this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.fontCombox);
            this.Controls.Add(this.fontSize);
            this.Controls.Add(this.colorButton);
            this.Controls.Add(this.textBox);
            this.Name = "TextClient";
            ((System.ComponentModel.ISupportInitialize)(this.fontSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// One shared form serves every text area, and Init points it at the selected node.
        /// </summary>
        private static TextClient instance_;

        public static TextClient Instance
        {
            get
            {
                if (instance_ == null)
                {
                    instance_ = new TextClient();
                }
                return instance_;
            }
        }

        public Form Client
        {
            get { return Instance; }
        }

        private Area node_;
        /// <summary>
        /// Setting a control's value in Init raises its changed event. While this flag is set,
        /// SetAttribute ignores those events, so loading does not write the values back or send
        /// previews.
        /// </summary>
        private bool is_init_;

        public TextClient()
        {
            InitializeComponent();
            colorButton.Text = LanguageManager.Instance.Tr("TextPlugin", "Color");
            foreach (FontFamily family in new InstalledFontCollection().Families)
            {
                fontCombox.Items.Add(family.Name);
            }
        }

        public void Init(Node node)
        {
            // A node that is not an Area clears node_, so the handlers and Finish do nothing until
            // the next Init.
            node_ = node as Area;
            if (node_ == null)
            {
                return;
            }
            is_init_ = true;
            textBox.Text = node_.GetAttribute2String("text");
            // FindStringExact returns -1 for a font that is not installed, which leaves no font
            // selected.
            fontCombox.SelectedIndex = fontCombox.FindStringExact(node_.GetAttribute2String("font"));
            fontSize.Value = node_.GetAttribute2Int("font_size");
            // Setting the button colour directly raises no event, so Init stores nothing here.
            colorButton.BackColor = Color.FromArgb(node_.GetAttribute2Int("color"));
            is_init_ = false;
        }

        public void Finish()
        {
            // Finish sends "restart" only when an area was loaded.
            if (node_ != null)
            {
                node_.SendCMD("restart", null);
            }
        }

        /// <summary>
        /// Stores the changed attribute and shows the first page of the text as a preview.
        /// </summary>
        private void SetAttribute(string key, object value)
        {
            if ((node_ == null) || is_init_)
            {
                return;
            }
            node_.SetAttribute(key, value);
            // The preview is drawn at the frame's content size, so an area with no frame keeps the
            // stored value but sends no preview.
            Frame frame = node_.GetFramNode();
            if (frame == null)
            {
                return;
            }
            int fitted;
            node_.SendCMD("preview_image", TextPlugin.DrawPage(node_, node_.GetAttribute2String("text"), frame.ContentSize, out fitted));
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            SetAttribute("text", textBox.Text);
        }

        private void fontCombox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetAttribute("font", fontCombox.Text);
        }

        private void fontSize_ValueChanged(object sender, EventArgs e)
        {
            SetAttribute("font_size", (int)fontSize.Value);
        }

        private void colorButton_Click(object sender, EventArgs e)
        {
            if (node_ == null)
            {
                return;
            }
            // The dialog opens on the stored colour. Cancel leaves both the button and the
            // attribute unchanged.
            colorDialog1.Color = Color.FromArgb(node_.GetAttribute2Int("color"));
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                colorButton.BackColor = colorDialog1.Color;
                // The colour is stored as ARGB, the same integer form that Init reads back with
                // Color.FromArgb.
                SetAttribute("color", colorDialog1.Color.ToArgb());
            }
        }
    }
}
