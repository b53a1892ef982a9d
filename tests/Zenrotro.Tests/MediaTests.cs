/*
 * Checks GIF and video areas in the running program on media that ffmpeg generates from lavfi test
 * sources into a temp folder made for this run. Each test builds a screen, scene and frame with
 * NewFrame, then AddFiles adds an area of a plug-in type and answers its file dialog with the
 * files. The tests then check the tree nodes, the node attributes and private render fields read
 * by reflection. For video they also read native session memory at fixed offsets. The playback
 * tests press Play on the scene and press Stop in a finally block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zenrotro.Data;
using Zenrotro.Plugin;

namespace Zenrotro.Tests
{
    /// <summary>
    /// GIF and video areas (plug-ins GifPlugin and VideoPlugin) in the started program, with media
    /// made by ffmpeg for the test.
    /// </summary>
    public class MediaTests : IClassFixture<ProgramExit>
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// The GUID makes the folder new for each run. Make or AddFiles creates it on first use.
        /// </summary>
        private static readonly string dir_ = Path.Combine(Path.GetTempPath(), "zenrotro-media-" + Guid.NewGuid().ToString("N"));

        private static string Make(string name, string lavfi)
        {
            Directory.CreateDirectory(dir_);
            string file = Path.Combine(dir_, name);
            // ffmpeg is looked up on the PATH. -y overwrites an earlier file and -v error quiets
            // its output. The lavfi argument is passed unquoted, so it must not contain spaces.
            Process p = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y -f lavfi -i " + lavfi + " \"" + file + "\"") { UseShellExecute = false });
            p.WaitForExit();
            // Only the output file's existence is checked. A file that ffmpeg did not write fails
            // the test here.
            Assert.True(File.Exists(file));
            return file;
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            // Invokes a protected Control event method such as OnClick or OnMouseDown by
            // reflection, as a user action would.
            typeof(Control).GetMethod(method, Any).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// A new screen > scene > frame made through the tree's own AddNode; the frame is selected.
        /// </summary>
        private static TreeNode NewFrame()
        {
            // Unlike the content tests' frame, the screen keeps the size the controller plug-in
            // gives it, and no full-screen sizing is done.
            return App.Ui(() =>
            {
                HTreeView tree = App.Main.NodeView;
                tree.AddNode(PluginManager.Instance.GetControllerPlugin()[0]);
                tree.AddNode(PluginManager.Instance.GetScenePlugin().First(p => p.Type == "Scene"));
                tree.AddNode(PluginManager.Instance.GetFramePlugin()[0]);
                return tree.SelectedNode;
            });
        }

        /// <summary>
        /// "Add" of the area plug-in type, answering its open-file dialog with files.
        /// </summary>
        private static void AddFiles(string type, params string[] files)
        {
            // Mono's file dialog deadlocks when it closes while making thumbnails of the images it
            // lists (a.gif): open it on an empty folder
            string empty = Directory.CreateDirectory(Path.Combine(dir_, "empty")).FullName;
            // Both last-folder settings point at the empty folder before the dialog opens.
            App.Ui(() => { HAppConfig.Instance.SetSetting("last_gif_dir", empty); HAppConfig.Instance.SetSetting("last_video_dir", empty); });
            // AddNode stays in the file dialog, so it runs through App.Begin while App.FileDialog
            // answers with the quoted paths.
            App.Begin(() => App.Main.NodeView.AddNode(PluginManager.Instance.GetAreaPlugin().First(p => p.Type == type)));
            App.FileDialog(string.Join(" ", files.Select(f => "\"" + f + "\"")));
        }

        private static void SelectNode(TreeNode tree_node)
        {
            App.Ui(() => App.Main.NodeView.SelectedNode = tree_node);
        }

        /// <summary>
        /// The video session of a video node's render: its address, read by the code as int.
        /// </summary>
        private static IntPtr Session(Node video)
        {
            // videoID_ holds a boxed int, so it is unboxed as int before it is widened to IntPtr.
            // Zero means no session yet.
            return (IntPtr)(int)App.Get(App.Get(video, "VideoRender_VR"), "videoID_");
        }

        [Fact]
        public void GifAreaReadsFramesSetsEffectsAndPlays()
        {
            // 0.6 s at 5 frames per second gives the 3 frames and the "0.6S" duration checked
            // below.
            string gif = Make("a.gif", "testsrc=duration=0.6:size=32x24:rate=5");
            TreeNode frame = NewFrame();
            AddFiles("Gif", gif);
            // The GIF node becomes the frame's only child and is selected once the dialog has
            // closed.
            Assert.True(App.Wait(() => frame.Nodes.Count == 1 && App.Main.NodeView.SelectedNode == frame.Nodes[0], 10000));
            Node node = (Node)frame.Nodes[0].Tag;
            Form client = PluginManager.Instance.GetNodePlugin(node).NodeClient.Client;
            // frames and delays read (3 x 200 ms); the hold covers at least one loop
            Assert.Equal("3", App.Ui(() => ((TextBox)App.Get(client, "Frames_V")).Text));
            Assert.Equal("0.6S", App.Ui(() => ((TextBox)App.Get(client, "Duration_V")).Text));
            Assert.Equal(32, node.GetAttribute2Int("PictureWidth"));
            App.Ui(() =>
            {
                ((Button)App.Get(client, "NoEffect")).PerformClick();
                ((ComboBox)App.Get(client, "DispInterval")).SelectedIndex = 2;
                ((NumericUpDown)App.Get(client, "HoldInterval")).Value = 10;
            });
            Assert.Equal(0, node.GetAttribute2Int("DispEffectIndex"));
            Assert.Equal(2, node.GetAttribute2Int("DispIntervalIndex"));
            // A hold of 10 in the editor is stored as RemainDelay 1000.
            Assert.Equal(1000, node.GetAttribute2Int("RemainDelay"));
            // a render asked for a node of another kind is left in error
            IAreaRender wrong = App.Ui(() => PluginManager.Instance.GetAreaPlugin().First(p => p.Type == "Gif").CreateAreaRender((Node)frame.Tag));
            Assert.Equal(RenderState.RenderError, App.Get(wrong, "RenderState"));

            // play the programme: the frames advance, and after display + hold + clear the
            // renderer's 0x500 ends the area, which the window then starts again
            SelectNode(frame.Parent);
            App.Ui(() => App.Main.PlayBtn.PerformClick());
            try
            {
                object render = null;
                // GifRender_GR is the node's current render. A currentIndex_ above 0 shows that
                // the frames advance.
                Assert.True(App.Wait(() => (render = App.Get(node, "GifRender_GR")) != null && (int)App.Get(render, "currentIndex_") > 0, 5000));
                // A different render object appears once the window starts the ended area again.
                Assert.True(App.Wait(() => App.Get(node, "GifRender_GR") != render, 5000));
            }
            finally
            {
                App.Ui(() => App.Main.StopBtn.PerformClick());
            }
        }

        [Fact]
        public void VideoFilesAreProbedAndAddedOrRefused()
        {
            // At 10 frames per second, the 2 s and 3 s clips are the ones whose Duration reads 20
            // and 30 below.
            string two = Make("two.avi", "testsrc=duration=2:size=64x48:rate=10");
            string three = Make("three.avi", "testsrc=duration=3:size=64x48:rate=10");
            string text = Path.Combine(dir_, "text.avi");
            // A text file with a video extension must be refused by probing, since its name looks
            // like a video.
            File.WriteAllText(text, "not a video");
            TreeNode frame = NewFrame();

            AddFiles("Video", two);
            Assert.True(App.Wait(() => frame.Nodes.Count == 1, 10000));
            Assert.Equal(20, ((Area)frame.Nodes[0].Tag).Duration());

            AddFiles("Video", three, text, two);
            // The refusal message box is closed with OK, and its text is returned for the checks
            // below.
            string message = App.CloseDialog(DialogResult.OK, 10000);
            Assert.Contains("text.avi", message);
            Assert.Contains("Don't Support the Video Format!", message);
            // The two valid files are still added, which makes three areas, and the main window is
            // enabled again afterwards.
            Assert.True(App.Wait(() => frame.Nodes.Count == 3, 10000));
            Assert.True(App.Ui(() => App.Main.Enabled));
            // each goes right after the selected (first) area
            Assert.Equal(new[] { 20, 20, 30 }, App.Ui(() => frame.Nodes.Cast<TreeNode>().Select(n => ((Area)n.Tag).Duration()).ToArray()));
            Assert.Equal(new[] { two, two, three }, App.Ui(() => frame.Nodes.Cast<TreeNode>().Select(n => ((Node)n.Tag).GetAttribute2String("FilePath")).ToArray()));

            // one more file on its own, after several at once
            AddFiles("Video", three);
            // A single file added after a multi-file add is still taken.
            Assert.True(App.Wait(() => frame.Nodes.Count == 4, 10000));
        }

        [Fact]
        public void VideoPreviewFollowsTheClient()
        {
            string video = Make("four.avi", "testsrc=duration=4:size=64x48:rate=10");
            TreeNode frame = NewFrame();
            AddFiles("Video", video);
            Assert.True(App.Wait(() => frame.Nodes.Count == 1 && App.Main.NodeView.SelectedNode == frame.Nodes[0], 10000));
            Node node = (Node)frame.Nodes[0].Tag;
            Form client = PluginManager.Instance.GetNodePlugin(node).NodeClient.Client;
            // The test waits until the client form is enabled and the node's render has a session.
            Assert.True(App.Wait(() => client.Enabled && Session(node) != IntPtr.Zero, 10000));
            // The width box shows the clip's 64-pixel width.
            Assert.Equal("64", App.Ui(() => ((TextBox)App.Get(client, "SS_W_Value")).Text));

            App.Ui(() =>
            {
                // The three check boxes are toggled through OnClick as if clicked. The cut-out
                // pickers are set to 00:00:01 and 00:00:03, and only those times of day show up in
                // the stored values 1 and 3.
                Raise((Control)App.Get(client, "KeepRatio"), "OnClick", EventArgs.Empty);
                Raise((Control)App.Get(client, "SpecifyArea"), "OnClick", EventArgs.Empty);
                ((NumericUpDown)App.Get(client, "SA_X_Value")).Value = 8;
                ((NumericUpDown)App.Get(client, "SA_W_Value")).Value = 32;
                ((Button)App.Get(client, "SA_Set")).PerformClick();
                Raise((Control)App.Get(client, "CutOutEnable"), "OnClick", EventArgs.Empty);
                ((DateTimePicker)App.Get(client, "CO_Start_Value")).Value = new DateTime(2000, 1, 1, 0, 0, 1);
                ((DateTimePicker)App.Get(client, "CO_End_Value")).Value = new DateTime(2000, 1, 1, 0, 0, 3);
                ((Button)App.Get(client, "CO_Set")).PerformClick();
                ((NumericUpDown)App.Get(client, "RT_Value")).Value = 3;
            });
            // StartTime and EndTime take the cut-out bounds 1 and 3, next to the toggles stored as
            // "1" and the replay count 3.
            Assert.Equal(new[] { "1", "1", "8", "32", "1", "1", "3", "1", "3", "3" },
                new[] { "KeepRatio", "SpecifyArea", "SA_X_Value", "SA_W_Value", "CutOutEnable", "CO_Start_Value", "CO_End_Value", "StartTime", "EndTime", "RT_Value" }.Select(node.GetAttribute2String));
            // FT_KeepRatio in the renderer's picture session
            Assert.Equal(3, Marshal.ReadInt32((IntPtr)App.Get(App.Get(node, "VideoParam_VP"), "PicSession"), 8));

            // seek: drag the position bar to 2 s; the decoder goes on from there
            App.Ui(() =>
            {
                TrackBar bar = (TrackBar)App.Get(client, "VideoProgress");
                // Raising MouseDown before the value change and MouseUp after it mimics a user
                // dragging the bar to 2 s.
                Raise(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                bar.Value = 2;
                Raise(bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            });
            Assert.Equal(2, Marshal.ReadInt32(Session(node), 12));
        }

        [Fact]
        public void VideoPlaysItsReplaysThenReportsFinished()
        {
            // A one-second clip of solid red.
            string video = Make("red.avi", "color=c=red:size=64x48:rate=10:duration=1");
            TreeNode frame = NewFrame();
            AddFiles("Video", video);
            Assert.True(App.Wait(() => frame.Nodes.Count == 1, 10000));
            Node node = (Node)frame.Nodes[0].Tag;
            // RT_Value is set on the node directly rather than through the client form.
            node.SetAttribute("RT_Value", "2");

            int finished = 0;
            uint area = 0;
            // Counts output-window messages numbered 0x500 whose WParam is this area's id and
            // whose LParam is zero. While area is still 0, nothing is counted.
            ShowWindow.ShowWindowEventHandler count = (sender, m) =>
            {
                if (m.Msg == 0x500 && area != 0 && (uint)(int)m.WParam == area && m.LParam == IntPtr.Zero)
                {
                    finished++;
                }
            };
            SelectNode(frame.Parent);
            ShowWindow.Instance.ShowWindowHandler += count;
            Stopwatch clock = Stopwatch.StartNew();
            App.Ui(() => App.Main.PlayBtn.PerformClick());
            try
            {
                object render = null;
                Assert.True(App.Wait(() => (render = App.Get(node, "VideoRender_VR")) != null && Session(node) != IntPtr.Zero, 10000));
                // areaID_ is read once the render and its session exist, which makes the counter
                // live.
                area = (uint)App.Get(render, "areaID_");
                // a red frame reached the renderer's texture (BGRA)
                IntPtr texture = Marshal.ReadIntPtr(Session(node), 24);
                // Polls until the first 4 bytes behind the pointer at offset 8 of the texture are
                // non-zero, which means a frame has been written there.
                Assert.True(App.Wait(() => Marshal.ReadInt32(Marshal.ReadIntPtr(texture, 8)) != 0, 5000));
                byte[] pixel = new byte[4];
                Marshal.Copy(Marshal.ReadIntPtr(texture, 8), pixel, 0, 4);
                // In BGRA order red is pixel[2]. Red must be high and green and blue low, with
                // some margin.
                Assert.True(pixel[2] > 200 && pixel[1] < 60 && pixel[0] < 60);
                // two passes of 1 s, then one "area finished" to the output window
                Assert.True(App.Wait(() => finished > 0, 10000));
                Assert.True(clock.ElapsedMilliseconds >= 2000);
                // Exactly one finish message must arrive, and not before 2 s have passed.
                Assert.Equal(1, finished);
            }
            finally
            {
                // The handler is removed even when an assertion fails, so it stops counting
                // messages once the test is over.
                ShowWindow.Instance.ShowWindowHandler -= count;
                App.Ui(() => App.Main.StopBtn.PerformClick());
            }
        }
    }
}
