/*
 * Drives one video area through VideoPlayer and D3DRenderer, keeping its play state in the
 * VideoParam it shares with its VideoNode. Start or Preview asks VideoPlayer to open the file, and
 * DisposeSessionIDMessage then parses the node, loads the parameters, shows the picture and sets
 * State_Start. In normal play a WinForms timer ticks into TimeOut, which asks VideoPlayer for the
 * position; VideoCurrentProgress then rearms a 500 ms poll or calls PlayFinishOnce. PlayFinishOnce
 * replays through PlayNext until the count runs out, then sends REMOVE_AREA_MSG to the show
 * window. Preview mode skips the timers and reports to VideoClient.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;//use for file show ..
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Plugin;
using Zenrotro.Translation;

namespace VideoPlugin
{
    public partial class VideoRender : IAreaRender
    {
        #region 值，属性
        //触发事件回调
        public event AreaRenderFinishEventHandler OnAreaRenderFinish;
        /// <summary>
        /// This is compared with VideoPlayer.InvalidVideoID to mean that no session exists, and it
        /// is also cast to a VideoPlayer.VideoSession pointer in VideoCurrentProgress and
        /// VideoStatus; DisposeSessionIDMessage sets it and Remove resets it.
        /// </summary>
        int videoID_;               //视频ID
        /// <summary>
        /// This becomes true only once the shared state reaches State_Finish, which PlayFinishOnce
        /// and Remove set.
        /// </summary>
        public bool RenderAll
        {
            get
            {
                if (videoParam_.State_VP == VideoState.State_Finish)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Only State_Finish maps to RenderAll, State_Error and any unlisted state map to
        /// RenderError, and every other listed state counts as unfinished.
        /// </summary>
        public RenderState RenderState
        {
            get
            {
                RenderState renderState = RenderState.RenderError;

                switch (this.videoParam_.State_VP)
                {
                    case VideoState.State_UnInit:
                        renderState = RenderState.RenderUnfinish;
                        break;
                    case VideoState.State_Start:
                        renderState = RenderState.RenderUnfinish;
                        break;
                    case VideoState.State_Stop:
                        renderState = RenderState.RenderUnfinish;
                        break;
                    case VideoState.State_Finish:
                        renderState = RenderState.RenderAll;
                        break;
                    case VideoState.State_Error:
                        renderState = RenderState.RenderError;
                        break;
                    case VideoState.State_Pause:
                        renderState = RenderState.RenderUnfinish;
                        break;
                    default:
                        renderState = RenderState.RenderError;
                        break;
                }
                return renderState;
            }
        }

        uint areaID_;               //分区ID
        VideoNode videoNode_;       //视频节点（文件的各项属性）
        /// <summary>
        /// Zero means there is no picture session; Remove and DisposeAudioDevicePlugin release a
        /// nonzero session and set this back to zero.
        /// </summary>
        IntPtr picSession_;             //图片渲染句柄

        /// <summary>
        /// Counts the plays of the clip that are left; it is loaded from ReplayTimes_VP and
        /// decremented by PlayFinishOnce, which replays while the count stays at 1 or more.
        /// </summary>
        int replayTimes_;           //重播次数
        VideoParam videoParam_;     //视频参数类型
		/// <summary>
		/// The timer is created by whichever timing method runs first and reused afterwards; every
		/// tick goes to TimeOut.
		/// </summary>
		System.Windows.Forms.Timer standardTimer_;//正常播放定时器

        public VideoNode RenderVideoNode
        {
            get
            {
                return videoNode_;
            }
        }
        #endregion

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int MsgBoxW(IntPtr hWnd, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string lpText, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string lpCaption, uint uType);

        /// <summary>
        /// PlayFinishOnce uses this, and SendMessage returns only after the target window has
        /// processed the message.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// 视频插件初始化
        /// </summary>
        /// <param name="node">视频节点</param>
        public VideoRender(Node node)
        {
            this.videoID_ = VideoPlayer.InvalidVideoID;
            this.picSession_ = (IntPtr)0;
            this.replayTimes_ = 1;

            // node must be a VideoNode, because "as" yields null for any other type and the next
            // line would then throw.
            videoNode_ = node as VideoNode;
			// clone会调用this函数，此时给videoParam_赋值，导致预览时报File not Found.
			// clone出来的videoParam_，节点不能访问每一次的点击后的videoParam_，所以需要在原node中保留videoParam_
            videoParam_ = videoNode_.VideoParam_VP;

            // Registers this render on the node, so the node's VideoRender_VR returns it.
            videoNode_.VideoRender_VR = this;
        }

        /// <summary>
        /// 开始渲染视频
        /// </summary>
        /// <param name="renderID">分区ID</param>
        public void Start(uint renderID)
        {
            Console.WriteLine("-------------Start Video-----------------");
            // An area that has already failed stays failed, so Start does nothing while the state
            // is State_Error.
            if (videoParam_.State_VP == VideoState.State_Error)
                return;

            Preview(renderID);
        }
        /// <summary>
        /// 视频暂停
        /// </summary>
        public void Pause()
        {
            // Pause toggles: calling it while already paused resumes playback instead.
            if (videoParam_.State_VP == VideoState.State_Pause)
            {
                Resume();
                return;
            }
            videoParam_.State_VP = VideoState.State_Pause;
            VideoPlayer.Instance.VideoParamChange(videoParam_, VideoParam.VideoParamKey.VPK_VideoState);
        }
        /// <summary>
        /// 视频停止
        /// </summary>
        public void Stop()
        {
            // Repeated calls do nothing, so VideoPlayer is told only when the state actually
            // changes to State_Stop.
            if (videoParam_.State_VP == VideoState.State_Stop)
                return;
            videoParam_.State_VP = VideoState.State_Stop;
            VideoPlayer.Instance.VideoParamChange(videoParam_, VideoParam.VideoParamKey.VPK_VideoState);
        }
        /// <summary>
        /// 视频资源移除
        /// </summary>
        public void Remove()
        {
            Console.WriteLine("-------------Remove Video-----------------");
            // The picture session is released only when both an area and a session exist; then
            // VideoPlayer drops the video, and the final State_Finish makes RenderAll report true.
            if ((this.areaID_ != 0) && (this.picSession_ != (IntPtr)0))
            {
                D3DRenderer.RemovePictureSession(this.areaID_, this.picSession_);
                D3DRenderer.FreePictureSession(this.picSession_);
                this.picSession_ = (IntPtr)0;
            }
            VideoPlayer.Instance.Remove(videoParam_);
            videoID_ = VideoPlayer.InvalidVideoID;
			
			ClearTimer();
			videoParam_.State_VP = VideoState.State_Finish;
        }
        public void SizeChanged(Size size)
        {
        }

        public void PlayNext()
        {
            // Replay happens only in normal mode, only with a live session and only after
            // PlayFinishOnce has set State_Finish; if Replay fails, the state becomes State_Error
            // and the parameters are not reloaded.
            if (videoID_ == VideoPlayer.InvalidVideoID)
                return;
            //预览模式直接返回
            if (null != videoParam_ && videoParam_.PreviewModel_VP)
                return;
			if (videoParam_.State_VP != VideoState.State_Finish)
				return;
            bool result = (VideoPlayer.Instance.Replay(videoParam_));
            if (result)
            {
                videoParam_.State_VP = VideoState.State_Start;
            }
            else
            {
                videoParam_.State_VP = VideoState.State_Error;
                return;
            }
            VideoPlayer.Instance.LoadVideoParam(videoParam_);
        }

        /// <summary>
        /// 恢复播放
        /// </summary>
        public void Resume()
        {
            videoParam_.State_VP = VideoState.State_Start;
            VideoPlayer.Instance.VideoParamChange(videoParam_, VideoParam.VideoParamKey.VPK_VideoState);
        }

        /// <summary>
        /// 视频预览函数
        /// </summary>
        /// <param name="renderID"></param>
        public void Preview(uint renderID)
        {
            // A zero renderID or a missing node marks the area as failed without calling
            // VideoPlayer.
            if (renderID == 0 || videoNode_ == null)
            {
                videoParam_.State_VP = VideoState.State_Error;
                return;
            }
			//预览，已经正在预览的话，直接返回.
			if (videoParam_.State_VP == VideoState.State_Start)
                return;

			string path = videoNode_.GetAttribute2String("FilePath");
			//文件不存在.
			if (!File.Exists(path))
			{
				// A missing file shows a warning with just the file name, disables VideoClient and
				// sets State_Error, so a later Start also returns early.
				string msg1 = new FileInfo(path).Name + "\n"+LanguageManager.Instance.Tr("VideoClient", "File not Found.");
				MsgBox.Show(msg1, LanguageManager.Instance.Tr("VideoClient", "Warning"));
				//当文件不存在，禁用预览控件//清空控件属性.
				VideoClient.Instance.Enabled = false;
				videoParam_.State_VP = VideoState.State_Error;
				return;
			}

			ClearTimer();

			// The video ID is fetched from VideoPlayer before Start, and areaID_ is stored
			// afterwards even when Start fails and the state becomes State_Error.
			videoParam_.VideoID_VP = VideoPlayer.Instance.GetVideoID(this);
			bool b = VideoPlayer.Instance.Start(this);
			if (!b)
			{
				videoParam_.State_VP = VideoState.State_Error;
			}
			areaID_ = renderID;

        }
        /// <summary>
        /// 预览模式，VideoClient调用通知VideoRender视频参数改变
        /// </summary>
        /// <param name="key">参数类型</param>
        public void ChangeVideoParam(VideoParam.VideoParamKey key)
        {
            switch (key)
            {
                case VideoParam.VideoParamKey.VPK_KeepRatio:
                    D3DRenderer.UpdatePictureSessionFillType(this.areaID_, this.picSession_, videoParam_.FillType_VP);
                    break;
                case VideoParam.VideoParamKey.VPK_SpecifyArea:
                    D3DRenderer.Rect areaRect = new D3DRenderer.Rect();
                    areaRect.x = (int)videoParam_.VideoShowArea_VP.x;
                    areaRect.y = (int)videoParam_.VideoShowArea_VP.y;
                    areaRect.w = (int)videoParam_.VideoShowArea_VP.w;
                    areaRect.h = (int)videoParam_.VideoShowArea_VP.h;
                    // The rectangle is copied into unmanaged memory for the native call and freed
                    // straight after it, so the pointer is valid only during
                    // UpdatePictureSessionSourceArea.
                    IntPtr area = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(areaRect));
                    System.Runtime.InteropServices.Marshal.StructureToPtr(areaRect, area, false);
                    D3DRenderer.UpdatePictureSessionSourceArea(this.areaID_, this.picSession_, area);
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(area);
                    break;
                // A change to the replay count only resets the local counter, while every key not
                // listed above is forwarded to VideoPlayer.VideoParamChange.
                case VideoParam.VideoParamKey.VPK_ReplayTimes:
                    replayTimes_ = videoParam_.ReplayTimes_VP;
                    break;
                default:
                    VideoPlayer.Instance.VideoParamChange(videoParam_, key);
                    break;
            }

        }


        public void UpdateTexture()
        {
            // Only a playing area rebuilds its texture, and the old session is removed and freed
            // before VideoShow runs.
            if (videoParam_.State_VP != VideoState.State_Start)
                return;

            if(picSession_ != (IntPtr)0)
            {
                D3DRenderer.RemovePictureSession(this.areaID_, this.picSession_);
                D3DRenderer.FreePictureSession(picSession_);
            }
            VideoShow();

        }

        public void DisposeAudioDevicePlugin()
        {
            // Releases the picture session in the same way as Remove, but keeps the video and asks
            // VideoPlayer to reload the position for VideoID_VP.
            if ((this.areaID_ != 0) && (this.picSession_ != (IntPtr)0))
            {
                D3DRenderer.RemovePictureSession(this.areaID_, this.picSession_);
                D3DRenderer.FreePictureSession(this.picSession_);
                this.picSession_ = (IntPtr)0;
            }
            VideoPlayer.Instance.ReloadNowPosition(videoParam_.VideoID_VP);

        }
        /// <summary>
        /// 获取视频ID相关信息
        /// </summary>
        /// <param name="id">视频ID包含序号参数</param>
        /// <param name="videoID">视频ID</param>
        public void DisposeSessionIDMessage(int id, int videoID)
        {
            if (videoID == VideoPlayer.InvalidVideoID)
            {
                videoParam_.State_VP = VideoState.State_Error;
                return;
            }
            // The state from before parsing is kept, so that a Stop or Pause issued while the
            // session was opening is applied again afterwards.
            VideoState lastState = videoParam_.State_VP;

            bool result =videoParam_.ParseVideoNode(videoNode_, videoID);
            if(!result)
            {
                videoParam_.State_VP = VideoState.State_Error;
                return;
            }
            // id must match the ID that Preview stored; videoID_ takes the player's videoID, which
            // VideoCurrentProgress later reads as a session pointer.
            Debug.Assert(id == videoParam_.VideoID_VP);
            this.videoID_ = videoID;
            this.videoParam_.VideoID_VP = id;
            this.replayTimes_ = this.videoParam_.ReplayTimes_VP;

            VideoPlayer.Instance.LoadVideoParam(videoParam_);
            VideoShow();
            // The state is set to State_Start before the branch below, so Pause() really pauses
            // instead of toggling into Resume, and Stop() is not skipped as a repeat.
            videoParam_.State_VP = VideoState.State_Start;
            if (videoParam_.PreviewModel_VP)
            {
                ClearTimer();
                VideoClient.Instance.LoadVideoParamToUI(this);
            }
            else
            {
				// In normal play the position restarts from the start time.
				videoParam_.CurrentPosTime_VP = videoParam_.StartTime_VP;
                switch (lastState)
                {
                    case VideoState.State_Stop:
                        Stop();
                        break;
                    case VideoState.State_Pause:
                        Pause();
                        break;
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// 视频播放一次
        /// </summary>
        private void PlayFinishOnce()
        {
            Console.WriteLine("PlayFinishOnce");
            // For example, with replayTimes_ at 2 the first finish leaves 1 and replays through
            // PlayNext, which needs the State_Finish set here; the second finish leaves 0 and
            // sends REMOVE_AREA_MSG with areaID_ as wParam.
            replayTimes_--;
            videoParam_.State_VP = VideoState.State_Finish;
            if (replayTimes_ < 1)
            {//发送Window消息，通知渲染下一个
                Console.WriteLine("SendMessage");
                SendMessage(Zenrotro.ShowWindow.Instance.Handle, (int)EventConst.REMOVE_AREA_MSG, (int)areaID_, 0);
            }
            else
            {
                PlayNext();
                videoParam_.CurrentPosTime_VP = videoParam_.StartTime_VP;
            }
        }
        private void ShowWindowEventHandler(object sender, Message e)
        {
            int message = e.Msg;
            switch (message)
            {
                case (int)EventConst.REMOVE_AREA_MSG:
                    break;
                default:
                    break;
            }
        }

        //正常播放模式,开始+定时器
        public void StartTimerToTiming()
        {
            // This runs in normal mode only; through StartTimer the interval is the whole clip
            // length, but it is set only when the timer is first created.
            if (null == videoParam_)
                return;
            if (videoParam_.PreviewModel_VP)
                return;

            ClearTimer();
            StartTimer();
        }

		public void StopTimer()
		{
			if (standardTimer_ != null)
			{
				standardTimer_.Stop();
			}
		}

        //正常播放模式
        public void StartTimerToTiming2()
        {
            // Arms a single wait for the time left until EndTime_VP. The cast applies to the
            // difference before the multiplication by 1000, so EndTime 30 and CurrentPos 12 give
            // 18000 ms.
            if (null == videoParam_)
                return;
            if (videoID_ == VideoPlayer.InvalidVideoID)
                return;
            if (videoParam_.PreviewModel_VP)
                return;

            ClearTimer();
            if (videoParam_.CurrentPosTime_VP >= videoParam_.EndTime_VP)
            {
                TimeOut(null, null);
                return;
            }
            int i = (int)(videoParam_.EndTime_VP - videoParam_.CurrentPosTime_VP) * 1000;
            // A result below 1 fires TimeOut at once, because a WinForms Timer needs a positive
            // Interval.
            if (i < 1)
            {
                TimeOut(null, null);
                return;
            }
            if (null == standardTimer_)
            {
                standardTimer_ = new System.Windows.Forms.Timer();
                standardTimer_.Interval = i;
                standardTimer_.Tick += TimeOut;
            }
            else
            {
                standardTimer_.Interval = i;
            }
            standardTimer_.Start();
        }
        /// <summary>
        /// 获取视频当前位置
        /// </summary>
        public unsafe void VideoCurrentProgress()
        {
            if (null == videoParam_)
                return;
            int nowTime = 0;
            // videoID_ is read as a session pointer, and a zero value counts as no session and
            // leaves nowTime at 0.
            VideoPlayer.VideoSession* session = (VideoPlayer.VideoSession*)videoID_;

            if ((void*)session != null)
                nowTime = session->currentTime;
            if (videoParam_.PreviewModel_VP)
            {
                VideoClient.Instance.SetVideoCurrentPosition(nowTime);
            }
            else
            {
                // Reaching either TotalTimes_VP or EndTime_VP ends one play; otherwise the timer
                // is rearmed for 500 ms, and its tick goes through TimeOut to ask for the position
                // again.
                if (nowTime >= videoParam_.TotalTimes_VP || nowTime >= videoParam_.EndTime_VP)//播放时长达到设定总时长 或 当前播放达到片段结束
                {
                    ClearTimer();
                    PlayFinishOnce();//通知云下一个节目
                }
                else
                {
                    ClearTimer();
                    if (null == standardTimer_)
                    {
                        standardTimer_ = new System.Windows.Forms.Timer();
                        standardTimer_.Tick += TimeOut;
                    }
                    standardTimer_.Interval = 500;
                    standardTimer_.Start();//设置完成定时器才继续计时
                }
            }
        }
        /// <summary>
        /// 获取视频文件状态
        /// </summary>
        public unsafe void VideoStatus()
        {
            if (null == videoParam_)
                return;
            if (videoParam_.PreviewModel_VP)
                return;
                //播放状态
            VideoPlayer.PlayState state = VideoPlayer.PlayState.UNKNOW;
                       
           // Only a STOP state read from the session ends a play here; a zero ID leaves the state
           // as UNKNOW and nothing happens.
           VideoPlayer.VideoSession* session = (VideoPlayer.VideoSession*)videoID_;
           if ((void*)session != null)
               state = session->state; 
            
            switch (state)
            {
                case VideoPlayer.PlayState.STOP:
                    if (!videoParam_.PreviewModel_VP)//正常播放模式
                        PlayFinishOnce();
                    break;
                default:
                    break;
            }
        }
		//处理播放失败
		public void DisposeError()
		{
			//预览模式提示不可用.
			string msg = LanguageManager.Instance.Tr("VideoClient", "Play Video File Failed!");
			// A playback failure disables VideoClient and marks the area as failed, so Start
			// returns early from then on.
			MsgBox.Show(msg, LanguageManager.Instance.Tr("VideoClient", "Warning"));
			VideoClient.Instance.Enabled = false;
			videoParam_.State_VP = VideoState.State_Error;
		}
		private void TimeOut(Object source, EventArgs e)
        {
            if (null == videoParam_)
            {
                ClearTimer();
                return;
            }
            if (videoParam_.PreviewModel_VP)
                return;

            // Stopping here makes each tick fire once, and a later call such as
            // VideoCurrentProgress arms the timer again.
            if (null != standardTimer_)
            {
                standardTimer_.Stop();
            }

            VideoPlayer.Instance.GetCurrentPosition(videoParam_.VideoID_VP);
        }
        private void ClearTimer()
        {
            if (null != standardTimer_)
                standardTimer_.Stop();
        }

        private void StartTimer()
        {
			ClearTimer();

            // The interval is computed only when the timer is created, for example StartTime 5 and
            // EndTime 20 give 15000 ms; later calls restart with the last interval set, such as
            // the 500 ms from VideoCurrentProgress.
            if (null == standardTimer_)
            {
                standardTimer_ = new System.Windows.Forms.Timer();
                standardTimer_.Interval = (int)(videoParam_.EndTime_VP - videoParam_.StartTime_VP) * 1000;
                standardTimer_.Tick += TimeOut;
            }
            standardTimer_.Start();
        }
    }
}
