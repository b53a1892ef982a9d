// Stand-in for the SourceGrid/DevAge grid library, written from the calls TabelMainForm makes:
// positions and ranges, rows and columns, the selection and the image exporter.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevAge.Drawing;

namespace SourceGrid
{
    public enum CellOptimizeMode { Default, ForRows, ForColumns }

    public enum GridSelectionMode { Cell, Row, Column }

    /// <summary>Kept for the callers; the grid has no keyboard navigation.</summary>
    [Flags]
    public enum GridSpecialKeys { None = 0, Tab = 1, Arrows = 2, PageDownUp = 4, Enter = 8, Escape = 16, Control = 32, Shift = 64 }

    /// <summary>SingleClick: a click on the cell opens its editor.</summary>
    public enum EditableMode { None, SingleClick }

    public struct Position
    {
        public static readonly Position Empty = new Position(-1, -1);

        public Position(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; }
        public int Column { get; }
        public bool IsEmpty => Row < 0 || Column < 0;
        public bool SameAs(Position p) => p.Row == Row && p.Column == Column;
        public override string ToString() => Row + ";" + Column;
    }

    public class PositionCollection : List<Position>
    {
    }

    /// <summary>A rectangle of positions, both ends included.</summary>
    public struct Range
    {
        public Range(int startRow, int startCol, int endRow, int endCol)
        {
            Start = new Position(Math.Min(startRow, endRow), Math.Min(startCol, endCol));
            End = new Position(Math.Max(startRow, endRow), Math.Max(startCol, endCol));
        }

        public Range(Position start, Position end) : this(start.Row, start.Column, end.Row, end.Column)
        {
        }

        public Position Start { get; }
        public Position End { get; }
        public bool Contains(Range r) => Contains(r.Start) && Contains(r.End);
        public bool Contains(Position p) => p.Row >= Start.Row && p.Row <= End.Row && p.Column >= Start.Column && p.Column <= End.Column;

        public Range Union(Range r)
        {
            return new Range(Math.Min(Start.Row, r.Start.Row), Math.Min(Start.Column, r.Start.Column),
                Math.Max(End.Row, r.End.Row), Math.Max(End.Column, r.End.Column));
        }

        /// <summary>The overlap of both ranges, or null when they do not overlap.</summary>
        public Range? Intersect(Range r)
        {
            int r0 = Math.Max(Start.Row, r.Start.Row), c0 = Math.Max(Start.Column, r.Start.Column);
            int r1 = Math.Min(End.Row, r.End.Row), c1 = Math.Min(End.Column, r.End.Column);
            return r0 <= r1 && c0 <= c1 ? new Range(r0, c0, r1, c1) : (Range?)null;
        }
    }

    /// <summary>A set of ranges. Each position is listed once, row by row, so a spanned cell once per position.</summary>
    public class RangeRegion
    {
        private readonly List<Range> ranges_;

        public RangeRegion(IEnumerable<Range> ranges)
        {
            ranges_ = new List<Range>(ranges);
        }

        public bool Contains(Position p) => ranges_.Exists(r => r.Contains(p));
        public int[] GetRowsIndex() => Indexes(r => r.Start.Row, r => r.End.Row);
        public int[] GetColumnsIndex() => Indexes(r => r.Start.Column, r => r.End.Column);

        public PositionCollection GetCellsPositions()
        {
            SortedSet<long> keys = new SortedSet<long>();
            foreach (Range r in ranges_)
            {
                for (int i = r.Start.Row; i <= r.End.Row; i++)
                {
                    for (int j = r.Start.Column; j <= r.End.Column; j++)
                        keys.Add(((long)i << 32) | (uint)j);
                }
            }
            PositionCollection list = new PositionCollection();
            list.AddRange(new List<long>(keys).ConvertAll(k => new Position((int)(k >> 32), (int)(k & 0xffffffff))));
            return list;
        }

        private int[] Indexes(Func<Range, int> first, Func<Range, int> last)
        {
            SortedSet<int> set = new SortedSet<int>();
            ranges_.ForEach(r => set.UnionWith(System.Linq.Enumerable.Range(first(r), last(r) - first(r) + 1)));
            return new List<int>(set).ToArray();
        }
    }

    public abstract class LineInfo
    {
        internal GridVirtual Grid;
        internal int Size;

        public int Index { get; internal set; }

        internal void SetSize(int size)
        {
            Size = Math.Max(0, size);
            Grid?.OnLayoutChanged();
        }
    }

    public class RowInfo : LineInfo
    {
        /// <summary>The cells whose top-left position is in this row, by column.</summary>
        internal readonly Dictionary<ColumnInfo, Cells.Cell> Cells = new Dictionary<ColumnInfo, Cells.Cell>();

        public int Height { get { return Size; } set { SetSize(value); } }
    }

    public class ColumnInfo : LineInfo
    {
        public int Width { get { return Size; } set { SetSize(value); } }
    }

    /// <summary>Rows or columns in order. Cells belong to their row and column objects and move with them.</summary>
    public abstract class LineCollection<T> where T : LineInfo, new()
    {
        private readonly List<T> list_ = new List<T>();
        private readonly GridVirtual grid_;
        private readonly bool rows_;

        internal LineCollection(GridVirtual grid, bool rows)
        {
            grid_ = grid;
            rows_ = rows;
        }

        public int Count => list_.Count;
        public T this[int index] => list_[index];
        public void Insert(int index) => Change(index, 1, () => list_.Insert(index, new T { Grid = grid_, Size = rows_ ? 25 : 50 }));
        public void Remove(int index) => Change(index, -1, () => { list_[index].Index = -1; list_.RemoveAt(index); });
        public void Clear() => Change(-1, 0, () => { list_.ForEach(info => info.Index = -1); list_.Clear(); });

        /// <summary>Takes the line out at from and puts it back at to; the lines between shift by one.</summary>
        public void Move(int from, int to) => Change(-1, 0, () => { T info = list_[from]; list_.RemoveAt(from); list_.Insert(to, info); });

        internal void SetCount(int count)
        {
            while (Count != Math.Max(0, count))
            {
                if (Count < count)
                    Insert(Count);
                else
                    Remove(Count - 1);
            }
        }

        internal int Offset(int index)
        {
            int sum = 0;
            for (int i = 0; i < index && i < list_.Count; i++)
                sum += list_[i].Size;
            return sum;
        }

        /// <summary>The line at a content coordinate, or -1.</summary>
        internal int IndexAt(int at) => list_.FindIndex(info => at >= Offset(info.Index) && at < Offset(info.Index + 1));

        /// <summary>The line whose far edge is within 3 pixels of a content coordinate, or -1.</summary>
        internal int EdgeAt(int at) => list_.FindLastIndex(info => Math.Abs(at - Offset(info.Index + 1)) <= 3);

        private void Change(int index, int delta, Action change)
        {
            grid_.EndEdit(true);
            change();
            for (int i = 0; i < list_.Count; i++)
                list_[i].Index = i;
            grid_.OnStructureChanged(rows_, index, delta);
        }
    }

    public class GridRows : LineCollection<RowInfo>
    {
        internal GridRows(GridVirtual grid) : base(grid, true)
        {
        }

        public int GetHeight(int row) => this[row].Height;
        public void SetHeight(int row, int height) => this[row].Height = height;
    }

    public class GridColumns : LineCollection<ColumnInfo>
    {
        internal GridColumns(GridVirtual grid) : base(grid, false)
        {
        }

        public int GetWidth(int column) => this[column].Width;
        public void SetWidth(int column, int width) => this[column].Width = width;
    }
}

namespace SourceGrid.Selection
{
    public class SelectionBase
    {
        private readonly GridVirtual grid_;
        private RectangleBorder border_;

        internal SelectionBase(GridVirtual grid)
        {
            grid_ = grid;
            BorderLine line = new BorderLine(Color.FromArgb(0, 120, 215), 2);
            border_ = new RectangleBorder(line, line);
        }

        /// <summary>The outline drawn round the selected ranges (in the right line's colour and width).</summary>
        public RectangleBorder Border
        {
            get { return border_; }
            set { border_ = value; grid_.Invalidate(); }
        }

        /// <summary>The position last clicked or focused.</summary>
        public Position ActivePosition { get; set; } = Position.Empty;

        internal List<Range> Ranges { get; } = new List<Range>();

        public RangeRegion GetSelectionRegion() => new RangeRegion(Ranges);

        public void ResetSelection(bool mantainFocus)
        {
            Ranges.Clear();
            ActivePosition = mantainFocus ? ActivePosition : Position.Empty;
            grid_.Invalidate();
        }

        /// <summary>Adds the part of the range inside the grid; with select false drops the ranges it touches.</summary>
        public void SelectRange(Range range, bool select)
        {
            Range? inside = grid_.WholeRange == null ? null : range.Intersect(grid_.WholeRange.Value);
            Ranges.RemoveAll(r => !select && r.Intersect(range) != null);
            if (select && inside != null)
                Ranges.Add(inside.Value);
            grid_.Invalidate();
        }

        /// <summary>Selects the whole row, header column included; ignored outside the grid.</summary>
        public void FocusRow(int row) => Focus(new Position(row, 0), new Range(row, 0, row, grid_.Columns.Count - 1));

        /// <summary>Selects the whole column, header row included; ignored outside the grid.</summary>
        public void FocusColumn(int column) => Focus(new Position(0, column), new Range(0, column, grid_.Rows.Count - 1, column));

        private void Focus(Position position, Range range)
        {
            if (grid_.WholeRange != null && grid_.WholeRange.Value.Contains(position))
            {
                ResetSelection(false);
                SelectRange(range, true);
                ActivePosition = position;
            }
        }

        internal void Clamp()
        {
            Range? all = grid_.WholeRange;
            List<Range?> kept = Ranges.ConvertAll(r => all == null ? null : r.Intersect(all.Value)).FindAll(r => r != null);
            Ranges.Clear();
            Ranges.AddRange(kept.ConvertAll(r => r.Value));
            ActivePosition = all != null && all.Value.Contains(ActivePosition) ? ActivePosition : Position.Empty;
        }
    }
}

namespace SourceGrid.Exporter
{
    public class Image
    {
        /// <summary>Draws the range (backgrounds, borders, text) at the grid's column widths and row heights.</summary>
        public Bitmap Export(GridVirtual grid, Range range) => grid.Export(range);
    }
}
