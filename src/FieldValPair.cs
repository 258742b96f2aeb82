/*
 * Measures how often a set of 0/1 columns are all set together. The constructor sorts the names,
 * joins them into a name and at once computes the share of table rows where every listed column
 * equals 1. CompareTo orders instances by that share.
 */
using System;
using System.Linq;
using System.Data;

namespace MediaMix
{
    public class FieldValPair:IComparable<FieldValPair>
    {
        public string[] fNames;
        private DataTable dt;
        public float value;
        public string name;

        public FieldValPair(string[] fnms, DataTable dt)
        {
            // Sorting makes the name independent of input order, so {"b","a"} and {"a","b"} both
            // become "a+b".
            this.fNames = fnms.OrderBy(x => x).ToArray();
            this.dt = dt;
            this.name = fNames[0];
            for (int i = 1; i < fNames.Length; i++)
                name += "+" + fNames[i];
            calculate();
        }

        private void calculate()
        {
            string selectionExpression = "[" + fNames[0] + "]=1";

            for (int i = 1; i < fNames.Length; i++)
                selectionExpression += " AND [" + fNames[i] + "]=1";

            DataRow[] filteredRows = dt.Select(selectionExpression);
            int occurrences = filteredRows.Count();
            value = (occurrences * 1f)/ dt.Rows.Count;
        }

        public int CompareTo(FieldValPair fv1)
        {
            if (value > fv1.value)
                return 1;
            else if (value < fv1.value)
                return -1;
            else
                return 0;
        }
    }
}
