/*
 * Base type of tree-bound nodes: each holds named attributes, runtime command values and lists of
 * tables, and raises an event whenever an attribute or command is set. Setting a differing
 * attribute or name raises AttributeIsChanged, which only an explicit assignment lowers.
 * SetTreenodeAttribute binds a node and a WinForms TreeNode to each other through Tag and
 * tree_node_. Patse, GetUniqueName and the walk-ups read the tree through that binding, so they
 * see nothing before it is made. The walk-ups climb parents to the nearest node of a given
 * Category.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Zenrotro.Data
{
    public class AttributeChangedEventArgs : EventArgs
    {
        public readonly string Key;
        public AttributeChangedEventArgs(string key) { Key = key; }
    }

    public class NodeCMDEventArgs : EventArgs
    {
        public readonly string Key;
        public NodeCMDEventArgs(string key) { Key = key; }
    }

    public class ListChangeEventArgs : EventArgs
    {
        public readonly string Key;
        public ListChangeEventArgs(string key) { Key = key; }
    }

    /// <summary>
    /// 节点基类：屏幕(Controller)、场景(Scene)、节目(Frame)、区域(Area)。
    /// Attributes and Lists are saved with the programme; CMD holds runtime values only.
    /// </summary>
    public abstract class Node
    {
        public delegate void AttributeChangedEventHandler(object sender, AttributeChangedEventArgs e);
        public delegate void NodeCMDEventHandler(object sender, NodeCMDEventArgs e);
        public delegate void ListChangeEventHandler(object sender, ListChangeEventArgs e);

        public event AttributeChangedEventHandler AttributeChangedHandler;
        public event NodeCMDEventHandler NodeCMDHandler;
        public event ListChangeEventHandler ListChangeHandler;

        /// <summary>
        /// Set by SetTreenodeAttribute; while it is null, Patse does nothing and GetUniqueName
        /// returns its argument unchanged.
        /// </summary>
        public TreeNode tree_node_ = null;
        public Hashtable Attributes = new Hashtable();
        public Hashtable CMD = new Hashtable();
        public Dictionary<string, List<Hashtable>> Lists = new Dictionary<string, List<Hashtable>>();

        public abstract string Type { get; }
        public abstract Category Category { get; }
        private string name_;
        public string Name
        {
            get { return name_; }
            set
            {
                // The |= keeps the flag raised once set, and assigning the same name leaves it as
                // it was.
                AttributeIsChanged |= name_ != value;
                name_ = value;
            }
        }
        /// <summary>
        /// 未保存标志: raised by a new value of an attribute or of the name and by the insert of a
        /// new node; cleared when the programme is loaded or saved.
        /// </summary>
        public bool AttributeIsChanged { get; set; }

        public abstract Node Clone();

        #region attributes and commands
        public void SetAttribute(string key, object value)
        {
            // String forms are compared, so replacing 5 with "5" is no change. A missing key reads
            // as "" (Convert.ToString of null), so storing "" under a new key is no change either.
            // The event fires either way.
            AttributeIsChanged |= Convert.ToString(Attributes[key]) != Convert.ToString(value);
            Attributes[key] = value;
            if (AttributeChangedHandler != null)
            {
                AttributeChangedHandler(this, new AttributeChangedEventArgs(key));
            }
        }

        /// <summary>
        /// A missing key or text that is not a whole number gives 0: "12" gives 12, and "1.5" gives
        /// 0.
        /// </summary>
        public int GetAttribute2Int(string key)
        {
            return ToInt(Attributes[key]);
        }

        public string GetAttribute2String(string key)
        {
            object v = Attributes[key];
            return v == null ? "" : v.ToString();
        }

        /// <summary>
        /// True only when the value's text parses as true, as "True" or "true" do; a missing key,
        /// "1" or "yes" give false.
        /// </summary>
        public bool GetAttribute2Bool(string key)
        {
            bool b;
            object v = Attributes[key];
            return v != null && bool.TryParse(v.ToString(), out b) && b;
        }

        public void SendCMD(string key, object value)
        {
            // Unlike SetAttribute, a command never touches AttributeIsChanged.
            CMD[key] = value;
            if (NodeCMDHandler != null)
            {
                NodeCMDHandler(this, new NodeCMDEventArgs(key));
            }
        }

        public int GetCMD2Int(string key)
        {
            return ToInt(CMD[key]);
        }

        public string GetCMD2String(string key)
        {
            object v = CMD[key];
            return v == null ? "" : v.ToString();
        }

        private static int ToInt(object v)
        {
            int n;
            return v != null && int.TryParse(v.ToString(), out n) ? n : 0;
        }
        #endregion

        /// <summary>
        /// Copies Name, Attributes and Lists (deeply) into target; not CMD, the tree node or handlers.
        /// </summary>
        protected void Copy(Node target)
        {
            // Going through the Name setter raises the target's AttributeIsChanged when the names
            // differ.
            target.Name = Name;
            // These are new tables with the same entries, so adding or removing keys in the copy
            // leaves this node's tables alone; the values themselves are shared.
            target.Attributes = new Hashtable(Attributes);
            target.Lists = new Dictionary<string, List<Hashtable>>();
            foreach (KeyValuePair<string, List<Hashtable>> list in Lists)
            {
                List<Hashtable> items = new List<Hashtable>();
                foreach (Hashtable item in list.Value)
                {
                    // Null items stay null rather than being passed to the Hashtable constructor.
                    items.Add(item == null ? null : new Hashtable(item));
                }
                target.Lists[list.Key] = items;
            }
        }

        #region hooks
        /// <summary>
        /// 节点被删除前调用
        /// </summary>
        public virtual void Delete()
        {
        }

        /// <summary>
        /// 屏幕关闭时调用
        /// </summary>
        public virtual void Close(bool saved)
        {
        }

        /// <summary>
        /// 粘贴后调用一次: the pasted node gets a name no sibling has.
        /// </summary>
        public virtual void Patse()
        {
            if (tree_node_ == null)
            {
                return;
            }
            Name = GetUniqueName(Name);
            tree_node_.Text = Name;
            // Raised even when the name was already unique, so a paste always counts as unsaved.
            AttributeIsChanged = true;
        }
        #endregion

        /// <summary>
        /// base_name, or base_name1, base_name2... so that no sibling tree node has the same text.
        /// </summary>
        public string GetUniqueName(string base_name)
        {
            // A node without a parent has no siblings to clash with.
            TreeNode parent = tree_node_ == null ? null : tree_node_.Parent;
            if (parent == null)
            {
                return base_name;
            }
            string name = base_name;
            // Tries base_name, then base_name1, base_name2 and so on. With siblings "Area" and
            // "Area1", both are taken and "Area2" is returned. The loop ends because the siblings
            // are finitely many.
            for (int num = 1; ; num++)
            {
                bool used = false;
                foreach (TreeNode sibling in parent.Nodes)
                {
                    // Skipping this node's own tree node lets a node keep its name; the text
                    // comparison is case-sensitive.
                    if (sibling != tree_node_ && sibling.Text == name)
                    {
                        used = true;
                        break;
                    }
                }
                if (!used)
                {
                    return name;
                }
                name = base_name + num;
            }
        }

        public static void SetTreenodeAttribute(TreeNode tree_node, Node node)
        {
            tree_node.Tag = node;
            node.tree_node_ = tree_node;
            // Binding counts as an unsaved change.
            node.AttributeIsChanged = true;
            tree_node.Text = node.Name;
            // Type doubles as the tree node's Name and as its image keys, so the TreeView's
            // ImageList looks the icon up by Type.
            tree_node.Name = node.Type;
            tree_node.ImageKey = node.Type;
            tree_node.SelectedImageKey = node.Type;
            // A cloned TreeNode's children still carry the original nodes: bind each to a clone.
            foreach (TreeNode child in tree_node.Nodes)
            {
                Node child_node = child.Tag as Node;
                // A child already bound to its own tree node is left as it is, so binding the same
                // subtree twice clones nothing. The recursion through each clone reaches every
                // deeper level.
                if (child_node != null && child_node.tree_node_ != child)
                {
                    SetTreenodeAttribute(child, child_node.Clone());
                }
            }
        }

        #region walk-ups
        private static TreeNode FindUp(TreeNode tree_node, Category category)
        {
            // The search starts at tree_node itself, so a node of the wanted category finds
            // itself; a null start returns null.
            for (TreeNode t = tree_node; t != null; t = t.Parent)
            {
                Node node = t.Tag as Node;
                if (node != null && node.Category == category)
                {
                    return t;
                }
            }
            return null;
        }

        public static TreeNode GetScreenTreeNode(TreeNode tree_node)
        {
            return FindUp(tree_node, Category.Controller);
        }

        public static TreeNode GetSceneTreeNode(TreeNode tree_node)
        {
            return FindUp(tree_node, Category.Scene);
        }

        public static TreeNode GetFrameTreeNode(TreeNode tree_node)
        {
            return FindUp(tree_node, Category.Frame);
        }

        public static Controller GetScreenNode(TreeNode tree_node)
        {
            TreeNode t = GetScreenTreeNode(tree_node);
            // Null when no ancestor has the Controller category or when that ancestor's Tag is not
            // a Controller.
            return t == null ? null : t.Tag as Controller;
        }

        public static Scene GetSceneNode(TreeNode tree_node)
        {
            TreeNode t = GetSceneTreeNode(tree_node);
            return t == null ? null : t.Tag as Scene;
        }

        public static Frame GetFrameNode(TreeNode tree_node)
        {
            TreeNode t = GetFrameTreeNode(tree_node);
            return t == null ? null : t.Tag as Frame;
        }
        #endregion
    }
}
