/*
 * Checks the running program's main window, language menu, settings dialog, About box and tray
 * item. The last test starts its own copy of the program under a virtual display and exits it with
 * typed keys. TesterLanguage puts a second language file in place for as long as the class runs,
 * and ProgramExit is the fixture the test classes share. Tests that change settings restore them
 * in finally blocks.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Zenrotro.Tests
{
    /// <summary>
    /// A second language, in the program's language folder while the class runs: the program lists
    /// the folder when it starts and reads the file again on each switch.
    /// </summary>
    public sealed class TesterLanguage : IDisposable
    {
        private readonly string file_ = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "language", "Tester.xml");

        public TesterLanguage()
        {
            // Translates only "&File" in the Zenrotro.RvMain context to "&Datei"; &amp; is the XML
            // escape for &.
            File.WriteAllText(file_, "<tr language=\"Tester\" NSISLanguage=\"9999\"><context name=\"Zenrotro.RvMain\"><item source=\"&amp;File\" tr=\"&amp;Datei\"/></context></tr>");
        }

        public void Dispose()
        {
            File.Delete(file_);
        }
    }

    /// <summary>
    /// Both fixtures are set up before this class's tests run, so the Tester language file is in
    /// the folder.
    /// </summary>
    public class ProgramTests : IClassFixture<TesterLanguage>, IClassFixture<ProgramExit>
    {
        [Fact]
        public void StartOpensMainAndOutputWindows()
        {
            RvMain main = App.Main;
            Assert.True(App.Ui(() => main.Visible && ShowWindow.Instance.Visible));
            // The main menu strip has five top-level items.
            Assert.Equal(5, App.Ui(() => App.Field<MenuStrip>(main, "menuStrip1").Items.Count));
            Assert.NotNull(App.Ui(() => main.NodeView.Parent));
        }

        [Fact]
        public void LanguageMenuSwitchesMenus()
        {
            ToolStripMenuItem language = App.Field<ToolStripMenuItem>(App.Main, "languageMenuItem");
            ToolStripMenuItem file = App.Field<ToolStripMenuItem>(App.Main, "fileMenuItem");
            // The items are copied on the UI thread so they can be clicked later by text.
            ToolStripItem[] items = App.Ui(() => language.DropDownItems.Cast<ToolStripItem>().ToArray());
            Assert.Contains(items, i => i.Text == "English");
            try
            {
                App.Ui(() => items.First(i => i.Text == "Tester").PerformClick());
                Assert.Equal("&Datei", App.Ui(() => file.Text));
            }
            finally
            {
                App.Ui(() => items.First(i => i.Text == "English").PerformClick());
            }
            Assert.Equal("&File", App.Ui(() => file.Text));
        }

        [Fact]
        public void SoftwareSettingIsWrittenToSettingFile()
        {
            ToolStripMenuItem menu = App.Field<ToolStripMenuItem>(App.Main, "SoftwareSetting");
            bool was = HAppConfig.Instance.GetSetting2Bool("LockShowWindow");
            try
            {
                App.Begin(() => menu.PerformClick());
                SoftwareSettingFram form = App.Find<SoftwareSettingFram>();
                // The assertions below tie Checks[4] to LockShowWindow and Checks[1] to
                // SavePrompt.
                App.Ui(() => { form.Checks[4].Checked = !was; form.Checks[1].Checked = false; form.AcceptButton.PerformClick(); });
                // Writes the settings to the default file straight away so they can be read back;
                // the path's backslashes become slashes before loading.
                App.Ui(() => HAppConfig.Instance.SaveSetting(HAppConfig.GetDefaultSetting()));
                XmlDocument doc = new XmlDocument();
                doc.Load(HAppConfig.GetDefaultSetting().Replace('\\', '/'));
                // The settings are attributes of the root element's first child.
                Assert.Equal(!was, bool.Parse(doc.DocumentElement.FirstChild.Attributes["LockShowWindow"].Value));

                // Reset shows the defaults, Cancel drops them
                Assert.True(App.Wait(() => !form.Modal, 10000));
                App.Begin(() => menu.PerformClick());
                SoftwareSettingFram again = App.Find<SoftwareSettingFram>();
                App.Ui(() => again.Controls.OfType<Button>().First(b => b.Text == "Reset").PerformClick());
                Assert.True(App.Ui(() => again.Checks[1].Checked));
                App.Ui(() => ((Button)again.CancelButton).PerformClick());
                Assert.True(App.Wait(() => !again.Modal, 10000));
                Assert.False(HAppConfig.Instance.GetSetting2Bool("SavePrompt"));
            }
            finally
            {
                // Restores the old LockShowWindow value and sets SavePrompt back to true, the
                // value Reset shows.
                HAppConfig.Instance.SetSetting("LockShowWindow", was);
                HAppConfig.Instance.SetSetting("SavePrompt", true);
            }
        }

        [Fact]
        public void AboutShowsVersion()
        {
            App.Begin(() => App.Field<ToolStripMenuItem>(App.Main, "aboutMenuItem").PerformClick());
            AboutWindows about = App.Find<AboutWindows>();
            Assert.Contains(HAppConfig.Version(), App.Ui(() => about.VersionLabel.Text));
            App.Ui(() => about.Close());
        }

        [Fact]
        public void TrayShowHideTogglesMainWindow()
        {
            ToolStripMenuItem show = App.Field<ToolStripMenuItem>(App.Main, "ShowMainWindow");
            // The first click hides the main window and the second shows it again.
            App.Ui(() => show.PerformClick());
            Assert.False(App.Ui(() => App.Main.Visible));
            App.Ui(() => show.PerformClick());
            Assert.True(App.Ui(() => App.Main.Visible));
        }

        /// <summary>
        /// File > Exit in a program started on its own (a copy of out/): the settings file is
        /// written and the process ends.
        /// </summary>
        [Fact]
        public void ExitWritesSettingsAndEnds()
        {
            string dir = Path.Combine(Path.GetTempPath(), "zenrotro-exit-" + Guid.NewGuid().ToString("N"));
            string app = Path.GetDirectoryName(typeof(RvMain).Assembly.Location);
            // Copies the program folder, all subfolders included, except its setting folder; the
            // copy gets a fresh settings file below.
            foreach (string f in Directory.GetFiles(app, "*", SearchOption.AllDirectories).Where(f => !f.Contains(Path.DirectorySeparatorChar + "setting" + Path.DirectorySeparatorChar)))
            {
                string to = Path.Combine(dir, f.Substring(app.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
            Directory.CreateDirectory(Path.Combine(dir, "setting"));
            // Seeds the settings with the save and delete prompts off and no language attribute.
            File.WriteAllText(Path.Combine(dir, "setting", "setting.xml"), "<HD3000><Setting SavePrompt=\"false\" DeletePrompt=\"false\" UsePasswd=\"true\"/></HD3000>");
            // on a display of its own, where File > Exit is typed as a user would
            // (typed again while it runs: on a busy machine the first keys may come before its menu is ready)
            string script = "mono Zenrotro.exe & w=$(xdotool search --sync --onlyvisible --pid $! --name HD3000 | head -1); "
                + "for i in $(seq 30); do sleep 3; kill -0 $! 2>/dev/null || exit 0; timeout 5 xdotool windowfocus --sync $w key Escape alt+f; sleep 1; timeout 5 xdotool key e; done; kill $!; exit 1";
            // xvfb-run -a picks a free display number; the script exits 0 only if the program ends
            // on its own, and otherwise kills it after 30 rounds and exits 1.
            ProcessStartInfo psi = new ProcessStartInfo("xvfb-run", "-a bash -c '" + script + "'") { WorkingDirectory = dir, UseShellExecute = false };
            // MONO_IOMAP=all makes Mono match file paths without regard to case.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                // Allows 150 seconds, enough for the script's 30 rounds of waits and key presses.
                Assert.True(p.WaitForExit(150000));
                Assert.Equal(0, p.ExitCode);
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(dir, "setting", "setting.xml"));
            // The seeded file had no language attribute, so its presence shows that the program
            // wrote the settings while exiting.
            Assert.NotNull(doc.DocumentElement.FirstChild.Attributes["language"]);
        }
    }
}
