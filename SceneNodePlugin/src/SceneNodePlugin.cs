/*
 * Registers a "Scene" node type with the plugin host: SceneNodePlugin supplies its type name,
 * category, translated label, icon, client and renderer, and creates SceneNode instances. AddFile
 * places a new SceneNode in the tree beneath the enclosing screen, then gives it a unique name and
 * selects it. SceneNode seeds a programme with default playback, background and frame attributes,
 * and clones through Copy. imageComboxitem pairs a label with an image.
 */
using System;

using Zenrotro.Data;
using System.Drawing;
using System.Windows.Forms;
using Zenrotro.Plugin;
using Zenrotro.Translation;

namespace SceneNodePlugin
{
    /// <summary>
    /// 场景插件: AddFile inserts a new programme after the selected one (or last, never ahead of the
    /// global scene at index 0) and selects it.
    /// </summary>
    public class SceneNodePlugin : NodePlugin
    {
        public override string Type
        {
            get { return "Scene"; }
        }

        public override Category Category
        {
            get { return Category.Scene; }
        }

        public override string Text
        {
            get { return LanguageManager.Instance.Tr("SceneNodePlugin", "Program"); }
        }

        public override Image Icon
        {
            get { return Resource.icon; }
        }

        public override INodeClient NodeClient
        {
            get { return SceneClient.Instance; }
        }

        public override Node Create()
        {
            return new SceneNode();
        }

        public override IAreaRender CreateAreaRender(Node node)
        {
            // The "as" cast yields null when the node is not a Scene, so the renderer then
            // receives null rather than an exception being thrown here.
            return new SceneRender(node as Scene);
        }

        public override void AddFile(TreeNode tree_node)
        {
            // Without a screen ancestor there is nowhere to put a programme, so nothing is added.
            TreeNode screen_tree_node = Node.GetScreenTreeNode(tree_node);
            if (screen_tree_node == null)
            {
                return;
            }
            TreeNode scene_tree_node = Node.GetSceneTreeNode(tree_node);
            SceneNode node = new SceneNode();
            TreeNode new_tree_node = new TreeNode();
            Node.SetTreenodeAttribute(new_tree_node, node);
            // With a scene at index 2 the new node goes to index 3; when the clicked node lies
            // outside any scene, the index is the child count, which appends it.
            screen_tree_node.Nodes.Insert(scene_tree_node == null ? screen_tree_node.Nodes.Count : scene_tree_node.Index + 1, new_tree_node);
            // The name is settled after the node is attached, and only then copied to the tree
            // text so both match.
            node.Name = node.GetUniqueName(node.Name);
            new_tree_node.Text = node.Name;
            screen_tree_node.TreeView.SelectedNode = new_tree_node;
        }
    }

    public class imageComboxitem
    {
        string Text;
        public System.Drawing.Image Img;
        public imageComboxitem(string text, System.Drawing.Image img)
        {
            Text = text;
            Img = img;
        }
        /// <summary>
        /// Lists that display items through ToString show only the label.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
    class SceneNode : Scene
    {
        
        override public string Type
        {
            get { return "Scene"; }
        }

        public SceneNode()
        {
            Name = LanguageManager.Instance.Tr("SceneNodePlugin","Program");
            Attributes["play_mode"] = "loop_time";
            Attributes["loop_time"] = 1;   
            Attributes["fixed_time"] = "00:30:00";

            Attributes["background_mode"] = "color";
            Attributes["bg_color"] = 0;
            Attributes["bg_image"] = "";
            Attributes["alpha"] = 0;
            SetAttribute("frameSymbel", 0);
            SetAttribute("frameImage", "\\Image\\M1_0.bmp");
            SetAttribute("frameImageHeight",1);
            SetAttribute("frameSpeed", 1);
            SetAttribute("frameEffct", 0);
            SetAttribute("imageCombxindex", 0);
            // Marks the node as an ordinary programme rather than the global scene.
            GlobalScene = false;
        }
       
        public override Node Clone()
        {
            // The children are not touched here: Paste binds each pasted child to a clone of its own
            // node (Node.SetTreenodeAttribute), so the copied scene keeps its own children.
            SceneNode node = new SceneNode();
            Copy(node);
            return node;
        }
    }
}
