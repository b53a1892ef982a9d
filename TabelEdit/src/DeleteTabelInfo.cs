/*
 * Two classes make up the delete dialog: DeleteTabelInfo asks whether selected rows or selected
 * columns go, and DeleteTabelEventArgs carries the answer as two flags. OK_Click copies the radio
 * buttons into the flags, sets the dialog result to OK and then raises DeleteTabelHandler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenrotro.Translation;

namespace TabelEdit
{
    public class DeleteTabelEventArgs : EventArgs
    {
        /// <summary>
        /// Both flags are read from the two radio buttons, so a subscriber should check deleteRow
        /// first and treat deleteCol as the other case.
        /// </summary>
        public bool deleteRow;
        public bool deleteCol;
    }

    /// <summary>
    /// 删除表格: whether the selected rows or the selected columns are deleted. OK hands the
    /// choice to DeleteTabelHandler.
    /// </summary>
    public class DeleteTabelInfo : Form
    {
        public delegate void DeleteTabelButtonOk(object sender, DeleteTabelEventArgs e);
        public event DeleteTabelButtonOk DeleteTabelHandler;

        /// <summary>
        /// Both radio buttons sit directly on the form, so they exclude each other, and rows start
        /// checked. A clicked radio button cannot be unchecked, so exactly one stays checked.
        /// </summary>
        private RadioButton deleteRows_ = new RadioButton();
        private RadioButton deleteColumns_ = new RadioButton();

        public DeleteTabelInfo()
        {
            LanguageManager lm = LanguageManager.Instance;
            Text = lm.Tr("TabelPlugin", "Delete Tabel");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(220, 100);
            deleteRows_.Text = lm.Tr("TabelPlugin", "Delete selected rows");
            deleteRows_.SetBounds(12, 10, 200, 20);
            deleteRows_.Checked = true;
            deleteColumns_.Text = lm.Tr("TabelPlugin", "Delete selected columns");
            deleteColumns_.SetBounds(12, 36, 200, 20);
            Button ok = new Button();
            ok.Text = lm.Tr("TabelPlugin", "OK");
            ok.SetBounds(49, 66, 75, 25);
            ok.Click += new EventHandler(OK_Click);
            Button cancel = new Button();
            cancel.Text = lm.Tr("TabelPlugin", "Cancel");
            cancel.SetBounds(130, 66, 75, 25);
            cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { deleteRows_, deleteColumns_, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            DeleteTabelEventArgs args = new DeleteTabelEventArgs();
            args.deleteRow = deleteRows_.Checked;
            args.deleteCol = deleteColumns_.Checked;
            // The result is set before the handler runs, and a modal dialog closes only after the
            // handler returns.
            DialogResult = DialogResult.OK;
            if (DeleteTabelHandler != null)
            {
                DeleteTabelHandler(this, args);
            }
        }
    }
}
