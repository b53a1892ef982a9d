/*
 * Edits the settings of LED controller cards and writes each change at once into the real-time
 * parameters held by Communications. The performance tab links clock entry, gray level and
 * brightness through CalcOEMin, CalcRefreshRate, CalcBrightness and CalcMaxBrightness, aiming to
 * keep the computed refresh rate at or above 100 Hz. The connection tab edits either a grid whose
 * cells carry CardInfo objects in Tag or a free coordinate table, and SendCardInfo turns the
 * visible one into the card list. Init must run first, because it saves a backup that FormClosed
 * reloads unless Send was pressed. The b_init_stat_ flag mutes control handlers while code sets
 * control values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using Zenrotro;
using Zenrotro.Translation;
using System.IO;

namespace Zenrotro
{
    public partial class HardwareSetting : Form
    {
        //卡片状态
        [System.Flags]
        public enum CellState
        {
            /// <summary>
            /// The values are combined as flags: CheckCardInfo ORs EN_CellError onto a cell and
            /// SendCardInfo strips it with &amp;= ~, so every test elsewhere masks with &amp;
            /// instead of comparing for equality.
            /// </summary>
            EN_CellUnSet = 0x01,            //未设置
            EN_CellSeted = 0x02,            //已配置
            EN_CellError = 0x04,            //参数错误
        }

        /// <summary>
        /// Record for one cell of the standard grid, kept in DataGridViewCell.Tag. card_no is
        /// zero-based and shown plus one. card_width and card_height count unit boards, not pixels,
        /// because SendCardInfo multiplies them by the unit-board register sizes.
        /// </summary>
        public class CardInfo
        {
            public int card_no;
            /// <summary>
            /// Empty cells are left out by GetMaxCardHeight, GetMaxWidth, CheckCardInfo and
            /// SendCardInfo, so they add no card to the layout.
            /// </summary>
            public bool is_empty_card;
            public int card_width;
            public int card_height;
            public CellState cell_state;

            public CardInfo(int no, bool empty, int w, int h)
            {
                // The card number is capped at 255 here, so new CardInfo(300, ...) gets 255. Code
                // that assigns card_no later bypasses this cap.
                card_no = Math.Min(no, 255);
                is_empty_card = empty;
                card_width = w;
                card_height = h;
                // New cells start unset, so the first click on one lets SetCellNumber give it the
                // next free number.
                cell_state = CellState.EN_CellUnSet;
            }

            /// <summary>
            /// Default card of 128 by 128 unit boards with the number capped as above.
            /// </summary>
            public CardInfo(int no)
            {
                card_no = Math.Min(no, 255);
                is_empty_card = false;
                card_width = 128;
                card_height = 128;
                cell_state = CellState.EN_CellUnSet;
            }
        }

        /// <summary>
        /// Delegate shapes used to re-run the Communications event handlers on the UI thread;
        /// InvokeCallInt carries the card number through Invoke.
        /// </summary>
        private delegate void InvokeCallInt(int card_no);
        private delegate void InvokeInitUI();
        
        /// <summary>
        /// Captured in Init. SendBtn_Click restores it around the send and FormClosed restores it
        /// on close, while the session otherwise holds the register at 1.
        /// </summary>
        private int ScreenCTRL_;                                    // 备份实时参数中的屏控寄存器，因为本窗体太特殊了，最好不要，但是SmartSetting窗口调用了本窗口中的函数
        /// <summary>
        /// Guard set while code changes control values. Most value-changed handlers return at once
        /// while it is set, which also stops a handler from re-entering itself when it writes its
        /// own control.
        /// </summary>
        private bool b_init_stat_;
        /// <summary>
        /// Set by the first full InitUI pass, after which InitUI only refreshes the connection tip.
        /// Init, LoadBtn_Click, FindCard_Click and the smart settings close handler clear it to
        /// force a full rebuild.
        /// </summary>
        private bool ui_is_init_;
        /// <summary>
        /// Ticks counted since StartCheckTimer; CheckTimer_Tick gives up once the count passes 3.
        /// </summary>
        private int time_out_count_;
        /// <summary>
        /// Pixel size given to every column and row of the standard grid.
        /// </summary>
        private System.Drawing.Size standard_cell_size_ = new System.Drawing.Size(72, 72);
        /// <summary>
        /// Pulse width for each entry of the Frequency list, indexed by its SelectedIndex; both
        /// hold 16 entries. CalcOEMin multiplies the chosen width by the brightness, and
        /// CalcRefreshRate and CalcBrightness use it for the per-pass floor.
        /// </summary>
        private int[] pulse_width = new int[] { 32, 40, 48, 56, 64, 72, 80, 88, 96, 104, 120, 128, 160, 200, 248, 320 };
        /// <summary>
        /// When true, closing reloads the file at backup_setting_. SendBtn_Click clears it, and
        /// Init and a successful load set it again.
        /// </summary>
        private bool need_rollback_ = true;
        /// <summary>
        /// Snapshots in the work directory: send_data_ is written right after a send and read_data_
        /// after the readback, and HandleRealTimePara compares their MD5 digests.
        /// </summary>
        private string send_data_ = HAppConfig.WorkDir() + "send_data.ss";
        private string read_data_ = HAppConfig.WorkDir() + "read_data.ss";
        /// <summary>
        /// Holds the path of the Init snapshot until SendBtn_Click points it at the default setting
        /// file.
        /// </summary>
        private string backup_setting_ = HAppConfig.WorkDir() + "bakeup.ss";
        /// <summary>
        /// Back colours for set cells, unset cells (Color.Empty, the default) and cells with
        /// errors, used by both tables.
        /// </summary>
        private Color card_number_seted_color_ = Color.FromArgb(100, 100, 0);
        private Color card_number_not_set_color_ = Color.Empty;
        private Color card_info_error_color_ = Color.Red;
        /// <summary>
        /// Undo state: Undo_Click acts only while current_index is above 1 and pops the last cell
        /// of seletect_cell_list_; Reset_Click puts it back to 1 and clears the list.
        /// </summary>
        private int current_index = 1;
        private List<DataGridViewCell> seletect_cell_list_ = new List<DataGridViewCell>();
        /// <summary>
        /// When true, a height or width edit applies to the whole row or column of the selected
        /// cell. Both start true, matching the equal icons the designer loads.
        /// </summary>
        private bool height_equal_ = true;
        private bool width_equal_ = true;

        /// <summary>
        /// Hooks the form to Communications events. Each handler checks InvokeRequired and re-runs
        /// itself on the UI thread, and FormClosing removes these subscriptions. Init must still be
        /// called to fill the controls from the registers.
        /// </summary>
        public  HardwareSetting()
        {
            InitializeComponent();

            // Setting mode stays on until FormClosed clears it.
            Communications.Instance.IsSettingMode = true;

            Communications.Instance.HandleFindCardFinish += new Communications.FindCardFinishHandle(HandleFindCardFinish);
            Communications.Instance.HandleLLostCard += new Communications.LostCardHandle(HandleLLostCard);
            Communications.Instance.HandleLostDev += new Communications.LostDevHandle(HandleLostDev);

            Communications.Instance.HandleCardFinded += new Communications.CardFindedHandle(HandleCardFinded);

            Communications.Instance.HandleRealTimePara += new Communications.RealTimeParaHandle(HandleRealTimePara);

            LanguageManager.Instance.Translated += new TranslateEventHandler(OnTranslated);
            // Applies the current language at once; later language switches reach OnTranslated
            // through the Translated event.
            OnTranslated(null, null);
        }
        /// <summary>
        /// 丢失控制器
        /// </summary>
        private void HandleLostDev()
        {
            // Communications can raise this off the UI thread. The handler then re-runs itself
            // through Invoke, which blocks until the UI thread has run it.
            if(InvokeRequired)
            {
                InvokeInitUI e = new InvokeInitUI(HandleLostDev);
                Invoke(e);
                return;
            }
            UpdateDevConnectTips();
        }

        /// <summary>
        /// 发现控制器
        /// </summary>
        /// <param name="card_no"></param>
        private void HandleCardFinded(int card_no)
        {
            if (InvokeRequired)
            {
                InvokeCallInt e = new InvokeCallInt(HandleCardFinded);
                Invoke(e, card_no);
                return;
            }
            UpdateDevConnectTips();
        }

        //数值检查
        void NumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows decimal point, minus sign and comma, so the spin boxes only take whole
            // non-negative numbers. This matches the int.Parse of Value.ToString() used on them
            // throughout the form.
            if (e.KeyChar == '.' || e.KeyChar == '-' || e.KeyChar == ',')
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// 回应实时参数改变
        /// </summary>
        /// <param name="card_no"></param>
        private void HandleRealTimePara(int card_no)
        {
            if (InvokeRequired)
            {
                InvokeCallInt e = new InvokeCallInt(HandleRealTimePara);
                Invoke(e, card_no);
                return;
            }

            // Only a pending send, marked by the running timer, is acted on; other parameter
            // updates pass through untouched.
            if (CheckTimer.Enabled)
            {
                CheckTimer.Enabled = false;
                SendProgress.Visible = false;
                // Send is re-enabled only if a card is still connected.
                SendBtn.Enabled = Communications.Instance.CardConnected;
                // The readback is saved before ScreenCTRL is forced back to 1, just as send_data_
                // was saved while ScreenCTRL held the Init value, so both snapshots see the same
                // register state.
                Communications.SaveSetting(read_data_);
                Communications.SetRealTimePara(EN_RealTimeParameters.ScreenCTRL, 1);
                // Equal MD5 digests of the two snapshot files mean the card reports exactly what
                // was sent; any difference is shown as a failed send.
                if (CalcMD5.MD5File(read_data_) != CalcMD5.MD5File(send_data_))
                {
                    SendStatus.ForeColor = Color.Red;
                    SendStatus.Text = LanguageManager.Instance.Tr(this.Name, "Failed to send!");
                }
                else
                {
                    SendStatus.ForeColor = Color.Blue;
                    SendStatus.Text = LanguageManager.Instance.Tr(this.Name, "Sent successfully!");
                }
            }
        }
        public void Init()
        {
            // Starts a session: rollback is armed, and a full UI rebuild is forced by clearing
            // ui_is_init_.
            need_rollback_ = true;
            ui_is_init_ = false;
            Communications.Instance.SendCardInfo();

            // Snapshot taken before any edit; FormClosed reloads it unless Send is pressed in this
            // session.
            Communications.SaveSetting(backup_setting_);
            Communications.SetRealTimePattern(true);
            // The original screen-control value is kept here before InitUI sets the register to 1.
            ScreenCTRL_ = Communications.GetRealTimePara(EN_RealTimeParameters.ScreenCTRL);
            InitUI();
        }

        /// <summary>
        /// 翻译事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTranslated(object sender, TranslateEventArgs e)
        {
            // Re-reads every caption through LanguageManager, keyed by the form name. Labels
            // filled from registers, such as polarity, module type and scan type, are refreshed
            // only by InitUI.
            Text = LanguageManager.Instance.Tr(this.Name, "Hardware setting");
            tabPage1.Text = LanguageManager.Instance.Tr(this.Name, "Hardware Setting");
            tabPage2.Text = LanguageManager.Instance.Tr(this.Name, "Connection Setting");

            PerformanceSettings_T.Text = LanguageManager.Instance.Tr(this.Name, "Performance setting");
            Frequency_T.Text = LanguageManager.Instance.Tr(this.Name, "Frequency");
            Gradation_T.Text = LanguageManager.Instance.Tr(this.Name, "Gray Level");
            DisplayMode_T.Text = LanguageManager.Instance.Tr(this.Name, "Priority");
            Gama_T.Text = LanguageManager.Instance.Tr(this.Name, "Gamma");
            Brightness_T.Text = LanguageManager.Instance.Tr(this.Name, "Light");
            OE_T.Text = LanguageManager.Instance.Tr(this.Name, "Minimum OE");
            RefreshRate_T.Text = LanguageManager.Instance.Tr(this.Name, "Refresh Rate");
            EffectiveBrightness_T.Text = LanguageManager.Instance.Tr(this.Name, "Brightness Efficiency");
            
            ModuleInformation_T.Text = LanguageManager.Instance.Tr(this.Name, "Module information");
            ModuleType_T.Text = LanguageManager.Instance.Tr(this.Name, "Module Type");
            ModuleSize_T.Text = LanguageManager.Instance.Tr(this.Name, "Module Size");
            ScanMode_T.Text = LanguageManager.Instance.Tr(this.Name, "Scan Type");
            DataPolarity_T.Text = LanguageManager.Instance.Tr(this.Name, "Data Polarity");
            OEPolarity_T.Text = LanguageManager.Instance.Tr(this.Name, "OE Polarity");
            DecodingMode_T.Text = LanguageManager.Instance.Tr(this.Name, "Decoder 138");
            
            StandardScreenBtn.Text = LanguageManager.Instance.Tr(this.Name, "Standard Screen");
            ComplexScreenBtn.Text = LanguageManager.Instance.Tr(this.Name, "Complex Screen");

            CardInfoGb.Text = LanguageManager.Instance.Tr(this.Name, "Number Of Unit Board");
            CardWidth_T.Text = LanguageManager.Instance.Tr(this.Name, "Width");
            ColSize_T.Text = LanguageManager.Instance.Tr(this.Name, "Columns");
            CardHeight_T.Text = LanguageManager.Instance.Tr(this.Name, "Height");
            RowSize_T.Text = LanguageManager.Instance.Tr(this.Name, "Rows");

            Undo.Text = LanguageManager.Instance.Tr(this.Name, "Undo");
            Reset.Text = LanguageManager.Instance.Tr(this.Name, "Reset");

            SmartSettingBtn.Text = LanguageManager.Instance.Tr(this.Name, "Smart Setting");
            FindCard.Text = LanguageManager.Instance.Tr(this.Name, "Find Card");
            LoadBtn.Text = LanguageManager.Instance.Tr(this.Name, "Load");
            SaveBtn.Text = LanguageManager.Instance.Tr(this.Name, "Save As");
            SendBtn.Text = LanguageManager.Instance.Tr(this.Name, "Send");
            DataPolarityBtn.Text = LanguageManager.Instance.Tr(this.Name, "Inversion");
            OEPolarityBtn.Text = LanguageManager.Instance.Tr(this.Name, "Inversion");
            // The list is rebuilt in the same order, so index 0 stays text priority and index 1
            // image priority. That index is what DisplayMode_SelectedIndexChanged writes to the
            // register.
            DisplayMode.Items.Clear();
            DisplayMode.Items.AddRange(new object[] {
                LanguageManager.Instance.Tr(this.Name, "TextPriority"),
                LanguageManager.Instance.Tr(this.Name, "ImagePriority")
            });
            
            X.HeaderText = LanguageManager.Instance.Tr(this.Name, "X");
            Y.HeaderText = LanguageManager.Instance.Tr(this.Name, "Y");
            Width.HeaderText = LanguageManager.Instance.Tr(this.Name, "Width");
            Height.HeaderText = LanguageManager.Instance.Tr(this.Name, "Height");
            
            CardNumber.Text = LanguageManager.Instance.Tr(this.Name, "Card Number");
            Number_T.Text = LanguageManager.Instance.Tr(this.Name, "Nunmber");
            EmptyCard.Text = LanguageManager.Instance.Tr(this.Name, "Empty Card");
            
            QuickConnect.Text = LanguageManager.Instance.Tr(this.Name, "Quick Connect");

            ComplexScreenSize_T.Text = LanguageManager.Instance.Tr(this.Name, "Card Size");
            
            ToolTip.SetToolTip(WidthEqual, LanguageManager.Instance.Tr(this.Name, "Width Equal"));
            ToolTip.SetToolTip(HeightEqual, LanguageManager.Instance.Tr(this.Name, "Height Equal"));

            Exit.Text = LanguageManager.Instance.Tr(this.Name, "Exit");

            M_Width_T.Text = LanguageManager.Instance.Tr(this.Name, "Width");
            M_Height_T.Text = LanguageManager.Instance.Tr(this.Name, "Height");
            M_GB.Text = LanguageManager.Instance.Tr(this.Name, "Unit Board Size");
        }

        private void UpdateDevConnectTips()
        {
            // Needs both a connection and at least one found card to show the count in blue;
            // otherwise the tip turns red and Send is disabled.
            if (Communications.Instance.CardConnected && Communications.Instance.CardFinded > 0)
            {
                DevConnectTips.ForeColor = Color.Blue;
                // The translated template has %1 replaced by the card count, giving for example
                // "Found 3 Card.".
                String info = LanguageManager.Instance.Tr(this.Name, "Found %1 Card.");
                DevConnectTips.Text = info.Replace("%1", Communications.Instance.CardFinded.ToString());
                // Send stays off while a readback is still pending on the timer.
                SendBtn.Enabled = !CheckTimer.Enabled;
            }
            else
            {
                DevConnectTips.ForeColor = Color.Red;
                DevConnectTips.Text = LanguageManager.Instance.Tr(this.Name, "LED display system not found!");
                SendBtn.Enabled = false;
            }
        }

        private void HandleFindCardFinish()
        {
            if (InvokeRequired)
            {
                InvokeInitUI e = new InvokeInitUI(HandleFindCardFinish);
                Invoke(e);
                return;
            }
            // After a card search the UI is rebuilt. This is a full rebuild only if ui_is_init_
            // was cleared first, as FindCard_Click does; otherwise only the tip is refreshed.
            InitUI();
        }
        private void HandleLLostCard(int card_no)
        {
            // Re-runs through HandleFindCardFinish on the UI thread, which reaches the same InitUI
            // call.
            if (InvokeRequired)
            {
                InvokeInitUI e = new InvokeInitUI(HandleFindCardFinish);
                Invoke(e);
                return;
            }
            InitUI();
        }

        #region 性能设置相关函数
        /// <summary>
        /// When the clock entry changes, the index is stepped down until the refresh rate for the
        /// current brightness and gray level reaches 100 Hz, or the index falls to 0 or below.
        /// Lower indices map to narrower entries of pulse_width, so each step shortens the minimum
        /// OE and raises the rate.
        /// </summary>
        private void Frequency_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (b_init_stat_)
            {
                return;
            }
            // Setting Frequency.SelectedIndex below would raise this handler again; with the flag
            // set that nested call returns at once.
            b_init_stat_ = true;

            int f = Frequency.SelectedIndex;
            int r = -1;
            while (true)
            {
                // OE_min is recomputed on every pass because it depends on the pulse width of the
                // index being tried.
                int OE_min = CalcOEMin(f, Brightness.Value);
                r = CalcRefreshRate(f, Gradation.SelectedIndex, OE_min);
                if (r >= 100)
                {
                    break;
                }
                f--;
                if (f <= 0)
                {
                    break;
                }
            }
            Frequency.SelectedIndex = f;
            // The register receives the index that survived the search, not the one the user
            // picked.
            Communications.SetRealTimePara(EN_RealTimeParameters.Frequency, (UInt32)Frequency.SelectedIndex);
            // Cleared first, so a brightness that CalcMaxBrightness lowers also reaches the
            // register through Brightness_Scroll.
            b_init_stat_ = false;
            CalcMaxBrightness();
            // Refreshes the OE, refresh-rate and efficiency labels for the final choice.
            UpdataOE();
        }

        /// <summary>
        /// Same search as for the clock, but on the gray-level index. A lower index means fewer
        /// doubling passes in CalcRefreshRate, so each step shortens the frame.
        /// </summary>
        private void Gradation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (b_init_stat_)
            {
                return;
            }
            b_init_stat_ = true;
            int g = Gradation.SelectedIndex;
            int r = -1;
            // OE_min is computed once, since neither clock nor brightness changes during this
            // search.
            int OE_min = CalcOEMin(Frequency.SelectedIndex, Brightness.Value);
            while (true)
            {
                r = CalcRefreshRate(Frequency.SelectedIndex, g, OE_min);
                if (r >= 100)
                {
                    break;
                }
                g--;
                if (g < 0)
                {
                    break;
                }
            }
            Gradation.SelectedIndex = g;
            // The register gets the surviving gray-level index; the brightness cap is then
            // recomputed, because more passes lower the brightness that still reaches 100 Hz.
            Communications.SetRealTimePara(EN_RealTimeParameters.Gradation, (UInt32)Gradation.SelectedIndex);
            b_init_stat_ = false;
            CalcMaxBrightness();
            UpdataOE();
        }

        /// <summary>
        /// Slider moves write the brightness register at once and refresh the labels.
        /// CalcMaxBrightness also calls this with null arguments after lowering the value.
        /// </summary>
        private void Brightness_Scroll(object sender, EventArgs e)
        {
            if (b_init_stat_)
            {
                return;
            }
            
            BrightnessTips.Text = Brightness.Value.ToString();
            Communications.SetRealTimePara(EN_RealTimeParameters.Brightness, (UInt32)Brightness.Value);
            UpdataOE();
        }

        private void DisplayMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (b_init_stat_)
            {
                return;
            }
            // The register takes the list index directly: 0 for text priority, 1 for image
            // priority.
            Communications.SetRealTimePara(EN_RealTimeParameters.DisplayMode, (UInt32)DisplayMode.SelectedIndex);
        }

        private void Gama_Scroll(object sender, EventArgs e)
        {
            if (b_init_stat_)
            {
                return;
            }
            // The slider range 0..50 maps to register values 10..60 and to a shown gamma of value
            // * 0.1 + 1.0. For example, slider 18 writes 28 and shows 2.8; InitUI applies the
            // inverse.
            Communications.SetRealTimePara(EN_RealTimeParameters.GamaData, (UInt32)(Gama.Value + 10));
            GamaTips.Text = ((float)Gama.Value * 0.1 + 1.0).ToString("F1");
        }

        private void DataPolarityBtn_Click(object sender, EventArgs e)
        {
            // The branch follows the live register, not the label text. A value of 1 (High Valid)
            // becomes 0 and anything else becomes 1.
            if (1 == Communications.GetRealTimePara(EN_RealTimeParameters.DataPolarity))
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.DataPolarity, 0);
                DataPolarity.Text = LanguageManager.Instance.Tr(this.Name, "Low Valid");
            }
            else
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.DataPolarity, 1);
                DataPolarity.Text = LanguageManager.Instance.Tr(this.Name, "High Valid");
            }
        }

        private void OEPolarityBtn_Click(object sender, EventArgs e)
        {
            // Same toggle as for data polarity, applied to the OE polarity register.
            if (1 == Communications.GetRealTimePara(EN_RealTimeParameters.OEPolarity))
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.OEPolarity, 0);
                OEPolarity.Text = LanguageManager.Instance.Tr(this.Name, "Low Valid");
            }
            else
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.OEPolarity, 1);
                OEPolarity.Text = LanguageManager.Instance.Tr(this.Name, "High Valid");
            }
        }
        #endregion
        // smart settings molude
        private void SmartSettingBtn_Click(object sender, EventArgs e)
        {
            // Without a connected card the user must answer Yes to continue; any other answer
            // returns before the dialog opens.
            if(!Communications.Instance.CardConnected)
            {
                if (DialogResult.Yes != MsgBox.Show(LanguageManager.Instance.Tr("SmartSettingsForm", "LED screen system not found!Whether the Smart settings?"),
                                LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Warning"),
                                MessageBoxButtons.YesNo)
                                )
                return;
            }

            // 为了使得显示窗口放置到真实对应的显示分辨率位置
            Communications.SetRealTimePara(EN_RealTimeParameters.ScreenCTRL, 1);
            // The dialog gets the display window size and this form. ShowDialog blocks here until
            // it closes, and its FormClosed handler then rebuilds the UI.
            EquipmentSmartSettings.SmartSettingsForm smart_settings_window = new EquipmentSmartSettings.SmartSettingsForm(
                    ShowWindow.Instance.Size, this);

            smart_settings_window.FormClosed += new FormClosedEventHandler(SmartSettingsWindow_FormClosed);

            smart_settings_window.ShowDialog();
        }

        /// <summary>
        /// Checks that the unit board is a whole number of modules in both directions. For example,
        /// a module of 32*16 with a unit board of 48*16 fails, since 48 % 32 = 16.
        /// </summary>
        private void CheckModuleSize()
        {
            if (Communications.GetRealTimePara(EN_RealTimeParameters.UnitBoardWidth) % Communications.GetRealTimePara(EN_RealTimeParameters.ModuleWidth) != 0
                || Communications.GetRealTimePara(EN_RealTimeParameters.UnitBoardHeight) % Communications.GetRealTimePara(EN_RealTimeParameters.ModuleHeight) != 0)
            {
                MsgBox.Show(LanguageManager.Instance.Tr("HardwareSetting", "Connection relationship is incorrect, please re-set!"), HAppConfig.Instance.StringError);
                tabControl1.SelectedIndex = 1;
                // On failure the connection tab is shown and the unit-board spin boxes are reset
                // to the module size. Their ValueChanged handlers then write the registers and
                // resend the layout.
                M_Width.Value = Communications.GetRealTimePara(EN_RealTimeParameters.ModuleWidth);
                M_Height.Value = Communications.GetRealTimePara(EN_RealTimeParameters.ModuleHeight);
            }
        }
        /// <summary>
        /// Smart settings window close
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SmartSettingsWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // ui_is_init_ is cleared so InitUI reloads every control from registers the dialog may
            // have changed, instead of only refreshing the connection tip.
            ui_is_init_ = false;
            InitUI();

            // CheckModuleSize may rewrite the unit-board registers before SendCardInfo turns grid
            // units into pixels with them.
            CheckModuleSize();
            SendCardInfo();
        }

        private void LoadBtn_Click(object sender, EventArgs e)
        {
            OpenFileDialog.InitialDirectory = HAppConfig.SettingDir();
            if (DialogResult.OK == OpenFileDialog.ShowDialog())
            {
                // A loaded file replaces the live settings, so rollback is re-armed and the UI is
                // rebuilt from scratch. A failed load leaves everything as it was and only shows a
                // warning.
                if (Communications.LoadFile(OpenFileDialog.FileName))
                {
                    need_rollback_ = true;
                    ui_is_init_ = false;
                    InitUI();
                }
                else
                {
                    MsgBox.Show(LanguageManager.Instance.Tr("HardwareSetting", "Load setting fail!"), HAppConfig.Instance.StringWarning);
                }
            }
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            SaveFileDialog.InitialDirectory = HAppConfig.SettingDir();
            if (DialogResult.OK == SaveFileDialog.ShowDialog())
            {
                // Writes the live settings as they stand, unsent edits included, to the chosen .ss
                // file.
                Communications.SaveSetting(SaveFileDialog.FileName);
            }
        }

        private void SetCardInfo(CardInformation card_info, DataGridViewCell cell)
        {
        }

        /// <summary>
        /// Returns the tallest non-empty card in a grid row, in pixels. For example, heights of 2
        /// and 3 unit boards with a 16-pixel unit-board height give 48. Rows past the end, or rows
        /// with only empty or untagged cells, give 0.
        /// </summary>
        private int GetMaxCardHeight(int row)
        {
            if(row >= StandardScreenTable.Rows.Count)
            {
                return 0;
            }
            int h = 0;
            for (int i = 0; i < StandardScreenTable.Rows[row].Cells.Count; i++)
            {
                CardInfo card_info = StandardScreenTable.Rows[row].Cells[i].Tag as CardInfo;
                if (card_info == null || card_info.is_empty_card)
                {
                    continue;
                }
                h = Math.Max(card_info.card_height, h);
            }
            return h * (int)Communications.GetRealTimePara(EN_RealTimeParameters.UnitBoardHeight);
        }

        /// <summary>
        /// Returns the widest non-empty card in a grid column, in unit boards; unlike
        /// GetMaxCardHeight, it does not multiply by the unit-board width.
        /// </summary>
        private int GetMaxWidth(int col)
        {
            if(col >= StandardScreenTable.Columns.Count)
            {
                return 0;
            }
            int w = 0;
            for (int i = 0; i < StandardScreenTable.Rows.Count; i++)
            {
                CardInfo card_info = StandardScreenTable.Rows[i].Cells[col].Tag as CardInfo;
                if (card_info == null || card_info.is_empty_card)
                {
                    continue;
                }
                w = Math.Max(card_info.card_width, w);
            }
            return w;
        }

        private void SendBtn_Click(object sender, EventArgs e)
        {
            // CheckCardInfo returns an empty string when the layout passes and paints bad cells
            // red otherwise; any message stops the send here.
            string result = CheckCardInfo();
            if (result.Length > 0)
            {
                MsgBox.Show(LanguageManager.Instance.Tr("HardwareSetting", result), HAppConfig.Instance.StringWarning);
                return;
            }
            // From now on closing loads the default setting file. backup_setting_ is pointed there
            // too, so both branches of FormClosed read the same file after a send.
            backup_setting_ = HAppConfig.DefaultSettingFile();
            need_rollback_ = false;
            SendStatus.ForeColor = Color.Blue;
            SendStatus.Text = LanguageManager.Instance.Tr("HardwareSetting", "Sending");
            SendCardInfo();
            // The register holds the value captured in Init while SendDataForEPCS4 and the
            // send_data_ snapshot run. It is then put back to 1 for the rest of the session.
            Communications.SetRealTimePara(EN_RealTimeParameters.ScreenCTRL, (UInt32)ScreenCTRL_);
            Communications.SendDataForEPCS4();
            Communications.SaveSetting(send_data_);
            Communications.SetRealTimePara(EN_RealTimeParameters.ScreenCTRL, 1);
            
            // Requests the parameters of the card at index CardFinded - 1. The reply raises
            // HandleRealTimePara, which compares the readback with send_data_.
            Communications.ReadCardInfo(Communications.Instance.CardFinded-1);
            SendBtn.Enabled = false;
            // Send stays disabled until HandleRealTimePara or the timeout in CheckTimer_Tick stops
            // the timer.
            StartCheckTimer();
            SendProgress.Visible = true;
        }

        /// <summary>
        /// Recomputes the three read-only labels from the current clock index, gray-level index and
        /// brightness; a rate below 100 Hz is shown in red. Out-of-range inputs make the Calc
        /// methods return -1, which is shown as is.
        /// </summary>
        private void UpdataOE()
        {
            int OE_min = CalcOEMin(Frequency.SelectedIndex, Brightness.Value);
            OE.Text = OE_min.ToString() + "NS";
            int rr = CalcRefreshRate(Frequency.SelectedIndex, Gradation.SelectedIndex, OE_min);
            RefreshRate.Text = rr.ToString() + " HZ";
            if (rr < 100)
            {
                RefreshRate.ForeColor = Color.Red;
            }
            else
            {
                RefreshRate.ForeColor = SystemColors.HotTrack;
            }
            int bv = CalcBrightness(Frequency.SelectedIndex, Gradation.SelectedIndex, OE_min);
            EffectiveBrightness.Text = bv.ToString() + "%";
        }

        /// <summary>
        /// Minimum OE is the clock's pulse width times the brightness. For example, index 2 (48) at
        /// brightness 100 gives 4800. An index outside pulse_width gives -1, which the other Calc
        /// methods reject.
        /// </summary>
        private int CalcOEMin(int frequency, int brightness)
        {
            int OE_min = -1;
            if (frequency >= 0 && frequency < pulse_width.Length)
            {
                OE_min = pulse_width[frequency] * brightness;
            }
            return OE_min;
        }

        /// <summary>
        /// Estimates the refresh rate in Hz. It returns -1 when the clock or gray-level index is
        /// out of range, OE_min is negative, or the ScanMode register lies outside 1..16.
        /// </summary>
        private int CalcRefreshRate(int frequency, int gradation, int OE_min)
        {
            // 计算刷新率
            int rr = -1;
            if (frequency < 0 || frequency >= pulse_width.Length)
            {
                return rr;
            }
            if (gradation < 0 || gradation > 15)
            {
                return rr;
            }
            if (OE_min < 0)
            {
                return rr;
            }
            // ScanMode is the number of scan rows; it divides the per-pass floor and the final
            // rate.
            int Hide_Row = Communications.GetRealTimePara(EN_RealTimeParameters.ScanMode);
            if (Hide_Row > 16 || Hide_Row <= 0)
            {
                return rr;
            }
            // Gray-level index n gives n + 1 passes, each one doubling OE_nd.
            int g = gradation + 1;
            // Per-pass floor: pulse width times the REAL_TIME_PARA_HW_PVH register times module
            // height, divided by ScanMode, in integer arithmetic. For example, 32 * 1 * 16 / 8 =
            // 64.
            int OE_ndmin = (pulse_width[frequency] * Communications.GetRealTimePara(EN_RealTimeParameters.REAL_TIME_PARA_HW_PVH) * Communications.GetRealTimePara(EN_RealTimeParameters.ModuleHeight) / Hide_Row);
            // Fixed per-pass overhead: REAL_TIME_PARA_HW_REFRESH times 8 plus 1000, which is 1000
            // when that register is 0.
            int PRE_T = Communications.GetRealTimePara(EN_RealTimeParameters.REAL_TIME_PARA_HW_REFRESH) * 8 + 1000;
            int Frame = 0;

            int OE_nd = OE_min;
            // Each pass adds the larger of OE_nd and the floor, plus the overhead. For example,
            // OE_min 320, floor 64 and gray index 7 give eight passes of 320 up to 40960, summing
            // to 81600, plus 8000 overhead, so Frame = 89600.
            for (int i = 1; i <= g; i++)
            {
                if (OE_nd > OE_ndmin)
                {
                    Frame += OE_nd + PRE_T;
                }
                else
                {
                    Frame += OE_ndmin + PRE_T;
                }
                OE_nd *= 2;
            }
            // 1e9 treats Frame as nanoseconds, matching the NS suffix UpdataOE shows for OE. The
            // example gives 1e9 / 89600 / 8, truncated to 1395 Hz.
            rr = (int)(1.0E9f / Frame / Hide_Row);
            return rr;
        }
        /// <summary>
        /// Returns the percentage of the summed pass time during which output is enabled. It
        /// divides the raw doubling sum of OE_min by the same sum with each pass raised to the
        /// floor, without the PRE_T overhead CalcRefreshRate adds.
        /// </summary>
        private int CalcBrightness(int frequency, int gradation, int OE_min)
        {
            int bv = -1;
            if (frequency < 0 || frequency >= pulse_width.Length)
            {
                return bv;
            }
            if (gradation < 0 || gradation > 15)
            {
                return bv;
            }
            if (OE_min < 0)
            {
                return bv;
            }
            int Hide_Row = Communications.GetRealTimePara(EN_RealTimeParameters.ScanMode);
            if (Hide_Row > 16)
            {
                return bv;
            }
            // Unlike CalcRefreshRate, a ScanMode of 0 is treated here as 1 instead of being
            // rejected.
            if(Hide_Row == 0)
            {
                Hide_Row = 1;
            }
            // Same floor formula as CalcRefreshRate, computed in int and only then stored as a
            // double.
            double OE_ndmin = (pulse_width[frequency] * Communications.GetRealTimePara(EN_RealTimeParameters.REAL_TIME_PARA_HW_PVH) * Communications.GetRealTimePara(EN_RealTimeParameters.ModuleHeight) / Hide_Row);

            double t = 0.0;
            int tt = 0;
            gradation++;
            for (int g = 1; g <= gradation; g++)
            {
                if (OE_min > OE_ndmin)
                {
                    t += OE_min;
                }
                else
                {
                    t += OE_ndmin;
                }
                tt += OE_min;
                OE_min *= 2;
            }
            // For example, OE_min 32 with floor 64 and gray index 1: pass one adds 64 to t and 32
            // to tt, pass two adds 64 to both, so 96 / 128 gives 75%. When every pass exceeds the
            // floor the result is 100.
            bv = (int)(tt / t * 100.0);
            return bv;
        }

        /// <summary>
        /// 计算最大亮度
        /// </summary>
        private void CalcMaxBrightness()
        {
            // ld, lus and lu bracket the brightness search; ld starts at the slider minimum, lus
            // and lu at 1000.
            int ld = 1;
            int lus = 1000;
            int lu = 1000;
            int OE_min = -1;
            int rr = -1;
            // Phase one halves lus (1000, 500, 250, 125, 62, ...) until the rate reaches 100 Hz.
            // An invalid rate, or lus reaching 0, disables the slider and leaves the method.
            while (true)
            {
                OE_min = CalcOEMin(Frequency.SelectedIndex, lus);
                rr = CalcRefreshRate(Frequency.SelectedIndex, Gradation.SelectedIndex, OE_min);
                if (rr < 0 || lus <= 0)
                {
                    Brightness.Enabled = false;
                    return;
                }
                if (rr >= 100)
                {
                    break;
                }
                lus /= 2;
            }

            // 查找亮度从小到大，直到找到一个亮度使得刷新率小于100
            while (true)
            {
                // 计算最大亮度
                OE_min = CalcOEMin(Frequency.SelectedIndex, ld);
                // Phase two doubles ld (1, 2, 4, ...) until the rate drops to 100 Hz or below,
                // which gives a brightness at or past the limit.
                rr = CalcRefreshRate(Frequency.SelectedIndex, Gradation.SelectedIndex, OE_min);
                if (rr < 0)
                {
                    Brightness.Enabled = false;
                    return;
                }
                if (rr <= 100)
                {
                    break;
                }
                ld *= 2;
            }
            // 使得亮度处于需要的范围
            int td = lus;
            // The values are swapped so ld holds the phase-one value, whose rate is at least 100,
            // and lus the phase-two value. The bisection then narrows toward a brightness whose
            // rate is exactly 100.
            lus = ld;
            ld = td;
            // If the swapped ld is not below lus, this loop never runs and lu keeps its starting
            // 1000 for the walk down below.
            while (ld < lus)
            {
                lu = (ld + lus) / 2;
                OE_min = CalcOEMin(Frequency.SelectedIndex, lu);
                rr = CalcRefreshRate(Frequency.SelectedIndex, Gradation.SelectedIndex, OE_min);
                // A rate below 100 means too bright, so the upper bound moves under lu; a rate
                // above 100 moves the lower bound past it. An exact 100 stops the search.
                if (rr < 100)
                {
                    lus = lu - 1;
                }
                else if (rr > 100)
                {
                    ld = lu + 1;
                }
                else
                {
                    break;
                }
            }
            // 二分查找没有找到小于100的刷新率，我们妥协一下
            while (true)
            {
                // Walks lu down one step at a time until the rate is at least 100, so the cap
                // chosen never leaves the rate under 100 Hz.
                OE_min = CalcOEMin(Frequency.SelectedIndex, lu);
                rr = CalcRefreshRate(Frequency.SelectedIndex, Gradation.SelectedIndex, OE_min);
                if (rr >= 100)
                {
                    break;
                }
                lu--;
            }
            // A current value above the new cap is lowered and pushed to the register through
            // Brightness_Scroll, which does nothing while b_init_stat_ is set.
            if (Brightness.Value > lu && lu > 0)
            {
                Brightness.Value = lu;
                Brightness_Scroll(null, null);
            }
            // The designer maximum of 1000 is replaced by the computed cap, limited to 1024; the
            // slider is re-enabled in case an earlier pass disabled it.
            Brightness.Maximum = Math.Min(lu, 1024);
            Brightness.Enabled = true;
        }
        #region  界面初始化
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitUI()
        {
            // Runs only on the UI thread. Once ui_is_init_ is set, later calls just refresh the
            // Find Card button and the connection tip.
            if (InvokeRequired)
            {
                InvokeInitUI e = new InvokeInitUI(InitUI);
                Invoke(e);
                return;
            }
            // Find Card is clickable only while the find state is CheckingCard.
            FindCard.Enabled = Communications.Instance.FindCardState == EN_FindCardState.CheckingCard;
            // 初始化过了之后，怀疑找到卡可能要调用，防止重复执行
            if (ui_is_init_)
            {
                UpdateDevConnectTips();
                return;
            }
            ui_is_init_ = true;
            // The flag stays set until the table is built, so assigning control values neither
            // writes registers back nor reshapes the grid through their handlers.
            b_init_stat_ = true;

            // Any exception in this block is swallowed, so the unit-board sizes and the table are
            // still set up afterwards. For example, a stored index beyond a combo box's item count
            // throws and skips the rest of the block.
            try
            { // 防止找不到卡片时抛出异常
                // 先把窗口大小告诉发送卡，十分重要
                Communications.SetRealTimePara(EN_RealTimeParameters.ScreenWidth, (UInt32)ShowWindow.Instance.Width);
                Communications.SetRealTimePara(EN_RealTimeParameters.ScreenHeight, (UInt32)ShowWindow.Instance.Height);
                // 必须-第一步-初始化 Frequency 和 Gradation
                Frequency.SelectedIndex = Communications.GetRealTimePara(EN_RealTimeParameters.Frequency);
                // Frequency and Gradation must be set before CalcMaxBrightness, because it reads
                // their SelectedIndex.
                Gradation.SelectedIndex = Communications.GetRealTimePara(EN_RealTimeParameters.Gradation);
                DisplayMode.SelectedIndex = Communications.GetRealTimePara(EN_RealTimeParameters.DisplayMode);

                // This is the inverse of Gama_Scroll: register values 10..60 become slider 0..50,
                // and anything else becomes 0. For example, 38 gives slider 28 and a shown gamma
                // of 3.8.
                int ga = Communications.GetRealTimePara(EN_RealTimeParameters.GamaData);
                if (ga < 10 || ga > 60)
                {
                    ga = 0;
                }
                else
                {
                    ga -= 10;
                }
                Gama.Value = ga;
                GamaTips.Text = ((float)Gama.Value * 0.1 + 1.0).ToString("F1");

                CalcMaxBrightness();
                // The stored brightness is clamped into the range CalcMaxBrightness just set,
                // since TrackBar.Value throws outside Minimum..Maximum. The clamped value is then
                // written back to the register.
                int br = Communications.GetRealTimePara(EN_RealTimeParameters.Brightness);
                if (br > Brightness.Maximum)
                {
                    br = Brightness.Maximum;
                }
                else if (br < Brightness.Minimum)
                {
                    br = Brightness.Minimum;
                }
                Communications.SetRealTimePara(EN_RealTimeParameters.Brightness, (UInt32)br);
                Brightness.Value = br;
                BrightnessTips.Text = Brightness.Value.ToString();
                
                if (1 == Communications.GetRealTimePara(EN_RealTimeParameters.DataPolarity))
                {
                    DataPolarity.Text = LanguageManager.Instance.Tr(this.Name, "High Valid");
                }
                else
                {
                    DataPolarity.Text = LanguageManager.Instance.Tr(this.Name, "Low Valid");
                }
                if (1 == Communications.GetRealTimePara(EN_RealTimeParameters.OEPolarity))
                {
                    OEPolarity.Text = LanguageManager.Instance.Tr(this.Name, "High Valid");
                }
                else
                {
                    OEPolarity.Text = LanguageManager.Instance.Tr(this.Name, "Low Valid");
                }
                // ModuleType 0 shows Full Color, 2 shows Monochrome and 1 shows Double Color; any
                // other value leaves the designer text.
                if (0 == Communications.GetRealTimePara(EN_RealTimeParameters.ModuleType))
                {
                    ModuleType.Text = LanguageManager.Instance.Tr(this.Name, "Full Color");
                }
                else if (2 == Communications.GetRealTimePara(EN_RealTimeParameters.ModuleType))
                {
                    ModuleType.Text = LanguageManager.Instance.Tr(this.Name, "Monochrome");
                }
                if (1 == Communications.GetRealTimePara(EN_RealTimeParameters.ModuleType))
                {
                    ModuleType.Text = LanguageManager.Instance.Tr(this.Name, "Double Color");
                }

                ModuleSize.Text = Communications.GetRealTimePara(EN_RealTimeParameters.ModuleWidth).ToString()
                    + "*" + Communications.GetRealTimePara(EN_RealTimeParameters.ModuleHeight).ToString();
                // A ScanMode of 1 shows static scan; any other value shows as a fraction, for
                // example 16 shows 1 / 16.
                int scan_mode = Communications.GetRealTimePara(EN_RealTimeParameters.ScanMode);
                if (scan_mode == 1)
                {
                    ScanMode.Text = LanguageManager.Instance.Tr(this.Name, "static scan");
                }
                else
                {
                    ScanMode.Text = "1 / " + scan_mode.ToString();
                }

                // A DecodingMode register of 1 shows the decoder as used; any other value shows it
                // as not used.
                if (1 == Communications.GetRealTimePara(EN_RealTimeParameters.DecodingMode))
                {
                    DecodingMode.Text = LanguageManager.Instance.Tr(this.Name, "Used");
                }
                else
                {
                    DecodingMode.Text = LanguageManager.Instance.Tr(this.Name, "Not Used");
                }

                // Holds the screen-control register at 1 while the form is open; Init saved the
                // original in ScreenCTRL_.
                Communications.SetRealTimePara(EN_RealTimeParameters.ScreenCTRL, 1);
            }
            catch (Exception)
            { }
            // The unit-board sizes load while b_init_stat_ is still set, so
            // UnitBoardWidth_ValueChanged and UnitBoardHeight_ValueChanged return without writing.
            M_Width.Value = Communications.GetRealTimePara(EN_RealTimeParameters.UnitBoardWidth);
            M_Height.Value = Communications.GetRealTimePara(EN_RealTimeParameters.UnitBoardHeight);

            // InitTable runs under the same flag, so the spin boxes it sets do not trigger the
            // grid-reshaping handlers.
            InitTable();

            b_init_stat_ = false;

            // Runs again with the flag cleared, so a brightness above the cap now reaches the
            // register through Brightness_Scroll.
            CalcMaxBrightness();
            UpdateDevConnectTips();
            UpdataOE();
        }

        /// <summary>
        /// 判断是否是复杂大屏
        /// </summary>
        /// <returns></returns>
        private bool IsComplexScreen()
        {
            // 没有读到参数，默认为复杂大屏
            if (Communications.Instance.CardInfoList.Count < 1)
            {
                // An empty card list counts as complex.
                return true;
            }
            // 出现硬件模组的宽度不能被宽度整除，或者高度不能被高度整除置为复杂大屏模式
            int w = Communications.GetRealTimePara(EN_RealTimeParameters.UnitBoardWidth);
            int h = Communications.GetRealTimePara(EN_RealTimeParameters.UnitBoardHeight);
            // Any card whose pixel size is not a whole number of unit boards forces complex mode;
            // for example, width 100 with a 32-pixel unit board.
            foreach (CardInformation info in Communications.Instance.CardInfoList)
            {
                if (info.width % w != 0 || info.height % h != 0)
                {
                    return true;
                }
            }
            // Works on a copy sorted by y. Each run of cards whose row equals the run's first card
            // becomes one grid row, and each row is then sorted by x.
            List<CardInformation> info_list = new List<CardInformation>(Communications.Instance.CardInfoList);
            info_list.Sort(SortByY);
            List<List<CardInformation>> sort_by_X_list = new List<List<CardInformation>>();
            List<CardInformation> temp_list = new List<CardInformation>();
            // info_list holds at least one entry here, because the empty case returned above.
            temp_list.Add(info_list[0]);
            for (int i = 1; i < info_list.Count; i++)
            {
                if (temp_list[0].row != info_list[i].row)
                {
                    List<CardInformation> l = new List<CardInformation>(temp_list);
                    l.Sort(SortByX);
                    sort_by_X_list.Add(l);
                    temp_list.Clear();
                }
                temp_list.Add(info_list[i]);
            }
            // The run still open when the loop ends becomes the last row.
            if (temp_list.Count >= 1)
            {
                List<CardInformation> l = new List<CardInformation>(temp_list);
                l.Sort(SortByX);
                sort_by_X_list.Add(l);
                temp_list.Clear();
            }
            // Writes the grouped rows to the console for inspection; nothing reads this output.
            Console.WriteLine("sort_by_X_list::");
            foreach (List<CardInformation> lt in sort_by_X_list)
            {
                foreach (CardInformation c in lt)
                {
                    Console.WriteLine("card:no:{0}, col:{1}, row:{2}, width{3}, height:{4}",
                        c.card_no, c.col, c.row, c.width, c.height);
                }
                Console.WriteLine("\n");
            }
            // 判断连接是否标准的，如果不是退出标准模式
            int cw = 0;
            // A standard layout needs every row to start at x 0 and every card to start at or
            // after its left neighbour's right edge. Either check failing means complex.
            foreach (List<CardInformation> l in sort_by_X_list)
            {
                if (l[0].col > 0)
                {
                    return true;
                }
                cw = l[0].col + l[0].width;
                for (int i = 1; i < l.Count; i++)
                {
                    if (l[i].col < cw)
                    {
                        return true;
                    }
                    cw += l[i].width;
                }
            }
            if (sort_by_X_list.Count > 1)
            {
                for (int i = 0; i < sort_by_X_list.Count - 1; i++)
                {
                    List<CardInformation> l = sort_by_X_list[i];
                    int ch = 0;
                    foreach (CardInformation c in l)
                    {
                        ch = Math.Max(ch, c.height);
                    }
                    // Rows must touch or overlap vertically. A gap between one row's tallest card
                    // and the next row's start means complex; for example, a row at y 0 with
                    // tallest card 32 followed by a row at y 48.
                    if (ch + l[0].row < sort_by_X_list[i + 1][0].row)
                    {
                        return true;
                    }
                }
            }
            // The grid width is the card count of the longest row.
            int cols_count = sort_by_X_list[0].Count;
            for (int i = 1; i < sort_by_X_list.Count; i++)
            {
                cols_count = Math.Max(cols_count, sort_by_X_list[i].Count);
            }

            // The spin boxes are set while InitUI holds b_init_stat_, so their handlers leave the
            // grid alone.
            RowSize.Value = sort_by_X_list.Count;
            ColSize.Value = cols_count;

            // The standard grid is rebuilt here as a side effect, so a false result also means the
            // table already holds the read layout. Sizes are stored in unit boards by dividing by
            // w and h; for example, 64 / 32 gives 2.
            StandardScreenTable.Columns.Clear();
            StandardScreenTable.Rows.Clear();
            for (int i = 0; i < cols_count; i++)
            {
                StandardScreenTable.Columns.Add((i + 1).ToString(), (i + 1).ToString());
            }
            // For example, a row of two cards over a row of one card gives a 2 by 2 grid whose
            // lower-right cell gets no CardInfo.
            StandardScreenTable.Rows.Add(sort_by_X_list.Count);
            for (int r = 0; r < StandardScreenTable.Rows.Count; r++)
            {
                CardInfo info = new CardInfo(sort_by_X_list[r][0].card_no,
                                                false,
                                                sort_by_X_list[r][0].width / w,
                                                sort_by_X_list[r][0].height / h);
                info.cell_state = CellState.EN_CellSeted;
                if (sort_by_X_list[r][0].col > 0)
                {
                    info.is_empty_card = true;
                    info.card_no = 0;
                }
                SetCellValue(StandardScreenTable.Rows[r].Cells[0], info);
                for (int c = 1; c < StandardScreenTable.Columns.Count; )
                {
                    // Columns beyond this row's card count are stepped over and keep no Tag.
                    if (c < sort_by_X_list[r].Count)
                    {
                        info = new CardInfo(sort_by_X_list[r][c].card_no,
                                                false,
                                                sort_by_X_list[r][c].width / w,
                                                sort_by_X_list[r][c].height / h);
                        info.cell_state = CellState.EN_CellSeted;
                        if (sort_by_X_list[r][c - 1].col + sort_by_X_list[r][c - 1].width < sort_by_X_list[r][c].col)
                        {
                            info.is_empty_card = true;
                            sort_by_X_list[r][c].card_no = 0;
                        }
                        SetCellValue(StandardScreenTable.Rows[r].Cells[c], info);
                        if (!info.is_empty_card)
                        {
                            ++c;
                        }
                    }
                    else
                    {
                        ++c;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 初始化表格
        /// </summary>
        private void InitTable()
        {
            // 有两个表格，根据连接来隐藏已知的小屏
            if (ComplexScreenTable.IsCurrentCellInEditMode || StandardScreenTable.IsCurrentCellInEditMode)
            {
                // Skipped while either table is being edited, so a rebuild cannot discard the cell
                // being typed.
                return;
            }
            int card_cnt = Communications.Instance.CardInfoList.Count;
            // With no cards read, the grid falls back to a single standard cell numbered 0, sized
            // from the current width and height spin values.
            if (card_cnt <= 0)
            {
                ComplexScreenBtn.Checked = false;
                StandardScreenBtn.Checked = true;

                StandardScreenTable.Rows.Clear();
                StandardScreenTable.Columns.Clear();
                // 默认为1*1的单卡情况
                RowSize.Value = 1;
                ColSize.Value = 1;
                StandardScreenTable.Columns.Add("1", "1");
                StandardScreenTable.Rows.Add(1);
                CardInfo info = new CardInfo(0, false,
                    int.Parse(CardWidth.Value.ToString()),
                    int.Parse(CardHeight.Value.ToString()));
                SetCellValue(StandardScreenTable.Rows[0].Cells[0], info);
                for (int i = 0; i < StandardScreenTable.Columns.Count; ++i)
                {
                    StandardScreenTable.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    StandardScreenTable.Columns[i].Width = standard_cell_size_.Width;
                    StandardScreenTable.Columns[i].Resizable = DataGridViewTriState.False;
                    StandardScreenTable.Columns[i].HeaderText = (i + 1).ToString();
                }
                for (int r = 0; r < StandardScreenTable.Rows.Count; ++r)
                {
                    StandardScreenTable.Rows[r].Height = standard_cell_size_.Height;
                    StandardScreenTable.Rows[r].Resizable = DataGridViewTriState.False;
                    StandardScreenTable.Rows[r].HeaderCell.Value = (r + 1).ToString();
                }
                // The number spin box is one-based, so card 0 shows as 1.
                CardNunmber_V.Value = 1;
                return;
            }

            // IsComplexScreen has already filled the standard grid when it returns false.
            bool is_complex = IsComplexScreen();
            Console.WriteLine("is_complex_screen = {0}", is_complex);
            // In complex mode the standard grid is reduced to one placeholder cell; the real
            // layout lives in the coordinate table.
            if (is_complex)
            {
                ComplexScreenBtn.Checked = true;
                StandardScreenBtn.Checked = false;

                StandardScreenTable.Rows.Clear();
                StandardScreenTable.Columns.Clear();
                // 单张卡的情况
                RowSize.Value = 1;
                ColSize.Value = 1;
                StandardScreenTable.Columns.Add("1", "1");
                StandardScreenTable.Rows.Add(1);
                CardInfo info = new CardInfo(0, false,
                    int.Parse(CardWidth.Value.ToString()),
                    int.Parse(CardHeight.Value.ToString()));
                SetCellValue(StandardScreenTable.Rows[0].Cells[0], info);
            }
            else
            {
                // 这两个顺序不能改
                ComplexScreenBtn.Checked = false;
                StandardScreenBtn.Checked = true;
            }
            // The coordinate table is filled in both modes, so switching to complex later shows
            // the cards that were read.
            InitComplexScreenTable();
            // Called directly because setting Checked to the value it already has raises no
            // CheckedChanged, so the visibility would otherwise not be applied.
            ScreenSwitch_Changed(null, null);
            // Applies the fixed cell size, turns off sorting and resizing, and renumbers the
            // headers from 1.
            for (int i = 0; i < StandardScreenTable.Columns.Count; ++i)
            {
                StandardScreenTable.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                StandardScreenTable.Columns[i].Width = standard_cell_size_.Width;
                StandardScreenTable.Columns[i].Resizable = DataGridViewTriState.False;
                StandardScreenTable.Columns[i].HeaderText = (i + 1).ToString();
            }
            for (int r = 0; r < StandardScreenTable.Rows.Count; ++r)
            {
                StandardScreenTable.Rows[r].Height = standard_cell_size_.Height;
                StandardScreenTable.Rows[r].Resizable = DataGridViewTriState.False;
                StandardScreenTable.Rows[r].HeaderCell.Value = (r + 1).ToString();
            }

            // The top-left cell is selected and its number, width and height are copied into the
            // spin boxes; their handlers return because b_init_stat_ is set.
            StandardScreenTable.Rows[0].Cells[0].Selected = true;
            if (StandardScreenTable.SelectedCells.Count == 1)
            {
                CardInfo info = StandardScreenTable.SelectedCells[0].Tag as CardInfo;
                if (info != null)
                {
                    CardNunmber_V.Value = info.card_no+1;
                    CardWidth.Value = info.card_width;
                    CardHeight.Value = info.card_height;
                }
            }
        }
        /// <summary>
        /// 初始化自定义模型的表格
        /// </summary>
        private void InitComplexScreenTable()
        {
            if (Communications.Instance.CardInfoList.Count <= 0)
            {
                return;
            }
            // All rows are replaced with one per CardInformation, with X, Y, Width and Height in
            // pixels and headers numbered from 1.
            ComplexScreenTable.Rows.Clear();
            ComplexScreenTable.Rows.Add(Communications.Instance.CardInfoList.Count);
            int index = 0;
            for (int i = 0; i < Communications.Instance.CardInfoList.Count; ++i)
            {
                ComplexScreenTable.Rows[i].Resizable = DataGridViewTriState.False;
                CardInformation info = Communications.Instance.CardInfoList[i];
                ComplexScreenTable.Rows[i].Cells[index++].Value = info.col;
                ComplexScreenTable.Rows[i].Cells[index++].Value = info.row;
                ComplexScreenTable.Rows[i].Cells[index++].Value = info.width;
                ComplexScreenTable.Rows[i].Cells[index++].Value = info.height;
                ComplexScreenTable.Rows[i].HeaderCell.Value = (i + 1).ToString();
                index = 0;
            }
            // If this changes the count outside InitUI, ComplexScreenSize_ValueChanged finds the
            // row count already matching and only resends the layout.
            ComplexScreenSize.Value = ComplexScreenTable.Rows.Count;
        }

        #endregion
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HardwareSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            Console.WriteLine("need_rollback_ = {0}", need_rollback_);
            // Leaves real-time mode and setting mode, and restores the screen-control register
            // saved in Init before any file is reloaded.
            Communications.SetRealTimePattern(false);
            Communications.Instance.IsSettingMode = false;
            Communications.SetRealTimePara(EN_RealTimeParameters.ScreenCTRL, (UInt32)ScreenCTRL_);
            // While rollback is armed, the file at backup_setting_ is reloaded: the Init snapshot,
            // or the default setting file after an earlier Send. This discards unsent edits.
            if (need_rollback_)
            {
                if (System.IO.File.Exists(backup_setting_))
                {
                    Communications.LoadFile(backup_setting_);
                }
            }
            else
            {
                // After a Send the default setting file is reloaded; if it is missing, nothing is
                // loaded.
                if (System.IO.File.Exists(HAppConfig.DefaultSettingFile()))
                {
                    Communications.LoadFile(HAppConfig.DefaultSettingFile());
                }
            }
        }
        /// <summary>
        /// Both radio buttons share this handler, so one switch runs it twice. Standard mode shows
        /// the grid, its card panel and Reset; complex mode shows the coordinate table and its size
        /// box.
        /// </summary>
        private void ScreenSwitch_Changed(object sender, EventArgs e)
        {
            StandardScreenTable.Visible = StandardScreenBtn.Checked;
            CardSettingGroupBox.Visible = StandardScreenBtn.Checked;
            Reset.Visible = StandardScreenBtn.Checked;
            ComplexScreenTable.Visible = ComplexScreenBtn.Checked;
            ComplexScreenSize.Visible = ComplexScreenBtn.Checked;
            ComplexScreenSize_T.Visible = ComplexScreenBtn.Checked;
            // Entering complex mode refills the coordinate table from the current card list, which
            // replaces any rows typed earlier.
            if (!StandardScreenBtn.Checked)
            {
                InitComplexScreenTable();
            }
        }

        #region 卡片布局
        private void ColSize_SelectedItemChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns the highest card_no over every tagged cell, empty and unset ones included, or 0
        /// when none is tagged. It is used to number newly added cells.
        /// </summary>
        private int GetMaxCardNo()
        {
            int no = 0;
            for (int r = 0; r < StandardScreenTable.Rows.Count; r++)
            {
                for (int c = 0; c < StandardScreenTable.Columns.Count; c++)
                {
                    CardInfo info = StandardScreenTable.Rows[r].Cells[c].Tag as CardInfo;
                    if (info != null)
                    {
                        no = Math.Max(no, info.card_no);
                    }
                }
            }
            return no;
        }

        /// <summary>
        /// Resizes the grid to the Columns spin value: shrinking drops columns from the right, and
        /// growing appends columns whose cells get consecutive numbers after the current maximum.
        /// </summary>
        private void ColSize_ValueChanged(object sender, EventArgs e)
        {
            if (b_init_stat_)
            {
                return;
            }
            b_init_stat_ = true;

            int cols = StandardScreenTable.Columns.Count;
            int temp = int.Parse(ColSize.Value.ToString());
            if (temp < cols)
            {
                while (StandardScreenTable.Columns.Count != temp)
                {
                    StandardScreenTable.Columns.RemoveAt(temp);
                }
            }
            else if (temp > cols)
            {
                // The total cell count is held to 256; for example, with 3 rows at most 256 / 3 =
                // 85 columns are allowed.
                int rs = int.Parse(RowSize.Value.ToString());
                temp = Math.Min(256 / rs, temp);
                // Writing the clamped value back re-enters this handler, which returns because
                // b_init_stat_ is set.
                ColSize.Value = temp;
                if (temp != cols)
                {
                    for (int i = cols; i < temp; i++)
                    {
                        // The column name is the zero-based index and the header text the
                        // one-based index.
                        int c = StandardScreenTable.Columns.Add(i.ToString(), (i + 1).ToString());
                        StandardScreenTable.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
                        StandardScreenTable.Columns[c].Width = standard_cell_size_.Width;
                        StandardScreenTable.Columns[c].Resizable = DataGridViewTriState.False;
                        for (rs = 0; rs < StandardScreenTable.Rows.Count; rs++)
                        {
                            DataGridViewCell cell = StandardScreenTable.Rows[rs].Cells[c];
                            // GetMaxCardNo is re-read for each new cell. For example, a 2 by 2
                            // grid numbered 0 to 3 grown to 3 columns gives the new cells 4 and 5,
                            // top to bottom.
                            CardInfo info = new CardInfo(Math.Min(GetMaxCardNo() + 1, 255), false,
                                int.Parse(CardWidth.Value.ToString()), int.Parse(CardHeight.Value.ToString()));
                            SetCellValue(cell, info);
                        }
                    }
                }
            }
            b_init_stat_ = false;
        }

        /// <summary>
        /// Same resize as ColSize_ValueChanged, but for rows: the tail is removed or new rows are
        /// appended and filled with fresh cards.
        /// </summary>
        private void RowSize_ValueChanged(object sender, EventArgs e)
        {
            if (b_init_stat_)
            {
                return;
            }
            b_init_stat_ = true;

            int rows = StandardScreenTable.Rows.Count;
            int temp = int.Parse(RowSize.Value.ToString());
            if (temp < rows)
            {
                while (StandardScreenTable.Rows.Count != temp)
                {
                    StandardScreenTable.Rows.RemoveAt(temp);
                }
            }
            else if (temp > rows)
            {
                int cs = int.Parse(ColSize.Value.ToString());
                // For example, with 4 columns at most 256 / 4 = 64 rows are allowed.
                temp = Math.Min(256 / cs, temp);
                RowSize.Value = temp;
                if (temp != rows)
                {
                    int max_card_no = GetMaxCardNo();
                    for (int i = rows; i < temp; i++)
                    {
                        // New rows get the fixed cell height and a one-based header before they
                        // are added.
                        DataGridViewRow r = new DataGridViewRow();
                        r.Height = standard_cell_size_.Height;
                        r.Resizable = DataGridViewTriState.False;
                        r.HeaderCell.Value = (i + 1).ToString();
                        StandardScreenTable.Rows.Add(r);
                        for (cs = 0; cs < StandardScreenTable.Columns.Count; cs++)
                        {
                            DataGridViewCell cell = StandardScreenTable.Rows[i].Cells[cs];
                            // Each new cell takes the next number after the current maximum, sized
                            // from the width and height spin values.
                            CardInfo info = new CardInfo(GetMaxCardNo() + 1, false,
                                int.Parse(CardWidth.Value.ToString()), int.Parse(CardHeight.Value.ToString()));
                            SetCellValue(cell, info);
                        }
                    }
                }
            }
            b_init_stat_ = false;
        }

        /// <summary>
        /// Returns the highest number among non-empty cells flagged as set, or -1 when none is,
        /// capped at the cell count minus one. SetCellNumber adds one to it for the next click.
        /// </summary>
        private int GetMaxSetCardNumber()
        {
            int no = -1;
            foreach (DataGridViewRow r in StandardScreenTable.Rows)
            {
                foreach (DataGridViewCell cell in r.Cells)
                {
                    CardInfo info = cell.Tag as CardInfo;
                    if (info != null && !info.is_empty_card &&
                        (info.cell_state & CellState.EN_CellSeted) == CellState.EN_CellSeted)
                    {
                        no = Math.Max(no, info.card_no);
                    }
                }
            }
            no = Math.Min(no, StandardScreenTable.Rows.Count * StandardScreenTable.Columns.Count - 1);
            return no;
        }
        /// <summary>
        /// 给某一行，某一列设置连接编号
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        private void SetCellNumber(int row, int col)
        {
            if (col < 0 || col >= StandardScreenTable.Columns.Count)
            {
                return;
            }
            if (row < 0 || row >= StandardScreenTable.Rows.Count)
            {
                return;
            }
            CardInfo info = StandardScreenTable.Rows[row].Cells[col].Tag as CardInfo;
            if (info == null)
            {
                return;
            }
            // Only an unset cell gets a new number, one past the highest set one. For example, on
            // a 2 by 2 grid with 0 and 1 set, clicking an unset cell gives it 2. Once the cap of 3
            // is reached, further unset cells also get 3.
            if ((info.cell_state & CellState.EN_CellSeted) != CellState.EN_CellSeted)
            {
                int no = -1;
                no = GetMaxSetCardNumber() + 1;
                info.card_no = no;
                info.cell_state = CellState.EN_CellSeted;

                if (info.card_no > StandardScreenTable.Columns.Count * StandardScreenTable.Rows.Count - 1)
                {
                    info.card_no = StandardScreenTable.Columns.Count * StandardScreenTable.Rows.Count - 1;
                }
            }
            // The spin boxes are updated with the flag set, so their handlers do not write back
            // into the grid.
            b_init_stat_ = true;
            EmptyCard.Checked = info.is_empty_card;
            // The clicked cell also takes the current Width and Height spin values, so a click
            // resizes it to them.
            info.card_width = int.Parse(CardWidth.Value.ToString());
            info.card_height = int.Parse(CardHeight.Value.ToString());
            CardNunmber_V.Value = info.card_no + 1;
            b_init_stat_ = false;

            // Every click repaints the cell and resends the whole layout.
            SetCellValue(StandardScreenTable.Rows[row].Cells[col], info);
            SendCardInfo();
        }
        /// <summary>
        /// 当选择表格某一个框时执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StandardScreenTable_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.ColumnIndex >= StandardScreenTable.Columns.Count)
            {
                return;
            }
            if (e.RowIndex < 0 || e.RowIndex >= StandardScreenTable.Rows.Count)
            {
                return;
            }
            // Cells entered without being selected are ignored. A click also raises
            // CellMouseClick, but the second SetCellNumber call finds the cell already set, so the
            // number does not advance twice.
            if (!StandardScreenTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected)
            {
                return;
            }
            SetCellNumber(e.RowIndex, e.ColumnIndex);
        }
        /// <summary>
        /// 撤销
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Undo_Click(object sender, EventArgs e)
        {
            // Clears the text of the last cell in seletect_cell_list_, drops it from the list and
            // resends the layout; it does nothing while current_index is 1.
            if (current_index > 1)
            {
                current_index--;
                DataGridViewCell cell = seletect_cell_list_[seletect_cell_list_.Count - 1];
                cell.Value = null;
                seletect_cell_list_.RemoveAt(seletect_cell_list_.Count - 1);
                SendCardInfo();
            }
        }
        /// <summary>
        /// 重置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Reset_Click(object sender, EventArgs e)
        {
            current_index = 1;
            int index = 0;
            foreach (DataGridViewRow r in StandardScreenTable.Rows)
            {
                foreach (DataGridViewCell cell in r.Cells)
                {
                    CardInfo info = cell.Tag as CardInfo;
                    if (info == null)
                    {
                        info = new CardInfo(index, false, int.Parse(CardWidth.Value.ToString()), int.Parse(CardHeight.Value.ToString()));
                    }
                    // Every cell is renumbered in row-major order from 0 and marked unset. For
                    // example, a 2 by 3 grid shows 1 to 6 in reading order, and later clicks hand
                    // out numbers from 0 again.
                    info.card_no = index++;
                    info.cell_state = CellState.EN_CellUnSet;

                    cell.Selected = false;
                    SetCellValue(cell, info);
                }
            }
            // The renumbered layout is sent at once, before the undo list is cleared.
            SendCardInfo();
            seletect_cell_list_.Clear();
        }
        /// <summary>
        /// 表格鼠标点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StandardScreenTable_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks carry index -1 and are dropped by the range checks in SetCellNumber.
            SetCellNumber(e.RowIndex, e.ColumnIndex);
        }
        #endregion
        /// <summary>
        /// 检查卡片信息
        /// </summary>
        /// <returns></returns>
        private string CheckCardInfo()
        {
            // Validates the layout before a send and returns the last error message found, or an
            // empty string. Offending grid cells are flagged and painted red, and the flags stay
            // until SendCardInfo clears them.
            string err = "";
            if (StandardScreenBtn.Checked)
            {
                Dictionary<int, DataGridViewCell> set_cells = new Dictionary<int, DataGridViewCell>();
                for (int row = 0; row < StandardScreenTable.Rows.Count; ++row)
                {
                    for (int col = 0; col < StandardScreenTable.Columns.Count; ++col)
                    {
                        CardInfo info = StandardScreenTable.Rows[row].Cells[col].Tag as CardInfo;
                        if (info == null || info.is_empty_card)
                        {
                            continue;
                        }
                        // Card numbers are zero-based, so with 3 cards found only 0 to 2 (shown as
                        // 1 to 3) are accepted.
                        if (info.card_no >= Communications.Instance.CardFinded)
                        {
                            err = LanguageManager.Instance.Tr("HardwareSetting", "Control card does not exist!");
                            info.cell_state |= CellState.EN_CellError;
                            SetCellValue(StandardScreenTable.Rows[row].Cells[col], info);
                        }
                        // The first cell seen with a number is recorded; a later duplicate flags
                        // both itself and that first cell.
                        if (!set_cells.ContainsKey(info.card_no))
                        {
                            set_cells.Add(info.card_no, StandardScreenTable.Rows[row].Cells[col]);
                        }
                        else
                        {
                            info.cell_state |= CellState.EN_CellError;
                            SetCellValue(StandardScreenTable.Rows[row].Cells[col], info);
                            CardInfo old_info = set_cells[info.card_no].Tag as CardInfo;
                            if (old_info != null)
                            {
                                old_info.cell_state |= CellState.EN_CellError;
                                SetCellValue(set_cells[info.card_no], old_info);
                            }
                            err = LanguageManager.Instance.Tr("HardwareSetting", "Repeat Card!");
                        }
                    }
                }
            }
            else
            {
                // Complex mode checks each row: X and Y must be at most 4096, and Width and Height
                // must be multiples of the unit-board size up to 4096. A missing or non-numeric
                // cell counts as an error.
                int horizontal_scale = (int)Communications.GetRealTimePara(EN_RealTimeParameters.UnitBoardWidth);
                int vertical_scale = (int)Communications.GetRealTimePara(EN_RealTimeParameters.UnitBoardHeight);
                int c = 0;
                bool has_error = false;
                // card_info is only a parse target here; nothing is stored or sent.
                CardInformation card_info = new CardInformation();
                for (int i = 0; i < ComplexScreenTable.Rows.Count; i++)
                {
                    DataGridViewRow r = ComplexScreenTable.Rows[i];
                    c = 0;
                    try
                    {
                        card_info.col = int.Parse(r.Cells[c].Value.ToString());
                        if (card_info.col > 4096)
                        {
                            has_error = true;
                            r.Cells[c].Style.BackColor = card_info_error_color_;
                        }
                        else
                        {
                            r.Cells[c].Style.BackColor = card_number_not_set_color_;
                        }
                    }
                    catch (Exception)
                    {
                        has_error = true;
                        r.Cells[c].Style.BackColor = card_info_error_color_;
                    }
                    c++;
                    try
                    {
                        card_info.row = int.Parse(r.Cells[c].Value.ToString());
                        if (card_info.row > 4096)
                        {
                            has_error = true;
                            r.Cells[c].Style.BackColor = card_info_error_color_;
                        }
                        else
                        {
                            r.Cells[c].Style.BackColor = card_number_not_set_color_;
                        }
                    }
                    catch (Exception)
                    {
                        has_error = true;
                        r.Cells[c].Style.BackColor = card_number_not_set_color_;
                    }
                    c++;
                    try
                    {
                        card_info.width = int.Parse(r.Cells[c].Value.ToString());
                        if (card_info.width % horizontal_scale != 0 || card_info.width > 4096)
                        {
                            has_error = true;
                            r.Cells[c].Style.BackColor = card_info_error_color_;
                        }
                        else
                        {
                            r.Cells[c].Style.BackColor = card_number_not_set_color_;
                        }
                    }
                    catch (Exception)
                    {
                        has_error = true;
                        r.Cells[c].Style.BackColor = card_number_not_set_color_;
                    }
                    c++;
                    try
                    {
                        card_info.height = int.Parse(r.Cells[c].Value.ToString());
                        if (card_info.height % vertical_scale != 0 || card_info.height > 4096)
                        {
                            has_error = true;
                            r.Cells[c].Style.BackColor = card_info_error_color_;
                        }
                        else
                        {
                            r.Cells[c].Style.BackColor = card_number_not_set_color_;
                        }
                    }
                    catch (Exception)
                    {
                        has_error = true;
                        r.Cells[c].Style.BackColor = card_number_not_set_color_;
                    }
                }
                // One message covers all rows, and has_error only decides whether that message is
                // returned.
                if (has_error)
                {
                    err = LanguageManager.Instance.Tr("HardwareSetting", "Connection relationship is incorrect, please re-set!");
                }
            }

            return err;
        }

        /// <summary>
        /// 传输连接信息至Communications
        /// </summary>
        private void SendCardInfo()
        {
            // Rebuilds the card list in Communications from the visible mode and then sends it;
            // every edit path of the connection tab ends here.
            Communications.Instance.CardInfoList.Clear();
            CardInformation card_info = new CardInformation();
            if (StandardScreenBtn.Checked)
            {
                int row_index = 0;
                int col_index = 0;
                // Grid sizes are in unit boards and are turned into pixels here using the
                // unit-board registers.
                int hs = (int)Communications.GetRealTimePara(EN_RealTimeParameters.UnitBoardWidth);
                int vs = (int)Communications.GetRealTimePara(EN_RealTimeParameters.UnitBoardHeight);
                for (int r = 0; r < StandardScreenTable.Rows.Count; r++)
                {
                    col_index = 0;
                    for (int c = 0; c < StandardScreenTable.Columns.Count; c++)
                    {
                        CardInfo info = StandardScreenTable.Rows[r].Cells[c].Tag as CardInfo;
                        // Empty and untagged cells are left out and do not advance x, so the next
                        // card in the row starts where the previous one ended.
                        if (info == null || info.is_empty_card)
                        {
                            continue;
                        }
                        card_info.card_no = info.card_no;
                        // Positions accumulate in pixels. For example, with 32 by 16 unit boards,
                        // cells of 2 and 3 units wide in the first row land at x 0 and x 64, with
                        // widths 64 and 96.
                        card_info.row = row_index;
                        card_info.col = col_index;
                        card_info.width = info.card_width * hs;
                        card_info.height = info.card_height * vs;

                        Communications.Instance.SetCardInfo(card_info);
                        // A card that reaches this point has its error flag from CheckCardInfo
                        // cleared, and the cell is repainted.
                        if ((info.cell_state & CellState.EN_CellError) == CellState.EN_CellError)
                        {
                            info.cell_state &= ~(CellState.EN_CellError);
                            SetCellValue(StandardScreenTable.Rows[r].Cells[c], info);
                        }
                        col_index += card_info.width;
                    }

                    // The next row starts below the tallest card of this row; for example, heights
                    // of 2 and 1 units at 16 pixels put the next row at y 32.
                    row_index += GetMaxCardHeight(r);
                }
            }
            else
            {
                int c = 0;
                for (int i = 0; i < ComplexScreenTable.Rows.Count; i++)
                {
                    DataGridViewRow r = ComplexScreenTable.Rows[i];
                    c = 0;
                    // In complex mode the row index is the card number, so the row headed 1 is
                    // card 0.
                    card_info.card_no = i;
                    try
                    {
                        card_info.col = int.Parse(r.Cells[c++].Value.ToString());
                    }
                    catch (Exception)
                    {
                        // Cells that cannot be parsed fall back to x and y of 0 and a width and
                        // height of 128, instead of failing.
                        card_info.col = 0;
                    }
                    try
                    {
                        card_info.row = int.Parse(r.Cells[c++].Value.ToString());
                    }
                    catch (Exception)
                    {
                        card_info.row = 0;
                    }
                    try
                    {
                        card_info.width = int.Parse(r.Cells[c++].Value.ToString());
                    }
                    catch (Exception)
                    {
                        card_info.width = 128;
                    }
                    try
                    {
                        card_info.height = int.Parse(r.Cells[c].Value.ToString());
                    }
                    catch (Exception)
                    {
                        card_info.height = 128;
                    }

                    Communications.Instance.SetCardInfo(card_info);
                }
            }
            // The whole list is pushed out after the loop, in both modes.
            Communications.Instance.SendCardInfo();
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Opening the connection tab with no cards read calls the Columns and Rows handlers
            // directly, so the grid matches the spin boxes, and then sends that layout.
            if (1 == tabControl1.SelectedIndex && Communications.Instance.CardInfoList.Count <= 0)
            {
                ColSize_ValueChanged(null, null);
                RowSize_ValueChanged(null, null);
                SendCardInfo();
            }
            else if (0 == tabControl1.SelectedIndex)
            {
                // Returning to the performance tab recomputes the brightness cap, the connection
                // tip and the labels from the current registers.
                CalcMaxBrightness();
                UpdateDevConnectTips();
                UpdataOE();
            }
        }

        /// <summary>
        /// Gives every tagged cell in a column the same width in unit boards and repaints them;
        /// CardWidth_ValueChanged uses it while width_equal_ is on.
        /// </summary>
        private void SetColWidth(int col, int w)
        {
            if (col < 0 || col >= StandardScreenTable.Columns.Count)
            {
                return;
            }
            for (int i = 0; i < StandardScreenTable.Rows.Count; ++i)
            {
                DataGridViewCell c = StandardScreenTable.Rows[i].Cells[col];
                CardInfo info = c.Tag as CardInfo;
                if (info == null)
                {
                    continue;
                }
                info.card_width = w;
                SetCellValue(c, info);
            }
        }

        private void CardWidth_ValueChanged(object sender, EventArgs e)
        {
            // Acts only when exactly one cell is selected and no guarded update is running. The
            // flag set below also keeps CellValueChanged from copying numbers back while cells are
            // rewritten.
            if (b_init_stat_ || StandardScreenTable.SelectedCells.Count != 1)
            {
                return;
            }
            b_init_stat_ = true;
            // Equal-width mode resizes the whole column; otherwise only the selected cell changes.
            if (width_equal_)
            {
                SetColWidth(StandardScreenTable.SelectedCells[0].ColumnIndex,
                    int.Parse(CardWidth.Value.ToString()));
            }
            else
            {
                CardInfo info = StandardScreenTable.SelectedCells[0].Tag as CardInfo;
                if (info != null)
                {
                    info.card_width = int.Parse(CardWidth.Value.ToString());
                    SetCellValue(StandardScreenTable.SelectedCells[0], info);
                }
            }
            // The layout is resent before the guard is released.
            SendCardInfo();
            b_init_stat_ = false;
        }

        /// <summary>
        /// Row counterpart of SetColWidth, used by CardHeight_ValueChanged while height_equal_ is
        /// on.
        /// </summary>
        private void SetRowHeight(int row, int h)
        {
            if (row < 0 || row >= StandardScreenTable.Rows.Count)
            {
                return;
            }
            for (int i = 0; i < StandardScreenTable.Columns.Count; ++i)
            {
                DataGridViewCell c = StandardScreenTable.Rows[row].Cells[i];
                CardInfo info = c.Tag as CardInfo;
                if (info == null)
                {
                    continue;
                }
                info.card_height = h;
                SetCellValue(c, info);
            }
        }

        private void CardHeight_ValueChanged(object sender, EventArgs e)
        {
            if (b_init_stat_ || StandardScreenTable.SelectedCells.Count != 1)
            {
                return;
            }
            b_init_stat_ = true;
            // Equal-height mode resizes the whole row of the selected cell; otherwise only that
            // cell changes.
            if (height_equal_)
            {
                SetRowHeight(StandardScreenTable.SelectedCells[0].RowIndex,
                    int.Parse(CardHeight.Value.ToString()));
            }
            else
            {
                CardInfo info = StandardScreenTable.SelectedCells[0].Tag as CardInfo;
                if (info != null)
                {
                    info.card_height = int.Parse(CardHeight.Value.ToString());
                    SetCellValue(StandardScreenTable.SelectedCells[0], info);
                }
            }
            SendCardInfo();
            b_init_stat_ = false;
        }

        /// <summary>
        /// Each finished edit in the coordinate table resends the layout; CellValidating has
        /// already rejected non-numeric and out-of-range input.
        /// </summary>
        private void ComplexScreenTable_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            SendCardInfo();
        }

        private void FindCard_Click(object sender, EventArgs e)
        {
            FindCard.Enabled = false;
            // Clearing ui_is_init_ makes the InitUI call from HandleFindCardFinish rebuild every
            // control instead of only updating the tip.
            ui_is_init_ = false;
            Communications.Instance.ForceFindingCard();
        }

        #region CardInformation
        /// <summary>
        /// 设置每个网格单元内容以显示卡片编号，并保存更新内容
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="info"></param>
        private void SetCellValue(DataGridViewCell cell, CardInfo info)
        {
            // This is the one place that paints a grid cell and stores its CardInfo in Tag, which
            // every other method reads back.
            if (cell == null)
            {
                return;
            }
            if (info == null)
            {
                return;
            }
            // Colour priority: error red first, then the set colour, then no colour for unset
            // cells.
            if ((info.cell_state & CellState.EN_CellError) == CellState.EN_CellError)
            {
                cell.Style.BackColor = card_info_error_color_;
            }
            else if ((info.cell_state & CellState.EN_CellSeted) == CellState.EN_CellSeted)
            {
                cell.Style.BackColor = card_number_seted_color_;
            }
            else
            {
                cell.Style.BackColor = card_number_not_set_color_;
            }
            info.is_empty_card = false;
            // The text shows the number one-based and the sizes in unit boards, on three lines.
            // For example, card_no 4, width 2 and height 1 appear as 5, 2 and 1 after their
            // translated labels.
            cell.Value = LanguageManager.Instance.Tr("HardwareSetting", "Nunmber:") + (info.card_no + 1).ToString() + "\n" +
                LanguageManager.Instance.Tr("HardwareSetting", "Width:") + info.card_width + "\n" +
                        LanguageManager.Instance.Tr("HardwareSetting", "Height:") + info.card_height;
            cell.Tag = info;
        }
        #endregion

        /// <summary>
        /// Numbers the grid as a snake from the top-left: even rows run left to right and odd rows
        /// right to left. On 2 rows by 3 columns the top row gets 0 1 2 and the bottom row 5 4 3.
        /// Missing tags are created, every cell is marked set, and the layout is sent.
        /// </summary>
        private void TL2R_Click(object sender, EventArgs e)
        {
            for (int r = 0; r < StandardScreenTable.Rows.Count; r++)
            {
                for (int c = 0; c < StandardScreenTable.Columns.Count; c++)
                {
                    DataGridViewCell cell = StandardScreenTable.Rows[r].Cells[c];
                    CardInfo info = cell.Tag as CardInfo;
                    if (info == null)
                    {
                        info = new CardInfo(0, false, int.Parse(CardWidth.Value.ToString()), int.Parse(CardHeight.Value.ToString()));
                        cell.Tag = info;
                    }
                    if (r % 2 == 0)
                    {
                        info.card_no = r * StandardScreenTable.Columns.Count + c;
                    }
                    else
                    {
                        info.card_no = r * StandardScreenTable.Columns.Count + StandardScreenTable.Columns.Count - c - 1;
                    }
                    info.cell_state = CellState.EN_CellSeted;
                    SetCellValue(cell, info);
                }
            }
            SendCardInfo();
        }

        /// <summary>
        /// Mirror of TL2R starting at the top-right: on 2 by 3 the top row gets 2 1 0 and the
        /// bottom row 3 4 5.
        /// </summary>
        private void TR2L_Click(object sender, EventArgs e)
        {
            for (int r = 0; r < StandardScreenTable.Rows.Count; r++)
            {
                for (int c = 0; c < StandardScreenTable.Columns.Count; c++)
                {
                    DataGridViewCell cell = StandardScreenTable.Rows[r].Cells[c];
                    CardInfo info = cell.Tag as CardInfo;
                    if (info == null)
                    {
                        info = new CardInfo(0, false, int.Parse(CardWidth.Value.ToString()), int.Parse(CardHeight.Value.ToString()));
                        cell.Tag = info;
                    }
                    if (r % 2 == 0)
                    {
                        info.card_no = r * StandardScreenTable.Columns.Count + StandardScreenTable.Columns.Count - c - 1;
                    }
                    else
                    {
                        info.card_no = r * StandardScreenTable.Columns.Count + c;
                    }
                    info.cell_state = CellState.EN_CellSeted;
                    SetCellValue(cell, info);
                }
            }
            SendCardInfo();
        }

        private void BL2R_Click(object sender, EventArgs e)
        {
            for (int r = StandardScreenTable.Rows.Count - 1; r >= 0; r--)
            {
                // rr counts rows from the bottom, so on 2 by 3 the bottom row gets 0 1 2 and the
                // top row 5 4 3.
                int rr = StandardScreenTable.Rows.Count - 1 - r;
                for (int c = 0; c < StandardScreenTable.Columns.Count; c++)
                {
                    DataGridViewCell cell = StandardScreenTable.Rows[r].Cells[c];
                    CardInfo info = cell.Tag as CardInfo;
                    if (info == null)
                    {
                        info = new CardInfo(0, false, int.Parse(CardWidth.Value.ToString()), int.Parse(CardHeight.Value.ToString()));
                        cell.Tag = info;
                    }
                    if (rr % 2 == 0)
                    {
                        info.card_no = rr * StandardScreenTable.Columns.Count + c;
                    }
                    else
                    {
                        info.card_no = rr * StandardScreenTable.Columns.Count + StandardScreenTable.Columns.Count - c - 1;
                    }
                    info.cell_state = CellState.EN_CellSeted;
                    SetCellValue(cell, info);
                }
            }
            SendCardInfo();
        }

        private void BR2L_Click(object sender, EventArgs e)
        {
            for (int r = StandardScreenTable.Rows.Count - 1; r >= 0; r--)
            {
                // Bottom-right start: on 2 by 3 the bottom row gets 2 1 0 and the top row 3 4 5.
                int rr = StandardScreenTable.Rows.Count - 1 - r;
                for (int c = 0; c < StandardScreenTable.Columns.Count; c++)
                {
                    DataGridViewCell cell = StandardScreenTable.Rows[r].Cells[c];
                    CardInfo info = cell.Tag as CardInfo;
                    if (info == null)
                    {
                        info = new CardInfo(0, false, int.Parse(CardWidth.Value.ToString()), int.Parse(CardHeight.Value.ToString()));
                        cell.Tag = info;
                    }
                    if (rr % 2 == 0)
                    {
                        info.card_no = rr * StandardScreenTable.Columns.Count + StandardScreenTable.Columns.Count - c - 1;
                    }
                    else
                    {
                        info.card_no = rr * StandardScreenTable.Columns.Count + c;
                    }
                    info.cell_state = CellState.EN_CellSeted;
                    SetCellValue(cell, info);
                }
            }
            SendCardInfo();
        }

        /// <summary>
        /// Column-wise snake from the top-left: even columns run top to bottom and odd columns
        /// bottom to top. On 2 rows by 3 columns, reading each column top then bottom gives 0/1,
        /// 3/2 and 4/5.
        /// </summary>
        private void TL2D_Click(object sender, EventArgs e)
        {
            for (int c = 0; c < StandardScreenTable.Columns.Count; c++)
            {
                for (int r = 0; r < StandardScreenTable.Rows.Count; r++)
                {
                    DataGridViewCell cell = StandardScreenTable.Rows[r].Cells[c];
                    CardInfo info = cell.Tag as CardInfo;
                    if (info == null)
                    {
                        info = new CardInfo(0, false, int.Parse(CardWidth.Value.ToString()), int.Parse(CardHeight.Value.ToString()));
                        cell.Tag = info;
                    }
                    if (c % 2 == 0)
                    {
                        info.card_no = c * StandardScreenTable.Rows.Count + r;
                    }
                    else
                    {
                        info.card_no = c * StandardScreenTable.Rows.Count + StandardScreenTable.Rows.Count - r - 1;
                    }
                    info.cell_state = CellState.EN_CellSeted;
                    SetCellValue(cell, info);
                }
            }
            SendCardInfo();
        }

        /// <summary>
        /// Column-wise snake from the bottom-left: on 2 rows by 3 columns, reading each column top
        /// then bottom gives 1/0, 2/3 and 5/4.
        /// </summary>
        private void LB2U_Click(object sender, EventArgs e)
        {
            for (int c = 0; c < StandardScreenTable.Columns.Count; c++)
            {
                for (int r = 0; r < StandardScreenTable.Rows.Count; r++)
                {
                    DataGridViewCell cell = StandardScreenTable.Rows[r].Cells[c];
                    CardInfo info = cell.Tag as CardInfo;
                    if (info == null)
                    {
                        info = new CardInfo(0, false, int.Parse(CardWidth.Value.ToString()), int.Parse(CardHeight.Value.ToString()));
                        cell.Tag = info;
                    }
                    if (c % 2 == 0)
                    {
                        info.card_no = c * StandardScreenTable.Rows.Count + StandardScreenTable.Rows.Count - r - 1;
                    }
                    else
                    {
                        info.card_no = c * StandardScreenTable.Rows.Count + r;
                    }
                    info.cell_state = CellState.EN_CellSeted;
                    SetCellValue(cell, info);
                }
            }
            SendCardInfo();
        }

        private void TR2D_Click(object sender, EventArgs e)
        {
            for (int c = StandardScreenTable.Columns.Count - 1; c >= 0; c--)
            {
                // cc counts columns from the right; on 2 by 3 the rightmost column reads 0/1, the
                // middle 3/2 and the leftmost 4/5, top then bottom.
                int cc = StandardScreenTable.Columns.Count - 1 - c;
                for (int r = 0; r < StandardScreenTable.Rows.Count; r++)
                {
                    DataGridViewCell cell = StandardScreenTable.Rows[r].Cells[c];
                    CardInfo info = cell.Tag as CardInfo;
                    if (info == null)
                    {
                        info = new CardInfo(0, false, int.Parse(CardWidth.Value.ToString()), int.Parse(CardHeight.Value.ToString()));
                        cell.Tag = info;
                    }
                    if (cc % 2 == 0)
                    {
                        info.card_no = cc * StandardScreenTable.Rows.Count + r;
                    }
                    else
                    {
                        info.card_no = cc * StandardScreenTable.Rows.Count + StandardScreenTable.Rows.Count - r - 1;
                    }
                    info.cell_state = CellState.EN_CellSeted;
                    SetCellValue(cell, info);
                }
            }
            SendCardInfo();
        }

        private void RD2U_Click(object sender, EventArgs e)
        {
            for (int c = StandardScreenTable.Columns.Count - 1; c >= 0; c--)
            {
                // Right-bottom start: on 2 by 3 the rightmost column reads 1/0, the middle 2/3 and
                // the leftmost 5/4, top then bottom.
                int cc = StandardScreenTable.Columns.Count - 1 - c;
                for (int r = 0; r < StandardScreenTable.Rows.Count; r++)
                {
                    DataGridViewCell cell = StandardScreenTable.Rows[r].Cells[c];
                    CardInfo info = cell.Tag as CardInfo;
                    if (info == null)
                    {
                        info = new CardInfo(0, false, int.Parse(CardWidth.Value.ToString()), int.Parse(CardHeight.Value.ToString()));
                        cell.Tag = info;
                    }
                    if (cc % 2 == 0)
                    {
                        info.card_no = cc * StandardScreenTable.Rows.Count + StandardScreenTable.Rows.Count - r - 1;
                    }
                    else
                    {
                        info.card_no = cc * StandardScreenTable.Rows.Count + r;
                    }
                    info.cell_state = CellState.EN_CellSeted;
                    SetCellValue(cell, info);
                }
            }
            SendCardInfo();
        }

        private void HeightEqual_Click(object sender, EventArgs e)
        {
            // Toggles whether a height edit applies to the whole row or only the selected cell;
            // the icon shows the current mode.
            height_equal_ = !height_equal_;
            if (height_equal_)
            {
                HeightEqual.Image = Zenrotro.Properties.Resources.HeightEqual;
            }
            else
            {
                HeightEqual.Image = Zenrotro.Properties.Resources.HeightNotEqual;
            }
        }

        private void WidthEqual_Click(object sender, EventArgs e)
        {
            // Toggles whether a width edit applies to the whole column or only the selected cell;
            // the icon shows the current mode.
            width_equal_ = !width_equal_;
            if (width_equal_)
            {
                WidthEqual.Image = Zenrotro.Properties.Resources.WidthEqual;
            }
            else
            {
                WidthEqual.Image = Zenrotro.Properties.Resources.WidthNotEqual;
            }
        }
        /// <summary>
        /// 按照卡片的Y坐标排序（卡片连接信息）
        /// </summary>
        /// <param name="c1"></param>
        /// <param name="c2"></param>
        /// <returns></returns>
        private static int SortByY(CardInformation c1, CardInformation c2)
        {
            // Orders cards by y ascending for List.Sort; IsComplexScreen groups its rows from this
            // order.
            return c1.row - c2.row;
        }

        private static int SortByX(CardInformation c1, CardInformation c2)
        {
            // Orders cards by x ascending within each grouped row.
            return c1.col - c2.col;
        }

        private static int SortByCardNumber(CardInformation c1, CardInformation c2)
        {
            // Orders cards by card number ascending.
            return c1.card_no - c2.card_no;
        }

        private void EmptyCard_CheckedChanged(object sender, EventArgs e)
        {
            // Applies the checkbox to every selected cell and sets the number of cells made empty
            // to 0; it neither repaints nor resends.
            foreach (DataGridViewCell cell in StandardScreenTable.SelectedCells)
            {
                CardInfo info = cell.Tag as CardInfo;
                if (info != null)
                {
                    info.is_empty_card = EmptyCard.Checked;
                    if (info.is_empty_card)
                    {
                        info.card_no = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first tagged cell, in row-major order, carrying the given number, or null if
        /// there is none.
        /// </summary>
        private DataGridViewCell GetCellByCardNumber(int no)
        {
            foreach (DataGridViewRow r in StandardScreenTable.Rows)
            {
                foreach (DataGridViewCell cell in r.Cells)
                {
                    CardInfo info = cell.Tag as CardInfo;
                    if (info != null && no == info.card_no)
                    {
                        return cell;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 卡片编号改变时执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CardNunmber_V_ValueChanged(object sender, EventArgs e)
        {
            if (b_init_stat_)
            {
                return;
            }
            b_init_stat_ = true;
            if (StandardScreenTable.SelectedCells.Count == 1)
            {
                CardInfo info = StandardScreenTable.SelectedCells[0].Tag as CardInfo;
                if (info != null)
                {
                    // The spin box is one-based and card_no zero-based, so a value of 3 stores 2.
                    // The edited cell is marked set, repainted and sent.
                    info.card_no = int.Parse(CardNunmber_V.Value.ToString())-1;
                    info.cell_state = CellState.EN_CellSeted;
                    SetCellValue(StandardScreenTable.SelectedCells[0], info);
                    SendCardInfo();
                }
            }
            b_init_stat_ = false;
        }

        private void StandardScreenTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= StandardScreenTable.Rows.Count)
            {
                return;
            }
            if (e.ColumnIndex < 0 || e.ColumnIndex >= StandardScreenTable.Columns.Count)
            {
                return;
            }
            // SetCellValue writes cell.Value and so raises this event; the flag and the selection
            // check limit the copy to the selected cell outside guarded updates.
            if (b_init_stat_)
            {
                return;
            }
            if (!StandardScreenTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected)
            {
                return;
            }
            CardInfo info = StandardScreenTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag as CardInfo;
            if (info != null)
            {
                // Setting the same value again raises no ValueChanged, so this copy does not loop
                // back into CardNunmber_V_ValueChanged.
                CardNunmber_V.Value = info.card_no + 1;
            }
        }
        /// <summary>
        /// 复合模式下改变大小时执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComplexScreenSize_ValueChanged(object sender, EventArgs e)
        {
            if (b_init_stat_)
            {
                return;
            }
            int rows = ComplexScreenTable.Rows.Count;
            int temp = int.Parse(ComplexScreenSize.Value.ToString());
            // Shrinking drops rows from the end of the coordinate table.
            if (temp < rows)
            {
                while (ComplexScreenTable.Rows.Count != temp)
                {
                    ComplexScreenTable.Rows.RemoveAt(temp);
                }
            }
            else if (temp > rows)
            {
                // New rows default to x 0, y 0 and 64 by 64 pixels, and get one-based headers.
                ComplexScreenTable.Rows.Add(temp - rows);
                for (int r = rows; r < temp; r++)
                {
                    ComplexScreenTable.Rows[r].Resizable = DataGridViewTriState.False;
                    ComplexScreenTable.Rows[r].Cells[0].Value = 0;
                    ComplexScreenTable.Rows[r].Cells[1].Value = 0;
                    ComplexScreenTable.Rows[r].Cells[2].Value = 64;
                    ComplexScreenTable.Rows[r].Cells[3].Value = 64;
                    ComplexScreenTable.Rows[r].HeaderCell.Value = (r + 1).ToString();
                }
            }
            // The layout is resent even when the count did not change.
            SendCardInfo();
        }
        /// <summary>
        /// 表格数字只能输入限制的数字，即为卡片的坐标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComplexScreenTable_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // Non-integers throw here and end in the catch, which cancels the edit.
                int temp = int.Parse(e.FormattedValue.ToString());
                // Width and height must be positive, and every column is capped at 4096.
                if (e.ColumnIndex == 2 && temp <= 0)
                {//当单元换宽度为负数时
                    e.Cancel = true;
                }
                else if (e.ColumnIndex == 3 && temp <= 0)
                {//单元格高度为负数
                    e.Cancel = true;
                }
                else if (temp > 4096)
                {
                    e.Cancel = true;
                }

                bool is_err = false;
                // A size that is not a multiple of the unit-board size only paints the cell red
                // and is still accepted; CheckCardInfo rejects it at send time.
                if (e.ColumnIndex == 2 && temp % Communications.GetRealTimePara(EN_RealTimeParameters.UnitBoardWidth) != 0)
                {
                    is_err = true;
                }
                if (e.ColumnIndex == 3 && temp % Communications.GetRealTimePara(EN_RealTimeParameters.UnitBoardHeight) != 0)
                {
                    is_err = true;
                }
                ComplexScreenTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor =
                    is_err ? card_info_error_color_ : card_number_not_set_color_;
            }
            catch (Exception)
            {
                e.Cancel = true;
            }
            // Send and Save follow the last validation result. A cancelled edit keeps the cell in
            // edit mode and shows the message.
            SendBtn.Enabled = !e.Cancel && Communications.Instance.CardConnected;
            SaveBtn.Enabled = !e.Cancel;
            if (e.Cancel)
            {
                MsgBox.Show(LanguageManager.Instance.Tr("HardwareSetting", "Illegal data!"), HAppConfig.Instance.StringError);
            }
        }
        /// <summary>
        /// 计时器
        /// </summary>
        private void StartCheckTimer()
        {
            // Resets the tick counter before starting the 2000 ms timer.
            time_out_count_ = 0;
            CheckTimer.Start();
        }

        /// <summary>
        /// 发送状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckTimer_Tick(object sender, EventArgs e)
        {
            // Post-increment: ticks 1 to 4 each request a readback and move the bar to 2, 4, 6 and
            // 8. Tick 5 finds the count at 4 and reports failure, about 10 seconds after the send.
            if (time_out_count_++ > 3)
            {
                SendProgress.Visible = false;
                CheckTimer.Enabled = false;
                SendBtn.Enabled = Communications.Instance.CardConnected;
                SendStatus.ForeColor = Color.Red;
                SendStatus.Text = LanguageManager.Instance.Tr(this.Name, "Failed to send!");
                return;
            }
            Communications.ReadCardInfo(Communications.Instance.CardFinded - 1);
            // The progress value is the number of elapsed seconds, reaching 8 of the bar's maximum
            // of 10 before the timeout.
            SendProgress.Value = time_out_count_ * CheckTimer.Interval / 1000;
        }
        /// <summary>
        /// 当窗口关闭前执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HardwareSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while a send is still waiting for its readback.
            if (CheckTimer.Enabled)
            {
                e.Cancel = true;
                MsgBox.Show(LanguageManager.Instance.Tr("HardwareSetting", "Data is being sent, please wait..."), HAppConfig.Instance.StringWarning);
                return;
            }
            // Removes the handlers the constructor added. A new delegate removes the subscription,
            // because delegate equality compares target and method.
            Communications.Instance.HandleFindCardFinish -= new Communications.FindCardFinishHandle(HandleFindCardFinish);
            Communications.Instance.HandleLostDev -= new Communications.LostDevHandle(HandleLostDev);

            Communications.Instance.HandleLLostCard -= new Communications.LostCardHandle(HandleLLostCard);
            Communications.Instance.HandleCardFinded -= new Communications.CardFindedHandle(HandleCardFinded);

            Communications.Instance.HandleRealTimePara -= new Communications.RealTimeParaHandle(HandleRealTimePara);
        }

        private void ExitBtn_Click(object sender, EventArgs e)
        {
            // Exit is also the form's CancelButton with DialogResult Cancel, so Escape goes
            // through the same FormClosing check.
            this.Close();
        }
        /// <summary>
        /// 检查数值如果为空则设置为刚进应用程序时的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CheckLeaveValue(object sender, EventArgs e)
        {
            // When a spin box is left with empty text, the text is restored from Value, which
            // still holds the last committed number.
            NumericUpDown dest = sender as NumericUpDown;
            if (dest != null && dest.Text == "")
            {
                dest.Text = Convert.ToString(dest.Value);
            }
        }
        private void UnitBoardWidth_ValueChanged(object sender, EventArgs e)
        {
            if (b_init_stat_)
            {
                return;
            }
            // Writes the register and resends the grid layout, whose pixel widths are unit boards
            // times this value; for example, 3 units at 32 become 96 pixels.
            Communications.SetRealTimePara(EN_RealTimeParameters.UnitBoardWidth, uint.Parse(M_Width.Value.ToString()));
            SendCardInfo();
        }

        private void UnitBoardHeight_ValueChanged(object sender, EventArgs e)
        {
            if (b_init_stat_)
            {
                return;
            }
            // Height counterpart: the register changes, then every row's pixel height and y offset
            // are recomputed in SendCardInfo.
            Communications.SetRealTimePara(EN_RealTimeParameters.UnitBoardHeight, uint.Parse(M_Height.Value.ToString()));
            SendCardInfo();
        }
    }
}
