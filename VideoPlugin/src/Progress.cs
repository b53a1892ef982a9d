/*
 * Shows a fixed-size progress window while a list of video files is tested one at a time and added
 * under a tree node. SetParam stores the files and the node and resets the bar. InsertStart tests
 * the file at the current index through VideoPlayer.Instance.TestVideo. InsertResult takes a test
 * outcome, advances the index, then either warns about an unsupported file or inserts a video
 * node, and calls InsertStart again. Once the index passes the last file, the window hides, the
 * index returns to zero and VideoPlugin.Instance.InsertFinish receives the node.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

using Zenrotro;
using Zenrotro.Translation;

namespace VideoPlugin
{
    public class Progress : Form
    {
        [DllImport("User32", SetLastError = false, CharSet = CharSet.Auto)]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, int bRevert);

        [DllImport("User32", SetLastError = false, CharSet = CharSet.Auto)]
        private static extern int RemoveMenu(IntPtr hMenu, int nPosition, int wFlags);

        /// <summary>
        /// Win32 flag telling RemoveMenu that its second argument is a position in the menu, not a
        /// command id.
        /// </summary>
        private readonly int MF_BYPOSITION = 0x400;
        private string[] filenames_ = null;
        private TreeNode frameNode_ = null;
        private static Progress instance_ = null;

        /// <summary>
        /// Index of the next file to test. InsertResult advances it and InsertStart sets it back to
        /// zero once every file is handled.
        /// </summary>
        private int fileIndex_ = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar LoadProgress;

        public static Progress Instance
        {
            get
            {
                if ( instance_ == null )
                {
                    instance_ = new Progress();
                }
                return instance_;
            }
        }

        public Progress()
        {
            InitializeComponent();

            MaximizeBox = false;
            MinimizeBox = false;
            IntPtr hMenu = GetSystemMenu( this.Handle, 0 );
            // Removes the system-menu entry at position six, counted by position because of
            // MF_BYPOSITION.
            RemoveMenu(hMenu, 6, MF_BYPOSITION);

            this.Text = LanguageManager.Instance.Tr("VideoClient","Loading Video Files...");
        }
        public void SetParam(string[] filenames,TreeNode frameNode)
        {
            filenames_ = filenames;
            frameNode_ = frameNode;
            // With either argument null the bar is left as it was, and InsertStart then does
            // nothing.
            if ( filenames_ == null || frameNode_ == null )
            {
                return;
            }

            LoadProgress.Value = 0;
            LoadProgress.Maximum = filenames_.Length;
        }
        public void InsertStart()
        {
            if ( filenames_ == null || frameNode_ == null )
            {
                return ;
            }

            if ( filenames_.Length < 1 )
            {
                return ;
            }
            if (fileIndex_ < filenames_.Length)
            {
                // The bar counts the file being tested. With three files, index 0 shows 1 and
                // index 2 shows 3, which equals Maximum.
                int value = fileIndex_ + 1;
                if (value < 0 || value > filenames_.Length)
                {
                    value = filenames_.Length;
                }
                LoadProgress.Value = value;
                VideoPlayer.Instance.TestVideo(1,filenames_[fileIndex_]);
            }
            else
            {
                Visible = false;
                // Mono gives the owner of a modal dialog back only when it closes, not when hidden
                if (Owner != null)
                {
                    Owner.Enabled = true;
                }
                fileIndex_ = 0;
                VideoPlugin.Instance.InsertFinish(frameNode_);
            }
        }
        public void InsertResult(int id,bool ret,uint totalTimes)
        {
            if ( filenames_ == null )
            {
                return ;
            }

            // The post-increment reads the name at the old index, so the following InsertStart
            // moves on to the next file.
            string filename= filenames_[fileIndex_++];
            if ( ret == false )
            {
                string temp = new FileInfo(filename).Name + 
                    "\n" + LanguageManager.Instance.Tr("VideoClient","Don't Support the Video Format!");
                MsgBox.Show( temp, LanguageManager.Instance.Tr("VideoClient","Warning"));
                InsertStart();
                return;
            }
            VideoPlugin.Instance.InsertVideoNode(filename,frameNode_,totalTimes);
            InsertStart();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Progress));
            this.LoadProgress = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // LoadProgress
            // 
            this.LoadProgress.Location = new System.Drawing.Point(12, 12);
            this.LoadProgress.Name = "LoadProgress";
            this.LoadProgress.Size = new System.Drawing.Size(359, 24);
            this.LoadProgress.TabIndex = 0;
            // 
            // Progress
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(384, 52);
            this.Controls.Add(this.LoadProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(390, 80);
            this.MinimumSize = new System.Drawing.Size(390, 80);
            this.Name = "Progress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Progress";
            this.ResumeLayout(false);
        }

    }
}
