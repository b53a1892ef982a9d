/*
 * Plays an Area node's "photo_list" pictures, or its "preview_image" bitmap, through the
 * D3DRenderer picture-session API. The constructor subscribes to the node's command, list and
 * attribute events. Start stores the render id, resets the play index, calls
 * TextPlugin.Export2Image and then PlayNext. Every play first tears down the current session with
 * Stop. It then locks a 32-bit bitmap, copies an RGB_Stream descriptor to unmanaged memory, and
 * creates and adds a session with three effects and two rectangles. Attribute changes patch the
 * effects of the live session in place, and Remove detaches the handlers the constructor added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Imaging;

namespace TextPlugin
{
    public class TextRender : Zenrotro.Plugin.IAreaRender
    {
        /// <summary>
        /// The Area being rendered. It is null when the constructor received another kind of node,
        /// which Start, Remove, Preview and the attribute handler check before doing anything.
        /// </summary>
        private Zenrotro.Data.Area node_;
        /// <summary>
        /// Renderer target id stored by Start. Every D3DRenderer session call passes it, so it
        /// stays 0 until Start runs.
        /// </summary>
        private uint render_id_;
        /// <summary>
        /// Reported through RenderState: RenderUnfinish after Start, RenderAll once the photo list
        /// wraps, RenderError for a non-Area node, an empty list or a file that fails to play.
        /// </summary>
        private Zenrotro.Plugin.RenderState render_state_;

        /// <summary>
        /// Does nothing, so a running session keeps playing.
        /// </summary>
        public void Pause()
        {

        }

        public Zenrotro.Plugin.RenderState RenderState
        {
            get
            {
                return render_state_;
            }
        }

        /// <summary>
        /// Frees the current session before notifying the node; NodeCMDHandler treats
        /// "size_changed" like "restart" and calls Start.
        /// </summary>
        public void SizeChanged(System.Drawing.Size new_size)
        {
            Stop();
            node_.SendCMD("size_changed", new_size);
            TextPlugin.Export2Image(node_);
        }

        public event Zenrotro.Plugin.AreaRenderFinishEventHandler OnAreaRenderFinish;
        /// <summary>
        /// Next "photo_list" index to play. -1 marks preview mode, in which PlayNext shows
        /// "preview_image" instead; Start sets 0 and the preview_image command sets -1.
        /// </summary>
        private int curren_index_ = -1;
        /// <summary>
        /// Native handle of the current picture session, IntPtr.Zero when there is none; Stop frees
        /// it and resets it to zero.
        /// </summary>
        private IntPtr picture_session_ = IntPtr.Zero;
        public TextRender(Zenrotro.Data.Node node)
        {
            // A node that is not an Area leaves node_ null with no handlers, and Start then
            // reports RenderError.
            node_ = node as Zenrotro.Data.Area;
            if (null == node_)
            {
                return;
            }
            node_.NodeCMDHandler += new Zenrotro.Data.Node.NodeCMDEventHandler(NodeCMDHandler);
            node_.ListChangeHandler += new Zenrotro.Data.Node.ListChangeEventHandler(ListChangeEventHandler);
            node_.AttributeChangedHandler += new Zenrotro.Data.Node.AttributeChangedEventHandler(AttributeChangedEventHandler);
        }

        /// <summary>
        /// Calls Remove so a session still open when the object is collected is removed and freed.
        /// </summary>
        ~TextRender()
        {
            Remove();
        }

        /// <summary>
        /// Rebuilds one effect of the live session when a display, clear or hold attribute changes.
        /// disp_* keys update the CVHS_IN effect, clear_* keys the CVHS_OUT effect and
        /// hold_interval the CVHS_REMAIN effect. Each branch reads the partner attribute so type
        /// and duration are recomputed together. Durations here use the frame's ContentSize, while
        /// PlayFile uses the bitmap size.
        /// </summary>
        private void AttributeChangedEventHandler(object sender, Zenrotro.Data.AttributeChangedEventArgs e)
        {
            if (null == node_)
            {
                return;
            }
            var frame = node_.GetFramNode();
            if (null == frame)
            {
                return;
            }
            Zenrotro.D3DRenderer.Effect eff=new Zenrotro.D3DRenderer.Effect();
            if ("disp_effects" == e.Key)
            {
                eff.type = (Zenrotro.D3DRenderer.EffectType)node_.GetAttribute2Int(e.Key);
                eff.times = Zenrotro.D3DRenderer.GeteffectDuration(frame.ContentSize, eff.type, node_.GetAttribute2Int("disp_interval"));
                Zenrotro.D3DRenderer.UpdatePictureSessionEffect(render_id_, picture_session_, Zenrotro.D3DRenderer.EffectProcess.CVHS_IN, eff);
               
                // The other branches fall through to the end of the method, so this return changes
                // nothing.
                return;
            }
            else if ("clear_effects" == e.Key)
            {
                eff.type = (Zenrotro.D3DRenderer.EffectType)node_.GetAttribute2Int(e.Key);
                eff.times = Zenrotro.D3DRenderer.GeteffectDuration(frame.ContentSize, eff.type, node_.GetAttribute2Int("clear_interval"));
                Zenrotro.D3DRenderer.UpdatePictureSessionEffect(render_id_, picture_session_, Zenrotro.D3DRenderer.EffectProcess.CVHS_OUT, eff);
            }
            else if ("disp_interval" == e.Key)
            {
                eff.type = (Zenrotro.D3DRenderer.EffectType)node_.GetAttribute2Int("disp_effects");
                eff.times = Zenrotro.D3DRenderer.GeteffectDuration(frame.ContentSize, eff.type, node_.GetAttribute2Int(e.Key));
                Zenrotro.D3DRenderer.UpdatePictureSessionEffect(render_id_, picture_session_, Zenrotro.D3DRenderer.EffectProcess.CVHS_IN, eff);
            }
            else if ("clear_interval" == e.Key)
            {
                eff.type = (Zenrotro.D3DRenderer.EffectType)node_.GetAttribute2Int("clear_effects");
                eff.times = Zenrotro.D3DRenderer.GeteffectDuration(frame.ContentSize, eff.type, node_.GetAttribute2Int(e.Key));
                Zenrotro.D3DRenderer.UpdatePictureSessionEffect(render_id_, picture_session_, Zenrotro.D3DRenderer.EffectProcess.CVHS_OUT, eff);
            }
            else if ("hold_interval" == e.Key)
            {
                // Same scaling as PlayFile's hold effect: an attribute value of 30 gives times
                // 3000.
                eff.times = node_.GetAttribute2Int(e.Key) *100;
                eff.type = Zenrotro.D3DRenderer.EffectType.IMMEDIATE_SHOW;
                Zenrotro.D3DRenderer.UpdatePictureSessionEffect(render_id_, picture_session_, Zenrotro.D3DRenderer.EffectProcess.CVHS_REMAIN, eff);
            }
        }
        /// <summary>
        /// Removes the session from the renderer before freeing it; zeroing the handle makes
        /// further calls do nothing.
        /// </summary>
        public void Stop()
        {
            if (IntPtr.Zero != picture_session_)
            {
                Zenrotro.D3DRenderer.RemovePictureSession(render_id_, picture_session_);
                Zenrotro.D3DRenderer.FreePictureSession(picture_session_);
                picture_session_ = IntPtr.Zero;
            }
        }
        /// <summary>
        /// Plays the item at curren_index_ and then advances the index. With three items and index
        /// 2, item 2 plays, the index becomes 3, and 3 &lt;= 3 sets RenderAll and wraps the index
        /// to 0.
        /// </summary>
        public void PlayNext()
        {
            /// 播放下一个对象
            if (-1 != curren_index_)
            {
                if (!node_.Lists.ContainsKey("photo_list") || node_.Lists["photo_list"].Count <= 0)
                {
                    render_state_ = Zenrotro.Plugin.RenderState.RenderError;
                    return;
                }
                //播放文件
                if (!PlayFile(curren_index_++))
                {
                    render_state_ = Zenrotro.Plugin.RenderState.RenderError;
                    return;
                }
                if (node_.Lists["photo_list"].Count <= curren_index_)
                {
                    render_state_ = Zenrotro.Plugin.RenderState.RenderAll;
                    curren_index_ = 0;
                }

            }
            else
            {
                Preview();
            }
        }
        /// <summary>
        /// Returns false for an out-of-range index, a missing frame node, or a file that cannot be
        /// loaded as a Bitmap, since load exceptions are swallowed. Otherwise it leaves a new
        /// session in picture_session_.
        /// </summary>
        private bool PlayFile(int index)
        {
            Stop();
            if (!node_.Lists.ContainsKey("photo_list") || node_.Lists["photo_list"].Count <= index || index < 0)
            {
                return false;
            }
            var frame = Zenrotro.Data.Node.GetFrameNode(node_.tree_node_);
            if (null == frame)
            {
                return false;
            }
            //读取文件
            System.Drawing.Bitmap bitmap = null;
            try
            {
                var item = node_.Lists["photo_list"][index];
                var filename = item["filename"].ToString();
                bitmap = System.Drawing.Image.FromFile(filename) as System.Drawing.Bitmap;
            }
            catch (Exception)
            {
                bitmap = null;
            }
            if (null == bitmap)
            {
                return false;
            }

            // Format32bppArgb makes GDI+ present the pixels as 32-bit ARGB whatever the file's own
            // format, and Scan0 is passed to the renderer through RGB_Stream.
            System.Drawing.Imaging.BitmapData bitmapData = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height),
               System.Drawing.Imaging.ImageLockMode.ReadOnly,
               System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            Zenrotro.D3DRenderer.RGB_Stream img = new Zenrotro.D3DRenderer.RGB_Stream();
            img.height = bitmapData.Height;
            img.width = bitmapData.Width;
            img.pitch = ((uint)bitmapData.Stride) * 4;
            img.stream = bitmapData.Scan0;
            // CreatePictureSession takes a pointer and byte size for the descriptor. The unmanaged
            // copy is freed only after the session has been created and added.
            IntPtr unmanagedPointer = System.Runtime.InteropServices.Marshal.AllocHGlobal(
                       System.Runtime.InteropServices.Marshal.SizeOf((object)img));
            // Copy the struct to unmanaged memory.
            System.Runtime.InteropServices.Marshal.StructureToPtr(img, unmanagedPointer, false);
            // Display effect, clear effect and hold effect, in that order: the same three roles
            // the attribute handler updates individually.
            Zenrotro.D3DRenderer.Effect[] effs = new Zenrotro.D3DRenderer.Effect[3];
            effs[0].type = (Zenrotro.D3DRenderer.EffectType)node_.GetAttribute2Int("disp_effects");
            effs[0].times = Zenrotro.D3DRenderer.GeteffectDuration(bitmap.Size, effs[0].type, node_.GetAttribute2Int("disp_interval"));
            effs[1].type = (Zenrotro.D3DRenderer.EffectType)node_.GetAttribute2Int("clear_effects");
            effs[1].times = Zenrotro.D3DRenderer.GeteffectDuration(bitmap.Size, effs[1].type, node_.GetAttribute2Int("clear_interval"));
            effs[2].times = node_.GetAttribute2Int("hold_interval") * 100;
            effs[2].type = Zenrotro.D3DRenderer.EffectType.IMMEDIATE_SHOW;
            // The editor colour key is passed as its packed ARGB value.
            uint key = (uint)TextPlugin.EditorColorKey.ToArgb();
            ///////创建区域
            Zenrotro.D3DRenderer.Rect[] desrect = new Zenrotro.D3DRenderer.Rect[2];
            desrect[0].x = frame.X;
            desrect[0].y = frame.Y;
            desrect[0].w = frame.ContentSize.Width;
            desrect[0].h = frame.ContentSize.Height;

            desrect[1].x = 0;
            desrect[1].y = 0;
            desrect[1].w = bitmap.Width;
            desrect[1].h = bitmap.Height;
            picture_session_ = Zenrotro.D3DRenderer.CreatePictureSession((int)Zenrotro.D3DRenderer.StreamFormat.RGB_STREAM, unmanagedPointer, System.Runtime.InteropServices.Marshal.SizeOf(img), effs, desrect, key);

            Zenrotro.D3DRenderer.AddPictureSession(render_id_, picture_session_, 0);
            // The bits are unlocked and the bitmap disposed only after CreatePictureSession and
            // AddPictureSession have received Scan0.
            bitmap.UnlockBits(bitmapData);
            bitmap.Dispose();
            System.Runtime.InteropServices.Marshal.FreeHGlobal(unmanagedPointer);
            return true;
        }
        /// <summary>
        /// Shows the node's "preview_image" command bitmap. It returns silently, leaving no
        /// session, when the node, that command, the frame node or any of the five effect
        /// attributes is missing.
        /// </summary>
        private void Preview()
        {
            Stop();
            if (null == node_ || !node_.CMD.ContainsKey("preview_image") ||
                !node_.Attributes.ContainsKey("clear_effects") ||
                !node_.Attributes.ContainsKey("clear_interval") ||
                !node_.Attributes.ContainsKey("disp_effects") ||
                !node_.Attributes.ContainsKey("disp_interval") ||
                !node_.Attributes.ContainsKey("hold_interval"))
            {
                return;
            }
            var frame = Zenrotro.Data.Node.GetFrameNode(node_.tree_node_);
            if (null == frame)
            {
                return;
            }

            System.Drawing.Bitmap bitmap = node_.CMD["preview_image"] as System.Drawing.Bitmap;
            if (null == bitmap)
            {
                return;
            }
            System.Drawing.Imaging.BitmapData bitmapData = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height),
               System.Drawing.Imaging.ImageLockMode.ReadOnly,
               System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            Zenrotro.D3DRenderer.RGB_Stream img = new Zenrotro.D3DRenderer.RGB_Stream();
            img.height = bitmapData.Height;
            img.width = bitmapData.Width;
            img.pitch = ((uint)bitmapData.Stride) * 4;
            img.stream = bitmapData.Scan0;
            IntPtr unmanagedPointer = System.Runtime.InteropServices.Marshal.AllocHGlobal(
                       System.Runtime.InteropServices.Marshal.SizeOf((object)img));
            // Copy the struct to unmanaged memory.
            System.Runtime.InteropServices.Marshal.StructureToPtr(img, unmanagedPointer, false);
            Zenrotro.D3DRenderer.Rect[] desrect = new Zenrotro.D3DRenderer.Rect[2];
            desrect[0].x = frame.X;
            desrect[0].y = frame.Y;
            desrect[0].w = frame.ContentSize.Width;
            desrect[0].h = frame.ContentSize.Height;
            desrect[1].x = 0;
            desrect[1].y = 0;
            desrect[1].w = bitmap.Width;
            desrect[1].h = bitmap.Height;
            Zenrotro.D3DRenderer.Effect[] effs = new Zenrotro.D3DRenderer.Effect[3];
            // All three preview effects are IMMEDIATE_SHOW with the raw intervals scaled by 100.
            // The hold is fixed at 400 * 100 = 40000.
            effs[0].times = node_.GetAttribute2Int("disp_interval") * 100;
            effs[0].type = Zenrotro.D3DRenderer.EffectType.IMMEDIATE_SHOW;
            effs[1].times = node_.GetAttribute2Int("clear_interval") * 100;
            effs[1].type = Zenrotro.D3DRenderer.EffectType.IMMEDIATE_SHOW;
            effs[2].times = 400 * 100;
            effs[2].type = Zenrotro.D3DRenderer.EffectType.IMMEDIATE_SHOW;
            uint key = (uint)TextPlugin.EditorColorKey.ToArgb();
            picture_session_ = Zenrotro.D3DRenderer.CreatePictureSession((int)Zenrotro.D3DRenderer.StreamFormat.RGB_STREAM, unmanagedPointer, System.Runtime.InteropServices.Marshal.SizeOf(img),
                effs, desrect, key);

            Zenrotro.D3DRenderer.AddPictureSession(render_id_, picture_session_, 0);
            bitmap.UnlockBits(bitmapData);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(unmanagedPointer);

        }

        /// <summary>
        /// "preview_image" switches to preview mode and shows the new bitmap at once. "restart" and
        /// "size_changed" restart playback with the last render id.
        /// </summary>
        public void NodeCMDHandler(object sender, Zenrotro.Data.NodeCMDEventArgs e)
        {
            if ("preview_image" == e.Key)
            {
                curren_index_ = -1;
                Preview();
            }
            else if ("restart" == e.Key || "size_changed" == e.Key)
            {
                Start(render_id_);
            }
        }
        /// <summary>
        /// List edits do not touch the playing session; the updated "photo_list" is read on the
        /// next PlayFile.
        /// </summary>
        public void ListChangeEventHandler(object sender, Zenrotro.Data.ListChangeEventArgs e)
        {
        }
        /// <summary>
        /// Delegates with the same target and method compare equal, so these new delegate instances
        /// unsubscribe the ones added in the constructor.
        /// </summary>
        public void Remove()
        {
            Stop();
            if (null == node_)
            {
                return;
            }
            node_.NodeCMDHandler -= new Zenrotro.Data.Node.NodeCMDEventHandler(NodeCMDHandler);
            node_.ListChangeHandler -= new Zenrotro.Data.Node.ListChangeEventHandler(ListChangeEventHandler);
            node_.AttributeChangedHandler -= new Zenrotro.Data.Node.AttributeChangedEventHandler(AttributeChangedEventHandler);
        }
        /// <summary>
        /// The render id is stored before Export2Image and PlayNext, because the sessions they
        /// create use it. Setting the index to 0 makes PlayNext play the first photo rather than
        /// the preview.
        /// </summary>
        public void Start(uint render_id)
        {
            if (null == node_)
            {
                render_state_ = Zenrotro.Plugin.RenderState.RenderError;
                return;
            }
            render_id_ = render_id;
            render_state_ = Zenrotro.Plugin.RenderState.RenderUnfinish;
            curren_index_ = 0;

            TextPlugin.Export2Image(node_);
            PlayNext();
        }
        /// <summary>
        /// Identical to Start, so it resets the index to 0 and plays "photo_list", not
        /// "preview_image".
        /// </summary>
        public void Preview(uint render_id)
        {
            Start(render_id);
        }
    }
}
