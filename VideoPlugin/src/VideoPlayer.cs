using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Zenrotro;

namespace VideoPlugin
{
    /// <summary>
    /// 视频播放器: probes and decodes the video files with ffprobe/ffmpeg, run as separate processes.
    /// An opened file has a session in low memory: a VideoSession, whose address is the video id the
    /// renders cast to int (so it lies below 2^31), followed by the last decoded frame (BGRA,
    /// top-down), which also goes to the renderer's texture (PlayGIFDll) that VideoRender.VideoShow
    /// shows. Results come back on the UI thread. There is no audio device here: the volume is kept
    /// in the session and applied to nothing.
    /// </summary>
    public class VideoPlayer
    {
        public const int InvalidVideoID = 0;

        public enum PlayState
        {
            UNKNOW,
            STOP,
            PLAY,
            PAUSE,
        }

        /// <summary>
        /// The session the renders read through (VideoSession*)videoID: keep the field order.
        /// </summary>
        public struct VideoSession
        {
            public int totalTimes;      // s
            public int width;
            public int height;
            public int currentTime;     // s
            public PlayState state;
            public int volume;          // 0..100
            public IntPtr texture;
        }

        /// <summary>
        /// One opened file: its render, its session memory and the decoder running now.
        /// </summary>
        private class Session
        {
            public VideoRender render_;
            public string file_;
            public double fps_;
            public IntPtr memory_;
            public int size_;
            public uint end_;
            public volatile Process decoder_;
            public Thread thread_;
        }

        private const int HeaderSize = 64;

        [DllImport("libc")]
        private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

        [DllImport("libc")]
        private static extern int munmap(IntPtr addr, UIntPtr length);

        [DllImport("PlayGIFDll.dll")]
        private static extern IntPtr CreateTexture(int width, int height);

        [DllImport("PlayGIFDll.dll")]
        private static extern void FreeTexture(IntPtr texture);

        [DllImport("PlayGIFDll.dll")]
        private static extern void UpdateTextureData(IntPtr texture, IntPtr data, int width, int height);

        private static VideoPlayer instance_;
        private readonly Dictionary<int, Session> sessions_ = new Dictionary<int, Session>();
        private int lastID_;
        private bool initFlag_;

        public static VideoPlayer Instance
        {
            get
            {
                if (instance_ == null)
                {
                    instance_ = new VideoPlayer();
                }
                return instance_;
            }
        }

        /// <summary>
        /// True once a file has been opened.
        /// </summary>
        public bool InitFlag
        {
            get { return initFlag_; }
        }

        /// <summary>
        /// Probes file on a worker thread, then calls Progress.InsertResult(id, ok, seconds).
        /// </summary>
        public void TestVideo(int id, string file)
        {
            Progress progress = Progress.Instance;
            SynchronizationContext ui = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(delegate
            {
                int total, width, height;
                double fps;
                bool ok = Probe(file, out total, out width, out height, out fps);
                Post(ui, delegate { progress.InsertResult(id, ok, (uint)total); });
            });
        }

        /// <summary>
        /// Hands a probe's result to the UI thread through the context the probe started on, not
        /// through a window (the reused Progress loses its handle when its modal loop ends), unless
        /// the program has closed meanwhile.
        /// </summary>
        private static void Post(SynchronizationContext ui, MethodInvoker result)
        {
            try
            {
                ui.Post(delegate { result(); }, null);
            }
            catch (InvalidOperationException)
            {
            }
        }

        public int GetVideoID(VideoRender render)
        {
            return ++lastID_;
        }

        /// <summary>
        /// Opens the render's file under its VideoID_VP; the session goes back through
        /// DisposeSessionIDMessage (or DisposeError) on the UI thread.
        /// </summary>
        public bool Start(VideoRender render)
        {
            int id = render.RenderVideoNode.VideoParam_VP.VideoID_VP;
            Session s = new Session();
            s.render_ = render;
            s.file_ = render.RenderVideoNode.GetAttribute2String("FilePath");
            sessions_[id] = s;
            initFlag_ = true;
            SynchronizationContext ui = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(delegate
            {
                int total, width, height;
                bool ok = Probe(s.file_, out total, out width, out height, out s.fps_);
                Post(ui, delegate { Opened(id, s, ok, total, width, height); });
            });
            return true;
        }

        private unsafe void Opened(int id, Session s, bool ok, int total, int width, int height)
        {
            Session now;
            // removed while it was being probed
            if (!sessions_.TryGetValue(id, out now) || now != s)
            {
                return;
            }
            if (ok)
            {
                s.size_ = HeaderSize + width * height * 4;
                s.memory_ = LowAlloc(s.size_);
            }
            if (s.memory_ == IntPtr.Zero)
            {
                sessions_.Remove(id);
                s.render_.DisposeError();
                return;
            }
            VideoSession* session = (VideoSession*)s.memory_;
            session->totalTimes = total;
            session->width = width;
            session->height = height;
            session->state = PlayState.STOP;
            session->volume = VideoParam.MaxVolumeValue;
            session->texture = CreateTexture(width, height);
            s.render_.DisposeSessionIDMessage(id, (int)s.memory_);
            if (s.render_.RenderVideoNode.VideoParam_VP.State_VP != VideoState.State_Error)
            {
                s.render_.StartTimerToTiming();
            }
        }

        /// <summary>
        /// Plays the cut window again from its start.
        /// </summary>
        public bool Replay(VideoParam vp)
        {
            Session s = Find(vp.VideoID_VP);
            if (s == null)
            {
                return false;
            }
            Play(s, vp.StartTime_VP, vp.EndTime_VP);
            s.render_.StartTimerToTiming();
            return true;
        }

        /// <summary>
        /// Applies the volume, and starts decoding at the current position the first time.
        /// </summary>
        public unsafe void LoadVideoParam(VideoParam vp)
        {
            Session s = Find(vp.VideoID_VP);
            if (s == null)
            {
                return;
            }
            ((VideoSession*)s.memory_)->volume = vp.VolumePercent_VP;
            if (s.decoder_ == null)
            {
                Play(s, vp.CurrentPosTime_VP, vp.EndTime_VP);
            }
        }

        public unsafe void VideoParamChange(VideoParam vp, VideoParam.VideoParamKey key)
        {
            Session s = Find(vp.VideoID_VP);
            if (s == null)
            {
                return;
            }
            VideoSession* session = (VideoSession*)s.memory_;
            switch (key)
            {
                case VideoParam.VideoParamKey.VPK_Volume:
                    session->volume = vp.VolumePercent_VP;
                    break;
                case VideoParam.VideoParamKey.VPK_CutOut:
                case VideoParam.VideoParamKey.VPK_Seek:
                    Play(s, vp.CurrentPosTime_VP, vp.EndTime_VP);
                    break;
                case VideoParam.VideoParamKey.VPK_VideoState:
                    if (vp.State_VP == VideoState.State_Pause)
                    {
                        session->state = PlayState.PAUSE;
                    }
                    else if (vp.State_VP == VideoState.State_Stop)
                    {
                        Close(s);
                        session->state = PlayState.STOP;
                    }
                    else if (s.decoder_ == null)
                    {
                        Play(s, vp.CurrentPosTime_VP, vp.EndTime_VP);
                    }
                    else
                    {
                        session->state = PlayState.PLAY;
                    }
                    break;
            }
        }

        /// <summary>
        /// The decoder keeps session->currentTime up to date: hand it to the render.
        /// </summary>
        public void GetCurrentPosition(int id)
        {
            Session s = Find(id);
            if (s != null)
            {
                s.render_.VideoCurrentProgress();
            }
        }

        public unsafe void ReloadNowPosition(int id)
        {
            Session s = Find(id);
            if (s != null)
            {
                Play(s, (uint)((VideoSession*)s.memory_)->currentTime, s.end_);
            }
        }

        public void Remove(VideoParam vp)
        {
            Session s;
            if (sessions_.TryGetValue(vp.VideoID_VP, out s))
            {
                sessions_.Remove(vp.VideoID_VP);
                Free(s);
            }
        }

        public void VideoPlayerQuit()
        {
            foreach (Session s in sessions_.Values)
            {
                Free(s);
            }
            sessions_.Clear();
            initFlag_ = false;
        }

        /// <summary>
        /// The opened session of id, or null (unknown, or still being probed).
        /// </summary>
        private Session Find(int id)
        {
            Session s;
            return sessions_.TryGetValue(id, out s) && s.memory_ != IntPtr.Zero ? s : null;
        }

        private unsafe void Free(Session s)
        {
            if (s.memory_ == IntPtr.Zero)
            {
                return;
            }
            Close(s);
            FreeTexture(((VideoSession*)s.memory_)->texture);
            munmap(s.memory_, (UIntPtr)(uint)s.size_);
            s.memory_ = IntPtr.Zero;
        }

        /// <summary>
        /// (Re)starts the decoder at from (s) for the window up to to (s); a pause is kept.
        /// </summary>
        private unsafe void Play(Session s, uint from, uint to)
        {
            Close(s);
            VideoSession* session = (VideoSession*)s.memory_;
            session->currentTime = (int)from;
            if (session->state != PlayState.PAUSE)
            {
                session->state = PlayState.PLAY;
            }
            s.end_ = to;
            Process decoder = Run("ffmpeg", string.Format(CultureInfo.InvariantCulture,
                "-nostdin -v fatal -ss {0} -i \"{1}\" -t {2} -an -sn -r {3} -s {4}x{5} -f rawvideo -pix_fmt bgra pipe:1",
                from, s.file_, to > from ? to - from : 0, s.fps_, session->width, session->height));
            s.decoder_ = decoder;
            s.thread_ = new Thread(delegate () { Decode(s, decoder, from, to); });
            s.thread_.IsBackground = true;
            s.thread_.Start();
        }

        private void Close(Session s)
        {
            Process decoder = s.decoder_;
            if (decoder == null)
            {
                return;
            }
            // the decoding thread sees it is not current any more and ends
            s.decoder_ = null;
            try
            {
                decoder.Kill();
            }
            catch (Exception)
            {
                // it has ended already
            }
            s.thread_.Join();
            decoder.Dispose();
        }

        /// <summary>
        /// Decoding thread: takes the frames of the window [from, to] from ffmpeg at their own rate
        /// (time paused left out) into the session and the texture; at the end of the file the
        /// session is at to and STOP.
        /// </summary>
        private unsafe void Decode(Session s, Process decoder, uint from, uint to)
        {
            VideoSession* session = (VideoSession*)s.memory_;
            IntPtr frame = s.memory_ + HeaderSize;
            int size = session->width * session->height * 4;
            byte[] buffer = new byte[size];
            Stream output = decoder.StandardOutput.BaseStream;
            Stopwatch clock = new Stopwatch();
            for (int n = 0; ; n++)
            {
                int read = 0;
                int r = 1;
                while (read < size && r > 0)
                {
                    r = output.Read(buffer, read, size - read);
                    read += Math.Max(r, 0);
                }
                if (read < size)
                {
                    break;
                }
                while (s.decoder_ == decoder && (session->state == PlayState.PAUSE || clock.ElapsedMilliseconds < n * 1000 / s.fps_))
                {
                    if (session->state == PlayState.PAUSE)
                    {
                        clock.Stop();
                    }
                    else
                    {
                        clock.Start();
                    }
                    Thread.Sleep(10);
                }
                if (s.decoder_ != decoder)
                {
                    return;
                }
                clock.Start();
                Marshal.Copy(buffer, 0, frame, size);
                UpdateTextureData(session->texture, frame, session->width, session->height);
                session->currentTime = (int)(from + n / s.fps_);
            }
            if (s.decoder_ == decoder)
            {
                session->currentTime = (int)to;
                session->state = PlayState.STOP;
            }
        }

        /// <summary>
        /// Duration (whole seconds), size and frame rate of the first video stream of file.
        /// </summary>
        private static bool Probe(string file, out int total, out int width, out int height, out double fps)
        {
            total = width = height = 0;
            fps = 25;
            string output;
            try
            {
                Process probe = Run("ffprobe", "-v error -select_streams v:0 -show_entries stream=width,height,avg_frame_rate:format=duration -of default=noprint_wrappers=1 \"" + file + "\"");
                output = probe.StandardOutput.ReadToEnd();
                probe.WaitForExit();
            }
            catch (Exception)
            {
                return false;
            }
            foreach (string line in output.Split('\n'))
            {
                string[] pair = line.Trim().Split('=', '/');
                double a, b = 1;
                if (pair.Length < 2 || !double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out a)
                    || (pair.Length > 2 && !double.TryParse(pair[2], NumberStyles.Float, CultureInfo.InvariantCulture, out b)))
                {
                    continue;
                }
                switch (pair[0])
                {
                    case "width":
                        width = (int)a;
                        break;
                    case "height":
                        height = (int)a;
                        break;
                    case "duration":
                        total = (int)Math.Round(a);
                        break;
                    case "avg_frame_rate":
                        if (a > 0 && b > 0)
                        {
                            fps = a / b;
                        }
                        break;
                }
            }
            return width > 0 && height > 0 && total > 0;
        }

        private static Process Run(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.CreateNoWindow = true;
            return Process.Start(info);
        }

        /// <summary>
        /// size bytes of zeroed memory below 2^31 (mmap with MAP_FIXED_NOREPLACE), or 0.
        /// </summary>
        private static IntPtr LowAlloc(int size)
        {
            for (long at = 0x40000000; at + size < 0x80000000L; at += 0x1000000)
            {
                // PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE
                IntPtr p = mmap((IntPtr)at, (UIntPtr)(uint)size, 3, 0x100022, -1, IntPtr.Zero);
                if (p.ToInt64() == at)
                {
                    return p;
                }
                if (p.ToInt64() != -1)
                {
                    munmap(p, (UIntPtr)(uint)size);
                }
            }
            return IntPtr.Zero;
        }
    }
}
