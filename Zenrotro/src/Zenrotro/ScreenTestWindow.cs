/*
 * Runs a screen test that draws patterns into GDI+ bitmaps and copies each frame's pixels into a
 * native texture from PlayGIFDll, which D3DRenderer shows through a picture session attached to a
 * full-screen area session. The constructor registers the area session, hands the renderer's
 * device to the DLL, creates the texture and only then subscribes to ShowWindow messages. While
 * Symbel is set, StartTestTimer ticks redraw the pattern of the selected tab: the grey ramp, the
 * grid or the alternating checkerboards. Device-change messages free and rebuild the texture, and
 * FlushGraphics then pushes the current pattern again. Stop releases the picture session, the
 * texture and the area session in that order, and runs from FormClosing or the smart-settings exit
 * path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using static Zenrotro.D3DRenderer;
using Zenrotro.Translation;
using Resource1 = Zenrotro.Properties.Resources;

namespace Zenrotro
{
    public class ScreenTestWindow : Form
    {
        /// <summary>
        /// Message numbers matched against Message.Msg in ShowWindowEventHandler, for messages
        /// relayed by ShowWindow.Instance.
        /// </summary>
        private const int WM_RELEASE_D3D_RESOURCES = 536;
        private const int WM_NOTIFY_DEVICE_CHANGED = 1280;

        /// <summary>
        /// Fixed at construction. Every bitmap, the texture and both D3D areas use this size, so
        /// UpdateGraphics can upload a bitmap without rescaling.
        /// </summary>
        private int screenWidth;
        private int screenHeight;
        /// <summary>
        /// Shared scratch frame. The grey-ramp and grid paths replace it with a new bitmap on every
        /// frame and dispose it after upload. The manual grey path draws into whatever bitmap is
        /// here and rebuilds it if it has been disposed.
        /// </summary>
        private Bitmap imageBitMap = null;
        /// <summary>
        /// Drawn once on first need and then reused by Start, by tab selection and by
        /// FlushGraphics.
        /// </summary>
        private Bitmap ColorBandBitMap = null;
        /// <summary>
        /// The two checkerboards are created only when first needed. Each is the inverse of the
        /// other, so uploading them alternately flips every pixel.
        /// </summary>
        private Bitmap MultiTestBitMap = null;
        private Bitmap MultiTest2BitMap = null;
        /// <summary>
        /// Position in the auto grey ramp, advanced by DrawParameterGrayImage. The manual-grey
        /// paths and selecting tab 0 reset all three to zero, so the ramp restarts at R(0).
        /// </summary>
        int autoRed = 0;
        int autoGreen = 0;
        int autoBlue = 0;
        /// <summary>
        /// Picks the next checkerboard: false uploads MultiTestBitMap, true uploads
        /// MultiTest2BitMap. It flips after each upload.
        /// </summary>
        bool multiSymbel = false;
        /// <summary>
        /// Cycles 1, 2, 3 on each grid step, wrapping after 3.
        /// </summary>
        private int gridSymbel = 1;
        /// <summary>
        /// Pixel shifts applied to the grid lines on each step. offsetWidth moves the vertical
        /// lines, offsetHeight the horizontal lines, and offsetIndex both diagonal sets.
        /// </summary>
        int offsetIndex = 0;
        int offsetWidth = 0;
        int offsetHeight = 0;
        /// <summary>
        /// The tick handler, FlushGraphics and every immediate manual-grey redraw check this first.
        /// StartButton_Click sets it and StopButton_Click clears it.
        /// </summary>
        private bool Symbel = false;//标志开始测试
        /// <summary>
        /// Id returned by RegisterAreaSession. Picture sessions are added to and removed from the
        /// area through it. Stop resets it to 0 once the area is unregistered.
        /// </summary>
        private UInt32 render_id_ = 0;
        /// <summary>
        /// Used only for the text label that DrawParameterGrayImage draws onto each ramp frame.
        /// </summary>
        private StringFormat drawFormat;
        private bool playImageSymbol_ = false;

        /// <summary>
        /// Width and Height set the size of every bitmap, the texture and both D3D areas.
        /// </summary>
        public ScreenTestWindow(int Width, int Height)
        {
            // InitializeComponent must come first, because WindowTranslated and InitWindow write
            // to the controls it creates.
            InitializeComponent();
            WindowTranslated();
            screenWidth = Width;
            screenHeight = Height;
            // Starting frame for DrawGrayImage. The manual grey path fills it in place rather than
            // allocating a new one.
            imageBitMap = new Bitmap(screenWidth, screenHeight);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            InitWindow();

            // Static frame with no image and no speed, used as the area session's background
            // description.
            Frame frame = new Frame();

            frame.effect = FrameEffect.FE_STATIC;
            frame.speed = 0;
            frame.frame_image = "";
            frame.pixel_width = 0;
            frame.pixel_height = 0;
            // The area session and render_id_ must exist before CreateShowWindowGraphics, which
            // attaches the picture session to render_id_.
            area_session_ = D3DRenderer.CreateAreaSession(0, 0, screenWidth, screenHeight, 255, -1, frame);
            render_id_ = D3DRenderer.RegisterAreaSession(area_session_);

            drawFormat = new StringFormat(StringFormatFlags.DisplayFormatControl);

            // Three effects and two areas are passed to CreatePictureSession. Every effect shows
            // immediately with zero repeat times, and both areas cover the whole screen from
            // (0,0).
            effects = new D3DRenderer.Effect[3];
            effects[0].times = 0;
            effects[0].type = EffectType.IMMEDIATE_SHOW;
            effects[1].times = 0;
            effects[1].type = EffectType.IMMEDIATE_SHOW;
            effects[2].times = 0;
            effects[2].type = EffectType.IMMEDIATE_SHOW;


            areas = new D3DRenderer.Rect[2];

            areas[0].x = 0;
            areas[0].y = 0;
            areas[0].w = Width;
            areas[0].h = Height;

            areas[1].x = 0;
            areas[1].y = 0;
            areas[1].w = Width;
            areas[1].h = Height;

            // Paired with SetEnterScreenTest(false) in FormClosing and in
            // SmartSettingsExitDrawLienDespose.
            showWindow.SetEnterScreenTest(true);
            pictureBox2.Image = Resource1._1;
            // The DLL must hold the device before CreateShowWindowGraphics creates the texture.
            // The message handler is subscribed last, so it never sees a half-built window.
            SetD3DDevice();
            CreateShowWindowGraphics();
            ShowWindow.Instance.ShowWindowHandler += ShowWindowEventHandler;
        }

        /// <summary>
        /// Handle of the picture session that shows texture_. It is IntPtr.Zero when no session
        /// exists. The parameterless FreePicture releases it and clears it.
        /// </summary>
        private IntPtr ScreenTest_session_ = IntPtr.Zero;	// 连接画区域会话
        /// <summary>
        /// Created in the constructor and freed only by Stop, after the picture session has been
        /// removed from it.
        /// </summary>
        private IntPtr area_session_ = IntPtr.Zero;
        /// <summary>
        /// Native texture functions. SetDevice must receive the renderer's device before
        /// CreateTexture is called, which both the constructor and the device-change handler do.
        /// </summary>
        [DllImport("PlayGIFDll.dll")]
        private static extern void SetDevice(IntPtr device);
        [DllImport("PlayGIFDll.dll")]
        public static extern IntPtr CreateTexture(int width, int height);
        [DllImport("PlayGIFDll.dll")]
        public static extern void FreeTexture(IntPtr texture);
        [DllImport("PlayGIFDll.dll")]
        public static extern void UpdateTextureData(IntPtr texture, IntPtr data, int width, int height);

        /// <summary>
        /// Same singleton as ShowWindow.Instance, used here only for the SetEnterScreenTest calls.
        /// </summary>
        private ShowWindow showWindow = ShowWindow.Instance;
        /// <summary>
        /// Fetches the current device and sprite from D3DRenderer and passes only the device on to
        /// PlayGIFDll. The sprite is filled but not used.
        /// </summary>
        public void SetD3DDevice()
        {
            IntPtr device = new IntPtr();
            IntPtr sprite = new IntPtr();
            D3DRenderer.GetD3DDevice(ref device, ref sprite);
            SetDevice(device);
        }

        /// <summary>
        /// Shared Leave handler for all eight number boxes, the six colour boxes plus the Time and
        /// Space boxes.
        /// </summary>
        private void NumericupDown_Leave(object sender, EventArgs e)
        {
            NumericUpDown numbox = (NumericUpDown)sender;
            // DecimalPlaces is left at its default of 0, so Value holds a whole number and the
            // conversion loses nothing.
            int value = Convert.ToInt32(numbox.Value);

            // The box steps to a neighbouring value and then back, so the final assignment is
            // always a change. At Maximum, value + 1 would be out of range, so it steps down
            // instead.
            if (numbox.Value < numbox.Maximum)
            {
                numbox.Text = (value + 1).ToString();
            }
            else
            {
                numbox.Text = (value - 1).ToString();
            }

            numbox.Text = value.ToString();//赋值后再赋值一次，保证跟着改变
        }

        private void NumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only whole non-negative numbers can be typed. Both ',' and '.' are blocked because
            // either can be the locale's separator.
            if (e.KeyChar == '.' || e.KeyChar == '-' || e.KeyChar == ',')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Starts in auto mode, so the manual RGB controls start disabled, matching the auto branch
        /// of GrayTestRadioButton_Click.
        /// </summary>
        private void InitWindow()
        {
            autoTestRadioButton.Checked = true;
            redTab1NumberBox.Enabled = false;
            greenTab1NumberBox.Enabled = false;
            blueTab1NumberBox.Enabled = false;
            redTab1trackBar.Enabled = false;
            greenTab1trackBar.Enabled = false;
            blueTab1trackBar.Enabled = false;
        }

        /// <summary>
        /// Shared Click handler for both grey-tab radio buttons. It dispatches on sender and acts
        /// only when the clicked button ends up checked.
        /// </summary>
        private void GrayTestRadioButton_Click(object sender, EventArgs e)
        {
            if (sender == autoTestRadioButton)
            {
                if (autoTestRadioButton.Checked)
                {
                    this.redTab1NumberBox.Enabled = false;
                    this.greenTab1NumberBox.Enabled = false;
                    this.blueTab1NumberBox.Enabled = false;
                    this.redTab1trackBar.Enabled = false;
                    this.greenTab1trackBar.Enabled = false;
                    this.blueTab1trackBar.Enabled = false;
                }
            }
            else if (sender == appointRadioButton)
            {
                if (appointRadioButton.Checked)
                {
                    this.redTab1NumberBox.Enabled = true;
                    this.greenTab1NumberBox.Enabled = true;
                    this.blueTab1NumberBox.Enabled = true;
                    this.redTab1trackBar.Enabled = true;
                    this.greenTab1trackBar.Enabled = true;
                    this.blueTab1trackBar.Enabled = true;
                    // Switching to manual shows the chosen colour straight away. Switching back to
                    // auto waits for the next tick.
                    if (Symbel)
                    {
                        DrawGrayImage();
                        UpdateGraphics(imageBitMap);
                    }
                }
            }
        }

        /// <summary>
        /// Shared by all six colour number boxes. Setting the matching track bar raises
        /// GrayTab1trackBar_ValueChanged, which is where any redraw happens.
        /// </summary>
        private void GrayTab1NumberBox_ValueChanged(object sender, EventArgs e)
        {
            if (sender == redTab1NumberBox)
            {
                // All boxes and track bars share the range 0..255, so the cast always fits.
                // Setting an equal Value raises no ValueChanged, so the box and track bar settle
                // after one round trip.
                redTab1trackBar.Value = (int)redTab1NumberBox.Value;
            }
            else if (sender == greenTab1NumberBox)
            {
                greenTab1trackBar.Value = (int)greenTab1NumberBox.Value;
            }
            else if (sender == blueTab1NumberBox)
            {
                blueTab1trackBar.Value = (int)blueTab1NumberBox.Value;
            }
            else if (sender == redTab2NumberBox)
            {
                redTab2trackBar.Value = (int)redTab2NumberBox.Value;
            }
            else if (sender == greenTab2NumberBox)
            {
                greenTab2trackBar.Value = (int)greenTab2NumberBox.Value;
            }
            else if (sender == blueTab2NumberBox)
            {
                blueTab2trackBar.Value = (int)blueTab2NumberBox.Value;
            }
        }

        /// <summary>
        /// Shared by all six track bars. A number-box edit reaches here through the box handler,
        /// and a drag reaches here directly, so either way one user change causes at most one
        /// redraw.
        /// </summary>
        private void GrayTab1trackBar_ValueChanged(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            if (sender == redTab1trackBar)
            {
                redTab1NumberBox.Value = redTab1trackBar.Value;
            }
            else if (sender == greenTab1trackBar)
            {
                greenTab1NumberBox.Value = greenTab1trackBar.Value;
            }
            else if (sender == blueTab1trackBar)
            {
                blueTab1NumberBox.Value = blueTab1trackBar.Value;
            }
            else if (sender == redTab2trackBar)
            {
                redTab2NumberBox.Value = redTab2trackBar.Value;
            }
            else if (sender == greenTab2trackBar)
            {
                greenTab2NumberBox.Value = greenTab2trackBar.Value;
            }
            else if (sender == blueTab2trackBar)
            {
                blueTab2NumberBox.Value = blueTab2trackBar.Value;
            }

            // Only the manual grey fill is redrawn at once. The grid tab picks up colour changes
            // on its next tick. The ramp counters are reset so that switching back to auto starts
            // at R(0).
            if (Symbel && tabControl.SelectedIndex == 0 && !autoTestRadioButton.Checked)
            {
                autoRed = 0;
                autoGreen = 0;
                autoBlue = 0;
                DrawGrayImage();
                UpdateGraphics(imageBitMap);
            }
        }

        /// <summary>
        /// Runs on every Time change, whatever tab is selected, and leaves the timer enabled even
        /// before Start.
        /// </summary>
        private void timeNmberBox_ValueChanged(object sender, EventArgs e)
        {
            StartTestTimer.Enabled = false;
            // Interval is the box value times 100 ms: 1..10 gives 100..1000 ms, and the default 5
            // gives 500 ms. Toggling Enabled restarts the countdown. Ticks while stopped return
            // immediately, because Symbel is false.
            StartTestTimer.Interval = (int)timeNmberBox.Value * 100;
            StartTestTimer.Enabled = true;
        }

        /// <summary>
        /// Each branch disables the timer, sets its interval and re-enables it. The new interval
        /// therefore takes effect from a fresh countdown rather than partway through the old one.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = tabControl.SelectedIndex;
            if (0 == index)
            {
                // Selecting the grey tab always restarts the ramp at R(0), even in auto mode where
                // no frame is drawn here.
                autoRed = 0;
                autoGreen = 0;
                autoBlue = 0;
                StartTestTimer.Enabled = false;
                // Each tab sets its own pace: 200 ms for the grey ramp, 500 ms for the colour
                // band, the Time box for the grid, and 1000 ms for multi-point alternation.
                StartTestTimer.Interval = 200;
                StartTestTimer.Enabled = true;
                if (Symbel && !autoTestRadioButton.Checked)
                {
                    autoRed = 0;
                    autoGreen = 0;
                    autoBlue = 0;
                    DrawGrayImage();
                    UpdateGraphics(imageBitMap);
                }
            }
            else if (1 == index)
            {
                StartTestTimer.Enabled = false;
                StartTestTimer.Interval = 500;
                StartTestTimer.Enabled = true;
                if (Symbel)
                {
                    // The colour band never changes, so it is drawn once, cached, and uploaded on
                    // selection. The tick has no branch for this tab.
                    if (ColorBandBitMap == null)
                    {
                        ColorBandBitMap = new Bitmap(screenWidth, screenHeight);
                        DrawColorBandImage();
                    }
                    UpdateGraphics(ColorBandBitMap);
                }
            }
            else if (2 == index)
            {
                // The grid pace comes from the Time box, for example 5 gives 500 ms.
                // timeNmberBox_ValueChanged keeps it current while this tab is shown.
                StartTestTimer.Enabled = false;
                StartTestTimer.Interval = ((int)timeNmberBox.Value) * 100;
                StartTestTimer.Enabled = true;
            }
            else if (3 == index)
            {
                // Multi-point shows no frame on selection; the first checkerboard appears on the
                // first tick, one second later.
                StartTestTimer.Enabled = false;
                StartTestTimer.Interval = 1000;
                StartTestTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Only tabs 0 (auto mode), 2 and 3 draw here. The manual grey and the colour band are
        /// pushed only when something changes, by the input, tab and Start handlers.
        /// </summary>
        private void StartTestTimer_Tick(object sender, EventArgs e)
        {
            if (!Symbel)
                return;

            // playImageSymbol_ suspends all pattern drawing while it is set.
            if (playImageSymbol_)
                return;

            if (tabControl.SelectedIndex == 0)
            {
                if (autoTestRadioButton.Checked)
                {
                    DrawParameterGrayImage();
                    UpdateGraphics(imageBitMap);
                    // imageBitMap was replaced inside DrawParameterGrayImage, so the frame just
                    // uploaded is freed. DrawGrayImage recovers from this disposed bitmap.
                    imageBitMap.Dispose();
                }
            }
            else if (tabControl.SelectedIndex == 2)
            {
                // The colour comes from the tab-2 controls, which all default to 255, so the grid
                // starts white.
                int Red = (int)redTab2NumberBox.Value;
                int Green = (int)greenTab2NumberBox.Value;
                int Blue = (int)blueTab2NumberBox.Value;
                // Read again here because the wrap below uses it. With space 16, offsetIndex runs
                // 0..16 and then returns to 0.
                int gridspace = (int)spaceNumberBox.Value;
                DarwGirdTestImage(Color.FromArgb(Red, Green, Blue));

                gridSymbel++;
                offsetIndex++;
                offsetWidth++;
                offsetHeight++;

                // Each tick moves straight lines one pixel. offsetWidth and offsetHeight wrap
                // after passing the screen size, and offsetIndex wraps after passing the grid
                // spacing, so it runs 0..gridspace.
                if (offsetWidth > screenWidth)
                {
                    offsetWidth = 0;
                }
                if (offsetHeight > screenHeight)
                {
                    offsetHeight = 0;
                }

                if (offsetIndex > (int)gridspace)
                {
                    offsetIndex = 0;
                }

                if (gridSymbel > 3)
                {
                    gridSymbel = 1;
                }
                // The bitmap made by DarwGirdTestImage is uploaded and then disposed, so the next
                // step allocates afresh.
                UpdateGraphics(imageBitMap);
                imageBitMap.Dispose();
            }
            else if (3 == tabControl.SelectedIndex)
            {
                // The two cached checkerboards alternate on each tick, and each is drawn only the
                // first time it is needed.
                if (multiSymbel)
                {
                    if (MultiTest2BitMap == null)
                    {
                        MultiTest2BitMap = new Bitmap(screenWidth, screenHeight);
                        DrawMultiTestImage(false);
                    }
                    UpdateGraphics(MultiTest2BitMap);
                    multiSymbel = false;
                }
                else
                {
                    if (MultiTestBitMap == null)
                    {
                        MultiTestBitMap = new Bitmap(screenWidth, screenHeight);
                        DrawMultiTestImage(true);
                    }
                    UpdateGraphics(MultiTestBitMap);
                    multiSymbel = true;
                }
            }
        }
        /// <summary>
        /// Runs for every message ShowWindow.Instance relays and acts only on the two message
        /// numbers above; all others fall through.
        /// </summary>
        private void ShowWindowEventHandler(object sender, Message e)
        {
            switch (e.Msg)
            {
                // Only releases the picture session and texture. Nothing is shown again until a
                // later device-change message rebuilds them.
                case WM_RELEASE_D3D_RESOURCES:
                    {
                        FreePicture();
                        break;
                    }
                case WM_NOTIFY_DEVICE_CHANGED:
                    {
                        // (0,0) only releases resources. Otherwise, a zero WParam or an LParam of
                        // 1 rebuilds the texture and redraws the current pattern; any other pair
                        // is ignored. For example, (0,5) and (3,1) rebuild, while (3,0) does
                        // nothing.
                        if ((IntPtr)0 == e.WParam && (IntPtr)0 == e.LParam)
                        {
                            FreePicture();
                        }
                        else if ((IntPtr)0 == e.WParam || (IntPtr)1 == e.LParam)
                        {
                            FreePicture();

                            // The DLL is handed the current device before CreateShowWindowGraphics
                            // makes a new texture through the same DLL.
                            SetD3DDevice();

                            CreateShowWindowGraphics();
                            // The new texture starts blank, so the active pattern is pushed at
                            // once. For the grid and multi-point tabs this also advances one step,
                            // just as a timer tick would.
                            FlushGraphics();
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Enabling the timer resumes at whatever interval the selected tab last set.
        /// </summary>
        private void StartButton_Click(object sender, EventArgs e)
        {
            Symbel = true;
            label.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Has started testing!");
            // Start stays disabled while a test runs and is enabled again by StopButton_Click.
            StartButton.Enabled = !Symbel;
            StartTestTimer.Enabled = true;
            // The colour band is pushed here because ticks never redraw it, and the manual grey is
            // pushed so it does not wait for an input change.
            if (tabControl.SelectedIndex == 1)
            {
                if (ColorBandBitMap == null)
                {
                    ColorBandBitMap = new Bitmap(screenWidth, screenHeight);
                    DrawColorBandImage();
                }
                UpdateGraphics(ColorBandBitMap);
            }
            else if (tabControl.SelectedIndex == 0 && Symbel && !autoTestRadioButton.Checked)
            {
                autoRed = 0;
                autoGreen = 0;
                autoBlue = 0;
                DrawGrayImage();
                UpdateGraphics(imageBitMap);
            }
        }
        /// <summary>
        /// Stops drawing but releases nothing. The texture keeps the last uploaded frame until
        /// FreePicture or Stop runs.
        /// </summary>
        private void StopButton_Click(object sender, EventArgs e)
        {
            Symbel = false;
            this.label.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Has stop testing!");
            StartButton.Enabled = !Symbel;
            StartTestTimer.Enabled = false;
        }

        /// <summary>
        /// Fills imageBitMap with the manual tab-1 colour; for example 128,128,128 gives a mid-grey
        /// frame. The bitmap is kept afterwards, so the caller uploads it without disposing it.
        /// </summary>
        private void DrawGrayImage()
        {
            int Red = (int)redTab1NumberBox.Value, Green = (int)greenTab1NumberBox.Value, Blue = (int)blueTab1NumberBox.Value;
            Graphics g;
            try
            {
                g = Graphics.FromImage(imageBitMap);
            }
            catch (Exception)
            {
                // The auto-ramp and grid paths dispose imageBitMap after each upload, so
                // Graphics.FromImage throws on a disposed bitmap. That is why a fresh screen-sized
                // bitmap is made here.
                imageBitMap = new Bitmap(screenWidth, screenHeight);
                g = Graphics.FromImage(imageBitMap);
            }

            Color temp = Color.FromArgb(Red, Green, Blue);
            g.FillRectangle(new SolidBrush(temp), 0, 0, screenWidth, screenHeight);
            g.Dispose();
        }
        /// <summary>
        /// Each call steps one frame through red 0..254, then green, then blue 0..254, and then
        /// wraps. The frame on which green reaches 255 is drawn as B(0) instead, so green shows
        /// 0..253. That makes 764 frames per cycle, about 153 s at the 200 ms tab-0 interval. A new
        /// bitmap is allocated on every call, and the caller disposes it after upload.
        /// </summary>
        private void DrawParameterGrayImage()
        {
            // Each frame is a new 24bpp bitmap. UpdateGraphics converts it to 32bpp ARGB when it
            // locks the bits.
            imageBitMap = new Bitmap(screenWidth, screenHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            Graphics g = Graphics.FromImage(imageBitMap);
            Color temp;
            String temp2 = "";
            if (autoRed < 255)
            {
                temp2 = "R(" + autoRed.ToString() + ")";
                temp = Color.FromArgb(autoRed, 0, 0);
                autoRed++;
            }
            else
            {
                temp2 = "G(" + autoGreen.ToString() + ")";
                temp = Color.FromArgb(0, autoGreen, 0);
                autoGreen++;
            }
            // This check runs after the red or green step above, so on that frame it overrides the
            // colour and label. It also clamps autoGreen at 255 so that the else-branch keeps
            // landing here.
            if (autoGreen >= 255)
            {
                temp2 = "B(" + autoBlue.ToString() + ")";
                autoGreen = 255;
                temp = Color.FromArgb(0, 0, autoBlue);
                autoBlue++;
            }
            // The reset happens after this frame's colour is chosen, so B(254) is still drawn and
            // the next call starts again at R(0).
            if (autoBlue >= 255)
            {
                autoRed = 0;
                autoGreen = 0;
                autoBlue = 0;
            }
            SolidBrush myStringBruch = new SolidBrush(temp);//设置刷子的颜色也正是设置背景色
            g.FillRectangle(myStringBruch, 0, 0, screenWidth, screenHeight);//画刷用来填充，矩形画出来的是一个长方形
            myStringBruch.Dispose();

            myStringBruch = new SolidBrush(Color.White);
            // A 16-point label drawn in white at the top-left corner names the current channel and
            // level, for example "G(40)".
            Font myFont = new Font("微软雅黑", 16);
            g.DrawString(temp2, myFont, myStringBruch, 0, 0, drawFormat);
            myFont.Dispose();
            myStringBruch.Dispose();
            g.Dispose();
        }
        /// <summary>
        /// Draws into ColorBandBitMap, so the caller must create that bitmap first, as every caller
        /// does just before this call.
        /// </summary>
        private void DrawColorBandImage()
        {
            Graphics g = Graphics.FromImage(ColorBandBitMap);
            // There are 256 steps across the width; at 1920 px each step is 7.5 px wide. The
            // height is split into four bands: red, green, blue, then grey.
            float wid = screenWidth / 256.0f;
            float hei = screenHeight / 4.0f;
            for (int i = 0; i < 256; i++)
            {
                g.FillRectangle(new SolidBrush(Color.FromArgb(i, 0, 0)), i * wid, 0, wid, hei);
                g.FillRectangle(new SolidBrush(Color.FromArgb(0, i, 0)), i * wid, hei, wid, hei);
                g.FillRectangle(new SolidBrush(Color.FromArgb(0, 0, i)), i * wid, 2 * hei, wid, hei);
                g.FillRectangle(new SolidBrush(Color.FromArgb(i, i, i)), i * wid, 3 * hei, wid, hei);
            }
        }

        /// <summary>
        /// symbel picks both the target bitmap and the starting phase. The caller must create that
        /// bitmap first. Each pixel is a 1x1 fill, so the first draw costs width × height calls,
        /// 2,073,600 at 1920×1080. Later uses only re-upload the cached bitmap.
        /// </summary>
        private void DrawMultiTestImage(bool symbel)
        {

            bool tempSymbel = symbel;
            bool pointSymbel = false;

            SolidBrush brush2 = new SolidBrush(Color.White);
            SolidBrush brush1 = new SolidBrush(Color.Black);

            Graphics g;
            if (symbel)
            {
                g = Graphics.FromImage(MultiTestBitMap);
            }
            else
            {
                g = Graphics.FromImage(MultiTest2BitMap);
            }
            // pointSymbel is never reset between rows, and each row swaps which brush goes with
            // which phase. With an even screenWidth this gives a checkerboard: at width 4, row 0
            // is B W B W and row 1 is W B W B. The true and false bitmaps start on opposite
            // colours, so alternating them inverts every pixel.
            for (int j = 0; j < screenHeight; j++)
            {
                // With an odd width the carried phase and the brush swap cancel out, so rows
                // repeat: at width 3, row 0 and row 1 are both B W B.
                if (tempSymbel)
                {
                    for (int i = 0; i < screenWidth; i++)
                    {
                        if (pointSymbel)
                        {
                            pointSymbel = false;
                            g.FillRectangle(brush2, i, j, 1, 1);
                        }
                        else
                        {
                            pointSymbel = true;
                            g.FillRectangle(brush1, i, j, 1, 1);
                        }
                    }
                    tempSymbel = false;

                }
                else
                {
                    for (int i = 0; i < screenWidth; i++)
                    {
                        if (pointSymbel)
                        {
                            pointSymbel = false;
                            g.FillRectangle(brush1, i, j, 1, 1);
                        }
                        else
                        {
                            pointSymbel = true;
                            g.FillRectangle(brush2, i, j, 1, 1);
                        }

                    }
                    tempSymbel = true;
                }
            }
            brush1.Dispose();
            brush2.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// Builds a new screen-sized imageBitMap on every call and draws only the line sets whose
        /// check boxes are ticked. The caller uploads it and then disposes it.
        /// </summary>
        private void DarwGirdTestImage(Color LineColor)
        {
            int gridSpace = (int)spaceNumberBox.Value;
            imageBitMap = new Bitmap(screenWidth, screenHeight);
            if (imageBitMap == null)
                return;
            Graphics g = Graphics.FromImage(imageBitMap);
            SolidBrush brush = new SolidBrush(LineColor);
            // One-pixel lines in the chosen colour. The brush is used directly only for the solid
            // fill below.
            System.Drawing.Pen mypen = new System.Drawing.Pen(brush, 1);
            // A spacing of 1 would put a line on every pixel, so the whole frame is filled
            // instead.
            if (gridSpace == 1)
            {
                g.FillRectangle(brush, 0, 0, screenWidth, screenHeight);
            }
            else
            {
                // Only Horizontal and Vertical are ticked by default, so a fresh grid tab shows a
                // square grid.
                if (HorizontalcheckBox.Checked)
                {
                    int n = 0;
                    int m;
                    // Lines start one full height above the top and are offset by offsetHeight,
                    // which is 0..screenHeight, so the visible rows are always covered. For
                    // example, with H=1080 and space 16, m=135 and the lines run from y=-1080+off
                    // to y=1064+off.
                    m = (screenHeight + (screenHeight)) / (int)gridSpace;
                    for (n = 0; n < m; n++)
                    {
                        g.DrawLine(mypen, 0, -screenHeight + (int)gridSpace * n + offsetHeight, screenWidth, -screenHeight + (int)gridSpace * n + offsetHeight);
                    }
                }
                if (verticalCheckBox.Checked)
                {
                    int n = 0;
                    int m;
                    // Same idea as the horizontal lines: 2W/space lines starting at x = -W +
                    // offsetWidth. With W=1920 and space 16 that is 240 lines, ending at x = 1904
                    // + offsetWidth.
                    m = (screenWidth + (screenWidth)) / (int)gridSpace;
                    for (n = 0; n < m; n++)
                    {
                        g.DrawLine(mypen, -screenWidth + (int)gridSpace * n + offsetWidth, 0, -screenWidth + (int)gridSpace * n + offsetWidth, screenHeight);
                    }
                }
                if (leftCheckBox.Checked)
                {
                    int n = 0;
                    int m;
                    // Each diagonal spans one screen height in x and in y. Its top end starts as
                    // far left as -screenHeight, so (W+H)/space lines are needed to sweep the
                    // width. spaceNumberBox has a minimum of 1, so this division never sees zero.
                    m = (screenWidth + (screenHeight)) / (int)gridSpace;
                    for (n = 0; n < m; n++)
                    {
                        // Each left diagonal runs from (x - H, 0) to (x, H), where x = space·n +
                        // offsetIndex. As y grows, x grows with it.
                        g.DrawLine(mypen, -screenHeight + (int)gridSpace * n + offsetIndex, 0, (int)gridSpace * n + offsetIndex, screenHeight);

                    }
                }
                if (rightCheckBox.Checked)
                {
                    int n = 0;
                    int m;
                    m = (screenWidth + (screenHeight)) / (int)gridSpace;
                    for (n = 0; n < m; n++)
                    {
                        // Mirror of the left set: each line runs from (x, 0) to (x - H, H), with
                        // the same x, so the two sets cross to form a diamond mesh.
                        g.DrawLine(mypen, (int)gridSpace * n + offsetIndex, 0, -screenHeight + (int)gridSpace * n + offsetIndex, screenHeight);
                    }
                }
            }
            brush.Dispose();
            mypen.Dispose();
            g.Dispose();
        }
        /// <summary>
        /// Releases a session the caller supplies, using the current render_id_. Zeroing the
        /// parameter changes only the local copy, so the caller must clear its own handle.
        /// </summary>
        public void FreePicture(IntPtr temp_ScreenTest_session_)
        {
            if (IntPtr.Zero != temp_ScreenTest_session_)
            {
                D3DRenderer.RemovePictureSession(render_id_, temp_ScreenTest_session_);
                D3DRenderer.FreePictureSession(temp_ScreenTest_session_);
                temp_ScreenTest_session_ = IntPtr.Zero;
            }
        }
        /// <summary>
        /// The picture session is removed from the area and freed before the texture it was created
        /// over is freed. Each handle is zeroed after release, so a repeat call skips work that is
        /// already done. UpdateGraphics also stops uploading once texture_ is zero.
        /// </summary>
        public void FreePicture()
        {
            if (IntPtr.Zero != ScreenTest_session_)
            {
                D3DRenderer.RemovePictureSession(render_id_, ScreenTest_session_);
                D3DRenderer.FreePictureSession(ScreenTest_session_);
                ScreenTest_session_ = IntPtr.Zero;
            }
            if (texture_ != IntPtr.Zero)
            {
                FreeTexture(texture_);
                texture_ = IntPtr.Zero;
            }
        }

        public void Stop()
        {
            // Unsubscribing first stops a device-change message from recreating the texture after
            // it is freed. Stop can run twice, from SmartSettingsExitDrawLienDespose and from
            // FormClosing; the zero checks make the second run skip the release calls.
            ShowWindow.Instance.ShowWindowHandler -= ShowWindowEventHandler;
            // The picture session is removed from the area while render_id_ is still valid, before
            // the area itself is unregistered and freed below.
            FreePicture();

            if (null != srcPicture_)
            {
                srcPicture_ = null;
            }

            // Unregistering first drops render_id_ from the renderer, and the area session itself
            // is freed afterwards. A second Stop finds area_session_ zero and skips both calls.
            if (IntPtr.Zero != area_session_)
            {
                D3DRenderer.UnRegisterAreaSession(render_id_);
                render_id_ = 0;
                D3DRenderer.FreeAreaSession(area_session_);
                area_session_ = IntPtr.Zero;
            }
        }

        private System.Drawing.Image srcPicture_;
        private System.Drawing.Imaging.FrameDimension fd_;
        /// <summary>
        /// Filled once in the constructor and passed to every CreatePictureSession call, including
        /// the rebuilds after a device change.
        /// </summary>
        private Effect[] effects;
        private Rect[] areas;
        private int t_index = 0;

        /// <summary>
        /// Closing runs the same teardown as SmartSettingsExitDrawLienDespose, but stops
        /// StartTestTimer rather than exitTimer.
        /// </summary>
        private void ScreenTestWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped before the release, so no tick draws during teardown.
            StartTestTimer.Enabled = false;
            Stop();

            // Leaves screen-test mode only after every D3D resource of this window has been
            // released.
            showWindow.SetEnterScreenTest(false);
        }

        /// <summary>
        /// Only the left and right diagonals are enabled here, drawn in white at 300 ms. This runs
        /// whether or not Symbel is set, and offsetIndex wraps to 0..gridspace-1.
        /// </summary>
        private void exitTimer_Tick(object sender, EventArgs e)
        {
            DarwGirdTestImage(Color.White);
            UpdateGraphics(imageBitMap);
            imageBitMap.Dispose();

            offsetIndex++;
            int gridspace = (int)spaceNumberBox.Value;
            if (offsetIndex >= gridspace)
            {
                offsetIndex = 0;
            }
        }

        /// <summary>
        /// Turns the window into a diagonal-lines display driven by exitTimer at 300 ms. Both are
        /// WinForms timers that tick on the UI thread, so no tick can run before the check boxes
        /// below are set.
        /// </summary>
        public void SmartSettingsExitDrawLien()
        {
            exitTimer.Interval = 300;
            exitTimer.Enabled = true;
            HorizontalcheckBox.Checked = false;
            verticalCheckBox.Checked = false;
            leftCheckBox.Checked = true;
            rightCheckBox.Checked = true;
        }

        /// <summary>
        /// The exit timer is stopped before Stop releases the texture it uploads to.
        /// </summary>
        public void SmartSettingsExitDrawLienDespose()
        {
            exitTimer.Enabled = false;
            Stop();

            showWindow.SetEnterScreenTest(false);
        }

        /// <summary>
        /// Native texture handle from CreateTexture. It is IntPtr.Zero before creation and after
        /// FreePicture, and UpdateGraphics skips uploads while it is zero.
        /// </summary>
        private IntPtr texture_ = IntPtr.Zero;

        /// <summary>
        /// A blank frame is uploaded before the session is attached, so the first frame shown is
        /// defined. render_id_ must already be registered, which the constructor ensures by
        /// building the area session first.
        /// </summary>
        private void CreateShowWindowGraphics()
        {
            // Uses whatever device SetD3DDevice last passed to the DLL, so the device must be set
            // before this call.
            texture_ = CreateTexture(screenWidth, screenHeight);

            Bitmap bitmap = new Bitmap(screenWidth, screenHeight);
            UpdateGraphics(bitmap);
            unsafe
            {
                int* pTexture = (int*)texture_;
                // The session receives the address of a local variable holding the texture handle,
                // not the handle itself.
                ScreenTest_session_ = D3DRenderer.CreatePictureSession((int)D3DRenderer.StreamFormat.TEXTURE_STREAM, (IntPtr)(&pTexture), 4, effects, areas);
                D3DRenderer.AddPictureSession(render_id_, ScreenTest_session_, 0);
            }
        }


        /// <summary>
        /// Every bitmap reaches the texture as 32bpp ARGB: LockBits converts the 24bpp frames from
        /// DrawParameterGrayImage, and the texture gets only a width and height, never a stride. At
        /// 32bpp the stride is always width * 4, for example 7680 bytes per row at 1920 wide. While
        /// texture_ is zero, frames are still drawn but never uploaded.
        /// </summary>
        private void UpdateGraphics(Bitmap bitmap)
        {
            if (texture_ == IntPtr.Zero)
            {
                return;
            }



            // ReadOnly lock with a 32bpp ARGB view. For 32bpp source bitmaps no conversion is
            // needed, and the bits are read in place.
            System.Drawing.Imaging.BitmapData rgbaDatas = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);


            // Scan0 stays valid only until UnlockBits, so the upload must finish between the lock
            // and the unlock.
            UpdateTextureData(texture_, rgbaDatas.Scan0, bitmap.Width, bitmap.Height);

            bitmap.UnlockBits(rgbaDatas);
        }

        /// <summary>
        /// Redraws the active pattern once, outside the timer. It covers every tab, including the
        /// manual grey and colour band that ticks never redraw, but like the tick it does nothing
        /// while Symbel is false.
        /// </summary>
        private void FlushGraphics()
        {
            if (!Symbel)
                return;

            if (tabControl.SelectedIndex == 0)
            {
                if (autoTestRadioButton.Checked)
                {
                    // Same as one auto-ramp tick, so each rebuild also advances the ramp by one
                    // level.
                    DrawParameterGrayImage();
                    UpdateGraphics(imageBitMap);
                    imageBitMap.Dispose();
                    return;
                }
                else
                {
                    DrawGrayImage();
                    UpdateGraphics(imageBitMap);
                    return;
                }
            }
            else if (tabControl.SelectedIndex == 1)
            {
                if (ColorBandBitMap == null)
                {
                    ColorBandBitMap = new Bitmap(screenWidth, screenHeight);
                    DrawColorBandImage();
                }
                UpdateGraphics(ColorBandBitMap);
                return;
            }
            else if (tabControl.SelectedIndex == 2)
            {
                int Red = (int)redTab2NumberBox.Value;
                int Green = (int)greenTab2NumberBox.Value;
                int Blue = (int)blueTab2NumberBox.Value;
                int gridspace = (int)spaceNumberBox.Value;
                DarwGirdTestImage(Color.FromArgb(Red, Green, Blue));

                gridSymbel++;
                offsetIndex++;
                offsetWidth++;
                offsetHeight++;

                if (offsetWidth > screenWidth)
                {
                    offsetWidth = 0;
                }
                if (offsetHeight > screenHeight)
                {
                    offsetHeight = 0;
                }

                if (offsetIndex > (int)gridspace)
                {
                    offsetIndex = 0;
                }

                if (gridSymbel > 3)
                {
                    gridSymbel = 1;
                }
                UpdateGraphics(imageBitMap);
                imageBitMap.Dispose();
                return;
            }
            else if (tabControl.SelectedIndex == 3)
            {

                if (multiSymbel)
                {
                    if (MultiTest2BitMap == null)
                    {
                        MultiTest2BitMap = new Bitmap(screenWidth, screenHeight);
                        DrawMultiTestImage(false);
                    }
                    UpdateGraphics(MultiTest2BitMap);
                    multiSymbel = false;
                }
                else
                {
                    if (MultiTestBitMap == null)
                    {
                        MultiTestBitMap = new Bitmap(screenWidth, screenHeight);
                        DrawMultiTestImage(true);
                    }
                    UpdateGraphics(MultiTestBitMap);
                    multiSymbel = true;
                }
                return;
            }
        }

        /// <summary>
        /// components holds both timers, so disposing the form stops and releases them. The D3D
        /// resources are released by Stop, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Events wired here: the six colour boxes share one ValueChanged handler
        /// and the six track bars share another; eight boxes share the Leave and KeyPress handlers;
        /// Space has no ValueChanged, so a new spacing takes effect on the next drawn frame. The
        /// Space box has a minimum of 1 and the default maximum, and starts at 16; Time runs 1..10
        /// and starts at 5.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenTestWindow));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.blueTab1trackBar = new System.Windows.Forms.TrackBar();
            this.greenTab1trackBar = new System.Windows.Forms.TrackBar();
            this.redTab1trackBar = new System.Windows.Forms.TrackBar();
            this.blueTab1NumberBox = new System.Windows.Forms.NumericUpDown();
            this.greenTab1NumberBox = new System.Windows.Forms.NumericUpDown();
            this.redTab1NumberBox = new System.Windows.Forms.NumericUpDown();
            this.appointRadioButton = new System.Windows.Forms.RadioButton();
            this.autoTestRadioButton = new System.Windows.Forms.RadioButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.HorizontalcheckBox = new System.Windows.Forms.CheckBox();
            this.rightCheckBox = new System.Windows.Forms.CheckBox();
            this.leftCheckBox = new System.Windows.Forms.CheckBox();
            this.verticalCheckBox = new System.Windows.Forms.CheckBox();
            this.timeNmberBox = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.spaceNumberBox = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.blueTab2trackBar = new System.Windows.Forms.TrackBar();
            this.greenTab2trackBar = new System.Windows.Forms.TrackBar();
            this.redTab2trackBar = new System.Windows.Forms.TrackBar();
            this.blueTab2NumberBox = new System.Windows.Forms.NumericUpDown();
            this.greenTab2NumberBox = new System.Windows.Forms.NumericUpDown();
            this.redTab2NumberBox = new System.Windows.Forms.NumericUpDown();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.StartButton = new System.Windows.Forms.Button();
            this.StopButton = new System.Windows.Forms.Button();
            this.StartTestTimer = new System.Windows.Forms.Timer(this.components);
            this.label = new System.Windows.Forms.Label();
            this.exitTimer = new System.Windows.Forms.Timer(this.components);
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blueTab1trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenTab1trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redTab1trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blueTab1NumberBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenTab1NumberBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redTab1NumberBox)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeNmberBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spaceNumberBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blueTab2trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenTab2trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redTab2trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blueTab2NumberBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenTab2NumberBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redTab2NumberBox)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Controls.Add(this.tabPage4);
            this.tabControl.Location = new System.Drawing.Point(2, 23);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(406, 299);
            this.tabControl.TabIndex = 2;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.blueTab1trackBar);
            this.tabPage1.Controls.Add(this.greenTab1trackBar);
            this.tabPage1.Controls.Add(this.redTab1trackBar);
            this.tabPage1.Controls.Add(this.blueTab1NumberBox);
            this.tabPage1.Controls.Add(this.greenTab1NumberBox);
            this.tabPage1.Controls.Add(this.redTab1NumberBox);
            this.tabPage1.Controls.Add(this.appointRadioButton);
            this.tabPage1.Controls.Add(this.autoTestRadioButton);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(398, 273);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Gray Test";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(266, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(121, 20);
            this.label4.TabIndex = 10;
            this.label4.Text = "Blue";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(136, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 20);
            this.label3.TabIndex = 9;
            this.label3.Text = "Green";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 93);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(121, 20);
            this.label2.TabIndex = 8;
            this.label2.Text = "Red";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blueTab1trackBar
            // 
            this.blueTab1trackBar.AutoSize = false;
            this.blueTab1trackBar.Location = new System.Drawing.Point(267, 70);
            this.blueTab1trackBar.Maximum = 255;
            this.blueTab1trackBar.Name = "blueTab1trackBar";
            this.blueTab1trackBar.Size = new System.Drawing.Size(121, 20);
            this.blueTab1trackBar.TabIndex = 7;
            this.blueTab1trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.blueTab1trackBar.ValueChanged += new System.EventHandler(this.GrayTab1trackBar_ValueChanged);
            // 
            // greenTab1trackBar
            // 
            this.greenTab1trackBar.AutoSize = false;
            this.greenTab1trackBar.Location = new System.Drawing.Point(136, 70);
            this.greenTab1trackBar.Maximum = 255;
            this.greenTab1trackBar.Name = "greenTab1trackBar";
            this.greenTab1trackBar.Size = new System.Drawing.Size(121, 20);
            this.greenTab1trackBar.TabIndex = 6;
            this.greenTab1trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.greenTab1trackBar.ValueChanged += new System.EventHandler(this.GrayTab1trackBar_ValueChanged);
            // 
            // redTab1trackBar
            // 
            this.redTab1trackBar.AutoSize = false;
            this.redTab1trackBar.Location = new System.Drawing.Point(6, 70);
            this.redTab1trackBar.Maximum = 255;
            this.redTab1trackBar.Name = "redTab1trackBar";
            this.redTab1trackBar.Size = new System.Drawing.Size(121, 20);
            this.redTab1trackBar.TabIndex = 5;
            this.redTab1trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.redTab1trackBar.ValueChanged += new System.EventHandler(this.GrayTab1trackBar_ValueChanged);
            // 
            // blueTab1NumberBox
            // 
            this.blueTab1NumberBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.blueTab1NumberBox.Location = new System.Drawing.Point(267, 37);
            this.blueTab1NumberBox.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.blueTab1NumberBox.Name = "blueTab1NumberBox";
            this.blueTab1NumberBox.Size = new System.Drawing.Size(121, 21);
            this.blueTab1NumberBox.TabIndex = 4;
            this.blueTab1NumberBox.ValueChanged += new System.EventHandler(this.GrayTab1NumberBox_ValueChanged);
            this.blueTab1NumberBox.Leave += new System.EventHandler(this.NumericupDown_Leave);
            this.blueTab1NumberBox.KeyPress += new KeyPressEventHandler(NumericUpDown_KeyPress);
            // 
            // greenTab1NumberBox
            // 
            this.greenTab1NumberBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.greenTab1NumberBox.Location = new System.Drawing.Point(136, 37);
            this.greenTab1NumberBox.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.greenTab1NumberBox.Name = "greenTab1NumberBox";
            this.greenTab1NumberBox.Size = new System.Drawing.Size(121, 21);
            this.greenTab1NumberBox.TabIndex = 3;
            this.greenTab1NumberBox.ValueChanged += new System.EventHandler(this.GrayTab1NumberBox_ValueChanged);
            this.greenTab1NumberBox.Leave += new System.EventHandler(this.NumericupDown_Leave);
            this.greenTab1NumberBox.KeyPress += new KeyPressEventHandler(NumericUpDown_KeyPress);
            // 
            // redTab1NumberBox
            // 
            this.redTab1NumberBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.redTab1NumberBox.Location = new System.Drawing.Point(6, 37);
            this.redTab1NumberBox.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.redTab1NumberBox.Name = "redTab1NumberBox";
            this.redTab1NumberBox.Size = new System.Drawing.Size(121, 21);
            this.redTab1NumberBox.TabIndex = 2;
            this.redTab1NumberBox.ValueChanged += new System.EventHandler(this.GrayTab1NumberBox_ValueChanged);
            this.redTab1NumberBox.Leave += new System.EventHandler(this.NumericupDown_Leave);
            this.redTab1NumberBox.KeyPress += new KeyPressEventHandler(NumericUpDown_KeyPress);
            // 
            // appointRadioButton
            // 
            this.appointRadioButton.Location = new System.Drawing.Point(203, 6);
            this.appointRadioButton.Name = "appointRadioButton";
            this.appointRadioButton.Size = new System.Drawing.Size(104, 24);
            this.appointRadioButton.TabIndex = 1;
            this.appointRadioButton.TabStop = true;
            this.appointRadioButton.Text = "By Setting";
            this.appointRadioButton.UseVisualStyleBackColor = true;
            this.appointRadioButton.Click += new System.EventHandler(this.GrayTestRadioButton_Click);
            // 
            // autoTestRadioButton
            // 
            this.autoTestRadioButton.Location = new System.Drawing.Point(64, 6);
            this.autoTestRadioButton.Name = "autoTestRadioButton";
            this.autoTestRadioButton.Size = new System.Drawing.Size(104, 24);
            this.autoTestRadioButton.TabIndex = 0;
            this.autoTestRadioButton.TabStop = true;
            this.autoTestRadioButton.Text = "Auto Test";
            this.autoTestRadioButton.UseVisualStyleBackColor = true;
            this.autoTestRadioButton.Click += new System.EventHandler(this.GrayTestRadioButton_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.pictureBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(398, 273);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Color Band";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Zenrotro.Properties.Resources.color;
            this.pictureBox1.Location = new System.Drawing.Point(2, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(390, 264);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Controls.Add(this.label7);
            this.tabPage3.Controls.Add(this.label6);
            this.tabPage3.Controls.Add(this.label5);
            this.tabPage3.Controls.Add(this.blueTab2trackBar);
            this.tabPage3.Controls.Add(this.greenTab2trackBar);
            this.tabPage3.Controls.Add(this.redTab2trackBar);
            this.tabPage3.Controls.Add(this.blueTab2NumberBox);
            this.tabPage3.Controls.Add(this.greenTab2NumberBox);
            this.tabPage3.Controls.Add(this.redTab2NumberBox);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(398, 273);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Grid Test";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.HorizontalcheckBox);
            this.groupBox2.Controls.Add(this.rightCheckBox);
            this.groupBox2.Controls.Add(this.leftCheckBox);
            this.groupBox2.Controls.Add(this.verticalCheckBox);
            this.groupBox2.Controls.Add(this.timeNmberBox);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.spaceNumberBox);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Location = new System.Drawing.Point(12, 100);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(378, 108);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Grid Space";
            // 
            // HorizontalcheckBox
            // 
            this.HorizontalcheckBox.Checked = true;
            this.HorizontalcheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.HorizontalcheckBox.Location = new System.Drawing.Point(16, 76);
            this.HorizontalcheckBox.Name = "HorizontalcheckBox";
            this.HorizontalcheckBox.Size = new System.Drawing.Size(95, 24);
            this.HorizontalcheckBox.TabIndex = 4;
            this.HorizontalcheckBox.Text = "Horizontal ";
            this.HorizontalcheckBox.UseVisualStyleBackColor = true;
            // 
            // rightCheckBox
            // 
            this.rightCheckBox.Location = new System.Drawing.Point(292, 76);
            this.rightCheckBox.Name = "rightCheckBox";
            this.rightCheckBox.Size = new System.Drawing.Size(83, 24);
            this.rightCheckBox.TabIndex = 7;
            this.rightCheckBox.Text = "Right";
            this.rightCheckBox.UseVisualStyleBackColor = true;
            // 
            // leftCheckBox
            // 
            this.leftCheckBox.Location = new System.Drawing.Point(207, 76);
            this.leftCheckBox.Name = "leftCheckBox";
            this.leftCheckBox.Size = new System.Drawing.Size(83, 24);
            this.leftCheckBox.TabIndex = 6;
            this.leftCheckBox.Text = "Left ";
            this.leftCheckBox.UseVisualStyleBackColor = true;
            // 
            // verticalCheckBox
            // 
            this.verticalCheckBox.Checked = true;
            this.verticalCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.verticalCheckBox.Location = new System.Drawing.Point(121, 76);
            this.verticalCheckBox.Name = "verticalCheckBox";
            this.verticalCheckBox.Size = new System.Drawing.Size(83, 24);
            this.verticalCheckBox.TabIndex = 5;
            this.verticalCheckBox.Text = "Vertical";
            this.verticalCheckBox.UseVisualStyleBackColor = true;
            // 
            // timeNmberBox
            // 
            this.timeNmberBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.timeNmberBox.Location = new System.Drawing.Point(119, 46);
            this.timeNmberBox.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.timeNmberBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.timeNmberBox.Name = "timeNmberBox";
            this.timeNmberBox.Size = new System.Drawing.Size(86, 21);
            this.timeNmberBox.TabIndex = 3;
            this.timeNmberBox.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.timeNmberBox.ValueChanged += new System.EventHandler(this.timeNmberBox_ValueChanged);
            this.timeNmberBox.Leave += new System.EventHandler(this.NumericupDown_Leave);
            this.timeNmberBox.KeyPress += new KeyPressEventHandler(NumericUpDown_KeyPress);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(16, 46);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(120, 21);
            this.label9.TabIndex = 2;
            this.label9.Text = "Time";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // spaceNumberBox
            // 
            this.spaceNumberBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.spaceNumberBox.Location = new System.Drawing.Point(119, 18);
            this.spaceNumberBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spaceNumberBox.Name = "spaceNumberBox";
            this.spaceNumberBox.Size = new System.Drawing.Size(86, 21);
            this.spaceNumberBox.TabIndex = 1;
            this.spaceNumberBox.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.spaceNumberBox.Leave += new System.EventHandler(this.NumericupDown_Leave);
            this.spaceNumberBox.KeyPress += new KeyPressEventHandler(NumericUpDown_KeyPress);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(16, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 21);
            this.label8.TabIndex = 0;
            this.label8.Text = "Space";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(270, 77);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(120, 21);
            this.label7.TabIndex = 8;
            this.label7.Text = "Blue";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(143, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 21);
            this.label6.TabIndex = 7;
            this.label6.Text = "Green";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(10, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 21);
            this.label5.TabIndex = 6;
            this.label5.Text = "Red";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blueTab2trackBar
            // 
            this.blueTab2trackBar.AutoSize = false;
            this.blueTab2trackBar.Location = new System.Drawing.Point(270, 56);
            this.blueTab2trackBar.Maximum = 255;
            this.blueTab2trackBar.Name = "blueTab2trackBar";
            this.blueTab2trackBar.Size = new System.Drawing.Size(120, 21);
            this.blueTab2trackBar.TabIndex = 5;
            this.blueTab2trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.blueTab2trackBar.Value = 255;
            this.blueTab2trackBar.ValueChanged += new System.EventHandler(this.GrayTab1trackBar_ValueChanged);
            // 
            // greenTab2trackBar
            // 
            this.greenTab2trackBar.AutoSize = false;
            this.greenTab2trackBar.Location = new System.Drawing.Point(143, 56);
            this.greenTab2trackBar.Maximum = 255;
            this.greenTab2trackBar.Name = "greenTab2trackBar";
            this.greenTab2trackBar.Size = new System.Drawing.Size(120, 21);
            this.greenTab2trackBar.TabIndex = 4;
            this.greenTab2trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.greenTab2trackBar.Value = 255;
            this.greenTab2trackBar.ValueChanged += new System.EventHandler(this.GrayTab1trackBar_ValueChanged);
            // 
            // redTab2trackBar
            // 
            this.redTab2trackBar.AutoSize = false;
            this.redTab2trackBar.Location = new System.Drawing.Point(10, 56);
            this.redTab2trackBar.Maximum = 255;
            this.redTab2trackBar.Name = "redTab2trackBar";
            this.redTab2trackBar.Size = new System.Drawing.Size(120, 21);
            this.redTab2trackBar.TabIndex = 3;
            this.redTab2trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.redTab2trackBar.Value = 255;
            this.redTab2trackBar.ValueChanged += new System.EventHandler(this.GrayTab1trackBar_ValueChanged);
            // 
            // blueTab2NumberBox
            // 
            this.blueTab2NumberBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.blueTab2NumberBox.Location = new System.Drawing.Point(270, 18);
            this.blueTab2NumberBox.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.blueTab2NumberBox.Name = "blueTab2NumberBox";
            this.blueTab2NumberBox.Size = new System.Drawing.Size(120, 21);
            this.blueTab2NumberBox.TabIndex = 2;
            this.blueTab2NumberBox.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.blueTab2NumberBox.ValueChanged += new System.EventHandler(this.GrayTab1NumberBox_ValueChanged);
            this.blueTab2NumberBox.Leave += new System.EventHandler(this.NumericupDown_Leave);
            this.blueTab2NumberBox.KeyPress += new KeyPressEventHandler(NumericUpDown_KeyPress);
            // 
            // greenTab2NumberBox
            // 
            this.greenTab2NumberBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.greenTab2NumberBox.Location = new System.Drawing.Point(143, 19);
            this.greenTab2NumberBox.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.greenTab2NumberBox.Name = "greenTab2NumberBox";
            this.greenTab2NumberBox.Size = new System.Drawing.Size(120, 21);
            this.greenTab2NumberBox.TabIndex = 1;
            this.greenTab2NumberBox.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.greenTab2NumberBox.ValueChanged += new System.EventHandler(this.GrayTab1NumberBox_ValueChanged);
            this.greenTab2NumberBox.Leave += new System.EventHandler(this.NumericupDown_Leave);
            this.greenTab2NumberBox.KeyPress += new KeyPressEventHandler(NumericUpDown_KeyPress);
            // 
            // redTab2NumberBox
            // 
            this.redTab2NumberBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.redTab2NumberBox.Location = new System.Drawing.Point(10, 19);
            this.redTab2NumberBox.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.redTab2NumberBox.Name = "redTab2NumberBox";
            this.redTab2NumberBox.Size = new System.Drawing.Size(120, 21);
            this.redTab2NumberBox.TabIndex = 0;
            this.redTab2NumberBox.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.redTab2NumberBox.ValueChanged += new System.EventHandler(this.GrayTab1NumberBox_ValueChanged);
            this.redTab2NumberBox.Leave += new System.EventHandler(this.NumericupDown_Leave);
            this.redTab2NumberBox.KeyPress += new KeyPressEventHandler(NumericUpDown_KeyPress);
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.pictureBox2);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(398, 273);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Multi Points Test";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(2, 4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(392, 264);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // StartButton
            // 
            this.StartButton.Location = new System.Drawing.Point(198, 329);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(75, 23);
            this.StartButton.TabIndex = 3;
            this.StartButton.Text = "Start";
            this.StartButton.UseVisualStyleBackColor = true;
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // StopButton
            // 
            this.StopButton.Location = new System.Drawing.Point(298, 329);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(75, 23);
            this.StopButton.TabIndex = 4;
            this.StopButton.Text = "Stop";
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // StartTestTimer
            // 
            this.StartTestTimer.Interval = 200;
            this.StartTestTimer.Tick += new System.EventHandler(this.StartTestTimer_Tick);
            // 
            // label
            // 
            this.label.ForeColor = System.Drawing.Color.Red;
            this.label.Location = new System.Drawing.Point(2, -1);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(402, 23);
            this.label.TabIndex = 5;
            this.label.Text = "Please click on the Start button to start the test!";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // exitTimer
            // 
            this.exitTimer.Tick += new System.EventHandler(this.exitTimer_Tick);
            // 
            // ScreenTestWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(409, 362);
            this.Controls.Add(this.label);
            this.Controls.Add(this.StopButton);
            this.Controls.Add(this.StartButton);
            this.Controls.Add(this.tabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(425, 400);
            this.MinimumSize = new System.Drawing.Size(425, 400);
            this.Name = "ScreenTestWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Screen Testing";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScreenTestWindow_FormClosing);
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.blueTab1trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenTab1trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redTab1trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blueTab1NumberBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenTab1NumberBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redTab1NumberBox)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timeNmberBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spaceNumberBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blueTab2trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenTab2trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redTab2trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blueTab2NumberBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenTab2NumberBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redTab2NumberBox)).EndInit();
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Button StartButton;
        private System.Windows.Forms.Button StopButton;
        private System.Windows.Forms.NumericUpDown blueTab1NumberBox;
        private System.Windows.Forms.NumericUpDown greenTab1NumberBox;
        private System.Windows.Forms.NumericUpDown redTab1NumberBox;
        private System.Windows.Forms.RadioButton appointRadioButton;
        private System.Windows.Forms.RadioButton autoTestRadioButton;
        private System.Windows.Forms.TrackBar blueTab1trackBar;
        private System.Windows.Forms.TrackBar greenTab1trackBar;
        private System.Windows.Forms.TrackBar redTab1trackBar;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TrackBar blueTab2trackBar;
        private System.Windows.Forms.TrackBar greenTab2trackBar;
        private System.Windows.Forms.TrackBar redTab2trackBar;
        private System.Windows.Forms.NumericUpDown blueTab2NumberBox;
        private System.Windows.Forms.NumericUpDown greenTab2NumberBox;
        private System.Windows.Forms.NumericUpDown redTab2NumberBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown timeNmberBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown spaceNumberBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox rightCheckBox;
        private System.Windows.Forms.CheckBox leftCheckBox;
        private System.Windows.Forms.CheckBox verticalCheckBox;
        private System.Windows.Forms.CheckBox HorizontalcheckBox;
        /// <summary>
        /// Drives the test patterns. Its interval is set per tab in tabControl_SelectedIndexChanged
        /// and starts at 200 ms.
        /// </summary>
        private System.Windows.Forms.Timer StartTestTimer;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label;
        /// <summary>
        /// Drives only the diagonal-lines display started by SmartSettingsExitDrawLien, independent
        /// of Symbel.
        /// </summary>
        private System.Windows.Forms.Timer exitTimer;

        /// <summary>
        /// Replaces the designer's English texts with LanguageManager translations. The keys repeat
        /// the designer texts, for example "Gray Test", under the "ScreenTestWindow" context. It
        /// must run after InitializeComponent.
        /// </summary>
        private void WindowTranslated()
        {
            this.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Screen Testing");
            this.label.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Please click on the Start button to start the test!");

            this.tabPage1.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Gray Test");
            this.autoTestRadioButton.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Auto Test");
            this.appointRadioButton.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "By Setting");
            this.label2.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Red");
            this.label3.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Green");
            this.label4.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Blue");

            this.tabPage2.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Color Band");

            this.tabPage3.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Grid Test");
            this.label5.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Red");
            this.label6.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Green");
            this.label7.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Blue");
            this.groupBox2.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Grid Space");
            this.label8.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Space");
            this.label9.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Time");
            this.HorizontalcheckBox.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Horizontal");
            this.verticalCheckBox.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Vertical");
            this.leftCheckBox.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Left");
            this.rightCheckBox.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Right");
            this.tabPage4.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Multi Points Test");

            this.StartButton.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Start");
            this.StopButton.Text = LanguageManager.Instance.Tr("ScreenTestWindow", "Stop");
        }
    }
}
