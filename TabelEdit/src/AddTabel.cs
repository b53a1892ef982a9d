/*
 * Two classes make up the new-table dialog: AddTabel collects a row count and a column count in
 * two spin boxes, and AddTabelRowAndCloumnEventArgs carries them out as text. OK_Click builds the
 * arguments, sets the dialog result to OK and then raises the event, so a subscriber runs before a
 * modal ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenrotro.Translation;

namespace TabelEdit
{
    public class AddTabelRowAndCloumnEventArgs : EventArgs
    {
        /// <summary>
        /// Both counts are whole numbers written as decimal text, for example "3".
        /// </summary>
        public string rowCount;
        public string columnCount;
    }

    /// <summary>
    /// 新建表格: the number of rows and columns of a new table, at most 100 by 15 as an Excel
    /// import allows. OK hands them to AddTabelRowAndCloumnHandler.
    /// </summary>
    public class AddTabel : Form
    {
        public delegate void AddTabelRowAndCloumn(object sender, AddTabelRowAndCloumnEventArgs e);
        public event AddTabelRowAndCloumn AddTabelRowAndCloumnHandler;

        /// <summary>
        /// The spin boxes start at 3 and are limited to 1..100 rows and 1..15 columns, so the event
        /// can only report counts in those ranges.
        /// </summary>
        private NumericUpDown rowCount_ = new NumericUpDown();
        private NumericUpDown columnCount_ = new NumericUpDown();

        public AddTabel()
        {
            LanguageManager lm = LanguageManager.Instance;
            Text = lm.Tr("TabelPlugin", "New Tabel");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(220, 110);
            Label rows = new Label();
            rows.Text = lm.Tr("TabelPlugin", "Rows");
            rows.SetBounds(12, 14, 90, 20);
            rowCount_.SetBounds(110, 12, 95, 20);
            rowCount_.Minimum = 1;
            rowCount_.Maximum = 100;
            rowCount_.Value = 3;
            Label columns = new Label();
            columns.Text = lm.Tr("TabelPlugin", "Columns");
            columns.SetBounds(12, 44, 90, 20);
            columnCount_.SetBounds(110, 42, 95, 20);
            columnCount_.Minimum = 1;
            columnCount_.Maximum = 15;
            columnCount_.Value = 3;
            Button ok = new Button();
            ok.Text = lm.Tr("TabelPlugin", "OK");
            ok.SetBounds(49, 76, 75, 25);
            ok.Click += new EventHandler(OK_Click);
            Button cancel = new Button();
            cancel.Text = lm.Tr("TabelPlugin", "Cancel");
            cancel.SetBounds(130, 76, 75, 25);
            // Shown modally, this button closes the dialog with Cancel and raises no event.
            cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { rows, rowCount_, columns, columnCount_, ok, cancel });
            // Enter presses OK and Escape presses Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            AddTabelRowAndCloumnEventArgs args = new AddTabelRowAndCloumnEventArgs();
            // The spin boxes keep the default of zero decimal places, so the cast to int loses
            // nothing.
            args.rowCount = ((int)rowCount_.Value).ToString();
            args.columnCount = ((int)columnCount_.Value).ToString();
            // The result is set before the handler runs, so the handler sees OK, and a modal
            // dialog closes only after the handler returns.
            DialogResult = DialogResult.OK;
            if (AddTabelRowAndCloumnHandler != null)
            {
                AddTabelRowAndCloumnHandler(this, args);
            }
        }
    }
}
