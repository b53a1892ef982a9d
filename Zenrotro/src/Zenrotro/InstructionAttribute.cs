/*
 * Edits one scheduled instruction: its command, execution time, optional date range, weekdays and,
 * for brightness, a 1–100 value. The caller calls SetAttribute to load an ST_InstructionAttribute
 * into the controls. OK_Click validates the form, writes the controls back into that same
 * attribute_, raises AttributeChangedHandler with it and closes. Commands are stored as the
 * untranslated strings in cmd_list, while the combo box shows translated text in the same order,
 * so the selected index maps the display back to the stored string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zenrotro.Translation;


namespace Zenrotro
{
    public partial class InstructionAttribute : Form
    {
        public delegate void AttributeChangedEventHandler(object sender, ST_InstructionAttribute e);

        private ST_InstructionAttribute attribute_ = new ST_InstructionAttribute();

        public event AttributeChangedEventHandler AttributeChangedHandler;

        /// <summary>
        /// The order matters: index 2 is the brightness command, which SetAttribute and
        /// Command_SelectedIndexChanged test by number. The stored Command value is the English
        /// text from this list, never the translated combo item.
        /// </summary>
        static private List<string> cmd_list = new List<string> {
            "Close Screen",         
            "Open Screen",      
            "Adjustment Brightness",
            "Restart Computer",      
            "Turn Off Computer" };

        public InstructionAttribute()
        {
            InitializeComponent();
            
            // The wheel handler is attached to all three pickers so scrolling steps whichever
            // field is selected.
            Control[] control = { ExecutionTime, StartTime, EndTime };
            addDateTimePickerWheelEvent(control);

            LanguageManager.Instance.Translated += new TranslateEventHandler(OnTranslated);
            OnTranslated(null, null);
        }

        public void addDateTimePickerWheelEvent(Control[] controls) 
        {
            foreach (Control cttl in controls)
            {
                cttl.MouseWheel += new MouseEventHandler(DateTimePickerWheel_MouseWheel);
            }
        }

        /// <summary>
        /// A negative Delta (wheel turned toward the user) sends Down, and anything else, zero
        /// included, sends Up. SendKeys delivers the keystroke to the focused control.
        /// </summary>
        private void DateTimePickerWheel_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                System.Windows.Forms.SendKeys.Send("{Down}");
            }
            else 
            {
                System.Windows.Forms.SendKeys.Send("{Up}");
            }
        }

        /// <summary>
        /// Clearing and refilling the combo in cmd_list order keeps the index mapping intact across
        /// language changes. The constructor calls this with nulls to set the first texts.
        /// </summary>
        private void OnTranslated(object sender, TranslateEventArgs e)
        {
            Command.Items.Clear();
            foreach (string cmd in cmd_list)
            {
                Command.Items.Add(Zenrotro.Translation.LanguageManager.Instance.Tr("InstructionAttribute", cmd));
            }

            Command_T.Text = LanguageManager.Instance.Tr("InstructionAttribute", "Command");
            ExecutionTime_T.Text = LanguageManager.Instance.Tr("InstructionAttribute", "Execution Time");
            groupBox1.Text = LanguageManager.Instance.Tr("InstructionAttribute", "Effective Date");
            EndTime_T.Text = LanguageManager.Instance.Tr("InstructionAttribute", "End Time");
            StartTime_T.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("InstructionAttribute", "Start Time");
            UnlimitedData.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("InstructionAttribute", "Unlimited");
            groupBox2.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("InstructionAttribute", "Effective Week");
            Sunday.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("InstructionAttribute", "Sunday");
            Saturday.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("InstructionAttribute", "Saturday");
            Friday.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("InstructionAttribute", "Friday");
            Wednesday.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("InstructionAttribute", "Wednesday");
            UnlimitedWeek.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("InstructionAttribute", "Unlimited");
            Tuesday.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("InstructionAttribute", "Tuesday");
            Monday.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("InstructionAttribute", "Monday");
            Thursday.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("InstructionAttribute", "Thursday");
            OK.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("InstructionAttribute", "OK");
            Cancel.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("InstructionAttribute", "Cancel");
            // Only the default unit text; the brightness handlers overwrite it with a percentage
            // such as "75%".
            Unit.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("InstructionAttribute", "S");

            Text = Zenrotro.Translation.LanguageManager.Instance.Tr("InstructionAttribute", "Instruction Attribute");
        }

        /// <summary>
        /// The command is matched by exact string. If nothing matches, the index stays below zero
        /// and falls back to the first command. Setting SelectedIndex raises SelectedIndexChanged,
        /// which resets the track bar to 100, so the stored brightness is applied last.
        /// </summary>
        public void SetAttribute(ST_InstructionAttribute attribute)
        {
            attribute_ = attribute;
            
            for (int i = 0; i < cmd_list.Count; i++)
            {
                if (cmd_list[i] == attribute_.Command)
                {
                    Command.SelectedIndex = i;
                }
            }
            if (Command.SelectedIndex < 0)
            {
                Command.SelectedIndex = 0;
            }

            // An empty start or end means no date limit; the stored form is a pair of empty
            // strings.
            if (attribute_.StartTime == string.Empty || string.Empty == attribute_.EndTime)
            {
                Console.WriteLine("date Unlimited");
                UnlimitedData.Checked = true;
            }
            else
            {
                // Assigning Text makes the picker parse the string. If either value cannot be
                // parsed, the exception is caught and the range falls back to unlimited.
                try
                {
                    StartTime.Text = attribute_.StartTime;
                    EndTime.Text = attribute_.EndTime;
                    UnlimitedData.Checked = false;
                }
                catch (Exception)
                {
                    UnlimitedData.Checked = true;
                }
            }
            // New instructions start at the current time; existing ones parse their saved
            // "HH:mm:ss" text.
            if (attribute_.is_new)
            {
                ExecutionTime.Value = DateTime.Now;
            }
            else 
            {
                ExecutionTime.Text = attribute_.ExecutionTime;
            }

            // Week is "Unlimited" or comma-separated digits where 1 is Monday and 7 is Sunday. For
            // example, "1,3,5" checks Monday, Wednesday and Friday. A null Week is treated as
            // unlimited.
            if ("Unlimited" == attribute_.Week)
            {
                UnlimitedWeek.Checked = true;
            }
            else if (attribute_.Week != null)
            {
                UnlimitedWeek.Checked = false;

                Monday.Checked = attribute_.Week.Contains("1");
                Tuesday.Checked = attribute_.Week.Contains("2");
                Wednesday.Checked = attribute_.Week.Contains("3");
                Thursday.Checked = attribute_.Week.Contains("4");
                Friday.Checked = attribute_.Week.Contains("5");
                Saturday.Checked = attribute_.Week.Contains("6");
                Sunday.Checked = attribute_.Week.Contains("7");
            }
            else
            {
                UnlimitedWeek.Checked = true;
            }

            // Setting Checked raises CheckedChanged only when the value actually changes, so these
            // explicit calls make sure the enabled states and the combo-driven track bar match the
            // loaded data.
            Unlimited_CheckedChanged(null, null);       //更新数据
            Command_SelectedIndexChanged(null, null);

            // Parsing Data replaces the 100 set by the call above. Empty, non-numeric or
            // out-of-range values (outside 1–100) throw, are swallowed, and leave 100.
            if (Command.SelectedIndex == 2)
            {
                TrackBar.Visible = true;
                TrackBar.Maximum = 100;
                TrackBar.Minimum = 1;
                try
                {
                    TrackBar.Value = int.Parse(attribute.Data);
                    Unit.Text = TrackBar.Value.ToString() + "%";
                }
                catch (Exception)
                {
                }
                Unit.Visible = true;
            }
        }

        private void InstructionAttribute_FormClosed(object sender, FormClosedEventArgs e)
        {
            
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // Only the date parts are compared, so start and end on the same day are accepted. On
            // failure the method returns before attribute_ is touched.
            if (false == UnlimitedData.Checked)
            {
                if (StartTime.Value.Date > EndTime.Value.Date)
                {
                    MsgBox.Show(LanguageManager.Instance.Tr("InstructionAttribute", "Start time greater than end time!"), HAppConfig.Instance.StringWarning);
                    return;
                }
            }

            attribute_.Command = cmd_list[Command.SelectedIndex];
            attribute_.StartTime = StartTime.Text;

            if (UnlimitedData.Checked)
            {
                attribute_.StartTime = string.Empty;
                attribute_.EndTime = string.Empty;
            }
            else
            {
                attribute_.StartTime = StartTime.Text;
                attribute_.EndTime = EndTime.Text;
            }

            if (UnlimitedWeek.Checked)
            {
                attribute_.Week = "Unlimited";
            }
            else
            {
                // Monday adds "1" with no comma and every later day adds ",n". If Monday is
                // unchecked, the leading comma is then removed. For example, Tuesday and Friday
                // give ",2,5", which becomes "2,5". With no day checked the result is an empty
                // string.
                attribute_.Week = "";
                if (Monday.Checked)
                {
                    attribute_.Week += "1";
                }
                if (Tuesday.Checked)
                {
                    attribute_.Week += ",2";
                }
                if (Wednesday.Checked)
                {
                    attribute_.Week += ",3";
                }
                if (Thursday.Checked)
                {
                    attribute_.Week += ",4";
                }
                if (Friday.Checked)
                {
                    attribute_.Week += ",5";
                }
                if (Saturday.Checked)
                {
                    attribute_.Week += ",6";
                }
                if (Sunday.Checked)
                {
                    attribute_.Week += ",7";
                }

                if (attribute_.Week.IndexOf(',') == 0)
                {
                    attribute_.Week = attribute_.Week.Remove(0, 1);
                }
            }
            attribute_.ExecutionTime = ExecutionTime.Text;

            // The track bar is visible only for the brightness command, so other commands save
            // empty Data.
            if (TrackBar.Visible)
            {
                attribute_.Data = TrackBar.Value.ToString();
            }
            else
            {
                attribute_.Data = string.Empty;
            }
            

            // Subscribers receive the updated attribute before the form closes.
            if (AttributeChangedHandler != null)
            {
                AttributeChangedHandler(this,attribute_ );
            }
            Close();
        }

        /// <summary>
        /// When the form is shown with ShowDialog, the button's Cancel DialogResult closes it.
        /// Nothing is written back and no event is raised.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This is wired only to UnlimitedData, yet it also checks every weekday when the week is
        /// unlimited. The day boxes therefore read as all selected when SetAttribute calls it.
        /// </summary>
        private void Unlimited_CheckedChanged(object sender, EventArgs e)
        {
            StartTime.Enabled = !(UnlimitedData.Checked);
            EndTime.Enabled = !(UnlimitedData.Checked);

            if (UnlimitedWeek.Checked)
            {
                Monday.Checked = true;
                Tuesday.Checked = true;
                Wednesday.Checked = true;
                Thursday.Checked = true;
                Friday.Checked = true;
                Saturday.Checked = true;
                Sunday.Checked = true;
            }
        }

        /// <summary>
        /// Any key whose character does not parse as an integer is swallowed, which leaves only
        /// digits, so Backspace is blocked too.
        /// </summary>
        private void Data_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                int.Parse(e.KeyChar.ToString());
            }
            catch (Exception)
            {
                e.Handled = true;
            }

        }

		#region 调节亮度的命令处理

        /// <summary>
        /// Selecting brightness (index 2) sets the range to 1–100 and resets the value to 100 every
        /// time. Any other command hides the slider and its percent label.
        /// </summary>
        private void Command_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Command.SelectedIndex == 2)
            {
                TrackBar.Visible = true;
                TrackBar.Maximum = 100;
                TrackBar.Minimum = 1;
                TrackBar.Value = 100;
                Unit.Text = TrackBar.Value.ToString() + "%";
                Unit.Visible = true;
            }
            else
            {
                TrackBar.Visible = false;
                Unit.Visible = false;
            }
        }

        /// <summary>
        /// Day boxes are greyed out while the week is unlimited; their checked state is kept, and
        /// OK_Click saves "Unlimited" anyway.
        /// </summary>
        private void UnlimitedWeek_CheckedChanged(object sender, EventArgs e)
        {
            Monday.Enabled = !(UnlimitedWeek.Checked);
            Tuesday.Enabled = !(UnlimitedWeek.Checked);
            Wednesday.Enabled = !(UnlimitedWeek.Checked);
            Thursday.Enabled = !(UnlimitedWeek.Checked);
            Friday.Enabled = !(UnlimitedWeek.Checked);
            Saturday.Enabled = !(UnlimitedWeek.Checked);
            Sunday.Enabled = !(UnlimitedWeek.Checked);
        }

        /// <summary>
        /// Keeps the percent label in step with the slider, for example 40 shows "40%".
        /// </summary>
        private void TrackBar_Scroll(object sender, EventArgs e)
        {
            Unit.Text = TrackBar.Value.ToString() + "%";
        }

		#endregion
		
    }
}
