using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Plugin;

namespace FramePlugin
{
    /// <summary>
    /// 窗口渲染: one area session of the renderer for the window, whose render id the window's
    /// areas draw into. The areas play one after another: each RenderFinish (a picture has run its
    /// effects) makes the current area show its next picture, or, once it has shown them all, the
    /// next area start; after the last area the window counts as finished and begins again.
    /// </summary>
    class FrameRender : IFrameRender
    {
        private Zenrotro.Data.Frame frame_;
        private IntPtr area_session_ = IntPtr.Zero;
        private uint render_id_;
        private int layer_ = 2;
        private int area_index_;
        private IAreaRender area_render_;
        private bool is_finish_;
        private bool removed_;

        public FrameRender(TreeNode frame_tree_node)
        {
            frame_ = frame_tree_node.Tag as Zenrotro.Data.Frame;
            // ShowWindow sets the layer and the focus by RenderId before it starts the window.
            CreateSession();
            frame_.RectangleChanged += NodeRectangleChanged;
            frame_.AlphaChanged += NodeAlphaChanged;
            frame_.AttributeChangedHandler += NodeAttributeChanged;
        }

        public Rectangle Rect
        {
            get { return frame_.Rectangle; }
        }

        public int Layer
        {
            get { return layer_; }
            set
            {
                layer_ = value;
                D3DRenderer.UpdateAreaSessionParam(area_session_, render_id_, D3DRenderer.AreaSessionParamKey.ASPK_LAYER, value);
            }
        }

        public bool IsFinish
        {
            get { return is_finish_; }
        }

        public uint RenderId
        {
            get { return render_id_; }
        }

        public void Start()
        {
            if (removed_)
            {
                return;
            }
            if (area_session_ == IntPtr.Zero)
            {
                CreateSession();
            }
            is_finish_ = false;
            PlayArea(0, false);
        }

        public void Stop()
        {
            StopArea();
        }

        public void Pause()
        {
            if (area_render_ != null)
            {
                area_render_.Pause();
            }
        }

        /// <summary>
        /// The user selected the area at index: show it now.
        /// </summary>
        public void Previous(int index)
        {
            if (!removed_)
            {
                PlayArea(index, true);
            }
        }

        public void RenderFinish(int picture_index)
        {
            if (picture_index < 0)
            {
                // An area is being taken out of the window (ShowWindow.RemoveArea): play the
                // remaining ones again once it has left the tree.
                ShowWindow.Instance.BeginInvoke(new MethodInvoker(Start));
                return;
            }
            if (area_render_ != null && area_render_.RenderState == RenderState.RenderUnfinish)
            {
                area_render_.PlayNext();
                // a picture that cannot be made ends the area, as one that cannot start
                if (area_render_.RenderState != RenderState.RenderError)
                {
                    return;
                }
            }
            if (area_index_ + 1 >= frame_.GetAreaList().Count)
            {
                is_finish_ = true;
            }
            PlayArea(area_index_ + 1, false);
        }

        public void Remove()
        {
            removed_ = true;
            StopArea();
            FreeSession();
            frame_.RectangleChanged -= NodeRectangleChanged;
            frame_.AlphaChanged -= NodeAlphaChanged;
            frame_.AttributeChangedHandler -= NodeAttributeChanged;
        }

        private void CreateSession()
        {
            D3DRenderer.Frame frame = new D3DRenderer.Frame();
            frame.frame_image = "";
            if (frame_.FramHeight > 0)
            {
                frame.frame_image = HAppConfig.GetStartupPath() + frame_.GetAttribute2String("frameImage");
                frame.effect = (D3DRenderer.FrameEffect)frame_.GetAttribute2Int("frameEffct");
                // FrameClient stores the speed list index, 0 for speed 1.
                frame.speed = frame_.GetAttribute2Int("frameSpeed") + 1;
                frame.pixel_height = frame_.FramHeight;
            }
            area_session_ = D3DRenderer.CreateAreaSession(frame_.X, frame_.Y, frame_.Width, frame_.Height, frame_.Alpha * 255 / 100, layer_, frame);
            render_id_ = D3DRenderer.RegisterAreaSession(area_session_);
        }

        private void FreeSession()
        {
            if (area_session_ == IntPtr.Zero)
            {
                return;
            }
            D3DRenderer.UnRegisterAreaSession(render_id_);
            D3DRenderer.FreeAreaSession(area_session_);
            area_session_ = IntPtr.Zero;
            render_id_ = 0;
        }

        /// <summary>
        /// Starts (or previews) the area at index, the first one when index is past the last. An
        /// area that has no render or whose render cannot start makes no picture: the next one
        /// plays instead, and when none can, the window counts as finished, as an empty one does.
        /// </summary>
        private void PlayArea(int index, bool preview)
        {
            StopArea();
            List<Area> areas = frame_.GetAreaList();
            for (int tried = 0; tried < areas.Count; tried++, index++)
            {
                if (index >= areas.Count)
                {
                    // past the last area while skipping: the window has played through
                    is_finish_ |= tried > 0;
                    index = 0;
                }
                area_index_ = index;
                area_render_ = PluginManager.Instance.GetAreaRender(areas[area_index_]);
                if (area_render_ == null)
                {
                    continue;
                }
                if (preview)
                {
                    area_render_.Preview(render_id_);
                }
                else
                {
                    area_render_.Start(render_id_);
                }
                if (area_render_.RenderState != RenderState.RenderError)
                {
                    return;
                }
                StopArea();
            }
            is_finish_ = true;
        }

        private void StopArea()
        {
            if (area_render_ != null)
            {
                area_render_.Stop();
                area_render_.Remove();
                area_render_ = null;
            }
        }

        private void NodeRectangleChanged(object sender, RectangleChangedEventArgs e)
        {
            Rectangle rect = frame_.Rectangle;
            D3DRenderer.UpdateAreaSessionParam(area_session_, render_id_, D3DRenderer.AreaSessionParamKey.ASPK_X, rect.X);
            D3DRenderer.UpdateAreaSessionParam(area_session_, render_id_, D3DRenderer.AreaSessionParamKey.ASPK_Y, rect.Y);
            D3DRenderer.UpdateAreaSessionParam(area_session_, render_id_, D3DRenderer.AreaSessionParamKey.ASPK_WIDTH, rect.Width);
            D3DRenderer.UpdateAreaSessionParam(area_session_, render_id_, D3DRenderer.AreaSessionParamKey.ASPK_HEIGHT, rect.Height);
        }

        private void NodeAlphaChanged(object sender, AlphaChangedEventArgs e)
        {
            D3DRenderer.UpdateAreaSessionParam(area_session_, render_id_, D3DRenderer.AreaSessionParamKey.ASPK_ALPHA, e.NewAlpha * 255 / 100);
        }

        private void NodeAttributeChanged(object sender, AttributeChangedEventArgs e)
        {
            if (e.Key == "frameSpeed")
            {
                D3DRenderer.UpdateAreaSessionParam(area_session_, render_id_, D3DRenderer.AreaSessionParamKey.ASPK_FRAME_SPEED, frame_.GetAttribute2Int("frameSpeed") + 1);
            }
            else if (e.Key == "frameEffct")
            {
                D3DRenderer.UpdateAreaSessionParam(area_session_, render_id_, D3DRenderer.AreaSessionParamKey.ASPK_FRAME_EFFECT, frame_.GetAttribute2Int("frameEffct"));
            }
            else if ((e.Key == "frameSymbel" || e.Key == "frameImage") && area_session_ != IntPtr.Zero && !removed_)
            {
                // The border is part of the area session: build it again with the new border.
                StopArea();
                FreeSession();
                Start();
            }
        }
    }
}
