using System.Drawing;
using System.IO;
using System.Xml;

namespace TabelEdit
{
    /// <summary>
    /// 表格文件 (.htb): the grid as plain XML. The root holds the line and back colours, then one
    /// row element per grid row (its height) and one column element per grid column (its width),
    /// headers included, then one cell element per data cell at its top-left position with its
    /// span, back colour and RTF value. Headers are numbered again when the file is read.
    /// </summary>
    public class ReadWriteXml
    {
        public void WriteInfoToXmlFile(string path, SourceGrid.Grid grid, int lineColor, int backColor)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement tabel = doc.CreateElement("tabel");
            doc.AppendChild(tabel);
            tabel.SetAttribute("lineColor", lineColor.ToString());
            tabel.SetAttribute("backColor", backColor.ToString());
            for (int i = 0; i < grid.RowsCount; i++)
            {
                Add(tabel, "row").SetAttribute("height", grid.Rows.GetHeight(i).ToString());
            }
            for (int j = 0; j < grid.ColumnsCount; j++)
            {
                Add(tabel, "column").SetAttribute("width", grid.Columns.GetWidth(j).ToString());
            }
            for (int i = 1; i < grid.RowsCount; i++)
            {
                for (int j = 1; j < grid.ColumnsCount; j++)
                {
                    // A merged cell answers at every position it covers: it is written once, at
                    // its origin, with the run of positions that answer with the same cell.
                    SourceGrid.Cells.RichTextBox cell = grid.GetCell(i, j) as SourceGrid.Cells.RichTextBox;
                    if (cell == null || cell.Row.Index != i || cell.Column.Index != j)
                    {
                        continue;
                    }
                    int rowSpan = 1;
                    int columnSpan = 1;
                    while (grid.GetCell(i + rowSpan, j) == cell)
                    {
                        rowSpan++;
                    }
                    while (grid.GetCell(i, j + columnSpan) == cell)
                    {
                        columnSpan++;
                    }
                    XmlElement element = Add(tabel, "cell");
                    element.SetAttribute("row", i.ToString());
                    element.SetAttribute("column", j.ToString());
                    element.SetAttribute("rowSpan", rowSpan.ToString());
                    element.SetAttribute("columnSpan", columnSpan.ToString());
                    element.SetAttribute("backColor", cell.View.BackColor.ToArgb().ToString());
                    element.InnerText = cell.Value.ToString();
                }
            }
            doc.Save(path);
        }

        /// <summary>
        /// Fills the emptied grid from the file and returns its line colour. A file that holds no
        /// table (a new area's, or a cleared one's " ") leaves the grid empty and gives white.
        /// </summary>
        public int AnalysisXmlFile(SourceGrid.Grid grid, string path)
        {
            if (!File.Exists(path) || File.ReadAllText(path).Trim().Length == 0)
            {
                return Color.White.ToArgb();
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlNodeList rows = doc.DocumentElement.SelectNodes("row");
            XmlNodeList columns = doc.DocumentElement.SelectNodes("column");
            int lineColor = Number(doc.DocumentElement, "lineColor");
            grid.ColumnsCount = columns.Count;
            for (int j = 0; j < columns.Count; j++)
            {
                grid.Columns.SetWidth(j, Number(columns[j], "width"));
            }
            for (int i = 0; i < rows.Count; i++)
            {
                grid.Rows.Insert(i);
                grid.Rows.SetHeight(i, Number(rows[i], "height"));
            }
            for (int i = 0; i < rows.Count && columns.Count > 0; i++)
            {
                grid[i, 0] = i == 0 ? new SourceGrid.Cells.Header(null) : new TabelRowHeader(i.ToString());
            }
            for (int j = 1; j < columns.Count && rows.Count > 0; j++)
            {
                grid[0, j] = new TabelColumnHeader(j.ToString());
            }
            foreach (XmlElement element in doc.DocumentElement.SelectNodes("cell"))
            {
                int row = Number(element, "row");
                int column = Number(element, "column");
                SourceGrid.Cells.Views.RichTextBox view = new SourceGrid.Cells.Views.RichTextBox();
                view.BackColor = Color.FromArgb(Number(element, "backColor"));
                view.Border = new DevAge.Drawing.RectangleBorder(
                    new DevAge.Drawing.BorderLine(Color.FromArgb(lineColor)),
                    new DevAge.Drawing.BorderLine(Color.FromArgb(lineColor)));
                SourceGrid.Cells.Editors.RichTextBox editor = new SourceGrid.Cells.Editors.RichTextBox();
                editor.EditableMode = SourceGrid.EditableMode.SingleClick;
                editor.Control.Multiline = true;
                grid[row, column] = new SourceGrid.Cells.RichTextBox(new DevAge.Windows.Forms.RichText(element.InnerText));
                grid[row, column].Editor = editor;
                grid[row, column].View = view;
                grid[row, column].SetSpan(Number(element, "rowSpan"), Number(element, "columnSpan"));
            }
            return lineColor;
        }

        private static XmlElement Add(XmlElement parent, string name)
        {
            return (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
        }

        private static int Number(XmlNode node, string name)
        {
            return int.Parse(node.Attributes[name].Value);
        }
    }
}
