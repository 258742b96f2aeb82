/*
 * Holds one survey as a float DataTable, the named mixes planned on it, the name of the active mix
 * and an optional investment table. CSV readers fill the tables, and saveData writes the survey
 * back as CSV. Column helpers scan the survey for a column's range and for whether it holds only 0
 * and 1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace MediaMix {

    /// <summary>
    /// The survey data (one row per respondent, one float column per field), the mixes planned on
    /// it and the investment data of the regression. Save writes it to the .mmix file in Name.
    /// </summary>
    [Serializable()]
    public class Project {

        private String name;

        private DataTable rawData;

        private DataTable investmentData;

        private Dictionary<String, Mix> mixes = new Dictionary<String, Mix>();

        private String activeMixName;

        // frequencies 1+ .. maxfreq+ offered by the reach curves and the optimizer
        public int maxfreq = 10;

        public Project(String filePath, MediaMixGUI gui) {
            name = filePath;
        }

        public String Name {
            get { return name; }
            set { name = value; }
        }

        public DataTable RawData {
            get { return rawData; }
        }

        public DataTable InvestmentData {
            get { return investmentData; }
        }

        public Dictionary<String, Mix> Mixes {
            get { return mixes; }
        }

        public String ActiveMixName {
            get { return activeMixName; }
            set { activeMixName = value; }
        }

        public Mix ActiveMix {
            // Null when no mix is active or the stored name matches no mix, so callers must check
            // before use.
            get { return activeMixName != null && mixes.ContainsKey(activeMixName) ? mixes[activeMixName] : null; }
        }

        public void addNewMix(String mixName) {
            // Dictionary.Add throws ArgumentException on a name already in use, so an existing mix
            // is never replaced.
            mixes.Add(mixName, new Mix(mixName, this));
        }

        private static String[][] readCsv(String path) {
            // Blank lines are dropped, and each line is split on every comma with values trimmed;
            // there is no quoting, so a comma inside a value starts a new field.
            return File.ReadAllLines(path).Where(l => l.Trim() != "").Select(l => l.Split(',').Select(v => v.Trim()).ToArray()).ToArray();
        }

        private static float parse(String value) {
            // The invariant culture makes '.' the decimal point on any locale; an unparsable value
            // throws FormatException and ends the load.
            return float.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        // first line the field names, then one line of numbers per respondent
        public void loadProjectData(String path) {
            var lines = readCsv(path);
            var table = new DataTable();
            // Every column is typed float, and a repeated header makes Columns.Add throw
            // DuplicateNameException.
            foreach (var field in lines[0])
                table.Columns.Add(field, typeof(float));
            for (var i = 1; i < lines.Length; i++)
                table.Rows.Add(lines[i].Select(v => (object)parse(v)).ToArray());
            // rawData is replaced only after every row has parsed, so a failing file leaves the
            // previous data in place.
            rawData = table;
        }

        public void saveData(String path) {
            var lines = new List<String>();
            lines.Add(String.Join(",", rawData.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            foreach (DataRow row in rawData.Rows)
                lines.Add(String.Join(",", row.ItemArray.Select(v => ((float)v).ToString("R", CultureInfo.InvariantCulture))));
            File.WriteAllLines(path, lines);
        }

        private IEnumerable<float> columnValues(String column) {
            return rawData.Rows.Cast<DataRow>().Select(r => Convert.ToSingle(r[column]));
        }

        public float columnMin(String column) {
            // DefaultIfEmpty gives 0 for an empty survey, where Min alone would throw on an empty
            // sequence.
            return columnValues(column).DefaultIfEmpty(0).Min();
        }

        public float columnMax(String column) {
            return columnValues(column).DefaultIfEmpty(0).Max();
        }

        public Boolean isColumnBinary(String column) {
            // All is true when there are no rows, so an empty survey counts every column as
            // binary.
            return columnValues(column).All(v => v == 0 || v == 1);
        }

        public String columnTooltip(String column) {
            return String.Format(CultureInfo.InvariantCulture, "{0}: {1} - {2}", column, columnMin(column), columnMax(column));
        }

        // a header line, then one line per variable: its name and its observations
        public void loadInvestmentData(String path) {
            var lines = readCsv(path);
            var table = new DataTable();
            // The first column keeps the variable names as strings and the rest hold double
            // observations; each row is a name followed by its parsed values.
            table.Columns.Add(lines[0][0], typeof(String));
            foreach (var column in lines[0].Skip(1))
                table.Columns.Add(column, typeof(double));
            for (var i = 1; i < lines.Length; i++)
                table.Rows.Add(new object[] { lines[i][0] }.Concat(lines[i].Skip(1).Select(v => (object)double.Parse(v, NumberStyles.Float, CultureInfo.InvariantCulture))).ToArray());
            investmentData = table;
        }

        public void clearInvesmentData() {
            investmentData = null;
        }
    }
}
