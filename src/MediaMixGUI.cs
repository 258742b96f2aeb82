/*
 * Main window of a media-mix tool. It creates, loads and saves a project, switches between mixes,
 * assigns data fields to media reach and time-slot roles, defines two target groups, shows
 * statistics, plots reach curves per media and fits a linear regression over investment data. Most
 * handlers follow one pattern: they change state on project or project.ActiveMix, then call
 * refresh methods such as reloadData, setStatResults, setTargetCriterionInfo, setOptimizerControl
 * and setReach, which redraw from that state. initStuff must run once a project exists, because it
 * sizes the reach controls from project.maxfreq and rebuilds the mix list. The regression path
 * keeps linReg, fieldsInUse and the two NumericUpDown arrays in one shared order, so
 * setMoneyAndTarget can combine them by index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Statistics;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using DataVisualization = System.Windows.Forms.DataVisualization;

namespace MediaMix
{
    /// <summary>
    /// The form holds one Project at a time. Every mix-dependent view reads project.ActiveMix,
    /// which is null until a named mix is chosen in comboBoxMix.
    /// </summary>
    public class MediaMixGUI : Form
    {
        /// <summary>
        /// Prefix of the window title. The project name is appended to it when a new project is
        /// created.
        /// </summary>
        private string defTitle = "Media Mix Creator";
        private Project project;
        /// <summary>
        /// Cache of reach curves, one slot per configured media and parallel to selectedReachMedia.
        /// setReach fills a slot, and mixBoxChanged empties all slots so curves from another mix
        /// are never drawn.
        /// </summary>
        private ReachCurve[] rcTemp = new ReachCurve[Config.getInstance().MEDIA.Length];

        public static DataTable groupedData;
        
        private OptimizerPropertiesControl optimCtrl;
        /// <summary>
        /// Table returned by StatAverages.dataOutput and bound to dataGridView1 in setStatResults.
        /// </summary>
        private DataTable activeTable;
        
        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem projectToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private TabPage tabPageOptimizer;
        private TabPage tabPageReach;
        private TableLayoutPanel tableLayoutPanel6;

        /// <summary>
        /// Check boxes built in initStuff. This array has one entry per configured media, and
        /// selectedReachFreqs has one entry per frequency 1 to project.maxfreq. setReach reads
        /// their Checked state to choose which curves to build and draw.
        /// </summary>
        private CheckBox[] selectedReachMedia;
        private CheckBox[] selectedReachFreqs;

        private DataVisualization.Charting.Chart chartCumulative;
        private TabPage tabPageDataProps;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBoxStatGraphics;
        private GroupBox groupBox5;
        private TableLayoutPanel tableLayoutPanel4;

        private GroupBox groupBox6;
        private DataGridView dataGridView1;
        private FlowLayoutPanel flowLayoutPanel3;
        private ComboBox comboBoxMix;
        private TabControl tabControl1;
        private GroupBox groupBox4;
        /// <summary>
        /// Both NumericUpDown controls are created in initStuff, not in the designer, so they are
        /// null until a project has been set up.
        /// </summary>
        private NumericUpDown weeksForCumulativeChart;
        private NumericUpDown grpsPerEachMediaForCumulativeChart;
        private TreeView treeViewAllFields;
        private TreeView treeViewTargetFields1;
        private TreeView treeViewStatisticsFields;
        private Button buttonSaveData;
        private FlowLayoutPanel flowLayoutPanelReachSettings;
        private ToolStripMenuItem docToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem1;
        private Label labelStats;
        private TabPage tabPageInvestmentTargeting;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button buttonLoadData;
        private FlowLayoutPanel flowLayoutPanel2;
        private ComboBox comboBoxTargetToMaximize;
        private Button buttonRegress;
        private GroupBox groupBox3;
        private DataGridView dataGridViewInvestmentData;
        private GroupBox groupBox7;
        private GroupBox groupBox8;
        private GroupBox groupBox9;
        private Button buttonClearData;
        private DataGridView dataGridViewIndependentFields;
        private RichTextBox richTextBoxStats;
        private GroupBox groupBox10;
        private DataVisualization.Charting.Chart chartPredictedVsReal;
        private Label label2;
        private TableLayoutPanel tableLayoutPanel5;
        private Label labelDependentFieldValue;
        private Label labelMoney;
        private TableLayoutPanel tableLayoutPanelFieldImpacts;
        /// <summary>
        /// Inputs built by setRegression, one row per checked regression field and in the same
        /// order as linReg.Coefficients and fieldsInUse. setMoneyAndTarget indexes all of them with
        /// the same i.
        /// </summary>
        private NumericUpDown[] regressionFieldsAmounts;
        private NumericUpDown[] regressionFieldsPrices;
        private Label labelRegressVarName;
        private Label label1;
        /// <summary>
        /// Set on every Regress click before the regression runs. setMoneyAndTarget treats a null
        /// value as "no model yet" and shows zeros.
        /// </summary>
        private Statistics.LinearRegression linReg;
        /// <summary>
        /// Names of the checked fields, in grid-row order. Entry i labels linReg.Coefficients[i] in
        /// the printed prediction formula.
        /// </summary>
        private List<string> fieldsInUse;
        private DataGridViewTextBoxColumn Field;
        private DataGridViewCheckBoxColumn Independent;
        private TableLayoutPanel tableLayoutPanel2;
        private RadioButton radioButtonPrimaryTG;
        private RadioButton radioButtonSecondary;
        private TableLayoutPanel tableLayoutPanel3;
        private DataVisualization.Charting.Chart chart2;
        private TreeView treeViewTargetFields2;
        private DataVisualization.Charting.Chart chart1;
        private CheckBox checkBoxShowBothTG;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel8;

        /// <summary>
        /// Builds the designer layout, then hides the Reach and Optimizer tabs, which setTabPages
        /// adds back only while a mix is active. Settings stays disabled until mixBoxChanged finds
        /// an active mix. Finally the window is stretched over the screen.
        /// </summary>
        public MediaMixGUI()
        {
            InitializeComponent();
            tabControl1.TabPages.Remove(tabPageReach);
            tabControl1.TabPages.Remove(tabPageOptimizer);
            settingsToolStripMenuItem.Enabled = false;
            setOverWholeScreen();
        }

        /// <summary>
        /// Sizes the form to the width of the screen it is on and 50 pixels less than its height,
        /// then pins it to the top-left corner.
        /// </summary>
        private void setOverWholeScreen()
        {
            int w, h;

            w = Screen.FromControl(this).Bounds.Width;
            h = Screen.FromControl(this).Bounds.Height;
            this.Size = new Size(w, h - 50);

            // WinForms uses Location at first show only when StartPosition is Manual, so this line
            // must come before the Location assignment has any effect.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(0, 0);
        }

        /// <summary>
        /// Asks for a project file path, creates an empty file there and builds a Project on it,
        /// then asks for a CSV data set. Only when a data set is chosen are the views initialised.
        /// The steps run in this order: initStuff resets the controls and sets the combo to "No Mix
        /// selected", mixBoxChanged applies that choice, and the statistics views are then filled.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = "Project file location";
            sfd.Filter = "Media mix project file (*.mmix)|*.mmix";
            DialogResult dr = sfd.ShowDialog(this);

            if (dr.HasFlag(DialogResult.OK))
            {
                string filePath = sfd.FileName;

                if (filePath != null)
                {
                    // CreateText makes or truncates the file and opens a writer on it; Close
                    // releases the handle at once, so only an empty file is left behind.
                    System.IO.File.CreateText(filePath).Close();
                    project = new Project(filePath, this);
                    tabControl1.Visible = true;
                    this.Text = defTitle + " " + project.Name;

                    OpenFileDialog ofd = new OpenFileDialog();
                    ofd.Title = "Data set path";
                    ofd.Filter = "Comma separated file (*.csv)|*.csv";
                    dr = ofd.ShowDialog();

                    if (dr.HasFlag(DialogResult.OK) && ofd.CheckFileExists)
                    {
                        project.loadProjectData(ofd.FileName);
                        initStuff();
                        reloadData();
                        mixBoxChanged();
                        setStatisticsPanel();
                        setStatResults();
                    }
                }
            }

            // Save is enabled as soon as any project exists, even when the data-set dialog was
            // cancelled.
            saveToolStripMenuItem.Enabled = (project != null);
        }

        /// <summary>
        /// Loads a serialized project. If deserialization throws, the notice is shown and the
        /// method returns before project is reassigned, so the previously open project, if any,
        /// stays in place.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Media mix project file (*.mmix)|*.mmix";
            DialogResult dr = ofd.ShowDialog();

            if (dr.HasFlag(DialogResult.OK))
            {
                try
                {
                    project = Serializer.DeSerializeProject(ofd.FileName);
                }
                catch (Exception)
                {
                    NoticeBox.ShowMessage("Something went wrong while loading the project.", "Notification");
                    return;
                }

                // initStuff rebuilds the mix list from the loaded project's Mixes and sets the
                // combo to "No Mix selected". reloadData then refreshes the field trees only if
                // the loaded project still has an active mix name.
                initStuff();
                reloadData();
                tabControl1.Visible = true;
                saveToolStripMenuItem.Enabled = (project != null);
                NoticeBox.ShowMessage("The project is successfully loaded.", "Notification");
            }
        }

        /// <summary>
        /// Passes project.Name and the project to the serializer. Any exception produces a single
        /// failure notice and skips the success message.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Serializer.SerializeProject(project.Name, project);
            }
            catch (Exception)
            {
                NoticeBox.ShowMessage("Something went wrong while saving the project.", "Notification");
                return;
            }
            NoticeBox.ShowMessage("The project is successfully saved.", "Notification");

        }

        /// <summary>
        /// loadFields reads project.ActiveMix.FieldsProperties, so both tree reloads are guarded by
        /// an active mix name. The target-criteria label is always refreshed and clears itself when
        /// no mix is active.
        /// </summary>
        private void reloadData()
        {
            if (project.ActiveMixName != null)
            {
                loadFields(true);
                loadFields(false);
            }

            setTargetCriterionInfo();
        }

        /*
         * 1. Initialize chart for cumulative.
         * 2. Set information for reach curves settings.
         * */
        private void initStuff()
        {
            // Starts the reach chart empty; series are added only by setReach.
            chartCumulative.Series.Clear();

            // The first four combo entries are commands handled by mixBoxChanged, not mixes. Mix
            // names follow them in the order of project.Mixes.Keys.
            this.comboBoxMix.Items.Clear();
            this.comboBoxMix.Items.Add("No Mix selected");
            this.comboBoxMix.Items.Add("New Mix");
            this.comboBoxMix.Items.Add("Copy current Mix");
            this.comboBoxMix.Items.Add("Delete current Mix");
            foreach (string mixname in project.Mixes.Keys)
            {
                this.comboBoxMix.Items.Add(mixname);
            }
            
            // Setting Text to the first command makes the form start with no active mix selected
            // in the combo.
            this.comboBoxMix.Text = "No Mix selected";

            //reach curve init
            flowLayoutPanelReachSettings.Controls.Clear();
            // The check boxes are recreated on each call, so their count follows the current
            // configuration and project.maxfreq. Every media starts checked.
            selectedReachMedia = new CheckBox[Config.getInstance().MEDIA.Length];
            selectedReachFreqs = new CheckBox[project.maxfreq];

            for (int i = 0; i < Config.getInstance().MEDIA.Length; i++)
            {
                selectedReachMedia[i] = new CheckBox();
                selectedReachMedia[i].Width = 80;
                selectedReachMedia[i].Text = Config.getInstance().MEDIA[i];
                selectedReachMedia[i].Checked = true;
                flowLayoutPanelReachSettings.Controls.Add(selectedReachMedia[i]);
            }
            for (int i = 0; i < selectedReachFreqs.Length; i++)
            {
                selectedReachFreqs[i] = new CheckBox();
                selectedReachFreqs[i].Width = 50;
                // Labels read "1+", "2+" and so on. Index i here matches reachRel[i] in setReach.
                selectedReachFreqs[i].Text = (i + 1) + "+";
                flowLayoutPanelReachSettings.Controls.Add(selectedReachFreqs[i]);
            }
            GroupBox gb = new GroupBox();
            gb.Text = "Weeks and grps";
            var c = new Label();
            c.TextAlign = ContentAlignment.MiddleRight;
            c.Text = "Weeks";
            // Weeks range from 1 to 10 with a default of 4, and GRPs range from 500 to 5000 in
            // steps of 500 with a default of 2000. setReach reads both values when the Submit
            // button below fires reachChanged.
            weeksForCumulativeChart = new NumericUpDown();
            weeksForCumulativeChart.Minimum = 1;
            weeksForCumulativeChart.Maximum = 10;
            weeksForCumulativeChart.Value = 4;
            weeksForCumulativeChart.Increment = 1;
            weeksForCumulativeChart.DecimalPlaces = 0;
            Label d = new Label();
            d.TextAlign = ContentAlignment.MiddleRight;
            d.Text = "Grps";
            grpsPerEachMediaForCumulativeChart = new NumericUpDown();
            grpsPerEachMediaForCumulativeChart.Minimum = 500;
            grpsPerEachMediaForCumulativeChart.Maximum = 5000;
            grpsPerEachMediaForCumulativeChart.Value = 2000;
            grpsPerEachMediaForCumulativeChart.Increment = 500;
            grpsPerEachMediaForCumulativeChart.DecimalPlaces = 0;
            Button b = new Button();
            b.Text = "Submit";
            b.Click += new EventHandler(reachChanged);

            flowLayoutPanelReachSettings.Controls.Add(c);
            flowLayoutPanelReachSettings.Controls.Add(weeksForCumulativeChart);
            flowLayoutPanelReachSettings.Controls.Add(d);
            flowLayoutPanelReachSettings.Controls.Add(grpsPerEachMediaForCumulativeChart);
            flowLayoutPanelReachSettings.Controls.Add(b);

            //freq curve init        
            selectedReachFreqs[0].Checked = true;

            //treeview clear
            treeViewAllFields.Nodes.Clear();
            // All four field trees and the statistics grid are emptied here; reloadData and
            // setStatisticsPanel fill them again once a mix is active.
            treeViewStatisticsFields.Nodes.Clear();
            treeViewTargetFields1.Nodes.Clear();
            treeViewTargetFields2.Nodes.Clear();
            
            dataGridView1.DataSource = null;
            labelStats.Text = "";

            // This also resets the investment and regression views to the project's current
            // investment data.
            setInvestmentData();
            
            // Only one target tree is enabled at a time, the one the radio buttons select,
            // mirroring the two CheckedChanged handlers.
            treeViewTargetFields1.Enabled = radioButtonPrimaryTG.Checked;
            treeViewTargetFields2.Enabled = !radioButtonPrimaryTG.Checked;
        }

        /// <summary>
        /// Handler of the Submit button built in initStuff. Passing -1 forces every selected media
        /// curve to be rebuilt from the current weeks and GRPs.
        /// </summary>
        protected void reachChanged(Object sender, EventArgs e)
        {
            this.setReach(-1);
        }

        /// <summary>
        /// Both optional tabs are removed first and then, when a mix is active, inserted at
        /// positions 1 and 2. This keeps a fixed order: Data properties, Reach curves, Optimizer,
        /// then Sales targeting, and it avoids adding either tab twice.
        /// </summary>
        private void setTabPages()
        {
            tabControl1.TabPages.Remove(tabPageReach);
            tabControl1.TabPages.Remove(tabPageOptimizer);
            if (project.ActiveMix != null)
            {
                tabControl1.TabPages.Insert(1, tabPageReach);
                tabControl1.TabPages.Insert(2, tabPageOptimizer);
            }
            else
            {
                tabControl1.TabPages.Remove(tabPageReach);
                tabControl1.TabPages.Remove(tabPageOptimizer);
            }
        }

        /// <summary>
        /// Shows two lines, one per target group, each with the number of rows left after that
        /// group's targeting and its criteria text.
        /// </summary>
        private void setTargetCriterionInfo()
        {
            labelStats.TextAlign = ContentAlignment.MiddleLeft;
            if (project.ActiveMix != null)
            {
                labelStats.Text =
                    project.ActiveMix.TargetedDataG1.Rows.Count + " cases. Target criteria 1: " + project.ActiveMix.TargetCriteriaG1 + "\n" +
                    project.ActiveMix.TargetedDataG2.Rows.Count + " cases. Target criteria 2: " + project.ActiveMix.TargetCriteriaG2;
            }
            else
            {
                labelStats.Text = "";
            }
        }
        /// <summary>
        /// Returns a new table with the same schema as dt holding its first count rows. A count of
        /// zero or less gives an empty table, and a count above the row count copies every row.
        /// </summary>
        public DataTable SelectTopDataRow(DataTable dt, int count)
        {
            DataTable cloneTable = dt.Clone();
            for (int i = 0; i < count && i < dt.Rows.Count; i++)
            {
                cloneTable.ImportRow(dt.Rows[i]);
            }
            return cloneTable;
        }
        /*
         * Loading list of fields into the tree views
         * */
        private void loadFields(bool all)
        {
            if (all)
            {
                treeViewAllFields.Nodes.Clear();
            }
            else
            {
                treeViewTargetFields1.Nodes.Clear();
                treeViewTargetFields2.Nodes.Clear();
            }

            foreach (FieldProperties fp in project.ActiveMix.FieldsProperties.Values)
            {
                if (!all && fp.TargetingFieldG1)
                {
                    addToTree(fp, treeViewTargetFields1);
                }
                if (!all && fp.TargetingFieldG2)
                {
                    addToTree(fp, treeViewTargetFields2);
                }
                if (all)
                {
                    addToTree(fp, treeViewAllFields);
                }
            }

            if (!all)
            {
                treeViewTargetFields1.ExpandAll();
                treeViewTargetFields2.ExpandAll();
            }
        }

        /// <summary>
        /// Turns a dotted field name into a path of nested nodes, reusing nodes that already exist
        /// by key. For example, "Demo.Age" and "Demo.Sex" share one "Demo" node holding the leaves
        /// "Age" and "Sex". Every node created on the way gets the tooltip of the full field name
        /// being added.
        /// </summary>
        private void addToTree(FieldProperties fp, TreeView tv)
        {
            string[] path = fp.Name.Split('.');
            var it = tv.Nodes;

            foreach (string expr in path)
            {
                if (!it.ContainsKey(expr))
                {
                    it.Add(new TreeNode()
                    {
                        Name = expr,
                        Text = expr,
                        ToolTipText = project.columnTooltip(fp.Name)
                    });
                }
                // Moves down into the child collection so the next name segment is looked up one
                // level deeper.
                it = it[expr].Nodes;
            }
        }

        /*
         * Calculates the curve of the reach as a function of number of grps in the plan 
         * according to selected media types through selected days and number of weeks
         * */
        public void setReach(int freq)
        {
            if (project.ActiveMix != null)
            {
                chartCumulative.Series.Clear();
                chartCumulative.ChartAreas[0].AxisY.Maximum = 100;
                chartCumulative.ChartAreas[0].AxisY.IntervalAutoMode = DataVisualization.Charting.IntervalAutoMode.FixedCount;
                int weeks = (int)weeksForCumulativeChart.Value;
                int grps = (int)grpsPerEachMediaForCumulativeChart.Value;

                // Snapshot of the checked frequencies, passed to ReachCurve when a curve is
                // rebuilt.
                bool[] selFreqs = new bool[selectedReachFreqs.Length];
                for (int i = 0; i < selectedReachFreqs.Length; i++)
                {
                    selFreqs[i] = selectedReachFreqs[i].Checked;
                }

                // A media gets a curve only if it is checked and has a reach field assigned for
                // both workdays and weekends.
                for (int k = 0; k < selectedReachMedia.Length; k++)
                {
                    if (selectedReachMedia[k].Checked && project.ActiveMix.MediaWeekends[Config.getInstance().MEDIA[k]].ReachField != "" && project.ActiveMix.MediaWorkdays[Config.getInstance().MEDIA[k]].ReachField != "")
                    {
                        //setting plan
                        Dictionary<string, int[]> GRPsWorkday = new Dictionary<string, int[]>();
                        Dictionary<string, int[]> GRPsWeekend = new Dictionary<string, int[]>();
                        foreach (string mediaName in Config.getInstance().MEDIA)
                        {
                            GRPsWorkday[mediaName] = new int[weeks];
                            GRPsWeekend[mediaName] = new int[weeks];
                        }

                        for (int week = 0; week < weeks; week++)
                        {
                            // The weekly share is split five sevenths to workdays and two sevenths
                            // to weekends using integer division. For 2000 GRPs over 4 weeks:
                            // 2000/4 = 500, then 500*5/7 = 357 and 500*2/7 = 142, so 499 GRPs a
                            // week after truncation.
                            GRPsWorkday[Config.getInstance().MEDIA[k]][week] = grps / weeks * 5 / 7;
                            GRPsWeekend[Config.getInstance().MEDIA[k]][week] = grps / weeks * 2 / 7;
                        }

                        // A freq of -1, or an empty cache slot, builds a new curve. Any other
                        // value keeps the cached curve for media k and adds that frequency to it.
                        if (freq == -1 || rcTemp[k] == null)
                            rcTemp[k] = new ReachCurve(project.ActiveMix, weeks, GRPsWorkday, GRPsWeekend, project.maxfreq, 0, selFreqs);
                        else
                            rcTemp[k].addForFrequency(freq);
                    }
                }

                // Draws one line per cached media and checked frequency. The X values are the
                // "Total" curve's relative GRPs, formatted without decimals, and the Y values are
                // its reach for frequency j+1.
                for (int i = 0; i < rcTemp.Length; i++)
                {
                    if (rcTemp[i] != null && selectedReachMedia[i].Checked)
                    {
                        for (int j = 0; j < selectedReachFreqs.Length; j++)
                        {
                            if (selectedReachFreqs[j].Checked)
                            {
                                var series = new DataVisualization.Charting.Series(Config.getInstance().MEDIA[i] + " " + (j+1) + "+");

                                series.MarkerStyle = Constants.MEDIA_STYLES[i];
                                series.MarkerSize = 7;
                                series.BorderWidth = 2;
                                series.Color = Constants.FREQUENCY_COLOR[j];
                                series.ChartType = DataVisualization.Charting.SeriesChartType.Line;
                                series.Points.DataBindXY(
                                    rcTemp[i].curvesPerMedia["Total"].grpsRel.Select(x => string.Format("{0:0}",x)).ToArray(),
                                    rcTemp[i].curvesPerMedia["Total"].reachRel[j]);
                                for (int z = 0; z < weeks; z++)
                                {
                                    // Labels every seventh point, at indices 6, 13, 20 and 27 for
                                    // four weeks, so the curve must have at least 7*weeks points.
                                    // Points with zero reach stay unlabelled.
                                    if (series.Points[(z + 1) * 7 - 1].YValues[0] != 0)
                                        series.Points[(z + 1) * 7 - 1].Label = string.Format("{0:0.0}", series.Points[(z + 1) * 7 - 1].YValues[0]);
                                }
                                //append series name to the last label
                                if (series.Points[series.Points.Count - 1].YValues[0] != 0)
                                    series.Points[series.Points.Count - 1].Label += " " + series.Name;

                                chartCumulative.Series.Add(series);
                            }
                        }
                    }
                }
            }
        }

        private FieldProperties selectedFields(TreeView tv)
        {
            return null;
        }

        private void comboBoxMix_SelectedIndexChanged(object sender, EventArgs e)
        {
            mixBoxChanged();
        }

        /// <summary>
        /// Acts on the combo text. The four command entries add, copy or delete mixes or clear the
        /// selection, and any other text is taken as a mix name. Invalid names for a new mix or a
        /// copy make the method return before any refresh, so the active mix does not change. On
        /// success the optimizer panel, reach cache, statistics tree, field trees, tab set and
        /// Settings menu are all rebuilt for the new active mix.
        /// </summary>
        private void mixBoxChanged()
        {
            switch (comboBoxMix.Text)
            {
                case "No Mix selected":
                    project.ActiveMixName = null;
                    break;

                case "New Mix":
                    string mixName = MessageBox.ShowDialog("Enter the name of new Mix", "New Mix", this);
                    // Empty names and names already in project.Mixes are both rejected with a
                    // notice.
                    if (mixName == "")
                    {
                        NoticeBox.ShowMessage("The name can't be empty.", "Error");
                        return;
                    }
                    else if (project.Mixes.ContainsKey(mixName))
                    {
                        NoticeBox.ShowMessage("The mix with the same name already exists. Choose different name.", "Error");
                        return;
                    }

                    project.addNewMix(mixName);
                    project.ActiveMixName = mixName;

                    // The name is added to the combo only if it is missing, so the list holds no
                    // duplicate entry.
                    if (!this.comboBoxMix.Items.Contains(mixName))
                        this.comboBoxMix.Items.Add(mixName);
                    this.comboBoxMix.Text = mixName;

                    break;

                case "Delete current Mix":
                    if (project.ActiveMix != null)
                    {
                        // The combo entry and the project's mix are removed by the same name, and
                        // the active mix is cleared; with no active mix this branch only resets
                        // the combo text.
                        this.comboBoxMix.Items.Remove(project.ActiveMix.Name);
                        project.Mixes.Remove(project.ActiveMix.Name);
                        project.ActiveMixName = null;
                    }
                    this.comboBoxMix.Text = "No Mix selected";

                    break;

                case "Copy current Mix":
                    mixName = MessageBox.ShowDialog("Enter the name for Mix copy", "Copy current Mix", this);
                    if (mixName == "")
                    {
                        NoticeBox.ShowMessage("The name can't be empty.", "Error");
                        return;
                    }
                    else if (project.Mixes.ContainsKey(mixName))
                    {
                        NoticeBox.ShowMessage("The mix with the same name already exists. Choose different name.", "Error");
                        return;
                    }
                    // The copy is built from the active mix and the project, then renamed and
                    // registered under the new name before it becomes active.
                    Mix newMix = new Mix(project.ActiveMix, project);
                    newMix.Name = mixName;
                    project.Mixes.Add(mixName, newMix);
                    project.ActiveMixName = mixName;

                    if (!this.comboBoxMix.Items.Contains(mixName))
                        this.comboBoxMix.Items.Add(mixName);
                    this.comboBoxMix.Text = mixName;
                    break;

                default:
                    project.ActiveMixName = this.comboBoxMix.Text;
                    break;
            }

            setOptimizerControl();
            chartCumulative.Series.Clear();
            // Every cached curve belongs to the previous mix, so all slots are cleared and
            // setReach rebuilds them on demand.
            for (int i = 0; i < rcTemp.Length; i++)
            {
                rcTemp[i] = null;
            }

            setStatisticsPanel();
            reloadData();
            setTabPages();
            settingsToolStripMenuItem.Enabled = (project.ActiveMix != null);
        }


        /// <summary>
        /// Rebuilds the check-box tree of every field of the active mix. With no active mix the
        /// tree is left as it is.
        /// </summary>
        private void setStatisticsPanel()
        {
            if (project.ActiveMix != null)
            {
                treeViewStatisticsFields.Nodes.Clear();
                foreach (FieldProperties fp in project.ActiveMix.FieldsProperties.Values)
                {
                    addToTree(fp, treeViewStatisticsFields);
                }
            }
        }

        /// <summary>
        /// Replaces the optimizer tab content with a new control bound to the active mix, which may
        /// be null. The week panel is 350 pixels wide per week (4 weeks give 1400 px), and
        /// AutoScrollMinSize at that size lets it scroll. A stored optimization structure, when
        /// present, restores the frequency, weights, money and results.
        /// </summary>
        public void setOptimizerControl()
        {
            optimCtrl = new OptimizerPropertiesControl(project.ActiveMix);
            if (project.ActiveMix != null)
            {
                optimCtrl.PanelWeeks.Height = 200;
                optimCtrl.PanelWeeks.Width = project.ActiveMix.Weeks * 350;
                optimCtrl.PanelWeeks.AutoScrollMinSize = new Size(optimCtrl.PanelWeeks.Width, optimCtrl.PanelWeeks.Height); 
            }
            tabPageOptimizer.Controls.Clear();
            tabPageOptimizer.Controls.Add(optimCtrl);
            
            optimCtrl.Dock = DockStyle.Fill;
            optimCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            if (project.ActiveMix != null && project.ActiveMix.optimizationStructure != null)
            {
                optimCtrl.setComboFreq(project.ActiveMix.optimizationStructure.optFreq);
                optimCtrl.setWeightsAndMoney(project.ActiveMix.optimizationStructure);
                optimCtrl.setResults(project.ActiveMix.optimizationStructure);
            }
        }

        private void checkedListBoxStatisticsFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            setStatResults();
        }

        /// <summary>
        /// Depth-first walk that adds the FullPath of every checked leaf. With PathSeparator "."
        /// the path equals the dotted field name that addToTree split, such as "Demo.Age".
        /// </summary>
        private void getCheckedLeafNodes(TreeNodeCollection nodes, List<string> checkedList)
        {
            foreach (TreeNode tn in nodes)
            {
                if (tn.Checked && tn.Nodes.Count == 0)
                {
                    checkedList.Add(tn.FullPath);
                }
                this.getCheckedLeafNodes(tn.Nodes, checkedList);
            }
        }

        /// <summary>
        /// Computes averages over the checked statistics fields for the active mix. The result
        /// table goes to the grid, and each target group's averages go to its own chart.
        /// </summary>
        private void setStatResults()
        {
            List<string> checkedList = new List<string>();
            getCheckedLeafNodes(treeViewStatisticsFields.Nodes, checkedList);

            StatAverages sa = new StatAverages(project.ActiveMix, checkedList.ToArray());

            if (sa != null)
            {
                activeTable = sa.dataOutput();
                sa.graphicOutput(chart1, sa.AveragesG1);
                sa.graphicOutput(chart2, sa.AveragesG2);
                dataGridView1.DataSource = activeTable;
            }
            else
            {
                chart1.Series.Clear();
                chart2.Series.Clear();
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
            }
            setChartsVisibilities();

        }

        /// <summary>
        /// With both targets shown, each chart takes one row. Otherwise chart2 is hidden and chart1
        /// spans both rows of tableLayoutPanel3.
        /// </summary>
        private void setChartsVisibilities()
        {
            if (checkBoxShowBothTG.Checked)
            {
                chart1.Visible = true;
                chart2.Visible = true;
                tableLayoutPanel3.SetRowSpan(chart1, 1);
            }
            else
            {
                chart1.Visible = true;
                chart2.Visible = false;
                tableLayoutPanel3.SetRowSpan(chart1, 2);
            }
        }

        private void comboBoxStatisticsType_SelectedIndexChanged(object sender, EventArgs e)
        {
            setStatResults();
        }

        private void buttonDataReach_Click(object sender, EventArgs e)
        {
            this.setReach(-1);
        }

        /// <summary>
        /// Constructs the settings form with the project and this window, then rebuilds and redraws
        /// the reach curves.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new SettingsForm(project, this);
            this.setReach(-1);
        }

        protected void menuItemClicked(Object sender, EventArgs e)
        {
            MenuItem mi = (MenuItem)sender;

            setField(mi);
        }

        /// <summary>
        /// Reads the role from the menu item name, which treeViewAllFields_NodeMouseClick builds as
        /// media.dayType.Reach, media.dayType.Reach StDev or media.dayType.Time.n. The field is the
        /// selected node of the all-fields tree. For example, "TV.Workday.Time.3" becomes
        /// setTimeSlotField(2, field), because slots are 1-based in names and 0-based in the mix.
        /// </summary>
        private void setField(MenuItem mi)
        {
            string[] setting = mi.Name.Split('.');
            string media = setting[0];
            string workOrWeekend = setting[1];
            string RTD = setting[2];
            int time = -1;
            if (setting.Length == 4)
            {
                time = Convert.ToInt32(setting[3]);
            }

            // FullPath joins node names with PathSeparator, so "." rebuilds the dotted name used
            // as the key in FieldsProperties.
            treeViewAllFields.PathSeparator = ".";
            string name = treeViewAllFields.SelectedNode.FullPath;
            // Only leaves stand for fields, so a path that is not a key leaves the mix unchanged.
            // The optimizer panel is still rebuilt.
            if (project.ActiveMix.FieldsProperties.ContainsKey(name))
            {
                if (workOrWeekend == "Workday")
                {
                    if (RTD == "Reach")
                        project.ActiveMix.MediaWorkdays[media].ReachField = name;
                    else if (RTD == "Reach StDev")
                        project.ActiveMix.MediaWorkdays[media].ReachFieldStdev = name;
                    else
                        project.ActiveMix.MediaWorkdays[media].setTimeSlotField(time-1, name);
                }
                else
                {
                    if (RTD == "Reach")
                        project.ActiveMix.MediaWeekends[media].ReachField = name;
                    else if (RTD == "Reach StDev")
                        project.ActiveMix.MediaWeekends[media].ReachFieldStdev = name;
                    else
                        project.ActiveMix.MediaWeekends[media].setTimeSlotField(time-1, name);
                }
            }
            // The optimizer control is rebuilt so it reflects the new field assignment.
            setOptimizerControl();
        }
        /// <summary>
        /// Marks the selected leaf of the all-fields tree as a target for group 1 or group 2. A
        /// binary field gets the fixed expression "{this}=1". Any other field gets whatever
        /// TargetExpressionBox returns, with the column's minimum and maximum passed to it. The
        /// targeted data is then recalculated and the target trees, statistics and criteria label
        /// are refreshed.
        /// </summary>
        private void addTarget(bool firstTarget)
        {
            treeViewAllFields.PathSeparator = ".";
            String name = treeViewAllFields.SelectedNode.FullPath;
            if (project.ActiveMix.FieldsProperties.ContainsKey(name))
            {
                if (project.ActiveMix.FieldsProperties[name].Binary)
                {
                    if (firstTarget)
                    {
                        project.ActiveMix.FieldsProperties[name].TargetingExpressionG1 = "{this}=1";
                    }
                    else
                    {
                        project.ActiveMix.FieldsProperties[name].TargetingExpressionG2 = "{this}=1";
                    }
                }
                else
                {
                    if (firstTarget)
                    {
                        project.ActiveMix.FieldsProperties[name].TargetingExpressionG1 = TargetExpressionBox.ShowMessage("Put lower and upper bound:", "Field expression", project.columnMin(name), project.columnMax(name));
                    }
                    else
                    {
                        project.ActiveMix.FieldsProperties[name].TargetingExpressionG2 = TargetExpressionBox.ShowMessage("Put lower and upper bound:", "Field expression", project.columnMin(name), project.columnMax(name));
                    }
                }
                if (firstTarget)
                {
                    project.ActiveMix.FieldsProperties[name].TargetingFieldG1 = true;
                }
                else
                {
                    project.ActiveMix.FieldsProperties[name].TargetingFieldG2 = true;
                }
            }

            // Runs even when the name is not a field, so the stats are recomputed on every call.
            project.ActiveMix.recalculateFieldStats();
            loadFields(false);
            setStatResults();
            setTargetCriterionInfo();
        }
        /// <summary>
        /// Clears the group flag of the field selected in that group's tree, recalculates the
        /// targeted data, drops the node and reloads all field trees so they match the flags.
        /// </summary>
        private void removeTarget(bool firstTarget)
        {
            TreeView tv;
            if (firstTarget)
            {
                tv = treeViewTargetFields1;
            }
            else
            {
                tv = treeViewTargetFields2;
            }
            tv.PathSeparator = ".";
            String name = tv.SelectedNode.FullPath;
            if (project.ActiveMix.FieldsProperties.ContainsKey(name))
            {
                if (firstTarget)
                {
                    project.ActiveMix.FieldsProperties[name].TargetingFieldG1 = false;
                }
                else
                {
                    project.ActiveMix.FieldsProperties[name].TargetingFieldG2 = false;
                }
            }

            project.ActiveMix.recalculateFieldStats();

            tv.SelectedNode.Remove();
            loadFields(true);
            loadFields(false);
            setStatResults();
            setTargetCriterionInfo();
        }


        /// <summary>
        /// Double-clicking a leaf adds it as a target. The group follows the radio buttons: primary
        /// when radioButtonPrimaryTG is checked, comparison otherwise.
        /// </summary>
        private void treeViewAllFields_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Nodes.Count == 0)
            {
                if (radioButtonPrimaryTG.Checked)
                {
                    addTarget(true);
                }
                else
                {
                    addTarget(false);
                }
            }
        }

        /// <summary>
        /// Selects the clicked node first, because setField and addTarget read SelectedNode, not
        /// the event's node.
        /// </summary>
        private void treeViewAllFields_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            treeViewAllFields.SelectedNode = e.Node;

            // Right-clicking a leaf opens a menu with one submenu per media and day type. Each
            // submenu holds Reach, Reach StDev and Time 1 to 7. Items already assigned are
            // checked, and their text shows the field, as in "Reach=Demo.Age".
            if (e.Button == MouseButtons.Right && e.Node.Nodes.Count == 0)
            {
                ContextMenu cm = new ContextMenu();
                MenuItem child, media, workday;

                foreach (string mediaType in Config.getInstance().MEDIA)
                {
                    media = new MenuItem(mediaType);
                    cm.MenuItems.Add(media);

                    foreach (string dayType in Constants.DAY_TYPE)
                    {
                        workday = new MenuItem(dayType);

                        child = new MenuItem();
                        // The item Name encodes media, day type and role for setField; the Text is
                        // only for display.
                        child.Name = mediaType + "." + dayType + ".Reach";
                        child.Text = "Reach";
                        if (dayType == "Workday" && project.ActiveMix.MediaWorkdays[mediaType].ReachField != "")
                        {
                            child.Checked = true;
                            child.Text = "Reach=" + project.ActiveMix.MediaWorkdays[mediaType].ReachField;
                        }
                        else if (dayType == "Weekend" && project.ActiveMix.MediaWeekends[mediaType].ReachField != "")
                        {
                            child.Checked = true;
                            child.Text = "Reach=" + project.ActiveMix.MediaWeekends[mediaType].ReachField;
                        }
                        child.Click += new EventHandler(menuItemClicked);
                        workday.MenuItems.Add(child);

                        child = new MenuItem();
                        child.Name = mediaType + "." + dayType + ".Reach StDev";
                        child.Text = "Reach StDev";
                        if (dayType == "Workday" && project.ActiveMix.MediaWorkdays[mediaType].ReachFieldStdev != "")
                        {
                            child.Checked = true;
                            child.Text = "Reach StDev=" + project.ActiveMix.MediaWorkdays[mediaType].ReachFieldStdev;
                        }
                        else if (dayType == "Weekend" && project.ActiveMix.MediaWeekends[mediaType].ReachFieldStdev != "")
                        {
                            child.Checked = true;
                            child.Text = "Reach StDev=" + project.ActiveMix.MediaWeekends[mediaType].ReachFieldStdev;
                        }
                        child.Click += new EventHandler(menuItemClicked);
                        workday.MenuItems.Add(child);



                        for (int time = 0; time < 7; time++)
                        {
                            child = new MenuItem();
                            child = new MenuItem(dayType);

                            // The slot number is stored 1-based in the name, so setField subtracts
                            // one.
                            child.Name = mediaType + "." + dayType + ".Time." + (time + 1);
                            child.Text = "Time " + (time + 1);
                            if (dayType == "Workday" && project.ActiveMix.MediaWorkdays[mediaType].getTimeSlotField(time) != "")
                            {
                                child.Checked = true;

                                child.Text = "Time " + (time + 1) + "=" + project.ActiveMix.MediaWorkdays[mediaType].getTimeSlotField(time);
                            }
                            else if (dayType == "Weekend" && project.ActiveMix.MediaWeekends[mediaType].getTimeSlotField(time) != "")
                            {
                                child.Checked = true;

                                child.Text = "Time " + (time + 1) + "=" + project.ActiveMix.MediaWeekends[mediaType].getTimeSlotField(time);
                            }
                            child.Click += new EventHandler(menuItemClicked);
                            workday.MenuItems.Add(child);
                        }
                        media.MenuItems.Add(workday);
                    }
                }

                // The menu opens at the click position, relative to the tree.
                cm.Show(treeViewAllFields, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Copies the clicked node's check state to all of its descendants, then recomputes the
        /// statistics from the checked leaves.
        /// </summary>
        private void treeViewStatisticsFields_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            checkNodes(e.Node, e.Node.Checked);
            setStatResults();
        }

        /// <summary>
        /// Recursive, so checking a group node checks every leaf below it at any depth.
        /// </summary>
        private void checkNodes(TreeNode node, bool check)
        {
            foreach (TreeNode ch in node.Nodes)
            {
                ch.Checked = check;
                checkNodes(ch, check);
            }

        }
        /// <summary>
        /// Writes the project data to a CSV path chosen by the user; nothing is written if the
        /// dialog is cancelled.
        /// </summary>
        private void buttonSaveData_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Comma separated file (*.csv)|*.csv";
            DialogResult dr = sfd.ShowDialog(this);

            if (dr.HasFlag(DialogResult.OK))
            {
                string filePath = sfd.FileName;

                if (filePath != null)
                {
                    project.saveData(filePath);
                }
            }
        }

        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            NoticeBox.ShowMessage("Media Mix Optimizer v2.1" + Environment.NewLine + Environment.NewLine + "Author: Jane Doe (jane.doe@mail.example)", "About");
        }

        /// <summary>
        /// Hands a fixed web address to Process.Start, which opens it with the system's default
        /// handler.
        /// </summary>
        private void docToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://docs.example/download/MMO/v1.2/documentation_srb.pdf");
        }

        /// <summary>
        /// Switching to the Reach tab rebuilds and redraws the curves from the current settings;
        /// other tabs need no refresh.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPageOptimizer)
                return;

            if (tabControl1.SelectedTab == tabPageReach)
            {
                this.setReach(-1);
            }

        }

        /// <summary>
        /// Loads investment data from a chosen CSV and resets the regression views to it.
        /// </summary>
        private void buttonLoadData_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "Data set path";
            ofd.Filter = "Comma separated file (*.csv)|*.csv";
            DialogResult dr = ofd.ShowDialog();

            if (dr.HasFlag(DialogResult.OK) && ofd.CheckFileExists)
            {
                project.loadInvestmentData(ofd.FileName);
                setInvestmentData();
            }
        }

        /// <summary>
        /// Resets every regression output, binds the raw investment table, and lists the
        /// first-column value of each row both in the field grid, unchecked, and in the target
        /// combo. Rows of the investment data are therefore fields, and columns 1 onward are
        /// observations.
        /// </summary>
        private void setInvestmentData()
        {
            tableLayoutPanelFieldImpacts.Controls.Clear();

            labelMoney.Text = "0";
            labelDependentFieldValue.Text = "0";

            dataGridViewInvestmentData.DataSource = project.InvestmentData;
            dataGridViewIndependentFields.DataSource = null;
            dataGridViewIndependentFields.Rows.Clear();
            richTextBoxStats.Text = "";

            chartPredictedVsReal.Series.Clear();
            comboBoxTargetToMaximize.Items.Clear();

            if (project.InvestmentData != null)
            {
                for (int i = 0; i < project.InvestmentData.Rows.Count; i++)
                {
                    // one value per grid column: the name and its check box
                    object[] values = new object[2];
                    values[0] = project.InvestmentData.Rows[i][0];
                    values[1] = false;
                    dataGridViewIndependentFields.Rows.Add(values);
                    comboBoxTargetToMaximize.Items.Add(project.InvestmentData.Rows[i][0]);
                }
            }
            // Rows are added by hand here, so Refresh redraws the unbound grid.
            dataGridViewIndependentFields.Refresh();
        }

        private void buttonClearData_Click(object sender, EventArgs e)
        {
            // Clears the investment data of the project and then resets the views to the cleared
            // state.
            project.clearInvesmentData();
            setInvestmentData();
        }


        /// <summary>
        /// Fits the model, then recomputes the predicted value and money from the current inputs.
        /// After a new fit these inputs are fresh and give zero, apart from any "Constant" term.
        /// </summary>
        private void buttonRegress_Click(object sender, EventArgs e)
        {
            setRegression();
            setMoneyAndTarget();
        }

        /// <summary>
        /// Builds a least-squares problem from the investment table. Each checked field is one
        /// predictor row of x, the chosen target field's row is y, and columns 1 onward of the
        /// table are the observations. For 2 checked fields and a table of 1 name column plus 12
        /// data columns, x is 2×12 and y and W hold 12 values. All weights are 1.
        /// </summary>
        private void setRegression()
        {
            if (comboBoxTargetToMaximize.Text == "")
            {
                NoticeBox.ShowMessage("You must select the field that is regressed.", "Notice");
                return;
            }

            // Maps each field name to its row in the investment table. If a name repeats, the last
            // row with it wins.
            Dictionary<string, int> dict = new Dictionary<string, int>();
            for (int i = 0; i < project.InvestmentData.Rows.Count; i++)
            {
                dict[project.InvestmentData.Rows[i][0].ToString()] = i;
            }
            fieldsInUse = new List<string>();
            bool[] usedFields = new bool[dataGridViewIndependentFields.Rows.Count];
            // First pass counts the checked rows so x can be sized; the second pass fills it.
            int num = 0;
            for (int i = 0; i < dataGridViewIndependentFields.Rows.Count; i++)
            {
                DataGridViewCheckBoxCell chb = (DataGridViewCheckBoxCell)dataGridViewIndependentFields.Rows[i].Cells[1];
                if (chb.Value != null && (bool)chb.Value)
                {
                    num++;
                }
            }

            // Columns.Count - 1 leaves out the name column, so column j of the table lands at
            // index j-1.
            double[,] x = new double[num, project.InvestmentData.Columns.Count - 1];
            double[] y = new double[project.InvestmentData.Columns.Count - 1];
            double[] W = new double[project.InvestmentData.Columns.Count - 1];

            num = 0;
            for (int i = 0; i < dataGridViewIndependentFields.Rows.Count; i++)
            {
                DataGridViewCheckBoxCell chb = (DataGridViewCheckBoxCell)dataGridViewIndependentFields.Rows[i].Cells[1];
                DataGridViewTextBoxCell nameRow = (DataGridViewTextBoxCell)dataGridViewIndependentFields.Rows[i].Cells[0];

                // An unchecked box whose value was never set is null and skipped, so only
                // explicitly checked rows become predictors. fieldsInUse gets their names in grid
                // order.
                if (chb.Value != null)
                {
                    // The flag is stored and read back by data-row index.
                    usedFields[dict[nameRow.Value.ToString()]] = (bool)chb.Value;
                    if (usedFields[dict[nameRow.Value.ToString()]])
                    {
                        fieldsInUse.Add(nameRow.Value.ToString());
                        for (int j = 1; j < project.InvestmentData.Columns.Count; j++)
                        {
                            x[num, j-1] = Convert.ToDouble(project.InvestmentData.Rows[dict[nameRow.Value.ToString()]][j]);
                        }
                        num++;
                    }
                }
            }

            for (int i = 1; i < project.InvestmentData.Columns.Count; i++)
            {
                // Reads the target field's row by name from the combo text. The name must be a key
                // of dict.
                y[i-1] = Convert.ToDouble(project.InvestmentData.Rows[dict[comboBoxTargetToMaximize.Text]][i]);
                W[i-1] = 1;
            }

            linReg = new LinearRegression();
            // Outputs are written only when Regress reports success; otherwise the views keep
            // their previous content.
            if (linReg.Regress(y, x, W))
            {
                StringBuilder output = new StringBuilder("R square: " + string.Format("{0:0.00}",linReg.CorrelationCoefficient) + "\n\n");
                output.Append("Fisher F statistic: " + string.Format("{0:0.00}", linReg.FisherF) + "\n\n");
                output.Append("Prediction formula:\n\n[" + comboBoxTargetToMaximize.Text + "]*=");
                for (int i = 0; i < linReg.Coefficients.Count(); i++)
                {
                    // A "+" goes between terms only before a non-negative coefficient, since a
                    // negative one prints its own minus sign. Coefficients 1.5 and -0.3 give
                    // "1.50*[A]-0.30*[B]".
                    output.Append(string.Format("{0:0.00}",linReg.Coefficients[i]) + "*[" + fieldsInUse[i] + "]" + (i + 1 < linReg.Coefficients.Count() ? (linReg.Coefficients[i + 1]>=0 ? "+" : "") : ""));
                }
                richTextBoxStats.Text = output.ToString();

                // Removes the areas and recreates one named "ChartArea1". The NaN bounds below let
                // the Y axis scale automatically to the new data.
                chartPredictedVsReal.Series.Clear();
                chartPredictedVsReal.ChartAreas.Clear();
                chartPredictedVsReal.DataBind();
                chartPredictedVsReal.ChartAreas.Add("ChartArea1");
                DataVisualization.Charting.Series seriesp = new DataVisualization.Charting.Series("Predicted values");
                seriesp.ChartType = DataVisualization.Charting.SeriesChartType.Line;
                DataVisualization.Charting.Series seriesr = new DataVisualization.Charting.Series("Realized values");
                seriesr.ChartType = DataVisualization.Charting.SeriesChartType.Point;

                // Each observation is drawn twice: as a fitted value on the line and as the
                // observed y value as a point, at the same X position.
                for (int i = 0; i < linReg.CalculatedValues.Count(); i++)
                {
                    seriesp.Points.AddY(linReg.CalculatedValues[i]);
                    seriesr.Points.AddY(y[i]);
                }
                chartPredictedVsReal.Series.Add(seriesp);
                chartPredictedVsReal.Series.Add(seriesr);
                
                chartPredictedVsReal.ChartAreas[0].AxisY.Minimum = double.NaN;
                chartPredictedVsReal.ChartAreas[0].AxisY.Maximum = double.NaN;
                chartPredictedVsReal.DataBind();

                tableLayoutPanelFieldImpacts.Controls.Clear();
                // Counts checked rows again with null treated as unchecked. This gives the same
                // count and order as fieldsInUse, so the input arrays line up with the
                // coefficients.
                int cnt = 0;
                for (int i = 0; i < dataGridViewIndependentFields.Rows.Count; i++)
                {
                    if ((bool)(dataGridViewIndependentFields.Rows[i].Cells[1].Value??false))
                        cnt++;
                }

                regressionFieldsAmounts = new NumericUpDown[cnt];
                regressionFieldsPrices = new NumericUpDown[cnt];

                cnt = 0;
                // Row 0 of the impacts table holds the column headers, so field row cnt sits at
                // table row cnt+1.
                Label L1 = new Label() { Text = "Units" };
                Label L2 = new Label() { Text = "Price per unit" };
                tableLayoutPanelFieldImpacts.Controls.Add(L1, 1, 0);
                tableLayoutPanelFieldImpacts.Controls.Add(L2, 2, 0);
                
                for (int i = 0; i < dataGridViewIndependentFields.Rows.Count; i++)
                {
                    if ((bool)(dataGridViewIndependentFields.Rows[i].Cells[1].Value??false))
                    {
                        Label l = new Label() { Text = dataGridViewIndependentFields.Rows[i].Cells[0].Value.ToString() };
                        tableLayoutPanelFieldImpacts.Controls.Add(l, 0, cnt + 1);
                        regressionFieldsAmounts[cnt] = new NumericUpDown() { Value = 0, Minimum = 0, DecimalPlaces = 0, Maximum = int.MaxValue };
                        regressionFieldsPrices[cnt] = new NumericUpDown() { Value = 0, Minimum = 0, DecimalPlaces = 0, Maximum = int.MaxValue };
                        // A field named "Constant" gets a fixed amount of 1 and no price. Its
                        // coefficient is then added in full to the prediction and costs nothing.
                        if (l.Text == "Constant")
                        {
                            regressionFieldsAmounts[cnt].Enabled = false;
                            regressionFieldsAmounts[cnt].Value = 1;
                            regressionFieldsPrices[cnt].Enabled = false;
                        }
                        // Any change to an amount or a price recomputes the prediction and the
                        // money at once.
                        regressionFieldsAmounts[cnt].ValueChanged += new EventHandler(regressFieldAmount_ValueChanged);
                        regressionFieldsPrices[cnt].ValueChanged += new EventHandler(regressFieldAmount_ValueChanged);
                        tableLayoutPanelFieldImpacts.Controls.Add(regressionFieldsAmounts[cnt], 1, cnt + 1);
                        tableLayoutPanelFieldImpacts.Controls.Add(regressionFieldsPrices[cnt], 2, cnt + 1);
                        cnt++;
                    }
                }
            }
        }

        
        private void regressFieldAmount_ValueChanged(object sender, EventArgs e)
        {
            setMoneyAndTarget();
        }

        /// <summary>
        /// The prediction is the sum of coefficient × units, and the money is the sum of units ×
        /// price over the fields in use. With coefficients 2.5 and 100 for TV and Constant, units
        /// 40 and 1 and prices 10 and 0, the prediction is 2.5*40 + 100 = 200 and the money is
        /// 40*10 = 400. Both labels show 0 until a model and its inputs exist.
        /// </summary>
        private void setMoneyAndTarget()
        {
            double money=0;
            double y=0;

            labelDependentFieldValue.Text = "0";
            labelMoney.Text = "0";

            if (regressionFieldsAmounts != null && linReg != null && regressionFieldsPrices!=null && fieldsInUse!=null)
            {
                // Loops over the coefficients and indexes the input arrays with the same i, so
                // both must be at least as long as Coefficients.
                for (int i = 0; i < linReg.Coefficients.Length; i++)
                {
                    y += linReg.Coefficients[i] * (double)regressionFieldsAmounts[i].Value;
                    money += (double)regressionFieldsAmounts[i].Value * (double)regressionFieldsPrices[i].Value;
                }
                labelDependentFieldValue.Text = string.Format("{0:0.00}",y);
                labelMoney.Text = string.Format("{0:0.00}", money);
                
            }
        }

        private void radioButtonPrimaryTG_CheckedChanged(object sender, EventArgs e)
        {
            // just disable the select of nodes in treeViewmetric fields
            treeViewTargetFields1.Enabled = radioButtonPrimaryTG.Checked;
            treeViewTargetFields2.Enabled = !radioButtonPrimaryTG.Checked;
        }

        /// <summary>
        /// Same enabling rule as the primary handler, driven from the other radio button, so the
        /// trees match whichever event fires.
        /// </summary>
        private void radioButtonSecondary_CheckedChanged(object sender, EventArgs e)
        {
            // just disable the select of nodes in treeViewmetric fields
            treeViewTargetFields1.Enabled = !radioButtonSecondary.Checked;
            treeViewTargetFields2.Enabled = radioButtonSecondary.Checked;
        }

        /// <summary>
        /// Double-clicking a leaf in a target tree removes that field from the tree's group.
        /// </summary>
        private void treeViewTargetFields1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Nodes.Count == 0)
            {
                removeTarget(true);
            }
        }


        private void treeViewTargetFields2_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Nodes.Count == 0)
            {
                removeTarget(false);
            }
        }

        private void checkBoxShowBothTG_CheckedChanged(object sender, EventArgs e)
        {
            setChartsVisibilities();
        }

        /// <summary>
        /// Releases the designer component container, if there is one, before the base form's own
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: a menu, then a tab control that stays hidden until a project
        /// exists. Its tabs are Data properties (field trees, statistics tree, two charts, output
        /// grid), Reach curves (settings panel and cumulative chart), Optimizer (empty, filled by
        /// setOptimizerControl) and Sales targeting (investment grid, regression fields, prediction
        /// chart, statistics text and impacts table). The event handlers of this class are wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            DataVisualization.Charting.ChartArea chartArea1 = new DataVisualization.Charting.ChartArea();
            DataVisualization.Charting.Series series1 = new DataVisualization.Charting.Series();
            DataVisualization.Charting.ChartArea chartArea2 = new DataVisualization.Charting.ChartArea();
            DataVisualization.Charting.Legend legend1 = new DataVisualization.Charting.Legend();
            DataVisualization.Charting.Series series2 = new DataVisualization.Charting.Series();
            DataVisualization.Charting.Title title1 = new DataVisualization.Charting.Title();
            DataVisualization.Charting.ChartArea chartArea3 = new DataVisualization.Charting.ChartArea();
            DataVisualization.Charting.Legend legend2 = new DataVisualization.Charting.Legend();
            DataVisualization.Charting.Series series3 = new DataVisualization.Charting.Series();
            DataVisualization.Charting.Title title2 = new DataVisualization.Charting.Title();
            DataVisualization.Charting.ChartArea chartArea4 = new DataVisualization.Charting.ChartArea();
            DataVisualization.Charting.Series series4 = new DataVisualization.Charting.Series();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MediaMixGUI));
            this.menuStrip1 = new MenuStrip();
            this.projectToolStripMenuItem = new ToolStripMenuItem();
            this.newToolStripMenuItem = new ToolStripMenuItem();
            this.openToolStripMenuItem = new ToolStripMenuItem();
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.settingsToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.docToolStripMenuItem = new ToolStripMenuItem();
            this.aboutToolStripMenuItem1 = new ToolStripMenuItem();
            this.tabPageOptimizer = new TabPage();
            this.tabPageReach = new TabPage();
            this.tableLayoutPanel6 = new TableLayoutPanel();
            this.groupBox4 = new GroupBox();
            this.chartCumulative = new DataVisualization.Charting.Chart();
            this.flowLayoutPanelReachSettings = new FlowLayoutPanel();
            this.tabPageDataProps = new TabPage();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.groupBox1 = new GroupBox();
            this.treeViewAllFields = new TreeView();
            this.flowLayoutPanel3 = new FlowLayoutPanel();
            this.comboBoxMix = new ComboBox();
            this.buttonSaveData = new Button();
            this.labelStats = new Label();
            this.groupBox6 = new GroupBox();
            this.dataGridView1 = new DataGridView();
            this.groupBox2 = new GroupBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.treeViewTargetFields2 = new TreeView();
            this.radioButtonPrimaryTG = new RadioButton();
            this.treeViewTargetFields1 = new TreeView();
            this.radioButtonSecondary = new RadioButton();
            this.groupBox5 = new GroupBox();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.treeViewStatisticsFields = new TreeView();
            this.groupBoxStatGraphics = new GroupBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.chart1 = new DataVisualization.Charting.Chart();
            this.chart2 = new DataVisualization.Charting.Chart();
            this.tabControl1 = new TabControl();
            this.tabPageInvestmentTargeting = new TabPage();
            this.tableLayoutPanel7 = new TableLayoutPanel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.buttonLoadData = new Button();
            this.buttonClearData = new Button();
            this.groupBox3 = new GroupBox();
            this.dataGridViewInvestmentData = new DataGridView();
            this.groupBox7 = new GroupBox();
            this.tableLayoutPanel8 = new TableLayoutPanel();
            this.comboBoxTargetToMaximize = new ComboBox();
            this.dataGridViewIndependentFields = new DataGridView();
            this.Field = new DataGridViewTextBoxColumn();
            this.Independent = new DataGridViewCheckBoxColumn();
            this.label2 = new Label();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.buttonRegress = new Button();
            this.groupBox8 = new GroupBox();
            this.chartPredictedVsReal = new DataVisualization.Charting.Chart();
            this.groupBox9 = new GroupBox();
            this.richTextBoxStats = new RichTextBox();
            this.groupBox10 = new GroupBox();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.labelRegressVarName = new Label();
            this.label1 = new Label();
            this.tableLayoutPanelFieldImpacts = new TableLayoutPanel();
            this.labelDependentFieldValue = new Label();
            this.labelMoney = new Label();
            this.checkBoxShowBothTG = new CheckBox();
            this.menuStrip1.SuspendLayout();
            this.tabPageReach.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((ISupportInitialize)(this.chartCumulative)).BeginInit();
            this.tabPageDataProps.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBoxStatGraphics.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((ISupportInitialize)(this.chart1)).BeginInit();
            ((ISupportInitialize)(this.chart2)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageInvestmentTargeting.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewInvestmentData)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewIndependentFields)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((ISupportInitialize)(this.chartPredictedVsReal)).BeginInit();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.projectToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new Padding(8, 2, 0, 2);
            this.menuStrip1.Size = new Size(1333, 28);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // projectToolStripMenuItem
            // 
            this.projectToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem});
            this.projectToolStripMenuItem.Name = "projectToolStripMenuItem";
            this.projectToolStripMenuItem.Size = new Size(67, 24);
            this.projectToolStripMenuItem.Text = "Project";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new Size(111, 24);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new Size(111, 24);
            this.openToolStripMenuItem.Text = "Load";
            this.openToolStripMenuItem.Click += new EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Enabled = false;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new Size(111, 24);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new Size(74, 24);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.docToolStripMenuItem,
            this.aboutToolStripMenuItem1});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(53, 24);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // docToolStripMenuItem
            // 
            this.docToolStripMenuItem.Name = "docToolStripMenuItem";
            this.docToolStripMenuItem.Size = new Size(181, 24);
            this.docToolStripMenuItem.Text = "Documentation";
            this.docToolStripMenuItem.Click += new EventHandler(this.docToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Size = new Size(181, 24);
            this.aboutToolStripMenuItem1.Text = "About";
            this.aboutToolStripMenuItem1.Click += new EventHandler(this.aboutToolStripMenuItem1_Click);
            // 
            // tabPageOptimizer
            // 
            this.tabPageOptimizer.Location = new Point(4, 25);
            this.tabPageOptimizer.Margin = new Padding(4);
            this.tabPageOptimizer.Name = "tabPageOptimizer";
            this.tabPageOptimizer.Size = new Size(1325, 541);
            this.tabPageOptimizer.TabIndex = 3;
            this.tabPageOptimizer.Text = "Optimizer";
            this.tabPageOptimizer.UseVisualStyleBackColor = true;
            // 
            // tabPageReach
            // 
            this.tabPageReach.Controls.Add(this.tableLayoutPanel6);
            this.tabPageReach.Location = new Point(4, 25);
            this.tabPageReach.Margin = new Padding(4);
            this.tabPageReach.Name = "tabPageReach";
            this.tabPageReach.Padding = new Padding(4);
            this.tabPageReach.Size = new Size(1325, 541);
            this.tabPageReach.TabIndex = 1;
            this.tabPageReach.Text = "Reach curves";
            this.tabPageReach.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70F));
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.tableLayoutPanel6.Controls.Add(this.groupBox4, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.flowLayoutPanelReachSettings, 0, 0);
            this.tableLayoutPanel6.Dock = DockStyle.Fill;
            this.tableLayoutPanel6.Location = new Point(4, 4);
            this.tableLayoutPanel6.Margin = new Padding(4);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 62F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new Size(1317, 533);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.tableLayoutPanel6.SetColumnSpan(this.groupBox4, 2);
            this.groupBox4.Controls.Add(this.chartCumulative);
            this.groupBox4.Dock = DockStyle.Fill;
            this.groupBox4.Location = new Point(4, 66);
            this.groupBox4.Margin = new Padding(4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new Padding(4);
            this.groupBox4.Size = new Size(1309, 463);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Reach curves (4 weeks, 2000 RCPs per each media, points at 500, 1000, 1500, and 2000 RCPs)";
            // 
            // chartCumulative
            // 
            chartArea1.AxisX.Interval = 2100D;
            chartArea1.AxisX.IntervalOffset = 500D;
            chartArea1.AxisX.IntervalOffsetType = DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.IntervalType = DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.MajorGrid.Interval = 2100D;
            chartArea1.AxisX.MajorGrid.IntervalOffset = 500D;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.MajorGrid.IntervalType = DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.MajorTickMark.Interval = 2100D;
            chartArea1.AxisX.MajorTickMark.IntervalOffset = 500D;
            chartArea1.AxisX.MajorTickMark.IntervalOffsetType = DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.MajorTickMark.IntervalType = DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.MinorGrid.Enabled = true;
            chartArea1.AxisX.MinorGrid.Interval = 500D;
            chartArea1.Name = "ChartArea1";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 95F;
            chartArea1.Position.Width = 95F;
            chartArea1.Position.X = 1F;
            chartArea1.Position.Y = 1F;
            this.chartCumulative.ChartAreas.Add(chartArea1);
            this.chartCumulative.Dock = DockStyle.Fill;
            this.chartCumulative.Location = new Point(4, 19);
            this.chartCumulative.Margin = new Padding(0);
            this.chartCumulative.Name = "chartCumulative";
            series1.ChartArea = "ChartArea1";
            series1.Name = "Series1";
            this.chartCumulative.Series.Add(series1);
            this.chartCumulative.Size = new Size(1301, 440);
            this.chartCumulative.TabIndex = 1;
            this.chartCumulative.Text = "chart2";
            // 
            // flowLayoutPanelReachSettings
            // 
            this.tableLayoutPanel6.SetColumnSpan(this.flowLayoutPanelReachSettings, 2);
            this.flowLayoutPanelReachSettings.Dock = DockStyle.Fill;
            this.flowLayoutPanelReachSettings.Location = new Point(4, 4);
            this.flowLayoutPanelReachSettings.Margin = new Padding(4);
            this.flowLayoutPanelReachSettings.Name = "flowLayoutPanelReachSettings";
            this.flowLayoutPanelReachSettings.Size = new Size(1309, 54);
            this.flowLayoutPanelReachSettings.TabIndex = 4;
            // 
            // tabPageDataProps
            // 
            this.tabPageDataProps.Controls.Add(this.tableLayoutPanel1);
            this.tabPageDataProps.Location = new Point(4, 25);
            this.tabPageDataProps.Margin = new Padding(4);
            this.tabPageDataProps.Name = "tabPageDataProps";
            this.tabPageDataProps.Padding = new Padding(4);
            this.tabPageDataProps.Size = new Size(1325, 541);
            this.tabPageDataProps.TabIndex = 2;
            this.tabPageDataProps.Text = "Data properties";
            this.tabPageDataProps.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox6, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox5, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxStatGraphics, 3, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(4, 4);
            this.tableLayoutPanel1.Margin = new Padding(4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 86F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            this.tableLayoutPanel1.Size = new Size(1317, 533);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.treeViewAllFields);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(4, 90);
            this.groupBox1.Margin = new Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(4);
            this.tableLayoutPanel1.SetRowSpan(this.groupBox1, 3);
            this.groupBox1.Size = new Size(189, 439);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "All fields";
            // 
            // treeViewAllFields
            // 
            this.treeViewAllFields.Dock = DockStyle.Fill;
            this.treeViewAllFields.Location = new Point(4, 19);
            this.treeViewAllFields.Margin = new Padding(4);
            this.treeViewAllFields.Name = "treeViewAllFields";
            this.treeViewAllFields.PathSeparator = ".";
            this.treeViewAllFields.ShowNodeToolTips = true;
            this.treeViewAllFields.Size = new Size(181, 416);
            this.treeViewAllFields.TabIndex = 0;
            this.treeViewAllFields.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeViewAllFields_NodeMouseClick);
            this.treeViewAllFields.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.treeViewAllFields_NodeMouseDoubleClick);
            // 
            // flowLayoutPanel3
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel3, 4);
            this.flowLayoutPanel3.Controls.Add(this.comboBoxMix);
            this.flowLayoutPanel3.Controls.Add(this.buttonSaveData);
            this.flowLayoutPanel3.Controls.Add(this.labelStats);
            this.flowLayoutPanel3.Dock = DockStyle.Fill;
            this.flowLayoutPanel3.Location = new Point(4, 4);
            this.flowLayoutPanel3.Margin = new Padding(4);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new Size(1309, 78);
            this.flowLayoutPanel3.TabIndex = 5;
            // 
            // comboBoxMix
            // 
            this.comboBoxMix.FormattingEnabled = true;
            this.comboBoxMix.Location = new Point(4, 4);
            this.comboBoxMix.Margin = new Padding(4);
            this.comboBoxMix.Name = "comboBoxMix";
            this.comboBoxMix.Size = new Size(160, 24);
            this.comboBoxMix.TabIndex = 1;
            this.comboBoxMix.SelectedIndexChanged += new EventHandler(this.comboBoxMix_SelectedIndexChanged);
            // 
            // buttonSaveData
            // 
            this.buttonSaveData.Location = new Point(172, 4);
            this.buttonSaveData.Margin = new Padding(4);
            this.buttonSaveData.Name = "buttonSaveData";
            this.buttonSaveData.Size = new Size(100, 28);
            this.buttonSaveData.TabIndex = 5;
            this.buttonSaveData.Text = "Save data";
            this.buttonSaveData.UseVisualStyleBackColor = true;
            this.buttonSaveData.Visible = false;
            this.buttonSaveData.Click += new EventHandler(this.buttonSaveData_Click);
            // 
            // labelStats
            // 
            this.labelStats.AutoSize = true;
            this.labelStats.Dock = DockStyle.Fill;
            this.labelStats.Location = new Point(280, 0);
            this.labelStats.Margin = new Padding(4, 0, 4, 0);
            this.labelStats.Name = "labelStats";
            this.labelStats.Size = new Size(0, 36);
            this.labelStats.TabIndex = 6;
            this.labelStats.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // groupBox6
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox6, 3);
            this.groupBox6.Controls.Add(this.dataGridView1);
            this.groupBox6.Dock = DockStyle.Fill;
            this.groupBox6.Location = new Point(201, 402);
            this.groupBox6.Margin = new Padding(4);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new Padding(4);
            this.groupBox6.Size = new Size(1112, 127);
            this.groupBox6.TabIndex = 16;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Output data";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(4, 19);
            this.dataGridView1.Margin = new Padding(4);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(1104, 104);
            this.dataGridView1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel2);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Location = new Point(201, 90);
            this.groupBox2.Margin = new Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(4);
            this.tableLayoutPanel1.SetRowSpan(this.groupBox2, 2);
            this.groupBox2.Size = new Size(189, 304);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Target fields";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.treeViewTargetFields2, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.radioButtonPrimaryTG, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.treeViewTargetFields1, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.radioButtonSecondary, 0, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(4, 19);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new Size(181, 281);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // treeViewTargetFields2
            // 
            this.treeViewTargetFields2.Dock = DockStyle.Fill;
            this.treeViewTargetFields2.Location = new Point(4, 179);
            this.treeViewTargetFields2.Margin = new Padding(4);
            this.treeViewTargetFields2.Name = "treeViewTargetFields2";
            this.treeViewTargetFields2.PathSeparator = ".";
            this.treeViewTargetFields2.ShowNodeToolTips = true;
            this.treeViewTargetFields2.Size = new Size(184, 98);
            this.treeViewTargetFields2.TabIndex = 3;
            this.treeViewTargetFields2.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.treeViewTargetFields2_NodeMouseDoubleClick);
            // 
            // radioButtonPrimaryTG
            // 
            this.radioButtonPrimaryTG.AutoSize = true;
            this.radioButtonPrimaryTG.Checked = true;
            this.radioButtonPrimaryTG.Location = new Point(3, 3);
            this.radioButtonPrimaryTG.Name = "radioButtonPrimaryTG";
            this.radioButtonPrimaryTG.Size = new Size(159, 21);
            this.radioButtonPrimaryTG.TabIndex = 1;
            this.radioButtonPrimaryTG.TabStop = true;
            this.radioButtonPrimaryTG.Text = "Primary target group";
            this.radioButtonPrimaryTG.UseVisualStyleBackColor = true;
            this.radioButtonPrimaryTG.CheckedChanged += new EventHandler(this.radioButtonPrimaryTG_CheckedChanged);
            // 
            // treeViewTargetFields1
            // 
            this.treeViewTargetFields1.Dock = DockStyle.Fill;
            this.treeViewTargetFields1.Location = new Point(4, 74);
            this.treeViewTargetFields1.Margin = new Padding(4);
            this.treeViewTargetFields1.Name = "treeViewTargetFields1";
            this.treeViewTargetFields1.PathSeparator = ".";
            this.treeViewTargetFields1.ShowNodeToolTips = true;
            this.treeViewTargetFields1.Size = new Size(184, 97);
            this.treeViewTargetFields1.TabIndex = 0;
            this.treeViewTargetFields1.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.treeViewTargetFields1_NodeMouseDoubleClick);
            // 
            // radioButtonSecondary
            // 
            this.radioButtonSecondary.AutoSize = true;
            this.radioButtonSecondary.Location = new Point(3, 38);
            this.radioButtonSecondary.Name = "radioButtonSecondary";
            this.radioButtonSecondary.Size = new Size(186, 21);
            this.radioButtonSecondary.TabIndex = 2;
            this.radioButtonSecondary.Text = "Comparison target group";
            this.radioButtonSecondary.UseVisualStyleBackColor = true;
            this.radioButtonSecondary.CheckedChanged += new EventHandler(this.radioButtonSecondary_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tableLayoutPanel4);
            this.groupBox5.Dock = DockStyle.Fill;
            this.groupBox5.Location = new Point(398, 90);
            this.groupBox5.Margin = new Padding(4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new Padding(4);
            this.tableLayoutPanel1.SetRowSpan(this.groupBox5, 2);
            this.groupBox5.Size = new Size(189, 304);
            this.groupBox5.TabIndex = 15;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Type of analysis";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.treeViewStatisticsFields, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.checkBoxShowBothTG, 0, 0);
            this.tableLayoutPanel4.Dock = DockStyle.Fill;
            this.tableLayoutPanel4.Location = new Point(4, 19);
            this.tableLayoutPanel4.Margin = new Padding(4);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new Size(181, 281);
            this.tableLayoutPanel4.TabIndex = 2;
            // 
            // treeViewStatisticsFields
            // 
            this.treeViewStatisticsFields.CheckBoxes = true;
            this.treeViewStatisticsFields.Dock = DockStyle.Fill;
            this.treeViewStatisticsFields.Location = new Point(4, 35);
            this.treeViewStatisticsFields.Margin = new Padding(4);
            this.treeViewStatisticsFields.Name = "treeViewStatisticsFields";
            this.treeViewStatisticsFields.PathSeparator = ".";
            this.treeViewStatisticsFields.ShowNodeToolTips = true;
            this.treeViewStatisticsFields.Size = new Size(173, 242);
            this.treeViewStatisticsFields.TabIndex = 5;
            this.treeViewStatisticsFields.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeViewStatisticsFields_NodeMouseClick);
            // 
            // groupBoxStatGraphics
            // 
            this.groupBoxStatGraphics.Controls.Add(this.tableLayoutPanel3);
            this.groupBoxStatGraphics.Dock = DockStyle.Fill;
            this.groupBoxStatGraphics.Location = new Point(595, 90);
            this.groupBoxStatGraphics.Margin = new Padding(4);
            this.groupBoxStatGraphics.Name = "groupBoxStatGraphics";
            this.groupBoxStatGraphics.Padding = new Padding(4);
            this.tableLayoutPanel1.SetRowSpan(this.groupBoxStatGraphics, 2);
            this.groupBoxStatGraphics.Size = new Size(718, 304);
            this.groupBoxStatGraphics.TabIndex = 14;
            this.groupBoxStatGraphics.TabStop = false;
            this.groupBoxStatGraphics.Text = "Output graphs";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Controls.Add(this.chart1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.chart2, 0, 1);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(4, 19);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new Size(710, 281);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // chart1
            // 
            chartArea2.AxisX.IntervalAutoMode = DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea2.AxisY.IntervalAutoMode = DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea2.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea2);
            this.chart1.Dock = DockStyle.Fill;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new Point(4, 4);
            this.chart1.Margin = new Padding(4);
            this.chart1.Name = "chart1";
            series2.ChartArea = "ChartArea1";
            series2.Legend = "Legend1";
            series2.Name = "Series1";
            this.chart1.Series.Add(series2);
            this.chart1.Size = new Size(702, 132);
            this.chart1.TabIndex = 3;
            this.chart1.Text = "chart1";
            title1.Name = "Target Group 1";
            this.chart1.Titles.Add(title1);
            // 
            // chart2
            // 
            chartArea3.AxisX.IntervalAutoMode = DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea3.AxisY.IntervalAutoMode = DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea3.Name = "ChartArea1";
            this.chart2.ChartAreas.Add(chartArea3);
            this.chart2.Dock = DockStyle.Fill;
            legend2.Name = "Legend1";
            this.chart2.Legends.Add(legend2);
            this.chart2.Location = new Point(4, 144);
            this.chart2.Margin = new Padding(4);
            this.chart2.Name = "chart2";
            series3.ChartArea = "ChartArea1";
            series3.Legend = "Legend1";
            series3.Name = "Series1";
            this.chart2.Series.Add(series3);
            this.chart2.Size = new Size(702, 133);
            this.chart2.TabIndex = 2;
            this.chart2.Text = "chart2";
            title2.Name = "Target group 2";
            this.chart2.Titles.Add(title2);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageDataProps);
            this.tabControl1.Controls.Add(this.tabPageReach);
            this.tabControl1.Controls.Add(this.tabPageOptimizer);
            this.tabControl1.Controls.Add(this.tabPageInvestmentTargeting);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 28);
            this.tabControl1.Margin = new Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(1333, 570);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.Visible = false;
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageInvestmentTargeting
            // 
            this.tabPageInvestmentTargeting.Controls.Add(this.tableLayoutPanel7);
            this.tabPageInvestmentTargeting.Location = new Point(4, 22);
            this.tabPageInvestmentTargeting.Name = "tabPageInvestmentTargeting";
            this.tabPageInvestmentTargeting.Size = new Size(992, 436);
            this.tabPageInvestmentTargeting.TabIndex = 4;
            this.tabPageInvestmentTargeting.Text = "Sales targeting";
            this.tabPageInvestmentTargeting.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 3;
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel7.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.flowLayoutPanel2, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.groupBox3, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.groupBox8, 2, 1);
            this.tableLayoutPanel7.Controls.Add(this.groupBox7, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.groupBox10, 1, 2);
            this.tableLayoutPanel7.Controls.Add(this.groupBox9, 2, 2);
            this.tableLayoutPanel7.Dock = DockStyle.Fill;
            this.tableLayoutPanel7.Location = new Point(0, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 3;
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 41F));
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel7.Size = new Size(992, 436);
            this.tableLayoutPanel7.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.buttonLoadData);
            this.flowLayoutPanel1.Controls.Add(this.buttonClearData);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Location = new Point(4, 4);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(241, 34);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // buttonLoadData
            // 
            this.buttonLoadData.AutoSize = true;
            this.buttonLoadData.Location = new Point(3, 3);
            this.buttonLoadData.Name = "buttonLoadData";
            this.buttonLoadData.Size = new Size(75, 23);
            this.buttonLoadData.TabIndex = 0;
            this.buttonLoadData.Text = "Load data";
            this.buttonLoadData.UseVisualStyleBackColor = true;
            this.buttonLoadData.Click += new EventHandler(this.buttonLoadData_Click);
            // 
            // buttonClearData
            // 
            this.buttonClearData.AutoSize = true;
            this.buttonClearData.Location = new Point(84, 3);
            this.buttonClearData.Name = "buttonClearData";
            this.buttonClearData.Size = new Size(75, 23);
            this.buttonClearData.TabIndex = 1;
            this.buttonClearData.Text = "Clear data";
            this.buttonClearData.UseVisualStyleBackColor = true;
            this.buttonClearData.Click += new EventHandler(this.buttonClearData_Click);
            // 
            // groupBox3
            // 
            this.tableLayoutPanel7.SetColumnSpan(this.groupBox3, 2);
            this.groupBox3.Controls.Add(this.dataGridViewInvestmentData);
            this.groupBox3.Dock = DockStyle.Fill;
            this.groupBox3.Location = new Point(4, 45);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(587, 229);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Data for regression";
            // 
            // dataGridViewInvestmentData
            // 
            this.dataGridViewInvestmentData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewInvestmentData.Dock = DockStyle.Fill;
            this.dataGridViewInvestmentData.Location = new Point(3, 18);
            this.dataGridViewInvestmentData.Name = "dataGridViewInvestmentData";
            this.dataGridViewInvestmentData.Size = new Size(581, 208);
            this.dataGridViewInvestmentData.TabIndex = 0;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.tableLayoutPanel8);
            this.groupBox7.Dock = DockStyle.Fill;
            this.groupBox7.Location = new Point(4, 281);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new Size(241, 151);
            this.groupBox7.TabIndex = 5;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Regression fields";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel8.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.comboBoxTargetToMaximize, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.dataGridViewIndependentFields, 0, 1);
            this.tableLayoutPanel8.Dock = DockStyle.Fill;
            this.tableLayoutPanel8.Location = new Point(3, 18);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 2;
            this.tableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel8.Size = new Size(235, 130);
            this.tableLayoutPanel8.TabIndex = 0;
            // 
            // comboBoxTargetToMaximize
            // 
            this.comboBoxTargetToMaximize.Dock = DockStyle.Fill;
            this.comboBoxTargetToMaximize.FormattingEnabled = true;
            this.comboBoxTargetToMaximize.Location = new Point(120, 3);
            this.comboBoxTargetToMaximize.Name = "comboBoxTargetToMaximize";
            this.comboBoxTargetToMaximize.Size = new Size(112, 25);
            this.comboBoxTargetToMaximize.TabIndex = 1;
            // 
            // dataGridViewIndependentFields
            // 
            this.dataGridViewIndependentFields.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableLayoutPanel8.SetColumnSpan(this.dataGridViewIndependentFields, 2);
            this.dataGridViewIndependentFields.Columns.AddRange(new DataGridViewColumn[] {
            this.Field,
            this.Independent});
            this.dataGridViewIndependentFields.Dock = DockStyle.Fill;
            this.dataGridViewIndependentFields.Location = new Point(3, 33);
            this.dataGridViewIndependentFields.Name = "dataGridViewIndependentFields";
            this.dataGridViewIndependentFields.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridViewIndependentFields.Size = new Size(229, 96);
            this.dataGridViewIndependentFields.TabIndex = 3;
            // 
            // Field
            // 
            this.Field.HeaderText = "Field";
            this.Field.Name = "Field";
            this.Field.ReadOnly = true;
            // 
            // Independent
            // 
            this.Independent.HeaderText = "Used in regression";
            this.Independent.Name = "Independent";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = DockStyle.Fill;
            this.label2.Location = new Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(111, 30);
            this.label2.TabIndex = 4;
            this.label2.Text = "Field to be regressed";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.buttonRegress);
            this.flowLayoutPanel2.Location = new Point(598, 4);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new Size(342, 34);
            this.flowLayoutPanel2.TabIndex = 3;
            // 
            // buttonRegress
            // 
            this.buttonRegress.AutoSize = true;
            this.buttonRegress.Location = new Point(3, 3);
            this.buttonRegress.Name = "buttonRegress";
            this.buttonRegress.Size = new Size(68, 23);
            this.buttonRegress.TabIndex = 4;
            this.buttonRegress.Text = "Regress";
            this.buttonRegress.UseVisualStyleBackColor = true;
            this.buttonRegress.Click += new EventHandler(this.buttonRegress_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.chartPredictedVsReal);
            this.groupBox8.Dock = DockStyle.Fill;
            this.groupBox8.Location = new Point(598, 45);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new Size(390, 229);
            this.groupBox8.TabIndex = 6;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Predicted vs real";
            // 
            // chartPredictedVsReal
            // 
            chartArea4.AxisY.IntervalAutoMode = DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea4.Name = "ChartArea1";
            this.chartPredictedVsReal.ChartAreas.Add(chartArea4);
            this.chartPredictedVsReal.Dock = DockStyle.Fill;
            this.chartPredictedVsReal.Location = new Point(3, 18);
            this.chartPredictedVsReal.Name = "chartPredictedVsReal";
            series4.ChartArea = "ChartArea1";
            series4.Name = "Series1";
            this.chartPredictedVsReal.Series.Add(series4);
            this.chartPredictedVsReal.Size = new Size(384, 208);
            this.chartPredictedVsReal.TabIndex = 0;
            this.chartPredictedVsReal.Text = "chart2";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.richTextBoxStats);
            this.groupBox9.Dock = DockStyle.Fill;
            this.groupBox9.Location = new Point(598, 281);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new Size(390, 151);
            this.groupBox9.TabIndex = 7;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Regression stats";
            // 
            // richTextBoxStats
            // 
            this.richTextBoxStats.Dock = DockStyle.Fill;
            this.richTextBoxStats.Enabled = false;
            this.richTextBoxStats.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.richTextBoxStats.Location = new Point(3, 18);
            this.richTextBoxStats.Name = "richTextBoxStats";
            this.richTextBoxStats.Size = new Size(384, 130);
            this.richTextBoxStats.TabIndex = 0;
            this.richTextBoxStats.Text = "";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.tableLayoutPanel5);
            this.groupBox10.Dock = DockStyle.Fill;
            this.groupBox10.Location = new Point(252, 281);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new Size(339, 151);
            this.groupBox10.TabIndex = 8;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Fields impacts";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70F));
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.tableLayoutPanel5.Controls.Add(this.labelRegressVarName, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanelFieldImpacts, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.labelDependentFieldValue, 1, 3);
            this.tableLayoutPanel5.Controls.Add(this.labelMoney, 1, 1);
            this.tableLayoutPanel5.Dock = DockStyle.Fill;
            this.tableLayoutPanel5.Location = new Point(3, 18);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 4;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel5.Size = new Size(333, 130);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // labelRegressVarName
            // 
            this.labelRegressVarName.AutoSize = true;
            this.labelRegressVarName.Dock = DockStyle.Fill;
            this.labelRegressVarName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.labelRegressVarName.Location = new Point(236, 64);
            this.labelRegressVarName.Name = "labelRegressVarName";
            this.labelRegressVarName.Size = new Size(94, 32);
            this.labelRegressVarName.TabIndex = 5;
            this.labelRegressVarName.Text = "Regressing variable";
            this.labelRegressVarName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new Point(236, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(94, 32);
            this.label1.TabIndex = 4;
            this.label1.Text = "Money spent";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanelFieldImpacts
            // 
            this.tableLayoutPanelFieldImpacts.AutoScroll = true;
            this.tableLayoutPanelFieldImpacts.ColumnCount = 3;
            this.tableLayoutPanelFieldImpacts.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelFieldImpacts.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanelFieldImpacts.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanelFieldImpacts.Dock = DockStyle.Fill;
            this.tableLayoutPanelFieldImpacts.Location = new Point(3, 3);
            this.tableLayoutPanelFieldImpacts.Name = "tableLayoutPanelFieldImpacts";
            this.tableLayoutPanelFieldImpacts.RowCount = 7;
            this.tableLayoutPanel5.SetRowSpan(this.tableLayoutPanelFieldImpacts, 4);
            this.tableLayoutPanelFieldImpacts.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelFieldImpacts.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelFieldImpacts.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelFieldImpacts.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelFieldImpacts.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelFieldImpacts.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelFieldImpacts.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanelFieldImpacts.Size = new Size(227, 124);
            this.tableLayoutPanelFieldImpacts.TabIndex = 3;
            // 
            // labelDependentFieldValue
            // 
            this.labelDependentFieldValue.AutoSize = true;
            this.labelDependentFieldValue.Dock = DockStyle.Fill;
            this.labelDependentFieldValue.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.labelDependentFieldValue.Location = new Point(236, 96);
            this.labelDependentFieldValue.Name = "labelDependentFieldValue";
            this.labelDependentFieldValue.Size = new Size(94, 34);
            this.labelDependentFieldValue.TabIndex = 2;
            this.labelDependentFieldValue.Text = "0";
            this.labelDependentFieldValue.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelMoney
            // 
            this.labelMoney.AutoSize = true;
            this.labelMoney.Dock = DockStyle.Fill;
            this.labelMoney.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.labelMoney.Location = new Point(236, 32);
            this.labelMoney.Name = "labelMoney";
            this.labelMoney.Size = new Size(94, 32);
            this.labelMoney.TabIndex = 1;
            this.labelMoney.Text = "0";
            this.labelMoney.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // checkBoxShowBothTG
            // 
            this.checkBoxShowBothTG.AutoSize = true;
            this.checkBoxShowBothTG.Checked = true;
            this.checkBoxShowBothTG.CheckState = CheckState.Checked;
            this.checkBoxShowBothTG.Location = new Point(3, 3);
            this.checkBoxShowBothTG.Name = "checkBoxShowBothTG";
            this.checkBoxShowBothTG.Size = new Size(144, 21);
            this.checkBoxShowBothTG.TabIndex = 6;
            this.checkBoxShowBothTG.Text = "Show both targets";
            this.checkBoxShowBothTG.UseVisualStyleBackColor = true;
            this.checkBoxShowBothTG.CheckedChanged += new EventHandler(this.checkBoxShowBothTG_CheckedChanged);
            // 
            // MediaMixGUI
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1333, 598);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new Padding(4);
            this.Name = "MediaMixGUI";
            this.Text = "Media Mix Optimizer v2.1";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabPageReach.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((ISupportInitialize)(this.chartCumulative)).EndInit();
            this.tabPageDataProps.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.groupBoxStatGraphics.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((ISupportInitialize)(this.chart1)).EndInit();
            ((ISupportInitialize)(this.chart2)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageInvestmentTargeting.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridViewInvestmentData)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            ((ISupportInitialize)(this.dataGridViewIndependentFields)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            ((ISupportInitialize)(this.chartPredictedVsReal)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
