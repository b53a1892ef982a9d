using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Zenrotro;

namespace Zenrotro.Tests
{
    /// <summary>
    /// The started program, shared by the tests: RvMain.Instance runs on its own UI thread as
    /// Program.Main runs it, from out/ (the tests' output folder) with its plugins and language files.
    /// </summary>
    public static class App
    {
        private static Thread ui_;
        private static readonly ManualResetEvent ready_ = new ManualResetEvent(false);

        public static RvMain Main
        {
            get
            {
                lock (ready_)
                {
                    if (ui_ == null)
                    {
                        ui_ = new Thread(() =>
                        {
                            Application.Idle += Ready;
                            Application.Run(RvMain.Instance);
                        });
                        ui_.SetApartmentState(ApartmentState.STA);
                        ui_.IsBackground = true;
                        ui_.Start();
                    }
                }
                // a modal message at start (e.g. no adapter) is answered so the start goes on
                DateTime end = DateTime.Now.AddSeconds(60);
                while (!ready_.WaitOne(200) && DateTime.Now < end)
                {
                    CloseDialog(DialogResult.OK);
                }
                return RvMain.Instance;
            }
        }

        private static void Ready(object sender, EventArgs e)
        {
            Application.Idle -= Ready;
            ready_.Set();
        }

        public static void Ui(Action action)
        {
            Main.Invoke(action);
        }

        public static T Ui<T>(Func<T> func)
        {
            return (T)Main.Invoke(func);
        }

        /// <summary>
        /// Lets the UI thread handle what is queued (posted messages, timers) for about ms.
        /// </summary>
        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Ui(() => Application.DoEvents());
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The open form of type T (a dialog the UI thread is showing), waiting up to 10 s for it.
        /// </summary>
        public static T Find<T>() where T : Form
        {
            return (T)FindForm(f => f is T, 10000);
        }

        private static Form FindForm(Func<Form, bool> match, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            do
            {
                Form form = null;
                try
                {
                    form = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
                }
                catch (InvalidOperationException)
                {
                }
                if (form != null)
                {
                    return form;
                }
                Thread.Sleep(50);
            } while (DateTime.Now < end);
            return null;
        }

        /// <summary>
        /// Starts a modal dialog on the UI thread without waiting for it to close.
        /// </summary>
        public static void Begin(Action action)
        {
            Main.BeginInvoke(action);
        }

        /// <summary>
        /// Answers an open message box with result and returns its text, or null when none opens.
        /// </summary>
        public static string CloseDialog(DialogResult result, int ms = 0)
        {
            Form box = FindForm(f => f.GetType().Name == "MessageBoxForm", ms);
            if (box == null)
            {
                return null;
            }
            string text = string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text).Concat(new[] { box.Text }));
            box.Invoke(new Action(() => { box.DialogResult = result; box.Close(); }));
            return text;
        }
    }
}
