// Stand-in for Microsoft Office Excel's interop assembly (Microsoft.Office.Interop.Excel), the COM
// face of the host program Microsoft Excel. Holds only what the table editor's Excel import calls
// (TabelMainForm.RederExcel and SetTabelRowHeaderHColumnHeader) and the application class whose
// name HAppConfig.GetOfficeVersion and importexcel_Click compare. No Excel process exists: the
// workbook is read with ClosedXML (.xlsx), and the values come back the way Excel gives them:
// sizes in points, colours as Excel's BGR number (red in the low byte) in a double, alignment and
// underline as Excel's codes, rows and columns counted from 1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        bool Visible { get; set; }
        bool DisplayAlerts { get; set; }
        bool AlertBeforeOverwriting { get; set; }
        Workbooks Workbooks { get; }
        object ActiveSheet { get; }
        void Quit();
    }

    [ProgId("Excel.Application")]
    public class ApplicationClass : Application
    {
        private readonly Workbooks workbooks_ = new Workbooks();

        public ApplicationClass()
        {
            DisplayAlerts = true;
            AlertBeforeOverwriting = true;
        }

        // There is no window and no prompt; the flags are only kept.
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public bool AlertBeforeOverwriting { get; set; }

        public Workbooks Workbooks
        {
            get { return workbooks_; }
        }

        // The active sheet of the workbook opened last, or null when none is open.
        public object ActiveSheet
        {
            get { return workbooks_.ActiveSheet; }
        }

        public void Quit()
        {
            workbooks_.Close();
        }
    }

    public class Workbooks
    {
        private readonly List<Workbook> books_ = new List<Workbook>();

        // A file path opens a new workbook made from that file; the file is read into memory
        // and never written. Without a path the workbook is blank with one sheet. A file that
        // will not open throws COMException, as Excel does.
        public Workbook Add(object Template)
        {
            XLWorkbook book;
            string path = Template as string;
            if (path == null)
            {
                book = new XLWorkbook();
                book.AddWorksheet("Sheet1");
            }
            else
            {
                try
                {
                    book = new XLWorkbook(new MemoryStream(File.ReadAllBytes(path)));
                }
                catch (Exception e)
                {
                    throw new COMException("Excel cannot open the file '" + path + "': " + e.Message, e);
                }
            }
            Workbook workbook = new Workbook(book);
            books_.Add(workbook);
            return workbook;
        }

        public void Close()
        {
            foreach (Workbook book in books_)
            {
                book.Book.Dispose();
            }
            books_.Clear();
        }

        internal Worksheet ActiveSheet
        {
            get { return books_.Count == 0 ? null : books_[books_.Count - 1].ActiveSheet; }
        }
    }

    public class Workbook
    {
        internal readonly XLWorkbook Book;
        internal readonly Worksheet ActiveSheet;

        internal Workbook(XLWorkbook book)
        {
            Book = book;
            // The sheet that was active when the file was saved, else the first one.
            IXLWorksheet active = null;
            foreach (IXLWorksheet sheet in book.Worksheets)
            {
                if (active == null || sheet.TabActive)
                {
                    active = sheet;
                }
                if (sheet.TabActive)
                {
                    break;
                }
            }
            ActiveSheet = active == null ? null : new Worksheet(active);
        }
    }

    public class Worksheet
    {
        internal const int MaxRow = 1048576;
        internal const int MaxColumn = 16384;
        internal readonly IXLWorksheet Sheet;

        internal Worksheet(IXLWorksheet sheet)
        {
            Sheet = sheet;
        }

        // All cells of the sheet; Cells[row, column] counts from 1.
        public Range Cells
        {
            get { return new Range(this, 1, 1, MaxRow, MaxColumn, Range.Kind.Cells); }
        }

        // From the first to the last cell that holds a value, a format or a merge; A1 alone on
        // an empty sheet.
        public Range UsedRange
        {
            get
            {
                IXLRange used = Sheet.RangeUsed(XLCellsUsedOptions.Contents
                    | XLCellsUsedOptions.NormalFormats | XLCellsUsedOptions.MergedRanges);
                if (used == null)
                {
                    return new Range(this, 1, 1, 1, 1, Range.Kind.Cells);
                }
                return new Range(this, used.RangeAddress.FirstAddress.RowNumber,
                    used.RangeAddress.FirstAddress.ColumnNumber,
                    used.RangeAddress.LastAddress.RowNumber,
                    used.RangeAddress.LastAddress.ColumnNumber, Range.Kind.Cells);
            }
        }
    }

    // A block of cells. The values of one cell (Text, Font, ...) are those of the block's
    // top-left cell.
    public class Range
    {
        internal enum Kind { Cells, Rows, Columns }

        private readonly Worksheet sheet_;
        private readonly int row_;
        private readonly int column_;
        private readonly int lastRow_;
        private readonly int lastColumn_;
        private readonly Kind kind_;

        internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn, Kind kind)
        {
            sheet_ = sheet;
            row_ = row;
            column_ = column;
            lastRow_ = lastRow;
            lastColumn_ = lastColumn;
            kind_ = kind;
        }

        // One cell, counted from 1 at the block's top-left cell.
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int row = row_ + Convert.ToInt32(RowIndex) - 1;
                int column = column_ + Convert.ToInt32(ColumnIndex) - 1;
                if (row < 1 || row > Worksheet.MaxRow || column < 1 || column > Worksheet.MaxColumn)
                {
                    throw new COMException("Exception from HRESULT: 0x800A03EC", unchecked((int)0x800A03EC));
                }
                return new Range(sheet_, row, column, row, column, Kind.Cells);
            }
        }

        public int Row
        {
            get { return row_; }
        }

        public int Column
        {
            get { return column_; }
        }

        // Cells for a block, rows for Rows, columns for Columns.
        public int Count
        {
            get
            {
                int rows = lastRow_ - row_ + 1;
                int columns = lastColumn_ - column_ + 1;
                if (kind_ == Kind.Rows)
                {
                    return rows;
                }
                if (kind_ == Kind.Columns)
                {
                    return columns;
                }
                return rows * columns;
            }
        }

        public Range Rows
        {
            get { return new Range(sheet_, row_, column_, lastRow_, lastColumn_, Kind.Rows); }
        }

        public Range Columns
        {
            get { return new Range(sheet_, row_, column_, lastRow_, lastColumn_, Kind.Columns); }
        }

        // Width in points. A column width is kept in characters of the default font's digit
        // (7 pixels for Calibri 11) plus 5 pixels of margin; a pixel is 0.75 point at 96 dpi.
        public object Width
        {
            get
            {
                double points = 0;
                for (int c = column_; c <= lastColumn_; c++)
                {
                    IXLColumn column = sheet_.Sheet.Column(c);
                    double chars = column.IsHidden ? 0 : column.Width;
                    double pixels = chars <= 0 ? 0 : Math.Truncate(chars < 1 ? chars * 12 + 0.5 : chars * 7 + 5 + 0.5);
                    points += pixels * 0.75;
                }
                return points;
            }
        }

        // Height in points.
        public object Height
        {
            get
            {
                double points = 0;
                for (int r = row_; r <= lastRow_; r++)
                {
                    IXLRow row = sheet_.Sheet.Row(r);
                    points += row.IsHidden ? 0 : row.Height;
                }
                return points;
            }
        }

        // The text as the cell shows it, after its number format.
        public object Text
        {
            get { return FirstCell.GetFormattedString(); }
        }

        // xlGeneral 1, xlLeft -4131, xlCenter -4108, xlRight -4152, xlFill 5, xlJustify -4130,
        // xlCenterAcrossSelection 7, xlDistributed -4117.
        public object HorizontalAlignment
        {
            get
            {
                switch (FirstCell.Style.Alignment.Horizontal)
                {
                    case XLAlignmentHorizontalValues.Left: return -4131;
                    case XLAlignmentHorizontalValues.Center: return -4108;
                    case XLAlignmentHorizontalValues.Right: return -4152;
                    case XLAlignmentHorizontalValues.Fill: return 5;
                    case XLAlignmentHorizontalValues.Justify: return -4130;
                    case XLAlignmentHorizontalValues.CenterContinuous: return 7;
                    case XLAlignmentHorizontalValues.Distributed: return -4117;
                    default: return 1;
                }
            }
        }

        // A bool: whether the cell belongs to a merged area.
        public object MergeCells
        {
            get { return FirstCell.IsMerged(); }
        }

        // The merged area that holds the cell, or the cell itself.
        public Range MergeArea
        {
            get
            {
                IXLRange merged = FirstCell.MergedRange();
                if (merged == null)
                {
                    return new Range(sheet_, row_, column_, row_, column_, Kind.Cells);
                }
                return new Range(sheet_, merged.RangeAddress.FirstAddress.RowNumber,
                    merged.RangeAddress.FirstAddress.ColumnNumber,
                    merged.RangeAddress.LastAddress.RowNumber,
                    merged.RangeAddress.LastAddress.ColumnNumber, Kind.Cells);
            }
        }

        public Interior Interior
        {
            get { return new Interior(FirstCell); }
        }

        public Font Font
        {
            get { return new Font(FirstCell); }
        }

        private IXLCell FirstCell
        {
            get { return sheet_.Sheet.Cell(row_, column_); }
        }
    }

    public class Interior
    {
        private readonly IXLCell cell_;

        internal Interior(IXLCell cell)
        {
            cell_ = cell;
        }

        // The fill colour as Excel's BGR number; a cell without fill is white (16777215).
        public object Color
        {
            get
            {
                IXLFill fill = cell_.Style.Fill;
                if (fill.PatternType == XLFillPatternValues.None)
                {
                    return (double)0xFFFFFF;
                }
                return ExcelColor.ToBgr(fill.BackgroundColor, cell_, 0xFFFFFF);
            }
        }
    }

    public class Font
    {
        private readonly IXLCell cell_;

        internal Font(IXLCell cell)
        {
            cell_ = cell;
        }

        // A string.
        public object Name
        {
            get { return cell_.Style.Font.FontName; }
        }

        // A double, in points.
        public object Size
        {
            get { return cell_.Style.Font.FontSize; }
        }

        // A bool.
        public object Bold
        {
            get { return cell_.Style.Font.Bold; }
        }

        // A bool.
        public object Italic
        {
            get { return cell_.Style.Font.Italic; }
        }

        // xlUnderlineStyleNone -4142, Single 2, Double -4119, SingleAccounting 4,
        // DoubleAccounting 5.
        public object Underline
        {
            get
            {
                switch (cell_.Style.Font.Underline)
                {
                    case XLFontUnderlineValues.Single: return 2;
                    case XLFontUnderlineValues.Double: return -4119;
                    case XLFontUnderlineValues.SingleAccounting: return 4;
                    case XLFontUnderlineValues.DoubleAccounting: return 5;
                    default: return -4142;
                }
            }
        }

        // The text colour as Excel's BGR number; automatic is black (0).
        public object Color
        {
            get { return ExcelColor.ToBgr(cell_.Style.Font.FontColor, cell_, 0); }
        }
    }

    internal static class ExcelColor
    {
        // Red in the low byte, blue in the high one, as a double. Theme colours are resolved
        // through the workbook's theme and lightened or darkened by their tint; the system
        // colours 64 and 65 (automatic) give the fallback.
        internal static double ToBgr(XLColor color, IXLCell cell, int automatic)
        {
            System.Drawing.Color rgb;
            if (color == null)
            {
                return automatic;
            }
            if (color.ColorType == XLColorType.Theme)
            {
                rgb = cell.Worksheet.Workbook.Theme.ResolveThemeColor(color.ThemeColor).Color;
                rgb = Tint(rgb, color.ThemeTint);
            }
            else if (color.ColorType == XLColorType.Indexed && (color.Indexed == 64 || color.Indexed == 65))
            {
                return automatic;
            }
            else
            {
                rgb = color.Color;
            }
            return rgb.R | (rgb.G << 8) | (rgb.B << 16);
        }

        // A tint below 0 darkens the luminance by that share, above 0 lightens it towards white.
        private static System.Drawing.Color Tint(System.Drawing.Color rgb, double tint)
        {
            if (tint == 0)
            {
                return rgb;
            }
            double h = rgb.GetHue() / 360.0;
            double s = rgb.GetSaturation();
            double l = rgb.GetBrightness();
            l = tint < 0 ? l * (1 + tint) : l * (1 - tint) + tint;
            double q = l < 0.5 ? l * (1 + s) : l + s - l * s;
            double p = 2 * l - q;
            return System.Drawing.Color.FromArgb(
                Channel(p, q, h + 1.0 / 3), Channel(p, q, h), Channel(p, q, h - 1.0 / 3));
        }

        private static int Channel(double p, double q, double t)
        {
            if (t < 0) t += 1;
            if (t > 1) t -= 1;
            double v;
            if (t < 1.0 / 6) v = p + (q - p) * 6 * t;
            else if (t < 0.5) v = q;
            else if (t < 2.0 / 3) v = p + (q - p) * (2.0 / 3 - t) * 6;
            else v = p;
            return (int)Math.Round(Math.Max(0, Math.Min(1, v)) * 255);
        }
    }
}
