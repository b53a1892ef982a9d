/*
 * Converts a program tree between XML files and WinForms TreeNode hierarchies whose Tag holds a
 * Node. Load checks the root element's name, then LoadNode recurses over the elements, using the
 * injected creator to build each Node from its Type string and filling its name, attributes and
 * lists. Save builds the same shape with SaveNode and, only after the file is written,
 * CleanChanged clears every node's change flag. Both public methods catch every exception and
 * report failure as null or false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace Zenrotro.Data.Access
{
    /// <summary>
    /// 节目文件(.rv3): &lt;Zenrotro&gt;&lt;Node Type Name&gt;&lt;Attribute Key Value/&gt;&lt;List Key&gt;&lt;Item&gt;...&lt;/Item&gt;&lt;/List&gt;
    /// &lt;Node&gt;children in order&lt;/Node&gt;&lt;/Node&gt;&lt;/Zenrotro&gt;. CMD is not saved.
    /// </summary>
    public class XmlTreeNodeAccess : ITreeNodeAccess
    {
        private const string ROOT = "Zenrotro";
        /// <summary>
        /// Used only while loading; HasType is checked before Create, so unknown types yield no
        /// node instead of a call to Create.
        /// </summary>
        private INodeCreator creator_;

        public XmlTreeNodeAccess(INodeCreator creator)
        {
            creator_ = creator;
        }

        public TreeNode Load(string file)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                XmlElement root = doc.DocumentElement;
                // Only the first Node child of the root is read; a missing or differently named
                // root returns null instead of throwing.
                XmlElement screen = root == null || root.Name != ROOT ? null : root["Node"];
                return screen == null ? null : LoadNode(screen);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private TreeNode LoadNode(XmlElement element)
        {
            string type = element.GetAttribute("Type");
            // An unknown type drops this element together with its whole subtree, because the
            // caller simply skips a null result.
            Node node = creator_.HasType(type) ? creator_.Create(type) : null;
            if (node == null)
            {
                return null;
            }
            node.Name = element.GetAttribute("Name");
            // Whatever the new node already holds is discarded, so only values from the file
            // remain.
            node.Attributes.Clear();
            node.Lists.Clear();
            TreeNode tree_node = new TreeNode();
            Node.SetTreenodeAttribute(tree_node, node);
            foreach (XmlNode child in element.ChildNodes)
            {
                XmlElement e = child as XmlElement;
                if (e == null)
                {
                    continue;
                }
                if (e.Name == "Attribute")
                {
                    // A repeated Key overwrites the earlier value, so the last Attribute element
                    // wins.
                    node.Attributes[e.GetAttribute("Key")] = e.GetAttribute("Value");
                }
                else if (e.Name == "List")
                {
                    List<Hashtable> items = new List<Hashtable>();
                    // GetElementsByTagName searches all descendants, so Item elements nested
                    // deeper inside this List are collected as well.
                    foreach (XmlElement item in e.GetElementsByTagName("Item"))
                    {
                        items.Add(ReadAttributes(item));
                    }
                    // As with attributes, a second List with the same Key replaces the first.
                    node.Lists[e.GetAttribute("Key")] = items;
                }
                else if (e.Name == "Node")
                {
                    TreeNode child_node = LoadNode(e);
                    if (child_node != null)
                    {
                        tree_node.Nodes.Add(child_node);
                    }
                }
            }
            // Reset once every field is filled, so a freshly loaded node starts out unchanged.
            node.AttributeIsChanged = false;
            return tree_node;
        }

        /// <summary>
        /// Builds one list item's table; like every value read here, the values come back as
        /// strings.
        /// </summary>
        private static Hashtable ReadAttributes(XmlElement element)
        {
            Hashtable table = new Hashtable();
            // Descendant search again, so Attribute elements anywhere under the Item are included.
            foreach (XmlElement e in element.GetElementsByTagName("Attribute"))
            {
                table[e.GetAttribute("Key")] = e.GetAttribute("Value");
            }
            return table;
        }

        /// <summary>
        /// If anything throws, CleanChanged is never reached and the change flags stay set.
        /// </summary>
        public bool Save(TreeNode node, string file)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
                XmlElement root = doc.CreateElement(ROOT);
                doc.AppendChild(root);
                SaveNode(doc, root, node);
                doc.Save(file);
                CleanChanged(node);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static void SaveNode(XmlDocument doc, XmlElement parent, TreeNode tree_node)
        {
            // A tree node whose Tag is not a Node is skipped together with all of its children.
            Node node = tree_node.Tag as Node;
            if (node == null)
            {
                return;
            }
            XmlElement element = doc.CreateElement("Node");
            element.SetAttribute("Type", node.Type);
            element.SetAttribute("Name", node.Name);
            WriteAttributes(doc, element, node.Attributes);
            // A list with no items still writes an empty List element, which loads back as an
            // empty list.
            foreach (KeyValuePair<string, List<Hashtable>> list in node.Lists)
            {
                XmlElement list_element = doc.CreateElement("List");
                list_element.SetAttribute("Key", list.Key);
                foreach (Hashtable item in list.Value)
                {
                    XmlElement item_element = doc.CreateElement("Item");
                    WriteAttributes(doc, item_element, item);
                    list_element.AppendChild(item_element);
                }
                element.AppendChild(list_element);
            }
            // Children are written in TreeNode collection order, the same order LoadNode adds them
            // back.
            foreach (TreeNode child in tree_node.Nodes)
            {
                SaveNode(doc, element, child);
            }
            parent.AppendChild(element);
        }

        private static void WriteAttributes(XmlDocument doc, XmlElement element, Hashtable table)
        {
            if (table == null)
            {
                return;
            }
            foreach (DictionaryEntry entry in table)
            {
                XmlElement e = doc.CreateElement("Attribute");
                e.SetAttribute("Key", entry.Key.ToString());
                // Null values become "", and other values go through ToString, so after a round
                // trip null and "" cannot be told apart and every value is a string.
                e.SetAttribute("Value", entry.Value == null ? "" : entry.Value.ToString());
                element.AppendChild(e);
            }
        }

        /// <summary>
        /// Visits every tree node, including children below nodes without a Node Tag, which
        /// SaveNode does not write.
        /// </summary>
        private static void CleanChanged(TreeNode tree_node)
        {
            Node node = tree_node.Tag as Node;
            if (node != null)
            {
                node.AttributeIsChanged = false;
            }
            foreach (TreeNode child in tree_node.Nodes)
            {
                CleanChanged(child);
            }
        }
    }
}
