/*
 * Adjusts a connected receiving card's brightness and colour temperature live from a dialog, then
 * either saves the values to the card or writes back the remembered values on close. The
 * constructor turns on real-time mode, loads the card's current values into the slider, checkbox
 * and combo box, subscribes to the card's real-time parameter event and requests a read. Each
 * control change turns the palette entry and slider percentage into an RGB correction and sends it
 * at once. Save writes, persists, re-reads and checks the reply while a timeout timer runs. The
 * static SetBrightness applies a brightness using the colour temperature already stored on the
 * card.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zenrotro.Translation;

namespace Zenrotro
{
    public class BrightnessSettingForm : Form
    {
        #region 私有成员
        /// <summary>
        /// 色温值
        /// </summary>
        private Color ColorTemperatureValue = Color.Black;
        /// <summary>
        /// 亮度值
        /// </summary>
        private int brightnessValue = 100;
        /// <summary>
        /// 打开设置界面时接收卡的开关屏状态
        /// </summary>
        private int screen_onOroff_ = 1;
        /// <summary>
        /// 色温对应的rgb值
        /// </summary>
        private static List<Color> ColorList = new List<Color>(){
            Color.FromArgb(255, 200, 29),
            Color.FromArgb(255, 212, 44),
            Color.FromArgb(255, 221, 58),
            Color.FromArgb(255, 227, 72),
            Color.FromArgb(255, 236, 94),
            Color.FromArgb(255, 242, 116),
            Color.FromArgb(255, 246, 145),
            Color.FromArgb(255, 252, 162),
            Color.FromArgb(252, 255, 195),
            Color.FromArgb(250, 255, 219),
            Color.FromArgb(242, 249, 255),
            Color.FromArgb(193, 199, 255),
            Color.FromArgb(120, 159, 255)
        };
        #endregion
        #region 窗体
        /// <summary>
        /// Both timers are created with this container, so disposing it in Dispose releases them
        /// too.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TrackBar trackBar;
        private Label valueLabel;
        private CheckBox checkBox1;
        private ComboBox ColorTempercomboBox;
        private Button SaveInfobutton;
        private Button Cancelbutton;
        /// <summary>
        /// Ticks every 500 ms while enabled to notice a lost card connection.
        /// </summary>
        private Timer detectiontimer;
        private Label label;
        /// <summary>
        /// Left at the default Timer interval of 100 ms; each tick counts toward the save timeout.
        /// </summary>
        private Timer saveInfotimer;
        #endregion
        /// <summary>
        /// 多语言管理
        /// </summary>
        private LanguageManager languages_;
        /// <summary>
        /// 多语言翻译
        /// </summary>
        private ITranslator translator_;

        private bool closeSymbel = false;                 // 手动关闭标记
        /// <summary>
        /// Holds a palette index 0 to 12 when colour temperature is enabled, or 20 when it is
        /// disabled. This is the value written back to the card on close.
        /// </summary>
        private int colorSymb;                            // 色温的标记值
        /// <summary>
        /// Counts saveInfotimer ticks since Save; it is reset only when the timeout fires.
        /// </summary>
        private int time_count_;                          // 保存超时计时
        /// <summary>
        /// True only while the constructor runs, so the handlers that fire when controls are filled
        /// in send nothing to the card.
        /// </summary>
        private bool startSymbel = false;                 // 标记程序启动赋值色调，亮度

        #region 资源释放
        /// <summary>
        /// Disposing the container also disposes the two timers, which stops them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 窗口初始化
        /// <summary>
        /// The slider range is 1 to 100. Brightness is a percentage, and a card value of 0 is shown
        /// as 1 in InitDeviceBrightnessValue.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrightnessSettingForm));
            this.trackBar = new TrackBar();
            this.valueLabel = new Label();
            this.checkBox1 = new CheckBox();
            this.ColorTempercomboBox = new ComboBox();
            this.SaveInfobutton = new Button();
            this.Cancelbutton = new Button();
            this.detectiontimer = new Timer(this.components);
            this.label = new Label();
            this.saveInfotimer = new Timer(this.components);

            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBar
            // 
            this.trackBar.AutoSize = false;
            this.trackBar.Location = new System.Drawing.Point(78, 13);
            this.trackBar.Maximum = 100;
            this.trackBar.Minimum = 1;
            this.trackBar.Name = "trackBar";
            this.trackBar.Size = new System.Drawing.Size(226, 30);
            this.trackBar.TabIndex = 0;
            this.trackBar.TickStyle = TickStyle.None;
            this.trackBar.Value = 100;
            this.trackBar.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
            // 
            // valueLabel
            // 
            this.valueLabel.Location = new System.Drawing.Point(313, 13);
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new System.Drawing.Size(39, 33);
            this.valueLabel.TabIndex = 1;
            this.valueLabel.Text = "100%";
            // 
            // checkBox1
            // 
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(13, 56);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(168, 16);
            this.checkBox1.TabIndex = 2;
            this.checkBox1.Text = "Enable color temperature";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // ColorTempercomboBox
            // 
            this.ColorTempercomboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ColorTempercomboBox.FormattingEnabled = true;
            this.ColorTempercomboBox.Location = new System.Drawing.Point(187, 54);
            this.ColorTempercomboBox.Name = "ColorTempercomboBox";
            this.ColorTempercomboBox.Size = new System.Drawing.Size(150, 20);
            this.ColorTempercomboBox.TabIndex = 3;
            this.ColorTempercomboBox.SelectedIndexChanged += new System.EventHandler(this.ColorTempercomboBox_SelectedIndexChanged);
            // 
            // SaveInfobutton
            // 
            this.SaveInfobutton.Location = new System.Drawing.Point(187, 89);
            this.SaveInfobutton.Name = "SaveInfobutton";
            this.SaveInfobutton.Size = new System.Drawing.Size(62, 23);
            this.SaveInfobutton.TabIndex = 4;
            this.SaveInfobutton.Text = "Save";
            this.SaveInfobutton.UseVisualStyleBackColor = true;
            this.SaveInfobutton.Click += new System.EventHandler(this.SaveInfobutton_Click);
            // 
            // Cancelbutton
            // 
            this.Cancelbutton.Location = new System.Drawing.Point(275, 89);
            this.Cancelbutton.Name = "Cancelbutton";
            this.Cancelbutton.Size = new System.Drawing.Size(62, 23);
            this.Cancelbutton.TabIndex = 5;
            this.Cancelbutton.Text = "Cancel";
            this.Cancelbutton.UseVisualStyleBackColor = true;
            this.Cancelbutton.Click += new System.EventHandler(this.Cancelbutton_Click);
            // 
            // detectiontimer
            // 
            this.detectiontimer.Interval = 500;
            this.detectiontimer.Tick += new System.EventHandler(this.detectiontimer_Tick);
            // 
            // saveInfotimer
            // 
            this.saveInfotimer.Tick += new System.EventHandler(this.saveInfotimer_Tick);
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(-2, 13);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(73, 23);
            this.label.TabIndex = 6;
            this.label.Text = "Brightness";
            this.label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // BrightnessSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 132);
            this.Controls.Add(this.label);
            this.Controls.Add(this.Cancelbutton);
            this.Controls.Add(this.SaveInfobutton);
            this.Controls.Add(this.ColorTempercomboBox);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.valueLabel);
            this.Controls.Add(this.trackBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(370, 170);
            this.MinimumSize = new System.Drawing.Size(370, 170);
            this.Name = "BrightnessSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Brightness Setting";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BrightnessSettingForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// 根据当前语言配置界面文件
        /// </summary>
        private void WindowTranslated()
        {
            // Each caption is looked up under the "BrightnessSetting" context, and the English
            // text is passed as the default.
            this.Text = LanguageManager.Instance.Tr("BrightnessSetting", "Brightness Setting");
            this.label.Text = LanguageManager.Instance.Tr("BrightnessSetting", "Brightness");
            this.checkBox1.Text = LanguageManager.Instance.Tr("BrightnessSetting", "Enable color temperature");
            this.SaveInfobutton.Text = LanguageManager.Instance.Tr("BrightnessSetting", "Save");
            this.Cancelbutton.Text = LanguageManager.Instance.Tr("BrightnessSetting", "Cancel");
        }
        #endregion
        /// <summary>
        /// 窗口初始化
        /// </summary>
        /// <param name="modeSymbel">模式标记</param>
        public BrightnessSettingForm(bool modeSymbel)
        {
            // Set before InitializeComponent, so the SelectedIndex and Checked assignments below
            // do not write to the card.
            this.startSymbel = true;
            InitializeComponent();
            this.WindowTranslated();
            // 锁住大小
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // combobox赋值
            this.ColorTempercomboBox.Items.Add("2000");
            // The 13 entries line up by index with the 13 ColorList colours. The combo box's
            // SelectedIndex is passed directly into ColorList and sent as the card's colour
            // temperature value.
            this.ColorTempercomboBox.Items.Add("2275");
            this.ColorTempercomboBox.Items.Add("2500");
            this.ColorTempercomboBox.Items.Add("2700");
            this.ColorTempercomboBox.Items.Add("3000");
            this.ColorTempercomboBox.Items.Add("3300");
            this.ColorTempercomboBox.Items.Add("3700");
            this.ColorTempercomboBox.Items.Add("4000");
            this.ColorTempercomboBox.Items.Add("4500");
            this.ColorTempercomboBox.Items.Add("5000");
            this.ColorTempercomboBox.Items.Add("6000");
            this.ColorTempercomboBox.Items.Add("7500");
            this.ColorTempercomboBox.Items.Add("9200");
            // Index 12 is the last entry, which is also the fallback whenever the card reports no
            // correction or an index above 12.
            this.ColorTempercomboBox.SelectedIndex = 12;

            // 设置实时模式
            Communications.SetRealTimePattern(true);
            // Runs while startSymbel is still true, so it also records the screen state at opening
            // in screen_onOroff_.
            this.InitDeviceBrightnessValue();
            // Subscribed, with the window handle made, before the read, so that the card's reply
            // reaches the shown form and reloads the controls and the restore values from it.
            this.CreateHandle();
            Communications.Instance.HandleRealTimePara += new Communications.RealTimeParaHandle(GetDeviceBrightnessValue);
            // 实时模式获取颜色和色度设置
            Communications.ReadCardInfo(0);
            // A lost card is detected only when the dialog was opened with a card connected.
            this.detectiontimer.Enabled = modeSymbel;
            // From here on, every control change is sent to the card immediately.
            this.startSymbel = false;
        }

        #region 窗口事件
        /// <summary>
        /// 保存超时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveInfotimer_Tick(object sender, EventArgs e)
        {
            // Uses post-increment, so the timeout fires on the 62nd tick, about 6.2 seconds at the
            // default 100 ms interval. The button is re-enabled so the user can retry.
            if (this.time_count_++ > 60)
            {
                this.SaveInfobutton.Enabled = true;
                saveInfotimer.Enabled = false;
                MsgBox.Show(LanguageManager.Instance.Tr("TabelPlugin", "Save failed!"), LanguageManager.Instance.Tr("TabelPlugin", "Prompt"));
                this.time_count_ = 0;
            }
        }
        /// <summary>
        /// 获取设备的色度亮度值
        /// </summary>
        /// <param name="num"></param>
        private delegate void InvokeInitUI(int num);
        private void GetDeviceBrightnessValue(int va)
        {
            // The parameter event can arrive off the UI thread. Invoke re-enters this method
            // synchronously on the UI thread before any control is touched.
            if (InvokeRequired)
            {
                InvokeInitUI InMeth = new InvokeInitUI(GetDeviceBrightnessValue);
                object[] INPams = { va };
                this.Invoke(InMeth, INPams);
            }
            else
            {
                // Replies that arrive while the form is hidden are dropped.
                if (!this.Visible)
                {
                    return;
                }
                // When a save is pending, this reply is treated as the save confirmation rather
                // than a refresh. The check passes only if the card's brightness equals the slider
                // value.
                if (this.saveInfotimer.Enabled)
                {
                    this.saveInfotimer.Enabled = false;
                    if (Communications.GetRealTimePara(EN_RealTimeParameters.BrightnessValue) != trackBar.Value)
                    {
                        MsgBox.Show(LanguageManager.Instance.Tr("TabelPlugin", "Save failed!"), LanguageManager.Instance.Tr("TabelPlugin", "Prompt"));
                    }
                    else
                    {
                        MsgBox.Show(LanguageManager.Instance.Tr("TabelPlugin", "Save successfully!"), LanguageManager.Instance.Tr("TabelPlugin", "Prompt"));
                    }
                    this.SaveInfobutton.Enabled = true;
                }
                else
                {
                    // Because startSymbel is false by now, the Checked and SelectedIndex changes
                    // made inside this refresh fire their handlers and write those values back to
                    // the card.
                    InitDeviceBrightnessValue();
                }
            }
        }
        /// <summary>
        /// 获取设备色度亮度
        /// </summary>
        private void InitDeviceBrightnessValue()
        {
            // Remembered at opening only, so that closing can switch the screen back off if it was
            // off then. The screen is turned on so that live changes are visible.
            int screen = Communications.GetRealTimePara(EN_RealTimeParameters.ScreenCTRL);
            if (this.startSymbel)
            {
                this.screen_onOroff_ = screen;
            }
            // Opens the screen on every call, not only at startup. The stored screen_onOroff_
            // decides whether FormClosing switches it off again.
            if (screen == 0)
            {
                // 开屏
                Communications.SetRealTimePara(EN_RealTimeParameters.ScreenCTRL, 1u);
            }
            int CMred = Communications.GetRealTimePara(EN_RealTimeParameters.RedCorrection);
            int CMgreen = Communications.GetRealTimePara(EN_RealTimeParameters.GreenCorrection);
            int CMblue = Communications.GetRealTimePara(EN_RealTimeParameters.BlueCorrection);
            // The three correction channels, the colour temperature and the brightness read here
            // become the restore values used by FormClosing.
            this.colorSymb = Communications.GetRealTimePara(EN_RealTimeParameters.ColourTemperature);
            this.brightnessValue = Communications.GetRealTimePara(EN_RealTimeParameters.BrightnessValue);
            this.ColorTemperatureValue = Color.FromArgb(CMred, CMgreen, CMblue);
            // 初始值
            if (colorSymb == 20)
            {
                this.checkBox1.Checked = false;
            }
            else
            {
                this.checkBox1.Checked = true;
            }

            // All-zero correction is treated as unset. The dialog falls back to 100% and the last
            // palette entry and pushes those values to the card.
            if ((CMred == 0) && (CMgreen == 0) && (CMblue == 0))
            {
                this.valueLabel.Text = "100%";
                this.trackBar.Value = 100;
                this.ColorTempercomboBox.SelectedIndex = 12;
                // ValueChanged fires only when the value actually changes. This explicit call
                // makes sure the recomputed correction and brightness are sent even if the slider
                // was already at 100.
                this.trackBar_ValueChanged(null, null);
            }
            else
            {
                // Covers the disabled marker 20 and any other out-of-range value, so ColorList is
                // never indexed past its 13 entries.
                if (this.colorSymb > 12)
                {
                    this.ColorTempercomboBox.SelectedIndex = 12;
                }
                else
                {
                    this.ColorTempercomboBox.SelectedIndex = colorSymb;
                }
                this.valueLabel.Text = this.brightnessValue.ToString() + "%";
                // 设置亮度滑动条值
                if (brightnessValue == 0)
                {
                    // The card's 0 cannot be shown because the slider minimum is 1.
                    this.trackBar.Value = 1;
                }
                else
                {
                    if (brightnessValue >= this.trackBar.Minimum && brightnessValue <= this.trackBar.Maximum)
                    {
                        this.trackBar.Value = brightnessValue;
                    }
                    else
                    {
                        // Values above 100 leave the slider where it was. The label still shows
                        // the card's number.
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// 亮度滑动
        /// 如果标记了色度，
        /// 则一直用调色板里的颜色，只不过用亮度值计算颜色的亮度
        /// 如果没有标记色度，
        /// 则设置为白色，就可以调亮度了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trackBar_ValueChanged(object sender, EventArgs e)
        {
            if (this.startSymbel)
            {
                return;
            }
            // When the checkbox is checked, the correction is the palette colour scaled by the
            // percentage and the index is sent as the colour temperature. When it is unchecked,
            // the marker 20 is sent and the correction is grey scaled the same way.
            int index = this.ColorTempercomboBox.SelectedIndex;
            this.valueLabel.Text = this.trackBar.Value.ToString() + "%";
            if (this.checkBox1.Checked)
            {
                Color color = CalculationColorValue(index, this.trackBar.Value);
                // 色调设置
                SetColorCorrection(color.R, color.G, color.B);
                Communications.SetRealTimePara(EN_RealTimeParameters.ColourTemperature, (uint)index);
            }
            else
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.ColourTemperature, 20u);
                Color color = CalculationColorValueFirst(this.trackBar.Value);
                // 色调设置
                SetColorCorrection(color.R, color.G, color.B);
            }
            // 亮度设置
            Communications.SetRealTimePara(EN_RealTimeParameters.BrightnessValue, (uint)this.trackBar.Value);
        }
        /// <summary>
        /// 复选框选择事件
        /// 如果选中，则标记色度，然后用color颜色随亮度显示
        /// 否则取消色度标记，然后显示白色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.startSymbel)
            {
                return;
            }
            // Uses the same two paths as trackBar_ValueChanged but does not resend brightness,
            // because the slider has not moved.
            if (this.checkBox1.Checked)
            {
                int index = this.ColorTempercomboBox.SelectedIndex;
                Color color = CalculationColorValue(index, this.trackBar.Value);
                // 色调设置
                SetColorCorrection(color.R, color.G, color.B);
                Communications.SetRealTimePara(EN_RealTimeParameters.ColourTemperature, (uint)index);
            }
            else
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.ColourTemperature, 20u);
                Color color = CalculationColorValueFirst(this.trackBar.Value);
                // 色调设置
                SetColorCorrection(color.R, color.G, color.B);
            }
        }
        /// <summary>
        /// 保存设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveInfobutton_Click(object sender, EventArgs e)
        {
            if (this.startSymbel)
            {
                return;
            }
            // Before anything is sent, the values are copied into the restore fields, so closing
            // after a save writes back the saved values rather than the ones read at opening.
            closeSymbel = true;
            int InfoValue = this.trackBar.Value;
            int index = this.ColorTempercomboBox.SelectedIndex;
            if (checkBox1.Checked)
            {
                Color color = CalculationColorValue(index, trackBar.Value);
                ColorTemperatureValue = color;
                SetColorCorrection(color.R, color.G, color.B);
                Communications.SetRealTimePara(EN_RealTimeParameters.ColourTemperature, (uint)index);
                this.colorSymb = index;
            }
            else
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.ColourTemperature, 20u);
                this.colorSymb = 20;
                Color color = CalculationColorValueFirst(trackBar.Value);
                ColorTemperatureValue = color;
                SetColorCorrection(color.R, color.G, color.B);
            }
            this.brightnessValue = InfoValue;
            Communications.SetRealTimePara(EN_RealTimeParameters.BrightnessValue, (uint)InfoValue);
            // The button is kept disabled until the reply arrives or the timeout tick re-enables
            // it.
            this.SaveInfobutton.Enabled = false;
            // After persisting, the card is read back. CardFinded - 1 is passed as the card index,
            // and the reply comes through GetDeviceBrightnessValue, which reports the result while
            // saveInfotimer is enabled.
            Communications.SaveRealTimePara();
            Communications.ReadCardInfo(Communications.Instance.CardFinded - 1);
            this.saveInfotimer.Enabled = true;
        }
        /// <summary>
        /// 色温选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColorTempercomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.startSymbel)
            {
                return;
            }
            if (checkBox1.Checked)
            {
                int index = this.ColorTempercomboBox.SelectedIndex;
                // Guards the ColorList lookup. When the checkbox is cleared, the combo box change
                // is only shown and not sent; it is applied when the checkbox is set again.
                if (ColorList.Count > index)
                {
                    Color color = CalculationColorValue(index, this.trackBar.Value);
                    // 色调设置
                    SetColorCorrection(color.R, color.G, color.B);
                    Communications.SetRealTimePara(EN_RealTimeParameters.ColourTemperature, (uint)index);
                }
            }
        }
        /// <summary>
        /// 检测是否断开连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void detectiontimer_Tick(object sender, EventArgs e)
        {
            // Only runs when the constructor received true. The timer is stopped before the
            // message is shown, so only one prompt can appear.
            if (!Communications.Instance.CardConnected)
            {
                this.detectiontimer.Enabled = false;
                if (MsgBox.Show(LanguageManager.Instance.Tr("BrightnessSetting", "There is currently no equipment connection!")) == DialogResult.OK)
                {
                    this.Close();
                }
            }
        }
        /// <summary>
        /// 取消，关闭界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancelbutton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 窗口关闭事件，恢复设置值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrightnessSettingForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Unsubscribes first so that no late reply reaches a closing form. Then the remembered
            // colour temperature, brightness and correction are restored, which discards any
            // unsaved live changes.
            Communications.Instance.HandleRealTimePara -= new Communications.RealTimeParaHandle(GetDeviceBrightnessValue);
            // 接收卡恢复
            Communications.SetRealTimePara(EN_RealTimeParameters.ColourTemperature, (uint)colorSymb);
            Communications.SetRealTimePara(EN_RealTimeParameters.BrightnessValue, (uint)brightnessValue);
            SetColorCorrection(ColorTemperatureValue.R, ColorTemperatureValue.G, ColorTemperatureValue.B);
            // 关闭实时模式
            Communications.SetRealTimePattern(false);
            this.detectiontimer.Enabled = false;
            this.saveInfotimer.Enabled = false;
            // The screen is switched back off only if it was off when the dialog opened.
            if (this.screen_onOroff_ == 0)
            {
                // 关闭开屏状态
                Communications.SetRealTimePara(EN_RealTimeParameters.ScreenCTRL, 0u);
            }
            // Persists whatever was restored above, including the screen state.
            Communications.SaveRealTimePara();
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 颜色计算（无色调时）
        /// </summary>
        /// <param name="tvalue"></param>
        /// <returns></returns>
        private static Color CalculationColorValueFirst(int tvalue)
        {
            // Each channel is 255 scaled by the percentage and truncated. For example, a value of
            // 50 gives 127.5, which becomes 127, so the result is (127, 127, 127).
            int red = (int)(255 * ((float)(tvalue) / 100));
            int green = (int)(255 * ((float)(tvalue) / 100));
            int blue = (int)(255 * ((float)(tvalue) / 100));
            return Color.FromArgb(red, green, blue);
        }
        /// <summary>
        /// 颜色计算
        /// </summary>
        /// <param name="index"></param>
        /// <param name="tvalue"></param>
        /// <returns></returns>
        private static Color CalculationColorValue(int index, int tvalue)
        {
            int red, green, blue;
            // Each channel of the chosen palette colour is scaled by the percentage and truncated.
            // For example, index 12 at 80 turns (120, 159, 255) into (96, 127, 204). The index
            // must be 0 to 12.
            red = (int)(ColorList[index].R * ((float)(tvalue) / 100));
            green = (int)(ColorList[index].G * ((float)(tvalue) / 100));
            blue = (int)(ColorList[index].B * ((float)(tvalue) / 100));
            return Color.FromArgb(red, green, blue);
        }
        /// <summary>
        /// 设置色度飘移
        /// </summary>
        /// <param name="red">色度红值</param>
        /// <param name="green">色度绿值</param>
        /// <param name="blue">色度蓝值</param>
        private static void SetColorCorrection(int red, int green, int blue)
        {
            // The channels are always sent in red, green, blue order as three separate parameters.
            Communications.SetRealTimePara(EN_RealTimeParameters.RedCorrection, (uint)red);
            Communications.SetRealTimePara(EN_RealTimeParameters.GreenCorrection, (uint)green);
            Communications.SetRealTimePara(EN_RealTimeParameters.BlueCorrection, (uint)blue);
        }
        /// <summary>
        /// 在实时模式中设置屏幕亮度
        /// </summary>
        /// <param name="value"></param>
        public static void SetBrightness(int value)
        {
            // 读取色温标记
            int index = Communications.GetRealTimePara(EN_RealTimeParameters.ColourTemperature);
            // Brightness is written first. Then any stored value from 13 upward, including the
            // disabled marker 20, selects the grey scaling instead of a palette colour.
            Communications.SetRealTimePara(EN_RealTimeParameters.BrightnessValue, (uint)value);
            if (index >= ColorList.Count)
            {
                Color color = CalculationColorValueFirst(value);
                SetColorCorrection(color.R, color.G, color.B);
            }
            else
            {
                Color color = CalculationColorValue(index, value);
                SetColorCorrection(color.R, color.G, color.B);
            }
        }
        #endregion
    }
}
