// Stand-in for the DevAge part of the SourceGrid/DevAge grid library, written from the calls
// TabelMainForm makes: cell borders, content alignment, the rich-text value and the error dialog.
using System;
using System.Drawing;

namespace DevAge.Drawing
{
    public enum ContentAlignment
    {
        TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight
    }

    /// <summary>A cell border; it draws itself inside the cell rectangle.</summary>
    public interface IBorder
    {
        void Draw(Graphics g, Rectangle rect);
    }

    public struct BorderLine
    {
        public Color Color;
        public int Width;

        public BorderLine(Color color, int width = 1)
        {
            Color = color;
            Width = width;
        }
    }

    /// <summary>
    /// The right and bottom lines of a cell, so neighbouring cells draw each line between them once.
    /// The outer left and top edges are drawn by the caller (TabelMainForm does so on the export).
    /// </summary>
    public struct RectangleBorder : IBorder
    {
        public BorderLine Right;
        public BorderLine Bottom;

        public RectangleBorder(BorderLine right, BorderLine bottom)
        {
            Right = right;
            Bottom = bottom;
        }

        public void SetColor(Color color)
        {
            Right.Color = color;
            Bottom.Color = color;
        }

        public void Draw(Graphics g, Rectangle rect)
        {
            Line(g, Right, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
            Line(g, Bottom, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
        }

        private static void Line(Graphics g, BorderLine line, int x1, int y1, int x2, int y2)
        {
            if (line.Width > 0 && !line.Color.IsEmpty)
            {
                using (Pen pen = new Pen(line.Color, line.Width))
                    g.DrawLine(pen, x1, y1, x2, y2);
            }
        }
    }
}

namespace DevAge.Windows.Forms
{
    /// <summary>An RTF document; ToString gives the RTF text unchanged.</summary>
    public class RichText
    {
        public RichText(string rtf)
        {
            Rtf = rtf;
        }

        public string Rtf { get; set; }

        public override string ToString() => Rtf;
    }

    public static class ErrorDialog
    {
        public static void Show(System.Windows.Forms.IWin32Window owner, Exception ex, string caption)
        {
            System.Windows.Forms.MessageBox.Show(owner, ex.ToString(), caption,
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
    }
}
