/*
 * Plays one GifNode's animated image inside a host display area by copying its frames into a
 * native Direct3D texture on a WinForms timer. The constructor loads the file, reads the frame
 * count and per-frame delays into property_, totals the duration and creates the texture. Any
 * failure there sets RenderError, which Start, Preview, ShowCurrentFrame and StartTimer check
 * before doing anything. Preview wraps the texture in a picture session attached to the area id
 * and starts the timer. Each tick advances currentIndex_, uploads that frame and arms the next
 * frame's delay. Remove detaches and frees the session only when Preview set an area id, and it
 * frees the texture.
 */
using System;
using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Plugin;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Zenrotro.Translation;
using Timer = System.Windows.Forms.Timer;

namespace GifPlugin
{
    public class GifRender : IAreaRender
    {
        private AreaRenderFinishEventHandler OnAreaRenderFinish_;

        private GifNode gifNode_;

        /// <summary>
        /// Once RenderError is set, nothing in this class sets the state back. A window message can
        /// move the state to RenderAll.
        /// </summary>
        private RenderState state_ = RenderState.RenderUnfinish;

        /// <summary>
        /// Stays zero until Preview attaches a session; Remove and UpdateEffect read zero as "no
        /// session attached".
        /// </summary>
        private uint areaID_;

        private IntPtr picSession_ = IntPtr.Zero;

        /// <summary>
        /// The texture is sized to the image, created once in LoadGIFResource and reused for every
        /// frame.
        /// </summary>
        private IntPtr texture_ = IntPtr.Zero;

        private Timer playSpeed_;

        /// <summary>
        /// Index of the frame on screen; TimeOut wraps it to 0 after maxFrames_ - 1, and Stop
        /// resets it to 0.
        /// </summary>
        private int currentIndex_;

        private int maxFrames_;

        /// <summary>
        /// Total play time in milliseconds, the sum of all frame delays.
        /// </summary>
        private int duration_;

        private Image srcPicture_;

        private FrameDimension fd_;

        /// <summary>
        /// The Value holds 4 little-endian bytes per frame in hundredths of a second; the delay
        /// code multiplies by 10 to get milliseconds for the timer.
        /// </summary>
        private PropertyItem property_;

        private string filename_ = "";

        public RenderState RenderState
        {
            get { return state_; }
        }

        public int FrameCounts
        {
            get { return maxFrames_; }
        }

        public int Duration
        {
            get { return duration_; }
        }

        public GifRender(Node node)
        {
            // A node that is not a GifNode leaves the render in RenderError, and Start and Preview then
            // return early.
            gifNode_ = node as GifNode;
            if (gifNode_ == null)
            {
                state_ = RenderState.RenderError;
            }
            else
            {
                // The node is linked to this render before loading, so the node holds the render
                // even when loading then fails.
                gifNode_.GifRender_GR = this;
                LoadGIFResource();
            }
        }

        public void Start(uint renderID)
        {
            if (state_ == RenderState.RenderError)
            {
                return;
            }

            Preview(renderID);
        }

        /// <summary>
        /// Toggles playback: a running timer is stopped and a stopped one is restarted. Before
        /// Preview creates the timer, it does nothing.
        /// </summary>
        public void Pause()
        {
            if (playSpeed_ != null)
            {
                if (playSpeed_.Enabled)
                {
                    playSpeed_.Stop();
                }
                else
                {
                    playSpeed_.Start();
                }
            }
        }

        /// <summary>
        /// Rewinds to the first frame without uploading it, so the texture keeps the last frame
        /// shown until the next ShowCurrentFrame.
        /// </summary>
        public void Stop()
        {
            if (playSpeed_ != null)
            {
                playSpeed_.Stop();
            }

            currentIndex_ = 0;
        }

        public void Remove()
        {
            // Unsubscribes first so that window messages no longer reach a render that is being
            // torn down.
            ShowWindow.Instance.ShowWindowHandler -= ShowWindowEventHandler;

            Stop();
            // The session is removed from its area before it is freed; both calls need the area id
            // and handle that Preview set.
            if (areaID_ != 0 && picSession_ != IntPtr.Zero)
            {
                D3DRenderer.RemovePictureSession(areaID_, picSession_);
                D3DRenderer.FreePictureSession(picSession_);
                picSession_ = IntPtr.Zero;
            }
            if (texture_ != IntPtr.Zero)
            {
                GifPlugin.FreeTexture(texture_);
            }

            if (gifNode_ != null)
                gifNode_.GifRender_GR = null;
            if (srcPicture_ != null)
                srcPicture_ = null;
        }

        public void PlayNext()
        {
        }

        public void Preview(uint rendenID)
        {
            ShowWindow.Instance.ShowWindowHandler += ShowWindowEventHandler;

            if (state_ == RenderState.RenderError)
            {
                return;
            }

            if (rendenID == 0 || gifNode_ == null)
            {
                state_ = RenderState.RenderError;
                return;
            }

            // The file is checked again at play time, separately from the load in the constructor.
            string srcFile = gifNode_.GetAttribute2String("FilePath");
            if (!File.Exists(srcFile))
            {
                string info = new FileInfo(srcFile).Name + "\n" + LanguageManager.Instance.Tr("GifClient", "File not Found.");
                MsgBox.Show(info, LanguageManager.Instance.Tr("GifClient", "Warning"));
                state_ = RenderState.RenderError;
                return;
            }

            // The enclosing Frame supplies the destination rectangle within the area.
            Frame frameNode = Node.GetFrameNode(gifNode_.tree_node_);
            if (frameNode == null)
            {
                state_ = RenderState.RenderError;
                return;
            }

            var effect = gifNode_.Effects;
            // Two rectangles: first where to draw (the frame's position and content size), then
            // the source region, which is the whole image.
            D3DRenderer.Rect[] rect =
            {
                new D3DRenderer.Rect
                {
                    x = frameNode.X,
                    y = frameNode.Y,
                    w = frameNode.ContentSize.Width,
                    h = frameNode.ContentSize.Height
                },
                new D3DRenderer.Rect
                {
                    x = 0,
                    y = 0,
                    w = srcPicture_.Width,
                    h = srcPicture_.Height
                }
            };
            unsafe
            {
                // The session gets the address of a local variable that holds the texture pointer,
                // not the pointer value itself.
                int* pTexture = (int*)texture_.ToPointer();
                picSession_ = D3DRenderer.CreatePictureSession((int)D3DRenderer.StreamFormat.TEXTURE_STREAM, (IntPtr)(&pTexture), 4, effect, rect);
            }

            // The area id is stored only after the session has been created.
            areaID_ = rendenID;
            D3DRenderer.AddPictureSession(areaID_, picSession_, 0);

            // The first frame is uploaded at once rather than waiting for the first timer tick.
            ShowCurrentFrame();
            StartTimer();
        }

        /// <summary>
        /// Pushes the effect slot chosen by index from the node to the live session. Calling it
        /// before Preview has attached a session marks the render as failed.
        /// </summary>
        public void UpdateEffect(D3DRenderer.EffectProcess index)
        {
            if (areaID_ == 0 || picSession_ == IntPtr.Zero || gifNode_ == null)
            {
                state_ = RenderState.RenderError;
                return;
            }

            D3DRenderer.UpdatePictureSessionEffect(areaID_, picSession_, index, gifNode_.Effects[(int)index]);
        }

        public void SizeChanged(System.Drawing.Size size)
        {
        }

        public event AreaRenderFinishEventHandler OnAreaRenderFinish
        {
            add { OnAreaRenderFinish_ += value; }
            remove { OnAreaRenderFinish_ -= value; }
        }

        /// <summary>
        /// Reads the file and its frame metadata, then creates the texture; any failure leaves
        /// RenderError and shows a warning box. A missing file is reported by its name, while a
        /// decode or metadata error is reported with the full path.
        /// </summary>
        private void LoadGIFResource()
        {
            filename_ = gifNode_.GetAttribute2String("FilePath");
            bool loadSuccess = true;
            try
            {
                if (!File.Exists(filename_))
                {
                    loadSuccess = false;
                    string info = new FileInfo(filename_).Name + "\n" + LanguageManager.Instance.Tr("GifClient", "File not Found.");
                    MsgBox.Show(info, LanguageManager.Instance.Tr("GifClient", "Warning"));
                }
                else
                {
                    srcPicture_ = Image.FromFile(filename_);
                    // The first frame dimension is used both to count frames and to select them.
                    fd_ = new FrameDimension(srcPicture_.FrameDimensionsList[0]);
                    maxFrames_ = srcPicture_.GetFrameCount(fd_);
                    currentIndex_ = 0;
                    // GDI+ throws when the image lacks this property, and the catch below reports
                    // that as an unsupported format.
                    property_ = srcPicture_.GetPropertyItem(20736);
                    // Mono's libgdiplus gives the delay of the active frame only (GDI+ gives all of
                    // them): gather them frame by frame, 4 bytes each.
                    if (property_.Value.Length < maxFrames_ * 4)
                    {
                        byte[] delays = new byte[maxFrames_ * 4];
                        for (int i = 0; i < maxFrames_; i++)
                        {
                            srcPicture_.SelectActiveFrame(fd_, i);
                            Array.Copy(srcPicture_.GetPropertyItem(20736).Value, 0, delays, i * 4, 4);
                        }
                        // Frame 0 is reselected so the image is left showing its first frame.
                        srcPicture_.SelectActiveFrame(fd_, 0);
                        property_.Value = delays;
                    }

                    duration_ = ComputeDuration();
                }
            }
            catch (System.Exception)
            {
                loadSuccess = false;
                string info = filename_ + "\n" + LanguageManager.Instance.Tr("GifClient", "Don't Support the GIF Format!");
                MsgBox.Show(info, LanguageManager.Instance.Tr("GifClient", "Warning"));
            }

            if (!loadSuccess)
            {
                state_ = RenderState.RenderError;
                return;
            }

            // The device is handed over, once per plugin, before the texture is created.
            GifPlugin.Instance.SetD3DDevice();
            texture_ = GifPlugin.CreateTexture(srcPicture_.Width, srcPicture_.Height);
            if (texture_ == System.IntPtr.Zero)
            {
                string info = filename_ + "\n" + LanguageManager.Instance.Tr("GifClient", "Create D3D Resource Fail!");
                MsgBox.Show(info, LanguageManager.Instance.Tr("GifClient", "Warning"));
                state_ = RenderState.RenderError;
            }
        }

        private void ShowCurrentFrame()
        {
            if (state_ == RenderState.RenderError)
            {
                return;
            }

            // Selecting a frame changes the pixels that the same Image object exposes, so the same
            // bitmap is locked for every frame.
            srcPicture_.SelectActiveFrame(fd_, currentIndex_);

            Bitmap bitmapObj = srcPicture_ as Bitmap;
            // Locking as 32bpp ARGB gives the native copy a fixed pixel layout whatever the GIF's
            // own format is; the lock is released right after the copy.
            BitmapData bitmapData = bitmapObj.LockBits(
                    new Rectangle(0, 0, bitmapObj.Width, bitmapObj.Height),
                    ImageLockMode.ReadOnly,
                    PixelFormat.Format32bppArgb);
            GifPlugin.UpdateTextureData(texture_, bitmapData.Scan0, bitmapObj.Width, bitmapObj.Height);
            bitmapObj.UnlockBits(bitmapData);
        }

        private void StartTimer()
        {
            if (state_ == RenderState.RenderError)
            {
                return;
            }

            if (playSpeed_ == null)
            {
                playSpeed_ = new Timer();
                playSpeed_.Tick += new System.EventHandler(TimeOut);
            }
            playSpeed_.Stop();
            SetTimerDelay();
            playSpeed_.Start();
        }

        private void TimeOut(object sender, System.EventArgs e)
        {
            // The timer is paused while the frame uploads, then restarted with the new frame's own
            // delay, because frames can differ in length.
            playSpeed_.Stop();

            // Example: with 3 frames the index runs 0, 1, 2, 0, and so on.
            currentIndex_++;
            if (currentIndex_ >= maxFrames_)
            {
                currentIndex_ = 0;
            }

            ShowCurrentFrame();
            SetTimerDelay();
            playSpeed_.Start();
        }

        /// <summary>
        /// Reads the current frame's 4 little-endian bytes and converts them to milliseconds.
        /// Example: bytes 0A 00 00 00 give 10 * 10 = 100 ms. A zero delay or a missing property
        /// falls back to 100 ms.
        /// </summary>
        private void SetTimerDelay()
        {
            int value = 100;
            if (property_ != null)
            {
                int exp0 = property_.Value[currentIndex_ * 4];
                int exp1 = property_.Value[currentIndex_ * 4 + 1];
                int exp2 = property_.Value[currentIndex_ * 4 + 2];
                int exp3 = property_.Value[currentIndex_ * 4 + 3];

                value = (exp0 | (exp1 << 8) | (exp2 << 16) | (exp3 << 24)) * 10;
                if (value == 0)
                {
                    value = 100;
                }
            }
            playSpeed_.Interval = value;
        }

        private void ShowWindowEventHandler(object sender, System.Windows.Forms.Message e)
        {
            // Does nothing while the node's PreviewModule flag is set.
            if (gifNode_.PreviewModule)
            {
                return;
            }

            if (e.Msg != 1280)
            {
                return;
            }

            // WParam carries the area id and LParam the type. Only type 0 for this render's own
            // area sets RenderAll (played once).
            uint areaID = (uint)(int)e.WParam;
            int type = (int)e.LParam;
            if (areaID_ == areaID)
            {
                if (type == 0)
                {
                    state_ = RenderState.RenderAll;
                }
            }
        }

        /// <summary>
        /// Sums the per-frame delays the same way SetTimerDelay decodes them, with zero counted as
        /// 100 ms. Example: delays of 5, 0 and 20 hundredths give 50 + 100 + 200 = 350 ms. With no
        /// property the result is 0.
        /// </summary>
        private int ComputeDuration()
        {
            int per_delay = 100;
            int all_duration = 0;
            if (property_ != null)
            {
                int exp0 = 0;
                int exp1 = 0;
                int exp2 = 0;
                int exp3 = 0;
                for (int i = 0; i < maxFrames_; ++i)
                {
                    exp0 = property_.Value[i * 4];
                    exp1 = property_.Value[i * 4 + 1];
                    exp2 = property_.Value[i * 4 + 2];
                    exp3 = property_.Value[i * 4 + 3];

                    per_delay = (exp0 | (exp1 << 8) | (exp2 << 16) | (exp3 << 24)) * 10;
                    if (per_delay == 0)
                    {
                        per_delay = 100;
                    }
                    all_duration += per_delay;
                }
            }
            return all_duration;
        }
    }
}
