/*
 * Two classes make up the insert dialog: InsertTabelInfo asks for rows or columns, at the
 * selection or at the end, and a count, and AddTabelEventArgs only signals that OK was pressed.
 * The handler reads the choice back through crentOrLast, inserttabelCount and rowsymbel while the
 * dialog still exists. Kind_CheckedChanged caps the count from the grid sizes given to the
 * constructor, so the table cannot grow past 100 data rows or 15 data columns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenrotro.Translation;

namespace TabelEdit
{
    public class AddTabelEventArgs : EventArgs
    {
        /// <summary>
        /// OK_Click always sets this to true. The real choice is read from the dialog's properties.
        /// </summary>
        public bool OkOrfalse;
    }

    /// <summary>
    /// 插入表格: how many rows or columns to insert, at the selection or at the end. The count
    /// is kept within 100 rows and 15 columns, headers not counted, as an Excel import allows.
    /// OK hands the choice to AddTabelHandler, which reads it back from this dialog.
    /// </summary>
    public class InsertTabelInfo : Form
    {
        public delegate void AddTabelButtonOk(object sender, AddTabelEventArgs e);
        public event AddTabelButtonOk AddTabelHandler;

        /// <summary>
        /// These are the grid counts with the header row or column included, and they are used only
        /// to compute the count cap.
        /// </summary>
        private readonly int rows_;
        private readonly int columns_;
        /// <summary>
        /// The two kind buttons share one group box and the two place buttons share another, so
        /// each pair excludes each other.
        /// </summary>
        private RadioButton insertRows_ = new RadioButton();
        private RadioButton insertColumns_ = new RadioButton();
        private NumericUpDown count_ = new NumericUpDown();
        private RadioButton current_ = new RadioButton();
        private RadioButton last_ = new RadioButton();

        /// <summary>
        /// rows and columns are the grid's counts, headers included.
        /// </summary>
        public InsertTabelInfo(int rows, int columns)
        {
            rows_ = rows;
            columns_ = columns;
            LanguageManager lm = LanguageManager.Instance;
            Text = lm.Tr("TabelPlugin", "Insert Tabel");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(260, 150);
            GroupBox kind = new GroupBox();
            kind.SetBounds(8, 4, 120, 70);
            insertRows_.Text = lm.Tr("TabelPlugin", "Rows");
            insertRows_.SetBounds(8, 18, 100, 20);
            insertColumns_.Text = lm.Tr("TabelPlugin", "Columns");
            insertColumns_.SetBounds(8, 42, 100, 20);
            kind.Controls.AddRange(new Control[] { insertRows_, insertColumns_ });
            GroupBox place = new GroupBox();
            place.SetBounds(132, 4, 120, 70);
            current_.Text = lm.Tr("TabelPlugin", "Current position");
            current_.SetBounds(8, 18, 108, 20);
            last_.Text = lm.Tr("TabelPlugin", "End");
            last_.SetBounds(8, 42, 108, 20);
            place.Controls.AddRange(new Control[] { current_, last_ });
            Label count = new Label();
            count.Text = lm.Tr("TabelPlugin", "Count");
            count.SetBounds(12, 86, 90, 20);
            count_.SetBounds(132, 84, 120, 20);
            count_.Minimum = 1;
            // The handler is attached before Checked is set, so the first check runs it and sets
            // the starting cap. Otherwise the count would keep NumericUpDown's default maximum of
            // 100.
            insertRows_.CheckedChanged += new EventHandler(Kind_CheckedChanged);
            insertRows_.Checked = true;
            current_.Checked = true;
            Button ok = new Button();
            ok.Text = lm.Tr("TabelPlugin", "OK");
            ok.SetBounds(96, 116, 75, 25);
            ok.Click += new EventHandler(OK_Click);
            Button cancel = new Button();
            cancel.Text = lm.Tr("TabelPlugin", "Cancel");
            cancel.SetBounds(177, 116, 75, 25);
            cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { kind, place, count, count_, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// True: insert at the selection; false: append at the end.
        /// </summary>
        public bool crentOrLast
        {
            get { return current_.Checked; }
            // Both buttons are set, because unchecking current_ in code does not check last_.
            set { current_.Checked = value; last_.Checked = !value; }
        }

        public string inserttabelCount
        {
            // The count has no decimal places, so the cast gives the shown integer as text.
            get { return ((int)count_.Value).ToString(); }
        }

        /// <summary>
        /// True for rows, false for columns.
        /// </summary>
        public bool rowsymbel
        {
            get { return insertRows_.Checked; }
        }

        /// <summary>
        /// Only insertRows_ is hooked up. Choosing columns unchecks it, so the handler still runs
        /// for both choices.
        /// </summary>
        private void Kind_CheckedChanged(object sender, EventArgs e)
        {
            // The grid has one header, so it holds rows_ - 1 data rows, and the cap is 100 -
            // (rows_ - 1) = 101 - rows_. For example, a header plus 3 data rows gives rows_ = 4
            // and a cap of 97. For columns, columns_ = 4 gives 16 - 4 = 12.
            count_.Maximum = rowsymbel ? 101 - rows_ : 16 - columns_;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            AddTabelEventArgs args = new AddTabelEventArgs();
            args.OkOrfalse = true;
            // The result is set before the handler runs, so the handler can still read the
            // properties before a modal dialog closes.
            DialogResult = DialogResult.OK;
            if (AddTabelHandler != null)
            {
                AddTabelHandler(this, args);
            }
        }
    }
}
