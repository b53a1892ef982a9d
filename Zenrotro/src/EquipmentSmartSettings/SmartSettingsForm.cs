/*
 * Walks the user through a tabbed sequence of hardware setup pages, and on each step pushes
 * parameter values to the connected card with Communications.SetRealTimePara followed by
 * SendRealTimePara. Every next or back button first calls GetcardLostorConnection and stops if
 * that disposed the form. It then sends the values its target page expects, switches tabControl1
 * and records the page in tabIndex, which autotimer_Tick reads to alternate the A/B (or A to D)
 * choices while tabIndex is 1 to 3. Choices made on earlier pages are kept in fields: module
 * width, colour mode, RGB row height and scan divisor. These size the numbering grid that
 * SetDataGridView builds on the last page, where ScanningSlgorithm numbers cells on click or arrow
 * key and undoButton_Click takes numbers back. When every cell holds a number, the point order
 * goes to the card through SendTracingPointData and the form closes; Window_FormClosing then
 * either restores the card or confirms completion.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zenrotro;
using Zenrotro.Translation;

namespace EquipmentSmartSettings
{
    public partial class SmartSettingsForm : Form
    {
        /// <summary>
        /// moduleWidth is both the column count of the numbering grid and the ChanleNub value sent
        /// to the card; it starts at 32 and is overwritten from widthnumericUpDown whenever that
        /// control changes and again in gotoTab2_Click.
        /// </summary>
        private int moduleWidth = 32, moduleHeigh = 16;  //模块高宽
        /// <summary>
        /// Size handed to the ScreenTestWindow constructor; the form itself never resizes it.
        /// </summary>
        private Size tSize;    //测试窗体面板高宽
        /// <summary>
        /// Set to true only by Instance_HandleLostDev when Communications raises HandleLostDev;
        /// nothing reacts until the next page button runs GetcardLostorConnection.
        /// </summary>
        public  bool  LostDev_;    //判断是否设备端丢失
        /// <summary>
        /// Captures whether the card was already connected when the form was built, so
        /// GetcardLostorConnection can spot a card that connects later.
        /// </summary>
        private bool dev_connect_; //判断是否设备断开
        private HardwareSetting hardwareSetting;

        /// <summary>
        /// Mirrors tabControl1.SelectedIndex; autotimer_Tick acts only for the values 1 (data
        /// polarity), 2 (OE polarity) and 3 (colour channel).
        /// </summary>
        private int tabIndex;           //当前页面序号
        /// <summary>
        /// Packed by GetColorChanleDate with two bits for each of the states A to D and sent as
        /// ColorChanleSelect in gotoTab5_Click.
        /// </summary>
        private int signalColor;        //信号颜色通道的数值
        /// <summary>
        /// Set in gotoTab7_Click to the RGB row count divided by the chosen scan item, for example
        /// 8 / 2 = 4; it divides the grid size to give the number of points placed one at a time.
        /// </summary>
        private int ScanMode;           //扫描方式
        /// <summary>
        /// Grid row count, copied from RgbRowheghtnumericUpDown in gotoTab6_Click; it must be set
        /// before SetDataGridView builds rows.
        /// </summary>
        private int OneRGBRowHeoght;    //RGB控制线的行数
        /// <summary>
        /// Turned on when the numbering page is entered and off again in backttoTab6_Click.
        /// </summary>
        private bool keys_symbol_;      //键盘触动功能开关
        /// <summary>
        /// Becomes true only after the full point table has been sent; Window_FormClosing uses it
        /// to choose between restoring the card and showing the completion prompt.
        /// </summary>
        private bool exitSymbel;        //智能设置是否已完成
        private int Entersymbel;

        /// <summary>
        /// Number the next placed cell receives; it starts at 1, grows by one per placed cell and
        /// falls by one per undone cell.
        /// </summary>
        private int PointCountValue = 1;      //记录当前画线的点的序号
        /// <summary>
        /// Grid position of every numbered cell in numbering order, stored with X as the row index
        /// and Y as the column index; the first OneRGBRowHeoght * moduleWidth / ScanMode entries
        /// are the template that area placement copies.
        /// </summary>
        private List<System.Drawing.Point> areaList = new List<System.Drawing.Point>();  //包含区域的各点链表
        /// <summary>
        /// One list per area placement holding the numbers that placement wrote, so
        /// undoButton_Click can remove a whole block at once; QuitScanning also records partial
        /// blocks here.
        /// </summary>
        private List<List<int>> returnPoint = new List<List<int>>();  //每次区域扫描记录的点
        /// <summary>
        /// 构建闯函数
        /// </summary>
        /// <param name="size">测试窗体的尺寸</param>
        /// <param name="Setting">硬件配置的数据</param>
        public SmartSettingsForm(Size size, HardwareSetting Setting)
        {
            //连接设备初始化配置
            Communications.WorkupData();
            // The designer controls only exist after this call, so the field setup, SetWindowUI
            // and the Region below all have to follow it.
            InitializeComponent();

            // Kept as a field; the methods here do not read it.
            hardwareSetting = Setting;
            tSize = size;

            //创建测试窗体对象
            if (DrawLienWindow == null)
                DrawLienWindow = new Zenrotro.ScreenTestWindow(tSize.Width, tSize.Height);

            // Fills the combo boxes before anything can set their SelectedIndex;
            // GetcardLostorConnection sets index 1, which needs these items to exist.
            SetWindowUI();
            // Translation runs after SetWindowUI, so the items added there are already in place
            // when the window text is translated.
            WindowTranslated();//窗体显示文字多国语言转换
            //屏蔽窗口扩大按钮
            this.Width = 330;
            // The form is fixed at 330 by 398 for the first six pages; gotoTab7_Click enlarges it
            // and backttoTab6_Click restores these values.
            this.Height = 398;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // The title starts as the first page's; the Region set next clips tabControl1 to the
            // rectangle of one page, cutting off the tab headers so pages change only through the
            // back and next buttons.
            this.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Basic Setting");

            //根据状态选择页面的显示内容
            this.tabControl1.Region = new Region(new RectangleF(this.tabPageBasicSetting.Left,
                                                                this.tabPageBasicSetting.Top,
                                                                this.tabPageBasicSetting.Width,
                                                                this.tabPageBasicSetting.Height));

            //判断设备是否断开
            Communications.Instance.HandleLostDev += new Communications.LostDevHandle(Instance_HandleLostDev);
            //载入数据命令
            InitDataCmd();

            //判断设备是否连接
            if(Communications.Instance.CardConnected)
                dev_connect_ = true;
        }

        /// <summary>
        /// 判断装船是否连上设备和设备是否断开
        /// </summary>
        private void GetcardLostorConnection()
        {
            //在窗口加载的过程中设备断开
            if (LostDev_)
            {
                // The device was lost while the form was open; after the warning the polarity
                // boxes are set to their first real option and the form is closed and disposed,
                // which callers detect with IsDisposed.
                MsgBox.Show(LanguageManager.Instance.Tr("SmartSettingsForm", "Because the equipment is disconnected, please re-enter the smart set!"),
                                      LanguageManager.Instance.Tr("TabelPlugin", "Warning"));

                // Index 1 is the first real choice after "Please Select" in both polarity boxes.
                dataDiaplayStatecomboBox.SelectedIndex = 1;
                OeDisplayStatuscomboBox.SelectedIndex  = 1;
                // Close followed by Dispose leaves IsDisposed true, so every button handler
                // returns right after this call instead of sending to the card.
                Close();
                Dispose();   //装船非法推出
            }
            // The second case covers a card that was absent when the form opened but is present
            // now; the form closes only if the user confirms the message with OK.
            if(!dev_connect_
                &&Communications.Instance.CardConnected
                &&System.Windows.Forms.DialogResult.OK == MsgBox.Show(LanguageManager.Instance.Tr("SmartSettingsForm", "In the preview process, the card is connected to the system,please re-enter the smart set!"),
                                      LanguageManager.Instance.Tr("TabelPlugin", "Warning")))
            {
                dataDiaplayStatecomboBox.SelectedIndex = 1;
                OeDisplayStatuscomboBox.SelectedIndex = 1;
                Close();
                Dispose();   //装船非法推出
            }
        }

        /// <summary>
        /// 设备断开处理程序
        /// </summary>
        void Instance_HandleLostDev()
        {
            // Runs from the Communications event and only records the loss; the form's reaction
            // waits for the next navigation button.
            LostDev_ = true;
        }

        #region event
        /// <summary>
        /// 屏蔽掉文本框的.-几个符号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows decimal point, comma and minus keystrokes so a NumericUpDown wired to this
            // handler receives only digits typed by the user.
            if (e.KeyChar == '.' || e.KeyChar == '-' || e.KeyChar == ',')
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// 智能设置窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmartSettingsForm_Load(object sender, EventArgs e)
        {
            // The load-time position is the anchor for SetWindowPosition and for the position
            // restore in backttoTab6_Click.
            thisLeft = this.Left;
            thisTop  = this.Top;
        }
        #endregion
        /// <summary>
        /// 初始化为该窗体法发送的数据
        /// </summary>
        private void  InitDataCmd()
        {
            //智能设置初始化
            Communications.SetRealTimePara(EN_RealTimeParameters.PCIndicatorTest, (uint)0);  //设置闭合测试的状态
            // PCIndicatorTest is set to 0 and then to 1 before the single SendRealTimePara at the
            // end, and the remaining parameters put the card into the state the first page
            // expects.
            Communications.SetRealTimePara(EN_RealTimeParameters.PCIndicatorTest, (uint)1);
            // ScanLine 16, ScanType 1 and ScanController 15 are the same starting values that
            // backtoTab1_Click sends again when the user returns to the first page.
            Communications.SetRealTimePara(EN_RealTimeParameters.ScanLine, (uint)16);         //每组RGB控制数据高16行
            Communications.SetRealTimePara(EN_RealTimeParameters.ScanType,1);                 //初始化信号状控制码
            Communications.SetRealTimePara(EN_RealTimeParameters.ScanController,15);           //信号状控制码
            // InitCard, OneChanleRgbRowHeadh, CoordinateNumber and IsScanLine all start at 0;
            // later pages raise them and the back buttons return them to 0.
            Communications.SetRealTimePara(EN_RealTimeParameters.InitCard, 0);                //载入点线控制箱蹙数据
            Communications.SetRealTimePara(EN_RealTimeParameters.OneChanleRgbRowHeadh, 0);     //每路RGB控制行头数据
            Communications.SetRealTimePara(EN_RealTimeParameters.CoordinateNumber, 0);         //画线限制清零
            Communications.SetRealTimePara(EN_RealTimeParameters.IsScanLine, 0);
            // One send carries every value set above.
            Communications.SendRealTimePara();
        }

        /// <summary>
        /// 界面对象数据的赋值
        /// </summary>
        private void SetWindowUI()
        {
            // Supplies the colour swatch images used by the four state combo boxes through
            // res.GetObject.
            System.Resources.ResourceManager res = new System.Resources.ResourceManager(typeof(Zenrotro.Resource1));
            // Default choices: full colour, auto switching on for all three test pages, and the A
            // option checked on each page.
            this.FillColorradioButton.Checked = true;
            this.dataAutoSwitchcheckBox.Checked = true;
            this.dataAradioButton.Checked = true;
            this.OEAutoSwitchcheckBox.Checked = true;
            this.OeAradioButton.Checked = true;
            this.colorChanelAutoSwitchcheckBox.Checked = true;
            this.stateAradioButton.Checked = true;

            //数据极性的调整
            dataDiaplayStatecomboBox.Items.Add(LanguageManager.Instance.Tr("SmartSettingsForm", "Please Select"));
            // Index 1 maps to DataA 0 and index 2 to DataA 1 in gotoTab3_Click; index 0 is a
            // placeholder that gotoTab3_Click rejects.
            dataDiaplayStatecomboBox.Items.Add(LanguageManager.Instance.Tr("SmartSettingsForm", "A is White while B is black"));
            dataDiaplayStatecomboBox.Items.Add(LanguageManager.Instance.Tr("SmartSettingsForm", "A is black while B is White"));

            // Starting on the placeholder forces an explicit choice before the data polarity page
            // can be left.
            dataDiaplayStatecomboBox.SelectedIndex = 0;

            // In gotoTab4_Click index 0 is rejected, index 1 sends OE_A 1, index 2 sends OE_A 0,
            // and index 3 sends ScanType 0 with ScanLine 4 and leaves OE_A alone.
            OeDisplayStatuscomboBox.Items.Add(LanguageManager.Instance.Tr("SmartSettingsForm", "Please Select"));
            OeDisplayStatuscomboBox.Items.Add(LanguageManager.Instance.Tr("SmartSettingsForm", "A is brighter than B."));
            OeDisplayStatuscomboBox.Items.Add(LanguageManager.Instance.Tr("SmartSettingsForm", "B is brighter than A."));
            OeDisplayStatuscomboBox.Items.Add(LanguageManager.Instance.Tr("SmartSettingsForm", "No change"));
            OeDisplayStatuscomboBox.SelectedIndex = 0;

            // All four state boxes get the same four items in the same order, so SelectedIndex 0
            // to 3 is the two-bit value GetColorChanleDate packs for each state.
            stateAcomboBox.Items.Add(new imageComboxitem("Black", res.GetObject("black") as Image));
            stateAcomboBox.Items.Add(new imageComboxitem("Red", res.GetObject("red") as Image));
            stateAcomboBox.Items.Add(new imageComboxitem("Green", res.GetObject("green") as Image));
            stateAcomboBox.Items.Add(new imageComboxitem("Blue", res.GetObject("blue") as Image));
            // The defaults are A red, B green, C blue and D black, giving indices 1, 2, 3 and 0,
            // which GetColorChanleDate packs as 1 | 8 | 48 | 0 = 57.
            stateAcomboBox.SelectedIndex = 1;

            stateBcomboBox.Items.Add(new imageComboxitem("Black", res.GetObject("black") as Image));
            stateBcomboBox.Items.Add(new imageComboxitem("Red", res.GetObject("red") as Image));
            stateBcomboBox.Items.Add(new imageComboxitem("Green", res.GetObject("green") as Image));
            stateBcomboBox.Items.Add(new imageComboxitem("Blue", res.GetObject("blue") as Image));
            stateBcomboBox.SelectedIndex = 2;

            stateCcomboBox.Items.Add(new imageComboxitem("Black", res.GetObject("black") as Image));
            stateCcomboBox.Items.Add(new imageComboxitem("Red", res.GetObject("red") as Image));
            stateCcomboBox.Items.Add(new imageComboxitem("Green", res.GetObject("green") as Image));
            stateCcomboBox.Items.Add(new imageComboxitem("Blue", res.GetObject("blue") as Image));
            stateCcomboBox.SelectedIndex = 3;

            stateDcomboBox.Items.Add(new imageComboxitem("Black", res.GetObject("black") as Image));
            stateDcomboBox.Items.Add(new imageComboxitem("Red", res.GetObject("red") as Image));
            stateDcomboBox.Items.Add(new imageComboxitem("Green", res.GetObject("green") as Image));
            stateDcomboBox.Items.Add(new imageComboxitem("Blue", res.GetObject("blue") as Image));
            stateDcomboBox.SelectedIndex = 0;

            // This first list is only a placeholder; gotoTab6_Click clears it and refills it with
            // the divisors of the chosen RGB row height.
            scanModecomboBox.Items.Add("1");
            scanModecomboBox.Items.Add("2");
            scanModecomboBox.Items.Add("4");
            scanModecomboBox.Items.Add("8");
            scanModecomboBox.Items.Add("16");
            scanModecomboBox.Items.Add("32");
            //一个模组的一行为一扫。
            scanModecomboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Paints the swatch image of the item at e.Index; the image always comes from
        /// stateAcomboBox's list, which matches the other boxes because all four were filled with
        /// identical items.
        /// </summary>
        private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            imageComboxitem item = (imageComboxitem)this.stateAcomboBox.Items[e.Index];
            Image img = item.Img;
            // The image is inset 6 pixels from the left and 3 pixels from the top and bottom of
            // the item bounds.
            Rectangle r = new Rectangle(6, e.Bounds.Y + 3, e.Bounds.Width - 6, e.Bounds.Height - 6);
            e.Graphics.DrawImage(img, r);
        }

        /// <summary>
        /// 第一个页面返回第一个页面按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backtoTab1_Click(object sender, EventArgs e)
        {
            // Every navigation handler starts with this check; if the device was lost or a card
            // connected meanwhile, the form is disposed and the IsDisposed test stops the handler
            // before anything is sent.
            GetcardLostorConnection();
            if (IsDisposed)
                return;

            // Puts the card back into the first-page state sent by InitDataCmd, so returning here
            // undoes what later pages changed.
            Communications.SetRealTimePara(EN_RealTimeParameters.PCIndicatorTest, (uint)1);
            Communications.SetRealTimePara(EN_RealTimeParameters.ScanLine, (uint)16);         //每组RGB控制数据高16行
            Communications.SetRealTimePara(EN_RealTimeParameters.ScanType, (uint)1);           //初始化信号状控制码
            Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)15);    //信号状控制码
            Communications.SendRealTimePara();

            // tabIndex 0 makes autotimer_Tick do nothing while the first page is shown.
            tabIndex = 0;
            tabControl1.SelectedIndex = 0;
            this.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Basic Setting");
        }


        /// <summary>
        /// 第一个页面的跳转到第二个页面按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gotoTab2_Click(object sender, EventArgs e)
        {
            GetcardLostorConnection();
            if (IsDisposed)
                return;
            // Stopping the timer here and starting it again at the end restarts its countdown, so
            // the first automatic switch on the new page comes one full interval after arrival.
            autotimer.Enabled = false;

            //拨开A通道
            dataAradioButton.Checked = true;

            //获取监管转载板的宽度

            moduleWidth = (int)this.widthnumericUpDown.Value;

            // The data polarity page starts on channel A, matching the radio button checked above,
            // so the timer's first toggle goes to B.
            Communications.SetRealTimePara(EN_RealTimeParameters.DataA, (uint)0);   //A通道有效
            // The width is re-read from the control here, so the card gets the current value even
            // if the change handler only set it without sending.
            Communications.SetRealTimePara(EN_RealTimeParameters.ChanleNub, (uint)moduleWidth);   //每次发送数据的就是该驱动板的宽度
            // Both colour branches below override ColorChanleSetting with the radio state, so this
            // send uses the page-one choice: 1 for SingleOrDouColorradioButton, 0 otherwise.
            Communications.SetRealTimePara(EN_RealTimeParameters.TablePiont, (uint)16);   //设置状态表的点数为16

            //颜色通道的设置
            if (this.SingleOrDouColorradioButton.Checked)
                Communications.SetRealTimePara(EN_RealTimeParameters.ColorChanleSetting, (uint)1);    //双基色
            else
                Communications.SetRealTimePara(EN_RealTimeParameters.ColorChanleSetting, (uint)0);    //全彩设置

            Communications.SendRealTimePara();
            // InitCard 0 goes out in a separate send after the batch above.
            Communications.SetRealTimePara(EN_RealTimeParameters.InitCard, (uint)0);    //状态表的载入设置为0
            Communications.SendRealTimePara();

            tabControl1.SelectedIndex = 1;
            // Setting tabIndex to 1 after re-enabling the timer lets the next tick toggle the data
            // polarity radio buttons.
            autotimer.Enabled = true;
            tabIndex = 1;
            this.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Data Polarity Setting");
        }

        /// <summary>
        /// 第二个页面的返回到第二个页面按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backtoTab2_Click(object sender, EventArgs e)
        {
            // Unlike gotoTab2_Click this only returns to channel A and clears InitCard; width and
            // colour mode stay as they were.
            GetcardLostorConnection();
            if (IsDisposed)
                return;

            dataAradioButton.Checked = true;

            Communications.SetRealTimePara(EN_RealTimeParameters.DataA, (uint)0);  //拨开A通道
            Communications.SetRealTimePara(EN_RealTimeParameters.InitCard, (uint)0);    //状态表的载入设置为0
            Communications.SendRealTimePara();

            tabControl1.SelectedIndex = 1;
            tabIndex = 1;
            this.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Data Polarity Setting");
        }

        /// <summary>
        /// 第二个页面跳转到下个件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gotoTab3_Click(object sender, EventArgs e)
        {
            // autotimer is stopped for the whole validation so its countdown restarts whether or
            // not the page changes.
            GetcardLostorConnection();
            if (IsDisposed)
                return;
            autotimer.Enabled = false;

            // OE_A 0 is set before the polarity check, so it is in place whichever branch runs,
            // but it is sent only on the valid branch.
            OeAradioButton.Checked = true;
            //OE极性先设为A通道
            Communications.SetRealTimePara(EN_RealTimeParameters.OE_A, (uint)0);
            //数据极性选择
            if (dataDiaplayStatecomboBox.SelectedIndex != 0)
            {
                // tabIndex changes only when a real polarity was chosen; otherwise it stays 1 and
                // the timer keeps toggling data polarity.
                tabIndex = 2;
                // Index 1 sends DataA 0 and index 2 sends DataA 1; the radio buttons last toggled
                // by the timer are not consulted.
                if (dataDiaplayStatecomboBox.SelectedIndex == 1)
                {
                    Console.Write("dataDiaplayStatecomboBox.SelectedIndex " + dataDiaplayStatecomboBox.SelectedIndex.ToString());
                    Communications.SetRealTimePara(EN_RealTimeParameters.DataA, (uint)0);
                }
                else
                {
                    Console.Write("dataDiaplayStatecomboBox.SelectedIndex " + dataDiaplayStatecomboBox.SelectedIndex.ToString());
                    Communications.SetRealTimePara(EN_RealTimeParameters.DataA, (uint)1);
                }
                Communications.SendRealTimePara();

                tabControl1.SelectedIndex = 2;
                this.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "OE Polarity Setting");
            }
            else
            {
                // Index 0 is the "Please Select" placeholder, so the user stays on the data
                // polarity page.
                MsgBox.Show(LanguageManager.Instance.Tr("SmartSettingsForm", "Please Select Data Polarity!"), LanguageManager.Instance.Tr("TabelPlugin", "Prompt"));
            }

            autotimer.Enabled = true;
        }

        /// <summary>
        /// 第三个页面跳转到前一个页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backtoTab3_Click(object sender, EventArgs e)
        {
            // Returning to the OE page restores channel A and the full ScanController 15 with
            // ScanType 1 and ScanLine 16, the values used before the colour page changed them.
            GetcardLostorConnection();
            if (IsDisposed)
                return;

            OeAradioButton.Checked = true;
            Communications.SetRealTimePara(EN_RealTimeParameters.OE_A, (uint)0);
            Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)15);    //信号状控制码十进制为15
            Communications.SetRealTimePara(EN_RealTimeParameters.ScanType, (uint)1);            //设置为r0R
            Communications.SetRealTimePara(EN_RealTimeParameters.ScanLine, (uint)16);
            Communications.SendRealTimePara();

            tabControl1.SelectedIndex = 2;
            tabIndex = 2;
            this.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "OE Polarity Setting");
        }

        /// <summary>
        /// 第三个页面跳转到第四个页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gotoTab4_Click(object sender, EventArgs e)
        {
            // Same validation pattern as gotoTab3_Click, this time on the OE polarity box.
            GetcardLostorConnection();
            if (IsDisposed)
                return;
            autotimer.Enabled = false;
            switch (this.OeDisplayStatuscomboBox.SelectedIndex)
            {
                // Index 0 is the placeholder; the message is shown, tabIndex stays 2 and nothing
                // is sent.
                case 0:
                    MsgBox.Show(LanguageManager.Instance.Tr("SmartSettingsForm", "Please Select OE Polarity!"), LanguageManager.Instance.Tr("TabelPlugin", "Prompt"));
                    break;
                // Starting the colour page on state A, the ScanController value chosen next
                // matches that radio button: 5 in double colour, 1 in full colour.
                default:
                    stateAradioButton.Checked = true;
                    //双色为1.红色屏幕为5
                    if (SingleOrDouColorradioButton.Checked)
                        Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)5);   //设置为r0R
                    else						
						//真彩为1
                        Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)1);   //设置为r0R

                    //双色默认为A1B2
                    if (SingleOrDouColorradioButton.Checked)
                    {
                        // In double colour C mirrors A and D mirrors B, so the boxes are set to
                        // red and green pairs; with these indices GetColorChanleDate gives 1 | 8 |
                        // 16 | 128 = 153.
                        this.stateAcomboBox.SelectedIndex = 1;
                        this.stateBcomboBox.SelectedIndex = 2;
                        this.stateCcomboBox.SelectedIndex = 1;
                        this.stateDcomboBox.SelectedIndex = 2;
                    }
                    //OE极性反向时不需要自动切换A\B
                    if (this.OeDisplayStatuscomboBox.SelectedIndex == 3)
                    {
                        // The "No change" choice sets ScanType 0 and ScanLine 4 and leaves OE_A at
                        // the value the OE page last set.
                        Communications.SetRealTimePara(EN_RealTimeParameters.ScanType, (uint)0);
                        Communications.SetRealTimePara(EN_RealTimeParameters.ScanLine, (uint)4);
                    }
                    else
                    {
                        // Index 1 sends OE_A 1 and index 2 sends OE_A 0, together with ScanType 1.
                        if (OeDisplayStatuscomboBox.SelectedIndex == 1)
                            Communications.SetRealTimePara(EN_RealTimeParameters.OE_A, (uint)1);
                        else
                            Communications.SetRealTimePara(EN_RealTimeParameters.OE_A, (uint)0);
                        Communications.SetRealTimePara(EN_RealTimeParameters.ScanType, (uint)1);
                    }
                    Communications.SendRealTimePara();

                    tabControl1.SelectedIndex = 3;
                    tabIndex = 3;
                    this.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Color Chanel Setting");

                    // Only states A and B are offered in double colour because C and D follow A
                    // and B through stateComboBox_SelectedIndexChanged.
                    if (SingleOrDouColorradioButton.Checked)
                    {
                        this.stateCradioButton.Enabled = false;
                        this.stateDradioButton.Enabled = false;
                        this.stateCcomboBox.Enabled = false;
                        this.stateDcomboBox.Enabled = false;
                    }
                    else
                    {
                        this.stateCradioButton.Enabled = true;
                        this.stateDradioButton.Enabled = true;
                        this.stateCcomboBox.Enabled = true;
                        this.stateDcomboBox.Enabled = true;
                    }
                    break;
            }
            autotimer.Enabled = true;
        }

        /// <summary>
        /// 第四个页面跳转到第三个页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backtoTab4_Click(object sender, EventArgs e)
        {
            // Returning to the colour page restores ScanController 1, which matches state A in
            // full colour, and clears InitCard that gotoTab5_Click had set to 1.
            GetcardLostorConnection();
            if (IsDisposed)
                return;
            stateAradioButton.Checked = true;
            Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)1);   //设置为r0R
            Communications.SetRealTimePara(EN_RealTimeParameters.InitCard, (uint)0);
            Communications.SendRealTimePara();

            tabControl1.SelectedIndex = 3;
            tabIndex = 3;
            this.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Color Chanel Setting");
        }

        /// <summary>
        /// 第四个页面跳转到下一个页面 颜色通道的参数设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gotoTab5_Click(object sender, EventArgs e)
        {
            // The colour choices are packed into signalColor before leaving the colour page, so
            // later changes to the boxes have no effect until this button runs again.
            GetcardLostorConnection();
            if (IsDisposed)
                return;
            autotimer.Enabled = false;

            GetColorChanleDate();

            // ScanController 15 sets every bit of the A to D codes 1, 2, 4 and 8, and InitCard 1
            // is sent together with the packed colour channel value.
            Communications.SetRealTimePara(EN_RealTimeParameters.ColorChanleSelect, (uint)signalColor);  //信号颜色通道的设置
            Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)15);    //信号状控制码十进制为15
            Communications.SetRealTimePara(EN_RealTimeParameters.InitCard, (uint)1);
            Communications.SendRealTimePara(); 
            // tabIndex 4 has no branch in autotimer_Tick, so no automatic switching happens on the
            // row height page.
            tabControl1.SelectedIndex = 4;
            tabIndex = 4;
            this.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "1 groups of RGB control line high");

            autotimer.Enabled = true;
        }

        /// <summary>
        /// 第五个页面返回到上一个页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backtoTab5_Click(object sender, EventArgs e)
        {
            // Leaving the scan mode page turns IsScanLine off and restores ScanLine 16, the values
            // in force before gotoTab6_Click.
            GetcardLostorConnection();
            if (IsDisposed)
                return;
            Communications.SetRealTimePara(EN_RealTimeParameters.IsScanLine, (uint)0);
            Communications.SetRealTimePara(EN_RealTimeParameters.ScanLine, (uint)16);    
            Communications.SendRealTimePara();

            tabControl1.SelectedIndex = 4;
            tabIndex = 4;
            this.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "1 groups of RGB control line high");
        }

        /// <summary>
        /// 第五个页面跳转到第六个页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gotoTab6_Click(object sender, EventArgs e)
        {
            // The scan mode list is rebuilt from the row height each time this page is entered.
            GetcardLostorConnection();
            if (IsDisposed)
                return;
            autotimer.Enabled = false;

            //获取RGB高度
            int RGBRowheght = (int)this.RgbRowheghtnumericUpDown.Value;
            // Only divisors of the row height are offered; for a row height of 8 the list becomes
            // 1, 2, 4, 8, so RgbRowNumber / ModuleRowHeaderData in gotoTab7_Click always divides
            // exactly.
            scanModecomboBox.Items.Clear();

            for (var i = 1; i <= RGBRowheght; i++)
            {
                if (RGBRowheght % i == 0)
                {
                    this.scanModecomboBox.Items.Add(i.ToString());
                }
            }

            // The first entry is always 1, which exists only when the row height is at least 1.
            scanModecomboBox.SelectedIndex = 0;

            // IsScanLine 1 and TablePiont equal to the row height go to the card for the scan mode
            // page.
            Communications.SetRealTimePara(EN_RealTimeParameters.IsScanLine, (uint)1);
            Communications.SetRealTimePara(EN_RealTimeParameters.TablePiont, (uint)RGBRowheght);
            Communications.SendRealTimePara();

            //获取RGB控制线的行数
            OneRGBRowHeoght = RGBRowheght;

            tabControl1.SelectedIndex = 5;
            tabIndex = 5;
            this.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Confirm the scan mode");

            autotimer.Enabled = true;
        }

        /// <summary>
        /// 第六个页面返回到第五个页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backttoTab6_Click(object sender, EventArgs e)
        {
            // Returning from the numbering page switches keyboard numbering off and restores the
            // scan mode page values for the card: ScanLine 16, row header 0, IsScanLine 1 and
            // ScanMode 1.
            GetcardLostorConnection();
            if (IsDisposed)
                return;
            keys_symbol_ = false;
            Communications.SetRealTimePara(EN_RealTimeParameters.ScanLine, (uint)16);
            Communications.SetRealTimePara(EN_RealTimeParameters.OneChanleRgbRowHeadh, (uint)0);       //行头数据设置为0
            Communications.SetRealTimePara(EN_RealTimeParameters.IsScanLine,(uint)1);
            Communications.SetRealTimePara(EN_RealTimeParameters.ScanMode, (uint)1);
            Communications.SendRealTimePara();

            tabControl1.SelectedIndex = 5;
            tabIndex = 5;
            this.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Confirm the scan mode");

            //恢复尺寸和位置
            this.Width = 330;
            // The small size and the load-time position undo the enlargement and shift that
            // gotoTab7_Click applied.
            this.Height = 398;
            this.Left = thisLeft;
            this.Top = thisTop;
        }
        /// <summary>
        /// 第六个页面跳转到第七个页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gotoTab7_Click(object sender, EventArgs e)
        {
            // Entering the numbering page: the scan divisor and row height decide how many points
            // are placed one by one before block copying starts.
            GetcardLostorConnection();
            if (IsDisposed)
                return;
            autotimer.Enabled = false;

            // keys_symbol_ is switched on here and off again only in backttoTab6_Click.
            keys_symbol_ = true;    //开启键盘触动功能

            //计算出模组行头的数据
            int ModuleRowHeaderData = int.Parse(this.scanModecomboBox.SelectedItem.ToString());
            //计算出行的个数
            int RgbRowNumber = (int)this.RgbRowheghtnumericUpDown.Value;
            //获取类型的数据
            ScanMode = RgbRowNumber / ModuleRowHeaderData;
            // With ScanMode 1 every cell is numbered one by one and ScanType 0 is sent; for other
            // modes ScanType keeps the value sent by earlier pages.
            if (ScanMode == 1)
                Communications.SetRealTimePara(EN_RealTimeParameters.ScanType, (uint)0);   //设置为1R0G

            // ScanLine receives ScanMode, the row count divided by the chosen scan item.
            Communications.SetRealTimePara(EN_RealTimeParameters.ScanLine, (uint)ScanMode); //数据位1的位数
            // CoordinateNumber 0 restarts point display on the card, and ScanMode is sent with the
            // selected divisor itself rather than the field of the same name.
            Communications.SetRealTimePara(EN_RealTimeParameters.OneChanleRgbRowHeadh, (uint)1);   //恢复至模块行头设置状态
            Communications.SetRealTimePara(EN_RealTimeParameters.CoordinateNumber, (uint)0);   //点线行数重置
            Communications.SetRealTimePara(EN_RealTimeParameters.IsScanLine, (uint)(0));
            Communications.SetRealTimePara(EN_RealTimeParameters.ScanMode, (uint)ModuleRowHeaderData);
            Communications.SendRealTimePara();


            //调整大小和位置
            this.Width = 800;
            // The 800 by 600 size gives the grid room; SetWindowPosition shifts the form to stay
            // centred on its old place.
            this.Height = 600;

            //标题
            this.Text = LanguageManager.Instance.Tr("SmartSettingsForm", "Alignment Description");

            //创建数据表初始化对象
            SetDataGridView();

            // SetDataGridView runs before this page is shown so the grid already has the rows and
            // columns chosen earlier.
            tabControl1.SelectedIndex = 6;
            tabIndex = 6;
            autotimer.Enabled = true;
            // Called after the resize so the offsets match the new size.
            SetWindowPosition();
        }

        /// <summary>
        /// 调整窗口位置
        /// </summary>
        private void SetWindowPosition()
        {
            // Offsets of half the size change keep the centre fixed: (800 − 330) / 2 = 235 and
            // (600 − 398) / 2 = 101.
            this.Left = thisLeft - 235;
            this.Top = thisTop - 101;
        }

        /// <summary>
        /// 第一个页面的时间设置 单双颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SingleOrDouColorradioButton_Click(object sender, EventArgs e)
        {
            // Only sets ColorChanleSetting and does not send; gotoTab2_Click sets the value again
            // from the radio state and sends it.
            Communications.SetRealTimePara(EN_RealTimeParameters.ColorChanleSetting, (uint)0);    //双基色
        }

        /// <summary>
        /// 第一个页面的时间设置 全彩
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FillColorradioButton_Click(object sender, EventArgs e)
        {
            // Also sets without sending; gotoTab2_Click overwrites it from
            // SingleOrDouColorradioButton before its send.
            Communications.SetRealTimePara(EN_RealTimeParameters.ColorChanleSetting, (uint)1);    //全彩设置
        }

        /// <summary>
        /// 第一个页面的时间设置   模块的宽度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void widthnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Updates the grid width and the ChanleNub parameter as the user edits, without
            // sending; gotoTab2_Click sends the value.
            moduleWidth = (int)this.widthnumericUpDown.Value;
            Communications.SetRealTimePara(EN_RealTimeParameters.ChanleNub, (uint)moduleWidth);   //每次发送数据的就是该驱动板的宽度
        }

        private void Decoder138comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 数据极性 A通道
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataAradioButton_Click(object sender, EventArgs e)
        {
            // Toggling Enabled restarts the timer's countdown, so after a manual choice the
            // automatic switch waits a full interval; when the timer is off it stays off.
            if (autotimer.Enabled)
            {
                autotimer.Enabled = false;
                autotimer.Enabled = true;
            }
            // Manual choice of data channel A is sent straight away; channel B in the next handler
            // sends DataA 1.
            Communications.SetRealTimePara(EN_RealTimeParameters.DataA, (uint)0);
            Communications.SendRealTimePara();
        }

        /// <summary>
        /// 数据极性 B通道
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataBradioButton_Click(object sender, EventArgs e)
        {
            if (autotimer.Enabled)
            {
                autotimer.Enabled = false;
                autotimer.Enabled = true;
            }
            // Same as the A handler but with DataA 1, the value the timer also sends when it
            // switches to B.
            Communications.SetRealTimePara(EN_RealTimeParameters.DataA, (uint)1);
            Communications.SendRealTimePara();
        }

        private void dataDiaplayStatecomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// OE 极性 A通道
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OeAradioButton_Click(object sender, EventArgs e)
        {
            // Same countdown restart as the data polarity buttons, then OE_A 0 for channel A.
            if (autotimer.Enabled)
            {
                autotimer.Enabled = false;
                autotimer.Enabled = true;
            }
            Communications.SetRealTimePara(EN_RealTimeParameters.OE_A, (uint)0);
            Communications.SendRealTimePara();
        }

        /// <summary>
        /// OE 极性 B通道
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OeBradioButton_Click(object sender, EventArgs e)
        {
            if (autotimer.Enabled)
            {
                autotimer.Enabled = false;
                autotimer.Enabled = true;
            }
            // OE_A 1 selects channel B, matching what autotimer_Tick sends when it switches from A
            // to B.
            Communications.SetRealTimePara(EN_RealTimeParameters.OE_A, (uint)1);
            Communications.SendRealTimePara();
        }

        /// <summary>
        /// OE 极性 A状态,B状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OeDisplayStatuscomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        
        /// <summary>
        /// 信号颜色设置的radioBoutton按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stateRadioButton_Click(object sender, EventArgs e)
        {
            // Shared handler for the four state radio buttons; the sender's Name chooses the
            // ScanController code.
            if (autotimer.Enabled)
            {
                autotimer.Enabled = false;
                autotimer.Enabled = true;
            }
            // The cast requires the sender to be a RadioButton.
            RadioButton radioButton = (RadioButton)sender;

            //双基色与全彩的数据发生变化
            switch (radioButton.Name)
            {
                // A and B send 5 and 10 in double colour, the unions 1 | 4 and 2 | 8 of the
                // single-state codes, because C mirrors A and D mirrors B there; in full colour
                // they send 1 and 2.
                case "stateAradioButton":
                    //双色1、红色5
                    if (SingleOrDouColorradioButton.Checked)
                        Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)5);   //设置为第一组
                    else
                        Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)1);   //设置为第一组
                    break;
                case "stateBradioButton":
                    //双色10、红色2
                    if (SingleOrDouColorradioButton.Checked)
                        Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)10);  //设置为第一组
                    else
                        Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)2); //设置为第一组
                    break;
                // C and D send 4 and 8 regardless of colour mode; in double colour these buttons
                // are disabled by gotoTab4_Click.
                case "stateCradioButton":
                    Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)4); //设置为第一组
                    break;
                case "stateDradioButton":
                    Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)8); //设置为第一组
                    break;
                default:
                    break;
            }
            // The send runs even when the name matched no case, repeating whatever ScanController
            // value is already set.
            Communications.SendRealTimePara();
        }

        /// <summary>
        /// 信息颜色选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void stateComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            //单基色的情况下判定全部一样的情况
            if (this.SingleOrDouColorradioButton.Checked)
            {
                // Only in double colour is C kept equal to A and D equal to B; in full colour the
                // four boxes are independent.
                ComboBox ch = (ComboBox)sender;
                switch (ch.Name)
                {
        
                    case "stateAcomboBox":
                        // A non-black choice is copied to C; choosing black for A resets C to
                        // black only when C is not black already, which avoids a redundant change
                        // event.
                        if (ch.SelectedIndex > 0)
                            stateCcomboBox.SelectedIndex = ch.SelectedIndex;
                        else if (stateCcomboBox.SelectedIndex > 0)
                            stateCcomboBox.SelectedIndex = 0;
                        break;
                    // Same mirroring from B to D.
                    case "stateBcomboBox":
                        if (ch.SelectedIndex > 0)
                            stateDcomboBox.SelectedIndex = ch.SelectedIndex;
                        else if (stateDcomboBox.SelectedIndex > 0)
                            stateDcomboBox.SelectedIndex = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// 获取颜色通道的设置信息
        /// </summary>
        private void GetColorChanleDate()
        {
            //该声明表示如果是off不显示，原为红色，绿色为1，其它颜色为3
            signalColor = 0;
            // value carries over between the switches, so a box with no selection reuses the
            // previous state's value.
            int value = 0;
            //计算A代表的数值
            int stateAcom = this.stateAcomboBox.SelectedIndex;
            // A's index 0 to 3 fills bits 0 to 1.
            switch (stateAcom)
            {
                case 0:
                    value = 0;
                    break;
                case 1:
                    value = 1;
                    break;
                case 2:
                    value = 2;
                    break;
                case 3:
                    value = 3;
                    break;
            }
            // After A, signalColor holds just A's index, because it was zeroed above.
            signalColor = (signalColor | value);
            //计算B代表的数值
            int stateBcom = this.stateBcomboBox.SelectedIndex;
            switch (stateBcom)
            {
                case 0:
                    value = 0;
                    break;
                case 1:
                    value = 1;
                    break;
                case 2:
                    value = 2;
                    break;
                case 3:
                    value = 3;
                    break;
            }
            // B's index times 4 lands in bits 2 to 3; green (index 2) gives 8.
            signalColor = (signalColor | (value * 4));
            //计算C代表的数值

            int stateCcom = this.stateCcomboBox.SelectedIndex;
            switch (stateCcom)
            {
                case 0:
                    value = 0;
                    break;
                case 1:
                    value = 16;
                    break;
                case 2:
                    value = 32;
                    break;
                case 3:
                    value = 48;
                    break;
            }
            // C's cases already hold the index times 16, placing it in bits 4 to 5; blue (index 3)
            // gives 48.
            signalColor = (signalColor | value);
            //计算D代表的数值
            int stateDcom = this.stateDcomboBox.SelectedIndex;
            switch (stateDcom)
            {
                case 0:
                    value = 0;
                    break;
                case 1:
                    value = 64;
                    break;
                case 2:
                    value = 128;
                    break;
                case 3:
                    value = 192;
                    break;
            }
            // D's cases hold the index times 64 for bits 6 to 7; with the double colour defaults A
            // red, B green, C red, D green the result is 1 | 8 | 16 | 128 = 153.
            signalColor = (signalColor | value);
        }

        /// <summary>
        /// 自动调节的方法，A轮流换到B通道，(设置A通道为false 强制执行B通道),A、B通道在双基色情况下互换
        /// </summary>
        private void AutotimerColoeChanle()
        {
            // Called from autotimer_Tick on the colour page: double colour alternates A and B,
            // full colour cycles A, B, C, D and back to A.
            if (this.SingleOrDouColorradioButton.Checked)
            {
                // From A the next state is B, with code 10 (2 | 8) so D lights with B.
                if (this.stateAradioButton.Checked)
                {
                    //双色10，红色2
                    Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)10);

                    this.stateAradioButton.Checked = false;
                    this.stateBradioButton.Checked = true;
                }
                else if (this.stateBradioButton.Checked)
                {
                    // From B it returns to A with code 5 (1 | 4) so C lights with A.
                    Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)5);

                    stateAradioButton.Checked = true;
                    this.stateBradioButton.Checked = false;
                }
            }
            else
            {
                // Full colour uses the single codes 1, 2, 4 and 8, one per state; each branch also
                // unchecks the other three buttons.
                if (this.stateAradioButton.Checked)
                {
                    Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)(2));

                    this.stateAradioButton.Checked = false;
                    this.stateBradioButton.Checked = true;
                    this.stateCradioButton.Checked = false;
                    this.stateDradioButton.Checked = false;
                }
                else if (this.stateBradioButton.Checked)
                {
                    // B moves on to C with code 4.
                    Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)4);

                    this.stateAradioButton.Checked = false;
                    this.stateBradioButton.Checked = false;
                    this.stateCradioButton.Checked = true;
                    this.stateDradioButton.Checked = false;
                }
                else if (this.stateCradioButton.Checked)
                {
                    // C moves on to D with code 8.
                    Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)(8));

                    this.stateAradioButton.Checked = false;
                    this.stateBradioButton.Checked = false;
                    this.stateCradioButton.Checked = false;
                    this.stateDradioButton.Checked = true;
                }
                else if (this.stateDradioButton.Checked)
                {
                    // D wraps round to A with code 1.
                    Communications.SetRealTimePara(EN_RealTimeParameters.ScanController, (uint)(1));

                    this.stateAradioButton.Checked = true;
                    this.stateBradioButton.Checked = false;
                    this.stateCradioButton.Checked = false;
                    this.stateDradioButton.Checked = false;
                }
            }
            // With no state checked nothing was set, but the send still runs.
            Communications.SendRealTimePara();
        }

        /// <summary>
        /// 定时器，用于控制数据自动切换功能的使用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void autotimer_Tick(object sender, EventArgs e)
        {
            //数据A
            if (tabIndex == 1)
            {
                //第一个页面，判断自动切换功能是否开启，开启则将A/B进行切换
                if (dataAutoSwitchcheckBox.Checked)
                {
                    // Checking dataBradioButton unchecks A inside the same group, so the next tick
                    // takes the other branch and the channel alternates each interval.
                    if (dataAradioButton.Checked == true)
                    {
                        Communications.SetRealTimePara(EN_RealTimeParameters.DataA, (uint)1);
                        dataBradioButton.Checked = true;
                    }
                    else if (dataBradioButton.Checked == true)
                    {
                        Communications.SetRealTimePara(EN_RealTimeParameters.DataA, (uint)0);
                        dataAradioButton.Checked = true;
                    }

                    // Sent on every tick while auto switching is on, even if neither button was
                    // checked.
                    Communications.SendRealTimePara();
                }
            }
            //OE
            else if (tabIndex == 2)
            {
                //第二个页面，判断自动切换功能是否开启，开启则将A/B进行切换
                if (OEAutoSwitchcheckBox.Checked)
                {
                    // Same alternation as the data page, applied to OE_A.
                    if (OeAradioButton.Checked == true)
                    {
                        Communications.SetRealTimePara(EN_RealTimeParameters.OE_A, (uint)1);
                        OeBradioButton.Checked = true;
                    }
                    else if (OeBradioButton.Checked == true)
                    {
                        Communications.SetRealTimePara(EN_RealTimeParameters.OE_A, (uint)0);
                        OeAradioButton.Checked = true;
                    }

                    Communications.SendRealTimePara();
                }
            }
            //颜色通道
            else if (tabIndex == 3)
            {
                // Written to the console on every tick while the colour page is shown, whether or
                // not auto switching is on.
                Console.WriteLine("颜色通道设置自动切换 ------------------!");
                //第四个页面，判断自动切换功能是否开启，开启则将A/B进行切换
                if (colorChanelAutoSwitchcheckBox.Checked)
                {
                    // AutotimerColoeChanle both sets ScanController and moves the radio check, so
                    // the manual handlers and the timer stay in step.
                    AutotimerColoeChanle();
                }

            }
        }

        private void RgbRowheghtcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void scanModecomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 创建数据表初始化对象
        /// </summary>
        private void SetDataGridView()
        {
            // Clearing the grid also resets areaList, the undo record and the point counter, so
            // numbering restarts at 1.
            this.areaList.Clear();
            // Each placement group recorded for undo is dropped together with the numbers in the
            // grid.
            this.returnPoint.Clear();
            Entersymbel = 0;
            // Rows and columns are rebuilt from scratch, so a changed width or row height takes
            // effect the next time this runs.
            this.dataGridView1.Rows.Clear();
            this.dataGridView1.Columns.Clear();

            // ReadOnly stops typing into cells; numbers are written only by ScanningSlgorithm.
            this.dataGridView1.ReadOnly = true;//设置不可编辑
            this.dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; //设置列标题居中对齐
            this.dataGridView1.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;//设置列标题居中对齐

            //区域的起始坐标的重置
            PointCountValue = 1;

            //创建列
            for (int i = 0; i < moduleWidth; i++)
            {
                // One 30-pixel column per module column, headed from 1, with sorting off so the
                // displayed order matches the grid positions.
                this.dataGridView1.Columns.Add(new DataGridViewTextBoxColumn());
                this.dataGridView1.Columns[i].Width = 30;
                this.dataGridView1.Columns[i].HeaderCell.Value = (i + 1).ToString();
                this.dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            //创建行
            for (int i = 0; i < (OneRGBRowHeoght); i++)
            {
                // One 30-pixel row per RGB control line, headed from 1.
                this.dataGridView1.Rows.Add(new DataGridViewRow());
                this.dataGridView1.Rows[i].Height = 30;
                this.dataGridView1.Rows[i].HeaderCell.Value = (i + 1).ToString();
            }

            //设置datagridview焦点,点击后即可直接用上下左右方向键从第二列开始操作
            this.dataGridView1.Focus();
            // Scrolling the grid into view after focusing it lets arrow keys drive numbering at
            // once.
            this.ScrollControlIntoView(this.dataGridView1);
        }

        /// <summary>
        /// 重置按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void reaetButton_Click(object sender, EventArgs e)
        {
            // CoordinateNumber 0 resets the card's point display before the grid is cleared.
            Communications.SetRealTimePara(EN_RealTimeParameters.CoordinateNumber, (uint)0);
            Communications.SendRealTimePara();

            //清空控件
            SetDataGridView();

            // SetDataGridView already zeroes Entersymbel, so this repeats that reset.
            Entersymbel = 0;
        }

        /// <summary>
        /// 还原按钮事件 控件的还原
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void undoButton_Click(object sender, EventArgs e)
        {
            // PointCountValue reaches 0 only through the single-point branch below; in that state
            // the card is told 0 and nothing else changes.
            if (PointCountValue == 0)
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.CoordinateNumber, (uint)0);
                Communications.SendRealTimePara();
                return;
            }

            //每轮扫描的行数
            int OneRGBRowHeoghtvalue = (OneRGBRowHeoght * moduleWidth / this.ScanMode);

            // N here is the size of the first round, OneRGBRowHeoght * moduleWidth / ScanMode. The
            // last number placed is PointCountValue − 1, so a value above N means the last action
            // was a block copy. Example with 8 rows, width 32 and ScanMode 4: N = 64, and after
            // one block PointCountValue is 129, so 128 > 64 takes this branch.
            if ((PointCountValue - 1) > (OneRGBRowHeoghtvalue))
            {
                Entersymbel = 0;
                if (returnPoint.Count == 0)
                    return;

                // The most recent block's numbers are walked from last to first, for instance 128
                // down to 65.
                List<int> headList = returnPoint[returnPoint.Count - 1];
                // addr steps backwards through headList while the loop counter only counts the
                // entries.
                int addr = headList.Count - 1;
                // Every cell is scanned for each number; each match is cleared, CoordinateNumber
                // number − 1 is sent, and one entry is dropped from the end of areaList.
                for (int i = 0; i < headList.Count; i++)
                {
                    int currentNum = headList[addr];
                    addr--;
                    //查找point
                    for (int x = 0; x < OneRGBRowHeoght; x++)
                    {
                        for (int y = 0; y < moduleWidth; y++)
                        {
                            string strvalue = (string)this.dataGridView1.Rows[x].Cells[y].Value;
                            if (strvalue == null || strvalue == "")
                                strvalue = "0";

                            // Empty cells read as 0, so only cells holding currentNum are cleared.
                            if (int.Parse(strvalue) != currentNum)
                                continue;
                            //清除这一点
                            this.dataGridView1.Rows[x].Cells[y].Value = "";
                            Console.WriteLine("undoButton_Click value = " + currentNum.ToString());
                            // Showing number − 1 makes the card display the state before this
                            // point was placed; undoing 65 sends 64.
                            Communications.SetRealTimePara(EN_RealTimeParameters.CoordinateNumber, (uint)(currentNum - 1));
                            Communications.SendRealTimePara();
                            //清除list记录
                            //清除行列信息
                            this.areaList.RemoveAt(this.areaList.Count - 1);
                            //点的限制删除一个
                            PointCountValue--;
                        }
                    }


                }
                //清除头
                returnPoint.RemoveAt(returnPoint.Count - 1);
            }
            else
            {
                // Single-point undo finds the cell holding PointCountValue − 1. With no points
                // placed (PointCountValue 1) the target is 0, which matches the first empty cell
                // because empty reads as 0. That cell is set to "" again, nothing is sent and the
                // counter drops to 0, so the next click takes the early return above.
                Entersymbel = 0;
                //找出最大值
                for (int x = 0; x < OneRGBRowHeoght; x++)
                {
                    for (int y = 0; y < moduleWidth; y++)
                    {
                        string strvalue = (string)this.dataGridView1.Rows[x].Cells[y].Value;
                        if (strvalue == null || strvalue == "")
                            strvalue = "0";

                        // Cells whose number differs are skipped; the method returns after the
                        // first match.
                        if (int.Parse(strvalue) != PointCountValue - 1)
                            continue;
                        //清除这一点
                        this.dataGridView1.Rows[x].Cells[y].Value = "";

                        //let card align this mark
                        if (PointCountValue - 2 >= 0)
                        {
                            // The card is shown the previous point; undoing point 1 gives 1 − 2 <
                            // 0, so nothing is sent.
                            Communications.SetRealTimePara(EN_RealTimeParameters.CoordinateNumber, (uint)(PointCountValue - 2));
                            Communications.SendRealTimePara();
                        }

                        //清除list记录
                        this.PointCountValue--;
                        //清除行列信息
                        if (this.areaList.Count > 0)
                        {
                            // The guard keeps an empty areaList from throwing.
                            this.areaList.RemoveAt(this.areaList.Count - 1);
                        }
                        // Only one cell is undone per click.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 点的跳转，上下左右四个键滑动模型
        /// </summary>
        private void ScanningSlgorithm()
        {

            //当前扫描单元大小，一个模组的长度 * 模组的宽度 / 扫描方式
            int OneRGBRowHeoghtvalue = (OneRGBRowHeoght * moduleWidth / this.ScanMode);
            //获取操作对象的值
            string strvalue = (string)this.dataGridView1.CurrentCell.Value;
            //获取行列所标
            int Rowvalue = this.dataGridView1.CurrentCell.RowIndex;
            // RowIndex and ColumnIndex of the current cell become the X and Y of the areaList
            // entry.
            int Colvalue = this.dataGridView1.CurrentCell.ColumnIndex;

            //判断是否需要清除当前内容
            if (strvalue != null && strvalue != "")
                return;

            //判断PointCountValue是否为0
            if (PointCountValue < 1)
                PointCountValue = 1;



            //编号未超出一轮扫描的点数时逐点接收
            if (PointCountValue <= OneRGBRowHeoghtvalue)
            {
                //当前控制点的数据发送到卡中								
                this.dataGridView1.Rows[Rowvalue].Cells[Colvalue].Value = PointCountValue.ToString();
                // A cell already holding a number was rejected above, so only empty cells get
                // numbered here; both writes target the same cell.
                this.dataGridView1.CurrentCell.Value = PointCountValue.ToString();
                // The row goes into X and the column into Y, the order the block copy below relies
                // on.
                Point lt = new Point(Rowvalue, Colvalue);
                areaList.Add(lt);

                // The card is told the new point's number as soon as it is placed.
                Communications.SetRealTimePara(EN_RealTimeParameters.CoordinateNumber, (uint)(PointCountValue));
                Communications.SendRealTimePara();

                //数据已经输入完毕
                if (ScanMode == 1 && PointCountValue == OneRGBRowHeoghtvalue)
                {
                    // Finish for ScanMode 1: N equals the whole grid, so the grid is full once
                    // point N is placed. Cells are read row by row and each number minus 1 is
                    // stored, giving the 0-based placement order of each cell; an empty cell would
                    // give −1.
                    int[] array = new int[OneRGBRowHeoght * moduleWidth];
                    int addr = 0;
                    for (int i = 0; i < OneRGBRowHeoght; i++)
                    {
                        for (int j = 0; j < moduleWidth; j++)
                        {
                            string strvalue2 = (string)this.dataGridView1.Rows[i].Cells[j].Value;
                            if (strvalue2 == null || strvalue2 == "")
                                strvalue2 = "0";

                            // Numbers start at 1 in the grid but are sent from 0.
                            array[addr] = int.Parse(strvalue2) - 1;
                            addr++;
                        }
                    }

                    //发送点线数据
                    Communications.SendTracingPointData(array, OneRGBRowHeoght * moduleWidth);
                    // PCIndicatorTest 0 ends the test state entered by InitDataCmd.
                    Communications.SetRealTimePara(EN_RealTimeParameters.PCIndicatorTest, (uint)0);
                    Communications.SendRealTimePara();

                    //设置窗口已经结束不用管窗口直接推出
                    exitSymbel = true;
                    // exitSymbel was set first so Window_FormClosing shows the completion prompt
                    // instead of restoring the card.
                    DrawLienWindow.SmartSettingsExitDrawLien();
                    this.Close();
                }

                //值自增
                PointCountValue++;
            }
            //区域的接受方式
            else
            {
                // Block copy: the whole first round of N points is shifted by the distance between
                // the clicked cell and the first point ever placed.
                int x = 0, y = 0;
                int hang = 0, lie = 0;
                // areaList[0] is always the first single point, so every block is positioned
                // relative to it.
                Point start = areaList[0];
                x = start.X;
                y = start.Y;
                // Example: first point at row 0, column 0 and a click on row 0, column 4 give hang
                // 0 and lie 4, so each template point moves four columns right.
                hang = Rowvalue - x;
                lie = Colvalue - y;

                //记录扫描的点
                List<int> point = new List<int>();

                // Only the first N entries of areaList are read, so entries added during the loop
                // do not extend the template.
                for (int i = 0; i < OneRGBRowHeoghtvalue; i++)
                {
                    Point current = areaList[i];
                    x = current.X;
                    y = areaList[i].Y;

                    // Shifting keeps the template's shape, so the block's numbers follow the first
                    // round's order.
                    x += hang;
                    y += lie;

                    //越界检测
                    if ((x < 0) || (y < 0) || (y >= moduleWidth) || (x >= OneRGBRowHeoght))
                    {
                        QuitScanning(point);
                        return;
                    }

                    //数值非空检测
                    strvalue = (string)this.dataGridView1.Rows[x].Cells[y].Value;
                    if (strvalue == null || strvalue == "")
                        strvalue = "0";

                    // Running off the grid or onto a numbered cell stops the block; cells already
                    // placed keep their numbers and QuitScanning records them so undo can remove
                    // them.
                    if (int.Parse(strvalue) > 0)
                    {
                        QuitScanning(point);
                        return;
                    }

                    //点线赋值不可以超过总值-1						
                    this.dataGridView1.Rows[x].Cells[y].Value = PointCountValue.ToString();
                    // Each copied point joins areaList and the block's own list.
                    Point temp = new Point(x, y);
                    areaList.Add(temp);
                    point.Add(PointCountValue);

                    //发送点线坐标
                    Communications.SetRealTimePara(EN_RealTimeParameters.CoordinateNumber, (uint)PointCountValue);
                    Communications.SendRealTimePara();


                    //自增
                    PointCountValue++;

                    //数据已经输入完毕
                    if (((OneRGBRowHeoght * moduleWidth) == areaList.Count) && i == OneRGBRowHeoghtvalue - 1)
                    {
                        int[] array = new int[OneRGBRowHeoght * moduleWidth];
                        int addr = 0;
                        for (int ih = 0; ih < OneRGBRowHeoght; ih++)
                        {
                            for (int j = 0; j < moduleWidth; j++)
                            {
                                string strvalue2 = (string)this.dataGridView1.Rows[ih].Cells[j].Value;
                                if (strvalue2 == null || strvalue2 == "")
                                    strvalue2 = "0";

                                // The point table is built the same way as in the ScanMode 1
                                // finish, one 0-based value per cell in row-major order.
                                array[addr] = int.Parse(strvalue2) - 1;
                                addr++;
                            }
                        }

                        //发送点线数据
                        Communications.SendTracingPointData(array, OneRGBRowHeoght * moduleWidth);
                        Communications.SetRealTimePara(EN_RealTimeParameters.PCIndicatorTest, (uint)0);
                        Communications.SendRealTimePara();

                        //设置窗口已经结束不用管窗口直接推出
                        exitSymbel = true;
                        DrawLienWindow.SmartSettingsExitDrawLien();
                        this.Close();
                    }
                }

                // A completed block is recorded as one undo group.
                returnPoint.Add(point);
            }		
        }

        /// <summary>
        /// 退出值扫的处理程序
        /// </summary>
        private void QuitScanning(List<int> t)
        {
            // The partial block is kept as its own group, so one undo removes exactly what this
            // attempt placed.
            MsgBox.Show(LanguageManager.Instance.Tr("SmartSettingsForm", "Error!Please again!"), LanguageManager.Instance.Tr("TabelPlugin", "Warning"));
            returnPoint.Add(t);
            Entersymbel = 0;
        }

        /// <summary>
        /// 鼠标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 键盘按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_KeyUp(object sender, KeyEventArgs e)
        {
            // The key values 37 to 40 are the arrow keys; numbering runs on key release, after the
            // arrow has moved the current cell.
            if (e.KeyValue == 37 || e.KeyValue == 38 || e.KeyValue == 39 || e.KeyValue == 40)
                ScanningSlgorithm();//滑动扫描算法
        }

        /// <summary>
        /// 表格点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report index −1 and are ignored, so only data cells trigger numbering.
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                ScanningSlgorithm();
            }
        }

        #region Window Form

        /// <summary>
        /// 窗体关闭程序，用于关闭智能设置，收尾工作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped and disposed first so no tick can send to the card while the
            // form shuts down.
            autotimer.Enabled = false;
            autotimer.Dispose();
            // Closing before the table was sent (back out, close box or device loss) returns the
            // card to its initial state and leaves PCIndicatorTest at 0.
            if (!exitSymbel)
            {
                //返回卡的初始化状态
                Communications.SendWorupData();
                //画线模式设置为false
                Communications.SetRealTimePara(EN_RealTimeParameters.PCIndicatorTest, (uint)0);
                // Sent after SendWorupData so PCIndicatorTest 0 is in place once the card has been
                // reset.
                Communications.SendRealTimePara();

                
                // Called with false whenever the wizard is left before the table was sent.
                ShowWindow.Instance.SetEnterScreenTest(false);
            }
            else
            {
                //提示智能设置指令
                if (MsgBox.Show(LanguageManager.Instance.Tr("SmartSettingsForm", "Smart settings completed!"), LanguageManager.Instance.Tr("TabelPlugin", "Prompt")) == System.Windows.Forms.DialogResult.OK)
                {
                    // After completion the drawing window is disposed only when the prompt returns
                    // OK.
                    DrawLienWindow.SmartSettingsExitDrawLienDespose();
                }
            }

            // The HandleLostDev handler is removed so the shared Communications instance stops
            // referring to this form.
            Communications.Instance.HandleLostDev-=new Communications.LostDevHandle(Instance_HandleLostDev);

            //销毁测试窗口
            if (DrawLienWindow != null)
            {
                // The test window is stopped and the reference cleared on every close path,
                // including completion.
                DrawLienWindow.Stop();
                DrawLienWindow = null;
            }
        }

        #endregion

    }
}
