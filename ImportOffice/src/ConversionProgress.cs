using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using Zenrotro;

namespace ImportOffice
{
    /// <summary>
    /// Converts an office file into page images on a worker thread: LibreOffice (headless) makes a
    /// PDF, pdftoppm makes one PNG per page, and each page is fitted to the area. The events are
    /// raised on the thread that called Start (the UI thread), ImageLIST before Finished.
    /// </summary>
    public class ConversionProgress
    {
        public event ProgressEventHandler Started;
        public event ProgressEventHandler Progress;
        public event ProgressEventHandler Finished;
        public event ProgressEventHandler ImageLIST;

        private readonly string officeFile_;
        private readonly Size size_;
        private readonly int alignVertical_;
        private readonly int alignHorizontal_;
        private readonly bool swapBlackAndWhite_;
        private readonly bool colorInversion_;
        private SynchronizationContext context_;
        private Process process_;
        private bool stop_;

        /// <summary>
        /// True while the user may withdraw the conversion.
        /// </summary>
        public bool ExportSymbol { get; private set; }

        public ConversionProgress(string officeFile, Size size, int alignVertical, int alignHorizontal, int swapBlackAndWhite, int colorInversion)
        {
            officeFile_ = officeFile;
            size_ = size;
            alignVertical_ = alignVertical;
            alignHorizontal_ = alignHorizontal;
            swapBlackAndWhite_ = swapBlackAndWhite == 1;
            colorInversion_ = colorInversion == 1;
        }

        public void Start()
        {
            context_ = SynchronizationContext.Current ?? new SynchronizationContext();
            ExportSymbol = true;
            Raise(Started, new ProgressEventArgs(0, 100, 1, 0));
            new Thread(Convert) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Withdraws the conversion: the running tool is ended and no more events are raised.
        /// </summary>
        public void Stop()
        {
            stop_ = true;
            try
            {
                process_.Kill();
            }
            catch (Exception)
            {
            }
        }

        private void Raise(ProgressEventHandler handler, ProgressEventArgs e)
        {
            context_.Post(delegate
            {
                if (handler != null && !stop_)
                {
                    handler(this, e);
                }
            }, null);
        }

        private void Run(string file, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, arguments);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            process_ = Process.Start(info);
            process_.WaitForExit();
        }

        private void Convert()
        {
            List<string> list = new List<string>();
            string temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                Directory.CreateDirectory(temp);
                string source = Path.GetFullPath(officeFile_);
                string ext = Path.GetExtension(source).ToLower();
                bool slides = ext == ".ppt" || ext == ".pptx";
                bool sheet = ext == ".xls" || ext == ".xlsx";
                // A sheet becomes one page the size of its used cells, so it can be aligned.
                string filter = sheet ? "pdf:calc_pdf_Export:{\"SinglePageSheets\":{\"type\":\"boolean\",\"value\":\"true\"}}" : "pdf";
                // Its own profile keeps the conversion apart from any other running LibreOffice.
                Run("soffice", "-env:UserInstallation=file://" + temp + "/profile --headless --convert-to \"" + filter.Replace("\"", "\\\"") + "\" --outdir \"" + temp + "\" \"" + source + "\"");
                string pdf = Path.Combine(temp, Path.GetFileNameWithoutExtension(source) + ".pdf");
                // Slides fill the area; document pages are made as wide as the area; sheets keep
                // their size at 96 dpi unless wider than the area.
                string scale = slides ? "-scale-to-x " + size_.Width + " -scale-to-y " + size_.Height : sheet ? "-r 96" : "-scale-to-x " + size_.Width + " -scale-to-y -1";
                if (!stop_)
                {
                    Run("pdftoppm", "-png " + scale + " \"" + pdf + "\" \"" + Path.Combine(temp, "page") + "\"");
                }
                string[] pages = Directory.GetFiles(temp, "page*.png");
                Array.Sort(pages);
                string dir = HAppConfig.WorkDir() + "OfficeImage";
                Directory.CreateDirectory(dir);
                for (int i = 0; i < pages.Length && !stop_; i++)
                {
                    using (Bitmap page = new Bitmap(pages[i]))
                    {
                        if (slides)
                        {
                            list.Add(Save(page, dir));
                        }
                        else
                        {
                            Cut(page, sheet, dir, list);
                        }
                    }
                    Raise(Progress, new ProgressEventArgs(0, pages.Length, 1, i + 1));
                }
                if (pages.Length == 0 || stop_)
                {
                    throw new IOException(officeFile_);
                }
            }
            catch (Exception)
            {
                foreach (string f in list)
                {
                    File.Delete(f);
                }
                list = null;
            }
            try
            {
                Directory.Delete(temp, true);
            }
            catch (Exception)
            {
            }
            ExportSymbol = false;
            Raise(ImageLIST, new ProgressEventArgs(list));
            Raise(Finished, new ProgressEventArgs(0, 100, 1, 100));
        }

        /// <summary>
        /// Cuts a page into area-sized pieces from the top, scaled down to the area width when
        /// wider. A sheet narrower or lower than the area is placed by the alignment (0 left/top,
        /// 1 right/bottom, 2 centre).
        /// </summary>
        private void Cut(Bitmap page, bool sheet, string dir, List<string> list)
        {
            float scale = page.Width > size_.Width ? (float)size_.Width / page.Width : 1f;
            int w = (int)(page.Width * scale);
            int step = (int)(size_.Height / scale);
            for (int y = 0; y < page.Height; y += step)
            {
                int h = (int)(Math.Min(step, page.Height - y) * scale);
                int x = 0;
                int top = 0;
                if (sheet)
                {
                    x = alignHorizontal_ == 1 ? size_.Width - w : alignHorizontal_ == 2 ? (size_.Width - w) / 2 : 0;
                    top = alignVertical_ == 1 ? size_.Height - h : alignVertical_ == 2 ? (size_.Height - h) / 2 : 0;
                }
                using (Bitmap piece = new Bitmap(size_.Width, size_.Height))
                using (Graphics g = Graphics.FromImage(piece))
                {
                    g.Clear(Color.White);
                    g.DrawImage(page, new Rectangle(x, top, w, h), new Rectangle(0, y, page.Width, Math.Min(step, page.Height - y)), GraphicsUnit.Pixel);
                    list.Add(Save(piece, dir));
                }
            }
        }

        /// <summary>
        /// Applies the colour settings and saves the image under a new name in dir. Swapping
        /// black and white turns every grey level around and keeps colours; inversion turns
        /// every colour around.
        /// </summary>
        private string Save(Bitmap image, string dir)
        {
            using (Bitmap bmp = image.Clone(new Rectangle(0, 0, image.Width, image.Height), PixelFormat.Format32bppArgb))
            {
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                int[] pixels = new int[data.Stride / 4 * data.Height];
                System.Runtime.InteropServices.Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                for (int i = 0; i < pixels.Length; i++)
                {
                    int c = pixels[i];
                    bool grey = (c & 0xFF) == ((c >> 8) & 0xFF) && (c & 0xFF) == ((c >> 16) & 0xFF);
                    if (swapBlackAndWhite_ && grey)
                    {
                        c ^= 0xFFFFFF;
                    }
                    if (colorInversion_)
                    {
                        c ^= 0xFFFFFF;
                    }
                    pixels[i] = c;
                }
                System.Runtime.InteropServices.Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
                bmp.UnlockBits(data);
                // The full path turns the work folder's backslashes into the system's separators.
                string file = Path.GetFullPath(HAppConfig.GetUniqueName(dir, "office", ".png", 0));
                bmp.Save(file, ImageFormat.Png);
                return file;
            }
        }
    }
}
