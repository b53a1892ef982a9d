using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zenrotro;

namespace Zenrotro.Tests
{
    // Run the tests from out/ with the console runner (not `dotnet test`: its test host gives the
    // program wrong paths):
    //   cd out && MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono xunit.console.exe Zenrotro.Tests.dll -noappdomain -noshadow -parallel none [-class Zenrotro.Tests.X]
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
                            RvMain main = RvMain.Instance;
                            main.BeginInvoke(new Action(Ready));
                            Application.Run(main);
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

        private static void Ready()
        {
            // the program stops these threads when its window closes; here they must not keep the
            // test process alive once the tests are done
            Field<Thread>(Communications.Instance, "communications_thread_").IsBackground = true;
            Field<Thread>(TimingInstructionServer.Instance, "server_thread_").IsBackground = true;
            ready_.Set();
        }

        /// <summary>
        /// Closes the started program as File > Exit does, answering No to a save question, and waits
        /// for its UI thread to end: it then stops its threads and disposes its windows itself.
        /// </summary>
        public static void Exit()
        {
            if (ui_ == null)
            {
                return;
            }
            // a window left disabled (by a dialog that did not give it back) does not close
            Assert.True(Ui(() => RvMain.Instance.Enabled), "the main window is disabled");
            Begin(() => RvMain.Instance.Close());
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!ui_.Join(200))
            {
                CloseDialog(DialogResult.No);
                Assert.True(DateTime.Now < end, "the program did not end");
            }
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
            Form form = FindForm(f => f is T, 10000);
            if (form == null)
            {
                throw new InvalidOperationException(typeof(T).Name + " did not open; open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " '" + f.Text + "'")));
            }
            return (T)form;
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
        /// A private field of the program (a control of a form, a member of a singleton).
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)Get(owner, name);
        }

        /// <summary>
        /// A field of owner or of a base class, else a property (a plug-in's private members).
        /// </summary>
        public static object Get(object owner, string name)
        {
            System.Reflection.BindingFlags any = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                System.Reflection.FieldInfo f = t.GetField(name, any);
                if (f != null)
                {
                    return f.GetValue(owner);
                }
            }
            return owner.GetType().GetProperty(name, any).GetValue(owner, null);
        }

        /// <summary>
        /// Whether done holds within ms, the UI thread handling what is queued meanwhile.
        /// </summary>
        public static bool Wait(Func<bool> done, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!Ui(done) && DateTime.Now < end)
            {
                Pump(100);
            }
            return Ui(done);
        }

        /// <summary>
        /// Starts a modal dialog on the UI thread without waiting for it to close.
        /// </summary>
        public static void Begin(Action action)
        {
            Main.BeginInvoke(action);
        }

        /// <summary>
        /// Types text (a file name, or several in quotes) into the open file dialog and presses its
        /// Open/Save button.
        /// </summary>
        public static void FileDialog(string text)
        {
            AnswerCommonDialog(dialog => ((ComboBox)Get(dialog, "fileNameComboBox")).Text = text, "openSaveButton");
        }

        /// <summary>
        /// Picks the colour in the open colour dialog and presses OK.
        /// </summary>
        public static void ColorDialog(System.Drawing.Color color)
        {
            AnswerCommonDialog(dialog => ((Panel)Get(dialog, "selectedColorPanel")).BackColor = color, "okButton");
        }

        /// <summary>
        /// Fills in Mono's open common dialog (shown in its form "DialogForm"), presses its button and
        /// waits until its ShowDialog has returned: only then has the code that opened it the answer.
        /// </summary>
        private static void AnswerCommonDialog(Action<object> fill, string button)
        {
            Form form = FindForm(f => f.GetType().Name == "DialogForm" && f.Visible, 10000);
            Assert.True(form != null, "no file or colour dialog opened");
            object dialog = Get(form, "owner");
            Begin(() =>
            {
                fill(dialog);
                ((Button)Get(dialog, button)).PerformClick();
            });
            Assert.True(Wait(() => !form.Modal, 20000), "the dialog did not close");
        }

        /// <summary>
        /// Answers an open message box with result and returns its text, or null when none opens.
        /// </summary>
        public static string CloseDialog(DialogResult result, int ms = 0)
        {
            // once shown: closed before, it gives no answer
            Form box = FindForm(f => f.GetType().Name == "MessageBoxForm" && f.Visible, ms);
            if (box == null)
            {
                return null;
            }
            // Mono's message box draws its message itself (field msgbox_text), not in a control
            string text = string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text).Concat(new[] { box.Text, Field<string>(box, "msgbox_text") }));
            box.Invoke(new Action(() =>
            {
                // a click on its button ("Yes", "No", ...), as the user answers
                Button button = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == result.ToString());
                if (button != null)
                {
                    button.PerformClick();
                }
                else
                {
                    box.DialogResult = result;
                    box.Close();
                }
            }));
            // until its ShowDialog has returned: only then has the code that asked the answer (read
            // here, not through Main: boxes are answered at start and exit too)
            DateTime end = DateTime.Now.AddSeconds(10);
            while (box.Modal && DateTime.Now < end)
            {
                Thread.Sleep(20);
            }
            return text;
        }
    }

    /// <summary>
    /// Each test class ends the program it started: left open to the end of the process, its
    /// controls are disposed by Mono's finalizers, which throw there and fail the run.
    /// </summary>
    public sealed class ProgramExit : IDisposable
    {
        public void Dispose()
        {
            App.Exit();
        }
    }
}
