/*
 * A Windows Forms dialog that lists scheduled instructions in a grid, fills it from schedule.xml
 * in the settings directory and writes it back there. Each grid cell keeps the raw stored value in
 * its Tag and a translated display text in its Value, and editing and saving read only the Tags,
 * plus the Value of the Use checkbox. Add and Edit fill the shared attribute_ and open one reused
 * InstructionAttribute dialog. That dialog's AttributeChangedHandler event calls
 * AttributeChangedEventHandler, which fills either a new row or the current row. Deletions and
 * edits change only the grid until OK or Apply saves the file and calls
 * TimingInstructionServer.Instance.Reload().
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Zenrotro.Translation;

namespace Zenrotro
{
    public class TimingInstruction : Form
    {
        /// <summary>
        /// The single attribute dialog reused by every Add and Edit; the constructor subscribes to
        /// its event once.
        /// </summary>
        InstructionAttribute instruction_attribute_ = new InstructionAttribute();
        /// <summary>
        /// Holds the values handed to the dialog; the event handler replaces it with the dialog's
        /// result, so the next Add or Edit starts from those values.
        /// </summary>
        ST_InstructionAttribute attribute_ = new ST_InstructionAttribute();
        /// <summary>
        /// Index of the first grid column, which is the "Use" checkbox column because Load adds it
        /// before all others.
        /// </summary>
        private const int cmd_col_ = 0;
        #region UI
        private IContainer components;
        /// <summary>
        /// Releases the component container only on an explicit Dispose, not from a finalizer, then
        /// lets the base Form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private DataGridView InstruTable;
        private Button Add;
        private Button Edit;
        private Button Delete;
        private Button DeleteAll;
        private Button OK;
        private Button Cancel;
        private System.Windows.Forms.Button btnApply;
        /// <summary>
        /// Builds the buttons and a read-only, full-row-select grid that users cannot add rows to,
        /// so rows come only from LoadData and AttributeChangedEventHandler. Columns are added
        /// later, in Load. Cancel is also the form's CancelButton, so Escape closes the form the
        /// same way.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimingInstruction));
            this.InstruTable = new System.Windows.Forms.DataGridView();
            this.Add = new System.Windows.Forms.Button();
            this.Edit = new System.Windows.Forms.Button();
            this.Delete = new System.Windows.Forms.Button();
            this.DeleteAll = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.InstruTable)).BeginInit();
            this.SuspendLayout();     

            // 
            // InstruTable
            // 
            this.InstruTable.AllowUserToAddRows = false;
            this.InstruTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.InstruTable.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.InstruTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.InstruTable.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.InstruTable.Location = new System.Drawing.Point(12, 12);
            this.InstruTable.Name = "InstruTable";
            this.InstruTable.ReadOnly = true;
            this.InstruTable.RowHeadersVisible = false;
            this.InstruTable.RowTemplate.Height = 23;
            this.InstruTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.InstruTable.Size = new System.Drawing.Size(598, 240);
            this.InstruTable.TabIndex = 0;
            this.InstruTable.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgv_User_Scroll);
            this.InstruTable.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_User_CellMouseClick);
            this.InstruTable.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_User_CellDoubleClick);
            this.InstruTable.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
            this.InstruTable.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgv_User_DataBindingComplete);
            this.InstruTable.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgv_User_ColumnWidthChanged);
            this.InstruTable.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_User_CellContentClick);
            // 
            // Add
            // 
            this.Add.Location = new System.Drawing.Point(12, 259);
            this.Add.Name = "Add";
            this.Add.Size = new System.Drawing.Size(75, 23);
            this.Add.TabIndex = 1;
            this.Add.Text = "Add";
            this.Add.UseVisualStyleBackColor = true;
            this.Add.Click += new System.EventHandler(this.Add_Click);
            // 
            // Edit
            // 
            this.Edit.Location = new System.Drawing.Point(93, 259);
            this.Edit.Name = "Edit";
            this.Edit.Size = new System.Drawing.Size(75, 23);
            this.Edit.TabIndex = 2;
            this.Edit.Text = "Edit";
            this.Edit.UseVisualStyleBackColor = true;
            this.Edit.Click += new System.EventHandler(this.Edit_Click);
            // 
            // Delete
            // 
            this.Delete.Location = new System.Drawing.Point(174, 259);
            this.Delete.Name = "Delete";
            this.Delete.Size = new System.Drawing.Size(75, 23);
            this.Delete.TabIndex = 3;
            this.Delete.Text = "Delete";
            this.Delete.UseVisualStyleBackColor = true;
            this.Delete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // DeleteAll
            // 
            this.DeleteAll.Location = new System.Drawing.Point(255, 259);
            this.DeleteAll.Name = "DeleteAll";
            this.DeleteAll.Size = new System.Drawing.Size(75, 23);
            this.DeleteAll.TabIndex = 4;
            this.DeleteAll.Text = "Delete All";
            this.DeleteAll.UseVisualStyleBackColor = true;
            this.DeleteAll.Click += new System.EventHandler(this.DeleteAll_Click);
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(453, 259);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 6;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(534, 259);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 7;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(372, 259);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 5;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // TimingInstruction
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(622, 294);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.DeleteAll);
            this.Controls.Add(this.Edit);
            this.Controls.Add(this.Delete);
            this.Controls.Add(this.Add);
            this.Controls.Add(this.InstruTable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TimingInstruction";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Timing Management";
            this.Load += new System.EventHandler(this.TimingInstruction_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TimingInstruction_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.InstruTable)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Subscribing here means every dialog result, from Add or Edit, arrives in
        /// AttributeChangedEventHandler. Calling OnTranslated directly applies the current language
        /// at once; it ignores both arguments, so nulls are fine.
        /// </summary>
        public TimingInstruction()
        {
            InitializeComponent();
            this.instruction_attribute_.AttributeChangedHandler += new InstructionAttribute.AttributeChangedEventHandler(AttributeChangedEventHandler);

            LanguageManager.Instance.Translated += OnTranslated;
            OnTranslated(null, null);
        }
        /// <summary>
        /// Uses the form's Name as the translation context. Only the button texts and the title are
        /// set here; column headers and cell texts are translated in Load, LoadData and the
        /// attribute handler.
        /// </summary>
        private void OnTranslated(Object sender, TranslateEventArgs e)
        {
            this.Add.Text = LanguageManager.Instance.Tr(this.Name, "Add");
            this.Edit.Text = LanguageManager.Instance.Tr(this.Name, "Edit");
            this.Delete.Text = LanguageManager.Instance.Tr(this.Name, "Delete");
            this.DeleteAll.Text = LanguageManager.Instance.Tr(this.Name, "Delete All");
            this.OK.Text = LanguageManager.Instance.Tr(this.Name, "OK");
            this.Cancel.Text = LanguageManager.Instance.Tr(this.Name, "Cancel");
            this.Text = LanguageManager.Instance.Tr(this.Name, "Timing Management");
            this.btnApply.Text = LanguageManager.Instance.Tr(this.Name, "Apply");
        }

        /// <summary>
        /// Marks the request as new, with "Unlimited" week and empty start and end, which the
        /// handler stores as an "Unlimited" date range. Command, ExecutionTime and Data are not
        /// reset, so the dialog receives whatever attribute_ last held.
        /// </summary>
        private void Add_Click(object sender, EventArgs e)
        {
            this.attribute_.is_new = true;
            this.attribute_.Week = "Unlimited";
            this.attribute_.StartTime = string.Empty;
            this.attribute_.EndTime = string.Empty;
            this.instruction_attribute_.SetAttribute(this.attribute_);
            this.instruction_attribute_.ShowDialog();
        }

        /// <summary>
        /// Runs only with exactly one selected row. It reads each cell's Tag, the raw stored value,
        /// rather than its translated Value.
        /// </summary>
        private void Edit_Click(object sender, EventArgs e)
        {
            if (1 != this.InstruTable.SelectedRows.Count)
            {
                return;
            }
            this.attribute_.is_new = false;
            attribute_.ExecutionTime = DateTime.Now.ToLocalTime().ToString();
            this.attribute_.Command = this.InstruTable.CurrentRow.Cells["CMD"].Tag.ToString();
            // The ExecutionTime tag is either "Unlimited" or "start:end", split at the first
            // colon. For "abc:de" the colon is at 3, so StartTime is "abc" and EndTime is
            // Substring(4, 6 - 3 - 1 = 2), "de". With no colon, both are cleared.
            string tmp_time=this.InstruTable.CurrentRow.Cells["ExecutionTime"].Tag.ToString();
            if(tmp_time.IndexOf(":")<0)
            {
                attribute_.StartTime = string.Empty;
                attribute_.EndTime = string.Empty;
            }
            else
            {
                int tmp=tmp_time.IndexOf(":");
                this.attribute_.StartTime = tmp_time.Substring(0, tmp);
                this.attribute_.EndTime = tmp_time.Substring(tmp + 1, tmp_time.Length - tmp - 1);
            }

            this.attribute_.Week = this.InstruTable.CurrentRow.Cells["Week"].Tag.ToString();
            this.attribute_.ExecutionTime = this.InstruTable.CurrentRow.Cells["Time"].Tag.ToString();
            // Data is optional. With a null Tag, attribute_.Data is cleared.
            if (this.InstruTable.CurrentRow.Cells["Data"].Tag != null)
            {
                this.attribute_.Data = this.InstruTable.CurrentRow.Cells["Data"].Tag.ToString();
            }
            else
            {
                this.attribute_.Data = null;
            }
            this.instruction_attribute_.SetAttribute(this.attribute_);
            this.instruction_attribute_.ShowDialog();
        }
        /// <summary>
        /// Called after every change to the row count, so Edit and the two delete buttons are
        /// disabled on an empty grid.
        /// </summary>
        private void SetBtnEnable()
        {
            this.Edit.Enabled = (InstruTable.Rows.Count > 0);
            this.Delete.Enabled = (InstruTable.Rows.Count > 0);
            this.DeleteAll.Enabled = (InstruTable.Rows.Count > 0);
        }
       
        /// <summary>
        /// Asks for confirmation once for each selected row. Rows leave only the grid; schedule.xml
        /// keeps them until OK or Apply saves.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.InstruTable.SelectedRows)
            {
                if (MsgBox.Show(LanguageManager.Instance.Tr(this.Name, "Delete the instruction?"),
                    LanguageManager.Instance.Tr(this.Name, "Delete"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.InstruTable.Rows.RemoveAt(row.Index);
                }
            }
            SetBtnEnable();
        }

        /// <summary>
        /// One confirmation for all rows; declining leaves the grid unchanged.
        /// </summary>
        private void DeleteAll_Click(object sender, EventArgs e)
        {
            if (MsgBox.Show(LanguageManager.Instance.Tr(this.Name, "Delete all instructions?"), 
                LanguageManager.Instance.Tr(this.Name, "Delete"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.InstruTable.Rows.Clear();
            }
            SetBtnEnable();
        }

        /// <summary>
        /// Columns are added in the order Use, CMD, ExecutionTime, Week, Time, Data. cmd_col_
        /// depends on Use being first, and col_width needs one entry per column, because the loop
        /// indexes it up to Columns.Count. The column names are the keys that Cells[...] uses
        /// everywhere else.
        /// </summary>
        private void TimingInstruction_Load(object sender, EventArgs e)
        {
            DataGridViewCheckBoxColumn checkb_colo=new DataGridViewCheckBoxColumn();
            checkb_colo.Name="Use";
            checkb_colo.HeaderText = LanguageManager.Instance.Tr(this.Name,"Used");
            this.InstruTable.Columns.Add(checkb_colo);
            this.InstruTable.Columns.Add("CMD", LanguageManager.Instance.Tr(this.Name,"Project"));
            this.InstruTable.Columns.Add("ExecutionTime", LanguageManager.Instance.Tr(this.Name, "Effective Date"));
            this.InstruTable.Columns.Add("Week", LanguageManager.Instance.Tr(this.Name, "Effective Week"));
            this.InstruTable.Columns.Add("Time", LanguageManager.Instance.Tr(this.Name, "Execution Time"));
            this.InstruTable.Columns.Add("Data",LanguageManager.Instance.Tr(this.Name,"Data"));
            int[] col_width = new int[] { 20, 40, 60, 40, 50, 60 };
            for (int i = 0; i < this.InstruTable.Columns.Count; ++i)
            {
                this.InstruTable.Columns[i].Width = col_width[i];
            }
            // Must follow the column setup, since LoadData addresses cells by column name.
            LoadData(HAppConfig.SettingDir() + "schedule.xml");
            SetBtnEnable();
        }

        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the sending ComboBox's text into the grid's current cell.
        /// </summary>
        private void cmb_Temp_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.InstruTable.CurrentCell.Value = (sender as ComboBox).Text;
        }

        private void dgv_User_Scroll(object sender, ScrollEventArgs e)
        {
        }

        private void dgv_User_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
        }
        private void dgv_User_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
        }

        /// <summary>
        /// A missing file leaves the grid empty. Setting XmlResolver to null stops the loader from
        /// fetching external resources. Each child of the TimingInstruction root becomes one row
        /// whatever its element name. An attribute that is absent leaves its cell empty with a null
        /// Tag.
        /// </summary>
        private void LoadData(string filename)
        {
            if (!File.Exists(filename))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(filename);
            XmlNode root = doc.SelectSingleNode("TimingInstruction");
            XmlNodeList nodelist = root.ChildNodes;

            foreach (XmlNode item in nodelist)
            {
                // Rows.Add(1) appends one blank row, so the last index is that new row.
                this.InstruTable.Rows.Add(1);
                DataGridViewRow row=this.InstruTable.Rows[this.InstruTable.Rows.Count-1];
                if (item.Attributes["Use"] != null)
                {
                    // bool.Parse accepts "True" or "False" in any letter case, which matches what
                    // SaveData writes; any other text throws.
                    row.Cells["Use"].Value=bool.Parse(item.Attributes["Use"].Value);
                }
                if (item.Attributes["CMD"] != null)
                {
                    // The display text is translated in the InstructionAttribute context, while
                    // the Tag keeps the raw command that is saved and edited.
                    row.Cells["CMD"].Value = LanguageManager.Instance.Tr("InstructionAttribute", item.Attributes["CMD"].Value);
                    row.Cells["CMD"].Tag = item.Attributes["CMD"].Value;
                }
                if (item.Attributes["ExecutionTime"] != null)
                {
                    row.Cells["ExecutionTime"].Value = item.Attributes["ExecutionTime"].Value;
                    // Only the literal "Unlimited" is translated for display; the Tag still keeps
                    // "Unlimited", so saving round-trips it unchanged.
                    if (item.Attributes["ExecutionTime"].Value == "Unlimited")
                    {
                        row.Cells["ExecutionTime"].Value=LanguageManager.Instance.Tr("TimingInstruction","Unlimited");
                    }
                    row.Cells["ExecutionTime"].Tag = item.Attributes["ExecutionTime"].Value;
                }
                if (item.Attributes["Week"] != null)
                {
                    row.Cells["Week"].Value = item.Attributes["Week"].Value;
                    if (item.Attributes["Week"].Value == "Unlimited")
                    {
                        row.Cells["Week"].Value = LanguageManager.Instance.Tr("TimingInstruction", "Unlimited");
                    }
                    row.Cells["Week"].Tag = item.Attributes["Week"].Value;
                }
                if (item.Attributes["Time"] != null)
                {
                    row.Cells["Time"].Value = item.Attributes["Time"].Value;
                    row.Cells["Time"].Tag = item.Attributes["Time"].Value;
                }
                if (item.Attributes["Data"] != null)
                {
                    row.Cells["Data"].Value = item.Attributes["Data"].Value;
                    row.Cells["Data"].Tag = item.Attributes["Data"].Value;
                }
            }
        }
        /// <summary>
        /// Overwrites the file with one Attributes element per complete row. A row is skipped
        /// unless Use has a value and the CMD, ExecutionTime, Week and Time tags are set. A loaded
        /// row with no Use attribute is therefore dropped unless its checkbox was clicked, while
        /// rows from the dialog start with Use false and are kept.
        /// </summary>
        private void SaveData(string filename)
        {
            XmlWriterSettings xws = new XmlWriterSettings();
            xws.Indent = true;
            xws.NewLineOnAttributes = true;
            XmlWriter xw = XmlWriter.Create(filename, xws);            
            xw.WriteStartDocument();
            xw.WriteStartElement("TimingInstruction");
            for (int i = 0; i < this.InstruTable.Rows.Count; ++i)
            {
                DataGridViewRow row = InstruTable.Rows[i];
                if (row.Cells["Use"].Value != null
                    && row.Cells["CMD"].Tag != null
                    && row.Cells["ExecutionTime"].Tag != null
                    && row.Cells["Week"].Tag != null
                    && row.Cells["Time"].Tag != null
                    )
                {
                    xw.WriteStartElement("Attributes");
                    xw.WriteAttributeString("Use", this.InstruTable.Rows[i].Cells["Use"].Value.ToString());
                    xw.WriteAttributeString("CMD", this.InstruTable.Rows[i].Cells["CMD"].Tag.ToString());
                    xw.WriteAttributeString("ExecutionTime", this.InstruTable.Rows[i].Cells["ExecutionTime"].Tag.ToString());
                    xw.WriteAttributeString("Week", this.InstruTable.Rows[i].Cells["Week"].Tag.ToString());
                    xw.WriteAttributeString("Time", this.InstruTable.Rows[i].Cells["Time"].Tag.ToString());
                    // Data is optional and is written only when its Tag is set; LoadData then
                    // leaves it null on reload.
                    if (this.InstruTable.Rows[i].Cells["Data"].Tag != null)
                    {
                        xw.WriteAttributeString("Data", this.InstruTable.Rows[i].Cells["Data"].Tag.ToString());
                    }
                    xw.WriteEndElement();
                }
            }
            xw.WriteEndElement();
            xw.WriteEndDocument();
            // Close flushes the buffered writer; before it, the file may be incomplete.
            xw.Close();
        }

        private void TimingInstruction_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
        
        /// <summary>
        /// For a new request, a row is appended with Use false and made current. Otherwise the
        /// current row is overwritten, which relies on the modal dialog leaving the selection as
        /// Edit found it.
        /// </summary>
        private void AttributeChangedEventHandler(object sender, ST_InstructionAttribute e)
        {            
            DataGridViewRow row;
            if (e.is_new)
            {
                this.InstruTable.Rows.Add(1);
                row=this.InstruTable.Rows[this.InstruTable.Rows.Count-1];
                DataGridViewCheckBoxCell cellbox = row.Cells["Use"] as DataGridViewCheckBoxCell;
                if (cellbox != null)
                {
                    cellbox.Value = false;
                }
                this.InstruTable.CurrentCell = row.Cells["Use"];
            }
            else
            {
                row = this.InstruTable.Rows[this.InstruTable.CurrentRow.Index];
            }
            // Keeping the result makes the next Add or Edit start from these values.
            attribute_ = e;
            row.Cells["CMD"].Tag = attribute_.Command;
            row.Cells["CMD"].Value = LanguageManager.Instance.Tr("InstructionAttribute",attribute_.Command);
            // Either an empty start or an empty end stores "Unlimited". Otherwise it stores
            // "start:end", the form Edit splits back apart.
            if (attribute_.StartTime == string.Empty || attribute_.EndTime == string.Empty)
            {
                row.Cells["ExecutionTime"].Tag = "Unlimited";
                row.Cells["ExecutionTime"].Value=LanguageManager.Instance.Tr("TimingInstruction", "Unlimited");
            }
            else
            {
                row.Cells["ExecutionTime"].Tag = attribute_.StartTime+":"+ attribute_.EndTime;
                row.Cells["ExecutionTime"].Value = attribute_.StartTime + ":" + attribute_.EndTime;
            }
            // An empty week is treated the same as "Unlimited", so only those two cases get the
            // translated display text.
            if (attribute_.Week == string.Empty || attribute_.Week == "Unlimited")
            {
                row.Cells["Week"].Tag = "Unlimited";
                row.Cells["Week"].Value = LanguageManager.Instance.Tr("TimingInstruction", "Unlimited");
            }
            else
            {
                row.Cells["Week"].Tag = attribute_.Week;
                row.Cells["Week"].Value = attribute_.Week;
            }
            row.Cells["Time"].Tag = attribute_.ExecutionTime;
            row.Cells["Time"].Value = attribute_.ExecutionTime;                        
            row.Cells["Data"].Tag = attribute_.Data;
            row.Cells["Data"].Value = attribute_.Data;
            SetBtnEnable();
        }

        /// <summary>
        /// Closes first, then saves the grid and reloads the server; Cancel closes without saving.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            Close();
            SaveData(HAppConfig.SettingDir() + "schedule.xml");
            TimingInstructionServer.Instance.Reload();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// RowIndex &gt;= 0 excludes the header row. Edit_Click then applies its own
        /// single-selection check.
        /// </summary>
        private void dgv_User_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {                        
            if (e != null && e.RowIndex >= 0)
            {
                Edit_Click(null, null);
            }
        }

        private void dgv_User_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// The grid is read-only, so the checkbox does not toggle by itself. Here a null or "False"
        /// value becomes true and anything else becomes false, only in the cmd_col_ (Use) column
        /// and never on the header.
        /// </summary>
        private void dgv_User_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == cmd_col_ && e.RowIndex >=0)
            {
                DataGridViewCheckBoxCell checkbox = this.InstruTable.Rows[e.RowIndex].Cells[cmd_col_] as DataGridViewCheckBoxCell;
                if (checkbox.Value == null || checkbox.Value.ToString() == "False")
                {
                    checkbox.Value = true;
                }
                else
                {
                    checkbox.Value = false;
                }
            }
        }

        /// <summary>
        /// Same save and reload as OK, but the form stays open.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            SaveData(HAppConfig.SettingDir() + "schedule.xml");
            TimingInstructionServer.Instance.Reload();
        }
    }
}
