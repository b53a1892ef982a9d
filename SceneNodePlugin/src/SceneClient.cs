/*
 * Shows and edits the settings of one scene node. Init copies the node's attributes into the
 * controls, and most control handlers write the user's change back with SetAttribute. The shared
 * is_init_ flag is set while the code itself assigns control values, so the handlers that test it
 * neither write back nor refresh the duration text; Init and WindowTranslated set and clear it
 * around their updates. One form is shared through the static Instance property, which Client also
 * returns. Changing the border picture or the border mode walks the scene's tree nodes and tells
 * each frame and area beneath it about the size change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zenrotro.Plugin;
using Zenrotro.Data;
using Zenrotro.Translation;

namespace SceneNodePlugin
{
    public partial class SceneClient : Form, INodeClient
    {
        /// <summary>
        /// Holds the last bitmap loaded by SetUi; each pass of its loop replaces it, and the same
        /// bitmap is stored in that pass's combo box item.
        /// </summary>
        Bitmap image;
        /// <summary>
        /// Relative picture paths from SetIMageList; position i here matches item i of
        /// picturecomboBox, which both the draw handler and the selection handler depend on.
        /// </summary>
        List<string> imageList = null;
        /// <summary>
        /// The order matters: imageList must be created and filled before SetUi reads it, and
        /// WindowTranslated runs last with null arguments so the translated texts and the effects
        /// items exist before any Translated event arrives.
        /// </summary>
        public SceneClient()
        {
            InitializeComponent();
            //下面这行就是添加对事件的监听，如果不想使用这个功能可以将它屏蔽或者删除
            FixedTimeVal.MouseWheel += new MouseEventHandler(FixedTimeVal_MouseWheel);

            // Both fields refer to the same LanguageManager; the Translated subscription is made
            // through its ITranslator view.
            languages_ = LanguageManager.Instance;
            translator_ = languages_;

            translator_.Translated += new TranslateEventHandler(WindowTranslated);
            imageList = new List<string>();
            SetIMageList();
            SetUi();
            this.WindowTranslated(null, null);
        }

        /// <summary>
        /// Turns a wheel turn over the time picker into an arrow key press, which SendKeys delivers
        /// to the focused control.
        /// </summary>
        private void FixedTimeVal_MouseWheel(object sender, MouseEventArgs e)
        {
            // A negative delta means scrolling down; zero or positive falls through to Up.
            if (e.Delta < 0)
            {
                SendKeys.Send("{Down}");
                return;
            }
            SendKeys.Send("{Up}");
        }

        /// <summary>
        /// 只要是使用了多语言翻译，就需要实现它，当然也可以让它置空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowTranslated(object sender, TranslateEventArgs e)
        {
            is_init_ = true; // 翻译后再重新刷新控制的值时，一定要设置它
            groupBox1.Text = LanguageManager.Instance.Tr("SceneNodePlugin", "Play Mode");
            LoopTimeBtn.Text = LanguageManager.Instance.Tr("SceneNodePlugin", "Loop Times"); ;
            FixedTimeBtn.Text = LanguageManager.Instance.Tr("SceneNodePlugin", "Fixed Time");
            Background.Text = LanguageManager.Instance.Tr("SceneNodePlugin", "Background");
            ColorBtn.Text = LanguageManager.Instance.Tr("SceneNodePlugin", "Color");
            ImageBtn.Text = LanguageManager.Instance.Tr("SceneNodePlugin", "Image");
            Alpha_T.Text = LanguageManager.Instance.Tr("SceneNodePlugin", "Alpha");
            groupBox2.Text = LanguageManager.Instance.Tr("SceneNodePlugin", "Border Setting");
            noBorderradioButton.Text = LanguageManager.Instance.Tr("SceneNodePlugin", "No Border");
            borderradioButton.Text = LanguageManager.Instance.Tr("SceneNodePlugin", "Border");
            speedlabel.Text = LanguageManager.Instance.Tr("SceneNodePlugin", "Speed");
            effectslabel.Text = LanguageManager.Instance.Tr("SceneNodePlugin", "effects");
            piclabel.Text = LanguageManager.Instance.Tr("SceneNodePlugin", "Picture");
            Duration_T.Text = LanguageManager.Instance.Tr("SceneNodePlugin", "Duration");
            // Keeps the chosen effect across translations: on the first call the list is empty and
            // index 0 is chosen; later the index is read before Clear and restored after the three
            // translated items are added again.
            int itemSelect = 0;
            if (effectscomboBox.Items.Count > 0)
            {
                itemSelect = effectscomboBox.SelectedIndex;
                effectscomboBox.Items.Clear();
            }
            effectscomboBox.Items.Add(LanguageManager.Instance.Tr("SceneNodePlugin", "Rotate"));
            effectscomboBox.Items.Add(LanguageManager.Instance.Tr("SceneNodePlugin", "Twinkle"));
            effectscomboBox.Items.Add(LanguageManager.Instance.Tr("SceneNodePlugin", "Static"));
            // is_init_ is still set here, so the SelectedIndexChanged this raises does not write
            // frameEffct back to the node.
            effectscomboBox.SelectedIndex = itemSelect;
            is_init_ = false;
        }

        /// <summary>
        /// 常规的单例函数
        /// </summary>
        public static SceneClient Instance
        {
            get
            {
                // Created on first access and reused afterwards, so every caller shares one form
                // and one bound node_.
                if (instance_ == null)
                {
                    instance_ = new SceneClient();
                }
                return instance_;
            }
        }

        #region Implementation of INodeClient
        private LanguageManager languages_;
        private ITranslator translator_;

        /// <summary>
        /// Forces the alpha byte to 0xff so a stored color is shown opaque; the OR is done as a
        /// long and cut back to int, e.g. 0x008080 becomes 0xff008080, which is opaque teal.
        /// </summary>
        private Color Int2Color(int color)
        {
            return Color.FromArgb((int)(color | 0xff000000));
        }

        /// <summary>
        /// Nothing is released when the node client finishes.
        /// </summary>
        public void Finish()
        {

        }

        /// <summary>
        /// 获取了一个SceneNode的实例对象，将其需要的相关值进行初始化
        /// </summary>
        /// <param name="scene_node"></param>
        public void Init(Node scene_node)
        {
            // A node that is not a Scene leaves node_ null, so every handler that tests node_ does
            // nothing until a scene is passed in.
            node_ = scene_node as Zenrotro.Data.Scene;
            if (node_ == null)
            {
                return;
            }
            // Set for the whole block so the CheckedChanged and SelectedIndexChanged events raised
            // by these assignments do not write the same values back to the node.
            is_init_ = true;
            // Any play_mode other than "loop_time", including an empty one, selects fixed time.
            LoopTimeBtn.Checked = node_.GetAttribute2String("play_mode") == "loop_time";
            LoopTimeVal.Enabled = LoopTimeBtn.Checked;
            FixedTimeBtn.Checked = node_.GetAttribute2String("play_mode") != "loop_time";
            FixedTimeVal.Enabled = FixedTimeBtn.Checked;
            LoopTimeVal.Value = node_.GetAttribute2Int("loop_time");
            // If fixed_time does not parse, the exception is swallowed and the picker keeps its
            // previous value.
            try
            {
                FixedTimeVal.Value = DateTime.Parse(node_.GetAttribute2String("fixed_time"));
            }
            catch (Exception ex)
            {

            }
            // A background_mode other than "color" or "image" leaves both buttons unchecked and
            // both choice buttons disabled.
            ColorBtn.Checked = node_.GetAttribute2String("background_mode") == "color";
            ChoiceColor.Enabled = ColorBtn.Checked;
            ImageBtn.Checked = node_.GetAttribute2String("background_mode") == "image";
            ChoiceImage.Enabled = ImageBtn.Checked;
            BgColor.BackColor = Int2Color(node_.GetAttribute2Int("bg_color"));
            ImageFilePath.Text = node_.GetAttribute2String("bg_image");
            // The track bar's range is 0 to 100, so the stored alpha must lie within it or the
            // Value setter throws.
            Alpha_V.Value = node_.GetAttribute2Int("alpha");
            AlphaTips.Text = Alpha_V.Value.ToString() + " %";
            // Stored indices go straight into SelectedIndex and must fit the item lists: 0 to 9
            // for speed, 0 to 2 for effects and 0 to 71 for pictures.
            speedcomboBox.SelectedIndex = node_.GetAttribute2Int("frameSpeed");
            effectscomboBox.SelectedIndex = node_.GetAttribute2Int("frameEffct");
            picturecomboBox.SelectedIndex = node_.GetAttribute2Int("imageCombxindex");
            // frameSymbel 0 means no border; any other value selects Border and enables the border
            // detail controls.
            noBorderradioButton.Checked = node_.GetAttribute2Int("frameSymbel") == 0 ? true : false;
            borderradioButton.Checked = node_.GetAttribute2Int("frameSymbel") == 0 ? false : true;
            bool symbel = node_.GetAttribute2Int("frameSymbel") == 0 ? false : true;
            setEnabel(symbel);
            is_init_ = false;
            // Called after is_init_ is cleared, because ShowDuration returns early while it is
            // set.
            ShowDuration();
        }

        /// <summary>
        /// Reads the node's own PlayMode rather than the radio buttons. Loop mode shows Duration()
        /// divided by 10, " * " and the loop count, e.g. Duration() 125 with 3 loops gives "12.5 *
        /// 3"; fixed mode shows the picker's time of day in whole seconds, e.g. 00:01:30 gives
        /// "90".
        /// </summary>
        private void ShowDuration()
        {
            if (node_ == null || is_init_) return;
            if (node_.PlayMode == Zenrotro.Data.Scene.EN_PlayMode.EN_LoopTime)
            {
                Duration.Text = (node_.Duration() / 10.0f).ToString() + " * " + LoopTimeVal.Value.ToString();
            }
            else
            {
                Duration.Text = ((int)FixedTimeVal.Value.TimeOfDay.TotalSeconds).ToString();
            }
        }
        /// <summary>
        /// Returns the shared Instance, which may be a different object from the one this is called
        /// on.
        /// </summary>
        public Form Client
        {
            get { return Instance; }
        }

        /// <summary>
        /// Speed items are "1" to "10", so index i stands for speed i + 1. Each picture is loaded
        /// from the startup folder and its pixel height becomes the item text; a missing file makes
        /// the Bitmap constructor throw.
        /// </summary>
        private void SetUi()
        {
            for (int i = 1; i <= 10; i++)
            {
                speedcomboBox.Items.Add(i.ToString());
            }

            for (int i = 0; i < imageList.Count; i++)
            {
                image = new Bitmap(Zenrotro.HAppConfig.GetStartupPath() + imageList[i]);
                picturecomboBox.Items.Add(new imageComboxitem(image.Height.ToString(), image));
            }
        }

        /// <summary>
        /// Owner-draws each picture item: the image at x = 6, centred vertically in the item
        /// bounds, with its height in red to the right. For bounds Y 40, height 22 and a bitmap 10
        /// high, positionY is 40 + (11 - 5) = 46. Nothing is drawn before a node is bound or during
        /// initialisation.
        /// </summary>
        private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (node_ == null || is_init_) return;
            if (e.Index < 0)
            {
                return;
            }

            imageComboxitem ic = (imageComboxitem)picturecomboBox.Items[e.Index];
            Image image = ic.Img;
            // The file is loaded again only for its width, height and label text, and disposed at
            // the end; the image actually drawn comes from the stored item.
            Bitmap bitmap = new Bitmap(Zenrotro.HAppConfig.GetStartupPath() + imageList[e.Index]);

            //获得显示图片条框的横坐标与纵坐标
            int positionY = e.Bounds.Y + (e.Bounds.Height / 2 - bitmap.Height / 2);
            //获得显示图片的框架
            Rectangle rect = new Rectangle(6, positionY, bitmap.Width, bitmap.Height);
            //将图片在制绘区域中指定
            e.Graphics.DrawImage(image, rect);
            //获得显示文字的框架
            Rectangle rect2 = new Rectangle(rect.Right + 2, e.Bounds.Y + 2, e.Bounds.Width - rect.Width, e.Bounds.Height - 2);
            String dateString = bitmap.Height.ToString();
            StringFormat strFormat = new StringFormat();
            strFormat.LineAlignment = StringAlignment.Center;
            Font font = new Font("微软雅黑", 9);
            e.Graphics.DrawString(dateString, font, Brushes.Red, rect2, strFormat);
            font.Dispose();
            strFormat.Dispose();
            bitmap.Dispose();
        }

        /// <summary>
        /// Builds 8 × 9 = 72 paths, with i from 1 to 8 in the outer loop and j from 0 to 8, so
        /// index 9 × (i - 1) + j; index 20 is "/Image/M3_2.bmp".
        /// </summary>
        private void SetIMageList()
        {
            for (int i = 1; i <= 8; i++)
            {
                for (int j = 0; j <= 8; j++)
                {
                    imageList.Add("/Image/M" + i + "_" + j + ".bmp");
                }
            }
        }

        /// <summary>
        /// The dialog opens on the stored color; only OK changes anything, and the color is saved
        /// as ToArgb including its alpha byte.
        /// </summary>
        private void ChoiceColor_Click(object sender, EventArgs e)
        {
            if (node_ == null) return;
            colorDialog1.Color = Int2Color(node_.GetAttribute2Int("bg_color"));
            if (DialogResult.OK == colorDialog1.ShowDialog())
            {
                BgColor.BackColor = colorDialog1.Color;
                node_.SetAttribute("bg_color", BgColor.BackColor.ToArgb());
            }
        }

        /// <summary>
        /// Only OK stores the path; its folder is saved as an application setting so the next
        /// dialog opens there.
        /// </summary>
        private void ChoiceImage_Click(object sender, EventArgs e)
        {
            if (node_ == null) return;
            openFileDialog1.Filter = Zenrotro.HAppConfig.SupportImage();
            openFileDialog1.InitialDirectory = Zenrotro.HAppConfig.Instance.GetSetting2String("last_imge_dir");
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                ImageFilePath.Text = openFileDialog1.FileName;
                node_.SetAttribute("bg_image", ImageFilePath.Text);
                Zenrotro.HAppConfig.Instance.SetSetting("last_imge_dir", System.IO.Path.GetDirectoryName(openFileDialog1.FileName));
            }
        }

        /// <summary>
        /// Runs on both check and uncheck. Both play-mode handlers derive play_mode from
        /// LoopTimeBtn.Checked, so either one writes the same value for a given state.
        /// </summary>
        private void LoopTimeBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (node_ == null || is_init_) return;
            LoopTimeVal.Enabled = LoopTimeBtn.Checked;
            FixedTimeVal.Enabled = !LoopTimeBtn.Checked;
            node_.SetAttribute("play_mode", LoopTimeBtn.Checked ? "loop_time" : "fixed_time");
            ShowDuration();
        }

        private void FixedTimeBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (node_ == null || is_init_) return;
            LoopTimeVal.Enabled = !FixedTimeBtn.Checked;
            FixedTimeVal.Enabled = FixedTimeBtn.Checked;
            node_.SetAttribute("play_mode", LoopTimeBtn.Checked ? "loop_time" : "fixed_time");
            ShowDuration();
        }

        /// <summary>
        /// Both background handlers derive background_mode from ColorBtn.Checked, so either one
        /// writes the same value for a given state.
        /// </summary>
        private void ColorBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (node_ == null || is_init_) return;
            BgColor.Enabled = ColorBtn.Checked;
            ChoiceColor.Enabled = ColorBtn.Checked;
            ChoiceImage.Enabled = !ColorBtn.Checked;
            node_.SetAttribute("background_mode", ColorBtn.Checked ? "color" : "image");

        }

        private void ImageBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (node_ == null || is_init_) return;
            BgColor.Enabled = !ImageBtn.Checked;
            ChoiceColor.Enabled = !ImageBtn.Checked;
            ChoiceImage.Enabled = ImageBtn.Checked;
            node_.SetAttribute("background_mode", ColorBtn.Checked ? "color" : "image");
        }

        /// <summary>
        /// The value 0 to 100 is stored as is and shown as a percent.
        /// </summary>
        private void Alpha_V_Scroll(object sender, EventArgs e)
        {
            if (node_ == null || is_init_) return;
            node_.SetAttribute("alpha", Alpha_V.Value);
            AlphaTips.Text = Alpha_V.Value.ToString() + " %";
        }

        /// <summary>
        /// Discards the decimal point, minus and comma keys so typed input cannot carry a fraction
        /// or a sign.
        /// </summary>
        private void NumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.' || e.KeyChar == '-' || e.KeyChar == ',')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Stores the zero-based index, not the shown speed: choosing "5" stores 4.
        /// </summary>
        private void speedcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (node_ == null || is_init_) return;
            node_.SetAttribute("frameSpeed", speedcomboBox.SelectedIndex);
        }

        /// <summary>
        /// Indices follow the order the items are added in WindowTranslated: 0 Rotate, 1 Twinkle, 2
        /// Static.
        /// </summary>
        private void effectscomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (node_ == null || is_init_) return;
            node_.SetAttribute("frameEffct", effectscomboBox.SelectedIndex);
        }

        /// <summary>
        /// Stores the border height taken from the path, the path itself and the index. Only when
        /// the height differs from the stored one are the children told; the new size is the scene
        /// size minus twice the height in each dimension, e.g. 800 × 600 with height 3 gives 794 ×
        /// 594, passed with mode code 0.
        /// </summary>
        private void picturecomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (node_ == null || is_init_) return;
            if (imageList.Count > 0)
            {
                string height = imageList[picturecomboBox.SelectedIndex];
                if (height.Length < 8)
                {
                    return;
                }
                // Paths have the form "/Image/M<i>_<j>.bmp", so character 8 is the single digit i,
                // used as the border height; "/Image/M3_5.bmp" gives 3.
                height = height.Substring(8, 1);

                // Read before it is overwritten so it can be compared and passed on as the old
                // height.
                int old_height = node_.GetAttribute2Int("frameImageHeight");
                node_.SetAttribute("frameImageHeight", int.Parse(height));
                node_.SetAttribute("frameImage", imageList[picturecomboBox.SelectedIndex]);
                node_.SetAttribute("imageCombxindex", picturecomboBox.SelectedIndex);
                if (old_height != int.Parse(height))
                {
                    Size old_size = node_.Size;
                    Size new_size = new Size(node_.Size.Width - int.Parse(height) * 2, node_.Size.Height - int.Parse(height) * 2);
                    NotifScreenSizeChange(node_.tree_node_, old_size, new_size, old_height, int.Parse(height), 0);
                }
            }
        }

        /// <summary>
        /// Depth-first walk over every descendant of tree_node, using each Tag as a Node. Frames
        /// get the old size, both heights and the mode code; areas get the old and new sizes; other
        /// categories are only walked through. Callers pass code 0 for a picture change, 2 for
        /// turning the border on and 1 for turning it off.
        /// </summary>
        private void NotifScreenSizeChange(TreeNode tree_node, Size old_size, Size new_size, int old_height, int height_t, int sytmbol)
        {
            if (tree_node == null)
            {
                return;
            }
            foreach (TreeNode child_node in tree_node.Nodes)
            {
                Zenrotro.Data.Node node = child_node.Tag as Zenrotro.Data.Node;
                if (node != null)
                {
                    switch (node.Category)
                    {
                        case Zenrotro.Data.Category.Frame:
                            {
                                Zenrotro.Data.Frame frame = node as Zenrotro.Data.Frame;
                                if (frame != null)
                                {
                                    frame.OnSetFreamScreenSizeChanged(old_size, old_height, height_t, sytmbol);
                                }
                                break;
                            }
                        case Zenrotro.Data.Category.Area:
                            {
                                Zenrotro.Data.Area area = node as Zenrotro.Data.Area;
                                if (area != null)
                                {
                                    area.OnScreenSizeChanged(old_size, new_size);
                                }
                                break;
                            }
                        default:
                            break;
                    }
                }
                // Recurses into every child, even one whose Tag is not a Node.
                NotifScreenSizeChange(child_node, old_size, new_size, old_height, height_t, sytmbol);
            }
        }

        /// <summary>
        /// Only this button has a CheckedChanged handler, and it runs on both check and uncheck, so
        /// it handles both directions. Turning the border on shrinks the size by twice the stored
        /// height, e.g. 800 × 600 with height 4 gives 792 × 592 with code 2; turning it off passes
        /// the current size as both sizes with code 1.
        /// </summary>
        private void borderradioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (node_ == null || is_init_) return;
            int old_height = node_.GetAttribute2Int("frameImageHeight");
            if (borderradioButton.Checked)
            {
                node_.SetAttribute("frameSymbel", 1);
                setEnabel(true);
                //此处控制缩小宽高？与scene同步（上下左右）
                Size old_size = node_.Size;
                Size new_size = new Size(node_.Size.Width - old_height * 2, node_.Size.Height - old_height * 2);
                NotifScreenSizeChange(node_.tree_node_, old_size, new_size, old_height, old_height, 2);
            }
            else
            {
                node_.SetAttribute("frameSymbel", 0);
                setEnabel(false);
                //此处控制宽高还原并一致
                Size old_size = node_.Size;
                NotifScreenSizeChange(node_.tree_node_, old_size, old_size, old_height, old_height, 1);
            }
        }

        private void noBorderradioButton_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enables or disables the six border detail controls together.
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


        /// <summary>
        /// The decimal value is stored as is, and the text uses the same format as the loop branch
        /// of ShowDuration.
        /// </summary>
        private void LoopTimeVal_ValueChanged(object sender, EventArgs e)
        {
            if (node_ == null || is_init_) return;
            node_.SetAttribute("loop_time", LoopTimeVal.Value);
            Duration.Text = (node_.Duration() / 10.0f).ToString() + " * " + LoopTimeVal.Value.ToString();
        }

        private void FixedTimeVal_ValueChanged(object sender, EventArgs e)
        {
            if (node_ == null || is_init_) return;
            node_.SetAttribute("fixed_time", FixedTimeVal.Value);
            ShowDuration();
        }

        /// <summary>
        /// Rejects 00:00:00 with a message; setting Cancel keeps focus in the picker until a
        /// nonzero time is entered.
        /// </summary>
        private void FixedTimeVal_Validating(object sender, CancelEventArgs e)
        {
            DateTime dt = FixedTimeVal.Value;
            if (dt.Hour == 0 && dt.Minute == 0 && dt.Second == 0)
            {
                Zenrotro.MsgBox.Show(LanguageManager.Instance.Tr("SceneNodePlugin", "Playback duration must be greater than zero!"), Zenrotro.HAppConfig.Instance.StringError);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// When the box is left empty, the text is reset to the current Value so it does not stay
        /// blank.
        /// </summary>
        private void CheckLeaveValue(object sender, EventArgs e)
        {
            NumericUpDown nud = sender as NumericUpDown;
            if (nud != null)
            {
                if (nud.Text == "")
                {
                    nud.Text = System.Convert.ToString(nud.Value);
                }
            }
        }


        #endregion
        /// <summary>
        /// Backs the Instance property; it is null until first use.
        /// </summary>
        public static SceneClient instance_ = null;
        private bool is_init_ = false; // 这个是判断当前是否正在设置客户端界面控制值,而不是用户引起的改变.
        /// <summary>
        /// 这个实例变量就是传过来的场景，可以通过其属性等进行访问
        /// </summary>
        private Zenrotro.Data.Scene node_ = null;
    }
}
