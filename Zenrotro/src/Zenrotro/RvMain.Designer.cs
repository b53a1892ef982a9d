namespace Zenrotro
{
    partial class RvMain
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RvMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewController = new System.Windows.Forms.ToolStripMenuItem();
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ScreenSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SoftwareSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.controlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timingInstructionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scrennTestingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.brightnessSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenScreenBtn = new System.Windows.Forms.ToolStripMenuItem();
            this.CloseScreenBtn = new System.Windows.Forms.ToolStripMenuItem();
            this.languageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Toolbar = new System.Windows.Forms.ToolStrip();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.nodeView = new Zenrotro.HTreeView();
            this.publicity_pictures_ = new System.Windows.Forms.PictureBox();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.NotifyMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ExitApp = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowMainWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.RunState = new System.Windows.Forms.ToolStripStatusLabel();
            this.PowerState = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.publicity_pictures_)).BeginInit();
            this.NotifyMenu.SuspendLayout();
            this.StatusStrip.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.settingsMenuItem,
            this.controlToolStripMenuItem,
            this.languageMenuItem,
            this.aboutMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(704, 27);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewController,
            this.openMenuItem,
            this.saveMenuItem,
            this.saveAsMenuItem,
            this.closeMenuItem,
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F;
            this.fileMenuItem.Size = new System.Drawing.Size(45, 23);
            this.fileMenuItem.Text = "&File";
            this.fileMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fileMenuItem.DropDownOpening += new System.EventHandler(this.fileMenuItem_DropDownOpening);
            // 
            // NewController
            // 
            this.NewController.Image = Zenrotro.Properties.Resources.screen_new;
            this.NewController.Name = "NewController";
            this.NewController.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.NewController.Size = new System.Drawing.Size(174, 24);
            this.NewController.Text = "&New";
            // 
            // openMenuItem
            // 
            this.openMenuItem.Image = Zenrotro.Properties.Resources.open;
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.openMenuItem.Size = new System.Drawing.Size(174, 24);
            this.openMenuItem.Text = "&Open";
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.Image = Zenrotro.Properties.Resources.save;
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.saveMenuItem.Size = new System.Drawing.Size(174, 24);
            this.saveMenuItem.Text = "&Save";
            // 
            // saveAsMenuItem
            // 
            this.saveAsMenuItem.Image = Zenrotro.Properties.Resources.saveas;
            this.saveAsMenuItem.Name = "saveAsMenuItem";
            this.saveAsMenuItem.Size = new System.Drawing.Size(174, 24);
            this.saveAsMenuItem.Text = "Save As ...";
            // 
            // closeMenuItem
            // 
            this.closeMenuItem.Image = Zenrotro.Properties.Resources.close;
            this.closeMenuItem.Name = "closeMenuItem";
            this.closeMenuItem.Size = new System.Drawing.Size(174, 24);
            this.closeMenuItem.Text = "&Close";
            this.closeMenuItem.Visible = false;
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Image = Zenrotro.Properties.Resources.exit;
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(174, 24);
            this.exitMenuItem.Text = "&Exit";
            // 
            // settingsMenuItem
            // 
            this.settingsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ScreenSettingToolStripMenuItem,
            this.SoftwareSetting});
            this.settingsMenuItem.Name = "settingsMenuItem";
            this.settingsMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S;
            this.settingsMenuItem.Size = new System.Drawing.Size(77, 23);
            this.settingsMenuItem.Text = "&Settings";
            this.settingsMenuItem.DropDownOpening += new System.EventHandler(this.settingsMenuItem_DropDownOpening);
            // 
            // ScreenSettingToolStripMenuItem
            // 
            this.ScreenSettingToolStripMenuItem.Image = Zenrotro.Properties.Resources.screen_setting;
            this.ScreenSettingToolStripMenuItem.Name = "ScreenSettingToolStripMenuItem";
            this.ScreenSettingToolStripMenuItem.Size = new System.Drawing.Size(194, 24);
            this.ScreenSettingToolStripMenuItem.Text = "Screen Setting";
            // 
            // SoftwareSetting
            // 
            this.SoftwareSetting.Image = Zenrotro.Properties.Resources.system_setting;
            this.SoftwareSetting.Name = "SoftwareSetting";
            this.SoftwareSetting.Size = new System.Drawing.Size(194, 24);
            this.SoftwareSetting.Text = "Software Setting";
            this.SoftwareSetting.Click += new System.EventHandler(this.SoftwareSetting_Click);
            // 
            // controlToolStripMenuItem
            // 
            this.controlToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.timingInstructionToolStripMenuItem,
            this.scrennTestingToolStripMenuItem,
            this.brightnessSettingToolStripMenuItem,
            this.OpenScreenBtn,
            this.CloseScreenBtn});
            this.controlToolStripMenuItem.Name = "controlToolStripMenuItem";
            this.controlToolStripMenuItem.Size = new System.Drawing.Size(73, 23);
            this.controlToolStripMenuItem.Text = "&Control";
            // 
            // timingInstructionToolStripMenuItem
            // 
            this.timingInstructionToolStripMenuItem.Name = "timingInstructionToolStripMenuItem";
            this.timingInstructionToolStripMenuItem.Size = new System.Drawing.Size(223, 24);
            this.timingInstructionToolStripMenuItem.Text = "Timing Management";
            this.timingInstructionToolStripMenuItem.Click += new System.EventHandler(this.TimingInstructionToolStripMenuItem_Click);
            // 
            // scrennTestingToolStripMenuItem
            // 
            this.scrennTestingToolStripMenuItem.Name = "scrennTestingToolStripMenuItem";
            this.scrennTestingToolStripMenuItem.Size = new System.Drawing.Size(223, 24);
            this.scrennTestingToolStripMenuItem.Text = "Screen Testing";
            this.scrennTestingToolStripMenuItem.Click += new System.EventHandler(this.scrennTestingToolStripMenuItem_Click);
            // 
            // brightnessSettingToolStripMenuItem
            // 
            this.brightnessSettingToolStripMenuItem.Name = "brightnessSettingToolStripMenuItem";
            this.brightnessSettingToolStripMenuItem.Size = new System.Drawing.Size(223, 24);
            this.brightnessSettingToolStripMenuItem.Text = "Brightness Setting";
            this.brightnessSettingToolStripMenuItem.Click += new System.EventHandler(this.brightnessSettingToolStripMenuItem_Click);
            // 
            // OpenScreenBtn
            // 
            this.OpenScreenBtn.Name = "OpenScreenBtn";
            this.OpenScreenBtn.Size = new System.Drawing.Size(223, 24);
            this.OpenScreenBtn.Text = "Open Screen";
            this.OpenScreenBtn.Click += new System.EventHandler(this.OpenScreen_Click);
            // 
            // CloseScreenBtn
            // 
            this.CloseScreenBtn.Name = "CloseScreenBtn";
            this.CloseScreenBtn.Size = new System.Drawing.Size(223, 24);
            this.CloseScreenBtn.Text = "Close Screen";
            this.CloseScreenBtn.Click += new System.EventHandler(this.CloseScreen_Click);
            // 
            // languageMenuItem
            // 
            this.languageMenuItem.Name = "languageMenuItem";
            this.languageMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.L;
            this.languageMenuItem.Size = new System.Drawing.Size(89, 23);
            this.languageMenuItem.Text = "&Language";
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A;
            this.aboutMenuItem.Size = new System.Drawing.Size(64, 23);
            this.aboutMenuItem.Text = "&About";
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            // 
            // Toolbar
            // 
            this.Toolbar.Location = new System.Drawing.Point(0, 27);
            this.Toolbar.Name = "Toolbar";
            this.Toolbar.Size = new System.Drawing.Size(704, 25);
            this.Toolbar.TabIndex = 1;
            this.Toolbar.Text = "toolStrip1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.nodeView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Panel2.Controls.Add(this.publicity_pictures_);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(5, 5, 8, 5);
            this.splitContainer1.Size = new System.Drawing.Size(704, 392);
            this.splitContainer1.SplitterDistance = 180;
            this.splitContainer1.TabIndex = 2;
            // 
            // nodeView
            // 
            this.nodeView.AllowDrop = true;
            this.nodeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodeView.FullRowSelect = true;
            this.nodeView.HideSelection = false;
            this.nodeView.HotTracking = true;
            this.nodeView.ItemHeight = 15;
            this.nodeView.LabelEdit = true;
            this.nodeView.Location = new System.Drawing.Point(0, 0);
            this.nodeView.Name = "nodeView";
            this.nodeView.ShowNodeToolTips = true;
            this.nodeView.Size = new System.Drawing.Size(180, 392);
            this.nodeView.TabIndex = 0;
            // 
            // publicity_pictures_
            // 
            this.publicity_pictures_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.publicity_pictures_.Image = Zenrotro.Properties.Resources.publicity;
            this.publicity_pictures_.Location = new System.Drawing.Point(5, 5);
            this.publicity_pictures_.Name = "publicity_pictures_";
            this.publicity_pictures_.Size = new System.Drawing.Size(507, 382);
            this.publicity_pictures_.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.publicity_pictures_.TabIndex = 0;
            this.publicity_pictures_.TabStop = false;
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.NotifyMenu;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "HD3000";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // NotifyMenu
            // 
            this.NotifyMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExitApp,
            this.ShowMainWindow});
            this.NotifyMenu.Name = "NotifyMenu";
            this.NotifyMenu.Size = new System.Drawing.Size(118, 52);
            this.NotifyMenu.Opening += new System.ComponentModel.CancelEventHandler(this.NotifyMenu_Opening);
            // 
            // ExitApp
            // 
            this.ExitApp.Name = "ExitApp";
            this.ExitApp.Size = new System.Drawing.Size(117, 24);
            this.ExitApp.Text = "Exit";
            this.ExitApp.Click += new System.EventHandler(this.ExitApp_Click);
            // 
            // ShowMainWindow
            // 
            this.ShowMainWindow.Name = "ShowMainWindow";
            this.ShowMainWindow.Size = new System.Drawing.Size(117, 24);
            this.ShowMainWindow.Text = "Show";
            this.ShowMainWindow.Click += new System.EventHandler(this.ShowMainWindow_Click);
            // 
            // StatusStrip
            // 
            this.StatusStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RunState,
            this.PowerState});
            this.StatusStrip.Location = new System.Drawing.Point(0, 0);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(704, 25);
            this.StatusStrip.TabIndex = 4;
            this.StatusStrip.Text = "statusStrip1";
            // 
            // RunState
            // 
            this.RunState.Name = "RunState";
            this.RunState.Size = new System.Drawing.Size(231, 20);
            this.RunState.Text = "Receiving card is not connected";
            // 
            // PowerState
            // 
            this.PowerState.ForeColor = System.Drawing.Color.Red;
            this.PowerState.Name = "PowerState";
            this.PowerState.Size = new System.Drawing.Size(0, 20);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 52);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.StatusStrip);
            this.splitContainer2.Size = new System.Drawing.Size(704, 421);
            this.splitContainer2.SplitterDistance = 392;
            this.splitContainer2.TabIndex = 5;
            // 
            // RvMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 473);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.Toolbar);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "RvMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HD3000";
            this.Load += new System.EventHandler(this.RvMain_Load);
            this.SizeChanged += new System.EventHandler(this.FormSizeChanged);
            this.Activated += new System.EventHandler(this.RvMain_Activated);
            this.LocationChanged += new System.EventHandler(this.RvMain_LocationChanged);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.publicity_pictures_)).EndInit();
            this.NotifyMenu.ResumeLayout(false);
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private HTreeView nodeView;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NewController;
        private System.Windows.Forms.ToolStripMenuItem openMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.ToolStrip Toolbar;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripMenuItem SoftwareSetting;
        private System.Windows.Forms.ToolStripMenuItem ScreenSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem controlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timingInstructionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scrennTestingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem brightnessSettingToolStripMenuItem;
        private System.Windows.Forms.PictureBox publicity_pictures_;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.StatusStrip StatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel RunState;
        private System.Windows.Forms.ContextMenuStrip NotifyMenu;
        private System.Windows.Forms.ToolStripMenuItem ExitApp;
        private System.Windows.Forms.ToolStripMenuItem ShowMainWindow;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStripMenuItem OpenScreenBtn;
        private System.Windows.Forms.ToolStripMenuItem CloseScreenBtn;
        private System.Windows.Forms.ToolStripStatusLabel PowerState;
    }
}
