/*
 * Plays an office node's exported page images one at a time through D3DRenderer picture sessions
 * on a render rect. Start records the frame size, re-exports pages when the size, the list or a
 * pending flag requires it, then calls PlayNext. PlayNext advances curren_index_ and hands the
 * page to PlayFile, which loads the bitmap and creates a session with display, clear and hold
 * effects. PlayFile calls Stop first, so only one session is live at a time. render_state_ reports
 * unfinished, all played, or error, and node attribute changes update the live session or trigger
 * a re-export.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using Zenrotro.Data;
using Zenrotro.Plugin;
using Zenrotro;


namespace ImportOffice
{
    class ImportOfficeRender : IAreaRender
    {
        #region properties...

        private Area node_;
        /// <summary>
        /// Set while Start runs; a nested Start call returns at once.
        /// </summary>
        private bool symbel_ = false;
        /// <summary>
        /// Set while the FramToImage branch exports; it also makes Start skip its own export.
        /// </summary>
        private bool import_symbol = false;
        private bool symbol_;
        private uint render_id_; //rect id of frame.
        /// <summary>
        /// IntPtr.Zero means no session is active.
        /// </summary>
        private IntPtr importOffice_session_ = IntPtr.Zero;//pictureiw of session.
        /// <summary>
        /// Index of the next page in Image_List to play.
        /// </summary>
        private int curren_index_ = -1;

        public RenderState RenderState { get { return render_state_; } }
        #endregion

        #region constructs...

        /// <summary>
        /// Subscribes to the node's attribute changes so that effect edits reach a running session.
        /// </summary>
        public ImportOfficeRender(Node node)
        {
            node_ = node as Area;
            node_.AttributeChangedHandler += new Node.AttributeChangedEventHandler(AttributeChangedEventHandler);
        }

        ~ImportOfficeRender()
        {
            node_.AttributeChangedHandler -= new Node.AttributeChangedEventHandler(AttributeChangedEventHandler);
            Remove();
        }

        #endregion

        #region  public functions.

        public void Pause()
        {

        }

        public void SizeChanged(Size new_size)
        {

        }

        /// <summary>
        /// Stop render's playing. and remove all data.
        /// </summary>
        public void Stop()
        {
            // The session is detached from the render rect before it is freed. Resetting the
            // handle to zero makes a second Stop a no-op.
            if (IntPtr.Zero != importOffice_session_)
            {
                D3DRenderer.RemovePictureSession(render_id_, importOffice_session_);
                D3DRenderer.FreePictureSession(importOffice_session_);
                importOffice_session_ = IntPtr.Zero;
            }
        }

        private RenderState render_state_;
        private AreaRenderFinishEventHandler OnAreaRenderFinish_;
        /// <summary>
        /// Function when render play end.
        /// </summary>
        public event AreaRenderFinishEventHandler OnAreaRenderFinish{add{OnAreaRenderFinish_ += value;} remove{OnAreaRenderFinish_ -= value;}}

        /// <summary>
        /// Ends playback and unsubscribes from the node's attribute changes.
        /// </summary>
        public void Remove()
        {
            Stop();

            node_.AttributeChangedHandler -= new Node.AttributeChangedEventHandler(AttributeChangedEventHandler);
        }

        /// <summary>
        /// Interval attributes are sent as times = value*100; for example, disp_interval 4 gives
        /// 400. Each branch rebuilds the whole effect by reading the partner type or interval from
        /// the node. It then updates the live session with CVHS_IN for display, CVHS_OUT for clear,
        /// or CVHS_REMAIN for hold.
        /// </summary>
        void AttributeChangedEventHandler(object sender, Zenrotro.Data.AttributeChangedEventArgs e)
        {
            if (node_ == null) return;

            if ("disp_effects" == e.Key)
            {
                D3DRenderer.Effect e0 = new D3DRenderer.Effect();
                e0.times = node_.GetAttribute2Int("disp_interval") * 100;
                e0.type = (D3DRenderer.EffectType)node_.GetAttribute2Int(e.Key);

                D3DRenderer.UpdatePictureSessionEffect(render_id_, importOffice_session_, D3DRenderer.EffectProcess.CVHS_IN, e0);
                return;
            }
            else if ("clear_effects" == e.Key)
            {
                D3DRenderer.Effect e0 = new D3DRenderer.Effect();

                e0.times = node_.GetAttribute2Int("clear_interval") * 100;
                e0.type = (D3DRenderer.EffectType)node_.GetAttribute2Int(e.Key);

                D3DRenderer.UpdatePictureSessionEffect(render_id_, importOffice_session_, D3DRenderer.EffectProcess.CVHS_OUT, e0);
                return;
            }
            else if ("disp_interval" == e.Key)
            {
                D3DRenderer.Effect e0 = new D3DRenderer.Effect();
                e0.times = node_.GetAttribute2Int(e.Key) * 100;
                e0.type = (D3DRenderer.EffectType)node_.GetAttribute2Int("disp_effects");

                D3DRenderer.UpdatePictureSessionEffect(render_id_, importOffice_session_, D3DRenderer.EffectProcess.CVHS_IN, e0);
                return;
            }
            else if ("clear_interval" == e.Key)
            {
                D3DRenderer.Effect e0 = new D3DRenderer.Effect();
                e0.times = node_.GetAttribute2Int(e.Key) * 100;
                e0.type = (D3DRenderer.EffectType)node_.GetAttribute2Int("clear_effects");

                D3DRenderer.UpdatePictureSessionEffect(render_id_, importOffice_session_, D3DRenderer.EffectProcess.CVHS_OUT, e0);
                return;
            }
            else if ("hold_interval" == e.Key)
            {
                D3DRenderer.Effect e0 = new D3DRenderer.Effect();
                e0.times = node_.GetAttribute2Int(e.Key) * 100;
                // Hold carries only a time; its type is always IMMEDIATE_SHOW (no effect).
                e0.type = D3DRenderer.EffectType.IMMEDIATE_SHOW;

                D3DRenderer.UpdatePictureSessionEffect(render_id_, importOffice_session_, D3DRenderer.EffectProcess.CVHS_REMAIN, e0);
                return;
            }
            else if ("replay" == e.Key)
            {
                // Replay restarts from the first page on the same render rect.
                Stop();

                Start(render_id_);

                return;
            }
            else if ("FramToImage" == e.Key)
            {
                // Ignored while an export from this branch is already running.
                if (import_symbol)
                    return;

                import_symbol = true;
                // Acts only when a screen size change is pending; otherwise it just releases the
                // guard.
                if (node_.GetAttribute2Int("OnScreenSizeChanged") == 1)
                {
                   
                    string officefilename = node_.GetAttribute2String("officeFilename");
                    if (!File.Exists(officefilename))
                    {
                        import_symbol = false;
                        return;
                    }
                    ImportOfficePlugin.DeleteImageFile(node_);

                    if (node_.GetFramNode() == null)
                    {
                        import_symbol = false;
                        return;
                    }

                    // FramToImage=1 comes from a frame height change. Clearing FreamChanged here
                    // keeps Start from exporting the same pages a second time.
                    if (node_.GetAttribute2Int("FramToImage") == 1)
                    {
                        node_.SetAttribute("FreamChanged", 0);
                    }
                    ImportOfficePlugin.ExportImage(node_, node_.GetFramNode().Size);
                    // Cleared so that Start does not export again for the same size.
                    node_.SetAttribute("OnScreenSizeChanged", 0);
                }

                import_symbol = false;
                return;
            }
            else if ("alignhorizonta" == e.Key || "alignvertical" == e.Key)
            {
                string officefilename = node_.GetAttribute2String("officeFilename");
                // Takes the text after the last dot, in lower case. For example, "report.XLSX" has
                // its last dot at 6 and length 11, so Substring(7, 4) gives "xlsx". Only
                // spreadsheets are re-exported when alignment changes.
                string extname = officefilename.Substring(officefilename.LastIndexOf(".") + 1, officefilename.Length - officefilename.LastIndexOf(".") - 1).ToLower();
                if (extname == "xls" || extname == "xlsx")
                {
                    ImportOfficePlugin.DeleteImageFile(node_);

                    if (node_.GetFramNode() == null)
                        return;

                    ImportOfficePlugin.ExportImage(node_, node_.GetFramNode().Size);
                }
                return;
            }
        }

        /// <summary>
        /// Plays one page as a new picture session, replacing any current one. Returns false on a
        /// negative index, a missing or empty list, no frame, or a system exception; PlayNext
        /// reports false as RenderError.
        /// </summary>
        private bool PlayFile(int index)
        {
            Stop();

            try
            {
                if (!node_.Lists.ContainsKey("Image_List") || node_.Lists["Image_List"].Count <= 0 || index < 0)
                {
                    return false;
                }

                Hashtable image = (Hashtable)node_.Lists["Image_List"][index];
                string fileName = image["filename"].ToString();
                // A missing page image triggers a full re-export at the frame size saved by Start.
                if (!File.Exists(fileName))
                {
                    ImportOfficePlugin.DeleteImageFile(node_);

                    ImportOfficePlugin.ExportImage(node_, frame_size_);

                    if (node_.Lists["Image_List"].Count <= 0)
                    {
                        render_state_ = RenderState.RenderError;
                        curren_index_ = 0;
                        return false;
                    }
                    else
                    {
                        // PlayNext has already advanced the index. Stepping back makes the next
                        // PlayNext retry this page from the fresh images, and returning true keeps
                        // PlayNext from reporting an error.
                        --curren_index_;
                        return true;
                    }
                }

                Bitmap bmp = new Bitmap(fileName);
                if (bmp == null)
                {
                    return false;
                }

                Frame frame_node = Node.GetFrameNode(node_.tree_node_);
                if (frame_node == null)
                {
                    return false;
                }

                // Pixels are locked as 32-bit ARGB to match RGB_STREAM. The lock and the unmanaged
                // copy of rgb are released only after the session has been created and added.
                BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                D3DRenderer.RGB_Stream rgb = new D3DRenderer.RGB_Stream();
                rgb.height = bmpData.Height;
                rgb.width = bmpData.Width;
                rgb.pitch = (uint)(bmpData.Stride * 4);
                rgb.stream = bmpData.Scan0;

                // Effect slots are 0 for display (in), 1 for clear (out) and 2 for hold. Both
                // effect times come from GeteffectDuration for the bitmap size; the hold time is
                // hold_interval*100.
                D3DRenderer.Effect[] effects = new D3DRenderer.Effect[3];
                effects[0].type = (D3DRenderer.EffectType)node_.GetAttribute2Int("disp_effects");
                effects[0].times = D3DRenderer.GeteffectDuration(bmp.Size, effects[0].type, node_.GetAttribute2Int("disp_interval"));
                effects[1].type = (D3DRenderer.EffectType)node_.GetAttribute2Int("clear_effects");
                effects[1].times = D3DRenderer.GeteffectDuration(bmp.Size, effects[1].type, node_.GetAttribute2Int("clear_interval"));
                effects[2].times = node_.GetAttribute2Int("hold_interval") * 100;
                effects[2].type = D3DRenderer.EffectType.IMMEDIATE_SHOW;

                // rects[0] places the page at the frame's position and size on the output.
                D3DRenderer.Rect[] rects = new D3DRenderer.Rect[2];
                //rect on server.
                rects[0].x = frame_node.X;
                rects[0].y = frame_node.Y;
                rects[0].w = frame_node.Width;
                rects[0].h = frame_node.Height;

                //rect on file.
                rects[1].x = 0;
                rects[1].y = 0;

                string externalName = Path.GetExtension(node_.GetAttribute2String("officeFilename")).ToLower();
                // Slides use the whole bitmap as the source. Other documents use a frame-sized
                // region from the top-left corner.
                if (externalName == ".ppt" || externalName == ".pptx")
                {
                    rects[1].w = bmp.Width;
                    rects[1].h = bmp.Height;
                }
                else
                {
                    rects[1].w = frame_node.Width;
                    rects[1].h = frame_node.Height;
                }

                // The RGB_Stream structure, which points at the locked pixels through Scan0, is
                // copied to unmanaged memory for the native call.
                IntPtr p1 = Marshal.AllocHGlobal(Marshal.SizeOf(rgb));
                Marshal.StructureToPtr(rgb, p1, false);
                importOffice_session_ = D3DRenderer.CreatePictureSession((int)D3DRenderer.StreamFormat.RGB_STREAM, p1, Marshal.SizeOf(rgb), effects, rects);
                D3DRenderer.AddPictureSession(render_id_, importOffice_session_, 0);

                bmp.UnlockBits(bmpData);
                Marshal.FreeHGlobal(p1);
                bmp.Dispose();
            }
            catch (SystemException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Advances to the next page. A missing source file or an empty list marks RenderError.
        /// Running past the last page marks RenderAll and restarts at 0. The index is wrapped before and
        /// after playing, e.g. with 3 pages, playing page 2 leaves the index at 0.
        /// </summary>
        public void PlayNext()
        {
            if (node_ == null)
                return;            

            string officefilename = node_.GetAttribute2String("officeFilename");
            if (!File.Exists(officefilename))
            {
                Stop();
                render_state_ = RenderState.RenderError;
                curren_index_ = 0;
                return;
            }

            if (!node_.Lists.ContainsKey("Image_List") || node_.Lists["Image_List"].Count == 0)
            {
                render_state_ = RenderState.RenderError;
                return;
            }

            // Wraps an index left at or past the end, for example after a re-export produced fewer
            // pages, and marks a full pass.
            if (node_.Lists["Image_List"].Count <= curren_index_)
            {
                render_state_ = RenderState.RenderAll;
                curren_index_ = 0;
            }

            ///play some file.
            if (!PlayFile(curren_index_++))
            {
                render_state_ = RenderState.RenderError;
                return;
            }

            // Wrapping right after the last page lets the caller see RenderAll as soon as the
            // final page starts.
            if (node_.Lists["Image_List"].Count <= curren_index_)
            {
                render_state_ = RenderState.RenderAll;
                curren_index_ = 0;
            }
        }
        /// <summary>
        /// Frame size captured by Start; PlayFile uses it when it has to re-export.
        /// </summary>
        private Size frame_size_;
        /// <summary>
        /// Starts from page 0 on the given render rect, exporting page images first when needed,
        /// then plays the first page through PlayNext.
        /// </summary>
        public void Start(uint render_id)
        {
            if (symbel_)
                return;


            symbel_ = true;
            if (node_ == null)
            {
                symbel_ = false;
                return;

            }

            render_state_ = RenderState.RenderUnfinish;
            render_id_ = render_id;
            curren_index_ = 0;

            Frame framNode = node_.GetFramNode();
            if (framNode != null)
            {
                frame_size_ = framNode.Size;
                // Export is needed when there is no page list, the list is empty, or the frame
                // size differs from the Width and Height recorded at the last export. For example,
                // a 1920x1080 frame compared with the initial 0x0 qualifies.
                if (!node_.Lists.ContainsKey("Image_List") || (node_.Lists["Image_List"].Count <= 0 || framNode.Size.Width != node_.GetAttribute2Int("Width") || framNode.Size.Height != node_.GetAttribute2Int("Height")))
                {
                    if (File.Exists(node_.GetAttribute2String("officeFilename")))
                    {
                        // The new size is recorded even when the export below is skipped.
                        node_.SetAttribute("Width", framNode.Width);
                        node_.SetAttribute("Height", framNode.Height);
                        try
                        {
                            // Export runs only when a size change is pending and no FramToImage
                            // export is in progress.
                            if (node_.GetAttribute2Int("OnScreenSizeChanged") == 1 && !import_symbol)
                            {
                                ImportOfficePlugin.DeleteImageFile(node_);
                                ImportOfficePlugin.ExportImage(node_, framNode.Size);
                                node_.SetAttribute("OnScreenSizeChanged", 0);
                            }
                        }
                        catch (SystemException)
                        {
                            render_state_ = RenderState.RenderError;
                            symbel_ = false;
                            return;
                        }
                    }
                    else
                    {
                        render_state_ = RenderState.RenderError;
                        symbel_ = false;
                        return;
                    }
                }
                else
                {
                    // The sizes match, but a frame height change still requests a fresh export.
                    if (node_.GetAttribute2Int("FreamChanged") == 1)
                    {
                        try
                        {
                            ImportOfficePlugin.DeleteImageFile(node_);
                            ImportOfficePlugin.ExportImage(node_, framNode.Size);
                            node_.SetAttribute("FreamChanged", 0);
                        }
                        catch (SystemException)
                        {
                            render_state_ = RenderState.RenderError;
                            symbel_ = false;
                            return;
                        }
                    }
                }

            }

            // The guard is released before PlayNext. With no frame, playback proceeds on the
            // existing pages.
            symbel_ = false;
            PlayNext();
            return;
        }

        /// <summary>
        /// Preview behaves exactly like Start.
        /// </summary>
        public void Preview(uint render_id)
        {
            Start(render_id);
        }
        #endregion
    }
}
