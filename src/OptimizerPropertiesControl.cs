/*
 * Builds the tab in code: a toolbar with frequency and optimization-type combos and Calculate and
 * Export buttons, a horizontally scrolling row of week blocks of numeric boxes, and a line chart.
 * Calculate copies every box into the mix's OptimizationStruct and runs either a plain calculation
 * or the reach maximization. It then reloads the boxes from the struct and redraws the chart from
 * its result curve. The box arrays are indexed by week and by medium, with workday media before
 * weekend media.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataVisualization = System.Windows.Forms.DataVisualization;

namespace MediaMix
{
    /// <summary>
    /// The optimizer tab of a mix: per week its budget and the workday and weekend weight of each
    /// medium with its limits, the frequency and type of the optimization, and its results, which
    /// can be exported to an .xls file. Without a mix the control stays empty.
    /// </summary>
    public class OptimizerPropertiesControl : UserControl
    {
        private Mix mix;
        private Panel panelWeeks;
        private Panel panelWeeksHost;
        private ComboBox comboBoxFreq;
        private ComboBox comboBoxOptimType;
        private Button buttonCalculate;
        private Button buttonExport;
        private Label labelTotalReach;
        private DataVisualization.Charting.Chart chartResults;

        private NumericUpDown[] budgets;
        // [week, index into WeekStruct's arrays]: workday media first, then weekend media
        private NumericUpDown[,] weights;
        private NumericUpDown[,] minWeights;
        private NumericUpDown[,] maxWeights;

        public OptimizerPropertiesControl(Mix mix)
        {
            this.mix = mix;
            // Returning here leaves every control field and box array null.
            if (mix == null)
                return;
            InitializeComponent();
            for (int i = 0; i < mix.Weeks; i++)
                addWeek(i);
        }

        public Panel PanelWeeks
        {
            get { return panelWeeks; }
        }

        private void InitializeComponent()
        {
            var top = new FlowLayoutPanel();
            top.Dock = DockStyle.Fill;
            top.Controls.Add(new Label() { Text = "Reach frequency", TextAlign = ContentAlignment.MiddleRight, Width = 110 });
            comboBoxFreq = new ComboBox();
            comboBoxFreq.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxFreq.Width = 60;
            for (int i = 0; i < mix.Project.maxfreq; i++)
                comboBoxFreq.Items.Add((i + 1) + "+");
            comboBoxFreq.SelectedIndex = 0;
            top.Controls.Add(comboBoxFreq);
            top.Controls.Add(new Label() { Text = "Optimization", TextAlign = ContentAlignment.MiddleRight, Width = 90 });
            comboBoxOptimType = new ComboBox();
            comboBoxOptimType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxOptimType.Width = 170;
            comboBoxOptimType.Items.AddRange(Enum.GetNames(typeof(OptimizationStruct.OPTIM_TYPE)));
            comboBoxOptimType.SelectedItem = mix.optimizationStructure.optimType.ToString();
            top.Controls.Add(comboBoxOptimType);
            buttonCalculate = new Button() { Text = "Calculate", Width = 90 };
            buttonCalculate.Click += new EventHandler(buttonCalculate_Click);
            top.Controls.Add(buttonCalculate);
            buttonExport = new Button() { Text = "Export", Width = 90 };
            buttonExport.Click += new EventHandler(buttonExport_Click);
            top.Controls.Add(buttonExport);
            labelTotalReach = new Label() { AutoSize = true, Padding = new Padding(10, 6, 0, 0) };
            top.Controls.Add(labelTotalReach);

            // the week blocks are wider than the tab, so their panel scrolls inside this one
            panelWeeks = new Panel();
            panelWeeksHost = new Panel();
            panelWeeksHost.Dock = DockStyle.Fill;
            panelWeeksHost.AutoScroll = true;
            panelWeeksHost.Controls.Add(panelWeeks);

            chartResults = new DataVisualization.Charting.Chart();
            chartResults.Dock = DockStyle.Fill;
            chartResults.ChartAreas.Add("ChartArea1");
            chartResults.ChartAreas[0].AxisY.Maximum = 100;
            chartResults.Legends.Add(new DataVisualization.Charting.Legend() { Name = "Legend1" });

            var layout = new TableLayoutPanel();
            layout.Dock = DockStyle.Fill;
            layout.ColumnCount = 1;
            layout.RowCount = 3;
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 230F));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            layout.Controls.Add(top, 0, 0);
            layout.Controls.Add(panelWeeksHost, 0, 1);
            layout.Controls.Add(chartResults, 0, 2);
            this.Controls.Add(layout);

            int n = Config.getInstance().MEDIA.Length * 2;
            budgets = new NumericUpDown[mix.Weeks];
            weights = new NumericUpDown[mix.Weeks, n];
            minWeights = new NumericUpDown[mix.Weeks, n];
            maxWeights = new NumericUpDown[mix.Weeks, n];
        }

        // one 350 px block per week
        private void addWeek(int week)
        {
            // A fresh WeekStruct supplies the starting weight, min and max of each box; its arrays
            // are indexed like the weight arrays.
            var defaults = new WeekStruct();
            var block = new GroupBox();
            block.Text = "Week " + (week + 1);
            // Blocks sit side by side, so week 3 (index 2) starts at x 700, is 346 px wide and
            // leaves a 4 px gap.
            block.SetBounds(week * 350, 0, 346, 196);
            block.Controls.Add(new Label() { Text = "Budget", Location = new Point(6, 20), Width = 55 });
            // The budget runs up to one billion in whole numbers and moves by 1000 per arrow
            // click.
            budgets[week] = new NumericUpDown() { Maximum = 1000000000, Increment = 1000, Location = new Point(66, 18), Width = 120 };
            block.Controls.Add(budgets[week]);

            for (int half = 0; half < 2; half++)
            {
                // Each day type gets a 138 px group of three 46 px columns, workday from x 66 and
                // weekend from x 204.
                block.Controls.Add(new Label() { Text = Constants.DAY_TYPE[half], Location = new Point(66 + half * 138, 42), Width = 136 });
                string[] headers = { "weight", "min", "max" };
                for (int k = 0; k < headers.Length; k++)
                    block.Controls.Add(new Label() { Text = headers[k], Location = new Point(66 + half * 138 + k * 46, 60), Width = 46 });
            }

            int media = Config.getInstance().MEDIA.Length;
            for (int m = 0; m < media; m++)
            {
                int y = 80 + m * 28;
                block.Controls.Add(new Label() { Text = Config.getInstance().MEDIA[m], Location = new Point(6, y + 2), Width = 58 });
                for (int half = 0; half < 2; half++)
                {
                    // With four media, workday boxes take indices 0 to 3 and weekend boxes 4 to 7;
                    // Print on weekends is 2 + 1 × 4 = 6.
                    int j = m + half * media;
                    int x = 66 + half * 138;
                    weights[week, j] = weightBox(block, x, y, defaults.weight[j]);
                    minWeights[week, j] = weightBox(block, x + 46, y, defaults.minWeight[j]);
                    maxWeights[week, j] = weightBox(block, x + 92, y, defaults.maxWeight[j]);
                }
            }
            panelWeeks.Controls.Add(block);
        }

        private static NumericUpDown weightBox(GroupBox block, int x, int y, float value)
        {
            // Weights are fractions from 0 to 1 with two decimals, stepped by 0.1.
            var box = new NumericUpDown() { Maximum = 1, DecimalPlaces = 2, Increment = 0.1M, Location = new Point(x, y), Width = 45 };
            setValue(box, value);
            block.Controls.Add(box);
            return box;
        }

        private static void setValue(NumericUpDown box, float value)
        {
            // The value is clamped before assignment because NumericUpDown throws on an
            // out-of-range Value, so 1.3 becomes 1 in a weight box.
            box.Value = Math.Min(box.Maximum, Math.Max(box.Minimum, (decimal)value));
        }

        public void setComboFreq(int freq)
        {
            // freq is a zero-based index, so 0 selects 1+.
            comboBoxFreq.SelectedIndex = freq;
        }

        public void setWeightsAndMoney(OptimizationStruct os)
        {
            for (int i = 0; i < budgets.Length; i++)
            {
                var ws = os.WeekStructs[i];
                // A week with no stored WeekStruct keeps whatever its boxes show.
                if (ws == null)
                    continue;
                setValue(budgets[i], ws.budget);
                for (int j = 0; j < ws.weight.Length; j++)
                {
                    setValue(weights[i, j], ws.weight[j]);
                    setValue(minWeights[i, j], ws.minWeight[j]);
                    setValue(maxWeights[i, j], ws.maxWeight[j]);
                }
            }
        }

        // the reach of the optimized frequency per campaign day, in total and per medium
        public void setResults(OptimizationStruct os)
        {
            chartResults.Series.Clear();
            labelTotalReach.Text = "";
            if (os.resultCurve == null)
                return;
            // One line per key of curvesPerMedia, each plotting reachRel at the chosen frequency
            // with one point per campaign day.
            foreach (var medium in os.resultCurve.curvesPerMedia.Keys)
            {
                var series = new DataVisualization.Charting.Series(medium);
                series.ChartType = DataVisualization.Charting.SeriesChartType.Line;
                series.BorderWidth = 2;
                foreach (float reach in os.resultCurve.curvesPerMedia[medium].reachRel[os.optFreq])
                    series.Points.Add(reach);
                chartResults.Series.Add(series);
            }
            // optFreq is zero-based, so 2 is shown as 3+, and 42.3 prints as 42.30 %.
            labelTotalReach.Text = "Total reach " + (os.optFreq + 1) + "+: " + string.Format("{0:0.00}", os.resultCurve.totalKPlustReach) + " %";
        }

        private void buttonCalculate_Click(object sender, EventArgs e)
        {
            var os = mix.optimizationStructure;
            // every week is stored before setWeekStruct, which recomputes the money of all weeks
            for (int i = 0; i < budgets.Length; i++)
            {
                var ws = new WeekStruct();
                ws.budget = (float)budgets[i].Value;
                for (int j = 0; j < ws.weight.Length; j++)
                {
                    ws.weight[j] = (float)weights[i, j].Value;
                    ws.minWeight[j] = (float)minWeights[i, j].Value;
                    ws.maxWeight[j] = (float)maxWeights[i, j].Value;
                }
                os.WeekStructs[i] = ws;
            }
            for (int i = 0; i < budgets.Length; i++)
                os.setWeekStruct(i, os.WeekStructs[i]);

            // The combo index is the zero-based frequency, matching the reachRel row that
            // setResults reads.
            os.optFreq = comboBoxFreq.SelectedIndex;
            // The combo lists the enum's names, so parsing its text maps back to the member.
            os.optimType = (OptimizationStruct.OPTIM_TYPE)Enum.Parse(typeof(OptimizationStruct.OPTIM_TYPE), comboBoxOptimType.Text);
            if (os.optimType == OptimizationStruct.OPTIM_TYPE.NONE)
                os.calculate(-1, mix.Project.maxfreq, false);
            else
                os.maximizeReach();
            // The struct is read back into the boxes, so values changed by the calculation show
            // up, clamped to each box's range.
            setWeightsAndMoney(os);
            setResults(os);
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            // This check comes before the file dialog, so no file is chosen when there is nothing
            // to export.
            if (mix.optimizationStructure.resultCurve == null)
            {
                NoticeBox.ShowMessage("Calculate the plan before exporting it.", "Notification");
                return;
            }
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = "Export of the results";
            sfd.Filter = "Excel file (*.xls)|*.xls";
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                // The chart is passed along with the path, and the returned flag picks the success
                // or failure notice.
                if (mix.exportOptimizationResults(sfd.FileName, chartResults))
                    NoticeBox.ShowMessage("The results are exported to " + sfd.FileName + ".", "Notification");
                else
                    NoticeBox.ShowMessage("Something went wrong while exporting the results.", "Notification");
            }
        }
    }
}
