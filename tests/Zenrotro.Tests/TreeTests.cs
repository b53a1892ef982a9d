using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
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
    /// The programme tree of the started program, through the screen, scene, global scene and
    /// frame plug-ins it loads from out/plugins.
    /// </summary>
    public class TreeTests : IClassFixture<ProgramExit>
    {
        private static HTreeView Tree
        {
            get { return App.Main.NodeView; }
        }

        private static TreeNode Selected
        {
            get { return App.Ui(() => Tree.SelectedNode); }
        }

        /// <summary>
        /// File > New, answering No when the open screen asks to be saved.
        /// </summary>
        private static TreeNode NewScreen()
        {
            // a new screen takes its size from the card when one is connected, else from the
            // settings: let the card's screen be the size in the settings (256 x 256)
            Communications.SetRealTimePara(EN_RealTimeParameters.ScreenWidth, (uint)HAppConfig.Instance.GetSetting2Int("ScreenWidth"));
            Communications.SetRealTimePara(EN_RealTimeParameters.ScreenHeight, (uint)HAppConfig.Instance.GetSetting2Int("ScreenHeight"));
            TreeNode old = Selected;
            App.Begin(() => App.Field<ToolStripMenuItem>(App.Main, "NewController").PerformClick());
            App.CloseDialog(DialogResult.No, 1500);
            Wait(() => Tree.Nodes.Count == 1 && Tree.Nodes[0] != old && Tree.SelectedNode == Tree.Nodes[0]);
            return Selected;
        }

        /// <summary>
        /// Waits (up to 10 s) until the UI thread has done what the test started.
        /// </summary>
        private static void Wait(Func<bool> done)
        {
            for (int i = 0; i < 200 && !App.Ui(done); i++)
            {
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Selects the node, clicks the (enabled) toolbar button of the plug-in of that type and
        /// returns the new selection.
        /// </summary>
        private static TreeNode Add(string type, TreeNode selection)
        {
            Select(selection);
            App.Ui(() =>
            {
                ToolStripItem item = App.Field<List<ToolStripItem>>(App.Main, "tool_strip_item_list_").First(i => ((NodePlugin)i.Tag).Type == type);
                Assert.True(item.Enabled);
                if (item is ToolStripSplitButton)
                {
                    ((ToolStripSplitButton)item).PerformButtonClick();
                }
                else
                {
                    item.PerformClick();
                }
            });
            return Selected;
        }

        /// <summary>
        /// Opens the tree's context menu on the selected node and clicks the item it offers with
        /// that text, or that is the menu item of the tree's field of that name.
        /// </summary>
        private static void Menu(string text)
        {
            ToolStripItem item = App.Ui(() =>
            {
                FieldInfo field = typeof(HTreeView).GetField(text, BindingFlags.Instance | BindingFlags.NonPublic);
                Tree.ContextMenuStrip.Show(Tree, new Point(1, 1));
                Tree.ContextMenuStrip.Close();
                return Tree.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => field != null ? i == field.GetValue(Tree) : i.Text == text);
            });
            App.Begin(() => item.PerformClick());
            App.Ui(() => { });
        }

        private static void Select(TreeNode node)
        {
            App.Ui(() => Tree.SelectedNode = node);
        }

        private static string[] Types(TreeNode parent)
        {
            return App.Ui(() => parent.Nodes.Cast<TreeNode>().Select(t => t.Name).ToArray());
        }

        /// <summary>
        /// The form shown in the right panel.
        /// </summary>
        private static Form Panel()
        {
            return App.Ui(() => (Form)App.Field<SplitContainer>(App.Main, "splitContainer1").Panel2.Controls[0]);
        }

        /// <summary>
        /// The rectangle of the renderer's area session of a frame (what the output window shows),
        /// read from the session the frame render of ShowWindow holds.
        /// </summary>
        private static int Layer(object render)
        {
            int[] session = new int[6];
            Marshal.Copy(App.Field<IntPtr>(render, "area_session_"), session, 0, 6);
            return session[5];
        }

        private static Rectangle OnOutput(TreeNode frame)
        {
            IFrameRender render = App.Ui(() => (IFrameRender)App.Field<Hashtable>(ShowWindow.Instance, "render_list_")[frame]);
            int[] session = new int[4];
            Marshal.Copy(App.Field<IntPtr>(render, "area_session_"), session, 0, 4);
            return new Rectangle(session[0], session[1], session[2], session[3]);
        }

        private static void Mouse(string name, MouseButtons button, int x, int y)
        {
            App.Ui(() => typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ShowWindow.Instance, new object[] { new MouseEventArgs(button, 1, x, y, 0) }));
        }

        [Fact]
        public void NewScreenHasItsDefaultSize()
        {
            Assert.NotEmpty(App.Ui(() => Tree.Nodes.Cast<TreeNode>().ToArray()));
            TreeNode screen = NewScreen();

            Size expected = new Size(HAppConfig.Instance.GetSetting2Int("ScreenWidth"), HAppConfig.Instance.GetSetting2Int("ScreenHeight"));

            Assert.Equal("Rv3", screen.Name);
            Assert.Equal(expected, App.Ui(() => ((Controller)screen.Tag).Size));
            Assert.Equal(expected.Width + "*" + expected.Height, App.Ui(() => App.Field<TextBox>(Panel(), "ScreenSize").Text));
        }

        [Fact]
        public void ScenesAndFramesAreAddedFromToolbarAndMenu()
        {
            TreeNode screen = NewScreen();
            TreeNode scene = Add("Scene", screen);
            Select(screen);
            Menu("Add Global Scene");
            TreeNode global = Selected;
            Add("Frame", scene);
            Select(scene);
            Menu("Add Frame");

            Assert.Equal(new[] { "GlobalScene", "Scene" }, Types(screen));
            Assert.True(((Scene)global.Tag).GlobalScene);
            Assert.Equal(new[] { "Frame", "Frame" }, Types(scene));
            Assert.Equal(new[] { "Frame", "Frame1" }, App.Ui(() => scene.Nodes.Cast<TreeNode>().Select(t => t.Text).ToArray()));
            // the new frame is on the output window
            Assert.Equal(new Rectangle(0, 0, 32, 32), OnOutput(Selected));
            // the scene is drawn under its frames (layer 1), the global scene, as at Play, under every programme (0)
            Assert.Equal(1, Layer(App.Field<Hashtable>(ShowWindow.Instance, "render_list_")[scene]));
            App.Ui(() => ShowWindow.Instance.AddGlobalScene(global));
            Assert.Equal(0, Layer(App.Field<Hashtable>(ShowWindow.Instance, "global_render_list_")[global]));
            App.Ui(() => ShowWindow.Instance.RemoveGlobalScene());
            // one global scene a screen
            Select(screen);
            Assert.DoesNotContain("Add Global Scene", App.Ui(() =>
            {
                Tree.ContextMenuStrip.Show(Tree, new Point(1, 1));
                Tree.ContextMenuStrip.Close();
                return Tree.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
            }));
        }

        [Fact]
        public void SettingsFormsEditTheSelectedNode()
        {
            TreeNode screen = NewScreen();
            Assert.Equal("Rv3ControllerClient", Panel().GetType().Name);
            TreeNode scene = Add("Scene", screen);
            TreeNode frame = Add("Frame", scene);
            Frame node = (Frame)frame.Tag;

            Select(scene);
            Form form = Panel();
            Assert.Equal("SceneClient", form.GetType().Name);
            App.Ui(() =>
            {
                App.Field<RadioButton>(form, "FixedTimeBtn").Checked = true;
                App.Field<DateTimePicker>(form, "FixedTimeVal").Value = DateTime.Today.AddSeconds(90);
                App.Field<RadioButton>(form, "borderradioButton").Checked = true;
            });
            Assert.Equal(Scene.EN_PlayMode.EN_FixedTime, ((Scene)scene.Tag).PlayMode);
            Assert.Equal(90, ((Scene)scene.Tag).PlayeTime);
            // the scene's border pushes its frame inside
            Assert.Equal(new Rectangle(1, 1, 32, 32), OnOutput(frame));

            Select(frame);
            form = Panel();
            Assert.Equal("FrameClient", form.GetType().Name);
            App.Ui(() =>
            {
                App.Field<NumericUpDown>(form, "X_V").Value = 10;
                App.Field<NumericUpDown>(form, "Width_V").Value = 50;
                App.Field<RadioButton>(form, "borderradioButton").PerformClick();
            });
            Assert.Equal(new Rectangle(10, 1, 50, 32), node.Rectangle);
            Assert.Equal(new Rectangle(10, 1, 50, 32), OnOutput(frame));
            Assert.Equal(1, node.FramHeight);
        }

        [Fact]
        public void ContextMenuCopiesPastesDeletesMovesAndFramesAreDragged()
        {
            TreeNode screen = NewScreen();
            TreeNode scene = Add("Scene", screen);
            TreeNode first = Add("Frame", scene);
            TreeNode second = Add("Frame", first);

            Menu("menu_move_up_");
            Assert.Same(second, App.Ui(() => scene.Nodes[0]));
            Menu("menu_move_down_");
            Assert.Same(second, App.Ui(() => scene.Nodes[1]));

            Select(scene);
            Menu("menu_copy_");
            Select(screen);
            Menu("menu_paste_");
            TreeNode copy = Selected;
            Assert.Equal(new[] { "Program1", "Program" }, App.Ui(() => screen.Nodes.Cast<TreeNode>().Select(t => t.Text).ToArray()));
            // each pasted frame has a node of its own, and the copied scene keeps its frames
            Assert.Equal(Types(scene), Types(copy));
            Assert.Same(first, ((Node)first.Tag).tree_node_);
            Assert.Same(copy.Nodes[0], ((Node)copy.Nodes[0].Tag).tree_node_);
            Assert.NotSame(first.Tag, copy.Nodes[0].Tag);

            Menu("menu_delete_");
            Assert.NotNull(App.CloseDialog(DialogResult.OK, 5000));
            Wait(() => copy.TreeView == null);
            Assert.Equal(new[] { scene }, App.Ui(() => screen.Nodes.Cast<TreeNode>().ToArray()));

            // drag the second frame onto another scene
            TreeNode other = Add("Scene", scene);
            Action<TreeNode> dropOn = onto => App.Ui(() =>
            {
                Point target = Tree.PointToScreen(new Point(onto.Bounds.X + 2, onto.Bounds.Y + 2));
                DragEventArgs e = new DragEventArgs(new DataObject(second), 0, target.X, target.Y, DragDropEffects.Move, DragDropEffects.Move);
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Tree, new object[] { e });
            });
            Select(second);
            dropOn(other);
            Assert.Same(other, App.Ui(() => second.Parent));
            Assert.Equal(new[] { first }, App.Ui(() => scene.Nodes.Cast<TreeNode>().ToArray()));

            // dragged back while the screen is selected: both scenes are marked to be saved
            Select(screen);
            App.Ui(() => ((Node)scene.Tag).AttributeIsChanged = ((Node)other.Tag).AttributeIsChanged = false);
            dropOn(scene);
            Assert.Same(scene, App.Ui(() => second.Parent));
            Assert.True(App.Ui(() => ((Node)scene.Tag).AttributeIsChanged && ((Node)other.Tag).AttributeIsChanged));
        }

        [Fact]
        public void MouseOnOutputWindowMovesAndResizesFrame()
        {
            TreeNode frame = Add("Frame", Add("Scene", NewScreen()));

            // drag the inside of the frame by (10, 5)
            Mouse("OnMouseMove", MouseButtons.None, 16, 16);
            Mouse("OnMouseDown", MouseButtons.Left, 16, 16);
            Mouse("OnMouseMove", MouseButtons.Left, 26, 21);
            Mouse("OnMouseUp", MouseButtons.Left, 26, 21);
            // drag its right edge 20 to the right
            Mouse("OnMouseMove", MouseButtons.None, 41, 21);
            Mouse("OnMouseDown", MouseButtons.Left, 41, 21);
            Mouse("OnMouseMove", MouseButtons.Left, 61, 21);
            Mouse("OnMouseUp", MouseButtons.Left, 61, 21);

            Frame node = (Frame)frame.Tag;
            Assert.Equal(new Rectangle(10, 5, 52, 32), App.Ui(() => new Rectangle(node.GetAttribute2Int("x"), node.GetAttribute2Int("y"), node.GetAttribute2Int("w"), node.GetAttribute2Int("h"))));
            Assert.Equal(new Rectangle(10, 5, 52, 32), OnOutput(frame));
        }

        [Fact]
        public void FrameRenderPlaysItsAreasInTurn()
        {
            TreeNode frame = Add("Frame", Add("Scene", NewScreen()));
            // first an area whose render cannot start: a picture area holding a text file named .png
            string bad = Path.Combine(Path.GetTempPath(), "zenrotro-not-a-picture.png");
            File.WriteAllText(bad, "not a picture");
            App.Begin(() => Tree.AddNode(PluginManager.Instance.GetAreaPlugin().First(p => p.Type == "Photo")));
            App.FileDialog(bad);
            NodePlugin time = App.Ui(() => PluginManager.Instance.GetAreaPlugin().First(p => p.Type == "Time"));
            App.Ui(() => Tree.AddNode(time));
            App.Ui(() => Tree.AddNode(time));
            // selecting the frame plays it from its first area
            Select(frame);
            IFrameRender render = App.Ui(() => (IFrameRender)App.Field<Hashtable>(ShowWindow.Instance, "render_list_")[frame]);
            MethodInfo wnd_proc = typeof(ShowWindow).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            Func<int, bool> finish_until = area =>
            {
                // the renderer reports each picture that has run its effects (0x500, render id)
                for (int i = 0; i < 100 && App.Field<int>(render, "area_index_") != area; i++)
                {
                    wnd_proc.Invoke(ShowWindow.Instance, new object[] { Message.Create(ShowWindow.Instance.Handle, 0x500, (IntPtr)render.RenderId, IntPtr.Zero) });
                }
                return render.IsFinish;
            };

            // the picture area is passed over, each time round
            Assert.Equal(1, App.Ui(() => App.Field<int>(render, "area_index_")));
            Assert.False(App.Ui(() => finish_until(2)));
            Assert.True(App.Ui(() => finish_until(1)));
            Assert.NotNull(App.Ui(() => App.Field<IAreaRender>(render, "area_render_")));
        }

        [Fact]
        public void ProgrammeIsSavedOpenedClosedAndReopenedAtStart()
        {
            // the card search the program starts with (one card) has ended: the new screen has no adapter yet
            Assert.True(App.Wait(() => Communications.Instance.FindCardState == EN_FindCardState.CheckingCard, 30000));
            TreeNode screen = NewScreen();
            TreeNode scene = Add("Scene", screen);
            TreeNode frame = Add("Frame", scene);
            NodePlugin area = App.Ui(() => PluginManager.Instance.GetAreaPlugin().First(p => p.Type == "Time"));
            App.Ui(() => Tree.AddNode(area));
            App.Ui(() => ((Frame)frame.Tag).X = 20);
            string file = Path.Combine(Path.GetTempPath(), "zenrotro-" + Guid.NewGuid().ToString("N") + ".rv3");

            // Save As, then Save
            Select(screen);
            App.Begin(() => App.Field<ToolStripMenuItem>(App.Main, "saveAsMenuItem").PerformClick());
            App.FileDialog(file);
            Wait(() => File.Exists(file));
            App.Ui(() => ((Scene)scene.Tag).SetAttribute("loop_time", 3));
            App.Ui(() => App.Field<ToolStripMenuItem>(App.Main, "saveMenuItem").PerformClick());
            Assert.True(File.Exists(file));

            // Open closes the open screen and loads the file again
            App.Begin(() => App.Field<ToolStripMenuItem>(App.Main, "openMenuItem").PerformClick());
            App.FileDialog(file);
            Wait(() => Tree.Nodes.Count == 1 && Tree.Nodes[0] != screen && Tree.Nodes[0].Nodes.Count == 1);
            TreeNode opened = App.Ui(() => Tree.Nodes.Cast<TreeNode>().Single());
            Assert.NotSame(screen, opened);
            Assert.Equal(Path.GetFileNameWithoutExtension(file), opened.Text);
            Assert.Equal(new[] { "Scene" }, Types(opened));
            Assert.Equal(new[] { "Frame" }, Types(opened.Nodes[0]));
            Assert.Equal(new[] { "Time" }, Types(opened.Nodes[0].Nodes[0]));
            Assert.Equal(3, ((Node)opened.Nodes[0].Tag).GetAttribute2Int("loop_time"));
            Assert.Equal(20, ((Frame)opened.Nodes[0].Nodes[0].Tag).X);

            // at exit the open files are listed, at start they open again
            App.Ui(() =>
            {
                Tree.RvMain_FormClosing(App.Main, new FormClosingEventArgs(CloseReason.UserClosing, false));
                App.Main.AskedExit = false;
            });
            Assert.Equal("|" + file, HAppConfig.Instance.GetSetting2String("lats_file_list"));
            App.Ui(() => Tree.ON_Close(null, null));
            Assert.Empty(App.Ui(() => Tree.Nodes.Cast<TreeNode>().ToArray()));
            App.Ui(() => Tree.Init());
            Assert.Equal(file, App.Ui(() => ((Controller)Tree.Nodes[0].Tag).Filename));
            Assert.Equal(new[] { "Time" }, Types(App.Ui(() => Tree.Nodes[0].Nodes[0].Nodes[0])));

            // a card search that ends on the untouched programme records its adapter on it, and Exit asks nothing
            App.Ui(() => Communications.Instance.ForceFindingCard());
            string netcard = HAppConfig.Instance.GetSetting2String("last_netcard");
            Assert.True(App.Wait(() => Communications.Instance.FindCardState == EN_FindCardState.CheckingCard && ((Controller)Tree.Nodes[0].Tag).LastNetCardName == netcard, 30000));
            App.Begin(() => Tree.RvMain_FormClosing(App.Main, new FormClosingEventArgs(CloseReason.UserClosing, false)));
            Assert.Null(App.CloseDialog(DialogResult.No, 3000));
            App.Ui(() => App.Main.AskedExit = false);

            // a scene added and a setting edited in its panel: Exit asks, Yes saves them
            Add("Scene", App.Ui(() => Tree.Nodes[0].Nodes[0]));
            App.Ui(() => App.Field<NumericUpDown>(Panel(), "LoopTimeVal").Value = 5);
            FormClosingEventArgs exit = new FormClosingEventArgs(CloseReason.UserClosing, false);
            App.Begin(() => Tree.RvMain_FormClosing(App.Main, exit));
            Assert.Contains("changed", App.CloseDialog(DialogResult.Yes, 10000));
            App.Ui(() => App.Main.AskedExit = false);
            Assert.Contains("loop_time\" Value=\"5\"", File.ReadAllText(file));
            Assert.Contains("last_netcard\" Value=\"" + netcard + "\"", File.ReadAllText(file));
            Assert.Equal(2, App.Ui(() => Zenrotro.Data.Access.TreeNodeFactory.Instance.Load(file).Nodes.Count));
        }
    }
}
