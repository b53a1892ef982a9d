// Stand-in for the SourceGrid/DevAge grid library, written from the calls TabelMainForm makes:
// the grid control. It draws the cells, selects with the mouse, resizes rows and columns from the
// headers, edits a cell in a RichTextBox placed over it, and exports a range as a bitmap.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SourceGrid
{
    public abstract class GridVirtual : ScrollableControl
    {
        private readonly Cells.Views.Cell defaultView_ = new Cells.Views.Cell();
        private BorderStyle borderStyle_ = BorderStyle.None;
        private Position anchor_ = Position.Empty;
        private bool dragging_;
        private int resizeColumn_ = -1, resizeRow_ = -1;
        private Cells.Cell editCell_;
        private System.Windows.Forms.RichTextBox editBox_;

        protected GridVirtual()
        {
            Rows = new GridRows(this);
            Columns = new GridColumns(this);
            Selection = new SourceGrid.Selection.SelectionBase(this);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true);
            AutoScroll = true;
        }

        public GridRows Rows { get; }
        public GridColumns Columns { get; }
        public SourceGrid.Selection.SelectionBase Selection { get; }
        /// <summary>
        /// Stored but never read: no click sorts the grid in this stub, unlike SourceGrid, which
        /// can sort by a click on a column header when this is on.
        /// </summary>
        public bool EnableSort { get; set; }
        public CellOptimizeMode OptimizeMode { get; set; }
        /// <summary>
        /// Stored but never read: a drag here always selects the rectangle of cells between the
        /// press and the pointer, widened to whole spans, whereas SourceGrid in Row or Column mode
        /// selects whole rows or columns.
        /// </summary>
        public GridSelectionMode SelectionMode { get; set; }
        /// <summary>
        /// Stored but never read, and this stub handles no keys on the grid itself, so arrow keys
        /// do not move the active cell, unlike SourceGrid, which acts on the keys these flags
        /// enable.
        /// </summary>
        public GridSpecialKeys SpecialKeys { get; set; }
        public string ToolTipText { get; set; } = "";

        public BorderStyle BorderStyle
        {
            get { return borderStyle_; }
            set { borderStyle_ = value; Invalidate(); }
        }

        public int RowsCount
        {
            get { return Rows.Count; }
            set { Rows.SetCount(value); }
        }

        public int ColumnsCount
        {
            get { return Columns.Count; }
            set { Columns.SetCount(value); }
        }

        /// <summary>The cell at the position (at a spanned position the span's cell), or null.</summary>
        public abstract Cells.ICellVirtual GetCell(int row, int column);

        public Cells.ICellVirtual GetCell(Position position) => GetCell(position.Row, position.Column);

        /// <summary>The position under a point in client coordinates, or Position.Empty.</summary>
        public Position PositionAtPoint(Point point)
        {
            int row = Rows.IndexAt(point.Y - AutoScrollPosition.Y), col = Columns.IndexAt(point.X - AutoScrollPosition.X);
            return row < 0 || col < 0 ? Position.Empty : new Position(row, col);
        }

        internal Range? WholeRange => Rows.Count == 0 || Columns.Count == 0
            ? (Range?)null : new Range(0, 0, Rows.Count - 1, Columns.Count - 1);

        internal Range SpanRange(Cells.Cell cell)
        {
            int r = cell.Row.Index, c = cell.Column.Index;
            return new Range(r, c, Math.Min(r + cell.RowSpan, Rows.Count) - 1, Math.Min(c + cell.ColumnSpan, Columns.Count) - 1);
        }

        /// <summary>The range's rectangle in content coordinates (before scrolling).</summary>
        internal Rectangle RangeBounds(Range r)
        {
            int x = Columns.Offset(r.Start.Column), y = Rows.Offset(r.Start.Row);
            return new Rectangle(x, y, Columns.Offset(r.End.Column + 1) - x, Rows.Offset(r.End.Row + 1) - y);
        }

        /// <summary>Grows the range until every spanned cell it touches lies wholly inside.</summary>
        internal Range ExpandToSpans(Range range)
        {
            for (bool grown = true; grown;)
            {
                grown = false;
                for (int i = range.Start.Row; i <= range.End.Row && !grown; i++)
                {
                    for (int j = range.Start.Column; j <= range.End.Column && !grown; j++)
                    {
                        Cells.Cell cell = GetCell(i, j) as Cells.Cell;
                        grown = cell != null && !range.Contains(SpanRange(cell));
                        range = grown ? range.Union(SpanRange(cell)) : range;
                    }
                }
            }
            return range;
        }

        internal virtual void OnStructureChanged(bool rows, int index, int delta)
        {
            Selection.Clamp();
            OnLayoutChanged();
        }

        internal virtual void OnSpanChanged() => Invalidate();

        internal void OnLayoutChanged()
        {
            AutoScrollMinSize = new Size(Columns.Offset(Columns.Count), Rows.Offset(Rows.Count));
            OnCellChanged(editCell_);
        }

        internal void OnCellChanged(Cells.Cell cell)
        {
            if (cell != null && cell == editCell_)
            {
                var look = cell.Look(Font);
                Rectangle r = RangeBounds(SpanRange(cell));
                r.Offset(AutoScrollPosition);
                editBox_.SetBounds(r.X, r.Y, Math.Max(1, r.Width - 1), Math.Max(1, r.Height - 1));
                editBox_.Font = look.Font;
                editBox_.ForeColor = look.Color;
                editBox_.BackColor = Color.FromArgb(255, (cell.View ?? defaultView_).BackColor);
                int start = editBox_.SelectionStart, length = editBox_.SelectionLength;
                editBox_.SelectAll();
                editBox_.SelectionAlignment = look.Align == StringAlignment.Near ? HorizontalAlignment.Left
                    : look.Align == StringAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Center;
                editBox_.Select(start, length);
            }
            Invalidate();
        }

        internal Bitmap Export(Range range)
        {
            Range? inside = WholeRange == null ? null : range.Intersect(WholeRange.Value);
            Rectangle r = inside == null ? Rectangle.Empty : RangeBounds(inside.Value);
            Bitmap bitmap = new Bitmap(Math.Max(1, r.Width), Math.Max(1, r.Height));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.TranslateTransform(-r.X, -r.Y);
                DrawRange(g, inside, r);
            }
            return bitmap;
        }

        private void DrawRange(Graphics g, Range? range, Rectangle clip)
        {
            HashSet<Cells.Cell> drawn = new HashSet<Cells.Cell>();
            Range all = range ?? new Range(0, 0, -1, -1);
            for (int i = all.Start.Row, y = Rows.Offset(i); range != null && i <= all.End.Row && y < clip.Bottom; y += Rows[i++].Height)
            {
                for (int j = all.Start.Column, x = Columns.Offset(j); j <= all.End.Column && x < clip.Right; x += Columns[j++].Width)
                {
                    Cells.Cell cell = GetCell(i, j) as Cells.Cell;
                    Rectangle rect = cell == null ? Rectangle.Empty : RangeBounds(SpanRange(cell));
                    if (cell != null && rect.IntersectsWith(clip) && drawn.Add(cell))
                        DrawCell(g, cell, rect);
                }
            }
        }

        private void DrawCell(Graphics g, Cells.Cell cell, Rectangle rect)
        {
            var look = cell.Look(Font);
            Cells.Views.IView view = cell.View ?? defaultView_;
            RectangleF area = new RectangleF(rect.X + 2, rect.Y + 1, rect.Width - 4, rect.Height - 2);
            GraphicsState state = g.Save();
            g.SetClip(rect, CombineMode.Intersect);
            using (SolidBrush back = new SolidBrush(view.BackColor), brush = new SolidBrush(look.Color))
            using (StringFormat format = new StringFormat())
            {
                // Text taller than the cell starts at the top, so its first line stays in sight.
                format.Alignment = look.Align;
                format.LineAlignment = g.MeasureString(look.Text, look.Font, (int)area.Width).Height > area.Height
                    ? StringAlignment.Near : Cells.Views.Cell.Vertical(view.TextAlignment);
                g.FillRectangle(back, rect);
                g.DrawString(look.Text, look.Font, brush, area, format);
            }
            view.Border?.Draw(g, rect);
            g.Restore(state);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle clip = e.ClipRectangle;
            DevAge.Drawing.BorderLine line = Selection.Border.Right;
            clip.Offset(-AutoScrollPosition.X, -AutoScrollPosition.Y);
            g.Clear(BackColor);
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            DrawRange(g, WholeRange, clip);
            using (SolidBrush shade = new SolidBrush(Color.FromArgb(60, SystemColors.Highlight)))
            using (Pen pen = new Pen(line.Color, Math.Max(1, line.Width)))
            {
                foreach (Rectangle r in Selection.Ranges.ConvertAll(RangeBounds))
                {
                    g.FillRectangle(shade, r);
                    g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
                }
            }
            g.ResetTransform();
            if (borderStyle_ != BorderStyle.None)
                ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }

        private void SelectTo(Position position)
        {
            Selection.ResetSelection(true);
            Selection.SelectRange(ExpandToSpans(new Range(anchor_, position)), true);
            Selection.ActivePosition = position;
        }

        /// <summary>Finds a column's right edge in the header row, or a row's bottom edge in the header column.</summary>
        private bool HitResize(Point client, out int column, out int row)
        {
            int x = client.X - AutoScrollPosition.X, y = client.Y - AutoScrollPosition.Y;
            column = WholeRange != null && y < Rows[0].Height ? Columns.EdgeAt(x) : -1;
            row = WholeRange != null && x < Columns[0].Width ? Rows.EdgeAt(y) : -1;
            return column >= 0 || row >= 0;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            EndEdit(true);
            Focus();
            Position pos = PositionAtPoint(e.Location);
            bool left = e.Button == MouseButtons.Left, shift = (ModifierKeys & Keys.Shift) != 0;
            dragging_ = left && !HitResize(e.Location, out resizeColumn_, out resizeRow_) && !pos.IsEmpty;
            if (dragging_ || !left && !pos.IsEmpty && !Selection.GetSelectionRegion().Contains(pos))
            {
                anchor_ = dragging_ && shift && WholeRange.Value.Contains(anchor_) ? anchor_ : pos;
                SelectTo(pos);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            int column, row;
            Position pos = PositionAtPoint(e.Location);
            if (resizeColumn_ >= 0)
                Columns[resizeColumn_].Width = Math.Max(4, e.X - AutoScrollPosition.X - Columns.Offset(resizeColumn_));
            else if (resizeRow_ >= 0)
                Rows[resizeRow_].Height = Math.Max(4, e.Y - AutoScrollPosition.Y - Rows.Offset(resizeRow_));
            else if (dragging_ && !pos.IsEmpty && !pos.SameAs(Selection.ActivePosition))
                SelectTo(pos);
            else if (!dragging_)
                Cursor = !HitResize(e.Location, out column, out row) ? Cursors.Default : column >= 0 ? Cursors.VSplit : Cursors.HSplit;
            base.OnMouseMove(e);
        }

        /// <summary>A click (press and release on one cell) opens the editor of a SingleClick cell.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            Cells.Cell cell = GetCell(PositionAtPoint(e.Location)) as Cells.Cell;
            bool click = dragging_ && cell != null && cell == GetCell(anchor_) && (ModifierKeys & Keys.Shift) == 0;
            // Only SingleClick opens an editor in this stub, so a cell set to DoubleClick, F2Key
            // or AnyKey is never edited, unlike SourceGrid, which honours each of those modes.
            if (click && cell.Editor != null && cell.Editor.EditableMode == EditableMode.SingleClick)
                StartEdit(cell);
            dragging_ = false;
            resizeColumn_ = resizeRow_ = -1;
            base.OnMouseUp(e);
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            EndEdit(true);
            Invalidate();
            base.OnScroll(se);
        }

        /// <summary>Shows the cell's editor over the cell; its text goes back to the cell when it closes.</summary>
        internal void StartEdit(Cells.Cell cell)
        {
            Cells.Editors.RichTextBox editor = cell.Editor as Cells.Editors.RichTextBox;
            // Only a RichTextBox editor is ever shown here, so a cell with any other kind of
            // editor cannot be edited, unlike SourceGrid, where every editor type opens over its
            // cell.
            if (editor != null && cell.Grid == this && cell != editCell_)
            {
                EndEdit(true);
                editCell_ = cell;
                editBox_ = editor.Control;
                editBox_.BorderStyle = System.Windows.Forms.BorderStyle.None;
                editBox_.Text = cell.ToString() == " " ? "" : cell.ToString();
                OnCellChanged(cell);
                editBox_.KeyDown += EditorKeyDown;
                editBox_.Leave += EditorLeave;
                Controls.Add(editBox_);
                editBox_.Focus();
                editBox_.Select(editBox_.TextLength, 0);
            }
        }

        /// <summary>Closes the editor. With commit its text replaces the cell's text; empty text becomes " ".</summary>
        internal void EndEdit(bool commit)
        {
            Cells.Cell cell = editCell_;
            System.Windows.Forms.RichTextBox box = editBox_;
            if (cell != null)
            {
                editCell_ = null;
                editBox_ = null;
                box.KeyDown -= EditorKeyDown;
                box.Leave -= EditorLeave;
                bool focused = box.Focused;
                string text = box.Text.Replace("\r", "").TrimEnd('\n');
                text = text.Length == 0 ? " " : text;
                Controls.Remove(box);
                if (commit && cell.Grid == this && text != cell.ToString())
                    cell.SetText(text);
                if (focused)
                    Focus();
                Invalidate();
            }
        }

        internal void CancelEdit(Cells.Cell cell)
        {
            if (cell != null && cell == editCell_)
                EndEdit(false);
        }

        private void EditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Enter && e.Control)
            {
                e.Handled = true;
                EndEdit(e.KeyCode == Keys.Enter);
            }
        }

        private void EditorLeave(object sender, EventArgs e) => EndEdit(true);
    }

    public class Grid : GridVirtual
    {
        private Cells.Cell[,] cover_;

        /// <summary>
        /// Set null to remove the cell at the position, or the span covering it. A cell set at a covered
        /// position stays hidden under the span.
        /// </summary>
        public Cells.ICell this[int row, int column]
        {
            get { return GetCell(row, column) as Cells.ICell; }
            set { SetCell(row, column, value as Cells.Cell); }
        }

        public override Cells.ICellVirtual GetCell(int row, int column)
        {
            if (row < 0 || column < 0 || row >= RowsCount || column >= ColumnsCount)
                return null;
            if (cover_ == null)
            {
                // Each cell at its own position, then each span over all the positions it covers.
                cover_ = new Cells.Cell[RowsCount, ColumnsCount];
                List<Cells.Cell> all = AllCells();
                all.ForEach(c => cover_[c.Row.Index, c.Column.Index] = c);
                foreach (Cells.Cell cell in all.FindAll(c => c.RowSpan > 1 || c.ColumnSpan > 1))
                {
                    Range r = SpanRange(cell);
                    for (int i = r.Start.Row; i <= r.End.Row; i++)
                    {
                        for (int j = r.Start.Column; j <= r.End.Column; j++)
                            cover_[i, j] = cell;
                    }
                }
            }
            return cover_[row, column];
        }

        private void SetCell(int row, int column, Cells.Cell cell)
        {
            Cells.Cell stored, old = GetCell(row, column) as Cells.Cell;
            if (row < 0 || column < 0 || row >= RowsCount || column >= ColumnsCount)
                throw new ArgumentOutOfRangeException(nameof(row), row + ";" + column);
            Rows[row].Cells.TryGetValue(Columns[column], out stored);
            // Without spans or moves only this position changes, so the map is patched, not rebuilt.
            bool simple = old == stored && (old == null || old.RowSpan * old.ColumnSpan == 1) && (cell == null || cell.Grid != this);
            Detach(cell == null ? old : null);
            Detach(stored);
            Detach(cell);
            if (cell != null)
            {
                cell.Grid = this;
                cell.Row = Rows[row];
                cell.Column = Columns[column];
                Rows[row].Cells[Columns[column]] = cell;
            }
            if (simple && cover_ != null)
                cover_[row, column] = cell;
            else
                cover_ = null;
            Invalidate();
        }

        private List<Cells.Cell> AllCells()
        {
            List<Cells.Cell> list = new List<Cells.Cell>();
            for (int i = 0; i < RowsCount; i++)
                list.AddRange(new List<Cells.Cell>(Rows[i].Cells.Values).FindAll(c => c.Column.Index >= 0));
            return list;
        }

        private void Detach(Cells.Cell cell)
        {
            Cells.Cell stored;
            if (cell != null && cell.Grid == this)
            {
                CancelEdit(cell);
                if (cell.Row.Cells.TryGetValue(cell.Column, out stored) && stored == cell)
                    cell.Row.Cells.Remove(cell.Column);
                cell.Grid = null;
                cell.RowSpan = cell.ColumnSpan = 1;
            }
        }

        internal override void OnStructureChanged(bool rows, int index, int delta)
        {
            // A span across an inserted or removed line grows or shrinks with it.
            foreach (Cells.Cell cell in AllCells())
            {
                int start = rows ? cell.Row.Index : cell.Column.Index, span = rows ? cell.RowSpan : cell.ColumnSpan;
                span = delta != 0 && start < index && start + span > index ? Math.Max(1, span + delta) : span;
                cell.RowSpan = rows ? span : cell.RowSpan;
                cell.ColumnSpan = rows ? cell.ColumnSpan : span;
            }
            for (int i = 0; i < RowsCount && !rows; i++)
                new List<ColumnInfo>(Rows[i].Cells.Keys).FindAll(c => c.Index < 0).ForEach(c => Rows[i].Cells.Remove(c));
            cover_ = null;
            base.OnStructureChanged(rows, index, delta);
        }

        internal override void OnSpanChanged()
        {
            cover_ = null;
            base.OnSpanChanged();
        }
    }
}
