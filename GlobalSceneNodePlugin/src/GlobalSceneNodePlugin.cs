using System.Drawing;
using System.Windows.Forms;
using Zenrotro.Data;
using Zenrotro.Plugin;
using Zenrotro.Translation;

namespace GlobalSceneNodePlugin
{
    /// <summary>
    /// 全局场景插件: one per screen, always its first scene (PlayManager shows Nodes[0] on top of
    /// every programme when it is a global scene).
    /// </summary>
    public class GlobalSceneNodePlugin : NodePlugin
    {
        public override string Type
        {
            get { return "GlobalScene"; }
        }

        public override Category Category
        {
            get { return Category.Scene; }
        }

        public override string Text
        {
            get { return LanguageManager.Instance.Tr("GlobalSceneNodePlugin", "Global Scene"); }
        }

        public override Image Icon
        {
            get { return Resource.icon; }
        }

        public override INodeClient NodeClient
        {
            get { return GlobalSceneClient.Instance; }
        }

        public override Node Create()
        {
            return new GlobalSceneNode();
        }

        /// <summary>
        /// The Scene plugin's SceneRender draws a global scene too (under every programme).
        /// </summary>
        public override IAreaRender CreateAreaRender(Node node)
        {
            NodePlugin scene = PluginManager.Instance.Plugins.Find(p => p.Type == "Scene");
            return scene == null ? null : scene.CreateAreaRender(node);
        }

        public override void AddFile(TreeNode tree_node)
        {
            TreeNode screen_tree_node = Node.GetScreenTreeNode(tree_node);
            if (screen_tree_node == null)
            {
                return;
            }
            GlobalSceneNode node = new GlobalSceneNode();
            TreeNode new_tree_node = new TreeNode();
            Node.SetTreenodeAttribute(new_tree_node, node);
            screen_tree_node.Nodes.Insert(0, new_tree_node);
            node.Name = node.GetUniqueName(node.Name);
            new_tree_node.Text = node.Name;
            screen_tree_node.TreeView.SelectedNode = new_tree_node;
        }
    }

    /// <summary>
    /// 全局场景: background, alpha and border; it has no play mode of its own.
    /// </summary>
    class GlobalSceneNode : Scene
    {
        public override string Type
        {
            get { return "GlobalScene"; }
        }

        public GlobalSceneNode()
        {
            Name = LanguageManager.Instance.Tr("GlobalSceneNodePlugin", "Global Scene");
            Attributes["background_mode"] = "color";
            Attributes["bg_color"] = 0;
            Attributes["bg_image"] = "";
            Attributes["alpha"] = 0;
            Attributes["frameSymbel"] = 0;
            Attributes["frameImage"] = "/Image/M1_0.bmp";
            Attributes["frameImageHeight"] = 1;
            // 1 to 10, as GlobalSceneClient stores it
            Attributes["frameSpeed"] = 1;
            Attributes["frameEffct"] = 0;
            Attributes["imageCombxindex"] = 0;
            GlobalScene = true;
        }

        public override Node Clone()
        {
            GlobalSceneNode node = new GlobalSceneNode();
            Copy(node);
            return node;
        }
    }
}
