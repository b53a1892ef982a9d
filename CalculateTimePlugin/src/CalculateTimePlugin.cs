using System;
using System.Resources;
using System.Windows.Forms;
using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Translation;
using Zenrotro.Plugin;

namespace CalculateTimePlugin
{
    class CalculateTimePlugin : NodePlugin //节点插件
    {
        private static CalculateTimeForm time_;
        /// <summary>
        /// Created on first access and then reused.
        /// </summary>
        public static CalculateTimeForm timeForm { get { return time_ == null ? time_ = new CalculateTimeForm() : time_; } }

        private readonly System.Drawing.Image icon_;
        public override string Type
        {
            get { return "Time"; }
        }
        public override Category Category //分类
        {
            get { return Category.Area; }
        }
        public override string Text //插件启动时，选择该控件显示的可选文本
        {
            get { return LanguageManager.Instance.Tr("CalculateTimePlugin", "Time"); } //翻译可选控件的名字
        }
        public CalculateTimePlugin()
        {
            ResourceManager resource = new ResourceManager(typeof(Resource1));
            // The cast gives null if the resource is missing or not an Image, so Icon may be null.
            icon_ = resource.GetObject("time") as System.Drawing.Image;
        }
        /// <summary>
        /// Create an area render for the input node
        /// </summary>
        public override IAreaRender CreateAreaRender(Node node)
        {
            return new CalculateTimeRender(node);
        }

        public override System.Drawing.Image Icon //显示图标（在线上显示的那个图形选项）
        {
            get { return icon_; }
        }

        public override INodeClient NodeClient
        {
            get { return CalculateTimeForm.Instance; } //与节点有关的客户端setting
        }

        public override Node Create()
        {
            return new CalculateTimeNode();  //创建节点
        }

        public override void AddFile(TreeNode fram_tree_node) //加入区域
        {
            if (null == fram_tree_node) { return; }
            Frame frame = fram_tree_node.Tag as Frame;
            // Nothing is added unless the tree node's Tag holds a Frame.
            if (null == frame) { return; }
            TreeNode node = null;

            CalculateTimeNode calctime_node = new CalculateTimeNode();
            // The language is matched as an exact string, so any other value, including unset,
            // selects index 2.
            String tempLangauge = HAppConfig.Instance.GetSetting2String("language");
            if (tempLangauge == "简体中文")
            {

                calctime_node.SetAttribute("timestringIndex", 0);

            }
            else if (tempLangauge == "繁体中文")
            {

                calctime_node.SetAttribute("timestringIndex", 1);

            }
            else
            {
                calctime_node.SetAttribute("timestringIndex", 2);
            }
            node = new TreeNode();
            Node.SetTreenodeAttribute(node, calctime_node);

            if (null != node)
            {
                TreeView tree = fram_tree_node.TreeView;
                // Without a TreeView the area is named but never inserted.
                if (null != tree)
                {
                    // IndexOf gives -1 when nothing is selected or the selection is not a direct
                    // child of this frame; the area is then appended at the end, otherwise placed
                    // right after the selection.
                    int index = fram_tree_node.Nodes.IndexOf(tree.SelectedNode);
                    if (index < 0) fram_tree_node.Nodes.Insert(fram_tree_node.Nodes.Count, node);
                    else fram_tree_node.Nodes.Insert(index + 1, node);
                    tree.SelectedNode = node;
                }
                // The tree node was filled before this rename, so its Text is reset to the unique
                // name.
                calctime_node.Name = calctime_node.GetUniqueName(LanguageManager.Instance.Tr("CalculateTimePlugin", "Time"));
                node.Text = calctime_node.Name;
            }
        }

    }



}
