/*
 * Dialog that loads HAppConfig's bool and redundancy settings into controls and writes them back
 * when OK is pressed. BOOL_KEYS and BOOL_TEXTS run in step: checkbox i shows text i and stores
 * under key i. Cancel, or closing the window, stores nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenrotro.Translation;

namespace Zenrotro
{
    /// <summary>
    /// 软件设置: the HAppConfig settings the program reads; they are saved to setting.xml on exit.
    /// </summary>
    public class SoftwareSettingFram : Form
    {
        /// <summary>
        /// Order matters: OK_Click reads Checks[3] as Topmost, and Reset_Click sets indices 0 to 2,
        /// which are the delete prompt, the save prompt and the password setting.
        /// </summary>
        private static readonly string[] BOOL_KEYS = { "DeletePrompt", "SavePrompt", "UsePasswd", "Topmost", "LockShowWindow", "NoRGBData", "AutomaticallyRedundancyPackage" };
        private static readonly string[] BOOL_TEXTS = { "Prompt before delete", "Prompt before save", "Use password", "Output window on top", "Lock output window", "No RGB data", "Automatic redundancy package" };
        public CheckBox[] Checks = new CheckBox[BOOL_KEYS.Length];
        public NumericUpDown Redundancy = new NumericUpDown();

        public SoftwareSettingFram()
        {
            LanguageManager lm = LanguageManager.Instance;
            Text = lm.Tr("SoftwareSetting", "Software Setting");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            int y = 12;
            // Rows are 26 pixels apart starting at y = 12. With seven keys, y leaves the loop at
            // 194, which puts the buttons at 230 and the client height at 266.
            for (int i = 0; i < BOOL_KEYS.Length; i++, y += 26)
            {
                Checks[i] = new CheckBox();
                Checks[i].Text = lm.Tr("SoftwareSetting", BOOL_TEXTS[i]);
                Checks[i].SetBounds(12, y, 280, 22);
                Controls.Add(Checks[i]);
            }
            Label label = new Label();
            label.Text = lm.Tr("SoftwareSetting", "Redundancy package");
            label.SetBounds(12, y + 3, 180, 20);
            Redundancy.SetBounds(196, y, 96, 20);
            // The limits are set before ShowSetting assigns Value, which throws outside
            // Minimum..Maximum.
            Redundancy.Minimum = 0;
            Redundancy.Maximum = 100;
            Button reset = NewButton(lm.Tr("SoftwareSetting", "Reset"), 12, y + 36);
            reset.Click += new EventHandler(Reset_Click);
            Button ok = NewButton(lm.Tr("Common", "OK"), 136, y + 36);
            ok.Click += new EventHandler(OK_Click);
            Button cancel = NewButton(lm.Tr("Common", "Cancel"), 217, y + 36);
            cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { label, Redundancy });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(304, y + 72);
            ShowSetting();
        }

        private Button NewButton(string text, int x, int y)
        {
            Button b = new Button();
            b.Text = text;
            b.SetBounds(x, y, 75, 25);
            // Buttons join Controls here, which is why the later AddRange lists only the label and
            // Redundancy.
            Controls.Add(b);
            return b;
        }

        private void ShowSetting()
        {
            for (int i = 0; i < BOOL_KEYS.Length; i++)
            {
                Checks[i].Checked = HAppConfig.Instance.GetSetting2Bool(BOOL_KEYS[i]);
            }
            // Clamped to 0..100 so that a stored value out of range does not make the Value setter
            // throw; for example, 250 shows as 100.
            Redundancy.Value = Math.Max(0, Math.Min(100, HAppConfig.Instance.GetSetting2Int("RedundancyPackage")));
        }

        /// <summary>
        /// Leaves the other checkboxes and Redundancy untouched and stores nothing until OK is
        /// pressed.
        /// </summary>
        private void Reset_Click(object sender, EventArgs e)
        {
            // the defaults of HAppConfig.ResetSetting, stored by OK
            Checks[0].Checked = Checks[1].Checked = Checks[2].Checked = true;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < BOOL_KEYS.Length; i++)
            {
                HAppConfig.Instance.SetSetting(BOOL_KEYS[i], Checks[i].Checked);
            }
            HAppConfig.Instance.SetSetting("RedundancyPackage", (int)Redundancy.Value);
            // Applied to the open output window at once, not only stored.
            ShowWindow.Instance.TopMost = Checks[3].Checked;
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
