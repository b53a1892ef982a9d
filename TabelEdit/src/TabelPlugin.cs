using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Plugin;
using Zenrotro.Translation;

namespace TabelEdit
{
    /// <summary>
    /// Table areas: a table made in TabelMainForm, played as the page images its Preview exports.
    /// </summary>
    public class TabelPlugin : NodePlugin
    {
        private readonly TabelClient client_ = new TabelClient();

        public override string Type
        {
            get { return "Table"; }
        }

        public override Category Category
        {
            get { return Category.Area; }
        }

        public override string Text
        {
            get { return LanguageManager.Instance.Tr("TabelPlugin", "Table"); }
        }

        public override Image Icon
        {
            get { return Resource1.table; }
        }

        public override INodeClient NodeClient
        {
            get { return client_; }
        }

        public override Node Create()
        {
            return new TabelNode();
        }

        public override IAreaRender CreateAreaRender(Node node)
        {
            return new TabelRender(node);
        }

        /// <summary>
        /// A new table area goes right after the selected child of the frame, or at its end, and
        /// becomes the selection. Its table file is made empty in work\TabelImage so that the
        /// next area gets another name.
        /// </summary>
        public override void AddFile(TreeNode fram_tree_node)
        {
            if (fram_tree_node == null || !(fram_tree_node.Tag is Frame))
            {
                return;
            }
            TabelNode tabel_node = new TabelNode();
            Directory.CreateDirectory(HAppConfig.WorkDir() + "TabelImage");
            string path = HAppConfig.GetUniqueName(HAppConfig.WorkDir() + "TabelImage", "tabel", ".htb", 0);
            File.WriteAllText(path, " ");
            tabel_node.SetAttribute("tabelFilePath", path);
            InsertArea(fram_tree_node, tabel_node, LanguageManager.Instance.Tr("TabelPlugin", "Table"));
        }
    }
}
