/*
 * These tests drive the table area editor of the running program the way a user does. AddTable
 * builds a screen, scene, frame and table area, which puts the table editor in the right panel.
 * Each test then works through the editor's toolbar items, grid and numeric fields, which
 * App.Field finds by name, and through dialogs, which Dialog finds among the open forms by type
 * name. Modal dialogs are opened with Begin, so the test thread can answer them, and results are
 * polled with Until. Every read of a form or control goes through App.Ui. The static dir_ folder
 * is shared by the tests that write files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;
using Zenrotro.Data;
using Zenrotro.Plugin;

namespace Zenrotro.Tests
{
    /// <summary>
    /// Table areas (014 TabelEdit and its Table plug-in) in the started program: the table editor
    /// in the right panel, used through its toolbar, its dialogs and its grid as the user does.
    /// </summary>
    public class TableTests : IClassFixture<ProgramExit>
    {
        /// <summary>
        /// Includes NonPublic because the OnMouseDown and OnMouseUp methods of Control, which Mouse
        /// calls, are protected.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// Static, so one folder per test run; the "N" format gives 32 hex digits without hyphens.
        /// Each test that writes files creates it first.
        /// </summary>
        private static readonly string dir_ = Path.Combine(Path.GetTempPath(), "zenrotro-table-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Looked up on every use from the first area plug-in of type "Table", so it always gives
        /// that plug-in's client form. First throws if no such plug-in is loaded.
        /// </summary>
        private static Form Editor
        {
            get { return PluginManager.Instance.GetAreaPlugin().First(p => p.Type == "Table").NodeClient.Client; }
        }

        /// <summary>
        /// Reread on every call, so it gives whatever grid the editor holds at the time.
        /// </summary>
        private static SourceGrid.Grid Grid1
        {
            get { return App.Field<SourceGrid.Grid>(Editor, "grid1"); }
        }

        /// <summary>
        /// Evaluates done through App.Ui every 50 ms. The deadline is checked only after a false
        /// result, so a done that turns true late still counts on its last try. Past 15 s the test
        /// fails with "timed out".
        /// </summary>
        private static void Until(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!App.Ui(done))
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// The open form (a dialog) whose type has this name.
        /// </summary>
        private static Form Dialog(string type)
        {
            Form form = null;
            // The lambda assigns form while it tests it, so the form found on the successful poll
            // is the one returned. Hidden forms with the same type name are skipped.
            Until(() => (form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type && f.Visible)) != null);
            return form;
        }

        private static void Click(string item)
        {
            // Meant for items whose handler returns without a modal dialog, because the call waits
            // until the handler ends.
            App.Ui(() => App.Field<ToolStripItem>(Editor, item).PerformClick());
        }

        /// <summary>
        /// Clicks a toolbar button that opens a modal dialog, without waiting for it.
        /// </summary>
        private static void Begin(string item)
        {
            App.Begin(() => App.Field<ToolStripItem>(Editor, item).PerformClick());
        }

        /// <summary>
        /// Clicks the colour button and picks the colour in Mono's colour dialog.
        /// </summary>
        private static void PickColor(string item, Color color)
        {
            // Begin must come first so the colour dialog is open for App.ColorDialog to answer.
            Begin(item);
            App.ColorDialog(color);
        }

        /// <summary>
        /// A new 256 x 128 screen > scene > frame (as in ContentTests) with a table area added by
        /// the Table command; the area is selected, so its editor is in the right panel.
        /// </summary>
        private static Node AddTable()
        {
            // Each AddNode call is followed by reading SelectedNode.Tag, so the new node ends up
            // selected and the next one is added under it. The 256 x 128 size set here is what the
            // preview test's page size and page count rely on.
            return App.Ui(() =>
            {
                HTreeView tree = App.Main.NodeView;
                tree.AddNode(PluginManager.Instance.GetControllerPlugin()[0]);
                Controller screen = (Controller)tree.SelectedNode.Tag;
                screen.Width = 256;
                screen.Height = 128;
                tree.AddNode(PluginManager.Instance.GetScenePlugin().First(p => p.Type == "Scene"));
                tree.AddNode(PluginManager.Instance.GetFramePlugin()[0]);
                // Clicked on the output window after the frame is added and before the table area
                // is added.
                App.Field<ToolStripMenuItem>(ShowWindow.Instance, "fullScreenSize").PerformClick();
                tree.AddNode(PluginManager.Instance.GetAreaPlugin().First(p => p.Type == "Table"));
                return (Node)tree.SelectedNode.Tag;
            });
        }

        /// <summary>
        /// "New Tabel" and its dialog.
        /// </summary>
        private static void NewTabel(int rows, int columns)
        {
            // The grid has a header row and a header column, so a table of rows x columns ends
            // with rows + 1 grid rows. For example, 3 x 4 gives 4 rows and 5 columns.
            Begin("newbuilt");
            Form dialog = Dialog("AddTabel");
            App.Ui(() =>
            {
                App.Field<NumericUpDown>(dialog, "rowCount_").Value = rows;
                App.Field<NumericUpDown>(dialog, "columnCount_").Value = columns;
                dialog.AcceptButton.PerformClick();
            });
            Until(() => Grid1.RowsCount == rows + 1);
        }

        /// <summary>
        /// Resetting first leaves only the given range selected. The commands that follow act on
        /// this selection.
        /// </summary>
        private static void Select(int row, int column, int end_row, int end_column)
        {
            App.Ui(() =>
            {
                Grid1.Selection.ResetSelection(false);
                Grid1.Selection.SelectRange(new SourceGrid.Range(row, column, end_row, end_column), true);
            });
        }

        /// <summary>
        /// Calls the protected down and up handlers with the same left-button arguments, in grid
        /// client coordinates, making one click without real input.
        /// </summary>
        private static void Mouse(SourceGrid.Grid grid, int x, int y)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            typeof(Control).GetMethod("OnMouseDown", Any).Invoke(grid, new object[] { e });
            typeof(Control).GetMethod("OnMouseUp", Any).Invoke(grid, new object[] { e });
        }

        /// <summary>
        /// A click on the cell opens its editor; the text is typed and a click on the corner
        /// closes it.
        /// </summary>
        private static void Type(int row, int column, string text)
        {
            App.Ui(() =>
            {
                SourceGrid.Grid grid = Grid1;
                // The click point is 5 px inside the cell: the widths of columns before it and the
                // heights of rows before it are summed. For row 1, column 1 that is (width(0) + 5,
                // height(0) + 5).
                Mouse(grid, Enumerable.Range(0, column).Sum(i => grid.Columns.GetWidth(i)) + 5, Enumerable.Range(0, row).Sum(i => grid.Rows.GetHeight(i)) + 5);
                // Single requires that the click opened exactly one RichTextBox editor. The click
                // at (1, 1) lands in the header corner and ends the edit.
                grid.Controls.OfType<RichTextBox>().Single().Text = text;
                Mouse(grid, 1, 1);
            });
        }

        private static string Text(int row, int column)
        {
            return App.Ui(() => Grid1[row, column].ToString());
        }

        private static SourceGrid.Cells.RichTextBox Cell(int row, int column)
        {
            // The cast throws if the cell is not a rich text cell.
            return (SourceGrid.Cells.RichTextBox)Grid1.GetCell(row, column);
        }

        private static int Border(int row, int column)
        {
            // Compared as ARGB ints because Color equality also compares names, so Color.Red and
            // an equal unnamed colour differ.
            return ((DevAge.Drawing.RectangleBorder)Cell(row, column).View.Border).Right.Color.ToArgb();
        }

        /// <summary>
        /// Does not wait for the change; callers poll RowsCount or ColumnsCount.
        /// </summary>
        private static void Insert(bool rows, int count)
        {
            Begin("addTabel");
            Form dialog = Dialog("InsertTabelInfo");
            App.Ui(() =>
            {
                App.Field<RadioButton>(dialog, rows ? "insertRows_" : "insertColumns_").Checked = true;
                App.Field<NumericUpDown>(dialog, "count_").Value = count;
                dialog.AcceptButton.PerformClick();
            });
        }

        private static void Delete(bool rows)
        {
            Begin("Deletetabel");
            Form dialog = Dialog("DeleteTabelInfo");
            App.Ui(() =>
            {
                App.Field<RadioButton>(dialog, rows ? "deleteRows_" : "deleteColumns_").Checked = true;
                dialog.AcceptButton.PerformClick();
            });
        }

        [Fact]
        public void AddedTableAreaShowsEditorAndMakesNewTable()
        {
            Node table = AddTable();
            Assert.Equal("Table", table.Type);
            Assert.True(App.Ui(() => Editor.Visible && Editor.Parent == App.Field<SplitContainer>(App.Main, "splitContainer1").Panel2));
            // A new table area starts with no grid rows until New Tabel is used.
            Assert.Equal(0, App.Ui(() => Grid1.RowsCount));

            NewTabel(3, 4);
            Assert.Equal(5, App.Ui(() => Grid1.ColumnsCount));
            // Header cells hold their numbers: column 4's header is "4" and row 3's header is "3".
            // An empty cell reads as one space.
            Assert.Equal("4", Text(0, 4));
            Assert.Equal("3", Text(3, 0));
            Assert.Equal(" ", Text(3, 4));

            // a second New asks first; cancelling its dialog keeps the table
            Begin("newbuilt");
            // The confirmation comes before the AddTabel dialog, so it is answered before Dialog
            // waits for that dialog.
            App.CloseDialog(DialogResult.Yes, 5000);
            Form dialog = Dialog("AddTabel");
            App.Ui(() => dialog.CancelButton.PerformClick());
            Until(() => !dialog.Visible);
            // Still 3 rows plus the header row.
            Assert.Equal(4, App.Ui(() => Grid1.RowsCount));
        }

        [Fact]
        public void CellsAreTypedMergedSplitMovedAndFormatted()
        {
            AddTable();
            NewTabel(3, 4);
            Type(1, 1, "a1");
            Type(2, 1, "a2");
            Assert.Equal("a1", Text(1, 1));

            Select(1, 1, 1, 2);
            Begin("mergeCellsButto");
            // Merging shows a message containing "Merge cells". The merge takes effect only after
            // OK, so it is polled. Merged positions share one cell object.
            Assert.Contains("Merge cells", App.CloseDialog(DialogResult.OK, 5000));
            Until(() => Grid1.GetCell(1, 2) == Grid1.GetCell(1, 1));
            Click("splitCellsbutto");
            // Splitting gives each position its own cell again, and the text stays in the first
            // one.
            Assert.True(App.Ui(() => Grid1.GetCell(1, 2) != Grid1.GetCell(1, 1)));
            Assert.Equal("a1", Text(1, 1));
            // the split cells are drawn with the table's line colour
            Assert.Equal(Color.White.ToArgb(), App.Ui(() => Border(1, 2)));
            Type(1, 2, "b1");

            // a row and a column inserted at the selection, then deleted again
            Select(2, 1, 2, 1);
            // A row inserted at row 2 pushes "a2" from row 2 to row 3. The tests select again
            // before each command instead of relying on the selection a command leaves.
            Insert(true, 1);
            Until(() => Grid1.RowsCount == 5);
            Assert.Equal(" ", Text(2, 1));
            Assert.Equal("a2", Text(3, 1));
            Select(2, 1, 2, 1);
            Delete(true);
            Until(() => Grid1.RowsCount == 4);
            Assert.Equal("a2", Text(2, 1));
            Select(1, 2, 1, 2);
            Insert(false, 1);
            Until(() => Grid1.ColumnsCount == 6);
            // Inserting a column at column 2 moves "b1" to column 3; deleting it moves "b1" back.
            Assert.Equal("b1", Text(1, 3));
            Select(1, 2, 1, 2);
            Delete(false);
            Until(() => Grid1.ColumnsCount == 5);
            Assert.Equal("b1", Text(1, 2));

            // the moved row or column stays selected for the move back
            Select(1, 1, 1, 1);
            // Row 1 and row 2 swap. The move up works without a new Select because the moved row
            // keeps the selection.
            Click("movedownrow");
            Assert.Equal("a2", Text(1, 1));
            Assert.Equal("a1", Text(2, 1));
            Click("moveuprow");
            Assert.Equal("a1", Text(1, 1));
            Select(1, 1, 1, 1);
            // Columns 1 and 2 swap, putting "b1" at column 1.
            Click("moveright");
            Assert.Equal("b1", Text(1, 1));
            Assert.Equal("a1", Text(1, 2));
            Click("moveleft");
            Assert.Equal("a1", Text(1, 1));

            Select(1, 1, 1, 1);
            // a family other than the one shown, so the choice is a change
            ToolStripComboBox fonts = App.Field<ToolStripComboBox>(Editor, "toolStripComboBoxFont");
            // First throws if the list holds only the family already shown.
            string family = App.Ui(() => fonts.Items.Cast<string>().First(f => f != (string)fonts.SelectedItem));
            App.Ui(() => fonts.SelectedItem = family);
            App.Ui(() => App.Field<ToolStripComboBox>(Editor, "toolStripComboBoxSize").SelectedItem = "14");
            Click("toolStripButtonFontBold");
            Click("toolStripButtonFontItalic");
            Click("toolStripButtonUnderline");
            // All three style buttons, the size and the family must show up on the selected cell's
            // SelectionFont together.
            Font font = App.Ui(() => Cell(1, 1).SelectionFont);
            Assert.Equal(family, font.Name);
            Assert.Equal(14f, font.Size);
            Assert.True(font.Bold && font.Italic && font.Underline);

            Color green = Color.FromArgb(0, 255, 0);
            PickColor("toolStripButtonTextColor", green);
            // Polled because the colour dialog is answered while the click is still running.
            Until(() => Cell(1, 1).SelectionColor.ToArgb() == green.ToArgb());
            PickColor("toolStripButtonbackgrundcolor", Color.Red);
            Until(() => Cell(1, 1).View.BackColor.ToArgb() == Color.Red.ToArgb());
            PickColor("toolStripButton1", Color.Blue);
            // This button colours the lines of the whole table, so a far corner cell (3, 4) and
            // the selected cell (1, 1) are both checked.
            Until(() => Border(3, 4) == Color.Blue.ToArgb() && Border(1, 1) == Color.Blue.ToArgb());

            Click("toolStripButtonAlignRight");
            Assert.Equal(DevAge.Drawing.ContentAlignment.MiddleRight, App.Ui(() => Cell(1, 1).View.TextAlignment));
            App.Ui(() => App.Field<NumericUpDown>(Editor, "numericwidth").Value = 80);
            App.Ui(() => App.Field<NumericUpDown>(Editor, "numericheight").Value = 40);
            // The width and height fields resize the column and row of the selected cell, here
            // column 1 and row 1.
            Assert.Equal(80, App.Ui(() => Grid1.Columns.GetWidth(1)));
            Assert.Equal(40, App.Ui(() => Grid1.Rows.GetHeight(1)));
            Click("backgroundtransparent");
            // The same back colour that the Excel test expects for a cell with no fill.
            Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), App.Ui(() => Cell(1, 1).View.BackColor.ToArgb()));
        }

        /// <summary>
        /// Shared by the reload after Save and the import of the copy, so both paths must restore
        /// text, merge, back colour and column width.
        /// </summary>
        private static void AssertSavedTable()
        {
            Assert.Equal("saved", Text(1, 1));
            Assert.True(App.Ui(() => Grid1.GetCell(2, 2) == Grid1.GetCell(2, 1)));
            Assert.Equal(Color.Red.ToArgb(), App.Ui(() => Cell(2, 1).View.BackColor.ToArgb()));
            Assert.Equal(70, App.Ui(() => Grid1.Columns.GetWidth(2)));
        }

        [Fact]
        public void TableIsSavedSavedAsClearedAndImported()
        {
            Directory.CreateDirectory(dir_);
            Node table = AddTable();
            // The area's table file is read from its attribute before any table exists. Save
            // writes to this path.
            string file = table.GetAttribute2String("tabelFilePath");
            NewTabel(2, 2);
            Type(1, 1, "saved");
            Select(2, 1, 2, 2);
            Begin("mergeCellsButto");
            App.CloseDialog(DialogResult.OK, 5000);
            Until(() => Grid1.GetCell(2, 2) == Grid1.GetCell(2, 1));
            PickColor("toolStripButtonbackgrundcolor", Color.Red);
            Until(() => Cell(2, 1).View.BackColor.ToArgb() == Color.Red.ToArgb());
            Select(1, 2, 1, 2);
            App.Ui(() => App.Field<NumericUpDown>(Editor, "numericwidth").Value = 70);

            Click("toolStripButtonSaveTabel");
            Assert.Contains("saved", File.ReadAllText(file));
            // selected again, the area loads its table from the file
            TreeNode tree_node = App.Ui(() => table.tree_node_);
            // Selecting the parent and then the node again makes the editor load the table back
            // from the file.
            App.Ui(() => App.Main.NodeView.SelectedNode = tree_node.Parent);
            App.Ui(() => App.Main.NodeView.SelectedNode = tree_node);
            AssertSavedTable();

            string copy = Path.Combine(dir_, "copy.htb");
            Begin("Saveto");
            // Save To shows a file dialog, which App.FileDialog answers; the file appears only
            // after that, so it is polled.
            App.FileDialog(copy);
            Until(() => File.Exists(copy));

            Begin("ClearTabel");
            App.CloseDialog(DialogResult.Yes, 5000);
            Until(() => Grid1.RowsCount == 0);
            // Clearing also writes a single space to the table file and empties the page image
            // list.
            Assert.Equal(" ", File.ReadAllText(file));
            Assert.Empty(App.Ui(() => table.Lists["TabelImage_list"]));

            Begin("importtabel");
            App.FileDialog(copy);
            // 2 table rows plus the header row.
            Until(() => Grid1.RowsCount == 3);
            AssertSavedTable();
        }

        [Fact]
        public void ExcelSheetWithMergedAndColouredCellsIsImported()
        {
            Directory.CreateDirectory(dir_);
            string file = Path.Combine(dir_, "sheet.xlsx");
            using (XLWorkbook book = new XLWorkbook())
            {
                IXLWorksheet sheet = book.AddWorksheet("Sheet1");
                sheet.Cell(1, 1).Value = "Name";
                sheet.Cell(1, 1).Style.Font.Bold = true;
                sheet.Cell(1, 1).Style.Font.FontColor = XLColor.Red;
                sheet.Cell(1, 2).Value = "Value";
                sheet.Cell(1, 2).Style.Fill.BackgroundColor = XLColor.Yellow;
                sheet.Cell(2, 1).Value = "merged";
                sheet.Range(2, 1, 2, 2).Merge();
                // A backslash and braces, characters RTF reserves, must come back as typed.
                sheet.Cell(3, 1).Value = @"x\{y}";
                book.SaveAs(file);
            }
            AddTable();
            Begin("importexcel");
            App.FileDialog(file);
            // The used sheet range is 3 x 2, which gives 4 grid rows and 3 grid columns.
            Until(() => Grid1.RowsCount == 4);

            Assert.Equal(3, App.Ui(() => Grid1.ColumnsCount));
            Assert.Equal("Name", Text(1, 1));
            Assert.True(App.Ui(() => Cell(1, 1).SelectionFont.Bold));
            Assert.Equal(Color.Red.ToArgb(), App.Ui(() => Cell(1, 1).SelectionColor.ToArgb()));
            Assert.Equal(Color.Yellow.ToArgb(), App.Ui(() => Cell(1, 2).View.BackColor.ToArgb()));
            Assert.True(App.Ui(() => Grid1.GetCell(2, 2) == Grid1.GetCell(2, 1)));
            Assert.Equal("merged", Text(2, 1));
            Assert.Equal(@"x\{y}", Text(3, 1));
            // white is the transparent colour key
            Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), App.Ui(() => Cell(3, 1).View.BackColor.ToArgb()));
        }

        [Fact]
        public void PreviewPagesShowTableAndPlayingHandsThemToRenderer()
        {
            Node table = AddTable();
            NewTabel(6, 2);
            Type(1, 1, "page");
            Click("PreviewtoolStripButton");
            // six rows of 25 pixels make two pages of the 128 pixels high area
            List<string> pages = App.Ui(() => table.Lists["TabelImage_list"].Select(h => h["filename"].ToString()).ToList());
            Assert.Equal(2, pages.Count);
            Assert.All(pages, p => Assert.StartsWith(Path.GetFullPath(HAppConfig.WorkDir() + "TabelImage"), p));
            // Reading the bytes into a MemoryStream keeps the Bitmap from holding the page file
            // open.
            using (Bitmap page = new Bitmap(new MemoryStream(File.ReadAllBytes(pages[0]))))
            {
                Assert.Equal(new Size(256, 128), page.Size);
                // Expected pixel colours on the left edge of the first page.
                Assert.Equal(Color.White.ToArgb(), page.GetPixel(0, 10).ToArgb());
                Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), page.GetPixel(3, 4).ToArgb());
                // the text of cell 1,1
                Assert.Contains(Enumerable.Range(2, 46).SelectMany(x => Enumerable.Range(3, 20).Select(y => page.GetPixel(x, y))), c => c.R > 128);
            }

            App.Ui(() =>
            {
                // Set on the area before Play; tree_node_.Parent.Parent is the scene, which is
                // selected so that Play starts there.
                table.SetAttribute("disp_effects", 0);
                table.SetAttribute("clear_effects", 0);
                table.SetAttribute("hold_interval", 1);
                App.Main.NodeView.SelectedNode = table.tree_node_.Parent.Parent;
                App.Main.PlayBtn.PerformClick();
            });
            // Collects every page index seen on the frame's area render while it has a picture
            // session.
            HashSet<int> shown = new HashSet<int>();
            try
            {
                TreeNode frame = App.Ui(() => table.tree_node_.Parent);
                // Polls every 10 ms for up to 10 s and stops early once two distinct indexes are
                // seen. The final assert checks what was collected.
                DateTime end = DateTime.Now.AddSeconds(10);
                while (shown.Count < 2 && DateTime.Now < end)
                {
                    App.Ui(() =>
                    {
                        // Either lookup can be null before playback has built the render, so
                        // nothing is recorded until both exist.
                        object frame_render = ((Hashtable)App.Get(ShowWindow.Instance, "render_list_"))[frame];
                        object render = frame_render == null ? null : App.Get(frame_render, "area_render_");
                        if (render != null && (IntPtr)App.Get(render, "picture_session_") != IntPtr.Zero)
                        {
                            // 1 once the first page is handed over, 0 once the last one is
                            shown.Add((int)App.Get(render, "curren_index_"));
                        }
                    });
                    Thread.Sleep(10);
                }
            }
            finally
            {
                // Stop runs even when a read throws, so playback does not continue past this test.
                App.Ui(() => App.Main.StopBtn.PerformClick());
            }
            // Sorted, so the order in which the indexes were seen does not matter.
            Assert.Equal(new[] { 0, 1 }, shown.OrderBy(i => i));
        }
    }
}
