/*
 * Abstract base for statistics over a Mix and a set of chosen fields, each giving a table and a
 * chart.
 */
using System;
using System.Data;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;

namespace MediaMix
{
    public abstract class Stat
    {
        protected Mix mix;
        protected String[] selectedFields;
        protected string name;

        #region abstract methods
        protected abstract void calculate();
        public abstract DataTable dataOutput();
        public abstract void graphicOutput(System.Windows.Forms.DataVisualization.Charting.Chart c);
        #endregion

        #region constructors
        public Stat() { }
        public Stat(Mix mix, String[] selectedFields)
        {
            this.mix = mix;
            this.selectedFields = selectedFields;
            this.name = "Averages |";
            foreach (string nm in selectedFields)
                name += nm + "|";
            // This virtual call runs the subclass override before the subclass constructor body,
            // so fields that body assigns are not yet set.
            calculate();
        }
        #endregion
    }
}
