/*
 * Drives the main MediaMix window through its private controls and handlers and checks both what
 * the window shows and what ends up in the project model. Most tests build a survey project with
 * Survey.project, open a window on it with Priv.window, and create a mix through the name dialog
 * first. Private fields are read with Priv.get and event handlers are invoked directly with
 * Priv.call, so no real clicks are needed. Modal.answer queues a callback for the next modal form
 * of the given type, so it has to be queued before the action that opens that form. Modal.notices
 * collects message texts shown after it is called.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataVisualization = System.Windows.Forms.DataVisualization;
using MediaMix;
using Xunit;

namespace MediaMix.Tests
{
    public class WindowTests
    {
        [Fact]
        public void MainWindowOpensWithItsMenusAndTabs()
        {
            // Without a project and without a mix, the Settings menu is disabled and only the two
            // tabs that need no mix are present.
            using (var gui = new MediaMixGUI())
            {
                gui.Show();
                Assert.Equal("Media Mix Optimizer v2.1", gui.Text);
                Assert.NotNull(gui.Icon);
                var menu = Priv.get<MenuStrip>(gui, "menuStrip1");
                Assert.Equal(new[] { "Project", "Settings", "Help" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.False(Priv.get<ToolStripMenuItem>(gui, "settingsToolStripMenuItem").Enabled);
                var tabs = Priv.get<TabControl>(gui, "tabControl1");
                Assert.Equal(new[] { "Data properties", "Sales targeting" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            }
        }

        /// <summary>
        /// Selecting an item fires the combo box's selection handler. "New Mix", "Copy current Mix"
        /// and "Delete current Mix" act as commands, while the name of an existing mix switches to
        /// that mix.
        /// </summary>
        private static void chooseMix(MediaMixGUI gui, string item)
        {
            Priv.get<ComboBox>(gui, "comboBoxMix").SelectedItem = item;
        }

        private static void newMix(MediaMixGUI gui, string name)
        {
            // The answer is queued before the selection because choosing "New Mix" opens the name
            // dialog modally and blocks until the callback confirms it.
            Modal.answer<MediaMix.MessageBox>(f =>
            {
                Modal.find<TextBox>(f, "textBox").Text = name;
                Modal.ok(f);
            });
            chooseMix(gui, "New Mix");
        }

        [Fact]
        public void MixListMakesCopiesAndDeletesMixes()
        {
            var project = Survey.project();
            using (var gui = Priv.window(project))
            {
                // Once a mix exists, Settings is enabled and the Reach curves and Optimizer tabs
                // are inserted between the two fixed tabs.
                newMix(gui, "Spring");
                Assert.Equal("Spring", project.ActiveMixName);
                Assert.True(Priv.get<ToolStripMenuItem>(gui, "settingsToolStripMenuItem").Enabled);
                var tabs = Priv.get<TabControl>(gui, "tabControl1");
                Assert.Equal(new[] { "Data properties", "Reach curves", "Optimizer", "Sales targeting" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));

                // a field double-clicked joins group 1; binary fields need no bounds
                var fields = Priv.get<TreeView>(gui, "treeViewAllFields");
                var male = fields.Nodes["gender"].Nodes["male"];
                // The tree's selection is set the way a real double-click would leave it before
                // the handler is called directly with the same node.
                fields.SelectedNode = male;
                Priv.call(gui, "treeViewAllFields_NodeMouseDoubleClick", fields, new TreeNodeMouseClickEventArgs(male, MouseButtons.Left, 2, 0, 0));
                // The survey has 40 cases (an empty group 2 later keeps all 40), and 20 of them
                // are male, so the group 1 filter keeps 20 rows.
                Assert.Equal(20, project.ActiveMix.TargetedDataG1.Rows.Count);
                Assert.StartsWith("20 cases. Target criteria 1:  ([gender.male]=1)", Priv.get<Label>(gui, "labelStats").Text);

                // The copy command gets two queued answers: the first only fills in the name and
                // the second only confirms.
                Modal.answer<MediaMix.MessageBox>(f => Modal.find<TextBox>(f, "textBox").Text = "Summer");
                Modal.answer<MediaMix.MessageBox>(Modal.ok);
                chooseMix(gui, "Copy current Mix");
                Assert.Equal("Summer", project.ActiveMixName);
                // The copy keeps the group 1 criterion of Spring, including its leading space.
                Assert.Equal(" ([gender.male]=1)", project.Mixes["Summer"].TargetCriteriaG1);

                // an empty name is refused
                var notices = Modal.notices();
                // Cancelling leaves the name empty, which produces a notice and adds no mix, so
                // only Spring and Summer remain.
                Modal.answer<MediaMix.MessageBox>(f => f.CancelButton.PerformClick());
                chooseMix(gui, "New Mix");
                Assert.Equal(new[] { "The name can't be empty." }, notices);
                Assert.Equal(2, project.Mixes.Count);

                // Deleting removes the active mix (Summer), and afterwards no mix is active.
                chooseMix(gui, "Delete current Mix");
                Assert.Equal(new[] { "Spring" }, project.Mixes.Keys);
                Assert.Null(project.ActiveMix);
            }
        }

        [Fact]
        public void TickedFieldsShowTheAveragesOfBothGroups()
        {
            var project = Survey.project();
            using (var gui = Priv.window(project))
            {
                newMix(gui, "A");
                // The targeting flags are set directly on the model, making group 1 the male cases
                // and group 2 the female cases.
                project.ActiveMix.FieldsProperties["gender.male"].TargetingFieldG1 = true;
                project.ActiveMix.FieldsProperties["gender.female"].TargetingFieldG2 = true;
                var tree = Priv.get<TreeView>(gui, "treeViewStatisticsFields");
                foreach (var name in new[] { "age", "income" })
                {
                    var node = tree.Nodes[name];
                    node.Checked = true;
                    // Each ticked node is passed to the click handler separately, and each call
                    // adds that field as a column of averages.
                    Priv.call(gui, "treeViewStatisticsFields_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
                }

                var grid = Priv.get<DataGridView>(gui, "dataGridView1");
                // The grid has one row per group and one column per ticked field.
                Assert.Equal(2, grid.Rows.Count);
                var groups = new[] { "[gender.male]=1", "[gender.female]=1" };
                for (int g = 0; g < 2; g++)
                {
                    var rows = project.RawData.Select(groups[g]);
                    // The expected average is recomputed from the raw data with the same filter
                    // expression. The grid holds formatted strings, so both sides use the
                    // two-decimal format of the current culture.
                    Assert.Equal(string.Format("{0:0.00}", rows.Average(r => (float)r["age"])), grid.Rows[g].Cells["age"].Value);
                    Assert.Equal(string.Format("{0:0.00}", rows.Average(r => (float)r["income"])), grid.Rows[g].Cells["income"].Value);
                }
                // The table name lists the ticked fields in click order, separated by pipes.
                Assert.Equal("Averages |age|income|", ((System.Data.DataTable)grid.DataSource).TableName);

                var chart = Priv.get<DataVisualization.Charting.Chart>(gui, "chart2");
                Assert.Equal(new[] { "age", "income" }, chart.Series.Select(s => s.Name));
                Assert.Equal(DataVisualization.Charting.SeriesChartType.Bar, chart.Series[1].ChartType);
                // Each field gets its own bar series. The first point of the income series is
                // expected to be 1703 to three decimals.
                Assert.Equal(1703, chart.Series[1].Points[0].YValues[0], 3);
            }
        }

        [Fact]
        public void BoundsOfANumericFieldFilterTheGroup()
        {
            var project = Survey.project();
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // German uses a decimal comma, yet the criterion must still contain 1200.5. DataTable
            // filter expressions parse numbers in the invariant format, so a culture-formatted
            // bound would break the filter.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                using (var gui = Priv.window(project))
                {
                    newMix(gui, "A");
                    var fields = Priv.get<TreeView>(gui, "treeViewAllFields");
                    var income = fields.Nodes["income"];
                    fields.SelectedNode = income;
                    // For a numeric field, double-clicking opens the bounds dialog. Its initial
                    // bounds are expected to be 1000 and 2443, and only the lower bound is raised
                    // to 1200.5 before confirming.
                    Modal.answer<TargetExpressionBox>(f =>
                    {
                        Assert.Equal(1000m, Modal.find<NumericUpDown>(f, "lower").Value);
                        Assert.Equal(2443m, Modal.find<NumericUpDown>(f, "upper").Value);
                        Modal.find<NumericUpDown>(f, "lower").Value = 1200.5m;
                        Modal.ok(f);
                    });
                    Priv.call(gui, "treeViewAllFields_NodeMouseDoubleClick", fields, new TreeNodeMouseClickEventArgs(income, MouseButtons.Left, 2, 0, 0));
                    // Both bounds are written joined with AND, even though only the lower one
                    // changed.
                    Assert.Equal(" ([income]>=1200.5 AND [income]<=2443)", project.ActiveMix.TargetCriteriaG1);
                    // The upper bound of 2443 removes nothing, so the count matches a filter on
                    // the lower bound alone.
                    Assert.Equal(Survey.count(project, v => v("income") >= 1200.5), project.ActiveMix.TargetedDataG1.Rows.Count);
                }
            }
            finally
            {
                // The culture is restored in finally so that later tests run under the original
                // culture even if an assertion fails.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ReachCurvesRiseWithRatingPoints()
        {
            var project = Survey.project();
            using (var gui = Priv.window(project))
            {
                newMix(gui, "A");
                // TV gets a reach field on both workdays and weekends. setReach(-1) then redraws
                // the cumulative chart with a single "TV 1+" series.
                project.ActiveMix.MediaWorkdays["TV"].ReachField = "tv.reach";
                project.ActiveMix.MediaWeekends["TV"].ReachField = "tv.reach";
                gui.setReach(-1);
                var chart = Priv.get<DataVisualization.Charting.Chart>(gui, "chartCumulative");
                var series = chart.Series.Single();
                Assert.Equal("TV 1+", series.Name);
                var reach = series.Points.Select(p => p.YValues[0]).ToArray();
                Assert.Equal(28, reach.Length);
                // Cumulative reach must never fall from one point to the next across all 28
                // points.
                for (int i = 1; i < reach.Length; i++)
                    Assert.True(reach[i] >= reach[i - 1]);
                Assert.True(reach[27] > reach[0]);
                Assert.False(string.IsNullOrEmpty(series.Points[27].Label));
            }
        }

        [Fact]
        public void SettingsReachTheMix()
        {
            var project = Survey.project();
            using (var gui = Priv.window(project))
            {
                newMix(gui, "A");
                var mix = project.ActiveMix;
                // Radio on workdays gets a field in slot index 2, which the settings grid shows in
                // its Time3 column; the weight read back from slot 2 below is 0.4.
                mix.MediaWorkdays["Radio"].setTimeSlotField(2, "tv.morning");
                var notices = Modal.notices();
                Modal.answer<SettingsForm>(f =>
                {
                    Modal.find<ComboBox>(f, "comboBoxWeightAllocation").SelectedItem = "MANUAL";
                    // the row of Radio on workdays
                    Modal.find<DataGridView>(f, "dataGridViewTimeWeights").Rows[2].Cells["Time3"].Value = 0.4f;
                    // Row 0 of the GRP grid is TV, as the price read back for "TV" shows.
                    Modal.find<DataGridView>(f, "dataGridViewGrp").Rows[0].Cells["GRPprice"].Value = 1234f;
                    // Setting three weeks also rebuilds the optimizer tab with one week panel per
                    // week, three in total.
                    Modal.find<NumericUpDown>(f, "numericUpDownWeeks").Value = 3;
                    Modal.find<CheckBox>(f, "checkBoxManualCriteria").Checked = true;
                    Modal.find<TextBox>(f, "textBoxCriteriaG1").Text = "[age] >= 30";
                    // The group 2 criterion is deliberately incomplete. It is reported as
                    // malformed and cleared, so group 2 falls back to all 40 cases, while the
                    // valid group 1 criterion filters on age.
                    Modal.find<TextBox>(f, "textBoxCriteriaG2").Text = "[age] >=";
                    Modal.ok(f);
                });
                // The menu handler opens the settings form modally, which is why the answer is
                // queued first.
                Priv.call(gui, "settingsToolStripMenuItem_Click", null, null);

                Assert.Equal("MANUAL", mix.WeightAllocation);
                Assert.Equal(0.4f, mix.MediaWorkdays["Radio"].getTimeSlotFieldWeight(2));
                Assert.Equal(1234f, mix.getGrpPrice("TV"));
                Assert.Equal(3, mix.Weeks);
                Assert.Equal(3, ((OptimizerPropertiesControl)Priv.get<TabPage>(gui, "tabPageOptimizer").Controls[0]).PanelWeeks.Controls.Count);
                Assert.True(mix.ManualCriteriaSetting);
                Assert.Equal(Survey.count(project, v => v("age") >= 30), mix.TargetedDataG1.Rows.Count);
                Assert.Equal(new[] { "Target criteria 2 are malformed: [age] >=" }, notices);
                Assert.Equal("", mix.TargetCriteriaG2);
                Assert.Equal(40, mix.TargetedDataG2.Rows.Count);

                // Cancel changes nothing
                Modal.answer<SettingsForm>(f =>
                {
                    Modal.find<ComboBox>(f, "comboBoxWeightAllocation").SelectedItem = "BALANCED";
                    // Cancelling discards the change to BALANCED, so MANUAL remains.
                    f.CancelButton.PerformClick();
                });
                Priv.call(gui, "settingsToolStripMenuItem_Click", null, null);
                Assert.Equal("MANUAL", mix.WeightAllocation);
            }
        }

        [Fact]
        public void OptimizerTabCalculatesAndShowsItsResultsAgain()
        {
            var project = Survey.project();
            using (var gui = Priv.window(project))
            {
                newMix(gui, "A");
                project.ActiveMix.MediaWorkdays["TV"].ReachField = "tv.reach";
                project.ActiveMix.Weeks = 2;
                // The optimizer control is rebuilt from the mix, so its two week panels follow
                // Weeks = 2.
                gui.setOptimizerControl();
                var control = (OptimizerPropertiesControl)Priv.get<TabPage>(gui, "tabPageOptimizer").Controls[0];
                Assert.Equal(2, control.PanelWeeks.Controls.Count);
                Priv.get<NumericUpDown[]>(control, "budgets")[0].Value = 70000;
                Priv.get<NumericUpDown[,]>(control, "weights")[0, 0].Value = 1;
                // Frequency index 1 is stored as optFreq 1 and is later labelled "Total reach 2+".
                Priv.get<ComboBox>(control, "comboBoxFreq").SelectedIndex = 1;
                Priv.call(control, "buttonCalculate_Click", null, null);

                var os = project.ActiveMix.optimizationStructure;
                Assert.Equal(70000, os.WeekStructs[0].budget);
                Assert.Equal(1, os.optFreq);
                Assert.True(os.resultCurve.totalKPlustReach > 0);
                var chart = Priv.get<DataVisualization.Charting.Chart>(control, "chartResults");
                Assert.Equal(new[] { "Total", "TV", "Radio", "Print", "Internet" }, chart.Series.Select(s => s.Name));
                // The result chart has a Total series plus one series per medium. The last of the
                // 14 Total points equals the computed total reach.
                Assert.Equal(14, chart.Series[0].Points.Count);
                Assert.Equal((double)os.resultCurve.totalKPlustReach, chart.Series[0].Points[13].YValues[0], 3);

                // choosing the mix again shows the plan and its results
                chooseMix(gui, "A");
                control = (OptimizerPropertiesControl)Priv.get<TabPage>(gui, "tabPageOptimizer").Controls[0];
                Assert.Equal(70000, Priv.get<NumericUpDown[]>(control, "budgets")[0].Value);
                Assert.Equal(1, Priv.get<ComboBox>(control, "comboBoxFreq").SelectedIndex);
                Assert.StartsWith("Total reach 2+:", Priv.get<Label>(control, "labelTotalReach").Text);
            }
        }

        [Fact]
        public void SalesTargetingRegressesTheCheckedFields()
        {
            var project = Survey.project();
            var csv = Path.Combine(Survey.folder(), "investment.csv");
            // Rows are variables and columns are periods. Sales equals 5*TV+8 in every period
            // (5*1+8=13, 5*2+8=18, ..., 5*6+8=38), and the all-ones Constant row supplies the 8,
            // so the fit is exact.
            File.WriteAllLines(csv, new[] { "Variable,Q1,Q2,Q3,Q4,Q5", "Sales,13,18,23,33,38", "TV,1,2,3,5,6", "Constant,1,1,1,1,1" });
            project.loadInvestmentData(csv);
            using (var gui = Priv.window(project))
            {
                var grid = Priv.get<DataGridView>(gui, "dataGridViewIndependentFields");
                Assert.Equal(new object[] { "Sales", "TV", "Constant" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value));
                // Ticking column 1 marks TV and Constant as independent fields; Sales is the
                // target.
                grid.Rows[1].Cells[1].Value = true;
                grid.Rows[2].Cells[1].Value = true;
                Priv.get<ComboBox>(gui, "comboBoxTargetToMaximize").Text = "Sales";
                Priv.call(gui, "buttonRegress_Click", null, null);

                Assert.StartsWith("R square: 1.00", Priv.get<RichTextBox>(gui, "richTextBoxStats").Text);
                Assert.EndsWith("[Sales]*=5.00*[TV]+8.00*[Constant]", Priv.get<RichTextBox>(gui, "richTextBoxStats").Text);
                Assert.Equal(2, Priv.get<DataVisualization.Charting.Chart>(gui, "chartPredictedVsReal").Series.Count);

                // 4 units of TV at 100 each predict 28 sales
                Priv.get<NumericUpDown[]>(gui, "regressionFieldsAmounts")[0].Value = 4;
                Priv.get<NumericUpDown[]>(gui, "regressionFieldsPrices")[0].Value = 100;
                // The prediction is 5*4+8=28, with the constant contributing its 8 without an
                // amount being set. The money spent is 4*100=400. Both values are formatted in the
                // current culture.
                Assert.Equal(string.Format("{0:0.00}", 28.0), Priv.get<Label>(gui, "labelDependentFieldValue").Text);
                Assert.Equal(string.Format("{0:0.00}", 400.0), Priv.get<Label>(gui, "labelMoney").Text);

                // Clearing removes the investment data from the project and empties the target
                // choices.
                Priv.call(gui, "buttonClearData_Click", null, null);
                Assert.Null(project.InvestmentData);
                Assert.Empty(Priv.get<ComboBox>(gui, "comboBoxTargetToMaximize").Items);
            }
        }
    }
}
