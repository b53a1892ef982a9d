/*
 * Edits a Scene node's background (color or image mode, color, image path and alpha) and its
 * border frame (speed, effect and frame picture), writing each user change straight back as a node
 * attribute. Init copies the attributes into the controls while is_init_ is set, and every change
 * handler returns early while is_init_ is set or node_ is null, so loading values never writes
 * them back. Choosing a frame picture or switching the border on or off walks the scene's tree
 * recursively and tells Frame and Area children that the space inside the border changed. One
 * shared form is handed out through Instance and Client.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Plugin;
using Zenrotro.Translation;
using EquipmentSmartSettings;

namespace GlobalSceneNodePlugin 
{
    public partial class GlobalSceneClient : Form, INodeClient
    {
        LanguageManager languages_;
        ITranslator translator_;
        /// <summary>
        /// Backing field for Instance; it stays null until Instance or Client is first read.
        /// </summary>
        public static GlobalSceneClient instance_;
        /// <summary>
        /// True while Init or WindowTranslated sets controls from code; the handlers check it so
        /// programmatic changes are not stored in the node or drawn.
        /// </summary>
        bool is_init_ = false;
        /// <summary>
        /// Scene being edited; stays null until Init receives a Scene, and each handler does
        /// nothing while it is null.
        /// </summary>
        Scene node_ = null;
        /// <summary>
        /// Holds only the last bitmap loaded by SetUi; each combo item keeps its own reference.
        /// </summary>
        Bitmap image;
        /// <summary>
        /// Paths relative to the startup path, index-aligned with picturecomboBox items because
        /// SetUi adds one item per entry in the same order.
        /// </summary>
        List<string> imageList;
        public GlobalSceneClient()
        {
            InitializeComponent();
            BorderGB.Enabled = false;
            languages_ = LanguageManager.Instance;
            translator_ = languages_;
            translator_.Translated += WindowTranslated;
            this.imageList = new List<string>();
            // Must run before SetUi, which loads a bitmap for each entry of imageList.
            SetIMageList();
            SetUi();
            // The first call fills effectscomboBox: it has no items yet, so index stays 0 and the
            // first effect is selected.
            WindowTranslated(null, null);
        }
        /// <summary>
        /// Turns a wheel turn into an arrow key sent to the focused control: a negative Delta sends
        /// Down, any other sends Up.
        /// </summary>
        private void FixedTimeVal_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                SendKeys.Send("{Down}");
                return;
            }
            SendKeys.Send("{Up}");
        }
        private void WindowTranslated(object sender, TranslateEventArgs e)
        {
            // Clearing and refilling effectscomboBox raises SelectedIndexChanged; the flag keeps
            // that from overwriting frameEffct.
            is_init_ = true;
            this.Background.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("GlobalSceneNodePlugin", "Background");
            this.ColorBtn.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("GlobalSceneNodePlugin", "Color");
            this.ImageBtn.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("GlobalSceneNodePlugin", "Image");
            this.Alpha_T.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("GlobalSceneNodePlugin", "Alpha");
            BorderGB.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("GlobalSceneNodePlugin", "Border Setting");
            noBorderradioButton.Text= Zenrotro.Translation.LanguageManager.Instance.Tr("GlobalSceneNodePlugin", "No Border");
            borderradioButton.Text= Zenrotro.Translation.LanguageManager.Instance.Tr("GlobalSceneNodePlugin", "Border");
            speedlabel.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("GlobalSceneNodePlugin", "Speed");
            effectslabel.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("GlobalSceneNodePlugin", "effects");
            piclabel.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("GlobalSceneNodePlugin", "Picture");
            // Keeps the effect selection across a language change: the index is saved before
            // clearing and restored after the three translated items are added again in the same
            // order.
            int index = 0;
            if (effectscomboBox.Items.Count > 0)
            {
                index = effectscomboBox.SelectedIndex;
                this.effectscomboBox.Items.Clear();
            }
            this.effectscomboBox.Items.Add(Zenrotro.Translation.LanguageManager.Instance.Tr("GlobalSceneNodePlugin", "Rotate"));
            this.effectscomboBox.Items.Add(Zenrotro.Translation.LanguageManager.Instance.Tr("GlobalSceneNodePlugin", "Twinkle"));
            this.effectscomboBox.Items.Add(Zenrotro.Translation.LanguageManager.Instance.Tr("GlobalSceneNodePlugin", "Static"));
            effectscomboBox.SelectedIndex = index;
            is_init_ = false;
            
        }
        /*******INodeClient 实现如下*******/
        public static GlobalSceneClient Instance
        {
            // Created on first access; later reads return the same form.
            get {
                if (instance_ == null)
                {
                    instance_ = new GlobalSceneClient();
                }
                return instance_;
            }
        }
        
        public Form Client
        {
            get
            {
                // Returns the shared instance, which is not necessarily the object whose property
                // is read.
                return GlobalSceneClient.Instance;
            }
        }
        private Color Int2Color(int color)
        {
            // Forces the alpha byte to 0xFF so a stored color is always opaque, e.g. 0x00336699
            // becomes 0xFF336699.
            return Color.FromArgb((int)(color | 0xFF000000));
        }
        public void Finish() { }
        public void Init(Node scene_node)
        {
            // Any node that is not a Scene leaves node_ null, which turns every handler into a
            // no-op.
            node_ = scene_node as Scene;
            if (node_ == null) return;
            is_init_ = true;            
            // A mode of "color" checks ColorBtn and "image" checks ImageBtn; any other value
            // leaves both unchecked.
            ColorBtn.Checked = node_.GetAttribute2String("background_mode") == "color";
            ChoiceColor.Enabled = ColorBtn.Checked;
            ImageBtn.Checked = node_.GetAttribute2String("background_mode") == "image";
            ChoiceImage.Enabled = ImageBtn.Checked;
            BgColor.BackColor = Int2Color(node_.GetAttribute2Int("bg_color"));
            ImageFilePath.Text = node_.GetAttribute2String("bg_image");
            // The stored alpha must lie in the trackbar's 0 to 100 range, or setting Value throws.
            Alpha_V.Value = node_.GetAttribute2Int("alpha");
            this.AlphaTips.Text = this.Alpha_V.Value.ToString() + " %";
            // frameSpeed is stored as 1 to 10 while the combo indices run 0 to 9, e.g. a speed of
            // 4 selects index 3, shown as "4".
            this.speedcomboBox.SelectedIndex = (node_.GetAttribute2Int("frameSpeed") - 1);
            // The stored effect is the combo index: 0 Rotate, 1 Twinkle, 2 Static.
            this.effectscomboBox.SelectedIndex = node_.GetAttribute2Int("frameEffct");
            this.picturecomboBox.SelectedIndex = node_.GetAttribute2Int("imageCombxindex");
            // Any nonzero frameSymbel means a border; the border detail controls are enabled only
            // in that case.
            this.noBorderradioButton.Checked = !(node_.GetAttribute2Int("frameSymbel") == 0 ? false : true);
            borderradioButton.Checked =(node_.GetAttribute2Int("frameSymbel") == 0 ? false : true);
            bool frame_symbel = (node_.GetAttribute2Int("frameSymbel") == 0 ? false : true);
            setEnabel(frame_symbel);
            is_init_ = false;
        }
        private void SetUi()
        {
            // Speeds are listed as the text "1" to "10", so index + 1 is the speed.
            for (int i = 1; i <= 10; i++)
            {
                this.speedcomboBox.Items.Add(i.ToString());
            }
            for (int item = 0; item < imageList.Count; item++)
            {
                // Each bitmap is read from the startup path plus the relative entry, so every
                // listed file must exist when the form is built.
                image = new Bitmap(HAppConfig.GetStartupPath() + imageList[item]);
                // The item's display text is the image height.
                this.picturecomboBox.Items.Add(new imageComboxitem(image.Height.ToString(), image));
            }
        }
        private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Nothing is painted while no scene is bound or during initialization; a negative
            // index means there is no item to draw.
            if (node_ == null || is_init_) return;
            if (e.Index < 0)
            {
                return;
            }

            imageComboxitem item = (imageComboxitem)(this.picturecomboBox.Items[e.Index]);
            Image m = item.Img;
            Image temp = m;
            // Centers the image vertically in the item, e.g. Bounds.Y 40, Height 22 and an 8 px
            // image give 40 + (11 - 4) = 47.
            int temHeight= e.Bounds.Y + (e.Bounds.Height / 2 - temp.Height / 2); 
            Rectangle r = new Rectangle(6, temHeight, temp.Width, temp.Height);
            e.Graphics.DrawImage(m, r);
            // The text box starts 2 px right of the image and fills the rest of the item, with the
            // text centered vertically.
            Rectangle recFont = new Rectangle(r.Right + 2, e.Bounds.Y + 2, e.Bounds.Width - r.Width, e.Bounds.Height - 2);
            string s = temp.Height.ToString();
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            Font font = new Font("微软雅黑", 9);
            e.Graphics.DrawString(s, font, Brushes.Red, recFont, sf);
            font.Dispose();
            sf.Dispose();
        }

        private void SetIMageList()
        {
            // This builds 8 × 9 = 72 paths, /Image/M1_0.bmp to /Image/M8_8.bmp. The digit after
            // "M" sits at character 8, which picturecomboBox_SelectedIndexChanged reads.
            for (int i = 1; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    imageList.Add(@"/Image/M" + i.ToString() + "_" + j.ToString() + ".bmp");
                }
            }
        }
        private void ChoiceColor_Click(object sender, EventArgs e)
        {
            if (node_ == null) return;
            // The dialog opens on the stored color; on Cancel the node is left unchanged.
            colorDialog1.Color = Int2Color(node_.GetAttribute2Int("bg_color"));
            if (DialogResult.OK == colorDialog1.ShowDialog())
            {
                BgColor.BackColor = colorDialog1.Color;
                // ToArgb keeps the alpha byte, and Int2Color forces it back to opaque when the
                // value is read.
                node_.SetAttribute("bg_color", BgColor.BackColor.ToArgb());
            }
        }

        private void ChoiceImage_Click(object sender, EventArgs e)
        {                        
            if (node_ == null) return;
            openFileDialog1.Filter = HAppConfig.SupportImage();
            // The folder of the last chosen image is remembered under last_imge_dir and updated
            // after each confirmed choice.
            openFileDialog1.InitialDirectory = HAppConfig.Instance.GetSetting2String("last_imge_dir");
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                ImageFilePath.Text = openFileDialog1.FileName;
                // The full path from the dialog is stored as the background image.
                node_.SetAttribute("bg_image", ImageFilePath.Text);
                HAppConfig.Instance.SetSetting("last_imge_dir", Path.GetDirectoryName(openFileDialog1.FileName));
            }
        }
        
        /// <summary>
        /// ColorBtn and ImageBtn share a container, so one click raises both CheckedChanged
        /// handlers; both derive the mode from ColorBtn.Checked and store the same value.
        /// </summary>
        private void ColorBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (node_ == null || is_init_)   return;
            BgColor.Enabled = ColorBtn.Checked;
            ChoiceColor.Enabled = ColorBtn.Checked;
            ChoiceImage.Enabled = !ColorBtn.Checked;
            node_.SetAttribute("background_mode", ColorBtn.Checked ? "color" : "image");
        }

        private void ImageBtn_CheckedChanged(object sender, EventArgs e)
        {            
            if (node_ == null || is_init_)  return;
            BgColor.Enabled = !ImageBtn.Checked;
            ChoiceColor.Enabled = !ImageBtn.Checked;
            ChoiceImage.Enabled = ImageBtn.Checked;
            node_.SetAttribute("background_mode", ColorBtn.Checked ? "color" : "image");
        }

        /// <summary>
        /// Scroll is raised only by mouse or keyboard moves, so setting Value in Init does not
        /// reach this handler.
        /// </summary>
        private void Alpha_V_Scroll(object sender, EventArgs e)
        {
            if (node_ == null || is_init_)   return;
            node_.SetAttribute("alpha", Alpha_V.Value);
            this.AlphaTips.Text = this.Alpha_V.Value.ToString() + " %";
        }

        /// <summary>
        /// Drops '.', ',' and '-' so the sender receives only unsigned whole numbers.
        /// </summary>
        private void NumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.' || e.KeyChar == ',' || e.KeyChar == '-')
            {
                e.Handled = true;
            }
        }

        private void speedcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (node_ == null || is_init_) return;
            // Stores index + 1, the speed from 1 to 10 that Init turns back into an index.
            node_.SetAttribute("frameSpeed", this.speedcomboBox.SelectedIndex + 1);
            
        }

        private void effectscomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (node_ == null || is_init_) return;
            node_.SetAttribute("frameEffct", this.effectscomboBox.SelectedIndex);
        }

        private void picturecomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (node_ == null || is_init_) return;
            if (imageList.Count > 0)
            {
                // Uses the combo index directly as an imageList index, relying on the alignment
                // set up in SetUi.
                String frameImage = imageList[this.picturecomboBox.SelectedIndex];
                if (frameImage.Length < 8) return;
                // Character 8 is the digit after "/Image/M", e.g. "/Image/M3_4.bmp" gives a
                // frameImageHeight of 3.
                String temp = frameImage.Substring(8, 1);
                // Read before the overwrite below so that only a real height change triggers the
                // resize.
                int oldhight = node_.GetAttribute2Int("frameImageHeight");
                node_.SetAttribute("frameImageHeight", int.Parse(temp));
                node_.SetAttribute("frameImage", imageList[this.picturecomboBox.SelectedIndex]);
                node_.SetAttribute("imageCombxindex", picturecomboBox.SelectedIndex);
                if (oldhight != int.Parse(temp))
                {
                    Size old_size = node_.Size;
                    // The inner area shrinks by the border on each side, e.g. 128×64 with height 3
                    // gives 122×58.
                    Size new_size = new Size(node_.Size.Width - int.Parse(temp) * 2, node_.Size.Height - int.Parse(temp) * 2);
                    NotifScreenSizeChange(node_.tree_node_, old_size, new_size, oldhight, int.Parse(temp), 0);
                }
            }
        }
        /// <summary>
        /// Depth-first walk over every descendant of tree_node, recursing even when a node's Tag is
        /// not a Node. Frames get the old size, both heights and the symbol (0 picture change, 1
        /// border off, 2 border on); Areas get the old and new sizes.
        /// </summary>
        void NotifScreenSizeChange(TreeNode tree_node, Size old_size, Size new_size,int old_height, int height_t,int sytmbol)
        {
            if (tree_node == null) return;
            foreach (TreeNode node in tree_node.Nodes)
            {
                Node node_node = node.Tag as Node;
                if (node_node != null)
                {
                    if (Zenrotro.Data.Category.Frame == node_node.Category)
                    {
                        Frame frame = node_node as Frame;
                        if (frame != null)
                        {
                            frame.OnSetFreamScreenSizeChanged(old_size,old_height, height_t, sytmbol);
                        }
                    }
                    else if (Zenrotro.Data.Category.Area == node_node.Category)
                    {
                        Area area = node_node as Area;
                        if (area != null)
                        {
                            area.OnScreenSizeChanged(old_size, new_size);
                        }
                    }
                }
                NotifScreenSizeChange(node, old_size, new_size,old_height,height_t,sytmbol);
            }
        }
        /// <summary>
        /// Only this radio button has CheckedChanged wired, and it fires both when checked and when
        /// unchecked by choosing No Border, so it handles both directions.
        /// </summary>
        private void borderradioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (node_ == null || is_init_) return;
            int oldhight =node_.GetAttribute2Int("frameImageHeight");
            Size old_size;
            Size new_size;
            if (borderradioButton.Checked)
            {
                node_.SetAttribute("frameSymbel", 1);
                setEnabel(true);
                old_size = node_.Size;
                // With a border, the inner size loses twice the frame height, e.g. 64×32 with
                // height 2 gives 60×28.
                new_size = new Size(node_.Size.Width - oldhight * 2, node_.Size.Height - oldhight * 2);
                NotifScreenSizeChange(node_.tree_node_, old_size, new_size, oldhight, oldhight, 2);
            }
            else
            {
                node_.SetAttribute("frameSymbel", 0);
                setEnabel(false);
                old_size = node_.Size;
                // With the border removed, old and new sizes are equal and symbol 1 tells frames
                // the border is gone.
                NotifScreenSizeChange(node_.tree_node_, old_size, old_size, oldhight, oldhight, 1);
            }
        }

        private void noBorderradioButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enables or disables the speed, effect and picture controls together, following the
        /// border state.
        /// </summary>
        private void setEnabel(bool symbel)
        {
            speedlabel.Enabled = symbel;
            speedcomboBox.Enabled = symbel;
            effectscomboBox.Enabled = symbel;
            effectslabel.Enabled = symbel;
            piclabel.Enabled = symbel;
            picturecomboBox.Enabled = symbel;
        }

        private void borderradioButton_Click(object sender, EventArgs e)
        {
        }


    }
}
