// Stand-in for the SourceGrid/DevAge grid library, written from the calls TabelMainForm makes:
// cells (plain, header, rich text), their views (colours, border, alignment) and the rich-text editor.
using System;
using System.Drawing;
using DevAge.Drawing;
using ContentAlignment = DevAge.Drawing.ContentAlignment;

namespace SourceGrid.Cells
{
    public interface ICellVirtual
    {
        Views.IView View { get; set; }
        Editors.EditorBase Editor { get; set; }
    }

    public interface ICell : ICellVirtual
    {
        RowInfo Row { get; }
        ColumnInfo Column { get; }
        object Value { get; set; }
        void SetSpan(int rowSpan, int columnSpan);
    }

    public class Cell : ICell
    {
        private Views.IView view_;
        private object value_;
        internal GridVirtual Grid;
        internal int RowSpan = 1, ColumnSpan = 1;

        public Cell(object value)
        {
            value_ = value;
        }

        /// <summary>The row and column of the cell's top-left position; they move with the cell.</summary>
        public RowInfo Row { get; internal set; }
        public ColumnInfo Column { get; internal set; }
        public Editors.EditorBase Editor { get; set; }

        public Views.IView View
        {
            get { return view_; }
            set { view_ = value; (value as Views.Cell)?.Attach(this); Changed(); }
        }

        public virtual object Value
        {
            get { return value_; }
            set { value_ = value; Changed(); }
        }

        /// <summary>Covers rowSpan rows and columnSpan columns from this cell, itself included.</summary>
        public void SetSpan(int rowSpan, int columnSpan)
        {
            RowSpan = Math.Max(1, rowSpan);
            ColumnSpan = Math.Max(1, columnSpan);
            Grid?.OnSpanChanged();
        }

        public override string ToString() => value_ == null ? "" : value_.ToString();

        /// <summary>The text, font, colour and horizontal alignment the cell is drawn with.</summary>
        internal virtual (string Text, Font Font, Color Color, StringAlignment Align) Look(Font gridFont)
        {
            return (ToString(), gridFont, View != null ? View.ForeColor : Color.Black,
                Views.Cell.Horizontal(View != null ? View.TextAlignment : ContentAlignment.MiddleCenter));
        }

        internal virtual void SetText(string text) => Value = text;
        internal void Changed() => Grid?.OnCellChanged(this);
    }

    public class Header : Cell
    {
        public Header(object value) : base(value)
        {
            BorderLine line = new BorderLine(Color.DimGray);
            View = new Views.Cell { BackColor = Color.Gainsboro, Border = new RectangleBorder(line, line) };
        }
    }

    /// <summary>A cell whose Value is an RTF string; ToString gives the plain text. The Selection members act on all of it.</summary>
    public class RichTextBox : Cell
    {
        private string rtf_ = "";
        private RtfFormat format_;
        private Font font_;

        public RichTextBox(DevAge.Windows.Forms.RichText value) : base(null)
        {
            Value = value;
            View = new Views.RichTextBox();
        }

        public override object Value
        {
            get { return rtf_; }
            set { SetRtf(value == null ? "" : value.ToString()); }
        }

        internal RtfFormat Format => format_ ?? (format_ = RtfFormat.Parse(rtf_));

        /// <summary>The font of the whole text; setting null changes nothing.</summary>
        public Font SelectionFont
        {
            get { return font_ ?? (font_ = Format.CreateFont()); }
            set { Apply(f => f.SetFont(value ?? f.CreateFont())); }
        }

        public Color SelectionColor
        {
            get { return Format.Color; }
            set { Apply(f => f.Color = value); }
        }

        public void SelectionBold() => Apply(f => f.Bold = !f.Bold);
        public void SelectionItalic() => Apply(f => f.Italic = !f.Italic);
        public void SelectionUnderline() => Apply(f => f.Underline = !f.Underline);
        public override string ToString() => Format.Text;
        internal override void SetText(string text) => Apply(f => f.Text = text);
        internal void SetAlignment(StringAlignment align) => Apply(f => f.Align = align);

        internal override (string Text, Font Font, Color Color, StringAlignment Align) Look(Font gridFont)
        {
            return (Format.Text, SelectionFont, Format.Color, Format.Align);
        }

        private void SetRtf(string rtf)
        {
            rtf_ = rtf;
            format_ = null;
            font_ = null;
            Grid?.CancelEdit(this);
            Changed();
        }

        private void Apply(Action<RtfFormat> change)
        {
            change(Format);
            rtf_ = Format.Write();
            font_ = null;
            Changed();
        }
    }
}

namespace SourceGrid.Cells.Views
{
    public interface IView
    {
        Color BackColor { get; set; }
        Color ForeColor { get; set; }
        IBorder Border { get; set; }
        ContentAlignment TextAlignment { get; set; }
    }

    public class Cell : IView
    {
        private ContentAlignment alignment_ = ContentAlignment.MiddleCenter;
        private SourceGrid.Cells.Cell owner_;

        public Color BackColor { get; set; } = Color.White;
        public Color ForeColor { get; set; } = Color.Black;
        public IBorder Border { get; set; } = new RectangleBorder(new BorderLine(Color.Gray), new BorderLine(Color.Gray));

        /// <summary>
        /// The vertical part is used when drawing. On a rich-text cell the horizontal part goes into the
        /// cell's RTF as its paragraph alignment, so it is kept with the value.
        /// </summary>
        public ContentAlignment TextAlignment
        {
            get { return alignment_; }
            set { alignment_ = value; (owner_ as SourceGrid.Cells.RichTextBox)?.SetAlignment(Horizontal(value)); }
        }

        internal void Attach(SourceGrid.Cells.Cell owner) => owner_ = owner;
        internal static StringAlignment Horizontal(ContentAlignment a) => (StringAlignment)((int)a % 3);
        internal static StringAlignment Vertical(ContentAlignment a) => (StringAlignment)((int)a / 3);
    }

    public class RichTextBox : Cell
    {
    }
}

namespace SourceGrid.Cells.Editors
{
    public abstract class EditorBase
    {
        public EditableMode EditableMode { get; set; } = EditableMode.SingleClick;
    }

    /// <summary>Edits a cell's text in a RichTextBox that the grid places over the cell.</summary>
    public class RichTextBox : EditorBase
    {
        public System.Windows.Forms.RichTextBox Control { get; } = new System.Windows.Forms.RichTextBox();
    }
}
