using System.Drawing;
using System.Windows.Forms;
using Zenrotro.Data;
using Zenrotro.Plugin;
using Zenrotro.Translation;

namespace FramePlugin
{
    /// <summary>
    /// 窗口插件: HTreeView creates and inserts its frames itself; ShowWindow asks it for the
    /// frame render by the tree node's Name, which is this Type.
    /// </summary>
    public class FramePlugin : NodePlugin
    {
        public override string Type
        {
            get { return "Frame"; }
        }

        public override Category Category
        {
            get { return Category.Frame; }
        }

        public override string Text
        {
            get { return LanguageManager.Instance.Tr("FramePlugin", "Frame"); }
        }

        public override Image Icon
        {
            get { return Resource.icon; }
        }

        public override INodeClient NodeClient
        {
            get { return FrameClient.Instance; }
        }

        public override Node Create()
        {
            return new FrameNode();
        }

        public override IFrameRender CreateFrameRender(TreeNode tree_node)
        {
            return new FrameRender(tree_node);
        }
    }

    /// <summary>
    /// 窗口节点: a 32 x 32 window at the top left, opaque (alpha is a percentage, as FrameClient
    /// shows it), without border.
    /// </summary>
    class FrameNode : Zenrotro.Data.Frame
    {
        public override string Type
        {
            get { return "Frame"; }
        }

        public FrameNode()
        {
            Name = LanguageManager.Instance.Tr("FramePlugin", "Frame");
            Attributes["x"] = 0;
            Attributes["y"] = 0;
            Attributes["w"] = 32;
            Attributes["h"] = 32;
            Attributes["alpha"] = 100;
            Attributes["frameSymbel"] = 0;
            Attributes["frameImage"] = "/Image/M1_0.bmp";
            Attributes["frameImageHeight"] = 1;
            // the speed list index, 0 for speed 1, as FrameClient stores it
            Attributes["frameSpeed"] = 0;
            Attributes["frameEffct"] = 0;
            Attributes["imageCombxindex"] = 0;
        }

        public override Node Clone()
        {
            FrameNode node = new FrameNode();
            Copy(node);
            return node;
        }

        /// <summary>
        /// The screen was resized: setting the rectangle again keeps the window inside it.
        /// </summary>
        public override void OnScreenSizeChanged(Size old_size, Size new_size)
        {
            Rectangle = Rectangle;
            SendCMD("ScreenSizeChanged", new_size);
        }

        /// <summary>
        /// The scene's border was set, changed or removed: setting the rectangle again keeps the
        /// window inside the border.
        /// </summary>
        public override void OnSetFreamScreenSizeChanged(Size old_size, int old_height, int freamHeight, int symbol)
        {
            Rectangle = Rectangle;
            SendCMD("FreamHeight", freamHeight);
        }
    }
}
