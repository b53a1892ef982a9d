using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Plugin;
using Zenrotro.Translation;

namespace TextPlugin
{
    /// <summary>
    /// Text areas: the text is exported as page images that TextRender plays from "photo_list".
    /// </summary>
    public class TextPlugin : NodePlugin
    {
        /// <summary>
        /// Page background, keyed out by the renderer.
        /// </summary>
        public static readonly Color EditorColorKey = Color.FromArgb(1, 2, 1);

        private readonly Image icon_;

        public TextPlugin()
        {
            ResourceManager resource = new ResourceManager(typeof(Resource1));
            icon_ = resource.GetObject("text") as Image;
        }

        public override string Type
        {
            get { return "Text"; }
        }

        public override Category Category
        {
            get { return Category.Area; }
        }

        public override string Text
        {
            get { return LanguageManager.Instance.Tr("TextPlugin", "Text"); }
        }

        public override Image Icon
        {
            get { return icon_; }
        }

        public override INodeClient NodeClient
        {
            get { return TextClient.Instance; }
        }

        public override Node Create()
        {
            return new TextNode();
        }

        public override IAreaRender CreateAreaRender(Node node)
        {
            return new TextRender(node);
        }

        /// <summary>
        /// A new text area goes right after the selected child of the frame, or at its end, and
        /// becomes the selection.
        /// </summary>
        public override void AddFile(TreeNode fram_tree_node)
        {
            if (fram_tree_node == null || !(fram_tree_node.Tag is Frame))
            {
                return;
            }
            TextNode text_node = new TextNode();
            InsertArea(fram_tree_node, text_node, LanguageManager.Instance.Tr("TextPlugin", "Text"));
        }

        /// <summary>
        /// One page of text from its start, as much as fits the size, on the EditorColorKey
        /// background; fitted is the number of characters drawn.
        /// </summary>
        internal static Bitmap DrawPage(Node node, string text, Size size, out int fitted)
        {
            Bitmap bitmap = new Bitmap(size.Width, size.Height);
            Graphics g = Graphics.FromImage(bitmap);
            // no anti-aliasing: edge pixels blended with the key colour would not be keyed out
            g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
            g.Clear(EditorColorKey);
            Font font = new Font(node.GetAttribute2String("font"), node.GetAttribute2Int("font_size"));
            int lines;
            g.MeasureString(text, font, size, StringFormat.GenericDefault, out fitted, out lines);
            if (fitted <= 0)
            {
                fitted = text.Length;
            }
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(node.GetAttribute2Int("color"))))
            {
                g.DrawString(text.Substring(0, fitted), font, brush, new RectangleF(0, 0, size.Width, size.Height), StringFormat.GenericDefault);
            }
            font.Dispose();
            g.Dispose();
            return bitmap;
        }

        /// <summary>
        /// Exports a text area's pages, in its frame's content size, as image files in
        /// TextImageDir and lists them in "photo_list". Other areas (TextRender also plays photo
        /// areas) keep their own list.
        /// </summary>
        public static void Export2Image(Area node)
        {
            Frame frame = node.GetFramNode();
            if (!(node is TextNode) || frame == null)
            {
                return;
            }
            List<Hashtable> pages = new List<Hashtable>();
            string text = node.GetAttribute2String("text");
            do
            {
                int fitted;
                Bitmap bitmap = DrawPage(node, text, frame.ContentSize, out fitted);
                Hashtable page = new Hashtable();
                // TextImageDir is written with '\\': the file name takes the system's separator
                page["filename"] = HAppConfig.TextImageDir().Replace('\\', Path.DirectorySeparatorChar) + node.GetHashCode() + "_" + pages.Count + ".png";
                bitmap.Save(page["filename"].ToString(), ImageFormat.Png);
                bitmap.Dispose();
                pages.Add(page);
                text = text.Substring(fitted);
            } while (text.Length > 0);
            node.Lists["photo_list"] = pages;
        }
    }
}
