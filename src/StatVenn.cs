/*
 * Finds combinations of one, two and three selected fields whose joint share of rows in the mix's
 * TargetedDataG1 is above a threshold. It keeps them sorted by share and shows them as a one-row
 * table or as a bar chart in percent.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms.DataVisualization.Charting;
using System.Collections.Generic;

namespace MediaMix
{
    public class StatVenn : Stat
    {
        public List<FieldValPair> data;
        float threshold = 0.05f;

        #region construtors
        public StatVenn(Mix mix, String[] selectedFields, float threshold)
            : base(mix, selectedFields)
        {
            // The base constructor already ran calculate with the default 0.05, so it runs again
            // here with the caller's threshold.
            this.threshold = threshold;
            calculate();
        }
        #endregion
        #region base implementation

        protected override void calculate()
        {
            this.data = new List<FieldValPair>();
            List<string> fvStrs = new List<string>();

            // Pass i builds combinations of i+1 fields. Pass 0 tests each field alone; later
            // passes extend each kept combination of size i with a field it lacks, so a pair is
            // tried only if its single fields passed.
            for (int i = 0; i < 3; i++)
            {
                fvStrs.Clear();

                foreach (string fn in selectedFields)
                {
                    if (i > 0)
                    {
                        FieldValPair[] sfvp = data.Where(x => x.fNames.Count() == i).ToArray();
                        for (int j = 0; j < sfvp.Length; j++)
                        {
                            // ToList makes a new list, so adding fn leaves the stored pair's array
                            // unchanged.
                            fvStrs = sfvp[j].fNames.ToList();
                            if (!fvStrs.Contains(fn))
                            {
                                fvStrs.Add(fn);

                                FieldValPair fvp = new FieldValPair(fvStrs.ToArray(), mix.TargetedDataG1);

                                // Names are sorted, so a+b reached from a or from b has one name
                                // and is stored once.
                                if (data.Where(x => x.name == fvp.name).Count() == 0 && fvp.value > threshold)
                                    data.Add(new FieldValPair(fvStrs.ToArray(), this.mix.TargetedDataG1));
                            }
                        }
                    }
                    else
                    {
                        fvStrs.Clear();
                        fvStrs.Add(fn);

                        FieldValPair fvp = new FieldValPair(fvStrs.ToArray(), this.mix.TargetedDataG1);
                        if (fvp.value>threshold)
                        data.Add(fvp);
                    }
                }
            }
            // Sort uses CompareTo, giving ascending order by share.
            data.Sort();
        }

        public override DataTable dataOutput()
        {
            if (selectedFields.Length == 0)
                return null;

            DataTable dt = new DataTable(name);
            string[] numbers = new string[data.Count];
            
            int i = 0;
            foreach (FieldValPair fvp in data)
            {
                dt.Columns.Add(fvp.name);
                // One column per combination and one row holding each share with two decimals,
                // e.g. 0.1234 as "0.12".
                numbers[i++] = string.Format("{0:0.00}", fvp.value);
            }

            dt.Rows.Add((object[])numbers);
            return dt;
        }

        public override void graphicOutput(Chart c)
        {
            c.Series.Clear();
            c.Legends.Clear();
            Series s;

            foreach(FieldValPair fvp in data)
            {
                s = new Series(fvp.name);
                s.ChartType = SeriesChartType.Bar;
                // Rounded to three decimals and then scaled, so 0.12345 is plotted as 12.3.
                s.Points.Add(Math.Round(fvp.value, 3) * 100);
                s.Label = fvp.name + " " + string.Format("{0:0.0}%", Math.Round(fvp.value, 3) * 100);
                c.Series.Add(s);
            }
        }
        #endregion
    }
}
