/*
 * Registers the "Gif" area node type with the host's plugin framework and connects to the native
 * PlayGIFDll library, which creates and fills Direct3D textures. The plugin is a process-wide
 * singleton: the constructor stores itself in instance_, and the Instance getter builds one only
 * when none exists yet. AddFile lets the user pick GIF files and turns each loadable one into a
 * GifNode inserted under a frame's tree node. For each node it builds a temporary GifRender to
 * read the animation's length and raises the node's RemainDelay to match. SetD3DDevice passes the
 * host's device to the native library once, and a window message handler forces it to be passed
 * again.
 */
using System;
using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Plugin;
using Zenrotro.Translation;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GifPlugin
{
    public class GifPlugin : NodePlugin
    {
        private readonly System.Drawing.Image icon_;

        /// <summary>
        /// Set by the constructor as well as by Instance, so the most recently constructed plugin
        /// is the one Instance returns.
        /// </summary>
        private static GifPlugin instance_;

        /// <summary>
        /// True once the native library has the device; SetD3DDevice skips the native call while it
        /// is set.
        /// </summary>
        private bool initDevice_ = false;

        /// <summary>
        /// GifRender calls SetD3DDevice just before CreateTexture, so the device is handed over
        /// before any texture is made.
        /// </summary>
        [DllImport("PlayGIFDll.dll")]
        private static extern void SetDevice(IntPtr device);

        /// <summary>
        /// GifRender treats a zero handle returned here as failure to create the texture.
        /// </summary>
        [DllImport("PlayGIFDll.dll")]
        public static extern IntPtr CreateTexture(int width, int height);

        [DllImport("PlayGIFDll.dll")]
        public static extern void FreeTexture(IntPtr texture);

        /// <summary>
        /// GifRender passes the Scan0 of a bitmap locked as 32bpp ARGB, together with the bitmap's
        /// full width and height.
        /// </summary>
        [DllImport("PlayGIFDll.dll")]
        public static extern void UpdateTextureData(IntPtr texture, IntPtr data, int width, int height);

        public override string Type
        {
            get { return "Gif"; }
        }

        public override Category Category
        {
            get { return Category.Area; }
        }

        public override string Text
        {
            get { return LanguageManager.Instance.Tr("GifClient", "Gif"); }
        }

        public override System.Drawing.Image Icon
        {
            get { return icon_; }
        }

        public override INodeClient NodeClient
        {
            get { return GifClient.Instance; }
        }

        /// <summary>
        /// Creates the plugin on first use; because the constructor also assigns instance_, a
        /// plugin built elsewhere is returned here too.
        /// </summary>
        public static GifPlugin Instance
        {
            get
            {
                if (instance_ == null)
                {
                    instance_ = new GifPlugin();
                }
                return instance_;
            }
        }

        public override IAreaRender CreateAreaRender(Node node)
        {
            return new GifRender(node);
        }

        public override Node Create()
        {
            return new GifNode();
        }

        /// <summary>
        /// Adds the chosen GIF files as GifNode children of frameNode. It returns without doing
        /// anything when frameNode is null, its Tag is not a Frame, or it is not attached to a
        /// TreeView.
        /// </summary>
        public override void AddFile(TreeNode frameNode)
        {
            if (frameNode == null)
            {
                return;
            }

            Frame frame = frameNode.Tag as Frame;
            if (frame == null)
            {
                return;
            }

            TreeNode selected = null;
            TreeView treeView = frameNode.TreeView;
            if (treeView == null)
            {
                return;
            }

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = HAppConfig.SupportGIF();
            dlg.RestoreDirectory = true;
            dlg.Multiselect = true;
            dlg.Title = LanguageManager.Instance.Tr("GifClient", "Please Select GIF Files");
            // The last folder used is kept in the settings under last_gif_dir and restored here.
            if (HAppConfig.Instance.GetSetting("last_gif_dir") != null)
            {
                dlg.InitialDirectory = HAppConfig.Instance.GetSetting2String("last_gif_dir");
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                System.Drawing.Image orgImage = null;
                bool LoadSuccess = false;
                int width = 0;
                int height = 0;
                foreach (var filename in dlg.FileNames)
                {
                    try
                    {
                        // Loading the image first confirms that the file decodes and gives its
                        // pixel size. Any exception counts as an unsupported format, and that file
                        // is skipped with a warning while the remaining files still load.
                        orgImage = System.Drawing.Image.FromFile(filename);
                        if (orgImage == null)
                        {
                            LoadSuccess = false;
                        }
                        else
                        {
                            LoadSuccess = true;
                            width = orgImage.Width;
                            height = orgImage.Height;
                        }
                    }
                    catch (System.Exception)
                    {
                        LoadSuccess = false;
                    }
                    if (!LoadSuccess)
                    {
                        string info = filename + "\n" + LanguageManager.Instance.Tr("GifClient", "Don't Support the GIF Format!");
                        MsgBox.Show(info, LanguageManager.Instance.Tr("GifClient", "Warning"));
                        continue;
                    }

                    GifNode gifnode = new GifNode();
                    gifnode.FileName = filename;
                    gifnode.PictureWidth = width;
                    gifnode.PictureHeight = height;
                    gifnode.Name = new FileInfo(filename).Name;
                    TreeNode tn = new TreeNode();
                    Node.SetTreenodeAttribute(tn, gifnode);
                    // New nodes go right after the frame's selected child, or at the end when the
                    // selection is not a child of this frame. Example: with children A, B, C and B
                    // selected (index 1), every file is inserted at index 2, because the selection
                    // only changes after the loop. Two files F1 and F2 therefore end up as A, B,
                    // F2, F1, C.
                    int insert = frameNode.Nodes.IndexOf(treeView.SelectedNode);
                    if (insert < 0)
                        frameNode.Nodes.Insert(frameNode.Nodes.Count, tn);
                    else
                        frameNode.Nodes.Insert((insert + 1), tn);
                    if (tn != null)
                    {
                        selected = tn;
                    }
                    gifnode.InitEffects();

                    // The temporary render loads the file only to read Duration, the sum of all
                    // frame delays in milliseconds. RemainDelay is raised to that value and never
                    // lowered.
                    GifRender render = new GifRender(gifnode);
                    if (render.Duration > gifnode.RemainDelay)
                    {
                        gifnode.RemainDelay = render.Duration;
                    }

                    // The GifRender constructor linked itself into the node, so the link is
                    // cleared here and the node does not keep the temporary render.
                    gifnode.GifRender_GR = null;
                }

                // Selects the last node that was added.
                if (selected != null)
                {
                    TreeView treeView2 = selected.TreeView;
                    treeView2.SelectedNode = selected;
                }

                // With several files chosen, dlg.FileName is the first of them; its folder is
                // saved even if every file failed to load.
                FileInfo fi = new FileInfo(dlg.FileName);
                HAppConfig.Instance.SetSetting("last_gif_dir", fi.DirectoryName);
            }
        }

        /// <summary>
        /// Loads the icon from the embedded Resource type and subscribes to window messages, which
        /// are used to resend the device.
        /// </summary>
        public GifPlugin()
        {
            ResourceManager resoruce = new ResourceManager(typeof(Resource));
            icon_ = resoruce.GetObject("GIF") as System.Drawing.Image;
            instance_ = this;

            ShowWindow.Instance.ShowWindowHandler += ShowWindowEventHandler;
        }

        /// <summary>
        /// Fetches the host's device and gives it to the native library; the texture manager
        /// pointer returned alongside it is not used.
        /// </summary>
        public void SetD3DDevice()
        {
            if (initDevice_)
            {
                return;
            }

            IntPtr pTexManager = IntPtr.Zero;
            IntPtr pDevice = IntPtr.Zero;
            D3DRenderer.GetD3DDevice(ref pTexManager, ref pDevice);
            SetDevice(pDevice);

            initDevice_ = true;
        }

        /// <summary>
        /// Resends the device when message 1280 arrives with WParam 0 and LParam 1. initDevice_ is
        /// cleared first so that SetD3DDevice does not return early.
        /// </summary>
        private void ShowWindowEventHandler(object sender, System.Windows.Forms.Message e)
        {
            if (e.Msg != 1280)
            {
                return;
            }

            if ((int)e.WParam != 0 || (int)e.LParam != 1)
            {
                return;
            }

            initDevice_ = false;
            SetD3DDevice();
            initDevice_ = true;
        }
    }
}
