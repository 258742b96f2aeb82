/*
 * Computes the mean of each selected field for two target groups and shows them as a two-row table
 * or as a bar chart. calculate fills both arrays in step with selectedFields: group 1 means come
 * from each field's properties in the mix, and group 2 means are computed from mix.TargetedDataG2.
 * dataOutput and graphicOutput only read those arrays, so calculate must have filled them before
 * either output is used.
 */
using System;
using System.Data;
using System.Windows.Forms.DataVisualization.Charting;

namespace MediaMix
{
    /// <summary>
    /// Mean of each selected field in target group 1 and in target group 2.
    /// </summary>
    public class StatAverages : Stat
    {
        /// <summary>
        /// Index i holds the mean of selectedFields[i]. Stays null until calculate runs.
        /// </summary>
        private float[] averagesG1;
        private float[] averagesG2;

        #region constructors
        /// <summary>
        /// mix is null, with no fields, when no mix is chosen.
        /// </summary>
        public StatAverages(Mix mix, String[] selectedFields)
            : base(mix, selectedFields)
        {
        }
        #endregion

        public float[] AveragesG1
        {
            get { return averagesG1; }
        }

        public float[] AveragesG2
        {
            get { return averagesG2; }
        }

        #region base implementation
        protected override void calculate()
        {
            averagesG1 = new float[selectedFields.Length];
            averagesG2 = new float[selectedFields.Length];
            for (int i = 0; i < selectedFields.Length; i++)
            {
                // group 1 averages are kept up to date in the field's properties
                averagesG1[i] = mix.FieldsProperties[selectedFields[i]].StatForFirstTarget;
                averagesG2[i] = FieldProperties.average(mix.TargetedDataG2, selectedFields[i]);
            }
        }

        public override DataTable dataOutput()
        {
            // With no fields, as when no mix is chosen, there is no table at all rather than an
            // empty one.
            if (selectedFields.Length == 0)
                return null;

            DataTable dt = new DataTable(name);
            foreach (string field in selectedFields)
                dt.Columns.Add(field);
            // Row 0 holds group 1 and row 1 holds group 2. Each mean gets two decimals in the
            // current culture, so 3.456 becomes 3.46.
            foreach (float[] averages in new[] { averagesG1, averagesG2 })
            {
                string[] numbers = new string[averages.Length];
                for (int i = 0; i < averages.Length; i++)
                    numbers[i] = string.Format("{0:0.00}", averages[i]);
                // Each string lands in the column of the same index, which is the field it was
                // computed for.
                dt.Rows.Add((object[])numbers);
            }
            return dt;
        }

        /// <summary>
        /// Only group 1 is drawn here. The overload draws any array with at least
        /// selectedFields.Length entries.
        /// </summary>
        public override void graphicOutput(Chart c)
        {
            graphicOutput(c, averagesG1);
        }

        public void graphicOutput(Chart c, float[] averages)
        {
            // Clearing first makes each call replace the previous chart. No legend is added back,
            // so each bar is named only by its label.
            c.Series.Clear();
            c.Legends.Clear();
            Series s;

            for (int i = 0; i < selectedFields.Length; i++)
            {
                s = new Series(selectedFields[i]);
                s.ChartType = SeriesChartType.Bar;
                s.Points.Add(averages[i]);
                s.Label = selectedFields[i] + " " + string.Format("{0:0.00}", averages[i]);
                c.Series.Add(s);
            }
        }
        #endregion
    }
}
