/*
 * Plays a table area by turning each entry of TabelImage_list into a D3DRenderer picture session
 * added under the render id. Start records that id, resets the page index and shows the first
 * page. PlayNext moves through the list, setting RenderAll after the last page and RenderError
 * when a page cannot be shown. Stop removes and frees the one session on screen. An attribute
 * change keyed "replay" on the node calls Start again with the stored id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Plugin;

namespace TabelEdit
{
    /// <summary>
    /// Plays a table area: the page images of TabelImage_list one after another, each with the
    /// area's display, hold and clear effects; the editor's colour key is left transparent. A new
    /// set of pages ("replay" set by the editor) starts again from the first.
    /// </summary>
    class TabelRender : IAreaRender
    {
        private Area node_;
        private uint render_id_;
        private RenderState render_state_;
        /// <summary>
        /// Index of the next page PlayNext shows; Start and the wrap after the last page reset it
        /// to 0.
        /// </summary>
        private int curren_index_;
        /// <summary>
        /// The single session on screen, or zero when none; Stop tests it before removing and
        /// freeing.
        /// </summary>
        private IntPtr picture_session_ = IntPtr.Zero;

        public event AreaRenderFinishEventHandler OnAreaRenderFinish;

        public TabelRender(Node node)
        {
            node_ = node as Area;
            // The node keeps this handler until Remove takes it off; until then a "replay" change
            // restarts this render.
            node_.AttributeChangedHandler += new Node.AttributeChangedEventHandler(AttributeChanged);
        }

        public RenderState RenderState
        {
            get { return render_state_; }
        }

        public void Start(uint render_id)
        {
            render_id_ = render_id;
            render_state_ = RenderState.RenderUnfinish;
            curren_index_ = 0;
            PlayNext();
        }

        public void Preview(uint render_id)
        {
            Start(render_id);
        }

        public void Pause()
        {
        }

        public void SizeChanged(Size new_size)
        {
        }

        public void Stop()
        {
            if (picture_session_ != IntPtr.Zero)
            {
                D3DRenderer.RemovePictureSession(render_id_, picture_session_);
                D3DRenderer.FreePictureSession(picture_session_);
                picture_session_ = IntPtr.Zero;
            }
        }

        public void Remove()
        {
            Stop();
            // A new delegate for the same method and target compares equal, so this removes the
            // one added in the constructor.
            node_.AttributeChangedHandler -= new Node.AttributeChangedEventHandler(AttributeChanged);
        }

        /// <summary>
        /// Shows the next page; after the last one the area counts as played and starts again.
        /// </summary>
        public void PlayNext()
        {
            List<Hashtable> pages = node_.Lists.ContainsKey("TabelImage_list") ? node_.Lists["TabelImage_list"] : null;
            // The post-increment picks the current page and advances before PlayFile runs; a
            // missing list, an index past the end or a failed session all end in RenderError.
            if (pages == null || curren_index_ >= pages.Count || !PlayFile(pages[curren_index_++]["filename"].ToString()))
            {
                Stop();
                render_state_ = RenderState.RenderError;
                return;
            }
            // With 3 pages, the third call leaves the index at 3, so the area counts as played and
            // the next call shows page 0 again.
            if (curren_index_ >= pages.Count)
            {
                render_state_ = RenderState.RenderAll;
                curren_index_ = 0;
            }
        }

        private bool PlayFile(string filename)
        {
            // Drops the previous page's session before the new one is created.
            Stop();
            Frame frame = node_.GetFramNode();
            if (frame == null)
            {
                return false;
            }
            D3DRenderer.Effect[] effects = new D3DRenderer.Effect[3];
            effects[0].type = (D3DRenderer.EffectType)node_.GetAttribute2Int("disp_effects");
            effects[0].times = D3DRenderer.GeteffectDuration(frame.ContentSize, effects[0].type, node_.GetAttribute2Int("disp_interval"));
            effects[1].type = (D3DRenderer.EffectType)node_.GetAttribute2Int("clear_effects");
            effects[1].times = D3DRenderer.GeteffectDuration(frame.ContentSize, effects[1].type, node_.GetAttribute2Int("clear_interval"));
            // The third effect holds the page unchanged for hold_interval × 100, the scale
            // GeteffectDuration returns; TabelNode divides that by 100 when it adds the hold.
            effects[2].type = D3DRenderer.EffectType.IMMEDIATE_SHOW;
            effects[2].times = node_.GetAttribute2Int("hold_interval") * 100;
            // The pages are as large as the frame's content: all of a page goes to all of it.
            D3DRenderer.Rect[] rects = new D3DRenderer.Rect[2];
            rects[0].x = frame.X;
            rects[0].y = frame.Y;
            rects[0].w = frame.ContentSize.Width;
            rects[0].h = frame.ContentSize.Height;
            // Only width and height are set here, so x and y keep the zero of a new struct array:
            // the source starts at the page's corner.
            rects[1].w = frame.ContentSize.Width;
            rects[1].h = frame.ContentSize.Height;
            picture_session_ = D3DRenderer.CreatePictureSession((int)D3DRenderer.StreamFormat.FILE_NAME, filename, filename.Length, effects, rects, (uint)TabelMainForm.Instance.colorKey);
            D3DRenderer.AddPictureSession(render_id_, picture_session_, 0);
            return picture_session_ != IntPtr.Zero;
        }

        private void AttributeChanged(object sender, AttributeChangedEventArgs e)
        {
            if (e.Key == "replay")
            {
                // Uses the id stored by the last Start, so the render restarts where it was shown.
                Start(render_id_);
            }
        }
    }
}
