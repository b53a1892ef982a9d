using System;
using System.Drawing;
using System.Windows.Forms;
using Zenrotro.Translation;

namespace Zenrotro
{
    /// <summary>
    /// 密码验证: asked before the hardware settings when UsePasswd is on. No password is known to
    /// this program, so every entry is refused; the UsePasswd setting (Software Setting) turns the
    /// check off. UserType keeps the level of the last accepted entry.
    /// </summary>
    public class PassWdFram : Form
    {
        private static EN_UserType user_type_ = EN_UserType.NormalUser;
        private TextBox passwd_ = new TextBox();
        private Label message_ = new Label();

        public static EN_UserType UserType
        {
            get { return user_type_; }
        }

        public PassWdFram()
        {
            LanguageManager lm = LanguageManager.Instance;
            Text = lm.Tr("PassWdFram", "Password");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(280, 110);
            Label label = new Label();
            label.Text = lm.Tr("PassWdFram", "Password:");
            label.SetBounds(12, 16, 80, 20);
            passwd_.SetBounds(96, 12, 170, 20);
            passwd_.UseSystemPasswordChar = true;
            message_.SetBounds(12, 44, 256, 20);
            message_.ForeColor = Color.Red;
            Button ok = new Button();
            ok.Text = lm.Tr("Common", "OK");
            ok.SetBounds(110, 74, 75, 25);
            ok.Click += new EventHandler(OK_Click);
            Button cancel = new Button();
            cancel.Text = lm.Tr("Common", "Cancel");
            cancel.SetBounds(191, 74, 75, 25);
            cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { label, passwd_, message_, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            EN_UserType user_type;
            if (Check(passwd_.Text, out user_type))
            {
                user_type_ = user_type;
                DialogResult = DialogResult.OK;
                return;
            }
            message_.Text = LanguageManager.Instance.Tr("PassWdFram", "Wrong password!");
            passwd_.SelectAll();
        }

        /// <summary>
        /// No password is stored anywhere, so none is accepted.
        /// </summary>
        public static bool Check(string passwd, out EN_UserType user_type)
        {
            user_type = EN_UserType.NormalUser;
            return false;
        }
    }
}
