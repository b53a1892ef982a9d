/*
 * Drives the firmware-upgrade form through its own controls and checks what it writes to its log
 * and message boxes. UpgradeTool is one shared xUnit class fixture. Its constructor suspends the
 * main program's communications thread and shows Form1, and Dispose closes the form, restores that
 * link's callbacks and resumes the thread. Tests queue clicks with BeginInvoke, poll the Info box
 * with Wait, fill Mono file dialogs through their private fields, and close message boxes through
 * App.CloseDialog. UpgradeTests writes firmware files to the temp directory and covers probing,
 * file checks, upgrades and read-back.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Zenrotro.Tests
{
    /// <summary>
    /// The firmware-upgrade tool as Upgrade.exe runs it: Form1 on the UI thread (the test process's one:
    /// Mono's X11 driver serves all windows through one display connection). It is a program of its
    /// own, so the main program's card link (the same card library, one callback slot) waits meanwhile
    /// and gets its callbacks back afterwards.
    /// </summary>
    public class UpgradeTool : IDisposable
    {
        public Form1 Form;
        private Thread link_;
        private bool selected_;

        public UpgradeTool()
        {
            App.Ui(() => { });
            link_ = App.Field<Thread>(Communications.Instance, "communications_thread_");
            // The link thread stays suspended for the fixture's whole life; Dispose must resume
            // it, or the main program's link never runs again.
            link_.Suspend();
            // The form is built and shown inside App.Ui, so its handle belongs to the UI thread
            // and every later Invoke or BeginInvoke on it runs there.
            Form = App.Ui(() => { Form1 form = new Form1(); form.Show(); return form; });
        }

        public T Control<T>(string name)
        {
            // Reads a private field of Form1 by name, so T must match the field's declared type;
            // it also serves non-controls such as netcard_list_ and the file dialogs.
            return App.Field<T>(Form, name);
        }

        public void Begin(Action action)
        {
            // BeginInvoke only queues the action, so a click that opens a modal dialog does not
            // block the test thread; that dialog is then handled by Answer or App.CloseDialog.
            Form.BeginInvoke(action);
        }

        public void Click(string button)
        {
            Button b = Control<Button>(button);
            Begin(() => b.PerformClick());
        }

        /// <summary>
        /// The log once it holds text, waiting up to ms for it.
        /// </summary>
        public string Wait(string text, int ms = 60000)
        {
            RichTextBox info = Control<RichTextBox>("Info");
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            string log;
            // The text is read on the UI thread every 50 ms until it contains text or ms passes;
            // on timeout the Assert below fails with the last log seen. An empty text matches at
            // once, so Wait("") returns the current log.
            while (!(log = (string)Form.Invoke(new Func<string>(() => info.Text))).Contains(text) && DateTime.Now < end)
            {
                Thread.Sleep(50);
            }
            Assert.Contains(text, log);
            return log;
        }

        public void Clear()
        {
            // Invoke waits until the click has been handled, so the log is empty before the next
            // step starts waiting on it.
            Form.Invoke(new Action(() => Control<Button>("CleanInfo").PerformClick()));
        }

        /// <summary>
        /// Auto Select, once: the adapter whose card answers.
        /// </summary>
        public void Select()
        {
            // selected_ makes auto-select run only on the first call per fixture; later tests
            // reuse the adapter already chosen.
            lock (this)
            {
                if (!selected_)
                {
                    Click("AutoChooseNetcard");
                    Thread.Sleep(500);
                    ComboBox list = Control<ComboBox>("NetcardList");
                    DateTime end = DateTime.Now.AddSeconds(90);
                    // Polls for up to 90 s, after the 500 ms pause, until the adapter list is
                    // enabled again; there is no assert on timeout, and selected_ is set either
                    // way.
                    while (!(bool)Form.Invoke(new Func<bool>(() => list.Enabled)) && DateTime.Now < end)
                    {
                        Thread.Sleep(100);
                    }
                    selected_ = true;
                }
            }
        }

        /// <summary>
        /// Answers the open/save dialog the tool shows with path (Mono's file dialog).
        /// </summary>
        public void Answer(string dialog, string path)
        {
            FileDialog d = Control<FileDialog>(dialog);
            // Reads Mono FileDialog internals by field name ("form", "fileNameComboBox",
            // "openSaveButton"), so this only works against Mono's managed dialog.
            Func<string, object> field = n => typeof(FileDialog).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d);
            DateTime end = DateTime.Now.AddSeconds(10);
            Form form;
            // Waits up to 10 s for the dialog's form to exist, be visible and have a handle;
            // Invoke on it below needs that handle.
            while (((form = (Form)field("form")) == null || !form.Visible || !form.IsHandleCreated) && DateTime.Now < end)
            {
                Thread.Sleep(50);
            }
            // Types the path and presses Open/Save on the dialog's own form, as a user would.
            form.Invoke(new Action(() => { ((ComboBox)field("fileNameComboBox")).Text = path; ((Button)field("openSaveButton")).PerformClick(); }));
        }

        public void Choose(string path)
        {
            Click("ChooseUpgradeFile");
            Answer("openFileDialog1", path);
        }

        /// <summary>
        /// Upgrade of one card (card 1) or of all cards found by Probe All, through to its result.
        /// </summary>
        public string Upgrade(bool all)
        {
            Clear();
            if (all)
            {
                Click("FindAll");
                Wait("Probe is completed");
            }
            CheckBox upgrade_all = Control<CheckBox>("UpgradeAll");
            // The checkbox is set and the button clicked in one queued action, so the handler
            // reads the intended UpgradeAll state.
            Begin(() => { upgrade_all.Checked = all; Control<Button>("Upgrade").PerformClick(); });
            if (all)
            {
                // Upgrading all cards first asks for a Yes confirmation; CloseDialog answers the
                // next message box within 10 s and returns its text.
                Assert.Contains("click Yes to upgrade", App.CloseDialog(DialogResult.Yes, 10000));
            }
            Assert.Contains("do not cut off the power", App.CloseDialog(DialogResult.OK, 10000));
            return Wait("Data validation is completed, the upgrade was successful!");
        }

        public void Dispose()
        {
            // The form is closed before the link's own two handlers go back into the library, and
            // the thread resumes only after that.
            Thread.Sleep(200);
            Begin(() => Form.Close());
            Communications comm = Communications.Instance;
            Communications.SetCatchesCBFun(App.Field<Communications.RealTimeParaHandle>(comm, "cb_get_real_time_para_"), App.Field<Communications.RealTimeParaHandle>(comm, "cb_card_finded_"));
            link_.Resume();
            App.Exit();
        }
    }

    public class UpgradeTests : IClassFixture<UpgradeTool>
    {
        /// <summary>
        /// The nine bytes a valid firmware file must start with; the bad-header case writes nine
        /// zeros instead.
        /// </summary>
        private static readonly byte[] header_ = { 0xAA, 0xAB, 0xAC, 0x48, 0x44, 0x33, 0x30, 0x30, 0x30 };
        private readonly UpgradeTool tool_;
        private readonly int cards_;

        public UpgradeTests(UpgradeTool tool)
        {
            tool_ = tool;
            string n = Environment.GetEnvironmentVariable("ZENROTRO_CARDS");
            // Number of cards Probe All must report; 1 when unset, and int.Parse throws on a
            // non-number.
            cards_ = string.IsNullOrEmpty(n) ? 1 : int.Parse(n);
        }

        /// <summary>
        /// A firmware file laid out as the tool reads it: header, version 1.2.A.0, MD5 of the payload,
        /// payload (1500 bytes: two full packets and a short one).
        /// </summary>
        private static byte[] Firmware(string path, byte[] header, bool good_md5)
        {
            // Byte i is (i*7+3) truncated, e.g. i=40 gives 283, kept as 27. The file is 9 header +
            // 4 version bytes {1,2,0x0A,0} (shown 1.2.A.0) + 16 MD5 = 29 bytes, then the payload.
            byte[] payload = Enumerable.Range(0, 1500).Select(i => (byte)(i * 7 + 3)).ToArray();
            // Without good_md5 a zero-filled field stands in for the digest, and the tool is
            // expected to report corruption.
            byte[] md5 = good_md5 ? MD5.Create().ComputeHash(payload) : new byte[16];
            File.WriteAllBytes(path, header.Concat(new byte[] { 1, 2, 0x0A, 0 }).Concat(md5).Concat(payload).ToArray());
            return payload;
        }

        private static string Temp(string name)
        {
            // Fixed names under the temp directory, so each run overwrites the files of the one
            // before.
            return Path.Combine(Path.GetTempPath(), "zenrotro-upgrade-" + name);
        }

        [Fact]
        public void StartListsAdaptersAndAutoSelectPicksTheAnsweringOne()
        {
            ComboBox list = tool_.Control<ComboBox>("NetcardList");
            int count = (int)tool_.Form.Invoke(new Func<int>(() => list.Items.Count));
            Assert.True(count > 0);
            // The combo box must list as many entries as the form's private adapter collection
            // holds.
            Assert.Equal(count, tool_.Control<System.Collections.ICollection>("netcard_list_").Count);
            tool_.Select();
            Assert.DoesNotContain("Did not detect the device", tool_.Wait(""));
            tool_.Clear();
            tool_.Click("Find");
            Assert.Contains("10 times successfully, 0 times failed.", tool_.Wait("After probing!"));
        }

        [Fact]
        public void ProbeOneCardAndProbeAllShowCountAndVersion()
        {
            tool_.Select();
            tool_.Clear();
            tool_.Click("Find");
            string log = tool_.Wait("times failed.");
            Assert.Contains("Detection10:10 times successfully, 0 times failed.", log);
            // The version is four hex groups, each followed by a dot.
            Assert.Matches(new Regex(@"10:Detection Success\.Version([0-9A-F]+\.){4}"), log);
            tool_.Clear();
            tool_.Click("FindAll");
            log = tool_.Wait("Probe is completed");
            Assert.Contains("found " + cards_ + " cards.", log);
            Assert.Matches(new Regex("Section " + cards_ + @" cards found\.Version([0-9A-F]+\.){4}"), log);
        }

        [Fact]
        public void ChosenFirmwareIsCheckedThenUpgradesOneCardAndAllCards()
        {
            Label version = tool_.Control<Label>("Version");
            TextBox path = tool_.Control<TextBox>("FilePath");
            // A nine-zero header is rejected in the log alone; a wrong MD5 below raises a dialog
            // and leaves the path box empty.
            Firmware(Temp("bad-header.bin"), new byte[9], true);
            tool_.Choose(Temp("bad-header.bin"));
            tool_.Wait("Is not a valid firmware. Please select again!");
            Firmware(Temp("bad-md5.bin"), header_, false);
            tool_.Choose(Temp("bad-md5.bin"));
            Assert.Contains("File Corruption!", App.CloseDialog(DialogResult.OK, 10000));
            Assert.Equal("", (string)tool_.Form.Invoke(new Func<string>(() => path.Text)));

            Firmware(Temp("good.bin"), header_, true);
            tool_.Choose(Temp("good.bin"));
            tool_.Wait("Firmware Version:1.2.A.0.");
            Assert.Equal(Temp("good.bin"), (string)tool_.Form.Invoke(new Func<string>(() => path.Text)));
            tool_.Select();
            Assert.Contains("Card 1 erase success!", tool_.Upgrade(false));
            // With all set, Upgrade runs Probe All first, then confirms with Yes.
            Assert.Contains("Erase all the cards to complete!", tool_.Upgrade(true));

            // the chosen file gone when its upgrade begins: the error is shown and the tool is free again
            Firmware(Temp("gone.bin"), header_, true);
            tool_.Choose(Temp("gone.bin"));
            // The file is deleted only after the tool logs its selection, so it passed the checks
            // while present.
            tool_.Wait("Select the upgrade file:" + Temp("gone.bin"));
            File.Delete(Temp("gone.bin"));
            CheckBox upgrade_all = tool_.Control<CheckBox>("UpgradeAll");
            Button upgrade = tool_.Control<Button>("Upgrade");
            tool_.Begin(() => { upgrade_all.Checked = false; upgrade.PerformClick(); });
            Assert.Contains("do not cut off the power", App.CloseDialog(DialogResult.OK, 10000));
            // After the usual power warning, a second dialog names the missing file, within 20 s.
            Assert.Contains("gone.bin", App.CloseDialog(DialogResult.OK, 20000));
            // The Upgrade button must be enabled again within 10 s.
            Assert.True(App.Wait(() => upgrade.Enabled, 10000));
        }

        /// <summary>
        /// Read back is shown to an administrator only (no password exists), so the handler its button
        /// calls is called here; the card then holds exactly the payload sent, the rest erased (0xFF).
        /// </summary>
        [Fact]
        public void ReadBackHoldsWhatWasSentAndIsAnUpgradeFileAgain()
        {
            Assert.False((bool)tool_.Form.Invoke(new Func<bool>(() => tool_.Control<GroupBox>("GB_Read").Visible)));
            byte[] payload = Firmware(Temp("sent.bin"), header_, true);
            tool_.Choose(Temp("sent.bin"));
            tool_.Wait("Firmware Version:1.2.A.0.");
            tool_.Select();
            tool_.Upgrade(false);

            string read = Temp("read.bin");
            // Removed first so the file checked below comes from this read.
            File.Delete(read);
            MethodInfo handler = typeof(Form1).GetMethod("ReadData_Click", BindingFlags.Instance | BindingFlags.NonPublic);
            // The handler is invoked on the UI thread with a null sender and empty event args, as
            // if its hidden button were clicked.
            tool_.Begin(() => handler.Invoke(tool_.Form, new object[] { null, EventArgs.Empty }));
            tool_.Answer("saveFileDialog1", read);
            tool_.Wait("Reading is completed!");
            byte[] data = File.ReadAllBytes(read);
            // 29 header bytes plus 768 × 512 = 393216 bytes read back from the card, 393245 bytes
            // in all.
            Assert.Equal(29 + 768 * 512, data.Length);
            Assert.Equal(header_, data.Take(9));
            Assert.Equal(payload, data.Skip(29).Take(payload.Length));
            // Everything after byte 29 + 1500 = 1529 must be erased flash (0xFF).
            Assert.All(data.Skip(29 + payload.Length), b => Assert.Equal(0xFF, b));

            // The read-back file must be accepted again as an upgrade file, its path shown in
            // FilePath.
            tool_.Choose(read);
            tool_.Wait("Select the upgrade file:" + read);
            Assert.Equal(read, (string)tool_.Form.Invoke(new Func<string>(() => tool_.Control<TextBox>("FilePath").Text)));
        }
    }
}
