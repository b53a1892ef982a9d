/*
 * Binds an area node's display settings to a two-column table of controls and runs page-image
 * conversion through a modal progress dialog. Each control's Tag holds the attribute key, so Init
 * copies node attributes into the controls and ValueChanged writes edits back under the same key.
 * The eventFlag_ field stops Init's own assignments from being written back. Alignment and colour
 * edits also delete and rebuild the area's images through ImportOfficePlugin.
 */
using System;
using Zenrotro.Plugin;
using Zenrotro;
using System.Dynamic;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zenrotro.Data;
using Zenrotro.Translation;

namespace ImportOffice
{
    /// <summary>
    /// Arguments carry progress reports from a long-running conversion.
    /// </summary>
    [Serializable]
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

    /// <summary>
    /// 办公文档设置: edits the area's effects, times, table alignment and colours, and is the
    /// front end of the conversion (ExportImage).
    /// </summary>
    public class ImportOfficeForm : Form, INodeClient
    {
        /// <summary>
        /// Created on first use by Instance; ImportOfficePlugin.officeForm builds its own separate
        /// form for conversions.
        /// </summary>
        private static ImportOfficeForm instance_;

        /// <summary>
        /// Stays null when Init is given a node that is not an Area, and ValueChanged then ignores
        /// every edit.
        /// </summary>
        private Area node_;

        /// <summary>
        /// While false, values set from code are not written back to the node.
        /// </summary>
        private bool eventFlag_ = true;

        private TableLayoutPanel table_;
        private ComboBox dispEffect_;
        private NumericUpDown dispInterval_;
        private ComboBox clearEffect_;
        private NumericUpDown clearInterval_;
        private NumericUpDown holdInterval_;
        private ComboBox alignVertical_;
        private ComboBox alignHorizontal_;
        private CheckBox swapBlackAndWhite_;
        private CheckBox colorInversion_;

        public static ImportOfficeForm Instance
        {
            get
            {
                if (instance_ == null)
                {
                    instance_ = new ImportOfficeForm();
                }
                return instance_;
            }
        }

        public Form Client
        {
            get { return this; }
        }

        public ImportOfficeForm()
        {
            InitializeComponent();
        }

        public void Init(Node node)
        {
            node_ = node as Area;
            // A non-Area node disables the whole form, and the controls keep whatever values they
            // last showed.
            this.Enabled = node_ != null;
            if (node_ == null)
            {
                return;
            }

            // Assigning Value, Checked or SelectedIndex below raises the change events, so writes
            // back are switched off until the loop ends.
            eventFlag_ = false;
            foreach (Control c in table_.Controls)
            {
                // Labels have no Tag and match none of the branches, so only the tagged controls
                // are loaded.
                string key = c.Tag as string;
                if (c is ComboBox)
                {
                    ComboBox box = (ComboBox)c;
                    // Each item's stored value is compared with the attribute. If several match,
                    // the last one is selected; if none match, the previous selection stays.
                    for (int i = 0; i < box.Items.Count; i++)
                    {
                        if (ItemValue(box, i) == node_.GetAttribute2Int(key))
                        {
                            box.SelectedIndex = i;
                        }
                    }
                }
                else if (c is NumericUpDown)
                {
                    ((NumericUpDown)c).Value = node_.GetAttribute2Int(key);
                }
                else if (c is CheckBox)
                {
                    ((CheckBox)c).Checked = node_.GetAttribute2Int(key) == 1;
                }
            }
            eventFlag_ = true;
        }

        public void Finish()
        {
        }

        /// <summary>
        /// Effect lists store the renderer's effect index; the alignment lists store the position
        /// (0 left/top, 1 right/bottom, 2 centre, as the table plugin uses them).
        /// </summary>
        private static int ItemValue(ComboBox box, int index)
        {
            object item = box.Items[index];
            // Effect lists hold DynamicImageItem objects, while the alignment lists hold
            // translated strings, so their position is the stored value.
            return item is DynamicImageItem ? ((DynamicImageItem)item).d3d_index : index;
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            if (!eventFlag_ || node_ == null)
            {
                return;
            }
            // Every control wired to this handler by AddRow has a string Tag naming its attribute.
            Control c = (Control)sender;
            string key = (string)c.Tag;
            int value;
            if (c is ComboBox)
            {
                value = ItemValue((ComboBox)c, ((ComboBox)c).SelectedIndex);
            }
            else if (c is NumericUpDown)
            {
                value = (int)((NumericUpDown)c).Value;
            }
            else
            {
                // Only a CheckBox reaches this branch, and it is stored as 1 or 0, matching Init's
                // "== 1" test.
                value = ((CheckBox)c).Checked ? 1 : 0;
            }
            node_.SetAttribute(key, value);
            // Marks the node as edited, so the change is recorded beyond the attribute itself.
            node_.AttributeIsChanged = true;

            // The alignment and colour settings change the pages, so the images are made again
            // here: the render's own handler hears of them only while its area is showing.
            if ((key == "alignvertical" || key == "alignhorizonta" || key == "SwapBlackAndWhite" || key == "ColorInversion") && node_.GetFramNode() != null)
            {
                // The old files are deleted before the export because the export clears Image_List
                // and refills it with the new paths.
                ImportOfficePlugin.DeleteImageFile(node_);
                ImportOfficePlugin.ExportImage(node_, node_.GetFramNode().Size);
            }
        }

        /// <summary>
        /// Adds a label and its control as one row in the two-column table and stores the attribute
        /// key in the control's Tag. The control is returned so InitializeComponent can keep it in
        /// a field.
        /// </summary>
        private T AddRow<T>(string text, T control, string key) where T : Control
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            label.Text = LanguageManager.Instance.Tr("ImportOffice", text);
            control.Tag = key;
            table_.Controls.Add(label);
            table_.Controls.Add(control);
            if (control is ComboBox)
            {
                ComboBox box = control as ComboBox;
                box.DropDownStyle = ComboBoxStyle.DropDownList;
                box.Width = 160;
                box.SelectedIndexChanged += new EventHandler(ValueChanged);
            }
            else if (control is NumericUpDown)
            {
                NumericUpDown number = control as NumericUpDown;
                // This limit is later lowered for the two speed controls, which index
                // D3DRenderer.SpeedList; the hold time keeps 9999.
                number.Maximum = 9999;
                number.ValueChanged += new EventHandler(ValueChanged);
            }
            else
            {
                // A checkbox shows its own caption, so the label is left blank but still fills the
                // first column.
                label.Text = "";
                control.Text = LanguageManager.Instance.Tr("ImportOffice", text);
                ((CheckBox)(object)control).AutoSize = true;
                ((CheckBox)(object)control).CheckedChanged += new EventHandler(ValueChanged);
            }
            return control;
        }

        private void InitializeComponent()
        {
            this.table_ = new TableLayoutPanel();
            this.table_.ColumnCount = 2;
            this.table_.AutoSize = true;
            this.table_.Dock = DockStyle.Fill;
            this.dispEffect_ = AddRow("Display effect", new ComboBox(), "disp_effects");
            this.dispInterval_ = AddRow("Display speed", new NumericUpDown(), "disp_interval");
            this.clearEffect_ = AddRow("Clear effect", new ComboBox(), "clear_effects");
            this.clearInterval_ = AddRow("Clear speed", new NumericUpDown(), "clear_interval");
            this.holdInterval_ = AddRow("Hold time (0.1 s)", new NumericUpDown(), "hold_interval");
            this.alignVertical_ = AddRow("Vertical alignment", new ComboBox(), "alignvertical");
            this.alignHorizontal_ = AddRow("Horizontal alignment", new ComboBox(), "alignhorizonta");
            this.swapBlackAndWhite_ = AddRow("Swap black and white", new CheckBox(), "SwapBlackAndWhite");
            this.colorInversion_ = AddRow("Color inversion", new CheckBox(), "ColorInversion");
            // The speed is an index into D3DRenderer.SpeedList.
            this.dispInterval_.Maximum = D3DRenderer.SpeedList.Length - 1;
            this.clearInterval_.Maximum = D3DRenderer.SpeedList.Length - 1;
            foreach (DynamicImageItem item in DynamicImage.DispEffectList())
            {
                this.dispEffect_.Items.Add(item);
            }
            foreach (DynamicImageItem item in DynamicImage.ClearEffectList())
            {
                this.clearEffect_.Items.Add(item);
            }
            foreach (string s in new string[] { "Top", "Bottom", "Middle" })
            {
                this.alignVertical_.Items.Add(LanguageManager.Instance.Tr("ImportOffice", s));
            }
            foreach (string s in new string[] { "Left", "Right", "Center" })
            {
                this.alignHorizontal_.Items.Add(LanguageManager.Instance.Tr("ImportOffice", s));
            }
            this.Controls.Add(this.table_);
            this.Name = "ImportOfficeForm";
            this.Text = LanguageManager.Instance.Tr("ImportOffice", "Office");
        }

        /// <summary>
        /// Converts officeFile into page images for an area of the given size and returns their
        /// paths in play order, or null when the conversion failed or was withdrawn.
        /// </summary>
        public List<string> ExportImage(string officeFile, Size size, int alignVertical, int alignHorizontal, int swapBlackAndWhite, int colorInversion)
        {
            ConversionProgress conversion = new ConversionProgress(officeFile, size, alignVertical, alignHorizontal, swapBlackAndWhite, colorInversion);
            using (ProgressForm form = new ProgressForm(conversion))
            {
                // ShowDialog blocks until the progress dialog closes, and the image list is read
                // before the using block disposes the dialog.
                form.ShowDialog();
                return form.reImageList;
            }
        }
    }
}
