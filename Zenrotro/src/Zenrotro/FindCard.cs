/*
 * Runs a card search, then an optional read, through the shared Communications instance, and logs
 * progress into a read-only text box. The constructor snapshots the settings, subscribes to four
 * Communications events and starts a search right away. Each event handler re-invokes itself on
 * the UI thread, appends a message and, for the two finish events, re-enables buttons and stops
 * the dot timer. FormClosed unsubscribes everything and restores the snapshot unless OK_Click
 * cleared reload_setting_.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenrotro.Translation;


namespace Zenrotro
{
    /// <summary>
    /// Dialog that searches for cards and then reads them. The current settings are saved to a
    /// temporary file first, so closing without OK restores them.
    /// </summary>
    public class FindCard : Form
    {
        enum EN_State
        {
            InitState = 0,
            FindCardState,
            ReadCardState,
        };
        /// <summary>
        /// The field initializer runs before the constructor body, so the path is already set when
        /// the constructor calls SaveSetting.
        /// </summary>
        private string temp_setting_filename_ = HAppConfig.WorkDir() + "temp_setting.ss";
        /// <summary>
        /// Stays true unless OK is pressed. FormClosed then reloads the saved copy.
        /// </summary>
        private bool reload_setting_ = true;
        #region
        private IContainer components;
        /// <summary>
        /// components owns the timer, since InitializeComponent creates the timer with it, so
        /// disposing components also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private Button Find;
        private Button Read;
        private RichTextBox Info;
        private System.Windows.Forms.Timer timer;
        private Button OK;
        private Button Quit;
        /// <summary>
        /// Read starts disabled here, and OK is disabled by the Find_Click call in the constructor.
        /// Read becomes usable only after a search finishes, and OK only after a read finishes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindCard));
            this.Find = new System.Windows.Forms.Button();
            this.Read = new System.Windows.Forms.Button();
            this.Info = new System.Windows.Forms.RichTextBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.OK = new System.Windows.Forms.Button();
            this.Quit = new System.Windows.Forms.Button();
            this.SuspendLayout();

            // 
            // Find
            // 
            this.Find.Location = new System.Drawing.Point(62, 335);
            this.Find.Name = "Find";
            this.Find.Size = new System.Drawing.Size(75, 23);
            this.Find.TabIndex = 0;
            this.Find.Text = "Find Card";
            this.Find.UseVisualStyleBackColor = true;
            this.Find.Click += new System.EventHandler(this.Find_Click);
            // 
            // Read
            // 
            this.Read.Enabled = false;
            this.Read.Location = new System.Drawing.Point(143, 335);
            this.Read.Name = "Read";
            this.Read.Size = new System.Drawing.Size(79, 23);
            this.Read.TabIndex = 0;
            this.Read.Text = "Read Card";
            this.Read.UseVisualStyleBackColor = true;
            this.Read.Click += new System.EventHandler(this.Read_Click);
            // 
            // Info
            // 
            this.Info.HideSelection = false;
            this.Info.Location = new System.Drawing.Point(12, 13);
            this.Info.Name = "Info";
            this.Info.ReadOnly = true;
            this.Info.Size = new System.Drawing.Size(423, 316);
            this.Info.TabIndex = 1;
            this.Info.Text = "";
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(275, 335);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 0;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Quit
            // 
            this.Quit.Location = new System.Drawing.Point(356, 335);
            this.Quit.Name = "Quit";
            this.Quit.Size = new System.Drawing.Size(79, 23);
            this.Quit.TabIndex = 0;
            this.Quit.Text = "Quit";
            this.Quit.UseVisualStyleBackColor = true;
            this.Quit.Click += new System.EventHandler(this.Quit_Click);
            // 
            // FindCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 370);
            this.Controls.Add(this.Info);
            this.Controls.Add(this.Quit);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Read);
            this.Controls.Add(this.Find);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindCard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find Card";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FindCard_FormClosed);
            this.ResumeLayout(false);

        }
        #endregion

        public FindCard()
        {
            InitializeComponent();
            // The snapshot must be taken before Find_Click below starts any search or read.
            Communications.SaveSetting(this.temp_setting_filename_);
            // These events can arrive on other threads. Each handler re-runs itself on the UI
            // thread through Invoke.
            Communications.Instance.HandleFindCardFinish += new Communications.FindCardFinishHandle(HandleFindCardFinish);
            Communications.Instance.HandleRealTimePara += new Communications.RealTimeParaHandle(HandleRealTimePara);
            Communications.Instance.HandleReadCardFinish += new Communications.ReadCardFinishHandle(HandleReadCardFinish);
            Communications.Instance.HandleCardFinded += new Communications.CardFindedHandle(HandleCardFinded);
            // Subscribing before the direct OnTranslated call means later language changes also
            // reach the open dialog.
            LanguageManager.Instance.Translated += OnTranslated;
            OnTranslated(null, null);
            // Neither argument is used by Find_Click, so null is fine here. The call disables all
            // buttons and starts the first search and the dot timer.
            this.Find_Click(null, null);
        }

        /// <summary>
        /// card_no is zero-based and shown one higher, so card_no 0 appears as "Card 1".
        /// </summary>
        private void HandleCardFinded(int card_no)
        {
            if (!InvokeRequired)
            {
                // Four version bytes, each written in decimal followed by a dot. For example,
                // {1,2,3,4} shows as "1.2.3.4.".
                byte[] card_version = new byte[4];
                Communications.GetProbeCardFeedback(EN_ProbeCardFeedback.Version, card_version, card_version.Length);

                string version = LanguageManager.Instance.Tr(this.Name, "Version:");
                for (int j = 0; j < card_version.Length; ++j)
                {
                    version = version + card_version[j].ToString() + ".";
                }
                Info.AppendText("\n" + LanguageManager.Instance.Tr(this.Name, "Card")
                    + " " + (card_no + 1).ToString() + " "
                    + LanguageManager.Instance.Tr(this.Name, "finded.") + version);
                return;
            }
            // Invoke blocks the calling thread until the UI thread has run this method again.
            // There InvokeRequired is false, so the re-entry stops after one level.
            InvokeCallInt handle = new InvokeCallInt(HandleCardFinded);
            this.Invoke(handle, new object[] { card_no });
        }

        private void OnTranslated(Object sender, TranslateEventArgs e)
        {
            this.Text = LanguageManager.Instance.Tr(this.Name, "Find Card");
            this.Find.Text = LanguageManager.Instance.Tr(this.Name, "Find Card");
            this.Read.Text = LanguageManager.Instance.Tr(this.Name, "Read Card");
            this.OK.Text = LanguageManager.Instance.Tr(this.Name, "OK");
            this.Quit.Text = LanguageManager.Instance.Tr(this.Name, "Quit");
        }
                
        /// <summary>
        /// The translation key "\nCard " includes its leading newline, so the language table must
        /// hold the key with that exact text.
        /// </summary>
        private void HandleRealTimePara(int card_no)
        {
            if (!InvokeRequired)
            {
                this.Info.AppendText(LanguageManager.Instance.Tr(this.Name, "\nCard ") + (card_no + 1).ToString() + LanguageManager.Instance.Tr(this.Name, "  reading finished."));
                return;
            }
            InvokeCallInt handle = new InvokeCallInt(HandleRealTimePara);
            this.Invoke(handle, new object[] { card_no });
        }

        private void HandleFindCardFinish()
        {
            if (!InvokeRequired)
            {
                // A finished search enables Find and Read again. OK stays disabled until a read
                // finishes.
                this.Read.Enabled = true;
                this.Find.Enabled = true;
                // The count is read from Communications.Instance when the finish event is handled,
                // not taken from the event.
                this.Info.AppendText(LanguageManager.Instance.Tr(this.Name, "\nFinding card finished!\n") + 
                    Communications.Instance.CardFinded.ToString()+LanguageManager.Instance.Tr(this.Name, " card connected"));
                // Stops the progress dots.
                this.timer.Stop();
                return;
            }
            InvokeCall call = new InvokeCall(HandleFindCardFinish);
            this.Invoke(call);
        }

        private void HandleReadCardFinish()
        {
            if (!InvokeRequired)
            {
                this.Find.Enabled = true;
                this.Read.Enabled = true;
                // This is the only place that enables OK, so settings can be saved only after a
                // completed read.
                this.OK.Enabled = true;
                this.Info.AppendText(LanguageManager.Instance.Tr(this.Name, "\nAll card reading finished!\n"));
                this.timer.Stop();
                return;
            }
            InvokeCall call = new InvokeCall(HandleReadCardFinish);
            this.Invoke(call);
        }

        private void Find_Click(object sender, EventArgs e)
        {
            // All buttons stay disabled while searching, so a search and a read never overlap. The
            // finish handlers re-enable them.
            this.Read.Enabled = false;
            this.Find.Enabled = false;
            this.OK.Enabled = false;
            // A newline separates runs, but none is added before the first message.
            if (this.Info.Text != string.Empty)
            {
                this.Info.AppendText("\n");
            }
            this.Info.AppendText(LanguageManager.Instance.Tr(this.Name, "Begin to find card..."));
            // Only starts the search. Results come back through the four subscribed events, not as
            // a return value.
            Communications.Instance.InitFindCard();
            // The timer adds one dot per second as progress until a finish handler stops it.
            this.timer.Start();
        }

        /// <summary>
        /// Unlike Find_Click, no empty-log check is needed, because Read is enabled only after a
        /// search has already written to the log.
        /// </summary>
        private void Read_Click(object sender, EventArgs e)
        {
            this.Find.Enabled = false;
            this.Read.Enabled = false;
            this.OK.Enabled = false;
            this.Info.AppendText(LanguageManager.Instance.Tr(this.Name, "\nBegin to read..."));
            Communications.Instance.InitReadCard();
            this.timer.Start();
        }

        /// <summary>
        /// Control.Invoke takes a Delegate, so these two types match the no-argument and
        /// int-argument handlers for the re-entry calls.
        /// </summary>
        private delegate void InvokeCall();
        private delegate void InvokeCallInt(int card_no);


        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so AppendText needs no Invoke here.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            this.Info.AppendText(".");
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // The current settings are written to the default file before the form closes.
            Communications.SaveSetting(HAppConfig.DefaultSettingFile());
            // Keeps the values just read; without this, FormClosed would restore the snapshot.
            reload_setting_ = false;
            // FormClosed reads reload_setting_, so the flag must be cleared before this call.
            this.Close();
        }

        private void Quit_Click(object sender, EventArgs e)
        {
            // reload_setting_ stays true, so FormClosed loads the snapshot back, just as when the
            // title-bar close button is used.
            this.Close();
        }

        /// <summary>
        /// Communications.Instance and LanguageManager.Instance outlive this form, so without these
        /// removals they would keep calling a closed form. Removing with a new delegate works
        /// because delegates compare equal when target and method match.
        /// </summary>
        private void FindCard_FormClosed(object sender, FormClosedEventArgs e)
        {
            Communications.Instance.HandleFindCardFinish -= new Communications.FindCardFinishHandle(HandleFindCardFinish);
            Communications.Instance.HandleRealTimePara -= new Communications.RealTimeParaHandle(HandleRealTimePara);
            Communications.Instance.HandleReadCardFinish -= new Communications.ReadCardFinishHandle(HandleReadCardFinish);
            Communications.Instance.HandleCardFinded -= new Communications.CardFindedHandle(HandleCardFinded);
            LanguageManager.Instance.Translated -= OnTranslated;
            if (reload_setting_)
            {
                // Puts back the settings saved in the constructor, undoing anything the search or
                // read changed.
                Communications.LoadFile(temp_setting_filename_);
            }
        }
    }
}
