/*
 * Keeps an editor form in step with one Frame node's rectangle, alpha, border and picture
 * settings, in both directions. The form exists once, through Instance, and Init binds it to a
 * node by subscribing to the node's rectangle and command events. Control handlers write each
 * change to the node as a property or a named attribute. The is_init_ flag is raised whenever
 * code, not the user, fills the controls, so that the handlers skip writing those values back to
 * the node. The picture list holds 72 relative bitmap paths; a combo index maps to a path at the
 * same position.
 */
using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Plugin;
using Zenrotro.Translation;
using EquipmentSmartSettings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FramePlugin
{
    public partial class FrameClient : Form, INodeClient
    {
        /// <summary>
        /// languages_ and translator_ refer to the same LanguageManager instance, through two
        /// types.
        /// </summary>
        private LanguageManager languages_;
        private ITranslator translator_;

        public static FrameClient instance_;

        /// <summary>
        /// While true, every control handler returns early; it is set around each block of code
        /// that fills the controls.
        /// </summary>
        private bool is_init_ = false;

        /// <summary>
        /// Holds only the bitmap loaded last by SetUi.
        /// </summary>
        private Bitmap image;
        /// <summary>
        /// Filled by SetIMageList before SetUi, which reads it to build the picture items in the
        /// same order.
        /// </summary>
        private List<string> imageList;
        private Frame node_;

        /// <summary>
        /// The order matters: the controls must exist before the list is built and the picture
        /// items added. The final WindowTranslated call fills the effects list and sets the first
        /// labels.
        /// </summary>
        private FrameClient()
        {
            InitializeComponent();

            languages_ = LanguageManager.Instance;
            translator_ = languages_;

            translator_.Translated += WindowTranslated;

            imageList = new List<string>();
            SetIMageList();
            SetUi();
            WindowTranslated(null, null);
        }

        static FrameClient()
        {
        }

        /// <summary>
        /// Creates the form on first use; later calls return the same object.
        /// </summary>
        public static FrameClient Instance
        {
            get
            {
                if (instance_ == null)
                {
                    instance_ = new FrameClient();
                }
                return instance_;
            }
        }

        public Form Client
        {
            get { return Instance; }
        }

        public void Finish()
        {

        }

        /// <summary>
        /// Runs again on every Translated event. The effects list is rebuilt in the new language
        /// and the selection is restored by position. On the first call the list is empty, so index
        /// 0 (Rotate) is selected.
        /// </summary>
        private void WindowTranslated(object sender, TranslateEventArgs e)
        {
            is_init_ = true;
            Area_T.Text = LanguageManager.Instance.Tr("FramePlugin", "Area");
            Width_T.Text = LanguageManager.Instance.Tr("FramePlugin", "Width");
            Height_T.Text = LanguageManager.Instance.Tr("FramePlugin", "Height");
            Alpha_T.Text = LanguageManager.Instance.Tr("FramePlugin", "Alpha"); 
            groupBox2.Text = LanguageManager.Instance.Tr("FramePlugin", "Border Setting");
            noBorderradioButton.Text = LanguageManager.Instance.Tr("FramePlugin", "No Border");
            borderradioButton.Text = LanguageManager.Instance.Tr("FramePlugin", "Border");
            speedlabel.Text = LanguageManager.Instance.Tr("FramePlugin", "Speed");
            effectslabel.Text = LanguageManager.Instance.Tr("FramePlugin", "effects");
            piclabel.Text = LanguageManager.Instance.Tr("FramePlugin", "Picture");
            Duration_T.Text = LanguageManager.Instance.Tr("FramePlugin", "Duration");

            int index = 0;
            if (effectscomboBox.Items.Count > 0)
            {
                index = effectscomboBox.SelectedIndex;
                effectscomboBox.Items.Clear();
            }
            effectscomboBox.Items.Add(LanguageManager.Instance.Tr("SceneNodePlugin", "Rotate"));
            effectscomboBox.Items.Add(LanguageManager.Instance.Tr("SceneNodePlugin", "Twinkle"));
            effectscomboBox.Items.Add(LanguageManager.Instance.Tr("SceneNodePlugin", "Static"));
            effectscomboBox.SelectedIndex = index;
            is_init_ = false;
        }

        public void Init(Node photo_node)
        {
            // Unsubscribes from the previous node first, so that its events no longer reach this
            // form.
            if (node_ != null)
            {
                node_.RectangleChanged -= NodeRectangleChangedEventHandler;
                node_.NodeCMDHandler -= NodeCMDEventHandler;
            }
            node_ = photo_node as Frame;
            if (node_ == null)
            {
                return;
            }
            var scene_node = Node.GetSceneNode(node_.tree_node_);
            if (scene_node == null)
            {
                return;
            }

            // The flag stays raised until the end of the method, so that filling the controls
            // sends nothing back to the node.
            is_init_ = true;

            node_.RectangleChanged += NodeRectangleChangedEventHandler;
            node_.NodeCMDHandler += NodeCMDEventHandler;
            // The size limits come from the scene's available area; NumericUpDown rejects a Value
            // above its Maximum.
            Width_V.Maximum = scene_node.AvailableRectangle.Width;
            Height_V.Maximum = scene_node.AvailableRectangle.Height;
            // If any assignment fails, the rest of this block is skipped and the affected controls
            // keep their earlier values. The attribute steps below still run.
            try
            {
                X_V.Value = node_.X;
                Y_V.Value = node_.Y;
                node_.Width = node_.Width;
                node_.Height = node_.Height;
                Width_V.Value = node_.Width;
                Height_V.Value = node_.Height;
                Alpha_V.Value = node_.Alpha;
                AlphaTips.Text = Alpha_V.Value.ToString() + " %";
            }
            catch (System.Exception)
            {
            }

            // Each stored attribute is a 0-based list position. For example, frameSpeed 0 selects
            // the item "1".
            speedcomboBox.SelectedIndex = node_.GetAttribute2Int("frameSpeed");
            effectscomboBox.SelectedIndex = node_.GetAttribute2Int("frameEffct");
            picturecomboBox.SelectedIndex = node_.GetAttribute2Int("imageCombxindex");
            // frameSymbel 0 means no border; any other value checks Border and enables the
            // picture, speed and effect controls.
            noBorderradioButton.Checked = node_.GetAttribute2Int("frameSymbel") == 0 ? true : false;
            borderradioButton.Checked = node_.GetAttribute2Int("frameSymbel") == 0 ? false : true;
            bool symbel = node_.GetAttribute2Int("frameSymbel")== 0 ? false : true;
            setEnabel(symbel);
            // The node's duration is divided by 10 for display; for example, 25 becomes "2.5".
            Duration.Text = (node_.Duration() / 10f) + "";
            is_init_ = false;
        }

        public void NodeCMDEventHandler(object sender, NodeCMDEventArgs e)
        {
            var scene_node = Node.GetSceneNode(node_.tree_node_);
            if (node_ == null || scene_node == null)
            {
                return;
            }

            // Only these two command keys change anything here: they reload the width and height
            // limits from the scene.
            if (e.Key == "ScreenSizeChanged" || e.Key == "FreamHeight")
            {
                is_init_ = true;
                Width_V.Maximum = scene_node.AvailableRectangle.Width;
                Height_V.Maximum = scene_node.AvailableRectangle.Height;
                is_init_ = false;
            }
        }

        private void SetUi()
        {
            // Adds the items "1" to "10"; the stored speed is the selected index, so it is one
            // less than the text.
            for (int i = 1; i <=10; i++)
            {
                speedcomboBox.Items.Add(i+"");
            }

            for (int i = 0; i < imageList.Count; i++)
            {
                // Each path in imageList is loaded from below the startup folder. The item is
                // labelled with the bitmap's height in pixels.
                image = new Bitmap(HAppConfig.GetStartupPath() + imageList[i]);
                picturecomboBox.Items.Add(new imageComboxitem(image.Height + "", image));
            }
        }


        private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 means there is no item to draw.
            if (e.Index < 0) return;
            imageComboxitem item = (imageComboxitem)picturecomboBox.Items[e.Index];
            Image img;
            img = item.Img;
            Bitmap tempimg = new Bitmap(HAppConfig.GetStartupPath() + imageList[e.Index]);
            // Centres the image vertically in the item. For example, bounds Y 20 and height 22
            // with a 6-pixel image gives 20 + 11 - 3 = 28.
            int y = e.Bounds.Y + e.Bounds.Height / 2 - tempimg.Height / 2;
            Rectangle imgbounds = new Rectangle(6, y, tempimg.Width, tempimg.Height);
            e.Graphics.DrawImage(img, imgbounds);
            // The height text is drawn 2 pixels to the right of the image and centred vertically.
            Rectangle txtbounds = new Rectangle(imgbounds.Right + 2, e.Bounds.Y + 2, e.Bounds.Width - imgbounds.Width, e.Bounds.Height - 2);
            string txt = tempimg.Height + "";
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(txt, new Font("微软雅黑", 9), Brushes.Red, txtbounds, sf);
        }

        private void SetIMageList()
        {
            // j runs from 1 to 8 and i from 0 to 8, giving 72 paths. Because j is one digit, it
            // always sits at character 8 of the path.
            for (int j = 1; j<9; j++)
            {
                for (int i = 0; i<9; i++)
                {
                    imageList.Add("/Image/M" + j + "_" + i + ".bmp");
                }
            }
        }



        private void X_ValueChanged(object sender, EventArgs e)
        {
            if (node_ == null|| is_init_)
            {
                return;
            }

            // The control allows no decimal places, so the decimal's text parses as an integer.
            node_.X = int.Parse(X_V.Value.ToString());
        }

        private void Y_ValueChanged(object sender, EventArgs e)
        {
            if (node_ == null|| is_init_)
            {
                return;
            }

            node_.Y = int.Parse(Y_V.Value.ToString());
        }

        private void Width_ValueChanged(object sender, EventArgs e)
        {
            if (node_ == null|| is_init_)
            {
                return;
            }

            node_.Width = int.Parse(Width_V.Value.ToString());
        }

        private void Height_ValueChanged(object sender, EventArgs e)
        {
            if (node_ == null|| is_init_)
            {
                return;
            }

            node_.Height = int.Parse(Height_V.Value.ToString());
        }

        private void Alpha_V_Scroll(object sender, EventArgs e)
        {
            if (node_ == null|| is_init_)
            {
                return;
            }

            node_.Alpha = int.Parse(Alpha_V.Value.ToString());
            AlphaTips.Text = Alpha_V.Value.ToString() + " %";
        }

        /// <summary>
        /// Copies a rectangle change made elsewhere into the four boxes. Raising is_init_ keeps
        /// their ValueChanged handlers from writing the same values back to the node.
        /// </summary>
        private void NodeRectangleChangedEventHandler(object sender, RectangleChangedEventArgs e)
        {
            if (is_init_ || node_ == null)
            {
                return;
            }

            is_init_ = true;
            X_V.Value = e.NewRegion.X;
            Y_V.Value = e.NewRegion.Y;
            Width_V.Value = e.NewRegion.Width;
            Height_V.Value = e.NewRegion.Height;
            is_init_ = false;
        }

        private void NumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks the decimal point, minus sign and comma, so that only whole non-negative
            // numbers can be typed.
            if (e.KeyChar == '.' || e.KeyChar == '-' || e.KeyChar == ',' )
            {
                e.Handled = true;
            }
        }

        private void speedcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (node_ == null || is_init_)
            {
                return;
            }

            node_.SetAttribute("frameSpeed", speedcomboBox.SelectedIndex);
        }

        private void effectscomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (node_ == null || is_init_)
            {
                return;
            }
            node_.SetAttribute("frameEffct", effectscomboBox.SelectedIndex);
        }

        private void picturecomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (node_ == null || is_init_)
            {
                return;
            }
            // picStr.Substring(8, 1) takes the digit after 'M'. For example, index 20 maps to
            // "/Image/M3_2.bmp", giving 3 as the frame height.
            if (imageList.Count >0)
            {
                string picStr = imageList[picturecomboBox.SelectedIndex];
                   picStr = picStr.Substring(8, 1);
                node_.FramHeight = int.Parse(picStr);
                node_.SetAttribute("frameImageHeight", int.Parse(picStr));
                node_.SetAttribute("frameImage", imageList[picturecomboBox.SelectedIndex]);
                // imageCombxindex is what Init reads back to select this picture again.
                node_.SetAttribute("imageCombxindex", picturecomboBox.SelectedIndex);
            }
        }

        /// <summary>
        /// Enables or disables every picture, speed and effect control together, following the
        /// border choice.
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

        private void noBorderradioButton_Click(object sender, EventArgs e)
        {
            if (node_ == null || is_init_)
            {
                return;
            }
            if (noBorderradioButton.Checked)
            {
                node_.SetAttribute("frameSymbel", 0);
                // With no border, the frame height is reset to 0 and the attributes of the last
                // picture are left stored.
                node_.FramHeight =  0;
                setEnabel(false);
            }
        }

        private void borderradioButton_Click(object sender, EventArgs e)
        {
            if (node_ == null || is_init_)
            {
                return;
            }
            if (borderradioButton.Checked)
            {
                node_.SetAttribute("frameSymbel", 1);
                // Turning the border back on reapplies the currently selected picture's height and
                // path, just as picturecomboBox_SelectedIndexChanged does.
                string picStr = imageList[picturecomboBox.SelectedIndex];
                picStr = picStr.Substring(8, 1);
                node_.FramHeight = int.Parse(picStr);
                node_.SetAttribute("frameImageHeight", int.Parse(picStr));
                node_.SetAttribute("frameImage", imageList[picturecomboBox.SelectedIndex]);
                setEnabel(true);
            }
        }
        /// <summary>
        /// 数据为空时恢复为当前值
        /// </summary>
        private void CheckLeaveValue(object sender, EventArgs e)
        {
            // Only NumericUpDown senders are handled. An emptied box gets the text of its current
            // Value back.
            NumericUpDown tb = sender as NumericUpDown;
            if (tb != null)
            {
                if (tb.Text == "")
                {
                    tb.Text = Convert.ToString(tb.Value);
                }
            }
        }
    }
}
