/*
 * Shows a read-only information panel for a Controller node: its device type, its screen size and
 * its file name, with an image below. One shared instance is built when the class loads. Init
 * binds it to a node, after which the node's size and command events keep the size and file path
 * fields current. LanguageManager's Translated event relabels the captions.
 */
using Zenrotro.Data;
using Zenrotro.Plugin;
using Zenrotro.Translation;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rv3ControllerPlugin
{
    public class Rv3ControllerClient : Form, INodeClient
    {
        private Controller node_;
        private IContainer components;
        private GroupBox ScreenInformation_T;
        private Label Size_T;
        private Label Adaptive_T;
        private TextBox ScreenSize;
        private TextBox DeviceType;
        private TextBox FilePath;
        private Label FilePath_T;
        private SplitContainer splitContainer1;
        private PictureBox pictureBox1;
        public Form Client { get { return Instance; } }
        /// <summary>
        /// Client returns this same static instance, so every caller shares one form and whichever
        /// node was bound to it last.
        /// </summary>
        public static readonly Rv3ControllerClient Instance = new Rv3ControllerClient();

        private Rv3ControllerClient()
        {
            InitializeComponent();
            LanguageManager.Instance.Translated += OnTranslated;
            // Applies the current language once at construction, because the Translated event only
            // covers later changes.
            OnTranslated(null, null);
        }

        private void OnTranslated(object sender, TranslateEventArgs e)
        {
            ScreenInformation_T.Text = LanguageManager.Instance.Tr("Rv3ControllerPlugin", "Screen Information");
            Size_T.Text = LanguageManager.Instance.Tr("Rv3ControllerPlugin", "Screen Size");
            Adaptive_T.Text = LanguageManager.Instance.Tr("Rv3ControllerPlugin", "Adaptive controller");
            FilePath_T.Text = LanguageManager.Instance.Tr("Rv3ControllerPlugin", "File Paht");
        }

        public void Finish()
        {
        }

        public void Init(Node node)
        {
            // Unhooks the previously bound node first, so that after a rebind the old node's
            // events no longer write into this form.
            if (node_ != null)
            {
                node_.NodeCMDHandler -= NodeCMDHandler;
                node_.SizeChanged -= NodeSizeChanged;
            }
            // A node that is not a Controller leaves node_ null and returns early, so the fields
            // keep their earlier text.
            node_ = node as Controller;
            if (node_ == null)
            {
                return;
            }
            node_.NodeCMDHandler += NodeCMDHandler;
            node_.SizeChanged += NodeSizeChanged;
            // Formats the size as width*height, for example 1920 and 1080 become "1920*1080".
            ScreenSize.Text = node_.Width.ToString() + "*" + node_.Height.ToString();

            NodePlugin p = PluginManager.Instance.GetNodePlugin(node_);
            if (p != null)
            {
                // When no plugin matches, DeviceType keeps whatever text it had before.
                DeviceType.Text = p.Text;
            }
            FilePath.Text = node_.Filename;
        }

        private void NodeSizeChanged(object sender, SizeChangedEventArgs e)
        {
            ScreenSize.Text = node_.Width.ToString() + "*" + node_.Height.ToString();
        }

        private void NodeCMDHandler(object sender, NodeCMDEventArgs e)
        {
            // Only the "filename" key updates the form, and the new value is read from the node's
            // CMD map rather than from the event args.
            if (e.Key == "filename")
            {
                FilePath.Text = node_.CMD["filename"].ToString();
            }
        }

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
            this.ScreenInformation_T = new GroupBox();
            this.splitContainer1 = new SplitContainer();
            this.Size_T = new Label();
            this.FilePath = new TextBox();
            this.Adaptive_T = new Label();
            this.ScreenSize = new TextBox();
            this.DeviceType = new TextBox();
            this.FilePath_T = new Label();
            this.pictureBox1 = new PictureBox();
            this.ScreenInformation_T.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ScreenInformation_T
            // 
            this.ScreenInformation_T.Controls.Add(this.splitContainer1);
            this.ScreenInformation_T.Dock = DockStyle.Fill;
            this.ScreenInformation_T.Location = new Point(0, 0);
            this.ScreenInformation_T.Name = "ScreenInformation_T";
            this.ScreenInformation_T.Size = new Size(512, 416);
            this.ScreenInformation_T.TabIndex = 0;
            this.ScreenInformation_T.TabStop = false;
            this.ScreenInformation_T.Text = "Screen Information";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(3, 17);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.Size_T);
            this.splitContainer1.Panel1.Controls.Add(this.FilePath);
            this.splitContainer1.Panel1.Controls.Add(this.Adaptive_T);
            this.splitContainer1.Panel1.Controls.Add(this.ScreenSize);
            this.splitContainer1.Panel1.Controls.Add(this.DeviceType);
            this.splitContainer1.Panel1.Controls.Add(this.FilePath_T);
            this.splitContainer1.Panel2.Controls.Add(this.pictureBox1);
            this.splitContainer1.Size = new Size(506, 396);
            this.splitContainer1.SplitterDistance = 62;
            this.splitContainer1.TabIndex = 3;
            // 
            // Size_T
            // 
            this.Size_T.Location = new Point(285, 6);
            this.Size_T.Name = "Size_T";
            this.Size_T.Size = new Size(113, 12);
            this.Size_T.TabIndex = 0;
            this.Size_T.Text = "Screen Size";
            this.Size_T.TextAlign = ContentAlignment.MiddleRight;
            // 
            // FilePath
            // 
            this.FilePath.Location = new Point(151, 30);
            this.FilePath.Name = "FilePath";
            this.FilePath.ReadOnly = true;
            this.FilePath.Size = new Size(327, 21);
            this.FilePath.TabIndex = 3;
            // 
            // Adaptive_T
            // 
            this.Adaptive_T.Location = new Point(10, 6);
            this.Adaptive_T.Name = "Adaptive_T";
            this.Adaptive_T.Size = new Size(135, 12);
            this.Adaptive_T.TabIndex = 0;
            this.Adaptive_T.Text = "Adaptive controller";
            this.Adaptive_T.TextAlign = ContentAlignment.MiddleRight;
            // 
            // ScreenSize
            // 
            this.ScreenSize.Location = new Point(404, 3);
            this.ScreenSize.Name = "ScreenSize";
            this.ScreenSize.ReadOnly = true;
            this.ScreenSize.Size = new Size(74, 21);
            this.ScreenSize.TabIndex = 2;
            // 
            // DeviceType
            // 
            this.DeviceType.Location = new Point(151, 3);
            this.DeviceType.Name = "DeviceType";
            this.DeviceType.ReadOnly = true;
            this.DeviceType.Size = new Size(100, 21);
            this.DeviceType.TabIndex = 1;
            // 
            // FilePath_T
            // 
            this.FilePath_T.Location = new Point(10, 33);
            this.FilePath_T.Name = "FilePath_T";
            this.FilePath_T.Size = new Size(135, 12);
            this.FilePath_T.TabIndex = 0;
            this.FilePath_T.Text = "File Paht";
            this.FilePath_T.TextAlign = ContentAlignment.MiddleRight;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Image = Resource.image;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(506, 330);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // Rv3ControllerClient
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(512, 416);
            this.Controls.Add(this.ScreenInformation_T);
            this.Name = "Rv3ControllerClient";
            this.Text = "ClientForm";
            this.ScreenInformation_T.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
