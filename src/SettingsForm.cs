/*
 * A modal dialog built in code that lays out label-and-control rows down the form and fills them
 * from the active mix. On OK it writes them back in a fixed order: GRP prices and efficiencies,
 * weight allocation, manual time-slot weights, standard deviation, weeks, then target criteria.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MediaMix {

    /// <summary>
    /// Settings of the active mix. The form shows itself modally when it is created; OK applies
    /// its values to the mix and Cancel changes nothing.
    /// </summary>
    public class SettingsForm : Form {

        private Mix mix;
        private MediaMixGUI gui;

        private ComboBox comboBoxWeightAllocation;
        private DataGridView dataGridViewTimeWeights;
        private DataGridView dataGridViewGrp;
        private NumericUpDown numericUpDownStandardDev;
        private NumericUpDown numericUpDownWeeks;
        private CheckBox checkBoxManualCriteria;
        private TextBox textBoxCriteriaG1;
        private TextBox textBoxCriteriaG2;

        public SettingsForm(Project project, MediaMixGUI gui) {
            this.mix = project.ActiveMix;
            this.gui = gui;
            InitializeComponent();
            if (this.ShowDialog(gui) == DialogResult.OK)
                apply();
        }

        /// <summary>
        /// Each addRow call places its control at the running y and advances it, so the OK and
        /// Cancel buttons and the client height follow the last row; the time-weight grid has 4
        /// media × 2 day types = 8 rows of 7 slots.
        /// </summary>
        private void InitializeComponent() {
            var y = 10;
            comboBoxWeightAllocation = new ComboBox();
            comboBoxWeightAllocation.Name = "comboBoxWeightAllocation";
            comboBoxWeightAllocation.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxWeightAllocation.Items.AddRange(Enum.GetNames(typeof(Constants.WEIGHT_ALLOCATION)));
            comboBoxWeightAllocation.SelectedItem = mix.WeightAllocation;
            addRow("Weight allocation", comboBoxWeightAllocation, ref y);

            // one row per medium and day type, the time-slot weights kept in MANUAL allocation
            dataGridViewTimeWeights = grid("dataGridViewTimeWeights", "Medium", "Day type", "Time 1", "Time 2", "Time 3", "Time 4", "Time 5", "Time 6", "Time 7");
            foreach (var medium in Config.getInstance().MEDIA) {
                foreach (var dayType in Constants.DAY_TYPE) {
                    var values = new object[9];
                    values[0] = medium;
                    values[1] = dayType;
                    for (var i = 0; i < 7; i++)
                        values[i + 2] = media(dayType)[medium].getTimeSlotFieldWeight(i);
                    dataGridViewTimeWeights.Rows.Add(values);
                }
            }
            addRow("Manual time-slot weights", dataGridViewTimeWeights, ref y, 230);

            dataGridViewGrp = grid("dataGridViewGrp", "Medium", "GRP price", "GRP efficiency");
            foreach (var medium in Config.getInstance().MEDIA)
                dataGridViewGrp.Rows.Add(medium, mix.getGrpPrice(medium), mix.getGrpEfficiency(medium));
            addRow("GRP prices", dataGridViewGrp, ref y, 130);

            numericUpDownStandardDev = number("numericUpDownStandardDev", 0, 1000, mix.DefaultStandardDevPerc);
            addRow("Default standard deviation %", numericUpDownStandardDev, ref y);
            numericUpDownWeeks = number("numericUpDownWeeks", 1, 52, mix.Weeks);
            addRow("Weeks", numericUpDownWeeks, ref y);

            checkBoxManualCriteria = new CheckBox();
            checkBoxManualCriteria.Name = "checkBoxManualCriteria";
            checkBoxManualCriteria.Checked = mix.ManualCriteriaSetting;
            addRow("Manual target criteria", checkBoxManualCriteria, ref y);
            textBoxCriteriaG1 = new TextBox();
            textBoxCriteriaG1.Name = "textBoxCriteriaG1";
            textBoxCriteriaG1.Text = mix.TargetCriteriaG1;
            addRow("Target criteria 1", textBoxCriteriaG1, ref y);
            textBoxCriteriaG2 = new TextBox();
            textBoxCriteriaG2.Name = "textBoxCriteriaG2";
            textBoxCriteriaG2.Text = mix.TargetCriteriaG2;
            addRow("Target criteria 2", textBoxCriteriaG2, ref y);

            var ok = new Button();
            ok.Name = "buttonOK";
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(420, y + 5, 90, 28);
            var cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(520, y + 5, 90, 28);
            this.Controls.Add(ok);
            this.Controls.Add(cancel);
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.Text = "Settings of " + mix.Name;
            this.ClientSize = new Size(620, y + 45);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// A default row at y 10 takes 24 px plus an 8 px gap, which leaves y at 42; the 230 px
        /// grid moves it by 238.
        /// </summary>
        private void addRow(String text, Control control, ref int y, int height = 24) {
            var label = new Label();
            label.Text = text;
            label.SetBounds(10, y, 180, 24);
            control.SetBounds(200, y, 410, height);
            this.Controls.Add(label);
            this.Controls.Add(control);
            y += height + 8;
        }

        private static DataGridView grid(String name, params String[] columns) {
            var grid = new DataGridView();
            grid.Name = name;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            foreach (var column in columns)
                grid.Columns.Add(column.Replace(" ", ""), column);
            // the first columns name the row, the others hold numbers
            for (var i = 0; i < columns.Length; i++) {
                // The label columns cannot be edited; every other column is typed float and shows
                // up to three decimals, so 1/3 appears as 0.333.
                if (columns[i] == "Medium" || columns[i] == "Day type")
                    grid.Columns[i].ReadOnly = true;
                else {
                    grid.Columns[i].ValueType = typeof(float);
                    grid.Columns[i].DefaultCellStyle.Format = "0.###";
                }
            }
            return grid;
        }

        private static NumericUpDown number(String name, int min, int max, int value) {
            var number = new NumericUpDown();
            number.Name = name;
            number.Minimum = min;
            number.Maximum = max;
            // Setting Value outside Minimum..Maximum throws, so a stored value above 52 weeks or
            // 1000 % fails here.
            number.Value = value;
            return number;
        }

        private System.Collections.Generic.Dictionary<String, Medium> media(String dayType) {
            // Any day-type text other than the first DAY_TYPE entry maps to the weekend media.
            return dayType == Constants.DAY_TYPE[0] ? mix.MediaWorkdays : mix.MediaWeekends;
        }

        private void apply() {
            foreach (DataGridViewRow row in dataGridViewGrp.Rows) {
                // Price and efficiency are written back for every medium, whether or not they were
                // edited.
                mix.setGrpPrice((String)row.Cells[0].Value, Convert.ToSingle(row.Cells[1].Value));
                mix.setGrpEfficiency((String)row.Cells[0].Value, Convert.ToSingle(row.Cells[2].Value));
            }
            // The combo's text is one of the WEIGHT_ALLOCATION names and is stored on the mix as a
            // string.
            mix.WeightAllocation = comboBoxWeightAllocation.Text;
            // other allocations compute the weights themselves
            if (mix.WeightAllocation == Constants.WEIGHT_ALLOCATION.MANUAL.ToString()) {
                foreach (DataGridViewRow row in dataGridViewTimeWeights.Rows) {
                    // Cell 1 picks the workday or weekend dictionary and cell 0 the medium, so a
                    // Radio/Weekend row edits MediaWeekends["Radio"].
                    var medium = media((String)row.Cells[1].Value)[(String)row.Cells[0].Value];
                    for (var i = 0; i < 7; i++)
                        medium.setTimeSlotFieldWeight(i, Convert.ToSingle(row.Cells[i + 2].Value));
                }
            }
            if (mix.DefaultStandardDevPerc != (int)numericUpDownStandardDev.Value)
                mix.DefaultStandardDevPerc = (int)numericUpDownStandardDev.Value;
            // a new number of weeks discards the optimization, so it is set only when it changes
            if (mix.Weeks != (int)numericUpDownWeeks.Value) {
                mix.Weeks = (int)numericUpDownWeeks.Value;
                gui.setOptimizerControl();
            }
            // The flag is set before the criteria, so typed criteria are applied only in manual
            // mode, and in automatic mode the text boxes are ignored.
            mix.ManualCriteriaSetting = checkBoxManualCriteria.Checked;
            if (mix.ManualCriteriaSetting) {
                setCriteria(true, textBoxCriteriaG1.Text);
                setCriteria(false, textBoxCriteriaG2.Text);
            }
        }

        // a malformed filter is told and the previous one put back
        private void setCriteria(Boolean firstTarget, String criteria) {
            var previous = firstTarget ? mix.TargetCriteriaG1 : mix.TargetCriteriaG2;
            try {
                if (firstTarget)
                    mix.TargetCriteriaG1 = criteria;
                else
                    mix.TargetCriteriaG2 = criteria;
            } catch (DataException) {
                // Only DataException and its subclasses are handled here; any other exception from
                // the setter leaves this method.
                NoticeBox.ShowMessage("Target criteria " + (firstTarget ? 1 : 2) + " are malformed: " + criteria, "Error");
                if (firstTarget)
                    mix.TargetCriteriaG1 = previous;
                else
                    mix.TargetCriteriaG2 = previous;
            }
        }
    }
}
