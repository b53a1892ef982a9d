/*
 * Drives Office document areas in the running program the way a user would: through the toolbar,
 * the open dialog and the settings form, with every UI access run through App.Ui or App.Begin.
 * MakeDocument builds docx, xlsx and pptx files by calling soffice on small text or CSV sources in
 * one shared temporary folder. NewFrame reuses a single static scene and adds a new frame to it,
 * and AddOffice then waits until the new area has page images. Images, Corner and Content read the
 * generated bitmaps. Render finds the area's renderer among the handlers of the node's
 * attribute-change event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zenrotro.Data;
using Zenrotro.Plugin;

namespace Zenrotro.Tests
{
    /// <summary>
    /// Office document areas (plugin 010) in the started program: documents made here with
    /// LibreOffice are added to a window as a user adds them, then changed, played and deleted.
    /// </summary>
    public class OfficeTests : IClassFixture<ProgramExit>
    {
        /// <summary>
        /// Static, so every test in the class shares the folder; it also holds the soffice profile.
        /// </summary>
        private static readonly string dir_ = Path.Combine(Path.GetTempPath(), "zenrotro-office-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Created once and reused; NewFrame makes it again when it is null or has left the tree.
        /// </summary>
        private static TreeNode scene_;
        /// <summary>
        /// Counter that makes each source name unique: the first MakeDocument("docx") call writes
        /// docx1.txt, and the next xlsx call writes xlsx2.csv.
        /// </summary>
        private static int documents_;

        [Fact]
        public void AddedDocumentsBecomeAreasWithPageImages()
        {
            TreeNode frame = NewFrame();
            foreach (string ext in new[] { "docx", "pptx", "xlsx" })
            {
                List<string> images = Images(AddOffice(frame, MakeDocument(ext)));
                Assert.NotEmpty(images);
                Assert.All(images, f => Assert.True(File.Exists(f)));
                // At least one page must contain pixels that differ from its corner colour.
                Assert.Contains(images, f => !Content(f).IsEmpty);
            }
        }

        [Fact]
        public void ChangingAlignmentColoursMakesImagesAgain()
        {
            TreeNode frame = NewFrame();
            Area area = AddOffice(frame, MakeDocument("xlsx"));
            string first = Images(area)[0];
            // A corner brightness above 0.9 means a light background; SwapBlackAndWhite must make
            // it dark (below 0.1), and ColorInversion must turn it light again.
            Assert.True(Corner(first) > 0.9f);
            int centred = Content(first).X;

            Set(area, "SwapBlackAndWhite", 1);
            Assert.True(Corner(Images(area)[0]) < 0.1f);
            // The key is spelled as the form's control Tag; index 0 must move the content left of
            // its centred X.
            Set(area, "alignhorizonta", 0);
            Assert.True(Content(Images(area)[0]).X < centred);
            Set(area, "ColorInversion", 1);
            Assert.True(Corner(Images(area)[0]) > 0.9f);

            // the preview has gone on to another area of the frame when the alignment changes
            Set(area, "disp_effects", 0);
            Set(area, "clear_effects", 0);
            Set(area, "hold_interval", 1);
            // A second area gives the frame somewhere to go once the first area's hold of 1 has
            // passed.
            Area other = AddOffice(frame, MakeDocument("xlsx"));
            App.Ui(() => App.Main.NodeView.SelectedNode = area.tree_node_);
            // Waits until the first area has no renderer and the second has one, so the alignment
            // change below happens while the area is not playing.
            Wait(() => App.Ui(() => Render(area) == null && Render(other) != null));
            int middle = Content(Images(area)[0]).Y;
            // Index 0 must move the content above its earlier Y.
            Set(area, "alignvertical", 0);
            Assert.True(Content(Images(area)[0]).Y < middle);
        }

        [Fact]
        public void PlayingHandsPagesToRendererInTurn()
        {
            TreeNode frame = NewFrame();
            Area area = AddOffice(frame, MakeDocument("docx"));
            int pages = Images(area).Count;
            Assert.True(pages > 1);
            Set(area, "disp_effects", 0);
            Set(area, "clear_effects", 0);
            Set(area, "hold_interval", 1);

            HTreeView tree = App.Main.NodeView;
            App.Ui(() =>
            {
                // Plays the whole scene, starting from its node.
                tree.SelectedNode = scene_;
                App.Main.PlayBtn.PerformClick();
            });
            HashSet<int> shown = new HashSet<int>();
            try
            {
                // Polls for at most 10 seconds, every 10 ms, and stops early once every page index
                // has been seen.
                DateTime end = DateTime.Now.AddSeconds(10);
                while (shown.Count < pages && DateTime.Now < end)
                {
                    // the page after the one whose picture session the renderer holds
                    int next = App.Ui(() =>
                    {
                        object render = Render(area);
                        // Reads the index only while the renderer holds a session handle;
                        // otherwise -1, and nothing is recorded.
                        return render != null && App.Field<IntPtr>(render, "importOffice_session_") != IntPtr.Zero ? App.Field<int>(render, "curren_index_") : -1;
                    });
                    if (next >= 0)
                    {
                        shown.Add(next);
                    }
                    Thread.Sleep(10);
                }
            }
            finally
            {
                // Stops playback even when the loop throws, so later tests do not start with a
                // scene playing.
                App.Ui(() => App.Main.StopBtn.PerformClick());
            }
            // Every page must have been handed over at least once.
            Assert.Equal(pages, shown.Count);
        }

        [Fact]
        public void DeletingAreaRemovesItsImages()
        {
            TreeNode frame = NewFrame();
            Area area = AddOffice(frame, MakeDocument("docx"));
            List<string> images = Images(area);
            Assert.All(images, f => Assert.True(File.Exists(f)));

            HTreeView tree = App.Main.NodeView;
            // OnKeyDown is protected, so reflection sends the Delete key; App.Begin is used
            // because the delete asks for confirmation, which CloseDialog then answers with OK.
            App.Begin(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new KeyEventArgs(Keys.Delete) }));
            App.CloseDialog(DialogResult.OK, 3000);
            Wait(() => App.Ui(() => frame.Nodes.Count == 0));
            // The page images go away with the area.
            Assert.All(images, f => Assert.False(File.Exists(f)));
        }

        /// <summary>
        /// A small document (docx, xlsx or pptx) made with LibreOffice from text.
        /// </summary>
        private static string MakeDocument(string ext)
        {
            Directory.CreateDirectory(dir_);
            // xlsx is made from CSV and the other types from plain text, each with the counter in
            // its name.
            string source = Path.Combine(dir_, ext + ++documents_ + (ext == "xlsx" ? ".csv" : ".txt"));
            File.WriteAllText(source, ext == "xlsx" ? "Name,Value\nalpha,1\nbeta,2\n" : "Office test page\nsecond line\n");
            if (ext == "pptx")
            {
                // a presentation with one slide per page of a PDF
                Soffice("--convert-to pdf", source);
                source = Path.ChangeExtension(source, ".pdf");
                // soffice first makes a PDF, then imports it with the impress_pdf_import filter
                // and writes it as pptx.
                Soffice("--infilter=impress_pdf_import --convert-to pptx", source);
            }
            else
            {
                Soffice("--convert-to " + ext, source);
            }
            // The conversion keeps the base name, so changing the extension gives the path of the
            // output file.
            return Path.ChangeExtension(source, "." + ext);
        }

        private static void Soffice(string args, string file)
        {
            // The UserInstallation setting keeps the soffice profile inside dir_, and both paths
            // are quoted because they may contain spaces.
            using (Process p = Process.Start(new ProcessStartInfo("soffice", "-env:UserInstallation=file://" + dir_ + "/profile --headless " + args + " --outdir \"" + dir_ + "\" \"" + file + "\"") { UseShellExecute = false }))
            {
                // Waits for soffice to finish so the output exists on return; the exit code is not
                // checked.
                p.WaitForExit();
            }
        }

        /// <summary>
        /// A new 192 x 96 window in the scene of this class's own screen, selected.
        /// </summary>
        private static TreeNode NewFrame()
        {
            HTreeView tree = App.Main.NodeView;
            return App.Ui(() =>
            {
                if (scene_ == null || scene_.TreeView == null)
                {
                    // Uses the first controller plugin, sets a 256 x 128 screen, then adds one
                    // scene to it.
                    tree.AddNode(PluginManager.Instance.GetControllerPlugin()[0]);
                    ((Controller)tree.SelectedNode.Tag).Size = new Size(256, 128);
                    tree.AddNode(Plugin("Scene"));
                    scene_ = tree.SelectedNode;
                }
                tree.SelectedNode = scene_;
                tree.AddNode(Plugin("Frame"));
                ((Frame)tree.SelectedNode.Tag).Size = new Size(192, 96);
                return tree.SelectedNode;
            });
        }

        private static NodePlugin Plugin(string type)
        {
            return PluginManager.Instance.Plugins.First(p => p.Type == type);
        }

        /// <summary>
        /// Adds the file to the window with the toolbar's Office command and the open dialog, and
        /// waits for its page images.
        /// </summary>
        private static Area AddOffice(TreeNode frame, string file)
        {
            HTreeView tree = App.Main.NodeView;
            // The child count before the add, so the wait below can see the new node.
            int count = App.Ui(() => frame.Nodes.Count);
            // Begin does not wait, because the Office command opens a file dialog that FileDialog
            // then fills in.
            App.Begin(() =>
            {
                tree.SelectedNode = frame;
                tree.AddNode(Plugin("Office"));
            });
            App.FileDialog(file);
            Wait(() => App.Ui(() => frame.Nodes.Count > count));
            // The new area is the selected node once it has been added.
            Area area = App.Ui(() => (Area)tree.SelectedNode.Tag);
            // Page images are made after the area appears, so a second wait is needed.
            Wait(() => Images(area).Count > 0);
            return area;
        }

        private static List<string> Images(Area area)
        {
            // An area without an Image_List gives an empty list; otherwise it gives each entry's
            // "filename".
            return App.Ui(() => area.Lists.ContainsKey("Image_List") ? area.Lists["Image_List"].Select(h => h["filename"].ToString()).ToList() : new List<string>());
        }

        /// <summary>
        /// Changes the setting in the area's settings form, as the user does.
        /// </summary>
        private static void Set(Area area, string key, int value)
        {
            App.Ui(() =>
            {
                App.Main.NodeView.SelectedNode = area.tree_node_;
                Form form = PluginManager.Instance.GetNodePlugin(area).NodeClient.Client;
                // Finds the first child of the form's first container whose Tag equals the key,
                // and throws if there is none.
                Control c = form.Controls[0].Controls.Cast<Control>().First(x => (x.Tag as string) == key);
                // CheckBox is checked when value is 1; NumericUpDown takes the value; effect combo
                // boxes pick the item whose d3d_index equals value; any other combo box takes
                // value as its index.
                if (c is CheckBox)
                {
                    ((CheckBox)c).Checked = value == 1;
                }
                else if (c is NumericUpDown)
                {
                    ((NumericUpDown)c).Value = value;
                }
                else if (key.Contains("effects"))
                {
                    ((ComboBox)c).SelectedItem = ((ComboBox)c).Items.Cast<DynamicImageItem>().First(i => i.d3d_index == value);
                }
                else
                {
                    ((ComboBox)c).SelectedIndex = value;
                }
            });
        }

        /// <summary>
        /// The area's render while it plays (it listens to the area's attribute changes).
        /// </summary>
        private static object Render(Area area)
        {
            // Reads Node's private event field through reflection; it is null when no handler is
            // attached.
            Delegate handlers = (Delegate)typeof(Node).GetField("AttributeChangedHandler", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(area);
            // The first handler target whose type is named ImportOfficeRender, or null.
            return handlers == null ? null : handlers.GetInvocationList().Select(d => d.Target).FirstOrDefault(t => t != null && t.GetType().Name == "ImportOfficeRender");
        }

        private static float Corner(string file)
        {
            using (Bitmap b = new Bitmap(file))
            {
                // The top-left pixel's brightness, from 0 (black) to 1 (white).
                return b.GetPixel(0, 0).GetBrightness();
            }
        }

        /// <summary>
        /// The bounds of the pixels that differ from the corner (the background).
        /// </summary>
        private static Rectangle Content(string file)
        {
            using (Bitmap b = new Bitmap(file))
            {
                Rectangle r = Rectangle.Empty;
                Color back = b.GetPixel(0, 0);
                for (int y = 0; y < b.Height; y++)
                {
                    for (int x = 0; x < b.Width; x++)
                    {
                        if (b.GetPixel(x, y) != back)
                        {
                            // The box grows by union: differing pixels at (3, 2) and (5, 7) give
                            // Rectangle(3, 2, 3, 6). It stays Empty when every pixel matches the
                            // corner.
                            r = r.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(r, new Rectangle(x, y, 1, 1));
                        }
                    }
                }
                return r;
            }
        }

        private static void Wait(Func<bool> done)
        {
            // Fails with "timed out" after 60 seconds, checking every 100 ms.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(100);
            }
        }
    }
}
