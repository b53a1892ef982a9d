/*
 * Turns clock bitmaps drawn by ClockMainForm into native picture sessions for one area. Start
 * stores the render id, prepares drawing and calls PlayNext. Each PlayNext draws a new bitmap and
 * wraps its pixels in a session that is added under that id. It then removes and frees the
 * previous session, so between calls only the newest session is listed. Stop and Remove release
 * the current session, and RenderState becomes RenderAll after every 20th picture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Zenrotro.Data;
using static Zenrotro.D3DRenderer;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using Zenrotro.Plugin;

namespace ClockPlugin
{
    /// <summary>
    /// Draws the clock for one area, replacing the picture on each PlayNext and reporting RenderAll after
    /// 20 pictures.
    /// </summary>
    class ClockRender : IAreaRender
    {
        /// <summary>
        /// Set to true while Stop releases the current session, so a Stop call that arrives during
        /// that release returns at once instead of freeing the same session twice.
        /// </summary>
        bool symbol_ = false;

        /// <summary>
        /// Sessions in creation order, so index 0 is always the oldest one still shown.
        /// </summary>
        List<IntPtr> list_session_ = new List<IntPtr>();

        //格口节点，主要用于取得一些属性
        private Area node_;

        //记录渲染id
        private uint render_id_;

        //记录picture是否生成
        IntPtr clock_session_ = IntPtr.Zero;

        /// <summary>
        /// Taken from ClockMainForm.Instance; it draws every bitmap and is prepared by
        /// InitDrawImage in Start.
        /// </summary>
        private ClockMainForm clock;

        private Bitmap ClockImage;
        //记录动画资源
        private Effect[] effects_;
        //记录节目是否已播放结束
        int COUNT_VALUE_;
        //记录渲染对象的状态
        RenderState render_state_;
        //构造函数，传入格口节点，主要用于取得格口属性
        public ClockRender(Node node)
        {
            // If node is not an Area, node_ is null, and Start and PlayNext then return without
            // doing anything.
            node_ = node as Area;
            clock = ClockMainForm.Instance;
            // Every picture session gets these same three entries: times 0, 0 and 200, all IMMEDIATE_SHOW.
            effects_ = new Effect[3];
            effects_[0].times = 0;
            effects_[0].type = EffectType.IMMEDIATE_SHOW;
            effects_[1].times = 0;
            effects_[1].type = EffectType.IMMEDIATE_SHOW;
            effects_[2].times = 200;
            effects_[2].type = EffectType.IMMEDIATE_SHOW;
        }
        //析构函数
        ~ClockRender()
        {
            Remove();
        }
        //取得渲染状态
        public RenderState RenderState
        {
            get { return render_state_; }
        }
        public void Pause()
        {
        }
        //格口改变大小
        public void SizeChanged(Size new_size)
        {
        }
        //停止渲染
        public void Stop(IntPtr temp_clock_session_)
        {
            // Frees only the given session. It does not touch list_session_ or clock_session_, so
            // the caller must remove the list entry itself, as PlayNext does.
            if (IntPtr.Zero != temp_clock_session_)
            {
                RemovePictureSession(render_id_, temp_clock_session_);
                FreePictureSession(temp_clock_session_);
                temp_clock_session_ = IntPtr.Zero;
            }
        }
        //停止渲染
        public void Stop()
        {
            if(symbol_)
            {
                return;
            }
            Console.WriteLine(" Stop() list_session_.Count value = " + list_session_.Count);
            if (IntPtr.Zero != clock_session_)
            {
                symbol_ = true;
                RemovePictureSession(render_id_, clock_session_);
                FreePictureSession(clock_session_);
                clock_session_ = IntPtr.Zero;
                // After PlayNext the list holds only the current session, so index 0 is
                // clock_session_ here.
                list_session_.RemoveAt(0);
                symbol_ = false;
            }
        }
        //渲染播放完成事件
        public event AreaRenderFinishEventHandler OnAreaRenderFinish;
        //释放渲染对象
        public void Remove()
        {
            Stop();
        }
        //播放节目
        public void PlayNext()
        {
            if (node_ == null)
            {
                return;
            }

            Zenrotro.Data.Frame frame_node = Node.GetFrameNode(node_.tree_node_);
            if (frame_node == null)
            {
                return;
            }
            // A frameSymbel value of 1 selects drawing mode 1, and any other value, including a
            // missing one, selects mode 0. Both modes take the frame's frameImageHeight.
            if (frame_node.GetAttribute2Int("frameSymbel") == 1)
            {
                ClockImage = clock.drawClocktimer_Tick(node_, 1, frame_node.GetAttribute2Int("frameImageHeight"));
            }
            else
            {
                ClockImage = clock.drawClocktimer_Tick(node_, 0, frame_node.GetAttribute2Int("frameImageHeight"));
            }
            if (ClockImage == null)
            {
                return;
            }

            // rects[0] is the destination in frame coordinates, and rects[1] is the source,
            // covering the whole bitmap. For example, a 200x80 bitmap gives a source of
            // 0,0,200,80.
            Rect[] rects = new Rect[2];
            rects[0].x = frame_node.X;
            rects[0].y = frame_node.Y;
            rects[0].w = frame_node.Width;
            rects[0].h = frame_node.Height;
            rects[1].x = 0;
            rects[1].y = 0;
            rects[1].w = ClockImage.Width;
            rects[1].h = ClockImage.Height;
            // Locked as 32bpp ARGB so that Scan0 points at 4-byte pixels. The lock is held until
            // the session has been created and added.
            BitmapData data = ClockImage.LockBits(new Rectangle(0, 0, ClockImage.Width, ClockImage.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            RGB_Stream rgb_stream = new RGB_Stream();
            rgb_stream.height = data.Height;
            rgb_stream.width = data.Width;
            rgb_stream.pitch = (UInt32)(data.Stride * 4);  // 因为是32位的位图啊
            rgb_stream.stream = data.Scan0;
            //将结构体存到内存中
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(rgb_stream));
            Marshal.StructureToPtr(rgb_stream, ptr, false);
            clock_session_ = CreatePictureSession((int)StreamFormat.RGB_STREAM, ptr, Marshal.SizeOf(rgb_stream), effects_, rects);
            list_session_.Add(clock_session_);
            AddPictureSession(render_id_, clock_session_, 0);
            ClockImage.UnlockBits(data);
            Marshal.FreeHGlobal(ptr);
            // Once the new session is added, the previous one at index 0 is freed and dropped. For
            // example, a list of [old, new] becomes [new].
            if (list_session_.Count >= 2)
            {
                Stop(list_session_[0]);
                list_session_.RemoveAt(0);
            }
            COUNT_VALUE_ += 1;
            // Start does not reset the counter, so RenderAll follows every 20th PlayNext call, counted
            // across restarts.
            if (COUNT_VALUE_ >= 20)
            {
                COUNT_VALUE_ = 0;
                render_state_ = RenderState.RenderAll;
            }

            // The bitmap is released on every call because the next PlayNext draws a fresh one.
            ClockImage.Dispose();
        }
        //开始渲染
        public void Start(uint render_id)
        {
            // render_id is unsigned, so this test only rejects 0.
            if (node_ == null || render_id <= 0)
            {
                return;
            }

            render_id_ = render_id;
            clock.InitDrawImage(node_);
            render_state_ = RenderState.RenderUnfinish;

            PlayNext();
        }
        //预览
        public void Preview(uint render_id)
        {
            //现目前两个方法一样
            Start(render_id);
        }
      
    }

}
