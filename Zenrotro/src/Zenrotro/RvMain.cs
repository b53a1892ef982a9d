/*
 * Runs the main window of an editor and player for LED screen programmes: it loads settings,
 * plugins and languages, builds a toolbar of node-creating buttons from the plugins, and hosts
 * each tree node's setting form in the right-hand panel. Hardware callbacks from Communications
 * (card search finished, card lost, device lost) arrive on any thread and are marshalled onto the
 * UI thread before they change the status bar. Selecting a tree node recalculates which toolbar
 * buttons are enabled, while Play, Pause and Stop switch the window between an editing layout and
 * a shrunken playback layout. Translation is event-driven, so every visible text is set again
 * whenever the language changes. Closing the form saves settings and tears down the plugins, the
 * renderer, the timing server and Communications, in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using Zenrotro.Plugin;
using Zenrotro.Data;
using Zenrotro.Translation;

namespace Zenrotro
{
    public partial class RvMain : Form
    {

        /// <summary>
        /// Win32 imports for getting the window's system menu and appending or inserting entries
        /// into it.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool AppendMenu(IntPtr hMenu, int uFlags, int uIDNewItem, string lpNewItem);
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool InsertMenu(IntPtr hMenu, int uPosition, int uFlags, int uIDNewItem, string lpNewItem);

        /// <summary>
        /// Win32 values for the system-command message and for string and separator menu-item
        /// flags, for use with the imports above.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x112;
        private const int MF_STRING = 0x0;
        private const int MF_SEPARATOR = 0x800;
        /// <summary>
        /// Delegate shapes used to re-invoke the hardware callbacks and screen commands on the UI
        /// thread through Control.Invoke.
        /// </summary>
        private delegate void IntInvokeCall(int i);
        private delegate void InvokeCall();
        private delegate void InvokeCallback();
        /// <summary>
        /// Lazily created shared window, returned by Instance.
        /// </summary>
        private static RvMain instance_;
        /// <summary>
        /// languages_ and translator_ refer to the same LanguageManager object; translator_ is used
        /// only to subscribe to the Translated event.
        /// </summary>
        private readonly LanguageManager languages_;
        private readonly PluginManager plugins_;
        private readonly ITranslator translator_;
        /// <summary>
        /// Holds the brightness read from the default setting file by InitSetting; InitNetwork
        /// later pushes it to the card if the card's value differs.
        /// </summary>
        private SyncPara sync_para_ = new SyncPara();
        /// <summary>
        /// Every plugin-created toolbar item (split buttons, their drop-down items and plain
        /// buttons), each tagged with its NodePlugin; the Enable methods, Play and OnTranslated
        /// walk this list. The Play, Pause and Stop buttons are not in it.
        /// </summary>
        private List<ToolStripItem> tool_strip_item_list_ = new List<ToolStripItem>();
        public ToolStripButton PlayBtn;
        public ToolStripButton PauseBtn;
        public ToolStripButton StopBtn;
        /// <summary>
        /// Set the first time a card search succeeds, so InitNetwork runs at most once per window.
        /// </summary>
        private bool network_is_inited_ = false;
        /// <summary>
        /// The setting form currently embedded in the right panel, or null when the publicity
        /// picture is shown instead.
        /// </summary>
        private INodeClient setting_window_clent_ = null;
        /// <summary>
        /// Set by ExitApp_Click before it closes the window.
        /// </summary>
        public bool AskedExit = false;
        private int SYSMENU_TopMost_ID = 0x1;
        /// <summary>
        /// Returns the shared window, creating it on first access. The constructor is public, so an
        /// instance built directly is not the one held here.
        /// </summary>
        public static RvMain Instance
        {
            get
            {
                if (instance_ == null)
                {
                    instance_ = new RvMain();
                }
                return instance_;
            }
        }
        public HTreeView NodeView
        {
            get
            {
                return nodeView;
            }
        }
        /// <summary>
        /// The order matters: the Communications handlers are attached before Init, so a card
        /// search that finishes during start-up already updates the status bar. The status panel is
        /// pinned to 25 pixels, and the outer size is locked by setting MaximumSize and MinimumSize
        /// to the size after Init.
        /// </summary>
        public RvMain()
        {
            InitializeComponent();
            Communications.SetNoRGBData(true);
            plugins_ = PluginManager.Instance;
            languages_ = LanguageManager.Instance;
            translator_ = languages_;
            this.FormClosed += new FormClosedEventHandler(RvMain_FormClosed);
            Communications.Instance.HandleFindCardFinish += new Communications.FindCardFinishHandle(HandleFindCardFinish);
            Communications.Instance.HandleLostDev += new Zenrotro.Communications.LostDevHandle(HandleLostDev);
            Communications.Instance.HandleLLostCard += new Zenrotro.Communications.LostCardHandle(HandleLLostCard);
            this.splitContainer2.Panel2.MaximumSize = new System.Drawing.Size(this.Width, 25);
            this.splitContainer2.Panel2.MinimumSize = new System.Drawing.Size(this.Width, 25);
            Init();
            HAppConfig.Instance.MainWindow = this;
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;
        }
        /// <summary>
        /// card_no is zero-based and is shown one-based; for example card_no 0 gives "Card 1
        /// missing!". Off the UI thread the method re-invokes itself through Invoke, which blocks
        /// the caller until the UI thread has run it.
        /// </summary>
        private void HandleLLostCard(int card_no)
        {
            if (this.InvokeRequired)
            {
                IntInvokeCall i = new IntInvokeCall(HandleLLostCard);
                this.Invoke(i, new object[] { card_no });
            }
            else
            {
                string s = languages_.Tr(typeof(RvMain).ToString(), "Card %1 missing!");
                s = s.Replace("%1", (card_no + 1).ToString());
                RunState.Text = s;
                RunState.ForeColor = Color.Red;
            }
        }
        /// <summary>
        /// Marshalled to the UI thread in the same way as HandleLLostCard, then shows the
        /// lost-device message in red.
        /// </summary>
        private void HandleLostDev()
        {
            if (this.InvokeRequired)
            {
                InvokeCall i = new InvokeCall(HandleLostDev);
                this.Invoke(i);
            }
            else
            {
                RunState.Text = languages_.Tr(typeof(RvMain).ToString(), "Lost Device!");
                RunState.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// The flag is set first, so any later path that checks it cannot run this twice. The
        /// card's network is sized from the show window, and card 0's info is read only when no
        /// card info has been loaded yet. Brightness is written only if the card's live value
        /// differs from the one read from the setting file, which avoids a needless write.
        /// </summary>
        private void InitNetwork()
        {
            network_is_inited_ = true;
            Communications.SetRedundancyPackage(HAppConfig.Instance.GetSetting2Int("RedundancyPackage"));
            Communications.SetAutomaticallyRedundancyPackage(false);
            Communications.Instance.InitNetwork(ShowWindow.Instance.Size.Width, ShowWindow.Instance.Height);
            if (Communications.Instance.CardInfoList.Count <= 0)
            {
                Communications.ReadCardInfo(0);
            }
            if (sync_para_.brightness != Communications.GetRealTimePara(EN_RealTimeParameters.Brightness))
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.Brightness, sync_para_.brightness);
            }
        }

        /// <summary>
        /// Runs only when the tree has nodes. It compares the card's live screen width and height
        /// with the show window's, and if either differs, writes both and saves them together. For
        /// example, with a 128x64 show window and a card reporting 128x32, both values are written,
        /// then SaveRealTimePara runs once.
        /// </summary>
        private void CheckRealTimePara()
        {
            if (nodeView.Nodes.Count > 0)
            {
                if (Communications.GetRealTimePara(
                    EN_RealTimeParameters.ScreenWidth) != ShowWindow.Instance.Size.Width
                    || Communications.GetRealTimePara(
                    EN_RealTimeParameters.ScreenHeight) != ShowWindow.Instance.Height)
                {
                    Communications.SetRealTimePara(
                        EN_RealTimeParameters.ScreenWidth, (uint)ShowWindow.Instance.Size.Width);
                    Communications.SetRealTimePara(
                        EN_RealTimeParameters.ScreenHeight, (uint)ShowWindow.Instance.Height);
                    Communications.SaveRealTimePara();
                }
            }
        }

        /// <summary>
        /// Returns early when no card was found, so the status text stays as it was. Otherwise it
        /// initialises the network on the first success, syncs the screen size, shows the card
        /// count in the default colour, and sets the power label when ScreenCTRL reads 0. A
        /// non-zero ScreenCTRL leaves the power label untouched.
        /// </summary>
        private void HandleFindCardFinish()
        {
            if (this.InvokeRequired)
            {
                InvokeCall i = new InvokeCall(HandleFindCardFinish);
                this.Invoke(i);
                return;
            }
            if (Communications.Instance.CardFinded <= 0)
            {
                return;
            }

            if (!network_is_inited_)
            {
                InitNetwork();
            }

            CheckRealTimePara();

            string s = languages_.Tr(typeof(RvMain).ToString(), "Find Card Finish:%1 Card Connected.");
            RunState.Text = s.Replace("%1", Communications.Instance.CardFinded.ToString());
            RunState.ForeColor = DefaultForeColor;

            if (Communications.GetRealTimePara(EN_RealTimeParameters.ScreenCTRL) == 0)
            {
                PowerState.Text = languages_.Tr(typeof(RvMain).ToString(), "The screen is off");
            }

            // The selected screen node records the last network card name from the settings, and
            // the value is written only when it changed. The adapter the search records by itself
            // is no change to the programme: the node's changed flag stays as it was.
            Zenrotro.Data.Controller screen_node = Zenrotro.Data.Node.GetScreenNode(NodeView.SelectedNode);
            if (screen_node != null)
            {
                if (screen_node.LastNetCardName != HAppConfig.Instance.GetSetting2String("last_netcard"))
                {
                    bool changed = screen_node.AttributeIsChanged;
                    screen_node.LastNetCardName = HAppConfig.Instance.GetSetting2String("last_netcard");
                    screen_node.AttributeIsChanged = changed;
                }
            }

        }

        /// <summary>
        /// Hides the form while it is minimised, so only the tray icon remains;
        /// ShowMainWindow_Click sets Visible back and restores the Normal state.
        /// </summary>
        private void FormSizeChanged(object sender, EventArgs e)
        {
            Visible = !(this.WindowState == FormWindowState.Minimized);
        }

        /// <summary>
        /// Must run before InitNetwork, because it fills sync_para_.brightness from the default
        /// setting file, and InitNetwork compares the card against that value.
        /// </summary>
        private void InitSetting()
        {
            Communications.LoadFile(HAppConfig.DefaultSettingFile());
            sync_para_.brightness = (uint)Communications.GetRealTimePara(EN_RealTimeParameters.Brightness);
        }

        /// <summary>
        /// Plugins are loaded before ToolbarInit, which reads the plugin lists. ToolbarInit runs
        /// before LanguageMenuInit because OnTranslated, subscribed there, reads PlayBtn, PauseBtn,
        /// StopBtn and the plugin item list that ToolbarInit creates.
        /// </summary>
        private void Init()
        {

            InitSetting();

            publicity_pictures_.Image = Zenrotro.Properties.Resources.publicity;
            splitContainer1.Panel2.Controls.Add(publicity_pictures_);
            plugins_.LoadPlugins(HAppConfig.PluginsDir());
            languages_.LoadDirectory(HAppConfig.LanguageDir());
            ToolbarInit();

            LanguageMenuInit();

            InitShowWindow();
            InitTreeView();
            InitMenu();
            nodeView.NodeViewEmptyEventHandler += this.NodeViewEmpty;
            TimingInstructionServer.Instance.Reload();
        }

        /// <summary>
        /// The show window's own play, pause and stop controls use the same handlers as the toolbar
        /// buttons, so both sets of controls drive the same button state and the same PlayManager.
        /// </summary>
        private void InitShowWindow()
        {
            ShowWindow.Instance.play.Click += new EventHandler(this.Play);
            ShowWindow.Instance.pause.Click += new EventHandler(this.Pause);
            ShowWindow.Instance.stop.Click += new EventHandler(this.Stop);
            ShowWindow.Instance.Show();
        }

        /// <summary>
        /// File and screen-setting commands go straight to the tree view's handlers; only Exit is
        /// handled by this form.
        /// </summary>
        private void InitMenu()
        {
            NewController.Click += new EventHandler(nodeView.NewController_Click);
            openMenuItem.Click += new EventHandler(nodeView.Open);
            saveMenuItem.Click += new EventHandler(nodeView.SaveFile);
            saveAsMenuItem.Click += new EventHandler(nodeView.SaveFileAs);
            closeMenuItem.Click += new EventHandler(nodeView.ON_Close);
            exitMenuItem.Click += new EventHandler(ONExit);
            ScreenSettingToolStripMenuItem.Click += new EventHandler(nodeView.ScreenSettingToolStripMenuItem_Click);
        }

        /// <summary>
        /// The tree view's closing handler is attached to this form's FormClosing, so it runs
        /// before RvMain_FormClosed does its cleanup.
        /// </summary>
        private void InitTreeView()
        {
            nodeView.AfterSelect += new TreeViewEventHandler(ON_AfterSelect);
            FormClosing += new FormClosingEventHandler(nodeView.RvMain_FormClosing);
            nodeView.Init();
        }

        /// <summary>
        /// Builds three groups (scene, frame and area plugins), each followed by a separator, and
        /// then the Play, Pause and Stop buttons, which start disabled. A group with several
        /// plugins becomes a split button whose main button is the first plugin, with the rest in
        /// its drop-down. A single plugin becomes a plain button, and an empty group adds only its
        /// separator.
        /// </summary>
        private void ToolbarInit()
        {
            List<NodePlugin> scene_plugins = PluginManager.Instance.GetScenePlugin();
            if (scene_plugins.Count > 1)
            {
                ToolStripSplitButton btn = new ToolStripSplitButton(scene_plugins[0].Text, scene_plugins[0].Icon);
                tool_strip_item_list_.Add(btn);
                btn.ButtonClick += new EventHandler(Toolbar_ItemClicked);
                btn.Tag = scene_plugins[0];
                for (int i = 1; i < scene_plugins.Count; i++)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(scene_plugins[i].Text, scene_plugins[i].Icon);
                    tool_strip_item_list_.Add(item);
                    item.Tag = scene_plugins[i];
                    item.Click += new EventHandler(Toolbar_ItemClicked);
                    btn.DropDownItems.Add(item);
                }
                Toolbar.Items.Add(btn);
            }
            else if (scene_plugins.Count == 1)
            {
                // Plain single-plugin buttons start with the plugin's Type as text, while split
                // buttons start with Text; OnTranslated later sets every listed item to
                // plugin.Text.
                ToolStripButton btn = new ToolStripButton(scene_plugins[0].Type, scene_plugins[0].Icon);
                tool_strip_item_list_.Add(btn);
                btn.Tag = scene_plugins[0];
                btn.Click += new EventHandler(Toolbar_ItemClicked);
                Toolbar.Items.Add(btn);
            }

            Toolbar.Items.Insert(Toolbar.Items.Count, new ToolStripSeparator());
            List<NodePlugin> frame_plugins = PluginManager.Instance.GetFramePlugin();
            if (frame_plugins.Count > 1)
            {
                ToolStripSplitButton btn = new ToolStripSplitButton(frame_plugins[0].Text, frame_plugins[0].Icon);
                tool_strip_item_list_.Add(btn);
                btn.ButtonClick += new EventHandler(Toolbar_ItemClicked);
                btn.Tag = frame_plugins[0];
                for (int i = 1; i < frame_plugins.Count; i++)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(frame_plugins[i].Text, frame_plugins[i].Icon);
                    tool_strip_item_list_.Add(item);
                    item.Tag = frame_plugins[i];
                    item.Click += new EventHandler(Toolbar_ItemClicked);
                    btn.DropDownItems.Add(item);
                }

                Toolbar.Items.Add(btn);
            }
            else if (frame_plugins.Count == 1)
            {
                ToolStripButton btn = new ToolStripButton(frame_plugins[0].Type, frame_plugins[0].Icon);
                btn.Tag = frame_plugins[0];
                btn.Click += new EventHandler(Toolbar_ItemClicked);
                Toolbar.Items.Add(btn);
                tool_strip_item_list_.Add(btn);
            }

            Toolbar.Items.Insert(Toolbar.Items.Count, new ToolStripSeparator());

            // Area plugins are split into runs of consecutive entries with equal Priority, in list
            // order. For example, priorities [1,1,2,3,3,3] give a split button with one drop-down
            // item, then a plain button, then a split button with two drop-down items. Equal
            // priorities that are not adjacent form separate groups.
            List<NodePlugin> area_palugins = PluginManager.Instance.GetAreaPlugin();
            if (area_palugins.Count > 1)
            {
                int priority1 = area_palugins[0].Priority;
                int length1 = 0;
                int i1 = 0;
                while (i1 < area_palugins.Count)
                {
                    length1 = 0;
                    // Counts how far the current run of equal priority extends; length1 is at
                    // least 1 because area_palugins[i1] itself always matches priority1.
                    for (; (i1 + length1) < area_palugins.Count; length1++)
                    {
                        if (area_palugins[i1 + length1].Priority != priority1)
                        {
                            break;
                        }
                    }
                    if (length1 > 1)
                    {
                        ToolStripSplitButton btn = new ToolStripSplitButton(area_palugins[i1].Text, area_palugins[i1].Icon);
                        btn.Tag = area_palugins[i1];
                        btn.ButtonClick += new EventHandler(Toolbar_ItemClicked);
                        tool_strip_item_list_.Add(btn);
                        for (int i = 1; i < length1; i++)
                        {
                            ToolStripMenuItem item = new ToolStripMenuItem(area_palugins[i1 + i].Text, area_palugins[i1 + i].Icon);
                            tool_strip_item_list_.Add(item);

                            item.Tag = area_palugins[i1 + i];
                            item.Click += new EventHandler(Toolbar_ItemClicked);
                            btn.DropDownItems.Add(item);
                        }
                        Toolbar.Items.Add(btn);
                    }
                    else
                    {
                        ToolStripButton btn = new ToolStripButton(area_palugins[i1].Type, area_palugins[i1].Icon);
                        btn.Tag = area_palugins[i1];
                        btn.Click += new EventHandler(Toolbar_ItemClicked);
                        Toolbar.Items.Add(btn);
                        tool_strip_item_list_.Add(btn);
                    }
                    // Skips past the whole run, then takes the next run's priority, but only while
                    // entries remain.
                    i1 += length1;
                    if (i1 < area_palugins.Count)
                    {
                        priority1 = area_palugins[i1].Priority;
                    }
                }
            }
            else if (area_palugins.Count == 1)
            {
                ToolStripButton btn = new ToolStripButton(area_palugins[0].Type, area_palugins[0].Icon);
                btn.Tag = area_palugins[0];
                btn.Click += new EventHandler(Toolbar_ItemClicked);
                Toolbar.Items.Add(btn);
                tool_strip_item_list_.Add(btn);
            }

            Toolbar.Items.Insert(Toolbar.Items.Count, new ToolStripSeparator());

            PlayBtn = new ToolStripButton();
            PlayBtn.Image = Zenrotro.Properties.Resources.play;
            PlayBtn.Click += new EventHandler(this.Play);
            Toolbar.Items.Add(PlayBtn);

            PauseBtn = new ToolStripButton();
            PauseBtn.Image = Zenrotro.Properties.Resources.pause;
            PauseBtn.Click += new EventHandler(this.Pause);
            Toolbar.Items.Add(PauseBtn);

            StopBtn = new ToolStripButton();
            StopBtn.Image = Zenrotro.Properties.Resources.stop;
            StopBtn.Click += new EventHandler(this.Stop);
            Toolbar.Items.Add(StopBtn);

            PlayBtn.Enabled = false;
            PauseBtn.Enabled = false;
            StopBtn.Enabled = false;
        }

        /// <summary>
        /// When the selected screen contains a global scene, scene plugins other than GlobalScene
        /// follow the enabled flag, and every other listed item, frame and area ones included, is
        /// disabled. Callers therefore run EnableScene before EnableFram and EnableArea, so those
        /// later calls can set frame and area items again. Without a global scene, only scene items
        /// change.
        /// </summary>
        private void EnableScene(Boolean enabled)
        {
            Boolean find_global = false;
            TreeNode scene_folder_node = Zenrotro.Data.Node.GetScreenTreeNode(nodeView.SelectedNode);
            if (scene_folder_node != null)
            {
                foreach (TreeNode scene_node in scene_folder_node.Nodes)
                {
                    Scene scene = scene_node.Tag as Scene;
                    if(scene != null && scene.GlobalScene)
                    {
                        find_global = true;
                        break;
                    } 
                }
            }
            if(find_global)
            {
                foreach (ToolStripItem item in tool_strip_item_list_)
                {
                    NodePlugin plugin = item.Tag as NodePlugin;
                    if (plugin != null && plugin.Category == Category.Scene && plugin.Type != "GlobalScene")
                    {
                        item.Enabled = enabled;
                    }else{
                        item.Enabled = false;
                    }
                }
            }else{
                foreach (ToolStripItem item in tool_strip_item_list_)
                {
                    NodePlugin plugin = item.Tag as NodePlugin;
                    if (plugin != null && plugin.Category == Category.Scene)
                    {
                        item.Enabled = enabled;
                    }
                }
            }
            

        }

        /// <summary>
        /// Sets only items whose plugin category is Frame; all other items keep their state.
        /// </summary>
        private void EnableFram(Boolean enabled)
        {
            foreach (ToolStripItem item in tool_strip_item_list_)
            {
                NodePlugin plugin = item.Tag as NodePlugin;
                if (plugin != null && plugin.Category == Category.Frame)
                {
                    item.Enabled = enabled;
                }
            }
        }

        /// <summary>
        /// Sets only items whose plugin category is Area; all other items keep their state.
        /// </summary>
        private void EnableArea(Boolean enabled)
        {
            foreach (ToolStripItem item in tool_strip_item_list_)
            {
                NodePlugin plugin = item.Tag as NodePlugin;
                if (plugin != null && plugin.Category == Category.Area)
                {
                    item.Enabled = enabled;
                }
            }
        }

        /// <summary>
        /// Stop also calls this with null arguments; it reads only nodeView.SelectedNode, so that
        /// works. A previous setting client is finished on every selection, even when the same
        /// client is returned again. The panel is swapped only for a different client, and a null
        /// client leaves the old panel content in place.
        /// </summary>
        private void ON_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (nodeView.SelectedNode == null)
            {
                return;
            }

            ShowWindow.Instance.SelectTreeNodeChang(nodeView.SelectedNode);

            Console.WriteLine("ON_AfterSelect Node = {0}", nodeView.SelectedNode.Text);
            Zenrotro.Data.Node node = nodeView.SelectedNode.Tag as Zenrotro.Data.Node;
            if (node != null)
            {
                if (setting_window_clent_ != null)
                {
                    setting_window_clent_.Finish();
                }
                INodeClient client = PluginManager.Instance.GetSettingForm(node);

                if (client != null && setting_window_clent_ != client)
                {
                    setting_window_clent_ = client;
                    Form client_form = client.Client;
                    splitContainer1.Panel2.Controls.Clear();

                    // TopLevel must be false before the form is added to Controls, because
                    // WinForms refuses to add a top-level form as a child control.
                    client_form.TopLevel = false;
                    client_form.Dock = DockStyle.Fill;
                    splitContainer1.Panel2.Controls.Add(client_form);
                    client_form.FormBorderStyle = FormBorderStyle.None;
                    client_form.ShowInTaskbar = false;
                    client_form.Show();
                }
                // Toolbar enablement is recalculated only while stopped, so selecting nodes during
                // playback or pause leaves the playback layout alone. Each branch calls
                // EnableScene first, because of how it disables non-scene items.
                if (PlayManager.Instance.Status == PlayStatus.PLAY_MODEL_STOP)
                {
                    if (node.Category == Zenrotro.Data.Category.Controller)
                    {
                        EnableScene(true);
                        EnableFram(false);
                        EnableArea(false);
                    }
                    else if (Zenrotro.Data.Category.Scene == node.Category)
                    {
                        EnableScene(true);
                        EnableFram(true);
                        EnableArea(false);
                    }
                    else if (Zenrotro.Data.Category.Frame == node.Category)
                    {
                        EnableScene(false);
                        EnableFram(true);
                        EnableArea(true);
                    }
                    else if (Zenrotro.Data.Category.Area == node.Category)
                    {
                        EnableScene(false);
                        EnableFram(false);
                        EnableArea(true);
                    }
                    else
                    {
                        EnableScene(false);
                        EnableFram(false);
                        EnableArea(false);
                    }
                    // Play is offered only when the tree contains at least one area node.
                    PlayBtn.Enabled = nodeView.HadAreaNode();
                }
            }
        }

        /// <summary>
        /// Builds one menu item per loaded language. On first run, or when no language is saved, it
        /// clears the install file's FirstTime flag and maps the installer's language number
        /// (default "1033") to a LangInfo by NsisNum, then saves that language's name. If nothing
        /// matches and nothing was saved, no translation is applied and no item is checked.
        /// </summary>
        private void LanguageMenuInit()
        {
            translator_.Translated += this.OnTranslated;
            ToolStripMenuItem ch_menu_item;
            foreach (LangInfo lang in languages_.Languages)
            {
                ch_menu_item = new ToolStripMenuItem();
                ch_menu_item.Text = lang.Name;
                ch_menu_item.CheckOnClick = true;
                ch_menu_item.Click += this.OnLanguageItemClick;
                this.languageMenuItem.DropDownItems.Add(ch_menu_item);
            }
            string selected_language = HAppConfig.Instance.GetSetting2String("language");
            {
                StringBuilder sb = new StringBuilder(500);
                // The FirstTime key defaults to "True", so a missing key or missing file counts as
                // a first run.
                HAppConfig.GetPrivateProfileString("setting", "FirstTime", "True", sb, 500, HAppConfig.GetInstallInfoFile());

                if (selected_language == null || selected_language.Length <= 0 || sb.ToString() == "True" || sb.ToString() == "")
                {
                    HAppConfig.WritePrivateProfileString("setting", "FirstTime", "False", HAppConfig.GetInstallInfoFile());
                    HAppConfig.GetPrivateProfileString("setting", "language", "1033", sb, 500, HAppConfig.GetInstallInfoFile());
                    string nsis_num = sb.ToString();
                    foreach (LangInfo lang in languages_.Languages)
                    {
                        if (lang.NsisNum == nsis_num)
                        {
                            HAppConfig.Instance.SetSetting("language", lang.Name);
                            selected_language = lang.Name;
                            break;
                        }
                    }
                }


                if (selected_language != null && selected_language.Length > 0)
                {
                    languages_.Translate(selected_language);

                    // Every drop-down item here was added above as a ToolStripMenuItem, so the
                    // typed foreach cast holds; the check state is matched by language name.
                    foreach (ToolStripMenuItem item in this.languageMenuItem.DropDownItems)
                    {
                        item.CheckState = item.Text == selected_language ? CheckState.Checked : CheckState.Unchecked;
                    }
                }
            }
        }

        /// <summary>
        /// CheckOnClick toggles the clicked item first; the loop then sets every state explicitly,
        /// so clicking the already-checked language still leaves it checked and all others
        /// unchecked.
        /// </summary>
        private void OnLanguageItemClick(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                languages_.Translate(item.Text);
                HAppConfig.Instance.SetSetting("language", item.Text);
                foreach (ToolStripMenuItem i in this.languageMenuItem.DropDownItems)
                {
                    i.CheckState = i == item ? CheckState.Checked : CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Reapplies every fixed text through the translator under the RvMain context. The status
        /// line depends on whether a card is connected at the time of the language change. Plugin
        /// items take plugin.Text, so their labels come from the plugins rather than this form's
        /// translation table.
        /// </summary>
        private void OnTranslated(object sender, TranslateEventArgs e)
        {
            this.fileMenuItem.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "&File");
            this.NewController.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "&New");
            this.openMenuItem.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "&Open");
            this.saveMenuItem.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "&Save");
            this.saveAsMenuItem.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Save As ...");
            this.closeMenuItem.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "&Close");
            this.exitMenuItem.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "&Exit");
            this.settingsMenuItem.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "&Setting");
            this.languageMenuItem.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "&Language");
            this.aboutMenuItem.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "&About");

            PlayBtn.ToolTipText = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Play");
            PauseBtn.ToolTipText = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Pause");
            StopBtn.ToolTipText = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Stop");

            ScreenSettingToolStripMenuItem.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Screen Setting");
            SoftwareSetting.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Software Setting");
            controlToolStripMenuItem.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "&Control");
            timingInstructionToolStripMenuItem.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Timing Management");
            scrennTestingToolStripMenuItem.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Screen Testing");
            brightnessSettingToolStripMenuItem.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Brightness Setting");
            this.aboutMenuItem.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "&About");


            if (Communications.Instance.CardConnected)
            {
                string s = languages_.Tr(typeof(RvMain).ToString(), "Find Card Finish:%1 Card Connected.");
                RunState.Text = s.Replace("%1", Communications.Instance.CardFinded.ToString());
            }
            else
            {
                RunState.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Receiving card is not connected");
            }
            ShowMainWindow.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Show");
            ExitApp.Text = ShowMainWindow.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Exit");

            foreach (ToolStripItem item in tool_strip_item_list_)
            {
                NodePlugin plugin = item.Tag as NodePlugin;
                if (plugin != null)
                {
                    item.Text = plugin.Text;
                }
            }

            OpenScreenBtn.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Open Screen");
            CloseScreenBtn.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Close Screen");
        }

        /// <summary>
        /// Plugins marked OverrideNewFile start a new node through NewNode; all others are added to
        /// the current tree through AddNode.
        /// </summary>
        private void Toolbar_ItemClicked(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item != null)
            {
                NodePlugin plugin = item.Tag as NodePlugin;
                if (plugin != null)
                {
                    if (plugin.OverrideNewFile)
                    {
                        nodeView.NewNode(plugin);
                    }
                    else
                    {
                        nodeView.AddNode(plugin);
                    }
                }

            }
        }

        private void SoftwareSetting_Click(object sender, EventArgs e)
        {
            SoftwareSettingFram setting_form = new SoftwareSettingFram();
            setting_form.ShowDialog();
        }

        /// <summary>
        /// Settings are saved before the plugins, renderer, timing server and Communications are
        /// torn down.
        /// </summary>
        public void RvMain_FormClosed(object sender, EventArgs e)
        {
            HAppConfig.Instance.SaveSetting(HAppConfig.GetDefaultSetting());
            plugins_.AppQuit();
            D3DRenderer.FreeRenderer();
            TimingInstructionServer.Destroy();
            Communications.Destroy();
        }

        /// <summary>
        /// Without a connected card, a non-superuser is warned; any answer other than Cancel
        /// proceeds. When passwords are enabled, the hardware dialog opens only after the password
        /// dialog returns OK.
        /// </summary>
        private void HardwareSetting_Click(object sender, EventArgs e)
        {

            if (!Communications.Instance.CardConnected && PassWdFram.UserType != EN_UserType.Superuser)
            {
                DialogResult re = MsgBox.Show(languages_.Tr(typeof(RvMain).ToString(), "LED screen system not found!"), languages_.Tr(typeof(RvMain).ToString(), "Warning"), MessageBoxButtons.RetryCancel);
                if (re == DialogResult.Cancel)
                {
                    return;
                }
            }

            if (HAppConfig.Instance.UsePasswd())
            {
                PassWdFram form = new PassWdFram();
                if (DialogResult.OK != form.ShowDialog())
                {
                    return;
                }
            }
            HardwareSetting setting_form = new HardwareSetting();
            setting_form.ShowDialog();
        }
        /// <summary>
        /// Save and Save As need at least one root node, and Close needs at least two; for example,
        /// with one screen loaded, Close stays disabled.
        /// </summary>
        private void fileMenuItem_DropDownOpening(object sender, System.EventArgs e)
        {
            saveAsMenuItem.Enabled = nodeView.Nodes.Count > 0;
            saveMenuItem.Enabled = nodeView.Nodes.Count > 0;
            closeMenuItem.Enabled = nodeView.Nodes.Count > 1;
        }
        /// <summary>
        /// StopBtn is enabled during both playback and pause, so Screen Setting is available only
        /// while stopped and with at least one node.
        /// </summary>
        private void settingsMenuItem_DropDownOpening(object sender, System.EventArgs e)
        {
            ScreenSettingToolStripMenuItem.Enabled = (0 < nodeView.Nodes.Count && !StopBtn.Enabled);
        }

        private void aboutMenuItem_Click(object sender, System.EventArgs e)
        {
            AboutWindows about_form = new AboutWindows();
            about_form.ShowDialog();
        }

        /// <summary>
        /// Freezes editing: plugin items, the tree, the setting client and the file commands are
        /// disabled, and the client is finished. The form is then collapsed to the menu, the
        /// toolbar and the window frame. new_height is menu height + toolbar height + (Height −
        /// client height); for example, 27 + 25 + 30 = 82 when the frame adds 30 pixels. Equal
        /// maximum and minimum sizes lock that height.
        /// </summary>
        public void Play(object sender, EventArgs e)
        {
            foreach (ToolStripItem item in tool_strip_item_list_)
            {
                item.Enabled = false;
            }
            PauseBtn.Enabled = true;
            StopBtn.Enabled = true;
            nodeView.Enabled = false;
            if (setting_window_clent_ != null)
            {
                setting_window_clent_.Client.Enabled = false;
                setting_window_clent_.Finish();
            }

            fileMenuItem.Enabled = false;
            NewController.Enabled = false;
            openMenuItem.Enabled = false;
            saveMenuItem.Enabled = false;
            saveAsMenuItem.Enabled = false;
            scrennTestingToolStripMenuItem.Enabled = false;
            PlayManager.Instance.Play();
            int new_height = this.menuStrip1.Height + this.Toolbar.Height
               + this.Height - this.ClientRectangle.Height;
            this.MaximumSize = new Size(this.Size.Width, new_height);
            this.MinimumSize = new Size(this.Size.Width, new_height);
        }

        /// <summary>
        /// Leaves Play enabled so it can resume playback; Stop stays available.
        /// </summary>
        public void Pause(object sender, EventArgs e)
        {
            PlayBtn.Enabled = true;
            PauseBtn.Enabled = false;
            StopBtn.Enabled = true;
            PlayManager.Instance.Pause();
        }

        /// <summary>
        /// Re-enables only the plain ToolStripButton items on the toolbar. Split buttons and
        /// drop-down items are restored afterwards by ON_AfterSelect through the Enable methods,
        /// once PlayManager reports the stopped state. The form height is fixed at 505 again.
        /// </summary>
        public void Stop(object sender, EventArgs e)
        {
            nodeView.Enabled = true;
            if (setting_window_clent_ != null)
            {
                setting_window_clent_.Client.Enabled = true;
            }

            for (int i = 0; i < Toolbar.Items.Count; i++)
            {
                ToolStripButton item = Toolbar.Items[i] as ToolStripButton;
                if (item != null)
                {
                    item.Enabled = true;
                }
            }
            PauseBtn.Enabled = false;
            StopBtn.Enabled = false;
            fileMenuItem.Enabled = true;
            NewController.Enabled = true;
            openMenuItem.Enabled = true;
            saveMenuItem.Enabled = true;
            saveAsMenuItem.Enabled = true;
            scrennTestingToolStripMenuItem.Enabled = true;
            PlayManager.Instance.Stop();

            int height = 505;
            this.MaximumSize = new Size(this.Size.Width, height);
            this.MinimumSize = new Size(this.Size.Width, height);

            ON_AfterSelect(null, null);
        }

        /// <summary>
        /// Shows the publicity picture again and drops the client reference without finishing it,
        /// so the next selection does not call Finish on it.
        /// </summary>
        private void NodeViewEmpty()
        {
            PlayBtn.Enabled = false;
            splitContainer1.Panel2.Controls.Clear();
            splitContainer1.Panel2.Controls.Add(publicity_pictures_);
            setting_window_clent_ = null;

            EnableScene(false);
            EnableFram(false);
            EnableArea(false);
        }

        private void RvMain_Activated(object sender, EventArgs e)
        {

        }

        private void RvMain_LocationChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Close raises FormClosing, then FormClosed, so this path runs the same cleanup as closing
        /// the window.
        /// </summary>
        public void ONExit(object sender, EventArgs e)
        {
            this.Close();
        }

        private void TimingInstructionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TimingInstruction time_form = new TimingInstruction();
            time_form.ShowDialog();
        }

        /// <summary>
        /// Without a connected card, the test window still opens if the user answers Yes; it is
        /// always sized from the show window.
        /// </summary>
        private void scrennTestingToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (Communications.Instance.CardConnected)
            {
                ScreenTestWindow test_form = new ScreenTestWindow(ShowWindow.Instance.Width, ShowWindow.Instance.Height);
                test_form.ShowDialog();
            }
            else
            {
                DialogResult dialog_re = MsgBox.Show(languages_.Tr(typeof(RvMain).ToString(), "LED screen system not found! Whether to enter the screen test?"), languages_.Tr(typeof(RvMain).ToString(), "Warning"), MessageBoxButtons.YesNo);
                if (dialog_re == DialogResult.Yes)
                {
                    ScreenTestWindow test_form = new ScreenTestWindow(ShowWindow.Instance.Width, ShowWindow.Instance.Height);
                    test_form.ShowDialog();
                }
            }

        }

        /// <summary>
        /// The constructor flag tells the form whether a card is connected. The dialog is disposed
        /// explicitly, because a form shown with ShowDialog is not disposed when it closes.
        /// </summary>
        private void brightnessSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Communications.Instance.CardConnected)
            {
                BrightnessSettingForm bf = new BrightnessSettingForm(true);
                bf.ShowDialog();
                bf.Dispose();
            }
            else
            {
                DialogResult dialog_re = MsgBox.Show(languages_.Tr(typeof(RvMain).ToString(), "LED screen system not found! Whether to enter the brightness setting?"), languages_.Tr(typeof(RvMain).ToString(), "Warning"), MessageBoxButtons.YesNo);
                if (dialog_re == DialogResult.Yes)
                {
                    BrightnessSettingForm bf = new BrightnessSettingForm(false);
                    bf.ShowDialog();
                    bf.Dispose();
                }
            }
        }

        /// <summary>
        /// A double-click toggles the window just as the tray menu's Show/Hide item does.
        /// </summary>
        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowMainWindow_Click(null, null);
        }

        private void NotifyMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        /// <summary>
        /// The tray item's label is set to match the action a click will take: Hide while the
        /// window is visible, Show otherwise.
        /// </summary>
        private void NotifyMenu_Opening(object sender, CancelEventArgs e)
        {
            if (Visible)
            {
                ShowMainWindow.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Hide");
            }
            else
            {
                ShowMainWindow.Text = LanguageManager.Instance.Tr(typeof(RvMain).ToString(), "Show");
            }
        }

        /// <summary>
        /// AskedExit makes repeated clicks call Close only once, and it is already true while the
        /// closing handlers run.
        /// </summary>
        private void ExitApp_Click(object sender, EventArgs e)
        {
            if (AskedExit)
            {
                return;
            }
            AskedExit = true;
            Close();
        }

        /// <summary>
        /// Restoring sets WindowState back to Normal, because FormSizeChanged hides the window when
        /// it is minimised.
        /// </summary>
        private void ShowMainWindow_Click(object sender, EventArgs e)
        {
            if (Visible)
            {
                Visible = false;
            }
            else
            {
                Visible = true;
                this.WindowState = FormWindowState.Normal;
                Activate();
            }
        }

        private void RvMain_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Every message goes to the base handler unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

        }

        /// <summary>
        /// Public and callable from any thread; it re-invokes itself on the UI thread. With a card
        /// connected, ScreenCTRL is set to 1 and saved, and the power label is cleared. Otherwise
        /// only a warning is shown.
        /// </summary>
        public void OpenScreen()
        {
            if (this.InvokeRequired)
            {
                InvokeCallback back= new InvokeCallback(OpenScreen);
                this.Invoke(back);
            }
            else
            {
                if (!Communications.Instance.CardConnected)
                {
                    MsgBox.Show(languages_.Tr(typeof(RvMain).ToString(), "Not connected device, check the device!"), HAppConfig.Instance.StringWarning);
                }
                else
                {
                    Communications.SetRealTimePara(EN_RealTimeParameters.ScreenCTRL, 1);
                    Communications.SaveRealTimePara();
                    PowerState.Text = "";
                }
            }
        }

        private void OpenScreen_Click(object sender, EventArgs e)
        {
            OpenScreen();
        }

        /// <summary>
        /// Mirrors OpenScreen, writing ScreenCTRL 0 and showing the screen-off text that
        /// HandleFindCardFinish also uses when it reads ScreenCTRL as 0.
        /// </summary>
        public void CloseScreen()
        {
            if (this.InvokeRequired)
            {
                InvokeCallback back = new InvokeCallback(CloseScreen);
                this.Invoke(back);
            }
            else
            {
                if (!Communications.Instance.CardConnected)
                {
                    MsgBox.Show(languages_.Tr(typeof(RvMain).ToString(), "Not connected device, check the device!"), HAppConfig.Instance.StringWarning);
                }
                else
                {
                    Communications.SetRealTimePara(EN_RealTimeParameters.ScreenCTRL, 0);
                    Communications.SaveRealTimePara();
                    PowerState.Text = languages_.Tr(typeof(RvMain).ToString(), "The screen is off");
                }
            }
        }

        private void CloseScreen_Click(object sender, EventArgs e)
        {
            CloseScreen();
        }
    }

}
