/*
 * Drives the running program's UI on its UI thread through the App helpers. Each test builds a
 * screen, scene and frame through the tree view and adds clock, count-time, text or photo areas.
 * It then reaches private fields and methods by reflection to check what the editor forms store
 * and what the output window's renders draw. NewFrame must run first, because AddArea and the
 * plug-in forms act on the node it leaves selected. Pictures are compared with Fingerprint, which
 * joins the size with an MD5 of the pixels, so two images match only when every pixel matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zenrotro.Data;
using Zenrotro.Plugin;

namespace Zenrotro.Tests
{
    /// <summary>
    /// Clock, count time, text and photo areas (plug-ins ClockPlugin, CalculateTimePlugin,
    /// TextPlugin, PhotoPlugin) and playback, in the started program.
    /// </summary>
    public class ContentTests : IClassFixture<ProgramExit>
    {
        /// <summary>
        /// Reaches both public and private instance members, so the tests can call protected
        /// handlers and read private fields.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static object Call(object owner, string name, params object[] args)
        {
            // GetMethod looks the method up by name alone. If the name is overloaded it throws
            // AmbiguousMatchException, and if no method has that name Invoke fails on the null it
            // returns.
            return owner.GetType().GetMethod(name, Any).Invoke(owner, args);
        }

        /// <summary>
        /// A mouse click on a check box: it toggles and raises Click.
        /// </summary>
        private static void Click(Control control)
        {
            // OnClick is protected, so it is invoked by reflection. Invoke on a virtual method
            // runs the override of the control's runtime type, so a CheckBox handles the click as
            // its own.
            typeof(Control).GetMethod("OnClick", Any).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// A new 256 x 128 screen > scene > frame made through the tree's own AddNode, the frame
        /// sized by the output window's "full screen" menu item; the frame is selected.
        /// </summary>
        private static TreeNode NewFrame()
        {
            // App.Ui runs the lambda on the UI thread and hands its result, here the selected
            // frame node, back to the test thread.
            return App.Ui(() =>
            {
                HTreeView tree = App.Main.NodeView;
                // The code reads SelectedNode right after AddNode, so AddNode leaves the new node
                // selected, and each later AddNode adds under it: screen, then scene, then frame.
                tree.AddNode(PluginManager.Instance.GetControllerPlugin()[0]);
                // as the new-screen dialog sets it (HTreeView.NewController_Click)
                Controller screen = (Controller)tree.SelectedNode.Tag;
                screen.Width = 256;
                screen.Height = 128;
                // The scene plug-in is picked by its Type rather than by its position in the list.
                tree.AddNode(PluginManager.Instance.GetScenePlugin().First(p => p.Type == "Scene"));
                tree.AddNode(PluginManager.Instance.GetFramePlugin()[0]);
                // The menu item is found by its private field name on the output window and
                // clicked as a user would.
                App.Field<ToolStripMenuItem>(ShowWindow.Instance, "fullScreenSize").PerformClick();
                return tree.SelectedNode;
            });
        }

        private static NodePlugin Plugin(string type)
        {
            // First throws when no area plug-in has that Type, so a misspelt type fails the test
            // at once.
            return PluginManager.Instance.GetAreaPlugin().First(p => p.Type == type);
        }

        /// <summary>
        /// "Add" of the area plug-in type (toolbar or menu) in the selected frame: the new area.
        /// </summary>
        private static Node AddArea(string type)
        {
            return App.Ui(() =>
            {
                // The new area ends up selected, so the Tag of the selected node is the area Node
                // that is returned.
                App.Main.NodeView.AddNode(Plugin(type));
                return (Node)App.Main.NodeView.SelectedNode.Tag;
            });
        }

        private static void SelectNode(TreeNode tree_node)
        {
            App.Ui(() => App.Main.NodeView.SelectedNode = tree_node);
        }

        /// <summary>
        /// The area render the output window's render of this frame is playing.
        /// </summary>
        private static object AreaRender(TreeNode frame)
        {
            // render_list_ is keyed by the frame's tree node. The Hashtable indexer gives null for
            // a frame with no render yet, and so does this method, which lets callers poll it with
            // App.Wait.
            object frame_render = ((Hashtable)App.Get(ShowWindow.Instance, "render_list_"))[frame];
            return frame_render == null ? null : App.Get(frame_render, "area_render_");
        }

        private static string Fingerprint(Bitmap bitmap)
        {
            // The pixels are locked as 32-bit ARGB whatever the bitmap's own format, so the hash
            // is taken over the same layout for every bitmap.
            BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            byte[] bytes = new byte[data.Stride * data.Height];
            System.Runtime.InteropServices.Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
            bitmap.UnlockBits(data);
            // The size is put in front of the hash, so equal bytes at other dimensions still give
            // different strings. For a 256 x 128 image the string starts with "{Width=256,
            // Height=128}".
            return bitmap.Size + Convert.ToBase64String(MD5.Create().ComputeHash(bytes));
        }

        [Fact]
        public void ClockStyleZoneAndDateLinesChangeTheClockImage()
        {
            TreeNode frame = NewFrame();
            Node clock = AddArea("Clock");
            Form form = Plugin("Clock").NodeClient.Client;
            // The render is built apart from the UI calls above, so the test polls for up to 5 s
            // until the frame's render is a ClockRender.
            Assert.True(App.Wait(() => AreaRender(frame) != null && AreaRender(frame).GetType().Name == "ClockRender", 5000));
            // the picture ClockRender.PlayNext hands to the renderer
            Func<string> image = () => App.Ui(() => Fingerprint((Bitmap)Call(form, "drawClocktimer_Tick", clock, 0, 0)));
            ComboBox type = App.Field<ComboBox>(form, "clockTypeCombox");
            ComboBox zone = App.Field<ComboBox>(form, "timeZoneComBox");

            // The first picture is taken with the default clock type, before index 1 is chosen.
            string analog = image();
            App.Ui(() => type.SelectedIndex = 1);
            // without its time line the digital clock changes only with its settings
            App.Ui(() => Click(App.Field<CheckBox>(form, "digiClockTimecheckBox")));
            // Unticking the box is written to the node at once, as the string "false".
            Assert.Equal("false", clock.GetAttribute2String("digiTimeCheck"));
            string digital = image();
            Assert.NotEqual(analog, digital);
            // Index 0 and the last index of the zone list are the two ends of the zone range.
            App.Ui(() => zone.SelectedIndex = 0);
            string west = image();
            App.Ui(() => zone.SelectedIndex = zone.Items.Count - 1);
            string east = image();
            // UTC-12 and UTC+13 are a day apart: other date, week day and lunar day
            Assert.NotEqual(west, east);
            App.Ui(() => Click(App.Field<CheckBox>(form, "digiClockLunarcheckBox")));
            string no_lunar = image();
            Assert.NotEqual(east, no_lunar);
            App.Ui(() => Click(App.Field<CheckBox>(form, "digiClockDatecheckBox")));
            Assert.NotEqual(no_lunar, image());
            // one line holding the short weekday ("Mon.") alone is drawn centred: as much room left of it as right
            App.Ui(() => Click(App.Field<CheckBox>(form, "digitalClocktopTextCheckBox")));
            App.Ui(() => Click(App.Field<CheckBox>(form, "digitalClockMultiSinglecheckBox")));
            // The weekday type is set last, so the single line holds only the weekday when it is
            // drawn.
            App.Ui(() => App.Field<ComboBox>(form, "digiClockWeekTypeCombox").SelectedIndex = 2);
            int[] margins = App.Ui(() =>
            {
                Bitmap line = (Bitmap)Call(form, "drawClocktimer_Tick", clock, 0, 0);
                // ink lists every column that holds a non-transparent pixel. The margins are the
                // empty columns left of the first ink and right of the last. For example, ink from
                // column 100 to 155 on a 256-wide line gives 100 and 256 - 1 - 155 = 100.
                int[] ink = Enumerable.Range(0, line.Width).Where(x => Enumerable.Range(0, line.Height).Any(y => line.GetPixel(x, y).A != 0)).ToArray();
                return new[] { ink.First(), line.Width - 1 - ink.Last() };
            });
            // The two margins may differ by at most 6 pixels either way.
            Assert.InRange(margins[0] - margins[1], -6, 6);
            // caption, weekday and lunar stacked: the weekday stays centred, the caption above it, the lunar date below
            Func<string, int> area = name => App.Ui(() => (int)App.Get(App.Get(form, "digitalClock"), name));
            int centre = area("weekArea");
            App.Ui(() => Click(App.Field<CheckBox>(form, "digitalClocktopTextCheckBox")));
            // The picture is thrown away. The call only makes the clock draw with the new settings
            // before its fields are read.
            image();
            App.Ui(() => Click(App.Field<CheckBox>(form, "digiClockLunarcheckBox")));
            App.Ui(() => Click(App.Field<CheckBox>(form, "digitalClockMultiSinglecheckBox")));
            image();
            Assert.Equal(centre, area("weekArea"));
            Assert.True(area("toptextArea") < centre && centre < area("lunarArea"));
            App.Ui(() => type.SelectedIndex = 2);
            // Index 2 of the type combo is stored on the node as ClockType 2.
            Assert.Equal(2, clock.GetAttribute2Int("ClockType"));
            Assert.NotEqual(digital, image());
        }

        /// <summary>
        /// The seconds the count time render draws now: days, hours, minutes and seconds shown.
        /// </summary>
        private static long CountedSeconds(object render)
        {
            // GetTexts is asked for the texts at the current time, as pairs of shown text and
            // role.
            List<KeyValuePair<string, string>> texts = App.Ui(() => (List<KeyValuePair<string, string>>)Call(render, "GetTexts", DateTime.Now));
            long[] units = { 86400, 3600, 60, 1 };
            // Only entries with the role "time" are counted, taken in order as days, hours,
            // minutes and seconds. Keys "0", "0", "59", "58" give 0 + 0 + 3540 + 58 = 3598. A
            // fifth time entry would run past units and throw.
            return texts.Where(t => t.Value == "time").Select((t, i) => long.Parse(t.Key) * units[i]).Sum();
        }

        [Fact]
        public void CountTimeAreaCountsDownToItsTargetAndUpFromIt()
        {
            TreeNode frame = NewFrame();
            AddArea("Time");
            Form form = Plugin("Time").NodeClient.Client;
            DateTimePicker target = App.Field<DateTimePicker>(form, "objTimePicker");
            ComboBox style = App.Field<ComboBox>(form, "countStyleCombox");
            object render = null;
            Assert.True(App.Wait(() => (render = AreaRender(frame)) != null && render.GetType().Name == "CalculateTimeRender", 5000));

            // Style 0 with a target one hour ahead counts down, so the first reading lies between
            // 3590 and 3600 seconds.
            App.Ui(() => { target.Value = DateTime.Now.AddHours(1); style.SelectedIndex = 0; });
            long first = CountedSeconds(render);
            // A sleep of just over a second lets the whole-second count move at least once between
            // the two readings.
            Thread.Sleep(1100);
            long second = CountedSeconds(render);
            Assert.InRange(first, 3590, 3600);
            Assert.True(second < first);

            // Style 1 with a target one hour back counts up, so the reading starts at 3600 or a
            // little more and grows.
            App.Ui(() => { target.Value = DateTime.Now.AddHours(-1); style.SelectedIndex = 1; });
            first = CountedSeconds(render);
            Thread.Sleep(1100);
            second = CountedSeconds(render);
            Assert.InRange(first, 3600, 3610);
            Assert.True(second > first);
        }

        private static Bitmap Page(Node text)
        {
            // The first entry of the text area's photo_list names its first exported page file.
            string file = App.Ui(() => text.Lists["photo_list"][0]["filename"].ToString());
            Assert.Equal(Path.Combine(HAppConfig.AppDir(), "work", "TextImage"), Path.GetDirectoryName(file));
            // The bytes are read into memory first, so the Bitmap never holds the file open while
            // a later export writes it again.
            return new Bitmap(new MemoryStream(File.ReadAllBytes(file)));
        }

        private static bool Has(Bitmap bitmap, Color color)
        {
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    // Colours are compared as whole ARGB ints, so alpha must match too. The scan
                    // stops at the first match.
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [Fact]
        public void TextAreaExportsTypedTextInChosenFontAndColour()
        {
            TreeNode frame = NewFrame();
            Node text = AddArea("Text");
            TreeNode text_node = App.Ui(() => App.Main.NodeView.SelectedNode);
            Form form = Plugin("Text").NodeClient.Client;
            ComboBox font = App.Field<ComboBox>(form, "fontCombox");
            App.Ui(() =>
            {
                App.Field<TextBox>(form, "textBox").Text = "LED 1234";
                font.SelectedItem = "DejaVu Sans";
                App.Field<NumericUpDown>(form, "fontSize").Value = 16;
            });
            // Typing the text and choosing the font leaves a Bitmap under preview_image on the
            // node.
            Assert.IsType<Bitmap>(text.CMD["preview_image"]);
            Color green = Color.FromArgb(0, 255, 0);
            // The colour button opens a dialog, so it is clicked through App.Begin, and
            // App.ColorDialog then answers the open dialog with green.
            App.Begin(() => App.Field<Button>(form, "colorButton").PerformClick());
            App.ColorDialog(green);
            // The colour is stored as its ARGB int, which for opaque green is 0xFF00FF00.
            Assert.True(App.Wait(() => text.GetAttribute2Int("color") == green.ToArgb(), 5000));

            // leaving the editor plays the text: its pages are exported
            SelectNode(frame);
            string sans;
            using (Bitmap page = Page(text))
            {
                Assert.Equal(Color.FromArgb(1, 2, 1).ToArgb(), page.GetPixel(0, 0).ToArgb());  // TextPlugin.EditorColorKey
                Assert.True(Has(page, green));
                sans = Fingerprint(page);
            }
            // The font can only be changed while the text editor is selected. Selecting the frame
            // again exports new pages, which must still hold green but differ from the sans pages.
            SelectNode(text_node);
            App.Ui(() => font.SelectedItem = "DejaVu Serif");
            SelectNode(frame);
            using (Bitmap page = Page(text))
            {
                Assert.True(Has(page, green));
                Assert.NotEqual(sans, Fingerprint(page));
            }
        }

        private static string Picture(string name, Color color)
        {
            // Each name maps to a fixed path in the temp folder, so runs reuse the same files.
            string file = Path.Combine(Path.GetTempPath(), "zenrotro-content-" + name);
            using (Bitmap bitmap = new Bitmap(4, 4))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(color);
                }
                bitmap.Save(file, ImageFormat.Png);
            }
            return file;
        }

        [Fact]
        public void PhotoAreaPlaysBothPicturesInTurn()
        {
            string[] files = { Picture("a.png", Color.Red), Picture("b.png", Color.Blue) };
            TreeNode frame = NewFrame();
            // Adding a photo area opens a file dialog, so AddNode goes through App.Begin, and
            // App.FileDialog answers with both paths, each quoted and separated by a space.
            App.Begin(() => App.Main.NodeView.AddNode(Plugin("Photo")));
            App.FileDialog(string.Join(" ", files.Select(f => "\"" + f + "\"")));
            Node photo = null;
            Assert.True(App.Wait(() => (photo = App.Main.NodeView.SelectedNode.Tag as Node) != null && photo.Type == "Photo", 5000));
            // The list keeps the files in the order they were chosen.
            Assert.Equal(files, App.Ui(() => photo.Lists["photo_list"].Select(h => h["filename"].ToString()).ToArray()));

            // played, the render shows the first picture, and the second once the first has run
            // its effects and its 5 s hold (the renderer's 0x500)
            App.Ui(() => App.Main.PlayBtn.PerformClick());
            try
            {
                object render = null;
                // The time is noted once the frame's render has curren_index_ at 1, so the later
                // check measures the hold that follows.
                Assert.True(App.Wait(() => (render = AreaRender(frame)) != null && (int)App.Get(render, "curren_index_") == 1, 5000));
                DateTime first = DateTime.Now;
                Assert.True(App.Wait(() => ((IAreaRender)render).RenderState == RenderState.RenderAll, 15000));
                // Checking for more than 4 s leaves a second of slack below the hold.
                Assert.True(DateTime.Now - first > TimeSpan.FromSeconds(4));
                // After the pass, the index has gone back to 0.
                Assert.Equal(0, App.Ui(() => (int)App.Get(render, "curren_index_")));

                // once playback has reached a file that no longer loads, the list still holds it and
                // the others, and the area plays on from its first picture
                File.WriteAllText(files[1], "not a picture");
                object first_pass = render, second_pass = null;
                // The first render is kept so a new render object can be told apart from it; the
                // new object marks the next pass.
                Assert.True(App.Wait(() => (second_pass = AreaRender(frame)) != null && second_pass != first_pass, 10000));
                // That pass ends in RenderError when it reaches the broken file.
                Assert.True(App.Wait(() => ((IAreaRender)second_pass).RenderState == RenderState.RenderError, 15000));
                Assert.Equal(files, App.Ui(() => photo.Lists["photo_list"].Select(h => h["filename"].ToString()).ToArray()));
                // A third render that again reads index 1 shows that playback went on from the
                // first picture.
                Assert.True(App.Wait(() => (render = AreaRender(frame)) != null && render != second_pass && (int)App.Get(render, "curren_index_") == 1, 5000));
            }
            finally
            {
                App.Ui(() => App.Main.StopBtn.PerformClick());
            }
        }

        [Fact]
        public void PlayPauseStopSwitchFixedTimeScenes()
        {
            TreeNode frame = NewFrame();
            AddArea("Clock");
            // The first frame's parent is the scene that will play first.
            TreeNode scene = frame.Parent;
            SelectNode(scene);
            TreeNode other_frame = App.Ui(() =>
            {
                App.Main.NodeView.AddNode(PluginManager.Instance.GetScenePlugin().First(p => p.Type == "Scene"));
                // The new scene is read as the first scene's next sibling. It gets its own frame,
                // and below that its own clock.
                App.Main.NodeView.SelectedNode = scene.NextNode;
                App.Main.NodeView.AddNode(PluginManager.Instance.GetFramePlugin()[0]);
                return App.Main.NodeView.SelectedNode;
            });
            AddArea("Clock");
            TreeNode other = other_frame.Parent;
            Assert.NotEqual(scene, other);
            foreach (TreeNode s in new[] { scene, other })
            {
                SelectNode(s);
                App.Ui(() =>
                {
                    // Each scene's own editor is set to a fixed time. DateTime.Today plus 2
                    // seconds gives a time of day of 00:00:02, a 2 s play time.
                    Form client = PluginManager.Instance.GetNodePlugin((Node)s.Tag).NodeClient.Client;
                    App.Field<RadioButton>(client, "FixedTimeBtn").Checked = true;
                    App.Field<DateTimePicker>(client, "FixedTimeVal").Value = DateTime.Today.AddSeconds(2);
                });
            }
            SelectNode(scene);
            // scene_tree_node_ is the output window's field that holds the scene now playing.
            Func<TreeNode> playing = () => App.Ui(() => App.Field<TreeNode>(ShowWindow.Instance, "scene_tree_node_"));

            App.Ui(() => App.Main.PlayBtn.PerformClick());
            // Playing disables the tree, starts with the selected scene and moves to the other
            // scene within its 2 s.
            Assert.False(App.Ui(() => App.Main.NodeView.Enabled));
            Assert.Equal(scene, playing());
            Assert.Equal("ClockRender", App.Ui(() => AreaRender(frame).GetType().Name));
            Assert.True(App.Wait(() => playing() == other, 5000));
            Assert.Equal("ClockRender", App.Ui(() => AreaRender(other_frame).GetType().Name));

            // A 3.5 s pause, longer than a scene's 2 s, must leave the same scene playing with
            // Play enabled. Resuming then leads back to the first scene.
            App.Ui(() => ShowWindow.Instance.pause.PerformClick());
            App.Pump(3500);
            Assert.Equal(other, playing());
            Assert.True(App.Ui(() => App.Main.PlayBtn.Enabled));
            App.Ui(() => ShowWindow.Instance.play.PerformClick());
            Assert.True(App.Wait(() => playing() == scene, 5000));

            // Play Next a second into a scene: the next one plays its full 2 s
            object manager = typeof(ShowWindow).Assembly.GetType("Zenrotro.PlayManager").GetProperty("Instance").GetValue(null, null);
            Assert.True(App.Wait(() => (int)App.Get(manager, "play_time_") == 1, 3000));
            App.Ui(() => App.Field<ToolStripMenuItem>(ShowWindow.Instance, "PlayNext").PerformClick());
            DateTime next = DateTime.Now;
            Assert.Equal(other, playing());
            Assert.True(App.Wait(() => playing() == scene, 5000));
            // More than 1.5 s before the switch back shows that the next scene got about its full
            // 2 s, not the 1 s left of the one it replaced.
            Assert.True(DateTime.Now - next > TimeSpan.FromSeconds(1.5));

            App.Ui(() => App.Main.StopBtn.PerformClick());
            // Stop enables the tree and Play again, disables Stop, and leaves the first scene
            // selected.
            Assert.True(App.Ui(() => App.Main.NodeView.Enabled && App.Main.PlayBtn.Enabled && !App.Main.StopBtn.Enabled));
            Assert.Equal(scene, App.Ui(() => App.Main.NodeView.SelectedNode));
            // after Stop the output goes on previewing: the selected clock gets a new picture each 0.2 s
            SelectNode(frame.Nodes[0]);
            // COUNT_VALUE_ reaching 3 within 5 s shows that pictures keep coming. At 0.2 s each,
            // three take about 0.6 s.
            Assert.True(App.Wait(() => AreaRender(frame) != null && (int)App.Get(AreaRender(frame), "COUNT_VALUE_") >= 3, 5000));
        }
    }
}
