/*
 * A single shared form edits the picture list of whichever area was last passed to Init. Init
 * copies each entry's "filename" from the area's "photo_list" into the list box, so box rows and
 * list entries share one order. Add and Remove change both in step, then send "restart" to the
 * area; with no area set, both buttons do nothing.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Zenrotro.Data;
using Zenrotro.Plugin;
using Zenrotro.Translation;

namespace PhotoPlugin
{
    /// <summary>
    /// 图片设置: adds pictures to and removes them from "photo_list"; the area then plays the
    /// list again from its start.
    /// </summary>
    public class PhotoClient : Form, INodeClient
    {
        private ListBox photoListBox;
        private Button addButton;
        private Button removeButton;

        private void InitializeComponent()
        {
            this.photoListBox = new System.Windows.Forms.ListBox();
            this.addButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.photoListBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.photoListBox.HorizontalScrollbar = true;
            this.photoListBox.Location = new System.Drawing.Point(10, 10);
            this.photoListBox.Size = new System.Drawing.Size(290, 280);
            this.addButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.addButton.Location = new System.Drawing.Point(310, 10);
            this.addButton.Size = new System.Drawing.Size(80, 23);
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            this.removeButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.removeButton.Location = new System.Drawing.Point(310, 40);
            this.removeButton.Size = new System.Drawing.Size(80, 23);
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.photoListBox);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.removeButton);
            this.Name = "PhotoClient";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One form serves every picture area; Init rebinds it each time.
        /// </summary>
        private static PhotoClient instance_;

        public static PhotoClient Instance
        {
            get
            {
                if (instance_ == null)
                {
                    instance_ = new PhotoClient();
                }
                return instance_;
            }
        }

        public Form Client
        {
            get { return Instance; }
        }

        private Area node_;

        public PhotoClient()
        {
            InitializeComponent();
            addButton.Text = LanguageManager.Instance.Tr("PhotoPlugin", "Add");
            removeButton.Text = LanguageManager.Instance.Tr("PhotoPlugin", "Remove");
        }

        public void Init(Node node)
        {
            // A node that is not an Area leaves node_ null, which disables both buttons.
            node_ = node as Area;
            // Cleared first so the box never shows the previous area's pictures.
            photoListBox.Items.Clear();
            if (node_ == null || !node_.Lists.ContainsKey("photo_list"))
            {
                return;
            }
            foreach (Hashtable item in node_.Lists["photo_list"])
            {
                photoListBox.Items.Add(item["filename"]);
            }
        }

        public void Finish()
        {
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            string[] files = node_ == null ? null : PhotoPlugin.OpenImages();
            if (files == null)
            {
                return;
            }
            PhotoPlugin.AddImages(node_, files);
            // Files are appended at the end, matching where AddImages puts them in "photo_list".
            photoListBox.Items.AddRange(files);
            node_.SendCMD("restart", null);
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            int index = photoListBox.SelectedIndex;
            if (node_ == null || index < 0)
            {
                return;
            }
            // The box row index is used directly as the list index, which relies on both keeping
            // the same order.
            node_.Lists["photo_list"].RemoveAt(index);
            photoListBox.Items.RemoveAt(index);
            node_.SendCMD("restart", null);
        }
    }
}
