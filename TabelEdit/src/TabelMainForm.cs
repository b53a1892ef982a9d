/*
 * A singleton form, not a top-level window, that edits one table area's table at a time in grid1.
 * Row 0 and column 0 hold numbered headers, and the other positions hold rich-text cells, some of
 * them spanning several positions. LoadEditTabelFile switches the form to a node: it saves pending
 * edits for the previous node, resets the colours, fills the grid from the node's table file
 * through ReadWriteXml and exports page images if the node has none. Most handlers first read the
 * selection into poss_ with Returnposition, or into the start and end fields with
 * GetRowAndColIndex, then change cells and set edit_symbol_ and node_.AttributeIsChanged, so that
 * SaveFile later writes the grid back to loadFilePath. ExportTabelIMage renders the grid without
 * headers and cuts it into area-sized pages, whose paths go into the node's "TabelImage_list".
 * init_symbol_ and numerValueChanged_symbol stop the combo and numeric handlers from writing back
 * values the form is only displaying.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
namespace TabelEdit
{
    public class TabelMainForm:System.Windows.Forms.Form
    {
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripButtonFontBold;
        private System.Windows.Forms.ToolStripButton toolStripButtonFontItalic;
        private System.Windows.Forms.ToolStripButton toolStripButtonUnderline;
        private System.Windows.Forms.ToolStripButton toolStripButtonLeftJustifying;
        private System.Windows.Forms.ToolStripButton toolStripButtonmiddle;
        private System.Windows.Forms.ToolStripButton toolStripButtonAlignRight;
        private System.Windows.Forms.ToolStripButton toolStripButtonTextColor;
        private System.Windows.Forms.ToolStripButton toolStripButtonbackgrundcolor;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxFont;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxSize;
        /// <summary>
        /// This is the only copy of the table while it is edited. SaveFile and the other writers
        /// serialise it, and ExportTabelIMage renders it into the page images.
        /// </summary>
        private SourceGrid.Grid grid1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ContextMenuStrip RightClickMenu;
        private System.Windows.Forms.ToolStripMenuItem mergeCellsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem splitCellsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripButton newbuilt;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton PreviewtoolStripButton;
        private System.Windows.Forms.ToolStripButton addTabel;
        private System.Windows.Forms.ToolStripButton Deletetabel;
        private System.Windows.Forms.ToolStripButton ClearTabel;
        private System.Windows.Forms.ToolStripButton moveuprow;
        private System.Windows.Forms.ToolStripButton movedownrow;
        private System.Windows.Forms.ToolStripButton moveleft;
        private System.Windows.Forms.ToolStripButton moveright;
        /// <summary>
        /// The toolbar merge and split buttons share their click handlers with the matching
        /// context-menu items, so both routes run the same checks.
        /// </summary>
        private System.Windows.Forms.ToolStripButton mergeCellsButto;
        private System.Windows.Forms.ToolStripButton splitCellsbutto;
        private ToolStripButton importexcel;
        private ToolStripButton importtabel;
        private ToolStripMenuItem moveup;
        private ToolStripMenuItem movedown;
        private ToolStripMenuItem itemmoveleft;
        private ToolStripMenuItem itemmoveright;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// This button paints the selected cells with the (1,2,3) back colour. colorKey also starts
        /// with that value, and new cells get it too.
        /// </summary>
        private ToolStripButton backgroundtransparent;
        private ToolStripButton Saveto;
        private ToolStripButton toolStripButtonSaveTabel;
        private System.Windows.Forms.Label labelw;
        /// <summary>
        /// numericwidth and numericheight show the clicked cell's size and also resize the selected
        /// columns or rows. grid1_MouseClick clamps what it shows to their ranges.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericwidth;
        private System.Windows.Forms.NumericUpDown numericheight;
        private System.Windows.Forms.Label labelh;
        private IContainer components=null;
        /// <summary>
        /// This disposes the designer container and then hides the form. instance_ is not cleared
        /// here, so Instance keeps handing out this same object afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container owns the two context menus, which InitializeComponent creates with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            this.Hide();
        }
        /// <summary>
        /// RightClickMenu's items are later moved into the menu SetRightMenue builds.
        /// contextMenuStrip1 is used only for an empty grid. The numeric defaults 50 and 25 match
        /// ColumnWidth and RowHieght.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabelEdit.TabelMainForm));
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.newbuilt = new System.Windows.Forms.ToolStripButton();
            this.importexcel = new System.Windows.Forms.ToolStripButton();
            this.importtabel = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveTabel = new System.Windows.Forms.ToolStripButton();
            this.Saveto = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFontBold = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFontItalic = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUnderline = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLeftJustifying = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonmiddle = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAlignRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTextColor = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonbackgrundcolor = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBoxFont = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBoxSize = new System.Windows.Forms.ToolStripComboBox();
            this.grid1 = new SourceGrid.Grid();
            this.RightClickMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mergeCellsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitCellsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveup = new System.Windows.Forms.ToolStripMenuItem();
            this.movedown = new System.Windows.Forms.ToolStripMenuItem();
            this.itemmoveleft = new System.Windows.Forms.ToolStripMenuItem();
            this.itemmoveright = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.moveuprow = new System.Windows.Forms.ToolStripButton();
            this.movedownrow = new System.Windows.Forms.ToolStripButton();
            this.moveleft = new System.Windows.Forms.ToolStripButton();
            this.moveright = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mergeCellsButto = new System.Windows.Forms.ToolStripButton();
            this.splitCellsbutto = new System.Windows.Forms.ToolStripButton();
            this.addTabel = new System.Windows.Forms.ToolStripButton();
            this.backgroundtransparent = new System.Windows.Forms.ToolStripButton();
            this.Deletetabel = new System.Windows.Forms.ToolStripButton();
            this.ClearTabel = new System.Windows.Forms.ToolStripButton();
            this.PreviewtoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.labelw = new System.Windows.Forms.Label();
            this.numericwidth = new System.Windows.Forms.NumericUpDown();
            this.numericheight = new System.Windows.Forms.NumericUpDown();
            this.labelh = new System.Windows.Forms.Label();
            this.toolStrip2.SuspendLayout();
            this.RightClickMenu.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericwidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericheight)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newbuilt,
            this.importexcel,
            this.importtabel,
            this.toolStripButtonSaveTabel,
            this.Saveto,
            this.toolStripButtonFontBold,
            this.toolStripButtonFontItalic,
            this.toolStripButtonUnderline,
            this.toolStripButtonLeftJustifying,
            this.toolStripButtonmiddle,
            this.toolStripButtonAlignRight,
            this.toolStripButtonTextColor,
            this.toolStripButton1,
            this.toolStripButtonbackgrundcolor,
            this.toolStripComboBoxFont,
            this.toolStripComboBoxSize});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(541, 29);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // newbuilt
            // 
            this.newbuilt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newbuilt.Image = global::TabelEdit.Resource1.new_file;
            this.newbuilt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newbuilt.Name = "newbuilt";
            this.newbuilt.Size = new System.Drawing.Size(23, 26);
            this.newbuilt.Text = "New Table";
            this.newbuilt.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // importexcel
            // 
            this.importexcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.importexcel.Image = ((System.Drawing.Image)(resources.GetObject("importexcel.Image")));
            this.importexcel.Name = "importexcel";
            this.importexcel.Size = new System.Drawing.Size(23, 26);
            this.importexcel.Text = "Import Excel";
            this.importexcel.Click += new System.EventHandler(this.importexcel_Click);
            // 
            // importtabel
            // 
            this.importtabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.importtabel.Image = global::TabelEdit.Resource1.table;
            this.importtabel.Name = "importtabel";
            this.importtabel.Size = new System.Drawing.Size(23, 26);
            this.importtabel.Text = "Import Table";
            this.importtabel.Click += new System.EventHandler(this.importtabel_Click);
            // 
            // toolStripButtonSaveTabel
            // 
            this.toolStripButtonSaveTabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSaveTabel.Image = global::TabelEdit.Resource1.save;
            this.toolStripButtonSaveTabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSaveTabel.Name = "toolStripButtonSaveTabel";
            this.toolStripButtonSaveTabel.Size = new System.Drawing.Size(23, 26);
            this.toolStripButtonSaveTabel.Text = "Save to table";
            this.toolStripButtonSaveTabel.Click += new System.EventHandler(this.toolStripButtonSaveTabel_Click);
            // 
            // Saveto
            // 
            this.Saveto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Saveto.Image = global::TabelEdit.Resource1.Saveas;
            this.Saveto.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Saveto.Name = "Saveto";
            this.Saveto.Size = new System.Drawing.Size(23, 26);
            this.Saveto.Text = "Save As";
            this.Saveto.Click += new System.EventHandler(this.Saveto_Click);
            // 
            // toolStripButtonFontBold
            // 
            this.toolStripButtonFontBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFontBold.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFontBold.Image")));
            this.toolStripButtonFontBold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFontBold.Name = "toolStripButtonFontBold";
            this.toolStripButtonFontBold.Size = new System.Drawing.Size(23, 26);
            this.toolStripButtonFontBold.Text = "Bold";
            this.toolStripButtonFontBold.Click += new System.EventHandler(this.toolStripButtonFontBold_Click);
            // 
            // toolStripButtonFontItalic
            // 
            this.toolStripButtonFontItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFontItalic.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFontItalic.Image")));
            this.toolStripButtonFontItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFontItalic.Name = "toolStripButtonFontItalic";
            this.toolStripButtonFontItalic.Size = new System.Drawing.Size(23, 26);
            this.toolStripButtonFontItalic.Text = "Italic";
            this.toolStripButtonFontItalic.Click += new System.EventHandler(this.toolStripButtonFontItalic_Click);
            // 
            // toolStripButtonUnderline
            // 
            this.toolStripButtonUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUnderline.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonUnderline.Image")));
            this.toolStripButtonUnderline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUnderline.Name = "toolStripButtonUnderline";
            this.toolStripButtonUnderline.Size = new System.Drawing.Size(23, 26);
            this.toolStripButtonUnderline.Text = "Underline";
            this.toolStripButtonUnderline.Click += new System.EventHandler(this.toolStripButtonUnderline_Click);
            // 
            // toolStripButtonLeftJustifying
            // 
            this.toolStripButtonLeftJustifying.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLeftJustifying.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLeftJustifying.Image")));
            this.toolStripButtonLeftJustifying.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLeftJustifying.Name = "toolStripButtonLeftJustifying";
            this.toolStripButtonLeftJustifying.Size = new System.Drawing.Size(23, 26);
            this.toolStripButtonLeftJustifying.Text = "Left Justifying";
            this.toolStripButtonLeftJustifying.Click += new System.EventHandler(this.toolStripButtonLeftJustifying_Click);
            // 
            // toolStripButtonmiddle
            // 
            this.toolStripButtonmiddle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonmiddle.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonmiddle.Image")));
            this.toolStripButtonmiddle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonmiddle.Name = "toolStripButtonmiddle";
            this.toolStripButtonmiddle.Size = new System.Drawing.Size(23, 26);
            this.toolStripButtonmiddle.Text = "Middle";
            this.toolStripButtonmiddle.Click += new System.EventHandler(this.toolStripButtonmiddle_Click);
            // 
            // toolStripButtonAlignRight
            // 
            this.toolStripButtonAlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAlignRight.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAlignRight.Image")));
            this.toolStripButtonAlignRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAlignRight.Name = "toolStripButtonAlignRight";
            this.toolStripButtonAlignRight.Size = new System.Drawing.Size(23, 26);
            this.toolStripButtonAlignRight.Text = "Align Right";
            this.toolStripButtonAlignRight.Click += new System.EventHandler(this.toolStripButtonAlignRight_Click);
            // 
            // toolStripButtonTextColor
            // 
            this.toolStripButtonTextColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTextColor.Image = global::TabelEdit.Resource1.textcolor;
            this.toolStripButtonTextColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTextColor.Name = "toolStripButtonTextColor";
            this.toolStripButtonTextColor.Size = new System.Drawing.Size(23, 26);
            this.toolStripButtonTextColor.Text = "Set Text Color";
            this.toolStripButtonTextColor.Click += new System.EventHandler(this.toolStripButtonTextColor_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::TabelEdit.Resource1.lineColor;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 26);
            this.toolStripButton1.Text = "Line Color";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButtonbackgrundcolor
            // 
            this.toolStripButtonbackgrundcolor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonbackgrundcolor.Image = global::TabelEdit.Resource1.bcolor;
            this.toolStripButtonbackgrundcolor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonbackgrundcolor.Name = "toolStripButtonbackgrundcolor";
            this.toolStripButtonbackgrundcolor.Size = new System.Drawing.Size(23, 26);
            this.toolStripButtonbackgrundcolor.Text = "Set Tabel Backgrund Color";
            this.toolStripButtonbackgrundcolor.Click += new System.EventHandler(this.toolStripButtonbackgrundcolor_Click);
            // 
            // toolStripComboBoxFont
            // 
            this.toolStripComboBoxFont.AutoSize = false;
            this.toolStripComboBoxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxFont.Name = "toolStripComboBoxFont";
            this.toolStripComboBoxFont.Size = new System.Drawing.Size(120, 25);
            this.toolStripComboBoxFont.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxFont_SelectedIndexChanged);
            // 
            // toolStripComboBoxSize
            // 
            this.toolStripComboBoxSize.AutoSize = false;
            this.toolStripComboBoxSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxSize.DropDownWidth = 45;
            this.toolStripComboBoxSize.Name = "toolStripComboBoxSize";
            this.toolStripComboBoxSize.Size = new System.Drawing.Size(50, 25);
            this.toolStripComboBoxSize.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxSize_SelectedIndexChanged);
            // 
            // grid1
            // 
            this.grid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grid1.ColumnsCount = 20;
            this.grid1.ContextMenuStrip = this.RightClickMenu;
            this.grid1.EnableSort = true;
            this.grid1.Location = new System.Drawing.Point(0, 49);
            this.grid1.Name = "grid1";
            this.grid1.OptimizeMode = SourceGrid.CellOptimizeMode.ForRows;
            this.grid1.SelectionMode = SourceGrid.GridSelectionMode.Cell;
            this.grid1.Size = new System.Drawing.Size(505, 411);
            this.grid1.SpecialKeys = SourceGrid.GridSpecialKeys.None;
            this.grid1.TabIndex = 6;
            this.grid1.TabStop = true;
            this.grid1.ToolTipText = "";
            this.grid1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grid1_MouseDoubleClick);
            this.grid1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grid1_MouseClick);
            this.grid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid1_MouseDown);
            this.grid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grid1_MouseUp);
            // 
            // RightClickMenu
            // 
            this.RightClickMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.mergeCellsToolStripMenuItem,
            this.splitCellsToolStripMenuItem,
            this.moveup,
            this.movedown,
            this.itemmoveleft,
            this.itemmoveright,
            this.toolStripMenuItem7,
            this.toolStripMenuItem1});
            this.RightClickMenu.Name = "RightClickMenu";
            this.RightClickMenu.Size = new System.Drawing.Size(187, 202);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem2.Image")));
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(186, 22);
            this.toolStripMenuItem2.Text = "Insert Tabel";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // mergeCellsToolStripMenuItem
            // 
            this.mergeCellsToolStripMenuItem.Image = global::TabelEdit.Resource1.combinetab;
            this.mergeCellsToolStripMenuItem.Name = "mergeCellsToolStripMenuItem";
            this.mergeCellsToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.mergeCellsToolStripMenuItem.Text = "Merge cells";
            this.mergeCellsToolStripMenuItem.Click += new System.EventHandler(this.mergeCellsButto_Click);
            // 
            // splitCellsToolStripMenuItem
            // 
            this.splitCellsToolStripMenuItem.Image = global::TabelEdit.Resource1.splittab;
            this.splitCellsToolStripMenuItem.Name = "splitCellsToolStripMenuItem";
            this.splitCellsToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.splitCellsToolStripMenuItem.Text = "Split cells";
            this.splitCellsToolStripMenuItem.Click += new System.EventHandler(this.splitCellsbutto_Click);
            // 
            // moveup
            // 
            this.moveup.Image = global::TabelEdit.Resource1.move_up;
            this.moveup.Name = "moveup";
            this.moveup.Size = new System.Drawing.Size(186, 22);
            this.moveup.Text = "Move up Row";
            this.moveup.Click += new System.EventHandler(this.moveuprow_Click);
            // 
            // movedown
            // 
            this.movedown.Image = global::TabelEdit.Resource1.move_down;
            this.movedown.Name = "movedown";
            this.movedown.Size = new System.Drawing.Size(186, 22);
            this.movedown.Text = "Move down row";
            this.movedown.Click += new System.EventHandler(this.movedownrow_Click);
            // 
            // itemmoveleft
            // 
            this.itemmoveleft.Image = global::TabelEdit.Resource1.move__left;
            this.itemmoveleft.Name = "itemmoveleft";
            this.itemmoveleft.Size = new System.Drawing.Size(186, 22);
            this.itemmoveleft.Text = "Move left colume";
            this.itemmoveleft.Click += new System.EventHandler(this.moveleft_Click);
            // 
            // itemmoveright
            // 
            this.itemmoveright.Image = global::TabelEdit.Resource1.move_right;
            this.itemmoveright.Name = "itemmoveright";
            this.itemmoveright.Size = new System.Drawing.Size(186, 22);
            this.itemmoveright.Text = "Move right colume";
            this.itemmoveright.Click += new System.EventHandler(this.moveright_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Image = global::TabelEdit.Resource1.bcolor;
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(186, 22);
            this.toolStripMenuItem7.Text = "Background Color";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripButtonbackgrundcolor_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Image = global::TabelEdit.Resource1.Deletetab;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(186, 22);
            this.toolStripMenuItem1.Text = "Delete Tabel";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.Deletetabel_Click);
            // 
            // colorDialog1
            // 
            this.colorDialog1.Color = System.Drawing.Color.Gray;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.toolStripMenuItem10});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 70);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Image = global::TabelEdit.Resource1.inportExcel;
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem8.Text = "Import Excel";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.importexcel_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Image = global::TabelEdit.Resource1.table;
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem9.Text = "Import Tabel";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.importtabel_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Image = global::TabelEdit.Resource1.new_file;
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem10.Text = "New Tabel";
            this.toolStripMenuItem10.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.moveuprow,
            this.movedownrow,
            this.moveleft,
            this.moveright,
            this.toolStripSeparator2,
            this.mergeCellsButto,
            this.splitCellsbutto,
            this.addTabel,
            this.backgroundtransparent,
            this.Deletetabel,
            this.ClearTabel,
            this.PreviewtoolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(1, 26);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(310, 25);
            this.toolStrip1.TabIndex = 1;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // moveuprow
            // 
            this.moveuprow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveuprow.Image = ((System.Drawing.Image)(resources.GetObject("moveuprow.Image")));
            this.moveuprow.Name = "moveuprow";
            this.moveuprow.Size = new System.Drawing.Size(23, 22);
            this.moveuprow.Text = "Move up Row";
            this.moveuprow.Click += new System.EventHandler(this.moveuprow_Click);
            // 
            // movedownrow
            // 
            this.movedownrow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.movedownrow.Image = ((System.Drawing.Image)(resources.GetObject("movedownrow.Image")));
            this.movedownrow.Name = "movedownrow";
            this.movedownrow.Size = new System.Drawing.Size(23, 22);
            this.movedownrow.Text = "Move down row";
            this.movedownrow.Click += new System.EventHandler(this.movedownrow_Click);
            // 
            // moveleft
            // 
            this.moveleft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveleft.Image = ((System.Drawing.Image)(resources.GetObject("moveleft.Image")));
            this.moveleft.Name = "moveleft";
            this.moveleft.Size = new System.Drawing.Size(23, 22);
            this.moveleft.Text = "Move left colume";
            this.moveleft.Click += new System.EventHandler(this.moveleft_Click);
            // 
            // moveright
            // 
            this.moveright.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveright.Image = ((System.Drawing.Image)(resources.GetObject("moveright.Image")));
            this.moveright.Name = "moveright";
            this.moveright.Size = new System.Drawing.Size(23, 22);
            this.moveright.Text = "Move right colume";
            this.moveright.Click += new System.EventHandler(this.moveright_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // mergeCellsButto
            // 
            this.mergeCellsButto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mergeCellsButto.Image = ((System.Drawing.Image)(resources.GetObject("mergeCellsButto.Image")));
            this.mergeCellsButto.Name = "mergeCellsButto";
            this.mergeCellsButto.Size = new System.Drawing.Size(23, 22);
            this.mergeCellsButto.Text = "Merge cells";
            this.mergeCellsButto.Click += new System.EventHandler(this.mergeCellsButto_Click);
            // 
            // splitCellsbutto
            // 
            this.splitCellsbutto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.splitCellsbutto.Image = ((System.Drawing.Image)(resources.GetObject("splitCellsbutto.Image")));
            this.splitCellsbutto.Name = "splitCellsbutto";
            this.splitCellsbutto.Size = new System.Drawing.Size(23, 22);
            this.splitCellsbutto.Text = "Split cells";
            this.splitCellsbutto.Click += new System.EventHandler(this.splitCellsbutto_Click);
            // 
            // addTabel
            // 
            this.addTabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addTabel.Image = ((System.Drawing.Image)(resources.GetObject("addTabel.Image")));
            this.addTabel.Name = "addTabel";
            this.addTabel.Size = new System.Drawing.Size(23, 22);
            this.addTabel.Text = "Insert table";
            this.addTabel.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // backgroundtransparent
            // 
            this.backgroundtransparent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.backgroundtransparent.Image = global::TabelEdit.Resource1.Transparent;
            this.backgroundtransparent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.backgroundtransparent.Name = "backgroundtransparent";
            this.backgroundtransparent.Size = new System.Drawing.Size(23, 22);
            this.backgroundtransparent.Text = "Background Transparent";
            this.backgroundtransparent.Click += new System.EventHandler(this.backgroundtransparent_Click);
            // 
            // Deletetabel
            // 
            this.Deletetabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Deletetabel.Image = ((System.Drawing.Image)(resources.GetObject("Deletetabel.Image")));
            this.Deletetabel.Name = "Deletetabel";
            this.Deletetabel.Size = new System.Drawing.Size(23, 22);
            this.Deletetabel.Text = "Delete table";
            this.Deletetabel.Click += new System.EventHandler(this.Deletetabel_Click);
            // 
            // ClearTabel
            // 
            this.ClearTabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ClearTabel.Image = ((System.Drawing.Image)(resources.GetObject("ClearTabel.Image")));
            this.ClearTabel.Name = "ClearTabel";
            this.ClearTabel.Size = new System.Drawing.Size(23, 22);
            this.ClearTabel.Text = "Clear table";
            this.ClearTabel.Click += new System.EventHandler(this.ClearTabel_Click);
            // 
            // PreviewtoolStripButton
            // 
            this.PreviewtoolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.PreviewtoolStripButton.Image =global::TabelEdit.Resource1.Preview;
            this.PreviewtoolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PreviewtoolStripButton.Name = "PreviewtoolStripButton";
            this.PreviewtoolStripButton.Size = new System.Drawing.Size(56, 22);
            this.PreviewtoolStripButton.Text = "Preview";
            this.PreviewtoolStripButton.Click += new System.EventHandler(this.PreviewtoolStripButton_Click);
            // 
            // labelw
            // 
            this.labelw.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelw.AutoSize = true;
            this.labelw.Location = new System.Drawing.Point(314, 32);
            this.labelw.Name = "labelw";
            this.labelw.Size = new System.Drawing.Size(35, 12);
            this.labelw.TabIndex = 2;
            this.labelw.Text = "Width";
            this.labelw.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericwidth
            // 
            this.numericwidth.Location = new System.Drawing.Point(355, 27);
            this.numericwidth.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericwidth.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.numericwidth.Name = "numericwidth";
            this.numericwidth.Size = new System.Drawing.Size(38, 21);
            this.numericwidth.TabIndex = 3;
            this.numericwidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericwidth.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericwidth.ValueChanged += new System.EventHandler(this.numericwidth_ValueChanged);
            // 
            // numericheight
            // 
            this.numericheight.Location = new System.Drawing.Point(445, 27);
            this.numericheight.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numericheight.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericheight.Name = "numericheight";
            this.numericheight.Size = new System.Drawing.Size(47, 21);
            this.numericheight.TabIndex = 5;
            this.numericheight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericheight.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.numericheight.ValueChanged += new System.EventHandler(this.numericheight_ValueChanged);
            // 
            // labelh
            // 
            this.labelh.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelh.AutoSize = true;
            this.labelh.Location = new System.Drawing.Point(399, 32);
            this.labelh.Name = "labelh";
            this.labelh.Size = new System.Drawing.Size(41, 12);
            this.labelh.TabIndex = 4;
            this.labelh.Text = "Height";
            this.labelh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TabelMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(509, 459);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.labelh);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.numericwidth);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.labelw);
            this.Controls.Add(this.numericheight);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TabelMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Table";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.RightClickMenu.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericwidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericheight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// startRowIndex and startColIndex are the origin row and column of the cell at the first
        /// selected rich-text position. For a merged cell that is its top-left corner, not the spot
        /// that was clicked.
        /// </summary>
        private int startRowIndex;
        private int startColIndex;
        /// <summary>
        /// This counts selected positions, not cells. A selected 2 by 3 merged cell gives 6, which
        /// split divides by the merged width to get the number of rows to rebuild.
        /// </summary>
        private int allTabelCount;
        /// <summary>
        /// endRowIndex and endColIndex are the origin of the cell at the last selected position.
        /// Merge spans from start to end, and split needs start and end to be equal.
        /// </summary>
        private int endRowIndex;
        private int endColIndex;
        /// <summary>
        /// This is the content size of the frame that holds the current node, set in
        /// LoadEditTabelFile and SetArea. Preview pages are cut to this size.
        /// </summary>
        public System.Drawing.Size areaSize;
        /// <summary>
        /// Made on first access. Because TopLevel is false, the form has to be placed inside a
        /// parent control to be shown.
        /// </summary>
        public static TabelMainForm instance_=null;
        /// <summary>
        /// TabelClient hands this same form to the host for every table area. Switching areas
        /// therefore reuses it, and LoadEditTabelFile swaps its node, file path and colours.
        /// </summary>
        public static TabelMainForm Instance
        {
            get
            {
                if (instance_ == null)
                {
                    instance_ = new TabelMainForm();
                }
                return instance_;
            }
        }
        /// <summary>
        /// Every label is looked up under "TabelPlugin" using its English text. Image-only buttons
        /// show Text as their tooltip when no ToolTipText is set.
        /// </summary>
        public void WindowTranslated()
        {
            // The constructor calls this, so the labels follow the language that is active when
            // the form is first made.
            this.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Edit Tabel");
            importexcel.ToolTipText = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Import Excel");
            importtabel.ToolTipText = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Import Tabel");
            this.newbuilt.ToolTipText = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "New Tabel");
            this.addTabel.ToolTipText = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Insert Tabel");
            // The delete, clear, merge, split and move buttons get translated Text instead of a
            // ToolTipText. The other image buttons get a translated ToolTipText and keep their
            // designer Text.
            this.Deletetabel.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Delete Tabel");
            this.ClearTabel.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Clear Tabel");
            this.mergeCellsButto.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Merge cells");
            this.splitCellsbutto.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Split cells");
            this.moveuprow.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Move up Row");
            this.movedownrow.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Move down row");
            this.moveleft.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Move left colume");
            this.moveright.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Move right colume");
            this.toolStripMenuItem8.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Import Excel");
            this.toolStripMenuItem9.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Import Tabel");
            this.toolStripMenuItem10.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","New Tabel");
            this.toolStripMenuItem2.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Insert Tabel");
            this.mergeCellsToolStripMenuItem.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Merge cells");
            this.splitCellsToolStripMenuItem.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Split cells");
            this.toolStripMenuItem7.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Background Color");
            this.toolStripMenuItem1.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Delete Tabel");
            this.moveup.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Move up Row");
            this.movedown.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Move down row");
            this.itemmoveleft.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Move left colume");
            this.itemmoveright.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Move right colume");
            // Preview shows its text rather than an image, so both its label and its tooltip are
            // translated.
            this.PreviewtoolStripButton.ToolTipText = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Preview");
            this.PreviewtoolStripButton.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Preview");
            this.toolStripButtonSaveTabel.ToolTipText= Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Save to table");
            this.toolStripButtonFontBold.ToolTipText= Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Bold");
            this.toolStripButtonFontItalic.ToolTipText= Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Italic");
            this.toolStripButtonUnderline.ToolTipText=Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Underline");
            this.toolStripButtonLeftJustifying.ToolTipText = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Left Justifying");
            this.toolStripButtonmiddle.ToolTipText= Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Middle");
            this.toolStripButtonAlignRight.ToolTipText = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Align Right");
            this.toolStripButtonTextColor.ToolTipText= Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Set Text Color");
            this.toolStripButton1.ToolTipText = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Line Color");
            this.toolStripButtonbackgrundcolor.ToolTipText= Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Set Tabel Backgrund Color");
            this.labelw.Text= Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Width");
            this.labelh.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Height");
            this.backgroundtransparent.ToolTipText = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Background Transparent");
            this.Saveto.ToolTipText = Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Save As");
        }
        /// <summary>
        /// This is a scratch family reassigned by LoadFontCollection, the size combo handler and
        /// InitUIFontAndSize. Each of them sets it just before building a Font, so its earlier
        /// value is never read.
        /// </summary>
        private System.Drawing.FontFamily newFamily = new System.Drawing.FontFamily("宋体");
        public int tabelLineColor = Color.White.ToArgb();//线的颜色
        /// <summary>
        /// This starts as (1,2,3), like colorKey, but LoadEditTabelFile resets it to black. It is
        /// written into the file's root, but AnalysisXmlFile does not read it back.
        /// </summary>
        public int tabelBackColor = Color.FromArgb(1, 2, 3).ToArgb();//背景颜色
        /// <summary>
        /// This is the text colour for new cells from SetTabelCell and split, and the start colour
        /// of the text colour dialog. LoadEditTabelFile resets it for each area.
        /// </summary>
        public int tabelCharColor = Color.FromArgb(255, 255, 254).ToArgb();//设置字体颜色
        /// <summary>
        /// colorKey is set here and in LoadEditTabelFile. The same (1,2,3) value is the back colour
        /// given to new cells, split pieces, white Excel fills and cells made transparent.
        /// </summary>
        public int colorKey=Color.FromArgb(1, 2, 3).ToArgb();//透明色
        /// <summary>
        /// RowHieght and ColumnWidth are read only by grid1_MouseClick for an empty grid.
        /// InitSourceGridPlanningGrid uses the literal sizes 25 and 50 for new tables.
        /// </summary>
        private int RowHieght = 25;//RowHieght设置Row高
        private int ColumnWidth = 50;//ColumnWidth设置Column宽
        public bool newAddSymbel=true;//新添加文件标记（假设文件不存在用到）
        public TabelMainForm()
        {
            // Order matters here. The 1 by 1 grid gives LoadFontCollection a rich-text cell at
            // (1,1) to test fonts on, and fontList must exist before it runs. DeleteAllTabel then
            // empties the grid and disposes the tooltip made above.
            InitializeComponent();
            tooltip = new System.Windows.Forms.ToolTip();
            readWriteXml = new ReadWriteXml();
            // Selection reads grid1.Selection, so this must run after InitializeComponent has
            // created grid1.
            SetcPckBorderColor();
            // The call adds one row and one column for headers, so this makes a 2 by 2 grid whose
            // only data cell is (1,1).
            InitSourceGridPlanningGrid(1, 1);
            fontList = new System.Collections.Generic.List<string>();
            // Selecting the default font in the combo raises its handler, which sets that family
            // on whatever is selected in this temporary grid. DeleteAllTabel removes that grid
            // next.
            LoadFontCollection();
            DeleteAllTabel();
            // The black background shows in any grid area that no cell covers.
            this.grid1.BackColor = Color.Black;
            // CreateDirectory does nothing if the folder already exists, so the folder is there
            // for later exports.
            System.IO.Directory.CreateDirectory(Zenrotro.HAppConfig.WorkDir() + "//TabelImage//");
            this.WindowTranslated ();
            this.TopLevel = false;
        }
        /// <summary>
        /// Only the constructor calls this, so the family list is built once. Fonts installed later
        /// do not appear until a new TabelMainForm is made, and Instance makes only one.
        /// </summary>
        private void LoadFontCollection()
        {
			System.Drawing.Text.InstalledFontCollection installedFonts = new System.Drawing.Text.InstalledFontCollection();

			int i = 0;
			// If (1,1) were not a rich-text cell, control would be null. Reading SelectionFont
			// would then throw NullReferenceException, a SystemException, so every family would be
			// skipped.
			SourceGrid.Cells.RichTextBox control = this.grid1.GetCell (1, 1) as SourceGrid.Cells.RichTextBox;
			// Each installed family is tried on cell (1,1). Families that throw, such as ones with
			// no regular style, are left out. Because of this, fontList, the combo items and i all
			// share the same index. InitUIFontAndSize depends on that match.
			foreach (System.Drawing.FontFamily family in installedFonts.Families) {
				// The test cell is made at 9 pt by SetTabelCell. The size carried from one try to
				// the next therefore stays 9.
				float size = 9.0f;
				try {
					newFamily = new System.Drawing.FontFamily (family.Name);
					if (control.SelectionFont != null) {
						size = control.SelectionFont.Size;
					}
					// Font construction throws ArgumentException for a family that lacks the
					// Regular style. That is a SystemException and is caught below, so the family
					// is left out.
					System.Drawing.Font selectedFont = new System.Drawing.Font (newFamily, size);
                    // Assigning the font to the cell is part of the test, so a family the
                    // rich-text cell refuses is left out as well.
                    control.SelectionFont = selectedFont;
					fontList.Add (family.Name);
					this.toolStripComboBoxFont.Items.Add (family.Name);
					// If the 宋体 family is not installed, font_index stays 0 and the first family
					// in the list is selected.
					if (family.Name == "宋体") {
						// font_index is the combo position of 宋体. LoadEditTabelFile selects it
						// again each time an area is loaded.
						font_index = i;
					}
					i++;
				} catch (System.SystemException) {
				}
			}
			// This raises the font combo handler while init_symbol_ is false, so the chosen family
			// is applied to the current selection of the temporary grid.
			this.toolStripComboBoxFont.SelectedIndex = font_index;//默认选择字体
        }
        //字体设置
        private void Form1_Load(object sender, System.EventArgs e)
        {
            // The size list runs from 7 to 100, so an item's index is its size minus 7 and index 2
            // is 9 pt. InitUIFontAndSize depends on this mapping.
            for (int i = 7; i <= 100; i++)
            {
                // Load runs when the form is first shown, not when it is made. Until then the size
                // combo is empty, and LoadEditTabelFile leaves its index alone.
                this.toolStripComboBoxSize.Items.Add(i.ToString());
            }
            //字体默认是选择9磅
            this.toolStripComboBoxSize.SelectedIndex = 2;
        }
        /// <summary>
        /// There are two overloads, one taking a Position and one taking a row and column. Callers
        /// use them to skip header cells and to compare cells when checking spans.
        /// </summary>
        private SourceGrid.Cells.RichTextBox getRichTextBoxCell(SourceGrid.Grid grid, SourceGrid.Position pos)
        {
            // This returns null for header cells and any cell that is not a rich-text cell.
            return grid.GetCell(pos) as SourceGrid.Cells.RichTextBox;
        }
        /// <summary>
        /// At a position covered by a merge this returns the spanning cell. Equal results at
        /// neighbouring positions therefore mean they belong to one merge, and
        /// JudgementTabnelMange, the insert handler and split all rely on that.
        /// </summary>
        private SourceGrid.Cells.RichTextBox getRichTextBoxCell(SourceGrid.Grid grid, int row, int column)
        {
            return grid.GetCell(row, column) as SourceGrid.Cells.RichTextBox;
        }
        private void toolStripComboBoxFont_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Set while InitUIFontAndSize fills in the toolbar, so showing a cell's font does not
            // write that font back.
            if (init_symbol_)
                return;

	    // Every selected position is visited. A merged cell is reached once for each position it
	    // covers and gets the same font each time.
	    Returnposition();

			// size and fontstyle are declared outside the loop. Once a cell with a selection font
			// has been seen, its values carry over to later cells that have none.
			float size = 9f;
			System.Drawing.FontStyle fontstyle = System.Drawing.FontStyle.Regular;
			// A failure in any cell, for example a family that lacks the kept style, ends the loop
			// for the remaining cells and is ignored.
			try
			{
				for (int i = 0; i < poss_.Count; i++)
				{
	                if (getRichTextBoxCell(grid1, poss_[i]) != null)
	                {
	                    if (getRichTextBoxCell(grid1, poss_[i]).SelectionFont != null)
	                    {
	                        size = getRichTextBoxCell(grid1, poss_[i]).SelectionFont.Size;
	                        fontstyle = getRichTextBoxCell(grid1, poss_[i]).SelectionFont.Style;
	                    }
	                        // Each cell keeps its size and style and only the family changes. The
	                        // 9 pt regular default is used only when a cell has no selection font.
	                        System.Drawing.Font selectedFont = new System.Drawing.Font(this.toolStripComboBoxFont.SelectedItem.ToString(),
	                            size, fontstyle);
	                        // The family name comes straight from the combo item. The size stays a
	                        // float here, so a fractional size is kept, unlike in the size
	                        // handler.
	                        getRichTextBoxCell(grid1, poss_[i]).SelectionFont = selectedFont;
	                }
				}
			}catch(System.SystemException){
			}
        }
        private void toolStripComboBoxSize_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (init_symbol_)
                return;

	    Returnposition();

			// fontName, like fontstyle, lives outside the loop. A cell without a selection font
			// takes the previous cell's family and style, or 宋体 regular if it comes first.
			string fontName = "宋体";
			System.Drawing.FontStyle fontstyle = System.Drawing.FontStyle.Regular;
			// A family name that is not installed makes FontFamily throw ArgumentException. The
			// catch then skips all remaining cells.
			try
			{
				for (int i = 0; i < poss_.Count; i++)
				{
	                if (getRichTextBoxCell(grid1, poss_[i]) != null)
	                {
	                    if (getRichTextBoxCell(grid1, poss_[i]).SelectionFont != null)
	                    {
	                        fontName = getRichTextBoxCell(grid1, poss_[i]).SelectionFont.Name;
	                        fontstyle = getRichTextBoxCell(grid1, poss_[i]).SelectionFont.Style;
	                    }
	                    // Each cell keeps its family and style and only takes the size from the
	                    // combo. Cells whose text is empty are left as they are.
	                    newFamily = new System.Drawing.FontFamily(fontName);
	                    // The combo item is parsed as an int, so the new size is always a whole
	                    // number of points from 7 to 100.
	                    System.Drawing.Font selectedFont = new System.Drawing.Font(
	                        newFamily,int.Parse(this.toolStripComboBoxSize.SelectedItem.ToString()),fontstyle);
						if (selectedFont != null)
						{
	                        if (getRichTextBoxCell(grid1, poss_[i]) != null&&getRichTextBoxCell(grid1, poss_[i]).ToString().Length>=1)
	                            getRichTextBoxCell(grid1, poss_[i]).SelectionFont = selectedFont;
						}
	                }
				}
			}catch(System.SystemException)
			{
			}
        }
        //改变选定字符的颜色
        private void toolStripButtonTextColor_Click(object sender, System.EventArgs e)
        {
            // The dialog opens on the last text colour applied, not on the colour of the selected
            // cells.
            this.colorDialog1.Color = System.Drawing.Color.FromArgb(tabelCharColor);
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                // The selection is read after the dialog closes, so the colour goes to the cells
                // selected at that moment.
                Returnposition();

				for (int i = 0; i < poss_.Count; i++)
				{
	                // Only rich-text cells are coloured. Headers in the selection are passed over.
	                if (getRichTextBoxCell(grid1, poss_[i]) != null)
	                {
		                if (getRichTextBoxCell(grid1, poss_[i]).ToString().Length < 1&&mouseClick_symbol_==false&&i==1)
		                {
			                Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Set failed!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Warning"));
		                }
	                    Color color = colorDialog1.Color;
		                // Pure white text is stored as (255,255,254). The dialog colour is changed
		                // too, so tabelCharColor gets that value.
		                if (color.ToArgb() == Color.White.ToArgb())
		                {
			                colorDialog1.Color=Color.FromArgb(255, 255, 254);
		                }
	                    getRichTextBoxCell(grid1, poss_[i]).SelectionColor = colorDialog1.Color;
	                }
				}
                // This is stored after the loop so that cells later made by SetTabelCell and split
                // get the same text colour.
                tabelCharColor = colorDialog1.Color.ToArgb();//设置字体颜色
                            //标记被改变
				if (this.node_ != null)
                	this.node_.AttributeIsChanged = true;
				// edit_symbol_ tells LoadEditTabelFile and AnalysisXmlInitTabel that the grid
				// differs from its file and must be saved first. AttributeIsChanged marks the node
				// itself as changed.
				edit_symbol_ = true;

                this.grid1.Refresh();
            }
        }
        //改变表格的背景颜色
        private void toolStripButtonbackgrundcolor_Click(object sender, System.EventArgs e)
        {
            // The dialog opens on the first selected cell's back colour. If that position is a
            // header, the dialog keeps whatever colour it showed last.
            Returnposition();
            if (poss_.Count > 0)
            {
                if(getRichTextBoxCell(grid1, poss_[0])!=null)
                    colorDialog1.Color =  getRichTextBoxCell(grid1, poss_[0]).View.BackColor;
            }
            else
            {
                // With nothing selected the dialog starts from tabelBackColor. OK then changes no
                // cell, but it still stores the colour and marks the table as edited.
                this.colorDialog1.Color = System.Drawing.Color.FromArgb(tabelBackColor);
            }
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                for (int i = 0; i < poss_.Count; i++)
                {
	                if (getRichTextBoxCell(grid1, poss_[i]) != null)
	                {
		                 // Only the view's BackColor changes, so borders and alignment stay as
		                 // they were.
		                 getRichTextBoxCell(grid1, poss_[i]).View.BackColor =this.colorDialog1.Color;
	                }
                }
                this.grid1.Refresh();
                // tabelBackColor becomes the last chosen colour, even if only some cells were
                // painted. When a file is loaded, only each cell's own backColor is restored.
                tabelBackColor = colorDialog1.Color.ToArgb();//设置表格背景颜色
                            //标记被改变
				if (this.node_ != null)
                	this.node_.AttributeIsChanged = true;
				edit_symbol_ = true;
            }
        }
        //改变表格线的颜色
        private void toolStripButton1_Click(object sender, System.EventArgs e)
        {
            // The dialog starts from the current line colour.
            this.colorDialog1.Color = System.Drawing.Color.FromArgb(tabelLineColor);
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                DevAge.Drawing.RectangleBorder selectedBorder =
                    new DevAge.Drawing.RectangleBorder(
                    new DevAge.Drawing.BorderLine(colorDialog1.Color),
                        new DevAge.Drawing.BorderLine(colorDialog1.Color));
                // The counts are taken before the loop. Covered positions of a merge reach the
                // same cell again and set the same border.
                int rowCount = this.grid1.RowsCount;
                int columeCount = this.grid1.ColumnsCount;
                // The line colour is applied to every data cell, not only the selection. Headers
                // at row 0 and column 0 are skipped, and all cells share one border object.
                for (int i = 1; i < rowCount; i++)
                {
                    for (int j = 1; j < columeCount; j++)
                    {
						if(this.grid1.GetCell (i, j) != null)
						{
                        this.grid1.GetCell(i, j).View.Border = selectedBorder;
						}
                    }
                }
                this.grid1.Refresh();
                // This is kept for cells made later by SetTabelCell, SetFontCell and split. It is
                // also saved as the file's lineColor, which AnalysisXmlFile uses for every border
                // on load, and ExportTabelIMage draws the outer edges in it.
                tabelLineColor = colorDialog1.Color.ToArgb();//设置线条颜色
                            //标记被改变
				if (this.node_ != null)
                this.node_.AttributeIsChanged = true;
                edit_symbol_ = true;
            }
        }
        public SourceGrid.Selection.SelectionBase Selection
        {
            // The cast uses as. SetcPckBorderColor reads Border from the result, so the grid's
            // selection is expected to be a SelectionBase.
            get { return this.grid1.Selection as SourceGrid.Selection.SelectionBase; }
        }
        /// <summary>
        /// Makes the selection outline red.
        /// </summary>
        private void SetcPckBorderColor()
        {
            // The border is read, changed and assigned back, so the change reaches the selection
            // even if Border hands out a copy.
            DevAge.Drawing.RectangleBorder border = Selection.Border;
            border.SetColor(System.Drawing.Color.Red);
            Selection.Border = border;
        }
        private void SetCellTextAlignment(
            DevAge.Drawing.ContentAlignment align)
        {
            Returnposition();
            for (int i = 0; i < poss_.Count; i++)
            {
                // Column-0 row headers are skipped. Row-0 positions are not tested, so a selection
                // that includes the column headers realigns them as well.
                SourceGrid.Cells.Cell cell =
                    grid1.GetCell(poss_[i]) as SourceGrid.Cells.Cell;
                // Header cells in column 0 keep their alignment.
                if (cell != null && cell.Column.Index != 0)
                {
                    //其中最主要的语句，将当前单元格的Alignment属性设置为当前对话框中选定的居中方式
                    cell.View.TextAlignment = align;
                    this.grid1.PerformLayout();
                }
            }
                        //标记被改变
			if (this.node_ != null)
            this.node_.AttributeIsChanged = true;
			edit_symbol_ = true;

        }
        private void toolStripButtonLeftJustifying_Click(object sender, System.EventArgs e)
        {
            // TopLeft also moves the text to the top, while the middle and right buttons centre it
            // vertically.
            SetCellTextAlignment(DevAge.Drawing.ContentAlignment.TopLeft);
        }
        private void toolStripButtonmiddle_Click(object sender, System.EventArgs e)
        {
            SetCellTextAlignment(DevAge.Drawing.ContentAlignment.MiddleCenter);
        }
        private void toolStripButtonAlignRight_Click(object sender, System.EventArgs e)
        {
            SetCellTextAlignment(DevAge.Drawing.ContentAlignment.MiddleRight);
        }
		/// <summary>
		/// Replaces every occurrence, scanning from left to right without overlaps, so ("aaa",
		/// "aa", "b") gives "ba". toRep must not be empty.
		/// </summary>
		public static string StringReplace(string str, string toRep, string strRep)
		{
		        // The StringBuilder collects the pieces. index is the offset into str where the
		        // next search starts.
		        StringBuilder stb = new StringBuilder();
		        int index = 0;
		        int num = 0;
		        while (true)
		        {
		            string org = str.Substring(index);
		            num = org.IndexOf(toRep);
		            if (num == -1)
		            {
		                stb.Append(org);
		                break;
		            }
		            // Trace for ("aaa", "aa", "b"): num is 0, so "" and "b" are appended and index
		            // becomes 2. In the next round org is "a" with no match, so "a" is appended
		            // and the result is "ba".
		            stb.Append(org.Substring(0, num)).Append(strRep);
		            index = index + (num + toRep.Length);
		        }
		        return stb.ToString();
		}
		
		/// <summary>
		/// This overload wraps an RTF string exactly as given. The nine-argument overload builds
		/// the RTF from plain text and format values.
		/// </summary>
		private SourceGrid.Cells.RichTextBox CreateRichTextBox(string richTextdstr)
		{
		    DevAge.Windows.Forms.RichText rich = new DevAge.Windows.Forms.RichText(
		        richTextdstr);
		    return new SourceGrid.Cells.RichTextBox(rich);
		}
        //下划线
        private void toolStripButtonUnderline_Click(object sender, System.EventArgs e)
        {
	        Returnposition();
			// rowIndex and columnIndex start at 0. No data cell has column 0, since column 0 is
			// skipped, so the first cell always passes the check.
			int rowIndex = 0;
			int columnIndex=0;
			for (int i = 0; i < poss_.Count; i++)
			{
	            SourceGrid.Cells.Cell cell =
	                grid1.GetCell(poss_[i]) as SourceGrid.Cells.Cell;
	            if (cell != null && cell.Column.Index != 0)
	            {
	                // A merged cell shows up once for every position it covers. Consecutive
	                // positions that lead back to the same origin are skipped, so the style is
	                // applied once per cell.
	                if(rowIndex!=cell.Row.Index ||columnIndex!=cell.Column.Index)
	                {
	                    rowIndex=cell.Row.Index;
	                    columnIndex=cell.Column.Index;
	                    if(cell.ToString().Length<1&&i==1)
	                    {
			                Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Set failed!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Warning"));
	                    }
		                if(getRichTextBoxCell(grid1, poss_[i])!=null)
		                {
		                    // If SelectionUnderline throws, the cell is rebuilt from its own RTF
		                    // text and the call is made once more on the new cell.
		                    try
		                    {
                                getRichTextBoxCell(grid1, poss_[i]).SelectionUnderline();
		                    }catch(System.SystemException)
		                    {
		                        // Value holds the cell's RTF text, the same text ReadWriteXml
		                        // stores as the cell element's content.
		                        string newrtfstr=getRichTextBoxCell(grid1, poss_[i]).Value.ToString();
								newrtfstr=StringReplace(newrtfstr,"\"","\\");
								SourceGrid.Cells.Views.RichTextBox view = new SourceGrid.Cells.Views.RichTextBox();
								view.BackColor =getRichTextBoxCell(grid1, poss_[i]).View.BackColor;
								SourceGrid.Cells.Editors.RichTextBox editor = new SourceGrid.Cells.Editors.RichTextBox();
								editor.EditableMode = SourceGrid.EditableMode.SingleClick;
				                editor.Control.Multiline = true;
				                // The position is cleared before the rebuilt cell is placed there.
				                grid1[poss_[i].Row, poss_[i].Column] = null;
				                grid1[poss_[i].Row, poss_[i].Column] =CreateRichTextBox(
				                    StringReplace(newrtfstr, "{\\f1\fswiss\\fcharset0 Arial;}",""));
				                // The new view copies only the back colour, so the rebuilt cell's
				                // border and alignment go back to the view defaults.
				                grid1[poss_[i].Row, poss_[i].Column].Editor =  editor;
				                grid1[poss_[i].Row, poss_[i].Column].View = view;
                                // If this call throws again, the exception leaves the handler.
                                getRichTextBoxCell(grid1, poss_[i]).SelectionUnderline();
		                    }
		                }
	                }
	            }
			}
            //标记被改变
			if (this.node_ != null)
            this.node_.AttributeIsChanged = true;
			edit_symbol_ = true;
        }
        //斜体
        private void toolStripButtonFontItalic_Click(object sender, System.EventArgs e)
        {
            Returnposition();
			int rowIndex = 0;
			int columnIndex=0;
			for (int i = 0; i < poss_.Count; i++)
			{
	            SourceGrid.Cells.Cell cell =
	                grid1.GetCell(poss_[i]) as SourceGrid.Cells.Cell;
	            if (cell != null && cell.Column.Index != 0)
	            {
	                if(rowIndex!=cell.Row.Index ||columnIndex!=cell.Column.Index)
	                {
	                    rowIndex=cell.Row.Index;
	                    columnIndex=cell.Column.Index;
	                    if(cell.ToString().Length<1&&i==1)
	                    {
			                Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Set failed!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Warning"));
	                    }
                        if (getRichTextBoxCell(grid1, poss_[i]) != null)
                        {
                            try
                            {
                                // This uses the same single-application and rebuild-on-failure
                                // pattern as the underline handler above.
                                getRichTextBoxCell(grid1, poss_[i]).SelectionItalic();
                            }
                            catch (System.SystemException)
                            {
                                string newrtfstr = getRichTextBoxCell(grid1, poss_[i]).Value.ToString();
                                newrtfstr = StringReplace(newrtfstr, "\"", "\\");
                                SourceGrid.Cells.Views.RichTextBox view = new SourceGrid.Cells.Views.RichTextBox();
                                view.BackColor = getRichTextBoxCell(grid1, poss_[i]).View.BackColor;
                                SourceGrid.Cells.Editors.RichTextBox editor = new SourceGrid.Cells.Editors.RichTextBox();
                                editor.EditableMode = SourceGrid.EditableMode.SingleClick;
                                editor.Control.Multiline = true;
                                grid1[poss_[i].Row, poss_[i].Column] = null;
                                grid1[poss_[i].Row, poss_[i].Column] = CreateRichTextBox(
                                    StringReplace(newrtfstr, "{\\f1\fswiss\\fcharset0 Arial;}", ""));
                                grid1[poss_[i].Row, poss_[i].Column].Editor = editor;
                                grid1[poss_[i].Row, poss_[i].Column].View = view;
                                getRichTextBoxCell(grid1, poss_[i]).SelectionItalic();
                            }
                        }
	                }
	            }
			}
            //标记被改变
			if (this.node_ != null)
            this.node_.AttributeIsChanged = true;
			edit_symbol_ = true;
        }
        //加粗
        private void toolStripButtonFontBold_Click(object sender, System.EventArgs e)
        {
            Returnposition();
			int rowIndex = 0;
			int columnIndex=0;
			for (int i = 0; i < poss_.Count; i++)
			{
	            SourceGrid.Cells.Cell cell =
	                grid1.GetCell(poss_[i]) as SourceGrid.Cells.Cell;
	            if (cell != null && cell.Column.Index != 0)
	            {
	                if(rowIndex!=cell.Row.Index ||columnIndex!=cell.Column.Index)
	                {
	                    rowIndex=cell.Row.Index;
	                    columnIndex=cell.Column.Index;
	                    if(cell.ToString().Length<1&&i==1)
	                    {
			                Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Set failed!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Warning"));
	                    }
                        if (getRichTextBoxCell(grid1, poss_[i]) != null)
                        {
                            try
                            {
                                // This uses the same single-application and rebuild-on-failure
                                // pattern as the underline handler above.
                                getRichTextBoxCell(grid1, poss_[i]).SelectionBold();
                            }
                            catch (System.SystemException)
                            {
                                string newrtfstr = getRichTextBoxCell(grid1, poss_[i]).Value.ToString();
                                newrtfstr = StringReplace(newrtfstr, "\"", "\\");
                                SourceGrid.Cells.Views.RichTextBox view = new SourceGrid.Cells.Views.RichTextBox();
                                view.BackColor = getRichTextBoxCell(grid1, poss_[i]).View.BackColor;
                                SourceGrid.Cells.Editors.RichTextBox editor = new SourceGrid.Cells.Editors.RichTextBox();
                                editor.EditableMode = SourceGrid.EditableMode.SingleClick;
                                editor.Control.Multiline = true;
                                grid1[poss_[i].Row, poss_[i].Column] = null;
                                grid1[poss_[i].Row, poss_[i].Column] = CreateRichTextBox(
                                    StringReplace(newrtfstr, "{\\f1\fswiss\\fcharset0 Arial;}", ""));
                                grid1[poss_[i].Row, poss_[i].Column].Editor = editor;
                                grid1[poss_[i].Row, poss_[i].Column].View = view;
                                getRichTextBoxCell(grid1, poss_[i]).SelectionBold();
                            }
                        }
	                }
	            }
			}
            //标记被改变
			if (this.node_ != null)
            this.node_.AttributeIsChanged = true;
			edit_symbol_ = true;
        }
        //删除选中行
        private void RemoveSelectionRow()
        {
            int[] rowsIndex =
                grid1.Selection.GetSelectionRegion().GetRowsIndex();
            SourceGrid.RowInfo[] rowsInfo =
                new SourceGrid.RowInfo[rowsIndex.Length];
            for (int i = 0; i < rowsInfo.Length; i++)
            {
                rowsInfo[i] = grid1.Rows[rowsIndex[i]];
            }
            // The RowInfo objects are collected before anything is removed. Indices shift after
            // each removal, and info.Index gives the row's current position when it is removed.
            foreach (SourceGrid.RowInfo info in rowsInfo)
            {
                grid1.Rows.Remove(info.Index);
            }
            if (grid1.RowsCount > 1)
            {
                grid1.Selection.FocusRow(1);
            }
        }
        /// <summary>
        /// The start position comes from the first selected position that is a rich-text cell, and
        /// the end from the last selected position. If the grid has no rows or nothing is selected,
        /// all five fields keep their earlier values.
        /// </summary>
        private void GetRowAndColIndex()
        {
            // With no rows there are no cells to resolve, and all five fields keep their values.
            if (grid1.RowsCount == 0)
            {
                return;
            }
            Returnposition();
            if (poss_.Count < 1)
                return;
            // j points to the second position when the first one is not a rich-text cell. That
            // happens when the selection starts on a header.
            int j = 0;
			if(getRichTextBoxCell(grid1, poss_[0])==null&&poss_.Count>1)
			{
				j = 1;
			}
			
			if(getRichTextBoxCell(grid1, poss_[j])!=null)
			{
				// Row.Index and Column.Index belong to the cell's origin. A position covered by a
				// merge therefore reports the merge's top-left corner.
				startRowIndex = ((SourceGrid.Cells.Cell)getRichTextBoxCell(grid1, poss_[j])).Row.Index;
				startColIndex = ((SourceGrid.Cells.Cell)getRichTextBoxCell(grid1, poss_[j])).Column.Index;
			}
            // This is the number of positions, headers included, that were in the selection when
            // it was read.
            allTabelCount = poss_.Count;
			if(getRichTextBoxCell(grid1, poss_[poss_.Count-1])!=null)
			{
				endRowIndex = ((SourceGrid.Cells.Cell)getRichTextBoxCell(grid1, poss_[poss_.Count-1])).Row.Index;
				endColIndex = ((SourceGrid.Cells.Cell)getRichTextBoxCell(grid1, poss_[poss_.Count-1])).Column.Index;
			}
        }
        private void mergeCellsButto_Click(object sender, EventArgs e)
        {
            // No rows or no columns means no table exists yet.
            if (this.grid1.Rows.Count < 1 || this.grid1.Columns.Count < 1)
            {
                return;
            }
            // The merged rectangle runs from start to end as resolved here. A selection that ends
            // inside an existing merge therefore ends at that merge's origin.
            GetRowAndColIndex();
	            // A selection that starts in the header row cannot be merged.
	            if(poss_.Count<1 ||poss_[0].Row==0)
	            {
	               Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Cells cannot be merged!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Prompt"));
	                return;
	            }
		    // Equal start and end mean the selection resolves to one cell, either a single cell or
		    // a single existing merge.
		    if(startRowIndex==endRowIndex&&startColIndex==endColIndex)
		    {
		       Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Not to be merged cells!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Prompt"));
		       return;
		    }
            // The merge goes ahead only when the user answers OK to the warning that the other
            // cells' data will be lost.
            if(Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Merge cells retain only the starting cell data, please careful operation!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Warning"), MessageBoxButtons.OKCancel)==DialogResult.OK)
            {
	            // The origin cell and its view are kept aside, because the clearing loop below
	            // also empties the origin position.
	            SourceGrid.Cells.RichTextBox oldCell = this.grid1.GetCell(startRowIndex, startColIndex) as SourceGrid.Cells.RichTextBox;
	            SourceGrid.Cells.Views.RichTextBox oldview = this.grid1.GetCell(startRowIndex, startColIndex).View as SourceGrid.Cells.Views.RichTextBox;
				// Every position in the rectangle is emptied before the origin cell is put back.
				// That way no covered cell object stays under the span. Only the start cell's
				// content and view survive.
				for (int i = startColIndex; i <= endColIndex; i++)
				{
	                for (int j = startRowIndex; j <= endRowIndex; j++)
	                {
	                    	this.grid1[j, i] = null;
	                }
				}
	            // The kept cell gets a new single-click multiline editor, the same setup every
	            // rich-text cell in this form uses.
	            SourceGrid.Cells.Editors.RichTextBox edit = new SourceGrid.Cells.Editors.RichTextBox();
				edit.EditableMode = SourceGrid.EditableMode.SingleClick;
				edit.Control.Multiline = true;
	                    this.grid1[startRowIndex, startColIndex] = oldCell;
				this.grid1[startRowIndex, startColIndex].Editor = edit;
				this.grid1[startRowIndex, startColIndex].View = oldview;
                // The span is counted in cells, including the origin. A merge from (2,1) to (3,3)
                // becomes SetSpan(2, 3).
                this.grid1[startRowIndex, startColIndex].SetSpan(endRowIndex - startRowIndex + 1,
                endColIndex - startColIndex + 1);
            this.grid1.Refresh();
                        //标记被改变
			if (this.node_ != null)
            	this.node_.AttributeIsChanged = true;
            edit_symbol_ = true;
            }
        }
        private void splitCellsbutto_Click(object sender, System.EventArgs e)
        {
            if (this.grid1.Rows.Count < 1 || this.grid1.Columns.Count < 1)
            {
                return;
            }
            GetRowAndColIndex();
            // Splitting needs a selection whose first and last positions resolve to the same cell
            // but which covers at least two positions. That only happens when a single merged cell
            // is selected.
            if (startRowIndex != endRowIndex || startColIndex != endColIndex || allTabelCount<2)
            {
                Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","No detachable cell!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Prompt"));
                return;
            }
            // coleCount starts at 1 to count the start column itself.
            int coleCount = 1;
			SourceGrid.Cells.RichTextBox oldCell,nextCell;
			// This counts neighbouring column pairs in the start row that hold the same cell
			// object, which is how a horizontal merge shows up. A merged cell three columns wide
			// gives 3.
			for (int i = startColIndex + 1; i < this.grid1.Columns.Count; i++)
			{
				oldCell = this.grid1.GetCell(startRowIndex, i - 1) as SourceGrid.Cells.RichTextBox;
				nextCell = this.grid1.GetCell(startRowIndex, i) as SourceGrid.Cells.RichTextBox;
				if (oldCell == nextCell)
				{
					coleCount++;
				}
				else
				{
					break;
				}
			}
            // These are taken before the loop clears the origin, because the top-left piece copies
            // its font, value and back colour from them.
            SourceGrid.Cells.RichTextBox splitCell =
                this.grid1.
                GetCell(startRowIndex, startColIndex) as SourceGrid.Cells.RichTextBox;

            SourceGrid.Cells.Views.RichTextBox splitview =
                this.grid1.
                GetCell(startRowIndex, startColIndex).View as SourceGrid.Cells.Views.RichTextBox;

            // A fresh border in the current line colour is shared by every piece.
            DevAge.Drawing.RectangleBorder selectedBorder =
                    new DevAge.Drawing.RectangleBorder(
                    new DevAge.Drawing.BorderLine(System.Drawing.Color.FromArgb(tabelLineColor)),
                        new DevAge.Drawing.BorderLine(System.Drawing.Color.FromArgb(tabelLineColor)));
            // The number of rows to rebuild is the count of selected positions divided by the
            // width. A 2-row by 3-column merge gives 6 positions, coleCount 3, and so 2 rows.
            // Positions outside the grid are skipped.
            for (int i = startRowIndex; i < startRowIndex + allTabelCount / coleCount; i++)
            {
                for (int j = startColIndex; j < startColIndex + coleCount; j++)
                {
                    // break leaves only the inner column loop. The outer loop still goes on to its
                    // next row.
                    if (i > (this.grid1.RowsCount - 1) || j > (this.grid1.ColumnsCount - 1))
                    {
                        break;
                    }
                    //移除原始各单元
                    this.grid1[i, j] = null;
                    //创建新的单元
                    //拆分单元格默认将拆分后的单元数量居中、
                    SourceGrid.Cells.RichTextBox cell =
                        CreateRichTextBox(" ",
                        "9", Color.FromArgb(tabelCharColor),
                        "宋体", "False", "-1", "CENTER", "False", 0);

                    // Each piece starts as the same blank, centred 9 pt cell that SetTabelCell
                    // makes, with the default (1,2,3) back colour.
                    SourceGrid.Cells.Views.RichTextBox view = new SourceGrid.Cells.Views.RichTextBox();
                    view.BackColor = Color.FromArgb(1,2,3);//背景颜色
                    // Only the top-left piece keeps the merged cell's text, font and background.
                    // Every other piece starts blank with the default background.
                    if (i == startRowIndex && j == startColIndex)
                    {
                            cell.SelectionFont=splitCell.SelectionFont;
                            cell.Value = splitCell.Value;
                            view.BackColor = splitview.BackColor;
                    }

                    // Every piece, including the one that keeps the content, gets the line-colour
                    // border.
                    view.Border = selectedBorder;
                    SourceGrid.Cells.Editors.RichTextBox edit = new SourceGrid.Cells.Editors.RichTextBox();
                    edit.EditableMode = SourceGrid.EditableMode.SingleClick;
                    edit.Control.Multiline = true;
                    // The cell is placed first, and then Editor and View are set through the
                    // indexer. Every method here that builds cells uses this order.
                    this.grid1[i, j] = cell;
                    this.grid1[i, j].Editor = edit;
                    this.grid1[i, j].View = view;
                }
            }
                        //标记被改变
			if (this.node_ != null)
            this.node_.AttributeIsChanged = true;
			edit_symbol_ = true;
            this.grid1.Refresh();
        }
        //工具菜单“删除表格元素”
        void deletewindow_DeleteTabelHandler(object sender, DeleteTabelEventArgs e)
        {
            DeleteTabelInfo info = (DeleteTabelInfo)sender;
            // poss_ is read again here. The column branch uses its first position for the span
            // check.
            Returnposition();
        	//删除行
            if (e.deleteRow)
            {
                // GetRowsIndex lists each row the selection touches, including header row 0 when
                // it is selected.
                int[] rowIndex = grid1.Selection.GetSelectionRegion().GetRowsIndex();
                SourceGrid.RowInfo[] rowsInfo = new SourceGrid.RowInfo[rowIndex.Length];
                for (int i = 0; i < rowsInfo.Length; i++)
                {
                    rowsInfo[i] = grid1.Rows[rowIndex[i]];
                }
                // Row 0 holds the column headers and is never removed.
                foreach (SourceGrid.RowInfo rowInfo in rowsInfo)
                {
                    if(rowInfo.Index!=0)
                        grid1.Rows.Remove(rowInfo.Index);
                }
                // If only the header row is left, the table is emptied completely and its preview
                // images and file contents are removed.
                if (grid1.Rows.Count == 1)
                {
                    // Columns are cleared too, so the grid is fully empty and the other handlers
                    // treat it as having no table.
                    grid1.Rows.Clear();
                    grid1.Columns.Clear();
					grid1.SpecialKeys = SourceGrid.GridSpecialKeys.None;
                    CleanNodeImage();
                    // This return skips the edit flags at the end. CleanNodeImage has already
                    // rewritten the table file and set replay.
                    return;
                }
                //列标题不正确的原因，必须重新添加列标题，需要从列表的1进行索引
                for (int i = 0; i < grid1.Rows.Count; i++)
                {
                    // Every row header is rebuilt, so the numbers run 1, 2, 3 again after the
                    // gaps. Row 0 gets an empty TabelRowHeader.
                    grid1[i, 0] = null;
                    if (i > 0)
                    {
                        grid1[i, 0] = new TabelRowHeader(i.ToString());
                    }
                    else
                    {
                        grid1[i, 0] = new TabelRowHeader("");
                    }
                }
                if (grid1.RowsCount > 1)
                {
                    grid1.Selection.FocusRow(1);
                }
            }
            //删除列
            if (e.deleteCol)
            {
                // The row branch, if requested, has already run. This branch reads the selection
                // region again from the grid and needs at least one selected position.
                if(poss_==null||poss_.Count<1)
                {
                    return;
                }
            	// Only the first selected position's column is checked. With direction true the
            	// test also compares the two columns to its left.
            	if(CellsColumnsCrossLineSymbol(poss_[0].Column,true))
            	{
            		Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Cannot delete the Columns of a table!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Error"));
            		return;
            	}
                //删除列
                int[] columnIndex = grid1.Selection.GetSelectionRegion().GetColumnsIndex();
                // The ColumnInfo objects are collected before removal, as in the row branch, so
                // each column is removed at its current index.
                SourceGrid.ColumnInfo[] columnInfo = new SourceGrid.ColumnInfo[columnIndex.Length];
                for (int i = 0; i < columnInfo.Length; i++)
                {
                    columnInfo[i] = grid1.Columns[columnIndex[i]];
                }
                // Column 0 holds the row headers and is never removed. If only that column is
                // left, the whole table is cleared.
                foreach (SourceGrid.ColumnInfo column in columnInfo)
                {
                    if(column.Index>0)
                        grid1.Columns.Remove(column.Index);
                }
                if (grid1.Columns.Count == 1)
                {
                    grid1.Rows.Clear();
                    grid1.Columns.Clear();
					grid1.SpecialKeys = SourceGrid.GridSpecialKeys.None;
                    CleanNodeImage();
                    return;
                }
                // Column headers are renumbered from 1, and position (0,0) gets an empty
                // TabelColumnHeader.
                for (int i = 0; i < grid1.Columns.Count; i++)
                {
                    grid1[0, i] = null;
                    if (i > 0)
                    {
                        grid1[0, i] = new TabelColumnHeader(i.ToString());
                    }
                    else
                    {
                        grid1[0, i] = new TabelColumnHeader("");
                    }
                }
                if (grid1.RowsCount > 1)
                {
                    grid1.Selection.FocusRow(1);
                }
            }
                        //标记被改变
			if (this.node_ != null)
            this.node_.AttributeIsChanged = true;
			edit_symbol_ = true;
            this.grid1.Refresh();
        }
        //清除表格相关的图片
        private void CleanNodeImage()
        {
            if (node_==null)
                return;
                        // Every listed image file is deleted and the list is emptied. The table
                        // file is then replaced by one holding a single space. File.Delete does
                        // not fail when a file is already missing.
                        if(node_.Lists.ContainsKey("TabelImage_list"))
                        {
                            for(int i=0;i<node_.Lists["TabelImage_list"].Count;i++)
                            {
                                 System.Collections.Hashtable logo_tabel = node_.Lists["TabelImage_list"][i];
                                 string filename = logo_tabel["filename"].ToString();
                                System.IO.File.Delete(filename);
                            }
                            //清空图片列表内容
                            node_.Lists["TabelImage_list"].Clear();
                        }
            // The table file stays in place, holding one space. AnalysisXmlFile reads that as no
            // table and returns white.
            string path=node_.GetAttribute2String("tabelFilePath");
            System.IO.File.Delete(path);
            System.IO.File.AppendAllText(path," ");
            // Clearing sets replay to 6, while GenerationTabelImage sets it to 0 after it makes
            // new images.
            node_.SetAttribute("replay",(int)6);
        }
        private void Deletetabel_Click(object sender, System.EventArgs e)
        {
            if (this.grid1.Rows.Count > 0 && this.grid1.Columns.Count > 0)
            {
                // The dialog calls back deletewindow_DeleteTabelHandler, which removes the
                // selected rows or columns.
                DeleteTabelInfo window = new DeleteTabelInfo();
                window.DeleteTabelHandler +=
                    new DeleteTabelInfo.DeleteTabelButtonOk(this.deletewindow_DeleteTabelHandler);
                // ShowDialog is modal. deletewindow_DeleteTabelHandler runs from inside it when
                // the dialog confirms.
                window.ShowDialog();
            }
        }
        //设置表格单元
        private void SetTabelCell(int row, int column)
        {
            // A new blank cell has the text " " in 9 pt, is centred, uses the current text colour
            // and line colour, and has background (1,2,3).
            Color color = Color.FromArgb(tabelLineColor);
            DevAge.Drawing.RectangleBorder selectedBorder =
                    new DevAge.Drawing.RectangleBorder(
                    new DevAge.Drawing.BorderLine(color),
                        new DevAge.Drawing.BorderLine(color));

            SourceGrid.Cells.RichTextBox cell =
                CreateRichTextBox(" ",
                "9", Color.FromArgb(tabelCharColor),
                "宋体", "False", "-1", "CENTER", "False", 0);

            SourceGrid.Cells.Views.RichTextBox view = new SourceGrid.Cells.Views.RichTextBox();
            view.BackColor = Color.FromArgb(1,2,3);
            view.Border = selectedBorder;

			SourceGrid.Cells.Editors.RichTextBox edit = new SourceGrid.Cells.Editors.RichTextBox();
			edit.EditableMode = SourceGrid.EditableMode.SingleClick;
			edit.Control.Multiline = true;

			edit.Control.Clear();
            this.grid1[row, column] = cell;
            this.grid1[row, column].Editor = edit;
            this.grid1[row, column].View = view;
        }
        
        //工具栏（或菜单）添加table元素回调函数
        void insertwindow_AddTabelHandler(object sender, AddTabelEventArgs e)
        {
            // Both counts are taken before anything is inserted. They are the indices where the
            // appended rows or columns start.
            int rowCount = this.grid1.RowsCount;
            int columnCount = this.grid1.ColumnsCount;
            InsertTabelInfo window = (InsertTabelInfo)sender;
            // positions lists every selected position. Only the first one decides where the new
            // rows or columns go, or the second one when the first is a header.
            SourceGrid.RangeRegion selectRegion =grid1.Selection.GetSelectionRegion();
            SourceGrid.PositionCollection positions = selectRegion.GetCellsPositions();
            int RowIndex = 0;
            int ColumnIndex = 0;
            if (positions.Count > 0)
            {
                if (getRichTextBoxCell(grid1, positions[0]) != null)
                {
                    RowIndex = ((SourceGrid.Cells.Cell)
                            getRichTextBoxCell(grid1, positions[0])).Row.Index;
                    ColumnIndex = ((SourceGrid.Cells.Cell)
                            getRichTextBoxCell(grid1, positions[0])).Column.Index;
                }
                else
                {
                    // The second position is used when the first is not a rich-text cell, as when
                    // the selection starts on a header.
                    RowIndex = ((SourceGrid.Cells.Cell)
                            getRichTextBoxCell(grid1, positions[1])).Row.Index;
                    ColumnIndex = ((SourceGrid.Cells.Cell)
                            getRichTextBoxCell(grid1, positions[1])).Column.Index;
                }
            }
            else
            {
            	// With nothing selected there is no insert position, so the rows or columns are
            	// only appended.
            	window.crentOrLast=false;
            }
            // OkOrfalse is true only when the dialog was confirmed. Otherwise nothing is inserted
            // and the edit flags are left alone.
            if (e.OkOrfalse)
            {
                //行数
                int rowcount = int.Parse(window.inserttabelCount);
                if (window.rowsymbel)
                {
                    for (int i = 0; i < rowcount; i++)
                    {
                        // New rows are first appended after the last row. They are moved into
                        // place further down only when crentOrLast asks for the current position.
                        grid1.Rows.Insert(rowCount + i);//插入行
                        grid1[rowCount + i, 0] = new TabelRowHeader((rowCount + i).ToString());
                        for (int j = 1; j < columnCount; j++)//插入表格元素
                        {
                            // j starts at 1 because column 0 has just been given the row header.
                            SetTabelCell((rowCount + i), j);
                        }
                    }
                    this.grid1.Refresh();
                    //往当前位置插入
                    if (window.crentOrLast == true)
                    {
                        //合并格子或分割格子插入会出错
                        for (int i = RowIndex; i < this.grid1.Rows.Count; i++)
                        {
                            for (int j = 1; j < this.grid1.Columns.Count; j++)
                            {

                                // Merged cells share one cell object across every position they
                                // cover. If a cell equals the one below it, moving rows would cut
                                // a span, so the new rows stay at the end.
                                if (getRichTextBoxCell(grid1, i, j)
                               == getRichTextBoxCell(grid1, i + 1, j))
                                {
                                    Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","forms can not be added at the current position, the forms have been added to the end!"),Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Prompt"));
                                    // This return skips the edit flags, although the appended rows
                                    // stay in the grid.
                                    return;
                                }
                            }
                        }
                        int index1 = rowCount - 1;
                        // The new rows were first added at the end. Each old row from RowIndex
                        // onward is then moved down by the inserted count, starting from the last
                        // one. With 4 data rows (rowCount 5), RowIndex 2 and 2 new rows, the moves
                        // are 4 to 6, 3 to 5 and 2 to 4.
                        for (int i = 0; i < rowCount - RowIndex; i++)
                        {
                            grid1.Rows.Move(index1 - i, index1 - i + rowcount);//移动行

                        }
                        //改变行标题
                        for (int i = RowIndex; i < this.grid1.Rows.Count; i++)
                        {
                            // Moved rows carry their old header cells, so every header from
                            // RowIndex down is replaced with its new number.
                            grid1[i, 0] = null;
                            grid1[i, 0] = new TabelRowHeader(i.ToString());
                        }
                    }

                }
                else
                {
                    for (int i = 0; i < rowcount; i++)
                    {
                        // Columns are appended after the last one, just as rows are.
                        grid1.Columns.Insert(columnCount + i);
                        grid1[0, columnCount + i] = new TabelColumnHeader((columnCount + i).ToString());//列标题
                        // j starts at 1 because header row 0 has just been given the column
                        // header.
                        for (int j = 1; j < rowCount; j++)
                        {
                            SetTabelCell(j, columnCount + i);
                        }
                    }
                    this.grid1.Refresh();

                    //往当前位置插入
                    if (window.crentOrLast == true)
                    {
                        for (int i = ColumnIndex; i < this.grid1.Columns.Count; i++)
                        {
                            for (int j = 1; j < this.grid1.Rows.Count; j++)
                            {

                                // This is the same span test as for rows, done along the columns.
                                // If it matches, the new columns stay at the end.
                                if (getRichTextBoxCell(grid1, j, i) ==
                                    getRichTextBoxCell(grid1, j, i + 1))//判断能否插入
                                {
                                    Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","forms can not be added at the current position, the forms have been added to the end!"),Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Prompt"));
                                    return;
                                }
                            }
                        }
                        int index1 = columnCount - 1;
                        // Columns move the same way rows do above: old columns from ColumnIndex
                        // onward shift right by the inserted count, working back from the last
                        // one.
                        for (int i = 0; i < columnCount - ColumnIndex; i++)
                        {
                            // The columns move by rowcount, which in this branch is the number of
                            // columns inserted.
                            grid1.Columns.Move(index1 - i, index1 - i + rowcount);//移动列
                        }
                        //改变列标题
                        for (int i = ColumnIndex; i < this.grid1.Columns.Count; i++)
                        {
                            // Moved columns carry their old headers, so every header from
                            // ColumnIndex onward is renumbered.
                            grid1[0, i] = null;
                            grid1[0, i] = new TabelColumnHeader(i.ToString());
                        }
                    }
                }
                                //标记被改变
				if (this.node_ != null)
            	this.node_.AttributeIsChanged = true;
				edit_symbol_ = true; 
            }
               
        }
        private void toolStripMenuItem2_Click(object sender, System.EventArgs e)
        {
        	if(this.grid1.RowsCount<1)
        	{
        		return;
        	}
            // Insert works only on a table that exists. The dialog gets the grid counts, headers
            // included.
            InsertTabelInfo window = new InsertTabelInfo(this.grid1.Rows.Count, this.grid1.Columns.Count);
            window.AddTabelHandler +=
                new InsertTabelInfo.AddTabelButtonOk(this.insertwindow_AddTabelHandler);
            window.ShowDialog();
        }
        private void addtabel_AddTabelRowAndCloumnHandler(object sender, AddTabelRowAndCloumnEventArgs e)
        {
        	// A black line colour is changed to white before the new grid gets its borders.
        	if(this.tabelLineColor==Color.Black.ToArgb())
        	{
	               this.tabelLineColor = Color.White.ToArgb();
        	}
            // The old rows are removed before InitSourceGridPlanningGrid inserts header row 0
            // again. The counts from the dialog must be numbers.
            this.grid1.Rows.Clear();
            InitSourceGridPlanningGrid(
                int.Parse(e.rowCount), int.Parse(e.columnCount));
			// Keyboard navigation is turned on once a table exists. Every path that empties the
			// grid sets it back to None.
			this.grid1.SpecialKeys = 
			SourceGrid.GridSpecialKeys.Tab |
			SourceGrid.GridSpecialKeys.Arrows |
			SourceGrid.GridSpecialKeys.PageDownUp|
			SourceGrid.GridSpecialKeys.Enter|
			SourceGrid.GridSpecialKeys.Escape|
			SourceGrid.GridSpecialKeys.Control|
			SourceGrid.GridSpecialKeys.Shift;
                        //标记被改变
			if (this.node_ != null)
            this.node_.AttributeIsChanged = true;
			edit_symbol_ = true;
        }
        private void toolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            // Making a new table throws away the current one, so the user confirms first.
            if (this.grid1.Rows.Count > 0)
            {
                if (Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","There is already a list!Whether to clear the list?"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Prompt"), MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            // The dialog raises AddTabelRowAndCloumnHandler with the requested counts, and
            // addtabel_AddTabelRowAndCloumnHandler turns them into a new grid.
            AddTabel window = new AddTabel();
            window.AddTabelRowAndCloumnHandler +=
                new AddTabel.AddTabelRowAndCloumn(
                this.addtabel_AddTabelRowAndCloumnHandler);
            window.ShowDialog();
        }
        //获取导出图片分割的列数
        private int GetExportImageColumn(int areaWidth)
        {
            int lieliang = 0;
            int tabelWidth = 0;
            // Widths are added up from column 1, and the result is how many columns fit
            // completely. Widths 50, 50, 50 in an area 120 wide give 2.
            for (int i = 1; i < grid1.ColumnsCount; i++)
            {
                // The header column's width is not counted, which matches the export range
                // starting at column 1.
                tabelWidth += grid1.Columns.GetWidth(i);
                if (tabelWidth > areaWidth)
                {
                    break;
                }
                lieliang++;
            }
            return lieliang;
        }
        //导出图片,并返回图片集
        public System.Collections.Generic.List<string> ExportTabelIMage(Zenrotro.Data.Node t_noade,System.Drawing.Size areaSize)
        {
			// An export that is already running, an empty grid or a missing node all return null.
			// The flag is cleared again on both the success path and the error path.
			if (ExportImage_symbol_||this.grid1.Rows.Count < 1 || this.grid1.Columns.Count < 1)
			{
				return null;
			}
			if(t_noade==null)
			{
				return null;
			}
			ExportImage_symbol_ = true;
			try
			{
	            // The exporter renders rows 1 to the last and columns 1 to columnCount into one
	            // bitmap, leaving the headers out. That bitmap is then sliced into pages.
	            SourceGrid.Exporter.Image imageExporter =
	                new SourceGrid.Exporter.Image();
	            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
	            //预览图不超出区域
                int height = areaSize.Height;
	            // Only the leading columns whose total width fits the area are exported. Columns
	            // beyond them do not appear on any page.
	            int columnCount = GetExportImageColumn(areaSize.Width);
	            // The columns are checked again after GetExportImageColumn. This early return also
	            // clears the export flag.
	            if(grid1.Columns.Count<1)
	            {
		            ExportImage_symbol_ = false;
		            return null;
	            }
	            // If the first column is already wider than the area, it is still exported by
	            // itself and gets clipped to the page width.
	            if (columnCount == 0)
	            {
	                columnCount = 1;
	            }
	            //因为是过滤行标题和列标题 所以从1开始
	            SourceGrid.Range range =
	                new SourceGrid.Range(1, 1, this.grid1.Rows.Count-1, columnCount);
	            string tempFilePath = Zenrotro.HAppConfig.WorkDir() +
	                "\\TabelImage\\" +
	                 "tempImage.png";
		        //实际导出图片
				System.Drawing.Bitmap bitImg = imageExporter.Export(
	                this.grid1, range);
				// The export range starts at cell (1,1). These two lines give the image a left and
				// a top edge in the line colour.
				System.Drawing.Graphics graphics=System.Drawing.Graphics.FromImage(bitImg);
				graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.FromArgb(tabelLineColor),1),0,0,0,bitImg.Height);
				graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.FromArgb(tabelLineColor),1),0,0,bitImg.Width,0);
				graphics.Dispose();
		        // sum is the height of the page being filled, and heightList gets one entry per
		        // page.
		        int sum=0;
		        int tabelHeight=0;
		        System.Collections.Generic.List<int> heightList = new System.Collections.Generic.List<int>();
		        // Trace with height 100 and rows 30, 130, 30: row 1 gives sum 30. Row 2 is too
		        // tall, so 30 and 130 are added. Row 3 is the last, so 30 is added, and the pages
		        // are [30, 130, 30].
		        for (int i = 1; i < grid1.RowsCount; i++)
		        {
		            tabelHeight=grid1.Rows.GetHeight(i);
		            if (tabelHeight > height)//如果单行超出最大高度
		            {
		                // The rows are cut into pages no taller than the area. A row taller than
		                // the area gets a page of its own. When adding a row would pass the limit,
		                // the page is closed and the same row is tried again on a new page. With
		                // height 100 and rows 40, 40, 40 the pages are [80, 40].
		                if (sum != 0) { heightList.Add(sum); }
		                heightList.Add(tabelHeight);
		                sum = 0;
		                continue;
		            }
		            sum += tabelHeight;
		            if (sum > height)
		            {
		                heightList.Add(sum - tabelHeight);
		                i--;
		                sum = 0;
		            }
		            else if (i == grid1.RowsCount - 1)
		            {
		                heightList.Add(sum);
		            }
		        }
				// jindex is where the next slice starts in the full export, the sum of the earlier
				// page heights.
				int jindex=0;
				for (int i=0;i<heightList.Count;i++)
				{
					// Each page is a bitmap of the full area size, whatever the height of the
					// slice it holds.
					System.Drawing.Bitmap bit = new System.Drawing.Bitmap(areaSize.Width,areaSize.Height);
					System.Drawing.Graphics graphics1 = System.Drawing.Graphics.FromImage(bit);
					int x=0;
					int h=0;
					if(bitImg.Width<areaSize.Width)
					{
						// Alignment is used only when the table is narrower than the area: 0 is
						// left, 1 is right and 2 is centre. A wider table always starts at x = 0.
						if (t_noade.GetAttribute2Int ("alignhorizonta")==0) {
							x = 0;
						} else if (t_noade.GetAttribute2Int ("alignhorizonta")==1) {
							x = areaSize.Width - bitImg.Width;
						} else if (t_noade.GetAttribute2Int ("alignhorizonta")==2) {
							x = (areaSize.Width - bitImg.Width) / 2;
						}
					}
					// A page taller than the area can only be a single oversized row. It keeps h =
					// 0 and is cut off at the bottom of the page bitmap.
					if(heightList[i]<=areaSize.Height)
					{
						// 0 is top, 1 is bottom and 2 is middle. The bottom case takes off one
						// more pixel for the extra row taken above each slice.
						if (t_noade.GetAttribute2Int ("alignvertical")==0) {
							h = 0;
						} else if (t_noade.GetAttribute2Int ("alignvertical")==1) {
							h = areaSize.Height - heightList[i]-1;
						} else if (t_noade.GetAttribute2Int ("alignvertical")==2) {
							h = (areaSize.Height - heightList[i]) / 2;
						}
					}
					// Each slice takes one extra pixel row above its start, so the border line
					// above the slice appears on that page. jindex is the running top of the next
					// slice in the full export.
					graphics1.DrawImage(bitImg, new System.Drawing.Rectangle(x, h, bitImg.Width, heightList[i]+1),
					new System.Drawing.Rectangle(0, jindex-1, bitImg.Width,heightList[i]+1), System.Drawing.GraphicsUnit.Pixel);
					// The full path turns the work folder's backslashes into the system's separators
					// (Bitmap.Save hands the name to the native image library as it is).
					string FilePath = System.IO.Path.GetFullPath(Zenrotro.HAppConfig.GetUniqueName(Zenrotro.HAppConfig.WorkDir() + "\\TabelImage",
 					                                 "tabel", ".png",0));
					bit.Save(FilePath);
					list.Add(FilePath);
					bit.Dispose();
					graphics1.Dispose();
					// This moves jindex to the end of this slice, so the next page starts where
					// this one ended.
					jindex=jindex+heightList[i];
				}
	            ExportImage_symbol_ = false;
				bitImg.Dispose();
	            return list;
	        }
	        catch (Exception ex)
	        {
	            // Any failure shows an error dialog and returns null. GenerationTabelImage and
	            // GetToImage treat null as nothing to record.
	            DevAge.Windows.Forms.ErrorDialog.Show(this, ex, "BITMAP Export Error");
	            ExportImage_symbol_ = false;
	            return null;
	        }
        }
        //通过比较当前行（列）对象的地址 判读当前行与下一行（列）是否跨行（列）
        private bool JudgementTabnelMange(int row, int column, bool symbol,bool directionSymbol)
        {
    		// symbol true tests vertical neighbours and false tests horizontal ones. The result is
    		// true when the cell equals the one just before or after it, or when the two cells
    		// beyond it on the side directionSymbol names (true means above or left) are equal.
    		// For example, moving row 3 up checks whether rows 1 and 2 share one merged cell.
    		bool cross=false;
    		if(symbol)
    		{
    		   // Two positions that are both not rich-text cells also count as equal, because both
    		   // give null.
    		   if (getRichTextBoxCell(grid1, row, column)
                == getRichTextBoxCell(grid1, row + 1, column))
    		   {
    		   	cross=true;
    		   }
    		   if(getRichTextBoxCell(grid1, row, column)
                == getRichTextBoxCell(grid1, row - 1, column))
    		   {
    		   	cross=true;
    		   }
    		   if(directionSymbol)
    		   {
	    		   // The GetCell null checks stop two empty positions from matching in the
	    		   // two-away comparison.
	    		   if(grid1.GetCell(row-1, column)!=null&&grid1.GetCell(row-2, column)!=null
	    		                  &&getRichTextBoxCell(grid1, row-1, column)
	    		                  ==getRichTextBoxCell(grid1, row-2, column))
	    		   {
	    		   	cross=true;
	    		   }
    		   }
    		   else
    		   {
	    		   if(grid1.GetCell(row+1, column)!=null&&grid1.GetCell(row+2, column)!=null
	    		                  &&getRichTextBoxCell(grid1, row+1, column)
	    		                  ==getRichTextBoxCell(grid1, row+2, column))
	    		   {
	    		   	cross=true;
	    		   }
    		   }

    		}
    		else
    		{
    		   if (getRichTextBoxCell(grid1, row, column)
                 == getRichTextBoxCell(grid1, row, column + 1))
    		   {
    		   	cross=true;
    		   }
    		   if(getRichTextBoxCell(grid1, row, column)
                 == getRichTextBoxCell(grid1, row, column - 1))
    		   {
    		   	cross=true;
    		   }
    		   if(directionSymbol)
    		   {
	    		   if(grid1.GetCell(row, column-1)!=null&&grid1.GetCell(row, column-2)!=null&&
	    		                  getRichTextBoxCell(grid1, row, column-1)
	    		                  ==getRichTextBoxCell(grid1, row, column-2))
	    		   {
	    		   	cross=true;
	    		   }
    		   }
    		   else
    		   {
	    		   if(grid1.GetCell(row, column+2)!=null&&grid1.GetCell(row, column+1)!=null&&
	    		                  getRichTextBoxCell(grid1, row, column+1)
	    		                  ==getRichTextBoxCell(grid1, row, column+2))
	    		   {
	    		   	cross=true;
	    		   }
    		   }
    		}
	        return cross;
        }
        //检查行是否有跨行
        private bool CellsRowCrossLineSymbol(int rowIndex,bool direction)
        {
        	// Each data column of the row is scanned, and the scan stops at the first span found.
        	bool symbol=false;
	            for (int i = 1; i < this.grid1.ColumnsCount; i++)
	            {
	            		if(JudgementTabnelMange(rowIndex,i,true,direction))
	            		{
            				symbol=true;
	            			break;
	            		}
	            }
	        return symbol;
        }
        private void moveuprow_Click(object sender, System.EventArgs e)
        {
            // startRowIndex is the origin row of the first selected rich-text cell, usually from a
            // whole-row selection made by clicking a row header.
            GetRowAndColIndex();
            // Row 1 cannot move up, because row 0 is the header row.
            if ((startRowIndex - 1) >= 1)
            {
                try
                {
                	// The move is refused if the row, its upper neighbour, or the two rows above
                	// take part in a vertical merge, because swapping rows would cut that span.
                	if(CellsRowCrossLineSymbol(startRowIndex,true))
                	{
				               Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Cannot move cells!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Prompt"));
				               return;
                	}
                    //实际情况是第几行就移动到第几个下标，而不是下标0
                    grid1.Rows.Move(startRowIndex, startRowIndex - 1);
                    grid1.Selection.FocusRow(startRowIndex - 1);

                    // The moved row carries its header cell with it, so both swapped rows get new
                    // headers showing their new numbers.
                    grid1[startRowIndex - 1, 0] = null;
                    grid1[startRowIndex - 1, 0] = new TabelRowHeader((startRowIndex - 1).ToString());

                    grid1[startRowIndex, 0] = null;
                    grid1[startRowIndex, 0] = new TabelRowHeader((startRowIndex).ToString());
					this.grid1.Refresh();
                        //标记被改变
					if (this.node_ != null)
                    this.node_.AttributeIsChanged = true;
					edit_symbol_ = true;
                }
                catch (System.Exception)
                {
                }
            }
        }
        private void movedownrow_Click(object sender, System.EventArgs e)
        {
            GetRowAndColIndex();
            // The last row has no row below it to swap with.
            if ((startRowIndex + 1) < this.grid1.RowsCount)
            {
                try
                {
                	// With direction false the check looks at the two rows below instead.
                	if(CellsRowCrossLineSymbol(startRowIndex,false))
                	{
				         Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Cannot move cells!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Prompt"));
				         return;
                	}
                    //实际情况是第几行就移动到第几个下标，而不是下标0
                    grid1.Rows.Move(startRowIndex, startRowIndex + 1);
                    grid1.Selection.FocusRow(startRowIndex + 1);

                    grid1[startRowIndex + 1, 0] = null;
                    grid1[startRowIndex + 1, 0] = new TabelRowHeader((startRowIndex + 1).ToString());

                    grid1[startRowIndex, 0] = null;
                    grid1[startRowIndex, 0] = new TabelRowHeader((startRowIndex).ToString());
					this.grid1.Refresh();
                        //标记被改变
					if (this.node_ != null)
                    this.node_.AttributeIsChanged = true;
					edit_symbol_ = true;
                }
                catch (System.Exception)
                {
                }
            }
        }
        /// <summary>
        /// This is the column version of the check above. It is also used to refuse deleting a
        /// column that takes part in a horizontal merge.
        /// </summary>
        private bool CellsColumnsCrossLineSymbol(int ColumnIndex,bool direction)
        {
        	// Each data row of the column is scanned, and the scan stops at the first span found.
        	bool symbol=false;
	            for (int i = 1; i < this.grid1.RowsCount; i++)
	            {
	            		if(JudgementTabnelMange(i,ColumnIndex,false,direction))
	            		{
            				symbol=true;
	            			break;
	            		}
	            }
	        return symbol;
        }
        private void moveleft_Click(object sender, System.EventArgs e)
        {
            GetRowAndColIndex();
            // Column 1 cannot move left, because column 0 holds the row headers.
            if ((startColIndex - 1) >= 1)
            {
                try
                {
                	// The move is refused if the column, its left neighbour, or the two columns
                	// left of it take part in a horizontal merge.
                	if(CellsColumnsCrossLineSymbol(startColIndex,true))
                	{
				               Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Cannot move cells!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Error"));
				               return;
                	}
                    //实际情况是第几列就移动到第几个下标，而不是下标0
                    grid1.Columns.Move(startColIndex, startColIndex - 1);
                    grid1.Selection.FocusColumn(startColIndex - 1);

                    grid1[0, startColIndex - 1] = null;
                    grid1[0, startColIndex - 1] = new TabelColumnHeader((startColIndex - 1).ToString());

                    grid1[0, startColIndex] = null;
                    grid1[0, startColIndex] = new TabelColumnHeader((startColIndex).ToString());
					this.grid1.Refresh();
					// After the swap, positions covered by a vertical span in the moved-to column
					// are not rich-text cells. Each run of them is folded back under the cell
					// above it. With the origin at row 3 and rows 4 and 5 covered, k is 1 and the
					// origin gets SetSpan(3, 1).
					for (int i = 1; i < this.grid1.RowsCount; i++)
					{
						if (!(this.grid1.GetCell(i, startColIndex - 1) is SourceGrid.Cells.RichTextBox))
		   		    	{
		   		    		// k counts the covered positions after row i, up to the next rich-text
		   		    		// cell.
		   		    		int k=0;
		   		    		for (int j = i + 1; j < this.grid1.RowsCount; j++)
		   		    		{
		   		    			if(this.grid1.GetCell(j, startColIndex - 1) is SourceGrid.Cells.RichTextBox)
		   		    			{
		   		    				break;
		   		    			}
		   		    			k+=1;
		   		    		}
                    	// i-1 is the origin above the run. Its cell, view and editor are taken so
                    	// they can be put back and spanned again.
                    	SourceGrid.Cells.RichTextBox cell = this.grid1.GetCell(i-1, startColIndex - 1) as SourceGrid.Cells.RichTextBox;
                        SourceGrid.Cells.Views.RichTextBox view =this.grid1.GetCell(i-1, startColIndex - 1).View as SourceGrid.Cells.Views.RichTextBox;
                        SourceGrid.Cells.Editors.RichTextBox editor =this.grid1.GetCell(i-1, startColIndex - 1).Editor as SourceGrid.Cells.Editors.RichTextBox;
                        
	                // After the cell is put back it is spanned over k+2 rows: the origin, the
	                // covered position at i, and the k positions after it.
	                this.grid1[i - 1, startColIndex - 1] = null;
	                this.grid1[i - 1, startColIndex - 1] =cell;
					this.grid1[i - 1, startColIndex - 1].Editor = editor;
					this.grid1[i - 1, startColIndex - 1].View = view;
					//根据行跨行设置其他行
					this.grid1[i - 1, startColIndex - 1].SetSpan(k+2,1);
					// Row i+k+1 ended the inner scan, so it is a rich-text cell, and the loop's
					// own i++ can safely step past it.
					i=i+k+1;
		   		    	}
		   		    }
                        //标记被改变
					if (this.node_ != null)
                    this.node_.AttributeIsChanged = true;
					edit_symbol_ = true;
                }
                catch (System.Exception)
                {
                }
            }
        }
        private void moveright_Click(object sender, System.EventArgs e)
        {
            GetRowAndColIndex();
            // The last column has no column to its right to swap with.
            if ((startColIndex + 1) < this.grid1.ColumnsCount)
            {
                try
                {
                	// With direction false the check looks at the two columns to the right.
                	if(CellsColumnsCrossLineSymbol(startColIndex,false))
                	{
				               Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Cannot move cells!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Error"));
				               return;
                	}
                    //实际情况是第几列就移动到第几个下标，而不是下标0
                    grid1.Columns.Move(startColIndex, startColIndex + 1);
                    grid1.Selection.FocusColumn(startColIndex + 1);

                    grid1[0, startColIndex + 1] = null;
                    grid1[0, startColIndex + 1] = new TabelColumnHeader((startColIndex + 1).ToString());

                    grid1[0, startColIndex] = null;
                    grid1[0, startColIndex] = new TabelColumnHeader((startColIndex).ToString());
		   		    // The same span repair is done for the column on the right.
		   		    for (int i = 1; i < this.grid1.RowsCount; i++)
		   		    {
		   		    	if (!(this.grid1.GetCell(i, startColIndex + 1) is SourceGrid.Cells.RichTextBox))
		   		    	{
		   		    		int k=0;
		   		    		for (int j = i + 1; j < this.grid1.RowsCount; j++)
		   		    		{
		   		    			if(this.grid1.GetCell(j, startColIndex + 1) is SourceGrid.Cells.RichTextBox)
		   		    			{
		   		    				break;
		   		    			}
		   		    			k+=1;
		   		    		}
                        SourceGrid.Cells.RichTextBox cell =
                            this.grid1.GetCell(i-1, startColIndex + 1) as SourceGrid.Cells.RichTextBox;
                        SourceGrid.Cells.Views.RichTextBox view =
                            this.grid1.GetCell(i-1, startColIndex + 1).View as SourceGrid.Cells.Views.RichTextBox;
                        SourceGrid.Cells.Editors.RichTextBox editor =
                            this.grid1.GetCell(i-1, startColIndex + 1).Editor as SourceGrid.Cells.Editors.RichTextBox;
						// The editor keeps its single-click mode when the cell is put back and
						// spanned again.
						editor.EditableMode = SourceGrid.EditableMode.SingleClick;
		                this.grid1[i-1, startColIndex + 1] = null;
		                this.grid1[i-1, startColIndex + 1] = cell;
						this.grid1[i-1, startColIndex + 1].Editor = editor;
						this.grid1[i-1, startColIndex + 1].View = view;
						this.grid1[i - 1, startColIndex + 1].SetSpan(k+2,1);
						i=i+k+1;
                    }
                }
                        //标记被改变
					if (this.node_ != null)
                    this.node_.AttributeIsChanged = true;
					edit_symbol_ = true;
                }
                catch (System.Exception)
                {
                }
        }
        }
        private void importexcel_Click(object sender,EventArgs e)
        {
            // The import goes on only if the Excel application class is there (ProgID lookup does
            // not exist under Mono) and GetOfficeVersion returns 2. Otherwise the same install
            // message is shown.
            object obj = typeof(Microsoft.Office.Interop.Excel.ApplicationClass);
            if (null != obj && obj.ToString() == "Microsoft.Office.Interop.Excel.ApplicationClass")
            {
            if(Zenrotro.HAppConfig.GetOfficeVersion() == 2)
            {
                if (this.grid1.Rows.Count > 0)
                {
                    if (Zenrotro.MsgBox.Show(
                        Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "There is already a list!Whether to continue to import?"),
                        Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Prompt"),
                        MessageBoxButtons.YesNo)
                        == DialogResult.No)
                    {
                        return;
                    }
                }
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "Excel(*.xls *.xlsx)|*.xls;*.xlsx";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    this.filename = openFileDialog.FileName;
                    this.RederExcel(openFileDialog.FileName,0);
					 //标记被改变
					if (this.node_ != null)
					this.node_.AttributeIsChanged = true;
					edit_symbol_ = true;
                }
            }
            else
            {
                Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("ImportOffice", "The computer is not properly installed or not installed Office 2007, please correct after installing Office 2007, and then add the office file!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Prompt"));
            }
            }
            else
            {
                Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("ImportOffice", "The computer is not properly installed or not installed Office 2007, please correct after installing Office 2007, and then add the office file!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Prompt"));
            }
        }
        public SourceGrid.Cells.RichTextBox CreateRichTextBox(
            string str,string tfontSize,Color tColor,
            string tfontName,string tbold,string tunderline,
            string talignment,string tItalic, int SymBol)
        {
            string bold;
            string isbold;
            string isitalic;
            string alignment = "\\qc";
            // Bold and italic are on only for the exact string "True", which is what bool.ToString
            // gives. Any other text, including "1" or "", counts as off.
            if (tbold == "True")
                bold = "\\b";
            else
                bold = "\\b0";//非粗体
            //默认是非下划线
            if(tunderline.Length<1)
            {
                tunderline="-1";
            }
            // The underline value follows Excel's Font.Underline. Any positive number turns
            // underline on, and zero or a negative number turns it off. A value that is not
            // numeric makes int.Parse throw.
            if (int.Parse(tunderline) > 0)
                isbold = "\\ul";
            else
                isbold = "\\ul0";

            if (tItalic == "True")
                isitalic = "\\i";
            else
                isitalic = "\\i0";

            // Alignment names that are not listed here keep the centred default.
            if (talignment == "CENTER")
                alignment = "\\qc";
            else if (talignment == "LEFT")
                alignment = "\\ql";
            else if (talignment == "RIGHT")
                alignment = "\\qr";
            else if (talignment == "JUSTIFY")
                alignment = "\\qj";
            // An empty size becomes 9. A size that is not numeric makes float.Parse throw when the
            // RTF is built below.
            if (tfontSize == "")
                tfontSize = "9";

		// The font charset is 134 when the text has characters from U+4E00 to U+9FA5 or one of the
		// full-width punctuation marks listed below, and 0 otherwise. A blank cell always gets
		// 134.
		string fontcmt = "134 ";
		System.Text.RegularExpressions.MatchCollection matchs = System.Text.RegularExpressions.Regex.Matches(str, @"[\u4e00-\u9fa5]+");
		if (matchs.Count <= 0)
			fontcmt = "0 ";
		for (int i = 0; i < str.Length; i++) {
			char ch=str[i];
				if (ch.ToString() == "（" ||ch.ToString() == "）" || ch.ToString() == "。" || ch.ToString() == "！" || ch.ToString() == "，")
				{
					fontcmt = "134 ";
					break;
				}
		}
	        // A single space or empty text becomes a bare paragraph at 9 pt, whatever size was
	        // passed in. Other text gets a closing run that switches colour, underline, bold and
	        // italic back off before the paragraph ends.
	        if(str==" "||str==null||str.Length<1)
	        {
		        fontcmt="134 ";
		        //默认字体最小为9
		        tfontSize="9";
		        str=" \\par";
	        }
	        else
	        {
		        // Backslashes and braces in the text are escaped, so they stay text and not RTF markup.
		        str = str.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}")+"\\cf0\\ulnone\\b0\\i0\\fs100\\par";
	        }
            // The cell is stored as one RTF document holding a single font and a single colour
            // entry. \fs takes half-points, so the size is doubled after being cut to a whole
            // number: "9" gives \fs18 and "10.5" gives \fs20. The alignment, underline, bold and
            // italic switches are placed before the text, so they cover the whole cell.
            DevAge.Windows.Forms.RichText rich = new DevAge.Windows.Forms.RichText(@"{\rtf1\ansi\ansicpg936\deff0\deflang1033\deflangfe2052{\fonttbl{\f0\fnil\fcharset" +
			                    fontcmt + tfontName +
			            ";}}{\\colortbl ;\\red" + tColor.R +
			            "\\green" + tColor.G + "\\blue" +
			            tColor.B + ";}" + "\\viewkind4\\uc1\\pard\\sa200\\sl276\\slmult1" +
                            alignment + "\\cf1\\lang2052"+isbold+bold+isitalic+"\\f0\\fs" + ((int)float.Parse(tfontSize)*2).ToString()+" " + str + "}");
            // The whole RTF string becomes the cell's value. The caller adds the view and the
            // editor.
            return new SourceGrid.Cells.RichTextBox(rich);
        }
        public System.Drawing.Color ARgbToColor(int color)
        {
            // Excel's Interior.Color and Font.Color keep red in the low byte, so the bytes are
            // read low to high as R, G, B and alpha is always 255. For example 0x0000FF (255)
            // gives (255, 0, 0) and 0xFFFFFF gives white.
            return Color.FromArgb(color & 0xff, (color & 0xff00) >> 8, (color & 0xff0000) >> 16);
        }
        /// <summary>
        /// This makes a cell the way SetTabelCell does, but with imported text, format and back
        /// colour instead of the blank defaults.
        /// </summary>
        private void SetFontCell(int row, int column, string strValue, string tfontSize,
            System.Drawing.Color tColor,
            string tfontName, string tbold, string tunderline, string talignment, string tItalic,System.Drawing.Color viewBackcolor)

        {
            Color color=System.Drawing.Color.FromArgb(tabelLineColor);
            DevAge.Drawing.RectangleBorder selectedBorder =
                    new DevAge.Drawing.RectangleBorder(
                    new DevAge.Drawing.BorderLine(color),
                        new DevAge.Drawing.BorderLine(color));

            SourceGrid.Cells.RichTextBox cell =
                        CreateRichTextBox(strValue, tfontSize, tColor, tfontName, tbold, tunderline, talignment, tItalic, 0);

            SourceGrid.Cells.Views.RichTextBox view = new SourceGrid.Cells.Views.RichTextBox();
            view.BackColor = viewBackcolor;
            view.Border = selectedBorder;

            SourceGrid.Cells.Editors.RichTextBox edit = new SourceGrid.Cells.Editors.RichTextBox();
            edit.EditableMode = SourceGrid.EditableMode.SingleClick;
            edit.Control.Multiline = true;

            // The border uses tabelLineColor, which RederExcel sets to white before each call.
            this.grid1[row, column] = cell;

            this.grid1[row, column].Editor = edit;

            this.grid1[row, column].View = view;
        }
        //设置行列标题
        private void SetTabelRowHeaderHColumnHeader(int rowCount,int columnCount,Microsoft.Office.Interop.Excel.Worksheet worksheet)
        {
            //当前Excel是第0列所以第0列跳过不处理
            for (int i = 1; i < columnCount; i++)
            {
                // Each column header gets its number. Excel's row 1 in the same column gives the
                // width, since Cells is one-based like the grid's data columns.
                grid1[0, i] = new TabelColumnHeader(
                     i.ToString());
                Microsoft.Office.Interop.Excel.Range columnRange=(Microsoft.Office.Interop.Excel.Range)(
                        worksheet.Cells[1,i]);
                // The width is read as text and cut at the decimal point, so 48.75 becomes 48 and
                // then 84 after scaling by 1.75.
                string colWidth=columnRange.Width.ToString();
                if(colWidth.IndexOf(".")>=0)
                {
                    colWidth=colWidth.Substring(0,colWidth.IndexOf("."));
                }
                 //默认放大1.75倍数，并且进行取整运算
                this.grid1[0, i].Column.Width=(int)(int.Parse(colWidth)*1.75f);
            }
            // rowCount includes the header row, so this inserts grid rows 1 to rowCount - 1.
            for (int i = 1; i < rowCount; i++)
            {
                // The caller has already inserted header row 0, so data rows are added from 1.
                grid1.Rows.Insert(i);
                grid1[i, 0] = new TabelRowHeader(
                        i.ToString());
                Microsoft.Office.Interop.Excel.Range rowRange=(Microsoft.Office.Interop.Excel.Range)(
                        worksheet.Cells[i,1]);
                string rowHeight=rowRange.Height.ToString();
                if(rowHeight.IndexOf(".")>=0)
                {
                    rowHeight=rowHeight.Substring(0,rowHeight.IndexOf("."));
                }
                //默认放大1.75倍数，并且进行取整运算
                int hei=(int)(int.Parse(rowHeight)*1.75f);
                if(hei<25)
                {
                   hei=25;
                }
                this.grid1[i, 0].Row.Height=hei;

            }
        }
        public void RederExcel(string PfileName,int symbel)
        {
            // A missing file ends the import before Excel is started.
            if(!System.IO.File.Exists(PfileName))
            {
                     Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "File does not exis!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Prompt"));
                     return;
            }
            // This starts a hidden Excel instance. Workbooks.Close and Quit end it on the normal
            // path and on the two size checks.
            Microsoft.Office.Interop.Excel.Application app=new  Microsoft.Office.Interop.Excel.ApplicationClass();
            app.Visible = false;
            object miss = System.Reflection.Missing.Value;
            try
                                       {
				// Workbooks.Add with a file path opens a new workbook based on that file, so the
				// source file itself is never written. A file that will not open ends the import
				// with a message.
				app.Workbooks.Add(PfileName);
			} catch (System.SystemException) {
				Zenrotro.MsgBox.Show (Zenrotro.Translation.LanguageManager.Instance.Tr ("TabelPlugin", "The file is damaged, the import failed!"), Zenrotro.Translation.LanguageManager.Instance.Tr ("TabelPlugin", "Prompt"));
				return;
			}
            // Alerts are turned off, so closing the unsaved workbook later does not stop to ask.
            app.DisplayAlerts=false;
            app.AlertBeforeOverwriting=false;
            Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)(app.ActiveSheet);
            //加1表示长度
            int row=(worksheet.UsedRange.Row+worksheet.UsedRange.Rows.Count);
            int col=(worksheet.UsedRange.Column+worksheet.UsedRange.Columns.Count);
            // A col of 16 still allows data columns 1 to 15, and anything wider is refused before
            // the grid is touched.
            if(col>16)
            {
               app.Workbooks.Close();
               app.Quit();
               Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","The number of Columns cannot be added after a more than 15, please reset!"),Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Warning"));
               return;
            }
            // A row of 101 allows 100 data rows.
            if(row>101)
            {
                 app.Workbooks.Close();
                 app.Quit();
                 Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","The number of Rows cannot be added after a more than 100, please reset!"),Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Warning"));
                 return;
            }
            // The old table is dropped only after both size checks have passed.
            grid1.Rows.Clear();
            // These starting values are replaced for every cell read below.
            string a = null;
            Color rowcolor = Color.Red;
            Color rowbackColor = Color.White;
            string underline = "-1";
            string italic = "false";
            string bold = "1";
            string alignment = "CENTER";
            string fontName = "宋体";
            string fontSize = "15";
            grid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // Setting ColumnsCount makes the columns at once. Rows are inserted one by one, header
            // row 0 first.
            this.grid1.ColumnsCount = col;
            grid1.Rows.Insert(0);
            grid1[0, 0] = new SourceGrid.Cells.Header(null);
            // This sets the headers, the column widths and the row heights, and inserts the data
            // rows that the cell loop fills.
            SetTabelRowHeaderHColumnHeader(row, col, worksheet);
            // Cells are read column by column. A merged area is built only at its top-left cell
            // and spans over the rest. In its column, the rows it covers are skipped.
            for (int i = 1; i < col; ++i)
            {
                // j is a grid row and also Excel's one-based row, and i is both the grid column
                // and Excel's column.
                for (int j = 1; j <row; ++j)
                {
	            	  Microsoft.Office.Interop.Excel.Range colruRange=(Microsoft.Office.Interop.Excel.Range)(
	                        worksheet.Cells[j,i]);
	              string interior=colruRange.Interior.Color.ToString();
	                if(interior.IndexOf(".")>=0)
	                {
	                    interior=interior.Substring(0,interior.IndexOf("."));
	                }
	                // A missing fill colour counts as white.
	                if(interior=="")
	                {
		                Color color=Color.White;
		                interior=color.ToArgb().ToString();
	                }
	                rowbackColor=ARgbToColor(int.Parse(interior));
		                // White backgrounds are stored as (1,2,3), the same value colorKey starts
		                // with and backgroundtransparent_Click writes.
		                if(rowbackColor.R==255&&rowbackColor.G==255&&rowbackColor.B==255)
		                {
		                	rowbackColor=System.Drawing.Color.FromArgb(1,2,3);
		                }
	                // ToString of Excel's boolean values gives "True" or "False", which is what
	                // CreateRichTextBox tests for.
	                italic=colruRange.Font.Italic.ToString();
	                fontName = colruRange.Font.Name.ToString();
                    underline=colruRange.Font.Underline.ToString();
                    bold=colruRange.Font.Bold.ToString();
                    alignment=colruRange.HorizontalAlignment.ToString();
                    // Every import sets the line colour back to white before SetFontCell builds
                    // the borders.
                    this.tabelLineColor = Color.White.ToArgb();
		    // Excel's alignment codes for centre, left and right are changed to the names
		    // CreateRichTextBox expects. Other codes pass through and end up centred.
		    if(alignment=="-4108")
		    {
			alignment="CENTER";
		    }
		    else if(alignment=="-4131")
		    {
			alignment="LEFT";
		    }
		    else if(alignment=="-4152")
		    {
			alignment="RIGHT";
		    }

                    string interior1 = colruRange.Font.Color.ToString();
                    if (interior1.IndexOf(".") >= 0)
                    {
                        interior1 = interior1.Substring(0, interior1.IndexOf("."));
                    }
                    // An empty font colour falls back to 255, which ARgbToColor reads as (255, 0,
                    // 0).
                    if(interior1=="")
                    {
                         interior1="255";
                    }
                    rowcolor = ARgbToColor(int.Parse(interior1));
                    // Pure black text is stored as (253,253,253).
                    if (rowcolor.R == 0 && rowcolor.G == 0 && rowcolor.B == 0)
                    {
                        rowcolor = System.Drawing.Color.FromArgb(253,253,253);
                    }

                    // Text gives the cell's displayed text as Excel formats it, not its raw value.
                    a = colruRange.Text.ToString();
                    fontSize = colruRange.Font.Size.ToString();
                    // MergeCells is true for any cell that lies in a merged area, whether or not
                    // it is the area's corner.
                    if ((bool)colruRange.MergeCells==true)
                    {
                           // Covered cells in later columns reach this branch too, but their
                           // origin differs, so nothing is placed there and the origin's span
                           // covers them.
                           int row1=colruRange.MergeArea.Row;
                           int column1 = colruRange.MergeArea.Column;
                           int count = colruRange.MergeArea.Count;
                           int columnCount = colruRange.MergeArea.Columns.Count;
                           int rowCount = colruRange.MergeArea.Rows.Count;
                           if (row1 == j && column1 == i)
                           {
                               SetFontCell(j, i, a, fontSize, rowcolor, fontName, bold, underline, alignment, italic, rowbackColor);
                               // The span width is capped so that it does not run past the last
                               // grid column.
                               if(columnCount>col)
                                  columnCount=col-i;
                               this.grid1[j, i].SetSpan(rowCount, columnCount);
                               // For a block on rows 2 to 4, rowCount is 3, j becomes 4, and ++j
                               // goes on at row 5.
                               if (rowCount > 1)
                                   j = (j + rowCount -1);
                           }
                    }
                    else
                    {
                        SetFontCell(j, i, a, fontSize, rowcolor, fontName, bold, underline, alignment, italic, rowbackColor);
                    }
                }
            }
            a = null;
            // Excel is closed without saving the workbook that Workbooks.Add opened.
            app.Workbooks.Close();
            app.Quit();
            this.grid1.Refresh();
			this.grid1.SpecialKeys = 
			SourceGrid.GridSpecialKeys.Tab |
			SourceGrid.GridSpecialKeys.Arrows |
			SourceGrid.GridSpecialKeys.PageDownUp|
			SourceGrid.GridSpecialKeys.Enter|
			SourceGrid.GridSpecialKeys.Escape|
			SourceGrid.GridSpecialKeys.Control|
			SourceGrid.GridSpecialKeys.Shift;
        }
        private void InitSourceGridPlanningGrid(int rowcount, int columncount)
        {
        	// One extra row and one extra column hold the headers, so a 3 by 4 table becomes a 4
        	// by 5 grid.
        	rowcount=rowcount+1;
        	columncount=columncount+1;
            grid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // Setting ColumnsCount creates the columns. Rows are inserted one at a time below.
            this.grid1.ColumnsCount = columncount;
            grid1.Rows.Insert(0);
            grid1[0, 0] = new SourceGrid.Cells.Header(null);
            // The widths of 50 and heights of 25 match ColumnWidth, RowHieght and the numeric
            // boxes' starting values.
            this.grid1[0, 0].Column.Width = 50;
            for (int i = 1; i < columncount; i++)
            {
                grid1[0, i] = new TabelColumnHeader(
                     i.ToString());
                this.grid1[0, i].Column.Width = 50;
            }
            for (int j = 1; j < rowcount; j++)
            {
                // Rows are inserted in order, so each new row lands directly below the previous
                // one.
                grid1.Rows.Insert(j);
                grid1[j, 0] = new TabelRowHeader(
                        j.ToString());
                this.grid1[j, 0].Row.Height = 25;
                for (int k = 1; k < columncount; k++)
                {
                    SetTabelCell(j, k);
                }
            }
            this.grid1.Refresh();
            // The focus moves to grid row 2.
            grid1.Selection.FocusRow(2);
        }
        //保存到node
        public void toolStripButtonSaveTabel_Click(object sender, System.EventArgs e)
        {
            //表格非空可以保存
            if (this.grid1.Rows.Count > 0 && this.grid1.Columns.Count > 0)
            {
		            // A blank loadFilePath, for example before any area has been loaded, means
		            // nothing is written.
		            if(this.loadFilePath.Trim()!=string.Empty)
		            {
                       // Nothing is written when loadFilePath is blank. The table stays marked as
                       // edited in that case.
                       readWriteXml.WriteInfoToXmlFile(loadFilePath, this.grid1, tabelLineColor, tabelBackColor);
                       GC.Collect();
		               this.edit_symbol_ = false;
		            }
            }
            else
            {
                Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Please add the table before saving!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Prompt"));
            }
        }
        //读取XML初始化表格
        public void AnalysisXmlInitTabel(string xmlFilePath)
        {
            // If edits are pending, the grid as it stands is written to loadFilePath before it is
            // cleared. The reader's return value becomes the line colour.
            if (this.edit_symbol_)
            {
                SaveFile();
            }
            // AnalysisXmlFile expects an emptied grid, which it then fills from the file.
            this.grid1.Rows.Clear();
            // A missing or blank file returns white, so an empty area starts with white lines.
            tabelLineColor = readWriteXml.AnalysisXmlFile(this.grid1, xmlFilePath);
            // Keyboard navigation is turned on only when the table has cells. An empty grid gets
            // None, as everywhere else in this form.
            if (this.grid1.RowsCount > 0 && this.grid1.ColumnsCount > 0
            		)
            {
	    		    this.grid1.SpecialKeys = 
	    			SourceGrid.GridSpecialKeys.Tab |
	    			SourceGrid.GridSpecialKeys.Arrows |
	    			SourceGrid.GridSpecialKeys.PageDownUp|
	    			SourceGrid.GridSpecialKeys.Enter|
	    			SourceGrid.GridSpecialKeys.Escape|
	    			SourceGrid.GridSpecialKeys.Control|
	    			SourceGrid.GridSpecialKeys.Shift;
    		}
    		else
    		{
    			this.grid1.SpecialKeys = SourceGrid.GridSpecialKeys.None;
    		}
        }
        private void importtabel_Click(object sender, EventArgs e)
        {
            if (this.grid1.Rows.Count > 0)
            {
                if (Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","There is already a list!Whether to continue to import?"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin","Prompt"), MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "htb（*.htb）|*.htb";
            if(openFileDialog.ShowDialog() == DialogResult.OK)
        	{
                // The chosen file only fills the grid. loadFilePath still points at the node's own
                // table file, so the next save writes the imported table there.
                AnalysisXmlInitTabel(openFileDialog.FileName);
			    this.grid1.SpecialKeys = 
				SourceGrid.GridSpecialKeys.Tab |
				SourceGrid.GridSpecialKeys.Arrows |
				SourceGrid.GridSpecialKeys.PageDownUp|
				SourceGrid.GridSpecialKeys.Enter|
				SourceGrid.GridSpecialKeys.Escape|
				SourceGrid.GridSpecialKeys.Control|
				SourceGrid.GridSpecialKeys.Shift;
                        //标记被改变
				if (this.node_ != null)
			    this.node_.AttributeIsChanged = true;
				edit_symbol_ = true;
			}
        }
        //通过获取表格为空或者满，然后在输出时给出相应的判断
        public bool GetGiedFullOrEmpty()
        {
            // True means the grid has at least one row and one column.
            bool symbel = true;
            if (this.grid1.Rows.Count < 1 || this.grid1.Columns.Count < 1)
            {
                symbel = false;
            }
            return symbel;
        }
        //保存
        public void SaveFile()
        {
            // Without a node nothing is written and the edit flag stays set.
            if (this.node_ != null)
            {
                // loadFilePath is the file LoadEditTabelFile was given for the current node.
                readWriteXml.WriteInfoToXmlFile(loadFilePath, this.grid1, tabelLineColor, tabelBackColor);
                GC.Collect();
                this.edit_symbol_ = false;
                }
        }
        //关闭退出
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An empty grid is not saved on close.
            if (this.grid1.RowsCount == 0)
            {
                return;
            }
            SaveFile();
        }
        public void DeleteAllTabel()
        {
            // The tooltip is disposed as well. grid1_MouseClick makes a new one before it is used
            // again.
            this.grid1.Refresh();
            this.grid1.Rows.Clear();
            this.grid1.Columns.Clear();
			if(tooltip!=null)
			{
			   tooltip.Dispose();
			}
			this.grid1.SpecialKeys = 
			SourceGrid.GridSpecialKeys.None;
        }
        private void ClearTabel_Click(object sender, System.EventArgs e)
        {
            if (this.grid1.Rows.Count < 1 || this.grid1.Columns.Count < 1)
            {
                return;
            }
            if (Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Whether to clear the table?"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Prompt"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The grid is emptied first. With a node, CleanNodeImage then removes the page
                // images and leaves a blank table file.
                DeleteAllTabel();
                // With no node, only the grid is emptied. No image or table file is touched.
                if (node_==null)
                    return;
				//同时清空预览图片
                CleanNodeImage();
                this.grid1.Refresh();
            }
        }
        //加载表格xml文件
        private string loadFilePath;
        //全局变量保存node节点
        private Zenrotro.Data.Node node_=null;
        /// <summary>
        /// TabelClient.Init calls this each time a table area is selected. It saves the previous
        /// area's edits, resets colours and combos, loads the new file, and makes images when the
        /// node has none.
        /// </summary>
        public void LoadEditTabelFile(string load_file, Zenrotro.Data.Node node)
        {
	            // The previous node's edits are saved before node_ and loadFilePath are replaced.
	            // SaveFile writes to whatever loadFilePath holds at that moment.
	            if(this.node_!=null&&this.grid1.Rows.Count > 0 && this.grid1.Columns.Count > 0&&this.edit_symbol_==true)
	            {
	                SaveFile();
	            }
		        // This is cleared before loadFilePath changes. AnalysisXmlInitTabel saves whenever
		        // the flag is set, and by then loadFilePath is the new area's file, so a stale
		        // flag would write the emptied grid over it.
		        edit_symbol_=false;
				if(tooltip!=null)
				{
				   tooltip.Dispose();
				}
				// These reset values differ from the field initialisers: the background is black.
				tabelLineColor = Color.White.ToArgb();//线的颜色
				tabelBackColor = Color.Black.ToArgb();//背景颜色
				tabelCharColor = Color.FromArgb(255, 255, 254).ToArgb();//设置字体颜色
				colorKey=Color.FromArgb(1, 2, 3).ToArgb();//透明色
		        // The font and size combos go back to 宋体 and 9 pt for the new area.
		        if(this.toolStripComboBoxFont.Items.Count>0)
		        {
		            this.toolStripComboBoxFont.SelectedIndex = font_index;
		        }
		        if (this.toolStripComboBoxSize.Items.Count > 0)
		        {
		            this.toolStripComboBoxSize.SelectedIndex = 2;
		        }
	            // Rows are cleared here, and AnalysisXmlInitTabel clears them again before it
	            // reads.
	            this.grid1.Rows.Clear();
	            loadFilePath = load_file;
	            this.node_ = node;
	            // When no frame is found, areaSize keeps the value from the previous area.
	            Zenrotro.Data.Frame t_frame = Zenrotro.Data.Node.GetFrameNode(node_.tree_node_);
	            if (t_frame != null)
	            {
	                areaSize = t_frame.ContentSize;
	            }
	            AnalysisXmlInitTabel(load_file);
	            
	            //初始化前判断是否存在图片
	            if(node_.Lists.ContainsKey("TabelImage_list"))
	            {
	            	// An empty image list is treated like a missing one.
	            	if(node_.Lists["TabelImage_list"].Count<1)
	            	{
	            		// The images are exported from the grid just loaded and sized to the
	            		// frame's content size.
	            		GenerationTabelImage(areaSize);
	            	}
	            }
	            else
	            {
	            	GenerationTabelImage(areaSize);
	            }
 				// The flag is cleared last, so nothing done while loading counts as an unsaved
 				// edit.
 				edit_symbol_=false;
        }
        /// <summary>
        /// This points the form at a node and a size without loading its file or saving earlier
        /// edits.
        /// </summary>
        public void SetArea(Zenrotro.Data.Node node,System.Drawing.Size t_size)
        {
        	this.node_=node;
        	this.areaSize=t_size;
        }
        //生成快照合集
        public void GenerationTabelImage(System.Drawing.Size t_size)
        {
				// If node_ is null, ExportTabelIMage returns null and nothing below runs.
				System.Collections.Generic.List<string> list = ExportTabelIMage(node_,t_size);
				if(list==null)
				{
					return;
				}
	            //标记被改变
	            node_.SetAttribute("tabelImagePage", list.Count);
	            //判断hashtable是否添加过
	            //利用add方法往hashtable里添加条目时，如果碰到一个Key相同的条目，系统会报错，表示出错啦。利用ContainsKey方法判断是否出错
	            if(!node_.Lists.ContainsKey("TabelImage_list"))
	            {
	            	node_.Lists["TabelImage_list"]=new System.Collections.Generic.List<System.Collections.Hashtable>();
	            }
	            else
	            {
	            	// The old image files are deleted before the list is cleared, so only the new
	            	// pages stay on disk.
	            	for(int i=0;i<node_.Lists["TabelImage_list"].Count;i++)
	            	{
                         System.Collections.Hashtable logo_tabel = node_.Lists["TabelImage_list"][i];
                         string filename = logo_tabel["filename"].ToString();
                        System.IO.File.Delete(filename);
	            	}
	            }
	            // The list is reused, so anything else holding it sees the new entries.
	            node_.Lists["TabelImage_list"].Clear();
	            foreach (string s in list)
	            {
	                System.Collections.Hashtable v = new System.Collections.Hashtable();
	                v.Add("filename", s);
	                node_.Lists["TabelImage_list"].Add(v);
	            }
	            //预览图需要更新
	            node_.SetAttribute("replay",(int)0);
        }
        private bool only_clink = false;
        public void PreviewtoolStripButton_Click(object sender, System.EventArgs e)
        {
            // This stops a second preview from starting while one is running. The table is saved
            // first, so the images match the file.
            if (only_clink)
                return;
            only_clink = true;
            //先保存文件
            if (this.grid1.Rows.Count > 0 && this.grid1.Columns.Count > 0)
            {
                // The file is written before export, so the images and the saved table match.
                readWriteXml.WriteInfoToXmlFile(loadFilePath, this.grid1, tabelLineColor, tabelBackColor);
                GC.Collect();
                this.edit_symbol_ = false;
				if (this.node_ != null)
                this.node_.SetAttribute("edit_symbol", false);
            }
            // On an empty grid no images are made, and the node's list is left as it was.
            GenerationTabelImage(areaSize);
            only_clink = false;
        }
        //脚本文件调用获取图片
        public void GetToImage(Zenrotro.Data.Node node)
        {
        	// The images come from the grid that is loaded in this form, whichever node that is.
        	// node supplies only the frame size, the alignment attributes and the list to fill.
        	Zenrotro.Data.Frame t_frame = Zenrotro.Data.Node.GetFrameNode(node.tree_node_);
			if (t_frame != null)
			{
			    System.Drawing.Size t_size = t_frame.ContentSize;
				// If the export returns null, the node's list is left as it was.
				System.Collections.Generic.List<string> list = ExportTabelIMage(node,t_size);
				if(list==null)
				{
					return;
				}
	            //标记被改变
	            node.SetAttribute("tabelImagePage", list.Count);
	            //判断hashtable是否添加过
	            if(!node.Lists.ContainsKey("TabelImage_list"))
	            {
	            	node.Lists["TabelImage_list"]=new System.Collections.Generic.List<System.Collections.Hashtable>();
	            }
	            else
	            {
	             	// This does the same as GenerationTabelImage but for the given node and its
	             	// frame's content size, and it does not change replay.
	             	for(int i=0;i<node.Lists["TabelImage_list"].Count;i++)
	            	{
                         System.Collections.Hashtable logo_tabel = node.Lists["TabelImage_list"][i];
                         string filename = logo_tabel["filename"].ToString();
                        System.IO.File.Delete(filename);
	            	}
	            }
	            node.Lists["TabelImage_list"].Clear();
	            foreach (string s in list)
	            {
	                System.Collections.Hashtable v = new System.Collections.Hashtable();
	                v.Add("filename", s);
	                node.Lists["TabelImage_list"].Add(v);
	            }
			}
        }
        //菜单
        private void SetRightMenue()
        {
        	// A new menu is built on every right-click, showing only the commands that fit the
        	// current selection.
        	this.grid1.ContextMenuStrip=new System.Windows.Forms.ContextMenuStrip();
            // This fills startRowIndex, endRowIndex, allTabelCount and poss_, which decide the
            // items below.
            GetRowAndColIndex();

	        // Insert table is always offered.
	        this.grid1.ContextMenuStrip.Items.Add(this.toolStripMenuItem2);
            //合并格子
            if (startRowIndex != endRowIndex || startColIndex != endColIndex)
            {
	            	this.grid1.ContextMenuStrip.Items.Add(this.mergeCellsToolStripMenuItem);
            }
            //分割格子
            if (startRowIndex == endRowIndex && startColIndex == endColIndex && allTabelCount >= 2)
            {
	            	// Split is offered for a single merged cell, except in a table with one data
	            	// cell.
	            	this.grid1.ContextMenuStrip.Items.Add(this.splitCellsToolStripMenuItem);
		            //表格只有一个格子的时候不显示分割格子
		            if (this.grid1.Rows.Count == 2 && this.grid1.Columns.Count == 2)
		            {
		                this.grid1.ContextMenuStrip.Items.Remove(this.splitCellsToolStripMenuItem);
		            }
            }
            //移动行（列）
            //判断是否是行或列移动
            if (poss_.Count == this.grid1.Columns.Count)
            {
                // A whole row selected by its header lists one position per column, header
                // included, so its count equals Columns.Count.
                SourceGrid.Position cellPoss = poss_[0];
                if (cellPoss.Column == 0)
                {
						this.grid1.ContextMenuStrip.Items.Add(this.moveup);
						this.grid1.ContextMenuStrip.Items.Add(this.movedown);
                }
            }
            // Column moves appear for a whole column, whether or not the selection includes the
            // header row.
            if ((poss_.Count == this.grid1.Rows.Count && poss_[0].Row == 0) || (poss_.Count == this.grid1.Rows.Count - 1 && poss_[0].Row == 1))
            {
						this.grid1.ContextMenuStrip.Items.Add(this.itemmoveleft);
						this.grid1.ContextMenuStrip.Items.Add(this.itemmoveright);
            }
				// Background colour and delete are always offered.
				this.grid1.ContextMenuStrip.Items.Add(this.toolStripMenuItem7);
				this.grid1.ContextMenuStrip.Items.Add(this.toolStripMenuItem1);
        } 
        //单击的时候显示当前列的大小
        private void grid1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // This is cleared on every single click and set again by the double-click handler.
            mouseClick_symbol_ = false;
	            // Setting the numeric boxes here must only display the values. The flag stops
	            // their ValueChanged handlers from resizing the selection.
	            numerValueChanged_symbol = true;//避免被初始化
	            Returnposition();
	            int width = 0;
	            int height = 0;
	            if (poss_.Count > 0)
	            {
	                // The box shows the size of the first selected position's column and row.
	                SourceGrid.Cells.Cell cell = grid1.GetCell(poss_[0]) as SourceGrid.Cells.Cell;
	                width = cell.Column.Width;
	                height = cell.Row.Height;
	            }
	            if (grid1.Rows.Count == 0)
	            {
	                width =ColumnWidth;
	                height=RowHieght;
	            }
	            if (width < 25)
	                width = 25;
		        // The width is kept within 25 to 300, the numeric box's own range, so the
		        // assignment cannot go out of range.
		        numericwidth.Value = width > 300 ? 300 : width;

		        if (height > 150)
		            height = 150;
		        // Heights below 15, the box's minimum, are raised to 15.
		        numericheight.Value = height < 15 ? 15 : height;
		        numerValueChanged_symbol = false;//避免被初始化结束

		        if(grid1.Rows.Count>0)
		        {


		        // The click is mapped to a grid position. Headers give row 0 or column 0, which
		        // choose the selection branches below.
		        SourceGrid.Position cellPos = grid1.PositionAtPoint(new Point(e.X, e.Y));

				//中间
				if(cellPos.Row!=0&&cellPos.Column!=0)
				{
						// This shows the clicked cell's font in the toolbar and sets an equal font
						// back on the cell.
						SetSelecateCellFont(false);
						//单击获取填入的序数
						if(poss_.Count>0&&getRichTextBoxCell(grid1, poss_[0])!=null
		                &&this.grid1.Rows.Count>0&&this.grid1.Columns.Count>0)
				     {
						// A new tooltip is made on every click. The old one may already have been
						// disposed by DeleteAllTabel or LoadEditTabelFile.
						tooltip.Dispose();
						tooltip=new System.Windows.Forms.ToolTip();
			            tooltip.AutoPopDelay =2000;//单元格提示消失不能太快
			            	//提示要保证当前单元不为空
			            	if(getRichTextBoxCell(grid1, poss_[0]).ToString()!=" "){
			           			// ToString gives the cell's plain text. A blank cell, made as " ",
			           			// shows no tooltip.
			           			tooltip.Show(getRichTextBoxCell(grid1, poss_[0]).ToString(), grid1);
			            	}
		            }
				}
				//左上角
				if(cellPos.Row==0&&cellPos.Column==0)
				{
					// A click on the corner selects every data cell.
					this.grid1.Selection.ResetSelection(true);
					this.grid1.Selection.FocusRow(1);
					this.grid1.Selection.SelectRange(
					        new SourceGrid.Range(1,1,grid1.RowsCount-1,
					        grid1.ColumnsCount-1),true);
				}
				//第一列
				else if(cellPos.Row>0&&cellPos.Column==0)
				{
					// The row selection starts at column 0, so it includes the header.
					// SetRightMenue counts exactly that many positions before it offers row moves.
					this.grid1.Selection.ResetSelection(true);
					this.grid1.Selection.FocusRow(cellPos.Row);
					this.grid1.Selection.SelectRange(
					        new SourceGrid.Range(cellPos.Row,cellPos.Column,cellPos.Row,
					        grid1.ColumnsCount-1),true);
				}
				//第一行
				else if(cellPos.Row==0&&cellPos.Column>0){
					// The column selection starts at row 1 and leaves the header out.
					// SetRightMenue accepts that with Rows.Count - 1 positions.
					this.grid1.Selection.ResetSelection(true);
					this.grid1.Selection.FocusColumn(cellPos.Column);
					this.grid1.Selection.SelectRange(
					        new SourceGrid.Range(1,cellPos.Column,grid1.RowsCount-1,
					        cellPos.Column),true);
				}
					 this.grid1.Refresh();
			}
        }
        private void numericheight_ValueChanged(object sender, System.EventArgs e)
    {
        // Set while grid1_MouseClick only displays the size of the clicked cell.
        if (numerValueChanged_symbol)
            return;
        Returnposition();
        for (int i = 0; i < poss_.Count; i++)
        {
            if (getRichTextBoxCell(grid1, poss_[i]) != null) 
            {
                // Each selected cell sets the height of its origin row, so a vertically merged
                // cell changes only its first row.
                grid1.Rows.SetHeight(
                ((SourceGrid.Cells.Cell)getRichTextBoxCell(grid1, poss_[i])).Row.Index, (int)this.numericheight.Value);
            }
        }
        // The last value set becomes the width or height shown when the grid has no rows.
        RowHieght=(int)this.numericheight.Value;
        //标记被改变
			if (this.node_ != null)
        this.node_.AttributeIsChanged = true;
			edit_symbol_ = true;
        this.grid1.Refresh();
    }
    private void numericwidth_ValueChanged(object sender, System.EventArgs e)
    {
        if (numerValueChanged_symbol)
            return;
            Returnposition();
        for (int i = 0; i < poss_.Count; i++)
        {
            if (getRichTextBoxCell(grid1, poss_[i]) != null)
            {
                // A horizontally merged cell changes only the width of its first column.
                grid1.Columns.SetWidth(
                ((SourceGrid.Cells.Cell)getRichTextBoxCell(grid1, poss_[i])).Column.Index ,(int)this.numericwidth.Value); 
            }
        }
        // ColumnWidth is shown only when the grid has no rows.
        ColumnWidth=(int)this.numericwidth.Value;
        //标记被改变
			if (this.node_ != null)
        this.node_.AttributeIsChanged = true;
			edit_symbol_ = true;
        this.grid1.Refresh();
    }
        /// <summary>
        /// Shows t_font in the toolbar and returns a font built from the combo choices, which the
        /// caller assigns back to the cell.
        /// </summary>
        private System.Drawing.Font InitUIFontAndSize(System.Drawing.Font t_font,string strValue)
        {
            //防止加载表格时出发初始化
            init_symbol_=true;
            //设置显示字的大小
            if (t_font == null)
            {
                // Without a font, an Arial font at 7 plus the size index stands in. Index 2 gives
                // 9 pt.
                t_font = new System.Drawing.Font("Arial",
                    this.toolStripComboBoxSize.SelectedIndex + 7);
            }
            else
            {
                // The size is turned into a combo index by subtracting 7. The font's size must be
                // between 7 and 100, or setting SelectedIndex throws.
                this.toolStripComboBoxSize.SelectedIndex = (int)t_font.Size - 7;
            }
            int selectedIndex = 0;
            // A 10.5 pt font was shown as index (int)10.5 - 7 = 3, so the rebuilt font is 10 pt.
            string fontName = t_font.Name;
            // A font that is not in fontList falls back to index 0, the first installed family.
            for (int i = 0; i < fontList.Count; i++)
            {
                if (fontList[i] == fontName)
                {
                    selectedIndex = i;
                    break;
                }
            }
            // init_symbol_ is still true, so the font combo handler returns without touching any
            // cells.
            this.toolStripComboBoxFont.SelectedIndex = selectedIndex;
            init_symbol_=false;
            //设置显示的字体
            newFamily = new System.Drawing.FontFamily(this.toolStripComboBoxFont.SelectedItem.ToString());
            System.Drawing.Font selectedFont = null;
            // The branches cover each mix of bold, italic and underline. Strikeout is not carried
            // over.
            if (t_font.Bold && !t_font.Italic && !t_font.Underline)
            {
                selectedFont = new System.Drawing.Font(newFamily,
                     int.Parse(this.toolStripComboBoxSize.SelectedItem.ToString()), System.Drawing.FontStyle.Bold);
            }
            else if (!t_font.Bold && t_font.Italic && !t_font.Underline)
            {
                selectedFont = new System.Drawing.Font(newFamily,
                    int.Parse(this.toolStripComboBoxSize.SelectedItem.ToString()), System.Drawing.FontStyle.Italic);
            }
            else if (!t_font.Bold && !t_font.Italic && t_font.Underline)
            {
                selectedFont = new System.Drawing.Font(newFamily,
                    int.Parse(this.toolStripComboBoxSize.SelectedItem.ToString()), System.Drawing.FontStyle.Underline);
            }
            else if (t_font.Bold && t_font.Italic && !t_font.Underline)
            {
                selectedFont = new System.Drawing.Font(newFamily,
                    int.Parse(this.toolStripComboBoxSize.SelectedItem.ToString()), System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            }
            else if (t_font.Bold && !t_font.Italic && t_font.Underline)
            {
                selectedFont = new System.Drawing.Font(newFamily,
                    int.Parse(this.toolStripComboBoxSize.SelectedItem.ToString()), System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);

            }
            else if (!t_font.Bold && t_font.Italic && t_font.Underline)
            {
                selectedFont = new System.Drawing.Font(newFamily,
                    int.Parse(this.toolStripComboBoxSize.SelectedItem.ToString()), System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline);
            }
            else if (t_font.Bold && t_font.Italic && t_font.Underline)
            {
                selectedFont = new System.Drawing.Font(newFamily,
                    int.Parse(this.toolStripComboBoxSize.SelectedItem.ToString()),
                    System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline);
            }
            else
            {
                selectedFont = new System.Drawing.Font(newFamily,
                    int.Parse(this.toolStripComboBoxSize.SelectedItem.ToString()), System.Drawing.FontStyle.Regular);
            }
            return selectedFont;
        }
        //设置选中的单元格字体样式
        private void SetSelecateCellFont(bool symbol)
        {
	            //显示字体类型
	            Returnposition();
	            //鼠标点击的位置所在的字体
	            if (poss_.Count > 0 && getRichTextBoxCell(grid1, poss_[0]) != null)
	            {
	                
                    // Either way, the first selected cell's font is shown in the toolbar and the
                    // rebuilt font is assigned back to that cell.
                    if (!symbol&&poss_.Count==1)
                    {
	                    getRichTextBoxCell(grid1, poss_[0]).SelectionFont=InitUIFontAndSize(
	                    getRichTextBoxCell(grid1, poss_[0]).SelectionFont,
	                    (getRichTextBoxCell(grid1, poss_[0])).ToString());
                    }
                    else
                    {
	                    getRichTextBoxCell(grid1, poss_[0]).SelectionFont=InitUIFontAndSize(
	                    getRichTextBoxCell(grid1, poss_[0]).SelectionFont,
	                    (getRichTextBoxCell(grid1, poss_[0])).ToString());
                    }
	            }
        }
    private void grid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        if (this.grid1.Rows.Count > 0)
        {
            // Manual resizing is kept within 25 to 400 for columns and 15 to 150 for rows. Header
            // row and header column are included.
            for (int i = 0; i < this.grid1.Columns.Count; i++)
            {
                if (this.grid1.Columns.GetWidth(i) > 400)
                {
                    this.grid1.Columns.SetWidth(i, 400);
                }
                else if (this.grid1.Columns.GetWidth(i) < 25)
                {
                    this.grid1.Columns.SetWidth(i, 25);
                }
            }
            for (int i = 0; i < this.grid1.Rows.Count; i++)
            {
                if (this.grid1.Rows.GetHeight(i) > 150)
                {
                    this.grid1.Rows.SetHeight(i, 150);
                }
                else if (this.grid1.Rows.GetHeight(i) < 15)
                {
                    this.grid1.Rows.SetHeight(i, 15);
                }
            }
        }
    }
        //双击的时候显示选中的字体大小和样式
        private void grid1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A double-click first raises MouseClick, which clears this flag, so it is set again
            // here. It stays set until the next single click.
            mouseClick_symbol_ = true;
            //双击能够改变大小等，还需要重新标记
            edit_symbol_ = true;
                   //标记被改变
			if (this.node_ != null)
                    this.node_.AttributeIsChanged = true;
                   
        }
        private void grid1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Right-click on a table builds the selection menu. On an empty grid it shows the
            // import and new-table menu instead.
            if (e.Button.ToString() == "Right")
            {
                // MouseDown comes before the grid opens its context menu, so the menu built here
                // is the one that is shown.
                if (this.grid1.RowsCount > 0)
                {
                    this.SetRightMenue();
                }
                else
                {
                    // contextMenuStrip1 offers import and new table, the commands that work
                    // without a table.
                    this.grid1.ContextMenuStrip = this.contextMenuStrip1;
                }
            }
            else if(e.Button.ToString() == "Left")
            {
                // Any left-click on a table marks it as edited, even if nothing is changed.
                if (this.grid1.RowsCount > 0)
                {
                    edit_symbol_ = true;
			        if (this.node_ != null)
                    		this.node_.AttributeIsChanged = true;
                }
            }
        }
        //检查选中的单元格
        private void Returnposition()
        {
            // Every handler calls this first. poss_ is null until the first call and otherwise
            // holds the previous selection.
            SourceGrid.RangeRegion region = this.grid1.Selection.GetSelectionRegion();
            poss_ = region.GetCellsPositions();
        }
        //表格背景透明色
        private void backgroundtransparent_Click(object sender, EventArgs e)
        {
            	// Without a node the button does nothing.
            	if(node_==null)
            	{
            		return;
            	}
            Returnposition();
            if (poss_.Count < 1)
                return;
            for (int i = 0; i < this.poss_.Count; i++)
            {
                // Header cells in the selection are passed over.
                if (getRichTextBoxCell(grid1, poss_[i]) != null)
                {
                    // (1,2,3) is the same value colorKey starts with and that RederExcel uses for
                    // white.
                    getRichTextBoxCell(grid1, poss_[i]).View.BackColor =
                    System.Drawing.Color.FromArgb(1, 2, 3);
                }
            }
            this.grid1.Refresh();
	            edit_symbol_ = true;
				if (this.node_ != null)
                this.node_.AttributeIsChanged = true;
        }
        //另存为
        private void Saveto_Click(object sender, EventArgs e)
        {
            if (this.grid1.Rows.Count > 0 && this.grid1.Columns.Count > 0)
            {
                grid1.Selection.FocusRow(1);
                SaveFileDialog saveXmlFile = new SaveFileDialog();
                saveXmlFile.Filter = "htb|*.htb";
                // The filter offers only .htb, the format that importtabel_Click reads back.
                if (saveXmlFile.ShowDialog() == DialogResult.OK)
                {
	                // Save As writes to the chosen file only. loadFilePath and the edit flag stay
	                // as they were.
	                readWriteXml.WriteInfoToXmlFile(saveXmlFile.FileName, this.grid1, tabelLineColor, tabelBackColor);
	                GC.Collect();
                }
            }
            else
            {
            	Zenrotro.MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Please add the table before saving!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Prompt"));
            }
        }
        /// <summary>
        /// Filled by Returnposition. It lists one position for every selected cell, so a merged
        /// cell appears once for each position it covers.
        /// </summary>
        SourceGrid.PositionCollection poss_ = null;
        //字体大小索引
        private int font_index = 0;
	    public string SaveImagePath;
        //判断表格有没有改变
        public bool edit_symbol_=false;
        private bool numerValueChanged_symbol;//为真时不进入改变宽高事件
        private bool init_symbol_;//为真时跳出 改变字体和大小事件
        private bool mouseClick_symbol_;//鼠标双击标记
        /// <summary>
        /// One reader and writer serves every save, load and preview.
        /// </summary>
        private ReadWriteXml readWriteXml;
        private bool ExportImage_symbol_=false;//导出图片事件
        /// <summary>
        /// This list is in the same order as the font combo's items, so an index into one is an
        /// index into the other.
        /// </summary>
        private System.Collections.Generic.List<string> fontList;
        /// <summary>
        /// This tooltip is replaced on each data-cell click and disposed by DeleteAllTabel and
        /// LoadEditTabelFile.
        /// </summary>
        System.Windows.Forms.ToolTip tooltip;
		private string filename;
    }
}
