/*
 * Every overload ends in the five-argument Show. When no owner is given, it makes the main window
 * the owner once that window has a handle, and shows the box on that window's thread when called
 * from another thread.
 */
using System.Windows.Forms;

namespace Zenrotro
{
    /// <summary>
    /// 消息框: MessageBox owned by the given window, or by the main window when none is given.
    /// </summary>
    public static class MsgBox
    {
        public static DialogResult Show(string text)
        {
            return Show(null, text, "", MessageBoxButtons.OK);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(null, text, caption, MessageBoxButtons.OK);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(null, text, caption, buttons);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return Show(owner, text, caption, MessageBoxButtons.OK);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            Control main = HAppConfig.Instance.MainWindow as Control;
            // Invoke needs a created handle; until one exists, the box is shown without an owner.
            if (owner == null && main != null && main.IsHandleCreated)
            {
                if (main.InvokeRequired)
                {
                    // Invoke blocks this thread until the user closes the box, then hands back its
                    // result.
                    return (DialogResult)main.Invoke(new System.Func<DialogResult>(() => MessageBox.Show(main, text, caption, buttons)));
                }
                owner = main;
            }
            return owner == null ? MessageBox.Show(text, caption, buttons) : MessageBox.Show(owner, text, caption, buttons);
        }
    }
}
