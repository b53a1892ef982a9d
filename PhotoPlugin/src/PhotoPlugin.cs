using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Plugin;
using Zenrotro.Translation;

namespace PhotoPlugin
{
    /// <summary>
    /// Picture areas: "photo_list" holds the pictures, played in turn.
    /// </summary>
    public class PhotoPlugin : NodePlugin
    {
        private readonly Image icon_;

        public PhotoPlugin()
        {
            ResourceManager resource = new ResourceManager(typeof(Resource1));
            icon_ = resource.GetObject("photo") as Image;
        }

        public override string Type
        {
            get { return "Photo"; }
        }

        public override Category Category
        {
            get { return Category.Area; }
        }

        public override string Text
        {
            get { return LanguageManager.Instance.Tr("PhotoPlugin", "Picture"); }
        }

        public override Image Icon
        {
            get { return icon_; }
        }

        public override INodeClient NodeClient
        {
            get { return PhotoClient.Instance; }
        }

        public override Node Create()
        {
            return new PhotoNode();
        }

        /// <summary>
        /// The Text plugin's TextRender plays a "photo_list" with the five effect attributes, so
        /// it is the photo render too.
        /// </summary>
        public override IAreaRender CreateAreaRender(Node node)
        {
            NodePlugin text = PluginManager.Instance.Plugins.Find(p => p.Type == "Text");
            return text == null ? null : text.CreateAreaRender(node);
        }

        /// <summary>
        /// Asks for pictures; a new area holding them goes right after the selected child of the
        /// frame, or at its end, and becomes the selection.
        /// </summary>
        public override void AddFile(TreeNode fram_tree_node)
        {
            if (fram_tree_node == null || !(fram_tree_node.Tag is Frame))
            {
                return;
            }
            string[] files = OpenImages();
            if (files == null)
            {
                return;
            }
            PhotoNode photo_node = new PhotoNode();
            AddImages(photo_node, files);
            InsertArea(fram_tree_node, photo_node, LanguageManager.Instance.Tr("PhotoPlugin", "Picture"));
        }

        /// <summary>
        /// The chosen picture files, or null when the dialog is cancelled. Starts in and remembers
        /// the setting "last_imge_dir".
        /// </summary>
        internal static string[] OpenImages()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = HAppConfig.SupportImage();
            dialog.Multiselect = true;
            dialog.InitialDirectory = HAppConfig.Instance.GetSetting2String("last_imge_dir");
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return null;
            }
            HAppConfig.Instance.SetSetting("last_imge_dir", Path.GetDirectoryName(dialog.FileName));
            return dialog.FileNames;
        }

        internal static void AddImages(Node node, string[] files)
        {
            if (!node.Lists.ContainsKey("photo_list"))
            {
                node.Lists["photo_list"] = new List<Hashtable>();
            }
            foreach (string file in files)
            {
                Hashtable item = new Hashtable();
                item["filename"] = file;
                node.Lists["photo_list"].Add(item);
            }
        }
    }
}
