/*
 * Builds a small fixed-size dialog that shows the translated version text above one OK button,
 * which also serves as the form's accept and cancel button.
 */
using System.Drawing;
using System.Windows.Forms;
using Zenrotro.Translation;

namespace Zenrotro
{
    /// <summary>
    /// 关于: the program's version.
    /// </summary>
    public class AboutWindows : Form
    {
        public Label VersionLabel = new Label();

        public AboutWindows()
        {
            Text = LanguageManager.Instance.Tr("Zenrotro.RvMain", "About");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(300, 90);
            VersionLabel.Text = LanguageManager.Instance.Tr("Zenrotro.RvMain", "Version") + ": " + HAppConfig.Version();
            VersionLabel.SetBounds(12, 16, 276, 20);
            Button ok = new Button();
            ok.Text = LanguageManager.Instance.Tr("Common", "OK");
            ok.SetBounds(213, 54, 75, 25);
            ok.DialogResult = DialogResult.OK;
            Controls.AddRange(new Control[] { VersionLabel, ok });
            // With the same button assigned to both, Enter and Escape each press OK, so the dialog
            // gives no separate cancel result.
            AcceptButton = CancelButton = ok;
        }
    }
}
