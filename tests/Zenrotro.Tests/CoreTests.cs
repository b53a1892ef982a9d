/*
 * Checks plugin loading, programme file loading, language files and the tree walk-ups of Node
 * against the program's own classes. It uses the small screen, scene, frame and area node types
 * and the plugins declared here. The plugin test copies this test assembly into a temporary
 * folder, so these classes are the plugins that get loaded. Each test that changes shared state
 * puts it back in a finally block: the plugin config file, or the language folder and language.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zenrotro.Data;
using Zenrotro.Data.Access;
using Zenrotro.Plugin;
using Zenrotro.Translation;

namespace Zenrotro.Tests
{
    public class TestScreen : Controller
    {
        public override string Type { get { return "TestScreen"; } }
        public override int MaxAcreage { get { return 65536; } }
        public override Size MaxSize { get { return new Size(1024, 1024); } }
        /// <summary>
        /// Clone makes a fresh TestScreen and lets Copy fill it from this node, so the copy keeps
        /// the test type; the other test nodes do the same.
        /// </summary>
        public override Node Clone() { TestScreen n = new TestScreen(); Copy(n); return n; }
    }

    public class TestScene : Scene
    {
        public override string Type { get { return "TestScene"; } }
        public override Node Clone() { TestScene n = new TestScene(); Copy(n); return n; }
    }

    public class TestFrame : Frame
    {
        public override string Type { get { return "TestFrame"; } }
        public override Node Clone() { TestFrame n = new TestFrame(); Copy(n); return n; }
    }

    public class TestArea : Area
    {
        public override string Type { get { return "TestArea"; } }
        public override Node Clone() { TestArea n = new TestArea(); Copy(n); return n; }
    }

    public class TestScreenPlugin : NodePlugin
    {
        public override string Type { get { return "TestScreen"; } }
        public override Category Category { get { return Category.Controller; } }
        public override string Text { get { return Type; } }
        public override Image Icon { get { return new Bitmap(1, 1); } }
        /// <summary>
        /// Each read returns a new TestClient, whose Client form is null and whose Init and Finish
        /// do nothing.
        /// </summary>
        public override INodeClient NodeClient { get { return new TestClient(); } }
        public override Node Create() { return new TestScreen(); }
    }

    /// <summary>
    /// Inherits every member, Type "TestScreen" included; the plugin test expects it to be left out
    /// because it does not derive from NodePlugin directly.
    /// </summary>
    public class TestScenePlugin : TestScreenPlugin
    {
    }

    public class TestAreaPlugin : NodePlugin
    {
        public override string Type { get { return "TestArea"; } }
        public override Category Category { get { return Category.Area; } }
        public override string Text { get { return Type; } }
        public override Image Icon { get { return new Bitmap(1, 1); } }
        public override INodeClient NodeClient { get { return new TestClient(); } }
        public override Node Create() { return new TestArea(); }
    }

    public class TestClient : INodeClient
    {
        public Form Client { get { return null; } }
        public void Init(Node node) { }
        public void Finish() { }
    }

    public class CoreTests : IClassFixture<ProgramExit>
    {
        private static PluginManager NewPluginManager()
        {
            // Passing true allows a non-public constructor, and each call builds a new manager, so
            // the test does not use PluginManager.Instance.
            return (PluginManager)Activator.CreateInstance(typeof(PluginManager), true);
        }

        private static string TempDir()
        {
            // The GUID in "N" format is 32 hex digits with no hyphens, so each call makes a folder
            // of its own.
            string dir = Path.Combine(Path.GetTempPath(), "zenrotro-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void LoadPluginsRegistersDirectSubclassesInConfiguredOrder()
        {
            string dir = TempDir();
            // The test assembly itself becomes the plugin file, so LoadPlugins finds the plugin
            // classes declared above.
            File.Copy(typeof(CoreTests).Assembly.Location, Path.Combine(dir, "TestPlugins.dll"));
            string config = HAppConfig.PluginConfig();
            // null marks that no config file existed, so the finally block deletes the file
            // instead of writing the old text back.
            string saved = File.Exists(config) ? File.ReadAllText(config) : null;
            try
            {
                Directory.CreateDirectory(HAppConfig.PluginsDir());
                File.WriteAllText(config, "<Plugins><TestScreen Priority=\"2\" Index=\"0\"/><TestArea Priority=\"1\" Index=\"5\"/></Plugins>");
                PluginManager manager = NewPluginManager();

                // Two plugins are loaded: TestScreenPlugin and TestAreaPlugin.
                Assert.Equal(2, manager.LoadPlugins(dir));
                // TestScenePlugin derives from another plugin, so it is not registered
                Assert.Equal(new[] { "TestArea", "TestScreen" }, manager.Plugins.Select(p => p.Type).ToArray());
                // TestScreen is the only loaded plugin in the Controller category, so Single
                // succeeds.
                Assert.Equal(Category.Controller, manager.GetControllerPlugin().Single().Category);
            }
            finally
            {
                if (saved == null) File.Delete(config); else File.WriteAllText(config, saved);
            }
        }

        [Fact]
        public void FileThatIsNotAProgrammeLoadsAsNull()
        {
            string file = Path.Combine(TempDir(), "p.rv3");
            File.WriteAllText(file, "<tr language=\"English\"/>");
            // A well-formed XML file whose root is a translation file, not a programme, gives
            // null, and so does a file that is not XML at all.
            Assert.Null(TreeNodeFactory.Instance.Load(file));
            File.WriteAllText(file, "not xml");
            Assert.Null(TreeNodeFactory.Instance.Load(file));
        }

        [Fact]
        public void LanguageManagerListsFilesAndTranslates()
        {
            string dir = TempDir();
            // One language file with one translated item; the .txt file beside it must not be
            // counted as a language.
            File.WriteAllText(Path.Combine(dir, "de.xml"), "<tr language=\"Deutsch\" NSISLanguage=\"1031\"><context name=\"Common\"><item source=\"Save\" tr=\"Speichern\"/></context></tr>");
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "not a language");
            RvMain main = App.Main;
            LanguageManager lm = LanguageManager.Instance;
            try
            {
                Assert.Equal(1, lm.LoadDirectory(dir));
                Assert.Equal("1031", lm.Languages.Single().NsisNum);
                // the started program retranslates its menus on its own thread
                Assert.True(App.Ui(() => lm.Translate("Deutsch")));
                // The item found in the Common context is translated, and an item missing from
                // that context comes back as its source text.
                Assert.Equal("Speichern", lm.Tr("Common", "Save"));
                Assert.Equal("Open", lm.Tr("Common", "Open"));
            }
            finally
            {
                // Reloads the program's own language folder and switches back to English for the
                // other tests.
                lm.LoadDirectory(HAppConfig.LanguageDir());
                App.Ui(() => lm.Translate("English"));
            }
        }

        [Fact]
        public void WalkUpsFindFrameSceneAndScreen()
        {
            TreeNode screen = new TreeNode(), scene = new TreeNode(), frame = new TreeNode(), area = new TreeNode();
            Node.SetTreenodeAttribute(screen, new TestScreen());
            Node.SetTreenodeAttribute(scene, new TestScene());
            Node.SetTreenodeAttribute(frame, new TestFrame());
            Node.SetTreenodeAttribute(area, new TestArea());
            screen.Nodes.Add(scene);
            scene.Nodes.Add(frame);
            frame.Nodes.Add(area);

            Assert.Same(frame, Node.GetFrameTreeNode(area));
            // Frame lookup returns the TreeNode, while scene and screen lookup return the Node
            // stored in Tag.
            Assert.Same(scene.Tag, Node.GetSceneNode(area));
            Assert.Same(screen.Tag, Node.GetScreenNode(area));
            Assert.Same(scene.Tag, Node.GetSceneNode(scene));
            // A scene has no frame above it, and a null node gives null.
            Assert.Null(Node.GetFrameTreeNode(scene));
            Assert.Null(Node.GetFrameNode(null));
        }
    }
}
