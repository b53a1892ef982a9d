/*
 * Runs a dialog for editing each screen's file name, network adapter, position and size, and for
 * starting a card search. Init copies the controllers behind the tree nodes into
 * screen_node_list_, one per grid row, and stages their geometry in each controller's CMD map
 * under temp_w, temp_h, temp_x, temp_y, old_x and old_y. The spin-box and combobox handlers write
 * only to these staged keys while moving the preview window live. OK_Click then copies the staged
 * values into the controllers. Card-search results arrive through Communications events that are
 * marshalled onto the UI thread, and a timer prints progress dots while the search runs.
 * FormClosing unsubscribes from those events and moves the preview back to old_x/old_y.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Zenrotro.Data;
using Zenrotro.Translation;
namespace Zenrotro
{
    public partial class ScreenSetting1 : Form
    {
        /// <summary>
        /// Used with Control.Invoke so the event handlers can run again on the UI thread when they
        /// are raised from another thread.
        /// </summary>
        delegate void InvokeCall();
        delegate void InvokeCallInt(int card_no);
        delegate void InvokeCallString(string msg);
        /// <summary>
        /// Index i here matches grid row i and screen_tree_node_list_[i]; OK_Click and the
        /// validation handler depend on that alignment.
        /// </summary>
        private List<Zenrotro.Data.Controller> screen_node_list_ = new List<Zenrotro.Data.Controller>();
        /// <summary>
        /// Kept from Init so renames and size changes can update the matching tree node.
        /// </summary>
        private System.Windows.Forms.TreeNodeCollection screen_tree_node_list_;
        /// <summary>
        /// Mirrors Info.Text after each SetMsgInfo, so callers can tell whether the log already
        /// ends in a newline.
        /// </summary>
        private string info_text_ = string.Empty;
        /// <summary>
        /// True while code, not the user, sets control values. The ValueChanged handlers return
        /// early then, so loading a row neither moves the preview nor overwrites staged values, and
        /// CellValueChanged uses it to skip its own rewrite of the cell.
        /// </summary>
        private bool is_init_state_ = false;
        /// <summary>
        /// Set when the typed screen name fails validation; HandleFindCardFinish re-enables OK only
        /// while this is false.
        /// </summary>
        private bool filename_error_ = false;
        public ScreenSetting1()
        {
            InitializeComponent();
            // The subscriptions made here are removed in ScreenSetting1_FormClosing.
            InitDetection();

            LanguageManager.Instance.Translated += OnTranslated;
            // Applies the current language once at construction; later language changes come
            // through the Translated event.
            OnTranslated(null, null);
        }

        /// <summary>
        /// Maps a stored adapter string to the system adapter's display name by finding the first
        /// interface whose Id occurs inside that string. Returns "" when none matches, for example
        /// when the adapter is no longer present.
        /// </summary>
        string GetNetcardName(string id)
        {
            NetworkInterface[] list = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface item in list)
            {
                if (id.Contains(item.Id))
                {
                    return item.Name;
                }
            }
            return "";
        }
        /// <summary>
        /// Must be called before each showing. It rebuilds the grid from the given tree nodes and
        /// resets the validation state and staged values.
        /// </summary>
        public void Init(System.Windows.Forms.TreeNodeCollection screen_tree_node_list)
        {
            is_init_state_ = true;
            ScreenInfo.Rows.Clear();
            filename_error_ = false;
            Tips.Text = "";
            OK.Enabled = true;
            // Detection stays disabled while a search started elsewhere is still running.
            Detection.Enabled = Communications.Instance.FindCardState != EN_FindCardState.FindingCard && Communications.Instance.FindCardState != EN_FindCardState.ForceFindingCard;
            screen_tree_node_list_ = screen_tree_node_list;
            screen_node_list_.Clear();
            foreach (System.Windows.Forms.TreeNode node in screen_tree_node_list_)
            { 
			screen_node_list_.Add(node.Tag as Zenrotro.Data.Controller); 
			}
			// Adds that many empty rows at once; the loop below fills each one.
			ScreenInfo.Rows.Add(screen_node_list_.Count);
			for (int row = 0; row < screen_node_list_.Count; row++)
			{
			    // Each row gets its own combobox cell. Item 0 is the placeholder, and items 1..n
			    // are the system adapters in GetAllNetworkInterfaces order. OK_Click relies on
			    // that order when it subtracts 1 from the stored index.
			    DataGridViewComboBoxCell cell
			        = new DataGridViewComboBoxCell();
			    cell.Items.Add("--Please select--");
			    NetworkInterface[] nis = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
			    foreach (NetworkInterface ni in nis)
			    {
			        cell.Items.Add(ni.Name);
			    }
			    ScreenInfo.Rows[row].Cells["NetCard"] = cell;
			    ScreenInfo.Rows[row].Cells["ScreenName"].Value = Path.GetFileNameWithoutExtension(screen_node_list_[row].Filename);
			    // A controller with no adapter yet falls back to the last adapter stored in the
			    // application settings.
			    if (screen_node_list_[row].LastNetCardName == "")
			    {
			        screen_node_list_[row].LastNetCardName = HAppConfig.Instance.GetSetting2String("last_netcard");
			    }
			    ScreenInfo.Rows[row].Cells["NetCard"].Value = GetNetcardName(screen_node_list_[row].LastNetCardName);
			    // temp_* start as the committed values, so a row the user never touches commits
			    // unchanged. old_x/old_y record the position that FormClosing restores.
			    screen_node_list_[row].CMD["temp_w"] = screen_node_list_[row].Width;
			    screen_node_list_[row].CMD["temp_h"] = screen_node_list_[row].Height;
			    screen_node_list_[row].CMD["temp_x"] = screen_node_list_[row].X;
			    screen_node_list_[row].CMD["temp_y"] = screen_node_list_[row].Y;
			    screen_node_list_[row].CMD["old_x"] = screen_node_list_[row].X;
			    screen_node_list_[row].CMD["old_y"] = screen_node_list_[row].Y;
			}
			// With full-row selection, setting the current cell selects row 0, and
			// ScreenInfo_SelectionChanged then loads its values into the spin boxes.
			if (ScreenInfo.Rows.Count > 0 && ScreenInfo.Rows[0].Cells.Count > 0)
			{
			    ScreenInfo.CurrentCell = ScreenInfo.Rows[0].Cells[0];
			}

			is_init_state_ = false;
        }

        /// <summary>
        /// Re-reads every caption from the "ScreenSetting" translation context. It is called with
        /// null arguments at construction and on every Translated event.
        /// </summary>
        private void OnTranslated(object sender, Translation.TranslateEventArgs e)
        {
            Width_T.Text = LanguageManager.Instance.Tr("ScreenSetting", "Screen Width");
            Height_T.Text = LanguageManager.Instance.Tr("ScreenSetting", "Screen Height");
            OK.Text = LanguageManager.Instance.Tr("ScreenSetting", "OK");
            Cancel.Text = LanguageManager.Instance.Tr("ScreenSetting", "Cancel");
            this.Text = LanguageManager.Instance.Tr("ScreenSetting", "Screen Setting");
            ScreenName.HeaderText = LanguageManager.Instance.Tr("ScreenSetting", "Screen Name");
            NetCard.HeaderText = LanguageManager.Instance.Tr("ScreenSetting", "Network");

			Detection.Text = LanguageManager.Instance.Tr("ScreenSetting", "Detection Equipment");
			HardwareSetting.Text = LanguageManager.Instance.Tr("ScreenSetting", "Hardware Setting");
			// NullValue is what the combobox column displays for cells whose value is null.
			NetCard.DefaultCellStyle.NullValue = LanguageManager.Instance.Tr("ScreenSetting", "--Please select--");

		}

        private void InitDetection()
        {
            Communications.Instance.HandleFindCardFinish += HandleFindCardFinish;
            Communications.Instance.HandleCardFinded += HandleCardFinded;
        }

        /// <summary>
        /// Raised once per card found during a search, possibly on a worker thread. Off the UI
        /// thread it re-invokes itself synchronously and discards any exception from Invoke. On the
        /// UI thread it logs the 1-based card number and the 4-byte version, each byte in hex
        /// followed by a dot. For example, card_no 0 with bytes 1, 2, 10, 0 gives "Card 1
        /// finded.Version:1.2.A.0." in the English text.
        /// </summary>
        void HandleCardFinded(int card_no)
        {
            if (this.InvokeRequired == false)
            {
                byte[] version = new byte[4];
                Communications.GetProbeCardFeedback(EN_ProbeCardFeedback.Version, version, version.Length);
                string version_string = LanguageManager.Instance.Tr("ScreenSetting", "Version:");
                for (int k = 0; k < version.Length; ++k)
                    version_string += version[k].ToString("X1") + ".";
                string msg = LanguageManager.Instance.Tr("ScreenSetting", "Card %1 finded.");
                msg = msg.Replace("%1", (card_no + 1).ToString());
                // Progress dots leave the log without a trailing newline, so the message starts on
                // a new line in that case.
                if (info_text_.Length > 0 && info_text_[info_text_.Length - 1] != '\n')
                    msg = "\n" + msg;
                SetMsgInfo(msg + version_string + "\n");

                // If the library now reports a different last adapter, the selected row's
                // controller and cell are updated to match.
                if (ScreenInfo.CurrentCell.RowIndex >= 0 && ScreenInfo.CurrentCell.RowIndex < screen_node_list_.Count)
                {
                    string n = HAppConfig.Instance.GetSetting2String("last_netcard");
                    if (n != "" && n != screen_node_list_[ScreenInfo.CurrentCell.RowIndex].LastNetCardName)
                    {
                        screen_node_list_[ScreenInfo.CurrentCell.RowIndex].LastNetCardName = n;
                        ScreenInfo.Rows[ScreenInfo.CurrentCell.RowIndex].Cells["NetCard"].Value = GetNetcardName(n);
                    }
                }
            }
            else
            {
                try
                {
                    InvokeCallInt c = new InvokeCallInt(HandleCardFinded);
                    this.Invoke(c, card_no);
                }
                catch (System.Exception) { }
            }
        }

        /// <summary>
        /// Runs when a search ends. Detection is re-enabled in every case, but the summary is
        /// written only if this dialog's timer is running, meaning the search was started by
        /// Detection_Click.
        /// </summary>
        void HandleFindCardFinish()//Thread
        {
            if (this.InvokeRequired == false)
            {
                Detection.Enabled = true;
                if (timer.Enabled == false)
                {
                    return;
                }
                string msg = LanguageManager.Instance.Tr("ScreenSetting", "%1 card connected.");
                msg = msg.Replace("%1", Communications.Instance.CardFinded.ToString());
                SetMsgInfo("\n" + LanguageManager.Instance.Tr("ScreenSetting", "Finding card finished!") + "\n" + msg + "\n");
                // The timer is stopped only after the summary, because SetMsgInfo drops every
                // message once the timer is off.
                timer.Stop();
                // 非文件名错误
                if (filename_error_ == false)
                    OK.Enabled = true;
            }
            else
            {
                try
                {
                    InvokeCall c = new InvokeCall(HandleFindCardFinish);
                    this.Invoke(c);
                }
                catch (System.Exception) { }
            }
        }
        /// <summary>
        /// Writes to the log only while a search started here is in progress, that is, while the
        /// timer is running. An empty string clears the log, and text is appended only while the
        /// form is visible. Off the UI thread it marshals itself through Invoke.
        /// </summary>
        void SetMsgInfo(string msg)
        {
            if (timer.Enabled == false)
            {
                return;
            }
            if (Info.InvokeRequired == false)
            {
                {
                    if (msg == "")    //清屏
                    {
                        Info.Text = "";
                    }
                    else if (this.Visible)
                    {
                        Info.AppendText(msg);
                    }
                    info_text_ = Info.Text;
                }
            }
            else
            {
                InvokeCallString c = new InvokeCallString(SetMsgInfo);
                this.Invoke(c, msg);
            }
        }
        /// <summary>
        /// Linear lookup of an adapter description by exact name in the library's adapter list;
        /// returns an empty string when nothing matches.
        /// </summary>
        string GetNetCardDescription(string name)
        {
            foreach (NetCardInfo info in Communications.Instance.NetCardList)
            {
                if (info.name == name)
                {
                    Console.WriteLine("info.name = {0}", info.name);
                    return info.description;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Walks every descendant of the screen's tree node depth-first. Frame and Area nodes are
        /// told the old and new size; nodes of other categories are only recursed through.
        /// </summary>
        void NotifScreenSizeChange(System.Windows.Forms.TreeNode tree_node, System.Drawing.Size old_size, System.Drawing.Size new_size)
        {
            if (tree_node == null)
            {
                return;
            }

            foreach (System.Windows.Forms.TreeNode node in tree_node.Nodes)
            {
                Node data = node.Tag as Node;
                if (data != null)
                {
                    if (Zenrotro.Data.Category.Frame == data.Category)
                    {
                        Zenrotro.Data.Frame frame = data as Zenrotro.Data.Frame;
                        if (frame != null)
                        {
                            frame.OnScreenSizeChanged(old_size, new_size);
                        }
                    }
                    else if (Zenrotro.Data.Category.Area == data.Category)
                    {
                        Zenrotro.Data.Area area = data as Zenrotro.Data.Area;
                        if (area != null)
                        {
                            area.OnScreenSizeChanged(old_size, new_size);
                        }
                    }
                }
                NotifScreenSizeChange(node, old_size, new_size);
            }
        }

        #region Control Event Handle
        /// <summary>
        /// Hides the dialog, saves the communication settings, then commits each screen in turn.
        /// The steps are: rename, size sync after a confirmation, position, and adapter. It then
        /// writes the size to the settings.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            this.Hide();
            // Mono gives the owner of a modal dialog back only when it closes, not when hidden
            Owner.Enabled = true;

            Communications.SaveSetting(HAppConfig.DefaultSettingFile());
            for (int i = 0; i < screen_node_list_.Count; ++i)
            {
                // A changed name becomes a new path in the same directory with the .rv3 extension,
                // and the tree node's attributes are refreshed to match.
                if (ScreenInfo.Rows[i].Cells["ScreenName"].Value.ToString() != Path.GetFileNameWithoutExtension(screen_node_list_[i].Filename))
                {
                    screen_node_list_[i].Filename = Path.GetDirectoryName(
                        screen_node_list_[i].Filename) + Path.DirectorySeparatorChar +
                        ScreenInfo.Rows[i].Cells["ScreenName"].Value.ToString() + ".rv3";
                    Node.SetTreenodeAttribute(screen_tree_node_list_[i], screen_node_list_[i]);
                }

                int cmd_width = screen_node_list_[i].GetCMD2Int("temp_w");
                int cmd_height = screen_node_list_[i].GetCMD2Int("temp_h");
                // A staged 0 means no value and is ignored. For example, staged 512x256 against a
                // current 256x256 prompts with "[512x256]". Answering No leaves the size as it
                // was.
                if ((cmd_width != 0 && cmd_width != screen_node_list_[i].Width) || (cmd_height != 0 && cmd_height != screen_node_list_[i].Height))
                {
                    string str = LanguageManager.Instance.Tr("TreeView", "Screen size is changed to [%1], synchronization to project?");
                    str = str.Replace("%1", cmd_width.ToString() + "x" + cmd_height.ToString());
                    if (System.Windows.Forms.DialogResult.Yes == MsgBox.Show(this, screen_node_list_[i].Name + str, LanguageManager.Instance.Tr("TreeView", "Warning"), MessageBoxButtons.YesNo))
                    {
                        Size old_size = screen_node_list_[i].Size;
                        screen_node_list_[i].Size = new Size(cmd_width, cmd_height);
                        NotifScreenSizeChange(screen_tree_node_list_[i], old_size, screen_node_list_[i].Size);
                        ShowWindow.Instance.ScreenSizeChang(screen_node_list_[i].Size);
                    }
                }

                // Position is committed without a prompt. Updating old_x/old_y means a later close
                // restores the committed position rather than the one from Init.
                screen_node_list_[i].X = screen_node_list_[i].GetCMD2Int("temp_x");
                screen_node_list_[i].Y = screen_node_list_[i].GetCMD2Int("temp_y");
                screen_node_list_[i].CMD["old_x"] = screen_node_list_[i].X;
                screen_node_list_[i].CMD["old_y"] = screen_node_list_[i].Y;

                // Combobox item 0 is the placeholder, so item k is system adapter k - 1, the list
                // the combobox was filled from; the library's adapter is the one whose name holds
                // that adapter's Id. A stored 0 gives -1 and leaves LastNetCardName unchanged.
                int netcard_index = screen_node_list_[i].GetCMD2Int("netcard_index") - 1;
                NetworkInterface[] nis = NetworkInterface.GetAllNetworkInterfaces();
                if (netcard_index >= 0 && netcard_index < nis.Length)
                {
                    foreach (NetCardInfo nci in Communications.Instance.NetCardList)
                    {
                        if (nci.name.Contains(nis[netcard_index].Id))
                        {
                            screen_node_list_[i].LastNetCardName = nci.name;
                        }
                    }
                }
                Console.WriteLine("LastNetCardName = {0}", screen_node_list_[i].LastNetCardName);

                // Written inside the loop, so with several screens the settings end up holding the
                // last screen's size.
                HAppConfig.Instance.SetSetting("ScreenWidth", screen_node_list_[i].Width);
                HAppConfig.Instance.SetSetting("ScreenHeight", screen_node_list_[i].Height);
            }
        }

        /// <summary>
        /// Stopping the timer makes SetMsgInfo ignore late messages, and unsubscribing stops the
        /// handlers from running after close. The preview is moved back to each screen's
        /// old_x/old_y; after a Cancel these still hold the values from Init, which undoes the live
        /// moves.
        /// </summary>
        private void ScreenSetting1_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer.Stop();
            Communications.Instance.HandleFindCardFinish -= HandleFindCardFinish;
            Communications.Instance.HandleCardFinded -= HandleCardFinded;
            for (int i = 0; i < screen_node_list_.Count; ++i)
            {
                ShowWindow.Instance.Location = new Point(screen_node_list_[i].GetCMD2Int("old_x"), screen_node_list_[i].GetCMD2Int("old_y"));
            }
        }

        /// <summary>
        /// Moves the preview window at once to the two spin-box values and stages temp_x for the
        /// selected row. The spin boxes have no decimal places, so int.Parse of the decimal's text
        /// succeeds.
        /// </summary>
        private void X_V_ValueChanged(object sender, EventArgs e)
        {
            if (is_init_state_)
            {
                return;
            }
            ShowWindow.Instance.Location = new Point(int.Parse(X_V.Value.ToString()), int.Parse(Y_V.Value.ToString()));
            if (0 < ScreenInfo.SelectedRows.Count)
            {
                screen_node_list_[ScreenInfo.SelectedRows[0].Index].CMD["temp_x"] = int.Parse(X_V.Value.ToString());
            }
        }

        private void Y_V_ValueChanged(object sender, EventArgs e)
        {
            if (is_init_state_)
            {
                return;
            }
            ShowWindow.Instance.Location = new Point(int.Parse(X_V.Value.ToString()), int.Parse(Y_V.Value.ToString()));
            if (0 < ScreenInfo.SelectedRows.Count)
            {
                screen_node_list_[ScreenInfo.SelectedRows[0].Index].CMD["temp_y"] = int.Parse(Y_V.Value.ToString());
            }
        }

        /// <summary>
        /// Keeps width*height at or below 1024*900 = 921600 and the width even. For example, height
        /// 600 and width 2000 give 1,200,000, so the width becomes 921600/600 = 1536, and 257
        /// rounds down to 256. Assigning Value raises ValueChanged again, so the handler re-runs on
        /// the corrected number.
        /// </summary>
        private void Width_V_ValueChanged(object sender, EventArgs e)
        {
            if (is_init_state_)
            {
                return;
            }
            int width = int.Parse(Width_V.Value.ToString());
            int height = int.Parse(Height_V.Value.ToString());
            if ((width * height) > (1024 * 900))
            {
                Width_V.Value = 1024 * 900 / height;
            }
            if (width % 2 != 0)
            {
                Width_V.Value = width - (width % 2);
            }
            if (0 < ScreenInfo.SelectedRows.Count)
            {
                screen_node_list_[ScreenInfo.SelectedRows[0].Index].CMD["temp_w"] = int.Parse(Width_V.Value.ToString());
            }
        }

        /// <summary>
        /// Same rules as Width_V_ValueChanged with the roles swapped. For example, width 1024 and
        /// height 1000 exceed the limit, so the height becomes 921600/1024 = 900.
        /// </summary>
        private void Height_V_ValueChanged(object sender, EventArgs e)
        {
            if (is_init_state_)
            {
                return;
            }
            int height = int.Parse(Height_V.Value.ToString());
            int width = int.Parse(Width_V.Value.ToString());
            if ((width * height) > (1024 * 900))
            {
                Height_V.Value = 1024 * 900 / width;
            }
            if (height % 2 != 0)
            {
                Height_V.Value = height - (height % 2);
            }
            if (0 < ScreenInfo.SelectedRows.Count)
            {
                screen_node_list_[ScreenInfo.SelectedRows[0].Index].CMD["temp_h"] = int.Parse(Height_V.Value.ToString());
            }
        }

        /// <summary>
        /// When no card is connected and the user is not a superuser, the user must confirm first.
        /// If passwords are enabled, the password dialog must also return OK before the hardware
        /// dialog opens modally.
        /// </summary>
        private void HardwareSetting_Click(object sender, EventArgs e)
        {
            if (false == Communications.Instance.CardConnected && EN_UserType.Superuser != PassWdFram.UserType)
            {
                if (System.Windows.Forms.DialogResult.Yes != MsgBox.Show(LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "LED screen system not found!Whether the hardware settings?"), LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Warning"), MessageBoxButtons.YesNo))
                {
                    return;
                }
            }
            if (HAppConfig.Instance.UsePasswd())
            {
                PassWdFram passwd = new PassWdFram();
                if (passwd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            HardwareSetting hardware_setting = new HardwareSetting();
            hardware_setting.Init();
            hardware_setting.ShowDialog();
        }

        /// <summary>
        /// Both buttons stay disabled until HandleFindCardFinish. The timer must start before the
        /// first SetMsgInfo call, because SetMsgInfo writes nothing while the timer is off.
        /// </summary>
        private void Detection_Click(object sender, EventArgs e)
        {
            Detection.Enabled = false;
            OK.Enabled = false;
            timer.Start();
            if (info_text_.Length > 0 && info_text_[info_text_.Length - 1] != '\n')
                SetMsgInfo("\n");
            SetMsgInfo(LanguageManager.Instance.Tr("ScreenSetting", "Begin to find card...") + "\n");
            // Results come back through HandleCardFinded for each card and HandleFindCardFinish at
            // the end.
            Communications.Instance.ForceFindingCard();
        }

        /// <summary>
        /// Appends one progress dot per tick while the search runs.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            SetMsgInfo(".");
        }
        #endregion

        #region Comb
        /// <summary>
        /// Acts only on a single selected row that has a controller. It sets is_init_state_ so that
        /// loading the spin boxes neither moves the preview nor restages values.
        /// </summary>
        private void ScreenInfo_SelectionChanged(object sender, EventArgs e)
        {
            if (0 < ScreenInfo.SelectedRows.Count && ScreenInfo.SelectedRows.Count == 1 && ScreenInfo.SelectedRows[0].Index < screen_node_list_.Count)
            {
                is_init_state_ = true;
                X_V.Value = screen_node_list_[ScreenInfo.SelectedRows[0].Index].X;
                Y_V.Value = screen_node_list_[ScreenInfo.SelectedRows[0].Index].Y;
                // Staged sizes below the spin box's Minimum (40) are raised to it first, because
                // NumericUpDown throws when Value is set below Minimum.
                if (screen_node_list_[ScreenInfo.SelectedRows[0].Index].GetCMD2Int("temp_w") < Width_V.Minimum)
                {
                    screen_node_list_[ScreenInfo.SelectedRows[0].Index].CMD["temp_w"] = Width_V.Minimum;
                }
                if (screen_node_list_[ScreenInfo.SelectedRows[0].Index].GetCMD2Int("temp_h") < Height_V.Minimum)
                {
                    screen_node_list_[ScreenInfo.SelectedRows[0].Index].CMD["temp_h"] = Height_V.Minimum;
                }
                Width_V.Value = screen_node_list_[ScreenInfo.SelectedRows[0].Index].GetCMD2Int("temp_w");
                Height_V.Value = screen_node_list_[ScreenInfo.SelectedRows[0].Index].GetCMD2Int("temp_h");
                is_init_state_ = false;
            }
        }

        /// <summary>
        /// The grid reuses its editing control, and a SelectionChangeCommitted handler is attached
        /// to it each time the adapter combobox opens.
        /// </summary>
        DataGridViewComboBoxEditingControl dataGridViewComboBox;
        private void ScreenInfo_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Column 1 is NetCard; only its combobox editor needs the handler.
            if (e.Control is DataGridViewComboBoxEditingControl &&
                ScreenInfo.CurrentCell.ColumnIndex == 1 &&
                ScreenInfo.CurrentCell.RowIndex != -1)
            {
                dataGridViewComboBox = (DataGridViewComboBoxEditingControl)e.Control;
                dataGridViewComboBox.SelectionChangeCommitted += new System.EventHandler(dataGridViewComboBox_SelectionChangeCommitted);
            }
        }

        /// <summary>
        /// Stores the raw combobox index under netcard_index, where 0 is the placeholder. OK_Click
        /// turns it into an adapter.
        /// </summary>
        private void dataGridViewComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            Console.WriteLine("SelectedIndex = {0}, txt = {1}", dataGridViewComboBox.SelectedIndex, dataGridViewComboBox.Items[dataGridViewComboBox.SelectedIndex].ToString());
            if (ScreenInfo.CurrentCell.RowIndex >= 0 && ScreenInfo.CurrentCell.RowIndex < screen_node_list_.Count)
            {
                screen_node_list_[ScreenInfo.CurrentCell.RowIndex].CMD["netcard_index"] = dataGridViewComboBox.SelectedIndex;
            }
        }

        /// <summary>
        /// Validates edits to the ScreenName column. It sets is_init_state_ so that writing back
        /// the trimmed text does not re-enter this check. The tests run in order: empty, 64 or more
        /// characters, invalid characters, an existing file at the new path that is not this
        /// screen's own file, and another tree screen that already uses the path. For example, "
        /// Hall" becomes "Hall" and is checked as &lt;dir&gt;/Hall.rv3.
        /// </summary>
        private void ScreenInfo_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.ColumnIndex < ScreenInfo.Columns.Count && e.RowIndex >= 0 && e.RowIndex < ScreenInfo.Rows.Count && ScreenInfo.Columns[e.ColumnIndex].Name == "ScreenName" && is_init_state_ == false)
            {
                is_init_state_ = true;
                filename_error_ = false;
                OK.Enabled = true;
                string filename = string.Empty;
                if (ScreenInfo.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    filename = ScreenInfo.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                }
                filename = filename.TrimStart(null);
                Console.WriteLine("filename = [{0}]", filename);
                ScreenInfo.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = filename;
                string new_filename = Path.GetDirectoryName(screen_node_list_[e.RowIndex].Filename) + Path.DirectorySeparatorChar + filename + ".rv3";
                if (filename == string.Empty)
                {
                    Tips.Text = LanguageManager.Instance.Tr("ScreenSetting", "Screen name must not be empty!");
                }
                else if (filename.Length >= 64)
                {
                    Tips.Text = LanguageManager.Instance.Tr("ScreenSetting", "Screen Name Too Long!");
                }
                else if (HAppConfig.IsFileNameValid(filename) == false)
                {
                    Tips.Text = LanguageManager.Instance.Tr("ScreenSetting", "Filename Invalid!");
                }
                else if (File.Exists(new_filename) && Path.GetFullPath(new_filename) != Path.GetFullPath(screen_node_list_[e.RowIndex].Filename))
                {
                    Tips.Text = LanguageManager.Instance.Tr("ScreenSetting", "File Exists!");
                }
                else if (RvMain.Instance.NodeView.ScreenFileExists(new_filename, screen_tree_node_list_[e.RowIndex]))
                {
                    Tips.Text = LanguageManager.Instance.Tr("ScreenSetting", "File Exists!");
                }
                else
                {
                    Tips.Text = LanguageManager.Instance.Tr("ScreenSetting", "OK!");
                    Tips.ForeColor = Color.Blue;
                    is_init_state_ = false;
                    return;
                }
                Tips.ForeColor = Color.Red;
                filename_error_ = true;
                OK.Enabled = false;
                is_init_state_ = false;
            }
        }
        #endregion

        private void Cancel_Click(object sender, EventArgs e)
        {
            // Clearing the flag before Close lets ScreenSetting1_FormClosing restore the preview
            // position as usual.
            filename_error_ = false;
            Close();
        }

        /// <summary>
        /// Blocks decimal separators in all four spin boxes and the minus sign in width and height;
        /// X and Y may be negative, down to -4096.
        /// </summary>
        private void NumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ('.' == e.KeyChar || ',' == e.KeyChar || ('-' == e.KeyChar && sender != X_V && sender != Y_V))
            {
                e.Handled = true;
            }
        }
        //避免因为值为空导致的崩溃问题
        private void CheckLeaveValue(object sender, EventArgs e)
        {
            // Value still holds the last accepted number, so writing it back as Text restores what
            // the user cleared.
            NumericUpDown numericUpDown = sender as NumericUpDown;
            if (numericUpDown != null && numericUpDown.Text == "")
            {
                numericUpDown.Text = Convert.ToString(numericUpDown.Value);
            }
        }
    }
}
