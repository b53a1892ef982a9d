/*
 * Holds the settings for one video and keeps them in step with a VideoNode: each persisting
 * property setter stores its value and also writes it to the node as an attribute, while
 * ParseVideoNode loads everything back from the node. ParseVideoNode resets the fields with
 * InitMember and reads the total length and frame size from the native session the video ID points
 * to. It then reads the attributes, and finally derives the play window with ComputePlayTimes and
 * the displayed rectangle with ComputeSourceShowArea. Those two methods clamp cut-out times and
 * the specified area to the source's length and size, so stored values that are out of range fall
 * back to whole-video defaults.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Zenrotro.Data;
using Zenrotro;
using Zenrotro.Translation;
using static Zenrotro.D3DRenderer;

namespace VideoPlugin
{
/// <summary>
/// Playback states held in State_VP; this class itself assigns only State_UnInit, from InitMember,
/// and the other states arrive through the State_VP setter.
/// </summary>
public enum VideoState
{
    State_Stop = 0,
    State_Start = 1,
    State_Pause = 2,
    State_Error = 3,
    State_UnInit = 4,
    State_Finish = -1,
}
    public class VideoParam
    {
        public enum VideoParamKey :int
        {
            VPK_KeepRatio = 0,
            VPK_SpecifyArea = 1,
            VPK_CutOut = 2,
            VPK_ReplayTimes = 3,
            VPK_Volume = 4,
            VPK_Seek=5,    
            VPK_VideoState=6,
        };
        /// <summary>
        /// Unsigned pixel rectangle used for the source frame size, the user-specified crop and the
        /// resulting show area; x and y are offsets inside the source frame.
        /// </summary>
        public struct Rect
        {
            public uint x;
            public uint y;
            public uint w;
            public uint h;
        };

        /// <summary>
        /// Default volume for new and freshly parsed instances, and the fallback when the node has
        /// no VolumePercent attribute.
        /// </summary>
        private static readonly int maxVolumeValue_ = 100;

        public static int MaxVolumeValue
        {
            get { return maxVolumeValue_; }
        }

        private static readonly int maxReplayValue_ = 100;

        public static int MaxReplayValue
        {
            get { return maxReplayValue_; }
        }

        private static readonly int maxEffectTimes_ = 100;
        public static int MaxEffectTimes
        {
            get { return maxEffectTimes_; }
        }
        //指定区域标志
        private bool specifyArea_ = false;
        public bool SpecifyArea
        {
            get { return specifyArea_; }
            // Only stores the flag and its attribute; videoShowArea_ keeps its old value until
            // ComputeSourceShowArea runs again. Like every setter that calls SetAttribute, it
            // needs videoNode_, which only ParseVideoNode assigns.
            set { specifyArea_ = value; if (value) videoNode_.SetAttribute("SpecifyArea", "1"); else videoNode_.SetAttribute("SpecifyArea", "0"); }
        }
        //保持比例标志
        private bool keepRatio_ = false;
        public bool KeepRatio
        {
            get { return keepRatio_; }
            set
            {
                // Switching fillType_ here keeps FillType_VP, which has no setter, matching this
                // flag; InitMember and GetAttribute set the pair consistently too.
                keepRatio_ = value;
                if (value)
                {
                    videoNode_.SetAttribute("KeepRatio", "1");
                    fillType_ = Zenrotro.D3DRenderer.FillType.FT_KeepRatio;
                }
                else
                {
                    videoNode_.SetAttribute("KeepRatio", "0");
                    fillType_ = Zenrotro.D3DRenderer.FillType.FT_Full;
                }
            }
        }

        //视频显示区域
        private Rect videoShowArea_;
        public Rect VideoShowArea_VP
        {
            // Derived value: ComputeSourceShowArea overwrites it from the source or specified
            // area, so a value set here lasts only until the next computation and is never written
            // to the node.
            get { return videoShowArea_; }
            set { videoShowArea_ = value; }
        }
        //视频自定义区域
        private Rect videoSpecifyArea_;
        public Rect VideoSpecifyArea
        {
            get { return videoSpecifyArea_; }
            set
            {
                // Stored and written unclamped; fitting it to the source frame happens only in
                // ComputeSourceShowArea, which edits the field directly and does not rewrite these
                // four attributes.
                videoSpecifyArea_ = value;
                videoNode_.SetAttribute("SA_X_Value", Convert.ToString((int)videoSpecifyArea_.x));
                videoNode_.SetAttribute("SA_Y_Value", Convert.ToString((int)videoSpecifyArea_.y));
                videoNode_.SetAttribute("SA_W_Value", Convert.ToString((int)videoSpecifyArea_.w));
                videoNode_.SetAttribute("SA_H_Value", Convert.ToString((int)videoSpecifyArea_.h));
            }
        }
        //视频源区域
        private Rect videoSourceArea_;
        public Rect VideoSourceArea_VP
        {
            // Width and height come from the native session during ParseVideoNode, while x and y
            // stay at the 0 set by InitMember.
            get { return videoSourceArea_; }
            set { videoSourceArea_ = value; }
        }
        //播放开始时间
        private uint startTime_;
        public uint StartTime_VP
        {
            get { return startTime_; }
            set
            {
                // The attribute is written only on a change. Because GetAttribute loads startTime_
                // from the node, ComputePlayTimes rewrites StartTime only when the computed start
                // differs from the saved one; EndTime_VP behaves the same way.
                if (startTime_ != value)
                {
                    startTime_ = value;
                    videoNode_.SetAttribute("StartTime", Convert.ToString((int)value));
                }
            }
        }
        //播放终止时间
        private uint endTime_;
        public uint EndTime_VP
        {
            get { return endTime_; }
            set
            {
                if (endTime_ != value)
                {
                    endTime_ = value;
                    videoNode_.SetAttribute("EndTime", Convert.ToString((int)value));
                }
            }
        }
        //当前时间位置
        private uint currentPosTime_;
        public uint CurrentPosTime_VP
        {
            get { return currentPosTime_; }
            // Not persisted; ComputePlayTimes moves it to the start of the play window.
            set { currentPosTime_ = value; }
        }

        //循环播放次数
        private int replayTimes_;
        public int ReplayTimes_VP
        {
            get { return replayTimes_; }
            // Stored as given, with no check against MaxReplayValue; GetAttribute uses 1 when the
            // attribute is missing.
            set { replayTimes_ = value; videoNode_.SetAttribute("RT_Value", Convert.ToString(value)); }
        }
        //音量(Min 0 - Max 100)
        private int volumePercent_;
        public int VolumePercent_VP
        {
            get { return volumePercent_; }
            // Neither this setter nor GetAttribute limits the value to 0..MaxVolumeValue.
            set { volumePercent_ = value; videoNode_.SetAttribute("VolumeProgress", Convert.ToString(value)); }
        }
        //剪裁开始时间
        private uint cutOutStartTime_;
        public uint CutOutStartTime_VP
        {
            get { return cutOutStartTime_; }
            // Setting a cut-out bound does not move StartTime_VP or EndTime_VP; ComputePlayTimes
            // must run afterwards to apply it.
            set { cutOutStartTime_ = value; videoNode_.SetAttribute("CO_Start_Value", Convert.ToString(value)); }
        }
        //剪裁结束时间
        private uint cutOutEndTime_;
        public uint CutOutEndTime_VP
        {
            get { return cutOutEndTime_; }
            set { cutOutEndTime_ = value; videoNode_.SetAttribute("CO_End_Value", Convert.ToString(value)); }
        }
        //剪裁标志
        private bool cutOutEnable_;
        public bool CutOutEnable_VP
        {
            get { return cutOutEnable_; }
            set { cutOutEnable_ = value; if (value) videoNode_.SetAttribute("CutOutEnable", "1"); else videoNode_.SetAttribute("CutOutEnable", "0"); }
        }
        //视频路径
        private string videoPath_;
        public string VideoPath_VP
        {
            // Read-only; set only from the FilePath attribute in GetAttribute, where an empty path
            // makes parsing fail.
            get { return videoPath_; }
        }
        //视频的总时间 
        private uint totalTimes_;
        public uint TotalTimes_VP
        {
            // Read-only; copied from the native session's length, which ParseVideoNode requires to
            // be at least 1.
            get { return totalTimes_; }
        }
        private VideoState state_;
        public VideoState State_VP
        {
            get { return state_; }
            set { state_ = value; }
        }

        /// <summary>
        /// The node this object mirrors; assigned only in ParseVideoNode and used by every
        /// persisting setter.
        /// </summary>
        private VideoNode videoNode_;
        //预览标志
        private bool previewModel_;
        /// <summary>
        /// Not persisted and not touched by InitMember, so it survives re-parsing; the same holds
        /// for the video ID and PicSession, and ParseVideoNode does not store its videoID argument
        /// here.
        /// </summary>
        public bool PreviewModel_VP
        {
            get { return previewModel_; }
            set { previewModel_ = value; }
        }
        //视频ID
        private int videoID_;
        public int VideoID_VP
        {
            get { return videoID_; }
            set { videoID_ = value; }
        }
        private FillType fillType_;
        public FillType FillType_VP
        {
            get { return fillType_; }
        }

        private EffectType displayEffect_;
        public EffectType DisplayEffect
        {
            get { return displayEffect_; }
            // Written as the enum's integer value; GetAttribute casts that integer straight back
            // and uses IMMEDIATE_SHOW when the attribute is missing.
            set { displayEffect_ = value; videoNode_.SetAttribute("DisplayEffect", Convert.ToString((int)value)); }
        }

        private EffectType clearEffect_;
        public EffectType ClearEffect
        {
            get { return clearEffect_; }
            set { clearEffect_ = value; videoNode_.SetAttribute("ClearEffect", Convert.ToString((int)value)); }
        }

        private int displayInterval_;
        public int DisplayInterval
        {
            get { return displayInterval_; }
            // GetAttribute uses 1 when the attribute is missing, as it does for ClearInterval.
            set { displayInterval_ = value; videoNode_.SetAttribute("DisplayInterval", Convert.ToString(value)); }
        }

        private int clearInterval_;
        public int ClearInterval
        {
            get { return clearInterval_; }
            set { clearInterval_ = value; videoNode_.SetAttribute("ClearInterval", Convert.ToString(value)); }
        }

        private IntPtr picSession_;
        /// <summary>
        /// Native handle passed through as is; neither InitMember nor ParseVideoNode touches it.
        /// </summary>
        public IntPtr PicSession
        {
            get { return picSession_; }
            set { picSession_ = value; }
        }

        public VideoParam()
        {
            // Only resets fields; videoNode_ stays null, so a setter that calls SetAttribute
            // throws until ParseVideoNode has assigned a node.
            InitMember();
        }
        //解析节点属性
        public bool ParseVideoNode(VideoNode videoNode, int videoID)
        {
            // A null node or the player's invalid-ID value is rejected before any field changes.
            if (videoNode == null || videoID == VideoPlayer.InvalidVideoID)
            {
                return false;
            }
            // The node is bound and the fields are reset before the session check, so a later
            // failure still leaves this object on the new node with default values.
            videoNode_ = videoNode;
            InitMember();
            unsafe
            {
                // The ID is used as the address of a native VideoSession, read directly, so it
                // must point at a live session during this call.
                VideoPlayer.VideoSession* pVP = (VideoPlayer.VideoSession*)videoID;
                //校验视频
                if (pVP->totalTimes < 1)
                {
                    return false;
                }
                //总时长获取
                totalTimes_ = (uint)pVP->totalTimes;
                videoSourceArea_.w = (uint)pVP->width;
                videoSourceArea_.h = (uint)pVP->height;
                //属性获取和纠错
                if (!GetAttribute(videoNode))
                {
                    return false;
                }
            }
            // Both computations run only after a successful read and clamp the loaded values to
            // the session's length and size.
            ComputePlayTimes();
            ComputeSourceShowArea();
            return true;
        }
        //根据指定区域计算输出显示区域
        public void ComputeSourceShowArea()
        {
            // With the flag set, the specified area is fitted to the source frame in place and
            // copied to the show area. With it clear, the whole frame is shown, for example
            // 0,0,1920,1080 for a 1920x1080 source.
            if (specifyArea_)
            {
                // An offset at or past the frame edge resets to 0. For a 1920-wide source, x=2000
                // becomes 0, while x=1800 stays.
                if (videoSpecifyArea_.x >= videoSourceArea_.w)
                {
                    videoSpecifyArea_.x = 0;
                }
                if (videoSpecifyArea_.y >= videoSourceArea_.h)
                {
                    videoSpecifyArea_.y = 0;
                }
                // These size checks come after the offset checks, so x is already below the source
                // width and the unsigned subtraction cannot wrap. With x=1800 and w=300 on a
                // 1920-wide source, w is cut to 120.
                if (videoSpecifyArea_.w > videoSourceArea_.w - videoSpecifyArea_.x)
                {
                    videoSpecifyArea_.w = videoSourceArea_.w - videoSpecifyArea_.x;
                }
                if (videoSpecifyArea_.h > videoSourceArea_.h - videoSpecifyArea_.y)
                {
                    videoSpecifyArea_.h = videoSourceArea_.h - videoSpecifyArea_.y;
                }

                videoShowArea_.x = videoSpecifyArea_.x;
                videoShowArea_.y = videoSpecifyArea_.y;
                videoShowArea_.w = videoSpecifyArea_.w;
                videoShowArea_.h = videoSpecifyArea_.h;
            }
            else
            {
                videoShowArea_.x = 0;
                videoShowArea_.y = 0;
                videoShowArea_.w = videoSourceArea_.w;
                videoShowArea_.h = videoSourceArea_.h;
            }
        }
        //根据剪裁参数,计算开始时间和终止时间 单位秒
        public void ComputePlayTimes()
        {
            // Without cut-out, the play window is the whole video, 0..totalTimes_.
            if (!cutOutEnable_)
            {
                StartTime_VP = 0;
                EndTime_VP = totalTimes_;
                currentPosTime_ = startTime_;
                return;
            }
            // Clamping for a length of 60: a start of 70 becomes 0, and an end of 90 becomes 60. A
            // start of 30 with an end of 20 is reversed, so both reset to 0..60. A start of 10
            // with an end of 50 is kept.
            if (cutOutStartTime_ >= totalTimes_)
            {
                cutOutStartTime_ = 0;
            }
            if (cutOutEndTime_ > totalTimes_)
            {
                cutOutEndTime_ = totalTimes_;
            }
            if (cutOutStartTime_ >= cutOutEndTime_)
            {
                cutOutStartTime_ = 0;
                cutOutEndTime_ = totalTimes_;
            }
            // The corrected cut-out fields were assigned directly, so CO_Start_Value and
            // CO_End_Value keep their old text; only StartTime and EndTime go through setters that
            // write to the node.
            StartTime_VP = cutOutStartTime_;
            EndTime_VP = cutOutEndTime_;
            // Playback position restarts at the beginning of the window.
            currentPosTime_ = startTime_;
        }

        private bool GetAttribute(VideoNode videoNode)
        {
            // Loads the fields directly rather than through the properties, so loading writes
            // nothing back to the node. An empty string means the attribute is missing and selects
            // the default. Convert.ToInt32 throws on text that is not a number or is out of int
            // range; the exception is caught, a translated warning is shown and the method returns
            // false.
            bool ret = true;
            try
            {
                string strValue = "";
                int intValue = 0;
                // Unlike the other values, these two are read with GetAttribute2Int and not with
                // the empty-string default pattern.
                startTime_ = (uint)videoNode_.GetAttribute2Int("StartTime");
                endTime_ = (uint)videoNode_.GetAttribute2Int("EndTime");
                strValue = videoNode.GetAttribute2String("CO_Start_Value");
                if (strValue != "")
                {
                    intValue = Convert.ToInt32(strValue);
                }
                else
                {
                    intValue = 0;
                }
                cutOutStartTime_ = (uint)intValue;

                strValue = videoNode.GetAttribute2String("CO_End_Value");
                if (strValue != "")
                {
                    intValue = Convert.ToInt32(strValue);
                }
                else
                {
                    // A missing end defaults to the full length, so a saved cut-out with no end
                    // runs to the end of the video.
                    intValue = (int)totalTimes_;
                }
                cutOutEndTime_ = (uint)intValue;


                strValue = videoNode.GetAttribute2String("CutOutEnable");
                if (strValue != "")
                {
                    intValue = Convert.ToInt32(strValue);
                }
                else
                {
                    intValue = 0;
                }
                // Any nonzero number counts as true; the other flags below follow the same rule.
                cutOutEnable_ = (intValue == 0 ? false : true);

                //指定区域标志
                strValue = videoNode.GetAttribute2String("SpecifyArea");
                if (strValue == "")
                {
                    specifyArea_ = false;
                }
                else
                {
                    intValue = Convert.ToInt32(strValue);
                    specifyArea_ = (intValue == 0 ? false : true);
                }
                //保持比例标志
                strValue = videoNode.GetAttribute2String("KeepRatio");
                if (strValue != "")
                {
                    intValue = Convert.ToInt32(strValue);
                    keepRatio_ = (intValue == 0 ? false : true);
                }
                else
                {
                    keepRatio_ = false;
                }
                // fillType_ is derived here as well, because the KeepRatio setter that normally
                // keeps it in step is bypassed.
                if (keepRatio_)
                {
                    fillType_ = Zenrotro.D3DRenderer.FillType.FT_KeepRatio;
                }
                else
                {
                    fillType_ = Zenrotro.D3DRenderer.FillType.FT_Full;
                }
                strValue = videoNode.GetAttribute2String("RT_Value");
                if (strValue != "")
                {
                    intValue = Convert.ToInt32(strValue);
                }
                else
                {
                    intValue = (int)1; ;
                }
                replayTimes_ = intValue;

                strValue = videoNode.GetAttribute2String("SA_X_Value");
                if (strValue != "")
                {
                    intValue = Convert.ToInt32(strValue);
                }
                else
                {
                    intValue = 0;
                }
                videoSpecifyArea_.x = (uint)intValue;

                strValue = videoNode.GetAttribute2String("SA_Y_Value");
                if (strValue != "")
                {
                    intValue = Convert.ToInt32(strValue);
                }
                else
                {
                    intValue = 0;
                }
                videoSpecifyArea_.y = (uint)intValue;

                strValue = videoNode.GetAttribute2String("SA_W_Value");
                if (strValue != "")
                {
                    intValue = Convert.ToInt32(strValue);
                }
                else
                {
                    // A missing width or height defaults to the full source frame, so the
                    // specified area covers the whole video.
                    intValue = (int)videoSourceArea_.w;
                }
                videoSpecifyArea_.w = (uint)intValue;

                strValue = videoNode.GetAttribute2String("SA_H_Value");
                if (strValue != "")
                {
                    intValue = Convert.ToInt32(strValue);
                }
                else
                {
                    intValue = (int)videoSourceArea_.h;
                }
                videoSpecifyArea_.h = (uint)intValue;
                strValue = videoNode.GetAttribute2String("VolumeProgress");
                if (strValue != "")
                {
                    intValue = Convert.ToInt32(strValue);
                }
                else
                {
                    intValue = maxVolumeValue_;
                }
                volumePercent_ = intValue;

                videoPath_ = videoNode.GetAttribute2String("FilePath");
                // The path is required; this early return exits inside the try block, so it gives
                // false without showing the warning.
                if (videoPath_ == "")
                {
                    return false;
                }


                strValue = videoNode.GetAttribute2String("DisplayEffect");
                if (strValue != "")
                {
                    intValue = Convert.ToInt32(strValue);
                }
                else
                {
                    // With no saved effect, the effect is IMMEDIATE_SHOW.
                    intValue = (int)EffectType.IMMEDIATE_SHOW;
                }
                displayEffect_ = (EffectType)intValue;

                strValue = videoNode.GetAttribute2String("ClearEffect");
                if (strValue != "")
                {
                    intValue = Convert.ToInt32(strValue);
                }
                else
                {
                    intValue = (int)EffectType.IMMEDIATE_SHOW;
                }
                clearEffect_ = (EffectType)intValue;

                
                strValue = videoNode.GetAttribute2String("DisplayInterval");
                if (strValue != "")
                {
                    intValue = Convert.ToInt32(strValue);
                }
                else
                {
                    intValue = (int)1;
                }
                displayInterval_ = intValue;

                strValue = videoNode.GetAttribute2String("ClearInterval");
                if (strValue != "")
                {
                    intValue = Convert.ToInt32(strValue);
                }
                else
                {
                    intValue = (int)1; ;
                }
                clearInterval_ = intValue;
                
            }
            catch (System.Exception)
            {
                ret = false;
                MsgBox.Show(LanguageManager.Instance.Tr("VideoClient", "Error File Format"),
                    LanguageManager.Instance.Tr("VideoClient", "Warning"));
            }

            return ret;
            
        }
        //初始化成员变量
        private void InitMember()
        {
            // Resets the loaded and derived fields to defaults before parsing. Preview flag, video
            // ID, PicSession, effects and intervals are left as they were.
            specifyArea_ = false;
            keepRatio_ = false;

            // The chained assignments reset the show, source and specified rectangles together.
            videoShowArea_.x = videoSourceArea_.x = videoSpecifyArea_.x = 0;
            videoShowArea_.y = videoSourceArea_.y = videoSpecifyArea_.y = 0;
            videoShowArea_.w = videoSourceArea_.w = videoSpecifyArea_.w = 0;
            videoShowArea_.h = videoSourceArea_.h = videoSpecifyArea_.h = 0;

            // GetAttribute overwrites these two with the stored values.
            startTime_ = uint.MaxValue;
            endTime_ = uint.MaxValue;
            currentPosTime_ = 0;
            replayTimes_ = 1;
            volumePercent_ = maxVolumeValue_;

            cutOutStartTime_ = 0;
            cutOutEndTime_ = 0;
            cutOutEnable_ = false;
            videoPath_ = "";
            totalTimes_ = 0;
            state_ = VideoState.State_UnInit;
            fillType_ = Zenrotro.D3DRenderer.FillType.FT_Full;
        }
    };
}
