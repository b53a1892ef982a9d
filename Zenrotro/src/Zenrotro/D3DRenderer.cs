/*
 * Wraps a native Direct3D renderer shipped as separate 32- and 64-bit DLLs, picking one on every
 * call from HAppConfig.Instance.SysInfo(). Only OS_Bit32 and OS_64Bit reach a DLL; any other value
 * turns the call into a no-op that returns false, 0 or a zero handle. Setup and object creation
 * call native exports directly and return their results: create, init, start, register an area,
 * build area and picture sessions, attach a picture, and fetch the device. Other operations become
 * int arrays headed by a MessageType code and are posted through AddToMessageQuence, so they
 * return nothing. GeteffectDuration is purely managed arithmetic.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Zenrotro
{
    /// <summary>
    /// Every member is static and the class keeps no state of its own, so the DLL used depends only
    /// on what SysInfo() reports at the moment of each call.
    /// </summary>
    public class D3DRenderer
    {
        #region 外部接口(静态)

        #region 构造函数

        /// <summary>
        /// Each export is declared twice with the same EntryPoint, once per DLL; the I1 attribute
        /// reads the native result as a one-byte bool.
        /// </summary>
        [DllImport("MainWindowRender32.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "CreateRenderer")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool CreateRenderer32();

        [DllImport("MainWindowRender64.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "CreateRenderer")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool CreateRenderer64();
        #endregion

        #region 初始化部件
        [DllImport("MainWindowRender32.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "InitRenderer")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool InitRenderer32(IntPtr hwnd, int width, int height, uint refreshDelay);

        [DllImport("MainWindowRender64.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "InitRenderer")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool InitRenderer64(IntPtr hwnd, int width, int height, uint refreshDelay);
        #endregion

        #region 启动显示
        //Start the renderer
        [DllImport("MainWindowRender32.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "StartRenderer")]
        private static extern void StartRenderer32();

        [DllImport("MainWindowRender64.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "StartRenderer")]
        private static extern void StartRenderer64();
        #endregion


        #region 注册区域
        /// <summary>
        /// The public wrapper passes this uint on unchanged, or returns 0 when no DLL is selected.
        /// </summary>
        [DllImport("MainWindowRender32.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "RegisterAreaSession")]
        private static extern uint RegisterAreaSession32(IntPtr areaSession);

        [DllImport("MainWindowRender64.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "RegisterAreaSession")]
        private static extern uint RegisterAreaSession64(IntPtr areaSession);
        #endregion

        #region 构建文件

        #region 构建区域文件
        /// <summary>
        /// Frame is passed by value, and its frame_image string is converted to a native
        /// wide-character string for the duration of the call, as its field attribute directs.
        /// </summary>
        [DllImport("MainWindowRender32.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "CreateAreaSession")]
        private static extern IntPtr CreateAreaSession32(int x, int y, int w, int h, int alpha, int layer, Frame frame);

        [DllImport("MainWindowRender64.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "CreateAreaSession")]
        private static extern IntPtr CreateAreaSession64(int x, int y, int w, int h, int alpha, int layer, Frame frame);
        #endregion
        #region 构建节目素材文件
        /// <summary>
        /// Four managed overloads bind to the one CreatePictureSession export in each DLL: the
        /// stream is either a raw pointer or a wide string, and colorKey is either passed or left
        /// off. Effect and Rect arrays go over as sequences of their int fields.
        /// </summary>
        [DllImport("MainWindowRender32.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "CreatePictureSession")]
        private static extern IntPtr CreatePictureSession32(int format, IntPtr stream, int stream_size, Effect[] effects, Rect[] areas);

        [DllImport("MainWindowRender64.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "CreatePictureSession")]
        private static extern IntPtr CreatePictureSession64(int format, IntPtr stream, int stream_size, Effect[] effects, Rect[] areas);

        [DllImport("MainWindowRender32.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "CreatePictureSession")]
        private static extern IntPtr CreatePictureSession32(int format, IntPtr stream, int stream_size, Effect[] effects, Rect[] areas, uint colorKey);

        [DllImport("MainWindowRender64.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "CreatePictureSession")]
        private static extern IntPtr CreatePictureSession64(int format, IntPtr stream, int stream_size, Effect[] effects, Rect[] areas, uint colorKey);

        [DllImport("MainWindowRender32.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "CreatePictureSession")]
        private static extern IntPtr CreatePictureSession32(int format, [MarshalAs(UnmanagedType.LPWStr)]string stream, int stream_size, Effect[] effects, Rect[] areas);

        [DllImport("MainWindowRender64.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "CreatePictureSession")]
        private static extern IntPtr CreatePictureSession64(int format, [MarshalAs(UnmanagedType.LPWStr)]string stream, int stream_size, Effect[] effects, Rect[] areas);

        [DllImport("MainWindowRender32.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "CreatePictureSession")]
        private static extern IntPtr CreatePictureSession32(int format, [MarshalAs(UnmanagedType.LPWStr)]string stream, int stream_size, Effect[] effects, Rect[] areas, uint colorKey);

        [DllImport("MainWindowRender64.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "CreatePictureSession")]
        private static extern IntPtr CreatePictureSession64(int format, [MarshalAs(UnmanagedType.LPWStr)]string stream, int stream_size, Effect[] effects, Rect[] areas, uint colorKey);
        #endregion

        #region 素材文件加入到区域文件里
        [DllImport("MainWindowRender32.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "AddPictureToArea")]
        private static extern void AddPictureToArea32(IntPtr areaSession, IntPtr picSession, int index);

        [DllImport("MainWindowRender64.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "AddPictureToArea")]
        private static extern void AddPictureToArea64(IntPtr areaSession, IntPtr picSession, int index);
        #endregion
        #endregion

        #region 获取D3D设备
        //Get D3D device
        [DllImport("MainWindowRender32.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "GetD3DDevice")]
        private static extern void GetD3DDevice32(ref System.IntPtr ppD3d, ref System.IntPtr device);

        [DllImport("MainWindowRender64.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "GetD3DDevice")]
        private static extern void GetD3DDevice64(ref System.IntPtr ppD3d, ref System.IntPtr device);



        /// <summary>
        /// msgLen is a byte count at four bytes per int element, not an element count: every caller
        /// passes 4, 8, 12, 16 or 24 for arrays of 1 to 6 ints.
        /// </summary>
        [DllImport("MainWindowRender32.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "AddToMessageQuence")]
        private static extern void AddToMessageQuence32(int[] message, int msgLen);

        [DllImport("MainWindowRender64.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, EntryPoint = "AddToMessageQuence")]
        private static extern void AddToMessageQuence64(int[] message, int msgLen);
        #endregion
        #endregion

        #region 结构体
		//渲染器中对区域文件的参数
		public enum AreaSessionParamKey
		{
			/// <summary>
			/// Ordinals 0 to 7 select what UpdateAreaSessionParam changes: the first six name
			/// AreaSession fields, and the two frame keys are sent as messages instead.
			/// </summary>
			ASPK_X,
			ASPK_Y,
			ASPK_WIDTH,
			ASPK_HEIGHT,
			ASPK_ALPHA,
			ASPK_LAYER,
			ASPK_FRAME_SPEED,
			ASPK_FRAME_EFFECT
		}
        /// <summary>
        /// UpdateAreaSessionParam reinterprets an area-session handle as a pointer to this struct,
        /// so the order and int size of these six fields decide which native bytes each key
        /// overwrites; reordering them would write the wrong field.
        /// </summary>
        public struct AreaSession
        {
            public int x;
            public int y;
            public int width;
            public int height;
            public int alpha;
            public int layer;
        }

        /// <summary>
        /// There are 30 members with ordinals 0 to 29. GeteffectDuration has a formula for every
        /// member except IMMEDIATE_SHOW and NOT_CLEAR_AREA, which keep its default of 1.
        /// </summary>
        public enum EffectType
        {
            IMMEDIATE_SHOW,
            LEFT_PARALLEL_MOVE,
            RIGHT_PARALLEL_MOVE,
            UP_PARALLEL_MOVE,
            DOWN_PARALLEL_MOVE,
            LEFT_COVER,
            RIGHT_COVER,
            UP_COVER,
            DOWN_COVER,
            LEFT_TOP_COVER,
            LEFT_BOTTOM_COVER,
            RIGHT_TOP_COVER,
            RIGHT_BOTTOM_COVER,
            HORIZONTAL_DIVIDE,
            VERTICAL_DIVIDE,
            HORIZONTAL_CLOSE,
            VERTICAL_CLOSE,
            FADE,
            HORIZONTAL_SHUTTER,
            VERTICAL_SHUTTER,
            NOT_CLEAR_AREA,
            LEFT_SERIES_MOVE,
            RIGHT_SERIES_MOVE,
            UP_SERIES_MOVE,
            DOWN_SERIES_MOVE,
            RANDOM,
            HT_LEFT_SERIES_MOVE,
            HT_RIGHT_SERIES_MOVE,
            HT_UP_SERIES_MOVE,
            HT_DOWN_SERIES_MOVE,
        }

        /// <summary>
        /// Indexed by GeteffectDuration's speed argument, from 0.2 at index 0 to 5 at index 8. A
        /// higher index divides by a larger factor and gives a shorter duration. The array is
        /// public and writable, so changing an entry changes every later result.
        /// </summary>
        public static double[] SpeedList = new double[9] { 0.2, 0.25, 1.0/3, 0.5, 1, 2, 3, 4, 5 };
        //计算
        public static int GeteffectDuration(Size size, EffectType effect, int speed)
        {
            // 1 is returned unchanged for a speed index outside 0 to 8 and for effects with no
            // case below.
            int time = 1;
            //换算成屏幕相应方向的速度，单位像素/秒
            if (speed >= 0 && speed < SpeedList.Length)
            {
                // Duration is the dimension travelled times RefreshRate(), divided by the speed
                // factor and truncated to int. Example: width 300, RefreshRate() 2, speed 3 (0.5)
                // gives 300*2/0.5 = 1200 for LEFT_COVER.
                switch (effect)
                {
                    case EffectType.LEFT_PARALLEL_MOVE:
                    case EffectType.RIGHT_PARALLEL_MOVE:
                    case EffectType.LEFT_COVER:
                    case EffectType.RIGHT_COVER:
                    case EffectType.LEFT_SERIES_MOVE:
                    case EffectType.RIGHT_SERIES_MOVE:
                    // RANDOM is timed like a horizontal move, using the width.
                    case EffectType.RANDOM:
                    case EffectType.HT_LEFT_SERIES_MOVE:
                    case EffectType.HT_RIGHT_SERIES_MOVE:
                        time = (int)(size.Width * HAppConfig.Instance.RefreshRate() / SpeedList[speed]);
                        break;
                    case EffectType.UP_PARALLEL_MOVE:
                    case EffectType.DOWN_PARALLEL_MOVE:
                    case EffectType.UP_COVER:
                    case EffectType.DOWN_COVER:
                    case EffectType.UP_SERIES_MOVE:
                    case EffectType.DOWN_SERIES_MOVE:
                    case EffectType.HT_UP_SERIES_MOVE:
                    case EffectType.HT_DOWN_SERIES_MOVE:
                        time = (int)(size.Height * HAppConfig.Instance.RefreshRate() / SpeedList[speed]);
                        break;
                    // Divide and close effects take half of the full-move duration, and shutters
                    // an eighth of it. With the numbers above, HORIZONTAL_DIVIDE gives 600 and
                    // HORIZONTAL_SHUTTER 150.
                    case EffectType.HORIZONTAL_DIVIDE:
                    case EffectType.HORIZONTAL_CLOSE:
                        time = (int)(size.Width * HAppConfig.Instance.RefreshRate() / SpeedList[speed] / 2);
                        break;
                    case EffectType.VERTICAL_DIVIDE:
                    case EffectType.VERTICAL_CLOSE:
                        time = (int)(size.Height * HAppConfig.Instance.RefreshRate() / SpeedList[speed] / 2);
                        break;
                    case EffectType.HORIZONTAL_SHUTTER:
                        time = (int)(size.Width * HAppConfig.Instance.RefreshRate() / SpeedList[speed] / 8);
                        break;
                    case EffectType.VERTICAL_SHUTTER:
                        time = (int)(size.Height * HAppConfig.Instance.RefreshRate() / SpeedList[speed] / 8);
                        break;
                    // The corner covers use twice the width and never read the height; width 300
                    // with the numbers above gives 2400.
                    case EffectType.LEFT_TOP_COVER:
                    case EffectType.LEFT_BOTTOM_COVER:
                    case EffectType.RIGHT_TOP_COVER:
                    case EffectType.RIGHT_BOTTOM_COVER:
                        time = (int)(size.Width * HAppConfig.Instance.RefreshRate() * 2 / SpeedList[speed]);
                        break;
                    case EffectType.FADE:
                        // FADE ignores size entirely and uses the constant 100 in place of a
                        // dimension: RefreshRate() 2 and speed 4 (1.0) give 100*2*2/1 = 400.
                        time = (int)(100 * HAppConfig.Instance.RefreshRate() * 2 / SpeedList[speed]);
                        break;
                }
            }
            return time;
        }

		/// <summary>
		/// Sent as its ordinal, 0 to 3, by UpdatePictureSessionFillType.
		/// </summary>
		public enum FillType
		{
			FT_Full,
			FT_Tile,
			FT_Center,
			FT_KeepRatio
		}

        /// <summary>
        /// Sent as the int flag in the MSGT_UPDATE_PS_EFFECT message.
        /// </summary>
        public enum EffectProcess
        {
            CVHS_IN,
            CVHS_OUT,
            CVHS_REMAIN,
        }
        /// <summary>
        /// Arrays of these go to CreatePictureSession in field order, type then times. The
        /// UpdatePictureSessionEffect message sends the same two values the other way round, times
        /// first.
        /// </summary>
        public struct Effect
        {
            public EffectType type;
            public int times;
        }

        public enum FrameEffect
        {
            FE_ROTATE,
            FE_TWINKLE,
            FE_STATIC
        }
        public struct Frame
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string frame_image;
            public FrameEffect effect;
            public int speed;
            public int pixel_width;
            public int pixel_height;
        }
        public struct Rect
        {
            public int x;
            public int y;
            public int w;
            public int h;
        }

        public enum StreamFormat
        {
            FILE_NAME,
            FILE_STREAM,
            TEXTURE_STREAM,
            RGB_STREAM,
            PURE_COLOR
        }
        public struct RGB_Stream
        {
            public int width;
            public int height;
            public uint pitch;
            public IntPtr stream;
        }
        #endregion

        //播放状态
        public enum PlayStatus
        {
            //播放中
            PLAY_MODEL_PLAYING,
            //播放停止
            PLAY_MODEL_STOP,
            //预览状态
            PLAY_MODEL_PREVIEW,
            //暂停
            PLAY_MODEL_PAUSE
        }
        //消息类型
        enum MessageType
        {
            /// <summary>
            /// Each value becomes element 0 of a queued int array, so renumbering a member changes
            /// what is sent. No member uses 4, and MSGT_QUIT is -1.
            /// </summary>
            MSGT_REFRESH = 1,
            MSGT_UPDATE_SIZE = 2,
            MSGT_REGISTER_AS = 3,
            MSGT_UNREGISTER_AS = 5,
            MSGT_UPDATE_AS_ORDER = 6,
            MSGT_LOAD_AP_AGAIN = 7,
            MSGT_SET_AS_HAS_FOCUS = 8,
            MSGT_CACEL_AS_HAS_FOCUS = 9,
            MSGT_FREE_AS = 10,
            MSGT_ADD_PS = 11,
            MSGT_REMOVE_PS = 12,
            MSGT_ADJUST_PS_ORDER = 13,
            MSGT_PLAY_PS = 14,
            MSGT_UPDATE_PS_EFFECT = 15,
            MSGT_ADD_PS_TO_AS = 16,
            MSGT_REMOVE_PS_FROM_AS = 17,
            MSGT_FREE_PS = 18,
            MSGT_FREE_RENDER = 19,
            MSGT_LOST_DEVICE = 20,
            MSGT_REGISTER_AREA = 21,
            MSGT_INSERT_FRAME = 22,
            MSGT_REMOVE_FRAME = 23,
            MSGT_UPDATE_FRAME_SPEED = 24,
            MSGT_UPDATE_FRAME_EFFECT = 25,
            MSGT_UPDATE_STATUS = 26,
            MSGT_UPDATE_PS_FT=27,
            MSGT_UPDATE_PS_SOURCE_AREA = 28,
            MSGT_TASK = 29,
            MSGT_QUIT = -1
        }


        #region 消息执行函数
        /// <summary>
        /// Returns false without loading either DLL when SysInfo() reports any other architecture
        /// value.
        /// </summary>
        static public bool CreateRenderer()
        {
            switch (HAppConfig.Instance.SysInfo())
            {
                case EN_OSBitInfo.OS_Bit32:
                    return CreateRenderer32();
                case EN_OSBitInfo.OS_64Bit:
                    return CreateRenderer64();
                default:
                    return false;
            }
        }

        /// <summary>
        /// Release is queued as MSGT_QUIT instead of being called directly, so the caller gets no
        /// result telling whether it happened.
        /// </summary>
        static public void FreeRenderer()
        {
            int[] msg = { (int)MessageType.MSGT_QUIT };
            AddToMessageQuence(msg, 4);
        }

        /// <summary>
        /// false covers both a native failure and an architecture with no matching DLL.
        /// </summary>
        static public bool InitRenderer(IntPtr hwnd, int width, int height, uint refreshDelay)
        {
            bool bInitResult = false;
            switch (HAppConfig.Instance.SysInfo())
            {
                case EN_OSBitInfo.OS_Bit32:
                    bInitResult = InitRenderer32(hwnd, width, height, refreshDelay);
                    break;
                case EN_OSBitInfo.OS_64Bit:
                    bInitResult = InitRenderer64(hwnd,width,height,refreshDelay);
                    break;
            }
            return bInitResult;
        }

        static public void StartRenderer()
        {
            switch (HAppConfig.Instance.SysInfo())
            {
                case EN_OSBitInfo.OS_Bit32:
                    StartRenderer32();
                    break;
                case EN_OSBitInfo.OS_64Bit:
                    StartRenderer64();
                    break;
            }
        }

        static public void RendererRefresh()
        {
            int[] msg = { (int)MessageType.MSGT_REFRESH };
            AddToMessageQuence(msg, 4);
        }

        static public void UpdateWindowSize(uint width, uint height)
        {
            // width and height are cast from uint to int for the message, and 12 bytes covers the
            // type and both sizes.
            int[] msg = { (int)MessageType.MSGT_UPDATE_SIZE, (int)width, (int)height };
            AddToMessageQuence(msg, 12);
        }

        /// <summary>
        /// The result is 0 when no DLL matches, so 0 cannot be told apart from whatever the native
        /// side returns for a failure.
        /// </summary>
        static public uint RegisterAreaSession(IntPtr areaSession)
        {
            uint bInitResult = 0;
            switch (HAppConfig.Instance.SysInfo())
            {
                case EN_OSBitInfo.OS_Bit32:
                    bInitResult = RegisterAreaSession32(areaSession);
                    break;
                case EN_OSBitInfo.OS_64Bit:
                    bInitResult = RegisterAreaSession64(areaSession);
                    break;
            }
            return bInitResult;
        }

        /// <summary>
        /// The id parameters of the queued area calls are uint, the same type RegisterAreaSession
        /// returns.
        /// </summary>
        static public void UnRegisterAreaSession(uint id)
        {
            int[] msg = { (int)MessageType.MSGT_UNREGISTER_AS, (int)id };
            AddToMessageQuence(msg, 8);
        }

        static public void AddPictureSession(uint id,IntPtr picSession,int index)
        {
            // Layout is type, area id, picture handle cast to int, then index: four ints, 16
            // bytes.
            int[] msg = { (int)MessageType.MSGT_ADD_PS, (int)id, (int)picSession, index };
            AddToMessageQuence(msg, 16);
        }

        static public void RemovePictureSession(uint id, IntPtr picSession)
        {
            int[] msg = { (int)MessageType.MSGT_REMOVE_PS, (int)id, (int)picSession };
            AddToMessageQuence(msg, 12);
        }

        static public void AdjustPictureSessionOrder(uint id, IntPtr picSession, int index)
        {
            int[] msg = { (int)MessageType.MSGT_ADJUST_PS_ORDER, (int)id, (int)picSession, index };
            AddToMessageQuence(msg, 16);
        }

        static public void PlayPictureSession(uint id,int index)
        {
            int[] msg = { (int)MessageType.MSGT_PLAY_PS, (int)id, index };
            AddToMessageQuence(msg, 12);
        }

        static public void UpdateAreaSessionOrder()
        {
            int[] msg = { (int)MessageType.MSGT_UPDATE_AS_ORDER };
            AddToMessageQuence(msg, 4);
        }

        static public void LoadAreaParamAgain(uint id)
        {
            int[] msg = { (int)MessageType.MSGT_LOAD_AP_AGAIN, (int)id };
            AddToMessageQuence(msg, 8);
        }

        /// <summary>
        /// Returns the native handle, or IntPtr.Zero when no DLL matches. UpdateAreaSessionParam
        /// checks for that zero before dereferencing.
        /// </summary>
        static public IntPtr CreateAreaSession(int x, int y, int w, int h, int alpha, int layer,Frame frame)
        {
            IntPtr bInitResult = new IntPtr(); ;
            switch (HAppConfig.Instance.SysInfo())
            {
                case EN_OSBitInfo.OS_Bit32:
                    bInitResult = CreateAreaSession32(x, y, w, h, alpha, layer,frame);
                    break;
                case EN_OSBitInfo.OS_64Bit:
                    bInitResult = CreateAreaSession64(x, y, w, h, alpha, layer,frame);
                    break;
            }
            return bInitResult;
        }

        /// <summary>
        /// The four overloads share this shape and differ only in the stream type and whether
        /// colorKey is forwarded.
        /// </summary>
        static public IntPtr CreatePictureSession(int format, IntPtr stream, int stream_size, Effect[] effects, Rect[] areas)
        {
            IntPtr bInitResult = new IntPtr(); ;
            switch (HAppConfig.Instance.SysInfo())
            {
                case EN_OSBitInfo.OS_Bit32:
                    bInitResult = CreatePictureSession32(format, stream, stream_size, effects, areas);
                    break;
                case EN_OSBitInfo.OS_64Bit:
                    bInitResult = CreatePictureSession64(format, stream, stream_size, effects, areas);
                    break;
            }
            return bInitResult;
        }

        static public IntPtr CreatePictureSession(int format, IntPtr stream, int stream_size, Effect[] effects, Rect[] areas, uint colorKey)
        {
            IntPtr bInitResult = new IntPtr(); ;
            switch (HAppConfig.Instance.SysInfo())
            {
                case EN_OSBitInfo.OS_Bit32:
                    bInitResult = CreatePictureSession32(format, stream, stream_size, effects, areas,colorKey);
                    break;
                case EN_OSBitInfo.OS_64Bit:
                    bInitResult = CreatePictureSession64(format, stream, stream_size, effects, areas,colorKey);
                    break;
            }
            return bInitResult;
        }

        /// <summary>
        /// The wide-string conversion happens in the extern this forwards to; the attribute on this
        /// managed parameter does not itself convert anything.
        /// </summary>
        static public IntPtr CreatePictureSession(int format, [MarshalAs(UnmanagedType.LPWStr)]string stream, int stream_size, Effect[] effects, Rect[] areas)
        {
            IntPtr bInitResult = new IntPtr(); ;
            switch (HAppConfig.Instance.SysInfo())
            {
                case EN_OSBitInfo.OS_Bit32:
                    bInitResult = CreatePictureSession32(format, stream, stream_size, effects, areas);
                    break;
                case EN_OSBitInfo.OS_64Bit:
                    bInitResult = CreatePictureSession64(format, stream, stream_size, effects, areas);
                    break;
            }
            return bInitResult;
        }

        static public IntPtr CreatePictureSession(int format, [MarshalAs(UnmanagedType.LPWStr)]string stream, int stream_size, Effect[] effects, Rect[] areas, uint colorKey)
        {
            IntPtr bInitResult = new IntPtr(); ;
            switch (HAppConfig.Instance.SysInfo())
            {
                case EN_OSBitInfo.OS_Bit32:
                    bInitResult = CreatePictureSession32(format, stream, stream_size, effects, areas, colorKey);
                    break;
                case EN_OSBitInfo.OS_64Bit:
                    bInitResult = CreatePictureSession64(format, stream, stream_size, effects, areas, colorKey);
                    break;
            }
            return bInitResult;
        }

        /// <summary>
        /// Freeing is queued with the handle cast to int; the managed IntPtr is not cleared.
        /// </summary>
        static public void FreeAreaSession(IntPtr areaSession)
        {
            int[] msg = { (int)MessageType.MSGT_FREE_AS, (int)areaSession };
            AddToMessageQuence(msg, 8);
        }

        static public void FreePictureSession(IntPtr picSession)
        {
            int[] msg = { (int)MessageType.MSGT_FREE_PS, (int)picSession };
            AddToMessageQuence(msg, 8);
        }

        /// <summary>
        /// Attaching goes straight to the native export, whereas RemovePictureFromArea only queues
        /// a message.
        /// </summary>
        static public void AddPictureToArea(IntPtr areaSession, IntPtr picSession,int index)
        {
            switch (HAppConfig.Instance.SysInfo())
            {
                case EN_OSBitInfo.OS_Bit32:
                    AddPictureToArea32(areaSession, picSession, index);
                    break;
                case EN_OSBitInfo.OS_64Bit:
                    AddPictureToArea64(areaSession, picSession, index);
                    break;
            }
        }

        static public void RemovePictureFromArea(IntPtr areaSession, IntPtr picSession)
        {
            int[] msg ={(int)MessageType.MSGT_REMOVE_PS_FROM_AS,(int)areaSession,(int)picSession};
            AddToMessageQuence(msg, 12);
        }


        static public void SetAreaSessionHasFocus(uint id)
        {
            int[] msg = { (int)MessageType.MSGT_SET_AS_HAS_FOCUS ,(int)id};
            AddToMessageQuence(msg, 8);
        }

        /// <summary>
        /// The message carries only the type code, with no area id.
        /// </summary>
        static public void CancelAreaSessionHasFocus()
        {
            int[] msg = { (int)MessageType.MSGT_CACEL_AS_HAS_FOCUS };
            AddToMessageQuence(msg, 4);
        }

        /// <summary>
        /// If SysInfo() matches neither case, both ref arguments keep the values the caller passed
        /// in.
        /// </summary>
        static public void GetD3DDevice(ref IntPtr ppD3d, ref IntPtr device)
        {
            switch (HAppConfig.Instance.SysInfo())
            {
                case EN_OSBitInfo.OS_Bit32:
                    GetD3DDevice32(ref ppD3d, ref device);
                    break;
                case EN_OSBitInfo.OS_64Bit:
                    GetD3DDevice64(ref ppD3d, ref device);
                    break;
            }
        }

        static public void UpdatePictureSessionEffect(uint id,IntPtr picSession, EffectProcess flag, Effect effect)
        {
            // Six ints, 24 bytes: type, id, picture handle, flag, then effect.times before
            // effect.type.
            int[] msg = { (int)MessageType.MSGT_UPDATE_PS_EFFECT, (int)id,(int)picSession ,(int)flag,effect.times,(int)effect.type};
            AddToMessageQuence(msg, 24);
        }
        /// <summary>
        /// Mixes two update paths: struct fields are written straight into native memory through
        /// the handle, and frame settings go out as queued messages. id is used only for the
        /// MSGT_LOAD_AP_AGAIN message, so it has to name the same area as the handle.
        /// </summary>
        static public void UpdateAreaSessionParam(IntPtr areaSession, uint id, AreaSessionParamKey key ,int value)
        {
            unsafe
            {
                // The raw pointer cast needs a build with unsafe code enabled.
                D3DRenderer.AreaSession *as_session = (D3DRenderer.AreaSession *)areaSession.ToPointer();
                // IntPtr.Zero becomes a null pointer, and the method returns without writing
                // anything or queuing a message.
                if (as_session == null)
                {
                    return;
                }
                switch (key)
                {
					case AreaSessionParamKey.ASPK_X:
						as_session->x = value;
						// Position and size are written in place, then MSGT_LOAD_AP_AGAIN is
						// queued for this id.
						LoadAreaParamAgain(id);
						break;
					case AreaSessionParamKey.ASPK_Y:
						as_session->y = value;
						LoadAreaParamAgain(id);
						break;
					case AreaSessionParamKey.ASPK_WIDTH:
						as_session->width = value;
						LoadAreaParamAgain(id);
						break;
					case AreaSessionParamKey.ASPK_HEIGHT:
						as_session->height = value;
						LoadAreaParamAgain(id);
						break;
					case AreaSessionParamKey.ASPK_ALPHA:
						// Alpha is only written to memory; no message is queued for it.
						as_session->alpha = value;
						break;
					case AreaSessionParamKey.ASPK_LAYER:
						as_session->layer= value;
						// A layer change queues MSGT_UPDATE_AS_ORDER, which carries no id.
						UpdateAreaSessionOrder();
						break;
					case AreaSessionParamKey.ASPK_FRAME_SPEED:
					{
						// Frame keys leave the struct untouched and send the handle and value in a
						// 12-byte message; the braces give each msg array its own scope.
						int[] msg = { (int)MessageType.MSGT_UPDATE_FRAME_SPEED, (int)areaSession,value };
						AddToMessageQuence(msg, 12);
						break;
					}
					case AreaSessionParamKey.ASPK_FRAME_EFFECT:
					{
						int[] msg = { (int)MessageType.MSGT_UPDATE_FRAME_EFFECT, (int)areaSession,value };
						AddToMessageQuence(msg, 12);
						break;
					}
                }
            }
        }
        static public void InsertFrameToArea(uint id, IntPtr frame)
        {
            // The frame pointer is sent cast to int, after the type and area id.
            int[] msg = { (int)MessageType.MSGT_INSERT_FRAME, (int)id, (int)frame };
            AddToMessageQuence(msg, 12);
        }
        static public void RemoveFrameFromArea(uint id)
        {
            int[] msg = { (int)MessageType.MSGT_REMOVE_FRAME, (int)id };
            AddToMessageQuence(msg, 8);
        }
        static public void SetPlayStatus(PlayStatus status)
        {
            // The PlayStatus ordinal, 0 to 3, is sent in an 8-byte message.
            int[] msg = { (int)MessageType.MSGT_UPDATE_STATUS, (int)status };
            AddToMessageQuence(msg, 8);
        }

		static public void UpdatePictureSessionFillType(uint id,IntPtr picSession,FillType fillType)
		{
			int[] msg = { (int)MessageType.MSGT_UPDATE_PS_FT,(int)id, (int)picSession,(int)fillType };
			AddToMessageQuence(msg, 16);
		}

		static public void UpdatePictureSessionSourceArea(uint id, IntPtr picSession,IntPtr sourceArea)
		{
			// All four values, including the sourceArea pointer, travel as ints in a 16-byte
			// message.
			int[] msg = { (int)MessageType.MSGT_UPDATE_PS_SOURCE_AREA, (int)id, (int)picSession, (int)sourceArea };
			AddToMessageQuence(msg, 16);
		}

        #region
        /// <summary>
        /// This is the single route for every queued message. When SysInfo() matches neither case,
        /// the message is dropped without any error.
        /// </summary>
        static private void AddToMessageQuence(int[] message, int msgLen)
        {
            switch (HAppConfig.Instance.SysInfo())
            {
                case EN_OSBitInfo.OS_Bit32:
                    AddToMessageQuence32(message, msgLen);
                    break;
                case EN_OSBitInfo.OS_64Bit:
                    AddToMessageQuence64(message, msgLen);
                    break;
            }
        }
        #endregion
        #endregion


    }
}
