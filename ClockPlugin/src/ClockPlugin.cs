/*
 * Plugs the clock item into the host's node plugin framework by supplying its type key, category,
 * localized display text, icon, renderer and client objects, and by creating ClockNode instances.
 * AddFile builds a new clock node under a frame's tree node. It places the node right after the
 * selected child or at the end, selects it, and gives it a unique localized name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Zenrotro.Data;
using Zenrotro.Plugin;
using Zenrotro.Translation;

namespace ClockPlugin
{
	/// <summary>
	/// Registers clock items in the Area category under the type key "Clock".
	/// </summary>
	public class ClockPlugin :NodePlugin
	{
		readonly Image icon_;
		public override string Type { get { return "Clock"; } }
		public override Category Category { get { return Category.Area; } }
		public override string Text { get { return LanguageManager.Instance.Tr("ClockPlugin", "Clock"); } }
		public ClockPlugin()
		{
			// The icon is loaded once, here, from the embedded resource set; if the stored object
			// is not an Image, icon_ stays null.
			var resourceManager = new ResourceManager(typeof(Resource1));
			icon_ =resourceManager.GetObject("Clockicon") as Image;			
		}
		public override IAreaRender CreateAreaRender(Node node){
			return new ClockRender(node);
		}
		public override Image Icon {
			get { return icon_; }
		}
		public override INodeClient NodeClient {
			get  {
				ClockMainForm client = ClockMainForm.Instance;
				return client;
			}
		}
		public override Zenrotro.Data.Node Create()
		{
			return new ClockNode();
		}
		public override void AddFile(TreeNode fram_tree_node)
		{
			if(fram_tree_node == null) return;
			Frame frame_ = fram_tree_node.Tag as Frame;
			if (frame_ == null ) return;
			TreeNode nodeAdd = null;
			Random rd = new Random();
			rd.Next(10000);
			ClockNode clock_node = new ClockNode();
			nodeAdd = new TreeNode();
			Node.SetTreenodeAttribute(nodeAdd,clock_node);
			if(nodeAdd != null)
			{
				TreeView treeView_ = fram_tree_node.TreeView;
				if(treeView_ != null)
				{
					// IndexOf returns -1 when the selected node is not a direct child of this
					// frame (for example when the frame itself is selected), so the new clock is
					// appended; otherwise it goes just after the selected sibling.
					int index = fram_tree_node.Nodes.IndexOf(treeView_.SelectedNode);
					if(index <0)
					{
						fram_tree_node.Nodes.Insert(fram_tree_node.Nodes.Count,nodeAdd);
					}else{
						fram_tree_node.Nodes.Insert(index + 1,nodeAdd);
					}
					treeView_.SelectedNode = nodeAdd;
				}
				clock_node.Name=clock_node.GetUniqueName(LanguageManager.Instance.Tr("ClockPlugin","Clock"));
				// The tree label is set to the same unique name so that the displayed text matches
				// the node's Name.
				nodeAdd.Text = clock_node.Name;
			}
		}
	}
}
