/*
 * A WinForms dialog that runs a ConversionProgress job and reports on it. The constructor
 * subscribes to the job's events, Load starts the job, and Started turns on a timer that loops the
 * bar. Progress writes the percentage into the title bar, and Finished unsubscribes, marks the
 * form as done and closes it. FormClosing blocks other closes while conversion.ExportSymbol is
 * false, and otherwise asks the user whether to stop the job.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ImportOffice
{
	public class ProgressForm : System.Windows.Forms.Form
	{
		[DllImport("User32", EntryPoint="RemoveMenu")]
		private static extern int RemoveMenu(IntPtr hMenu, int nposition, int wFlags);
		[DllImport("User32", EntryPoint="GetSystemMenu")]
		private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
		[DllImport("User32", EntryPoint="GetMenuItemCount")]
		private static extern int GetMenuItemCount(IntPtr hWnd);
		private const int MF_BYPOSITION = 0x0400;
		private ConversionProgress conversion;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		public List<string> reImageList;
		int value = 0;
		private System.Windows.Forms.ProgressBar progressBar;
		/// <summary>
		/// Set only by Finished, so the Close call it makes gets past the FormClosing checks.
		/// </summary>
		private Boolean symbol_;

		public ProgressForm(ConversionProgress Conversion)
		{
			conversion = Conversion;
			InitializeComponent();
			IntPtr hMenu = GetSystemMenu(this.Handle, false);
			int menuItemCount = GetMenuItemCount(hMenu);
			conversion.Started += new ProgressEventHandler(Started);
			conversion.Progress += new ProgressEventHandler(Progress);
			conversion.Finished += new ProgressEventHandler(Finished);
			conversion.ImageLIST += new ProgressEventHandler(SetImageList);
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportOffice.ProgressForm));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar.Cursor = System.Windows.Forms.Cursors.Default;
			this.progressBar.Location = new System.Drawing.Point(4, 2);
			this.progressBar.MarqueeAnimationSpeed = 0;
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(353, 15);
			this.progressBar.Step = 0;
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar.TabIndex = 0;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(360, 27);
			this.Controls.Add(this.progressBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(376, 65);
			this.MinimizeBox = false;
			this.Name = "ProgressForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ProgressForm";
			this.Load += new System.EventHandler(this.ProgressFormLoad);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressForm_FormClosing);
			this.ResumeLayout(false);
			
		}
		private void ProgressForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs ev)
		{
           // The job has finished, so closing is allowed with no prompt.
           if(symbol_ == true)
			{
				ev.Cancel = false;
				return;
			}
            // While ExportSymbol is false, every close attempt is refused with a warning.
            if (this.conversion.ExportSymbol == false)
            {
                MessageBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("ImportOffice", "Temporarily unable to exit, please wait!"), Zenrotro.Translation.LanguageManager.Instance.Tr("ImportOffice", "Warning"));
                ev.Cancel = true;
                if (symbol_ == true)
                {
                    ev.Cancel = false;
                    return;
                }
            }
            else
            {
                // Answering Yes stops a job that is still attached and lets the form close.
                if (MessageBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("ImportOffice", "Whether to withdraw file conversion?"), Zenrotro.Translation.LanguageManager.Instance.Tr("ImportOffice", "Warning"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (conversion != null)
                    {
                        conversion.Stop();
                    }

                    ev.Cancel = false;
                    return;
                }
                else if (conversion == null)
                {
                    ev.Cancel = false;
                    return;
                }
                else
                {

                    if (symbol_ == true)
                    {
                        ev.Cancel = false;
                        return;
                    }
                    else
                    {
                        // Answering No while the job runs keeps the form open.
                        ev.Cancel = true;
                        return;
                    }
                }
            }
		}
		/// <summary>
		/// The value cycles 0, 10, …, 100. After 100 is shown it becomes 110 and resets to 0, so
		/// the bar is never given a value above 100.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			progressBar.Value = value;
			value += 10;
			if (value > 100)
				value = 0;
		}

		private void SetImageList(Object sender, ProgressEventArgs e)
		{
			reImageList = e.ImageList;
		}

		private void Started(Object sender, ProgressEventArgs e)
		{
			progressBar.Value = e.Position;
			timer1.Enabled = true;
		}

		private void Progress(Object sender, ProgressEventArgs e)
		{
			// For example, Position 1 and Maximum 3 give 33.33333, which is cut to "33.3". If the
			// current culture uses a comma as the decimal separator, no "." is found and the full
			// string is kept.
			string sitem = ((float)e.Position / (float)e.Maximum * 100f).ToString();
            if (sitem.IndexOf(".") > 0)
            {
                sitem = sitem.Substring(0, sitem.IndexOf(".") + 2);
            }
            this.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("ImportOffice", "Converting files:") + "  " + sitem + "%";
		}

		private void Finished(Object sender, ProgressEventArgs e)
		{
			// Removing a new delegate works because delegates are equal when their target and
			// method match.
			conversion.Started -= new ProgressEventHandler(Started);
			conversion.Progress -= new ProgressEventHandler(Progress);
			conversion.Finished -= new ProgressEventHandler(Finished);
			conversion.ImageLIST -= new ProgressEventHandler(SetImageList);
			conversion = null;
			timer1.Enabled = false;
			symbol_ = true;
			this.Close();
		}

		private void CancelButtonClick(Object sender, System.EventArgs e)
		{
			conversion.Stop();
		}

		private void ProgressFormLoad(object sender, System.EventArgs e)
		{
			// Starting in Load means the job's events arrive after the form's controls exist.
			conversion.Start();
		}
	}
}
