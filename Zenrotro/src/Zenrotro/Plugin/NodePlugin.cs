using System.Drawing;
using System.Windows.Forms;
using Zenrotro.Data;

namespace Zenrotro.Plugin
{
    /// <summary>
    /// 插件基类: PluginManager registers the direct subclasses found in plugins\*.dll.
    /// </summary>
    public abstract class NodePlugin
    {
        /// <summary>
        /// Node type key, equal to the Type of the nodes it creates.
        /// </summary>
        public abstract string Type { get; }
        public abstract Category Category { get; }
        public abstract string Text { get; }
        public abstract Image Icon { get; }
        public abstract INodeClient NodeClient { get; }
        public abstract Node Create();

        /// <summary>
        /// Set from plugins\PluginConfig.xml; sorts the plugins and groups the toolbar.
        /// </summary>
        public int Priority { get; set; }
        public int Index { get; set; }

        /// <summary>
        /// When true, the toolbar and menu call NewFile instead of adding a node.
        /// </summary>
        public virtual bool OverrideNewFile
        {
            get { return false; }
        }

        public virtual IAreaRender CreateAreaRender(Node node)
        {
            return null;
        }

        public virtual IFrameRender CreateFrameRender(TreeNode tree_node)
        {
            return null;
        }

        public virtual void NewFile(TreeNode tree_node)
        {
        }

        public virtual void AddFile(TreeNode tree_node)
        {
        }

        public virtual void AppQuit()
        {
        }

        /// <summary>
        /// Puts a new area's node right after the selected child of the frame, or at its end, makes
        /// it the selection and names it name, made unique.
        /// </summary>
        protected static void InsertArea(TreeNode fram_tree_node, Node area, string name)
        {
            TreeNode node = new TreeNode();
            Node.SetTreenodeAttribute(node, area);
            TreeView tree = fram_tree_node.TreeView;
            if (tree != null)
            {
                int index = fram_tree_node.Nodes.IndexOf(tree.SelectedNode);
                fram_tree_node.Nodes.Insert(index < 0 ? fram_tree_node.Nodes.Count : index + 1, node);
                tree.SelectedNode = node;
            }
            area.Name = area.GetUniqueName(name);
            node.Text = area.Name;
        }
    }
}
