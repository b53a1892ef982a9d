/*
 * Tests drive the started program's card features through its own menus and dialogs, the way a
 * user would, and check the results in three places: what card 0 reports, the default setting file
 * and the main window's status bar. Every test first waits for the card to be found. Dialogs that
 * show something modal are opened with App.Begin, so the test thread stays free to answer them,
 * and are then found with App.Find. Settings that a test changes, such as UsePasswd, the screen
 * size and the schedule file, are put back in finally blocks, because all tests share one running
 * program.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using Zenrotro.Data;

namespace Zenrotro.Tests
{
    /// <summary>
    /// The controller cards of the started program (the card stand-in's one card on this machine's
    /// adapter) and the dialogs that set them up.
    /// </summary>
    public class CardTests : IClassFixture<ProgramExit>
    {
        private static string Status()
        {
            // The label belongs to the UI thread, so its text is read there through App.Ui.
            return App.Ui(() => App.Field<ToolStripStatusLabel>(App.Main, "RunState").Text);
        }

        /// <summary>
        /// Waits (up to 20 s) until done holds on the UI thread.
        /// </summary>
        private static bool Wait(Func<bool> done)
        {
            // 400 tries, 50 ms apart, give the 20 s limit, not counting the time each UI call
            // takes; done is checked once more on every pass, so a condition that turns true on
            // the last try still counts.
            for (int i = 0; i < 400; i++)
            {
                if (App.Ui(done))
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>
        /// The card is found and its parameters read (the program's start-up read of card 0).
        /// </summary>
        private static void CardFound()
        {
            // The status text is also the failure message, so a failed wait shows the state the
            // program was stuck in.
            Assert.True(Wait(() => Status() == "Find Card Finish:1 Card Connected."), Status());
            // This pause gives the start-up read of card 0 time to finish after the status line
            // has already changed.
            Thread.Sleep(500);
        }

        private static void Menu(string name)
        {
            ToolStripMenuItem item = App.Field<ToolStripMenuItem>(App.Main, name);
            // Begin instead of Ui, because the item may open a modal dialog, and an Invoke would
            // not return until that dialog closed.
            App.Begin(() => item.PerformClick());
        }

        private static ScreenSetting1 OpenScreenSetting()
        {
            Menu("ScreenSettingToolStripMenuItem");
            return App.Find<ScreenSetting1>();
        }

        /// <summary>
        /// Screen Setting > Hardware Setting, with the password prompt off as Software Setting
        /// allows; the action runs in the open dialog, which is then closed with Exit.
        /// </summary>
        private static void WithHardwareSetting(Action<HardwareSetting> action)
        {
            // The old value is kept so the finally block can put it back; without that, later
            // tests (and the password test) would find the prompt in whatever state this left it.
            bool was = HAppConfig.Instance.GetSetting2Bool("UsePasswd");
            HAppConfig.Instance.SetSetting("UsePasswd", false);
            ScreenSetting1 screen_setting = OpenScreenSetting();
            try
            {
                // The click opens HardwareSetting modally, so it is queued instead of invoked.
                App.Begin(() => App.Field<Button>(screen_setting, "HardwareSetting").PerformClick());
                HardwareSetting form = App.Find<HardwareSetting>();
                try
                {
                    action(form);
                }
                finally
                {
                    // Exit is pressed in finally so a failed assertion does not leave the dialog
                    // open; a window left disabled would make App.Exit fail its check.
                    App.Ui(() => App.Field<Button>(form, "Exit").PerformClick());
                }
            }
            finally
            {
                // The screen setting dialog is closed only after the hardware dialog it opened, in
                // reverse order of opening.
                App.Ui(() => screen_setting.Close());
                HAppConfig.Instance.SetSetting("UsePasswd", was);
            }
        }

        /// <summary>
        /// The value of the key as card 0 reports it (read back as the program reads a card).
        /// </summary>
        private static int CardValue(EN_RealTimeParameters key)
        {
            ManualResetEvent read = new ManualResetEvent(false);
            // The handler is attached before ReadCardInfo starts, so an answer that arrives
            // quickly is not missed, and it is removed in finally so later reads do not pile up
            // handlers.
            Communications.RealTimeParaHandle handler = card_no => read.Set();
            Communications.Instance.HandleRealTimePara += handler;
            try
            {
                Communications.ReadCardInfo(0);
                // The handler only signals; the value is read afterwards from the copy the read
                // has filled in, and a card that does not answer within 5 s fails the test.
                Assert.True(read.WaitOne(5000));
            }
            finally
            {
                Communications.Instance.HandleRealTimePara -= handler;
            }
            return Communications.GetRealTimePara(key);
        }

        private static XmlElement DefaultSs()
        {
            XmlDocument doc = new XmlDocument();
            // The file is loaded again on each call, so it shows what the program last wrote;
            // backslashes in the path are turned into slashes.
            doc.Load(HAppConfig.DefaultSettingFile().Replace('\\', '/'));
            return doc.DocumentElement;
        }

        [Fact]
        public void CardIsFoundKeptAndReportedMissing()
        {
            // The wait below lasts four link checks, and the status must still read connected
            // afterwards.
            CardFound();
            // the check of the adapter's link each second keeps it connected
            Thread.Sleep(4000);
            Assert.Equal("Find Card Finish:1 Card Connected.", Status());
            // the card stops answering (the library is bound to another adapter)
            Communications.FindCardInit("\\Device\\NPF_lo");
            try
            {
                // Once the adapter is switched, the status has to turn into the missing message,
                // drawn in red.
                Assert.True(Wait(() => Status() == "Card 1 missing!"), Status());
                Assert.Equal(Color.Red, App.Ui(() => App.Field<ToolStripStatusLabel>(App.Main, "RunState").ForeColor));
            }
            finally
            {
                // The adapter the program last used is bound again even if the asserts fail, so
                // the next CardFound and the later tests have a card.
                Communications.FindCardInit(HAppConfig.Instance.GetSetting2String("last_netcard"));
            }
            CardFound();
        }

        [Fact]
        public void HardwareSettingAsksForPasswordAndRefusesIt()
        {
            CardFound();
            bool was = HAppConfig.Instance.GetSetting2Bool("UsePasswd");
            // The prompt is forced on here, which is the opposite of what WithHardwareSetting
            // does.
            HAppConfig.Instance.SetSetting("UsePasswd", true);
            ScreenSetting1 screen_setting = OpenScreenSetting();
            try
            {
                App.Begin(() => App.Field<Button>(screen_setting, "HardwareSetting").PerformClick());
                // The click has to bring up the password prompt, not the hardware dialog.
                PassWdFram passwd = App.Find<PassWdFram>();
                App.Ui(() =>
                {
                    // After the wrong password is accepted, the prompt must still be showing,
                    // which means it was refused.
                    passwd.Controls.OfType<TextBox>().First().Text = "admin";
                    ((Button)passwd.AcceptButton).PerformClick();
                });
                Assert.True(App.Ui(() => passwd.Visible));
                App.Ui(() => ((Button)passwd.CancelButton).PerformClick());
                // Cancel closes the prompt; pumping afterwards lets any queued message run, so a
                // HardwareSetting that opened late would be caught by the next check.
                Assert.True(Wait(() => !passwd.Visible));
                App.Pump(500);
                Assert.False(App.Ui(() => Application.OpenForms.OfType<HardwareSetting>().Any()));
            }
            finally
            {
                App.Ui(() => screen_setting.Close());
                HAppConfig.Instance.SetSetting("UsePasswd", was);
            }
        }

        [Fact]
        public void HardwareSettingSendsToCardAndSavesAndLoadsSettingFile()
        {
            CardFound();
            // The file is deleted before the test, so a save left over from an earlier run cannot
            // make Load pass.
            string file = HAppConfig.SettingDir().Replace('\\', '/') + "card-test.ss";
            File.Delete(file);
            WithHardwareSetting(form =>
            {
                Label status = App.Field<Label>(form, "SendStatus");
                // The polarity before the change; 1 - polarity flips 0 to 1 or 1 to 0, which is
                // the value the button click should produce.
                int polarity = Communications.GetRealTimePara(EN_RealTimeParameters.DataPolarity);
                App.Ui(() => App.Field<Button>(form, "DataPolarityBtn").PerformClick());
                App.Ui(() => App.Field<NumericUpDown>(form, "CardWidth").Value = 2);
                App.Ui(() => App.Field<Button>(form, "SendBtn").PerformClick());
                // A successful send has to reach the card's values and also the default setting
                // file, which is checked right after.
                Assert.True(Wait(() => status.Text == "Sent successfully!"), App.Ui(() => status.Text));
                Assert.Equal(1 - polarity, Communications.GetRealTimePara(EN_RealTimeParameters.DataPolarity));
                Assert.Equal((1 - polarity).ToString(), DefaultSs().GetAttribute("DataPolarity"));
                Assert.Equal("0000000000400080", DefaultSs().GetAttribute("CardInformation"));

                // Save opens a file dialog modally, so it is queued, and FileDialog then answers
                // it.
                App.Begin(() => App.Field<Button>(form, "SaveBtn").PerformClick());
                App.FileDialog(file);
                // The polarity is flipped back without sending, so the following Load can only
                // pass by restoring the saved value.
                App.Ui(() => App.Field<Button>(form, "DataPolarityBtn").PerformClick());
                Assert.Equal(polarity, Communications.GetRealTimePara(EN_RealTimeParameters.DataPolarity));
                App.Begin(() => App.Field<Button>(form, "LoadBtn").PerformClick());
                App.FileDialog(file);
                // The wait lets the loaded value arrive, since it may take some time to show up in
                // the card's values.
                Assert.True(Wait(() => Communications.GetRealTimePara(EN_RealTimeParameters.DataPolarity) == 1 - polarity));
            });
            File.Delete(file);
        }

        [Fact]
        public void SmartSettingWizardSendsModuleSetupAndTraceTable()
        {
            CardFound();
            WithHardwareSetting(hardware =>
            {
                App.Begin(() => App.Field<Button>(hardware, "SmartSettingBtn").PerformClick());
                EquipmentSmartSettings.SmartSettingsForm form = App.Find<EquipmentSmartSettings.SmartSettingsForm>();
                // Each wizard page is left through its named button, in order from gotoTab2 to
                // gotoTab7.
                Action<string> next = name => App.Ui(() => App.Field<Button>(form, name).PerformClick());
                // basic: full colour, a module 4 pixels wide
                App.Ui(() => App.Field<NumericUpDown>(form, "widthnumericUpDown").Value = 4);
                next("gotoTab2");
                // data polarity: B is the white one
                App.Ui(() => App.Field<ComboBox>(form, "dataDiaplayStatecomboBox").SelectedIndex = 2);
                next("gotoTab3");
                // OE polarity: A is brighter
                App.Ui(() => App.Field<ComboBox>(form, "OeDisplayStatuscomboBox").SelectedIndex = 1);
                next("gotoTab4");
                // colour channel: states A-D red, green, blue, black
                next("gotoTab5");
                // 2 rows per RGB group, lit 2 at a time: one round of 2 x 4 points
                App.Ui(() => App.Field<NumericUpDown>(form, "RgbRowheghtnumericUpDown").Value = 2);
                next("gotoTab6");
                App.Ui(() => App.Field<ComboBox>(form, "scanModecomboBox").SelectedIndex = 1);
                next("gotoTab7");
                DataGridView grid = App.Field<DataGridView>(form, "dataGridView1");
                // DataGridView cells have no PerformClick, so the protected OnCellClick is called
                // through reflection, after CurrentCell is set, just as a mouse click would set
                // it.
                MethodInfo click = typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic);
                for (int i = 0; i < 8; i++)
                {
                    // Eight points over a grid four wide: for example, i = 5 gives row 1, column
                    // 1.
                    int row = i / 4, col = i % 4;
                    // Queued with Begin, because the last click ends the wizard with a modal
                    // message box that an Invoke would wait on.
                    App.Begin(() =>
                    {
                        grid.CurrentCell = grid.Rows[row].Cells[col];
                        click.Invoke(grid, new object[] { new DataGridViewCellEventArgs(col, row) });
                    });
                }
                // Up to 10 s for the message box that says the wizard finished.
                Assert.Contains("Smart settings completed!", App.CloseDialog(DialogResult.OK, 10000));
                Assert.True(Wait(() => form.IsDisposed || !form.Visible));
                Assert.Equal(1, Communications.GetRealTimePara(EN_RealTimeParameters.DataA));
                Assert.Equal(1, Communications.GetRealTimePara(EN_RealTimeParameters.OE_A));
                Assert.Equal(4, Communications.GetRealTimePara(EN_RealTimeParameters.ChanleNub));
                // The three values are packed 2 bits apart: 1 | 2 << 2 | 3 << 4 is 1 | 8 | 48 =
                // 57, because << binds tighter than |.
                Assert.Equal(1 | 2 << 2 | 3 << 4, Communications.GetRealTimePara(EN_RealTimeParameters.ColorChanleSelect));
                // One point for each of the eight cells clicked above.
                Assert.Equal(8, Communications.GetRealTimePara(EN_RealTimeParameters.CoordinateNumber));
                Assert.Equal(0, Communications.GetRealTimePara(EN_RealTimeParameters.PCIndicatorTest));
            });
        }

        [Fact]
        public void BrightnessAndColourTemperatureAreSentAndSaved()
        {
            CardFound();
            Menu("brightnessSettingToolStripMenuItem");
            BrightnessSettingForm form = App.Find<BrightnessSettingForm>();
            App.Pump(500);
            TrackBar bar = App.Field<TrackBar>(form, "trackBar");
            // Whatever the bar already shows, the new value is different from it: 40 becomes 60,
            // and anything else becomes 40.
            int value = App.Ui(() => bar.Value) == 40 ? 60 : 40;
            App.Ui(() =>
            {
                App.Field<CheckBox>(form, "checkBox1").Checked = true;
                App.Field<ComboBox>(form, "ColorTempercomboBox").SelectedIndex = 3;
                bar.Value = value;
            });
            // Moving the bar sends the value straight away; no send button is pressed first.
            Assert.Equal(value, Communications.GetRealTimePara(EN_RealTimeParameters.BrightnessValue));
            App.Begin(() => App.Field<Button>(form, "SaveInfobutton").PerformClick());
            // Save opens a modal box, so it is queued and then answered here.
            Assert.Contains("Save successfully!", App.CloseDialog(DialogResult.OK, 10000));
            App.Ui(() => App.Field<Button>(form, "Cancelbutton").PerformClick());
            // CardValue reads the card again, so this checks what the card stores and not only the
            // program's copy.
            Assert.Equal(value, CardValue(EN_RealTimeParameters.BrightnessValue));
            Assert.Equal(3, Communications.GetRealTimePara(EN_RealTimeParameters.ColourTemperature));
            Assert.Equal(value.ToString(), DefaultSs().GetAttribute("BrightnessValue"));
            Assert.Equal("3", DefaultSs().GetAttribute("ColourTemperature"));

            // the program's copy is older than the card's value: opened again, the dialog shows the
            // card's value; the card then goes missing, which closes it with the card's value kept
            Communications.SetRealTimePara(EN_RealTimeParameters.BrightnessValue, (uint)(100 - value));
            Menu("brightnessSettingToolStripMenuItem");
            form = App.Find<BrightnessSettingForm>();
            bar = App.Field<TrackBar>(form, "trackBar");
            Assert.True(Wait(() => bar.Value == value), App.Ui(() => bar.Value).ToString());
            // LostDev is not public, so it is called through reflection to make the card go
            // missing.
            typeof(Communications).GetMethod("LostDev", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Communications.Instance, null);
            Assert.Contains("There is currently no equipment connection!", App.CloseDialog(DialogResult.OK, 10000));
            Assert.True(Wait(() => !form.Visible));
            // The card is found again before the final read, and that read must still give the
            // value saved earlier.
            CardFound();
            Assert.Equal(value, CardValue(EN_RealTimeParameters.BrightnessValue));
        }

        [Fact]
        public void CloseAndOpenScreenSwitchTheCardScreen()
        {
            CardFound();
            ToolStripStatusLabel power = App.Field<ToolStripStatusLabel>(App.Main, "PowerState");
            // Whatever the asserts do, finally opens the screen again, so other tests do not start
            // with it off.
            try
            {
                App.Ui(() => App.Field<ToolStripMenuItem>(App.Main, "CloseScreenBtn").PerformClick());
                Assert.Equal("The screen is off", App.Ui(() => power.Text));
                Assert.Equal(0, CardValue(EN_RealTimeParameters.ScreenCTRL));
                Assert.Equal("0", DefaultSs().GetAttribute("ScreenCTRL"));
            }
            finally
            {
                App.Ui(() => App.Field<ToolStripMenuItem>(App.Main, "OpenScreenBtn").PerformClick());
            }
            // With the screen open again, the status text is empty and the card reports 1.
            Assert.Equal("", App.Ui(() => power.Text));
            Assert.Equal(1, CardValue(EN_RealTimeParameters.ScreenCTRL));
        }

        [Fact]
        public void ScreenTestingDrawsPatternsOnTheOutput()
        {
            CardFound();
            Menu("scrennTestingToolStripMenuItem");
            ScreenTestWindow form = App.Find<ScreenTestWindow>();
            try
            {
                // grey test with a set colour
                App.Ui(() =>
                {
                    App.Field<RadioButton>(form, "appointRadioButton").Checked = true;
                    App.Field<NumericUpDown>(form, "redTab1NumberBox").Value = 200;
                    App.Field<NumericUpDown>(form, "greenTab1NumberBox").Value = 100;
                    App.Field<NumericUpDown>(form, "blueTab1NumberBox").Value = 50;
                    App.Field<Button>(form, "StartButton").PerformClick();
                });
                // the texture the output shows (renderer stand-in: width, height, BGRA pixels)
                IntPtr texture = App.Field<IntPtr>(form, "texture_");
                // The width is the first int of the texture; the pointer to the pixels sits at
                // offset 8, after the two 4-byte ints for width and height.
                Assert.Equal(App.Ui(() => ShowWindow.Instance.Width), Marshal.ReadInt32(texture));
                IntPtr pixels = Marshal.ReadIntPtr(texture, 8);
                // The first pixel in BGRA order is B 50, G 100, R 200, A 255; read as a single int
                // on a little-endian machine that gives 0xFFC86432.
                Assert.Equal(unchecked((int)0xFFC86432), Marshal.ReadInt32(pixels));
            }
            finally
            {
                App.Ui(() => form.Close());
            }
        }

        [Fact]
        public void TimingEntriesAreAddedEditedDeletedAndRunWhenDue()
        {
            CardFound();
            string schedule = HAppConfig.SettingDir().Replace('\\', '/') + "schedule.xml";
            ToolStripStatusLabel power = App.Field<ToolStripStatusLabel>(App.Main, "PowerState");
            File.Delete(schedule);
            // The screen is turned off first, so the entry that opens it has a visible effect when
            // it comes due.
            App.Ui(() => App.Field<ToolStripMenuItem>(App.Main, "CloseScreenBtn").PerformClick());
            try
            {
                Schedule(schedule, power);
            }
            finally
            {
                File.Delete(schedule);
                // After the file is deleted, the scheduler is reloaded so it stops holding the
                // test entry.
                TimingInstructionServer.Instance.Reload();
            }
        }

        private static void Schedule(string schedule, ToolStripStatusLabel power)
        {
            Menu("timingInstructionToolStripMenuItem");
            TimingInstruction form = App.Find<TimingInstruction>();
            DataGridView table = App.Field<DataGridView>(form, "InstruTable");
            Action<string, int, DateTime> entry = (button, command, time) =>
            {
                // once the user can click it: the window shown and no dialog still over it
                Button b = App.Field<Button>(form, button);
                // Waiting for CanSelect keeps the click from landing while the previous
                // InstructionAttribute is still closing.
                Assert.True(Wait(() => b.CanSelect));
                App.Begin(() => b.PerformClick());
                InstructionAttribute attribute = App.Find<InstructionAttribute>();
                App.Ui(() =>
                {
                    App.Field<ComboBox>(attribute, "Command").SelectedIndex = command;
                    App.Field<DateTimePicker>(attribute, "ExecutionTime").Value = time;
                    App.Field<Button>(attribute, "OK").PerformClick();
                });
                // closed and its ShowDialog returned: the same dialog opens again only then
                Assert.True(Wait(() => !attribute.Modal));
            };
            // two entries, the first (Close Screen in an hour) edited to Open Screen in 3 s
            entry("Add", 0, DateTime.Now.AddHours(1));
            // Two entries are added: commands 0 and 2, both due in an hour.
            entry("Add", 2, DateTime.Now.AddHours(1));
            // a click on a row: it alone is selected and current
            Action<int> click = row => App.Ui(() =>
            {
                table.ClearSelection();
                table.CurrentCell = table.Rows[row].Cells[1];
                table.Rows[row].Selected = true;
            });
            click(0);
            // Row 0 is edited to command 1, due in 3 s; the saved file has to show this entry as
            // Open Screen.
            entry("Edit", 1, DateTime.Now.AddSeconds(3));
            click(1);
            App.Begin(() => App.Field<Button>(form, "Delete").PerformClick());
            // Row 1 is deleted; the click is queued because Delete asks a Yes/No question first.
            Assert.Contains("Delete the instruction?", App.CloseDialog(DialogResult.Yes, 5000));
            // removed once the answer has reached the code that asked
            Assert.True(Wait(() => table.Rows.Count == 1));
            // "Use" ticked
            App.Ui(() => typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(table, new object[] { new DataGridViewCellEventArgs(0, 0) }));
            // OK writes the table to the schedule file, which is read back straight after.
            App.Ui(() => App.Field<Button>(form, "OK").PerformClick());
            XmlDocument doc = new XmlDocument();
            doc.Load(schedule);
            XmlElement saved = (XmlElement)doc.DocumentElement.SelectSingleNode("Attributes");
            Assert.Equal(1, doc.DocumentElement.ChildNodes.Count);
            Assert.Equal("True", saved.GetAttribute("Use"));
            Assert.Equal("Open Screen", saved.GetAttribute("CMD"));
            Assert.Equal("Unlimited", saved.GetAttribute("Week"));
            // a note written into the file by hand is passed over
            doc.DocumentElement.PrependChild(doc.CreateComment("note"));
            doc.Save(schedule);
            // The scheduler reloads the file with the comment at its head, and must still find the
            // one entry.
            TimingInstructionServer.Instance.Reload();
            // the scheduler opens the screen when the entry is due
            Assert.True(Wait(() => power.Text == ""), App.Ui(() => power.Text));
            Assert.Equal(1, CardValue(EN_RealTimeParameters.ScreenCTRL));
        }

        [Fact]
        public void ScreenSettingAppliesSizeToScreenWindowAndCard()
        {
            CardFound();
            Controller screen = App.Ui(() => (Controller)App.Main.NodeView.Nodes[0].Tag);
            Size old = App.Ui(() => screen.Size);
            // The new size always differs from the current one: a width of 320 becomes 352 and
            // anything else becomes 320, with a height of 160 in both cases.
            Size size = new Size(old.Width == 320 ? 352 : 320, 160);
            // The configured screen size is kept, so finally can restore it along with the screen
            // itself.
            int width = HAppConfig.Instance.GetSetting2Int("ScreenWidth"), height = HAppConfig.Instance.GetSetting2Int("ScreenHeight");
            try
            {
                Menu("ScreenSettingToolStripMenuItem");
                ScreenSetting1 form = App.Find<ScreenSetting1>();
                App.Ui(() =>
                {
                    App.Field<NumericUpDown>(form, "X_V").Value = 40;
                    App.Field<NumericUpDown>(form, "Width_V").Value = size.Width;
                    App.Field<NumericUpDown>(form, "Height_V").Value = size.Height;
                });
                // OK asks a Yes/No question about syncing the project, so the click is queued and
                // then answered with Yes.
                App.Begin(() => App.Field<Button>(form, "OK").PerformClick());
                Assert.Contains("synchronization to project", App.CloseDialog(DialogResult.Yes, 5000));
                Assert.True(Wait(() => !form.Visible));
                // After the dialog closes, the main window has to be enabled again, or App.Exit
                // would fail its check.
                Assert.True(App.Ui(() => App.Main.Enabled));
                Assert.Equal(size, App.Ui(() => screen.Size));
                Assert.Equal(40, App.Ui(() => screen.X));
                Assert.Equal(size, App.Ui(() => ShowWindow.Instance.Size));
                Assert.Equal(size.Width, Communications.GetRealTimePara(EN_RealTimeParameters.ScreenWidth));
                Assert.Equal(size.Height, Communications.GetRealTimePara(EN_RealTimeParameters.ScreenHeight));
                Assert.Equal(size.Width.ToString(), DefaultSs().GetAttribute("ScreenWidth"));
                Assert.Equal(size.Height.ToString(), DefaultSs().GetAttribute("ScreenHeight"));
                App.Ui(() => form.Close());
            }
            finally
            {
                App.Ui(() =>
                {
                    // The old size is put back on both the screen object and the output window,
                    // even if the asserts fail.
                    screen.Size = old;
                    ShowWindow.Instance.ScreenSizeChang(old);
                });
                HAppConfig.Instance.SetSetting("ScreenWidth", width);
                HAppConfig.Instance.SetSetting("ScreenHeight", height);
            }
        }
    }
}
