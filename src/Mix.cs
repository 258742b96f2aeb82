/*
 * Holds one media-mix scenario over a project's respondent table: two target-group filter strings
 * and the row subsets they select, per-column FieldProperties, a Medium for each configured medium
 * on workdays and on weekends, GRP prices and efficiencies, and an OptimizationStruct with the
 * results. Setting either criterion string, directly or through setAutoCriteria from the fields'
 * targeting flags, rebuilds that group's table when raw data is present. It then recalculates
 * every Medium and the first-target field statistics. Changing Weeks replaces the optimization
 * structure. exportOptimizationResults writes the settings, weekly allocations, daily reach and
 * GRP series and a chart image to an .xls workbook through NPOI.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using System.IO;

namespace MediaMix {

    [Serializable()]
    public class Mix {
        
        private String name;

        private Project project;

        private Boolean manualCriteriaSetting;// ci dizajner kriterii groupuje pomocou targeting expres alebo manualne

        /// <summary>
        /// Public and copied by the template constructor; the export shows it rounded to two
        /// decimals.
        /// </summary>
        public float optimizationPrecision = 0.05f;
        
        /// <summary>
        /// A DataTable.Select filter; an empty string selects every row of the raw data.
        /// </summary>
        private String targetCriteriaG1; //targeting field 1
        /// <summary>
        /// Starts as the raw table itself until the first reload replaces it with a filtered copy;
        /// Medium.recalculate and the export read it.
        /// </summary>
        private DataTable targetedDataG1;
        
        private String targetCriteriaG2; //target field 2
        private DataTable targetedDataG2;
        
        //vlastnosti respondentskych premennych
        private Dictionary<String, FieldProperties> fieldsProperties;


        //medium settings
        private Dictionary<String, Medium> mediaWorkdays;
        /// <summary>
        /// Keyed by medium name from the configured MEDIA list. Workdays and weekends hold separate
        /// Medium objects, so each can use its own columns and weights.
        /// </summary>
        private Dictionary<String, Medium> mediaWeekends;

        // ceny a efektivita GRP
        private Dictionary<String, float> grpPrices;
        /// <summary>
        /// Seeded from the configured defaults for each medium; keys are the MEDIA names.
        /// </summary>
        private Dictionary<String, float> grpEfficiency;
        //--------------

        public OptimizationStruct optimizationStructure;// data pre presenter
        /// <summary>
        /// Copied by the template constructor; its setter triggers recalculateReachStuff.
        /// </summary>
        private int defaultStandardDevPerc = 50;

        /// <summary>
        /// Holds an enum name as text; Medium.recalculate compares it with the ToString of
        /// BALANCED, SHARE_BASED and MANUAL.
        /// </summary>
        private String weightAllocation = Constants.WEIGHT_ALLOCATION.BALANCED.ToString();

        //common initialization used by the other constructors
        private Mix(Project project) {
            // Both targeted tables start as the raw table itself; the public constructors replace
            // them through the criteria setters.
            this.project = project;
            this.targetedDataG1 = project.RawData;
            this.targetedDataG2 = project.RawData;
            fieldsProperties = new Dictionary<String, FieldProperties>();
            mediaWorkdays = new Dictionary<String, Medium>();
            mediaWeekends = new Dictionary<String, Medium>();

            grpEfficiency = new Dictionary<String, float>();
            grpPrices = new Dictionary<String, float>();


            // Dictionary.Add throws on a duplicate medium name, and the default lookups throw if a
            // medium has no configured default.
            foreach (var medium in Config.getInstance().MEDIA) {
                grpPrices.Add(medium, Config.getInstance().defaultGrpPrice[medium]);
                grpEfficiency.Add(medium, Config.getInstance().defaultGrpEfficiency[medium]);
            }

        }

        //this constructor is used when creating a new mix
        public Mix(String name, Project project)
            : this(project) {
            this.name = name;
            this.targetCriteriaG1 = "";
            this.targetCriteriaG2 = "";

            //creates DesignerFields from all the raw data columns
            for (var c = 0; c < project.RawData.Columns.Count; c++) {
                var colName = project.RawData.Columns[c].ColumnName;
                // Min, max and the binary flag come from the project's statistics over the full
                // raw column.
                fieldsProperties.Add(colName, new FieldProperties(colName, this, project.columnMin(colName), project.columnMax(colName), project.isColumnBinary(colName)));
            }
            //creates media config
            foreach (var medium in Config.getInstance().MEDIA) {
                // Each Medium computes its arrays now against the unfiltered raw table; the reload
                // triggered below recomputes them.
                mediaWorkdays.Add(medium, new Medium(medium, this));
                mediaWeekends.Add(medium, new Medium(medium, this));
            }
            // Setting false runs setAutoCriteria, which builds both criteria from the field flags
            // and reloads both tables. This needs the field properties and media above already in
            // place, because the reload recalculates every Medium and field statistic.
            ManualCriteriaSetting = false;
            this.optimizationStructure = new OptimizationStruct(this);
        }

        public Mix(Mix sablon, Project project)
            : this(project) {
            //creates DesignerFields from the template
            this.name = sablon.name;
            for (var c = 0; c < project.RawData.Columns.Count; c++) {
                var colName = project.RawData.Columns[c].ColumnName;
                // Looks up every current raw column in the template, so a column absent from the
                // template's field properties throws KeyNotFoundException.
                fieldsProperties.Add(colName, new FieldProperties(sablon.fieldsProperties[colName], this));
            }

            // -- weeks
            this.weeks = sablon.weeks;
            foreach (var medium in Config.getInstance().MEDIA) {
                mediaWorkdays.Add(medium, new Medium(sablon.mediaWorkdays[medium], this));
                mediaWeekends.Add(medium, new Medium(sablon.mediaWeekends[medium], this));
            }
            
            // When the template's setting is false, this rebuilds the criteria from the copied
            // field flags. The next two lines then set the template's own criteria strings, each
            // reloading its table and recalculating the media.
            ManualCriteriaSetting = sablon.manualCriteriaSetting;
            this.optimizationPrecision = sablon.optimizationPrecision;
            this.defaultStandardDevPerc = sablon.defaultStandardDevPerc;
            this.TargetCriteriaG1 = sablon.targetCriteriaG1;
            this.TargetCriteriaG2 = sablon.targetCriteriaG2;
            // Built only here, after all settings are copied; weeks was assigned to the field
            // directly, so the Weeks setter did not build one earlier.
            this.optimizationStructure = new OptimizationStruct(this);
        }

        private int weeks = 12;
        public int Weeks
        {
            get { return weeks; }
            // Each change discards the previous structure and any results in it by building a new
            // one for the new length.
            set { weeks = value; this.optimizationStructure = new OptimizationStruct(this); } // this will intialized new optimization structure
        }

        public Project Project {
            get { return project; }
        }

        public String Name {
            get { return name; }
            set { name = value; }
        }

        public Boolean ManualCriteriaSetting {
            get { return manualCriteriaSetting; }
            set {
                // Turning manual mode on keeps the current criteria strings; only false triggers
                // the rebuild.
                manualCriteriaSetting = value;
                if (!value)// ak chcem aby sa kriteria rebuildli
                    setAutoCriteria();
            }
        }

        /// <summary>
        /// Builds a DataTable.Select filter. Names sharing a dotted prefix such as "a.x" and "a.y"
        /// are ORed inside one parenthesized group when the field is binary; other names are ANDed.
        /// The list must be sorted so that group members are adjacent. "(1=1)" gives the first term
        /// something to follow. Its leading "(1=1) AND" is stripped at the end. An open group is
        /// closed before the next group or plain field, and at the end.
        /// </summary>
        private String getTargetCriteria(List<String> targetFieldsList, Boolean firstTarget) {
            // For example, take sorted names a.x, a.y and b, with a.x and a.y binary and each
            // expression {this}=1. a.x opens ' AND ([a.x]=1', a.y adds ' OR [a.y]=1', and b closes
            // the group and adds ' AND ([b]=1)'. Stripping then leaves ' ([a.x]=1 OR [a.y]=1) AND
            // ([b]=1)'.
            String lastDot = "";
            var str = "(1=1)"; //hack aby som sa vyhol a nemusel som uz pridavat AND
            foreach (var prodName in targetFieldsList) {
                var names = prodName.Split('.');
                var curDot = "";
                // The prefix is everything before the last dot, so a.b.c belongs to group a.b.
                for (var i = 0; i < names.Length - 1; i++)
                    curDot += names[i] + ".";

                // Takes the field's expression for the requested group and replaces each {this}
                // placeholder with the bracketed column name, as DataTable filter syntax needs for
                // names containing dots.
                var fieldName = (firstTarget ? fieldsProperties[prodName].TargetingExpressionG1 : fieldsProperties[prodName].TargetingExpressionG2).Replace("{this}", "[" + prodName + "]");
                if (names.Length > 1) { // in some group
                    // A non-binary field, or one with a different prefix, opens a new group, so
                    // same-prefix non-binary fields end up ANDed in separate parentheses.
                    if (curDot == lastDot && lastDot != "" && fieldsProperties[prodName].Binary)
                    {// if is in prev group
                        str += " OR ";
                        str += fieldName; 
                    } else
                    {// if is not in prev group
                        if (lastDot != "")
                            str += ")";
                        str += " AND (";
                        str += fieldName;
                        lastDot = curDot;
                    }
                } else { // not a group
                    if (lastDot != "")
                        str += ")";
                    str += " AND "; 
                    str += "(" + fieldName + ")";
                    lastDot = "";
                }
            }
            if (lastDot != "")
                str += ")";
            // Removes the seed and the first AND; with at least one field the result begins with a
            // space.
            str = str.Replace("(1=1) AND", "");
            return str;
        }

        /// <summary>
        /// The name lists are sorted before building, so fields sharing a prefix are adjacent as
        /// getTargetCriteria requires.
        /// </summary>
        public void setAutoCriteria() {
            //criteria string
            List<String> productsOfTargetGroup1 = new List<String>();
            List<String> productsOfTargetGroup2 = new List<String>();
            foreach (var df in FieldsProperties.Values) {
                if (df.TargetingFieldG1)
                    productsOfTargetGroup1.Add(df.Name);
                if (df.TargetingFieldG2)
                    productsOfTargetGroup2.Add(df.Name);
            }
            productsOfTargetGroup1.Sort();
            productsOfTargetGroup2.Sort();

            // No flagged fields gives an empty criterion, which selects every raw row.
            if (productsOfTargetGroup1.Count == 0)
                TargetCriteriaG1 = "";
            else
                TargetCriteriaG1 = getTargetCriteria(productsOfTargetGroup1, true);

            if (productsOfTargetGroup2.Count == 0)
                TargetCriteriaG2 = "";
            else
                TargetCriteriaG2 = getTargetCriteria(productsOfTargetGroup2, false);
        }

        //this case occurs only when we wanna manualy change the data
        public String TargetCriteriaG1
        {
            get { return targetCriteriaG1; }
            set {
                targetCriteriaG1 = value;
                // Reloads on every assignment, even of the same string. An invalid filter makes
                // DataTable.Select throw here after the new string has already been stored.
                this.reloadTargetData(true);
            }
        }

        public DataTable TargetedDataG1 {
            get { return targetedDataG1; }
        }

        public String TargetCriteriaG2
        {
            get { return targetCriteriaG2; }
            set
            {
                targetCriteriaG2 = value;
                // Same reload as TargetCriteriaG1, but for the second group's table.
                this.reloadTargetData(false);
            }
        }

        public DataTable TargetedDataG2
        {
            get { return targetedDataG2; }
        }

        public Dictionary<String, FieldProperties> FieldsProperties {
            get { return fieldsProperties; }
            set { fieldsProperties = value; }
        }

        public Dictionary<String, Medium> MediaWorkdays
        {
            get { return mediaWorkdays; }
        }

        public Dictionary<String, Medium> MediaWeekends
        {
            get { return mediaWeekends; }
        }

        public void clearTargetedData() {
            // Clears the rows of the current tables in place; the criteria strings are left
            // unchanged.
            targetedDataG1.Clear();
            targetedDataG2.Clear();
        }

        //reloads data group
        public void reloadTargetData(Boolean firstTarget) {
            var targetedData = new DataTable();
            // Without raw data, nothing changes and no recalculation runs.
            if (project.RawData != null) {
                var rows = project.RawData.Select(firstTarget ? targetCriteriaG1 : targetCriteriaG2);

                //creates a fresh clone of the raw data table
                targetedData = new DataTable();
                // Columns are added by name only, so they are string-typed and copied values are
                // stored as text. Medium converts them back with Convert.ToSingle, which parses
                // under the current culture.
                foreach (DataColumn c in project.RawData.Columns)
                {
                    targetedData.Columns.Add(c.ColumnName);
                }
                foreach (DataRow r in rows) {
                    targetedData.Rows.Add(r.ItemArray);
                }

                // The new table replaces the reference; tables obtained earlier from
                // TargetedDataG1 or TargetedDataG2 keep the old rows.
                if (firstTarget)
                    targetedDataG1 = targetedData;
                else
                    targetedDataG2 = targetedData;
                // All media are recalculated whichever group changed; Medium reads only
                // TargetedDataG1.
                foreach (var mw in mediaWorkdays.Values)
                {
                    mw.recalculate();
                }
                foreach (var mw in mediaWeekends.Values)
                {
                    mw.recalculate();
                }
                recalculateFieldStats();
            }
        }

        /// <summary>
        /// Only first-target statistics are recomputed, whichever group was reloaded.
        /// </summary>
        internal void recalculateFieldStats() {
            foreach (var df in fieldsProperties.Values)
                df.recalculateStatForFirstTarget();
        }
        /// <summary>
        /// Returns false on any exception from building or writing the workbook, including file
        /// errors, and true once the file has been written.
        /// </summary>
        public Boolean exportOptimizationResults( String path, Chart chart) {
            try
            {
                #region file propars


                var book = new HSSFWorkbook();
                var numberFormat = book.CreateCellStyle();
                var percentFormat = book.CreateCellStyle();
                numberFormat.DataFormat = 0;
                percentFormat.DataFormat = 9;
                var sheet = book.CreateSheet("Calculation results");
                var rowIndex = 0;

                #endregion
                #region fields setting 
                var row = sheet.CreateRow(rowIndex++);
                row.CreateCell(0).SetCellValue("Report generated");
                row.CreateCell(1).SetCellValue(DateTime.Now.ToString("HH:mm:ss  dd.MM.yyyy"));


                row = sheet.CreateRow(rowIndex++);
                row.CreateCell(0).SetCellValue("Total population cases");
                row.CreateCell(1).SetCellValue(project.RawData.Rows.Count);
                row = sheet.CreateRow(rowIndex++);
                row.CreateCell(0).SetCellValue("Target group criterion 1: ");
                row.CreateCell(1).SetCellValue(targetCriteriaG1);
                row = sheet.CreateRow(rowIndex++);
                row.CreateCell(0).SetCellValue("Target group criterion 2: ");
                row.CreateCell(1).SetCellValue(targetCriteriaG2);


                row = sheet.CreateRow(rowIndex++);
                row.CreateCell(0).SetCellValue("Target 1 population cases");
                row.CreateCell(1).SetCellValue( targetedDataG1.Rows.Count);
                // Share of all raw cases; 250 of 1000 gives 0.25. The float multiply avoids
                // integer division, and an empty raw table yields NaN rather than an exception.
                row.CreateCell(2).SetCellValue(targetedDataG1.Rows.Count * 1.0f / project.RawData.Rows.Count);
                row.GetCell(2).CellStyle =percentFormat;
                row = sheet.CreateRow(rowIndex++);
                row.CreateCell(0).SetCellValue("Target 2 population cases");
                row.CreateCell(1).SetCellValue(targetedDataG2.Rows.Count);
                row.CreateCell(2).SetCellValue(targetedDataG2.Rows.Count * 1.0f / project.RawData.Rows.Count);
                row.GetCell(2).CellStyle = percentFormat;
                row = sheet.CreateRow(rowIndex++);
                row.CreateCell(0).SetCellValue("Type of calculation");
                if (optimizationStructure != null) row.CreateCell(1).SetCellValue(optimizationStructure.optimType.ToString());
                row = sheet.CreateRow(rowIndex++);
                row.CreateCell(0).SetCellValue("Optimization precision");
                if (optimizationStructure != null) row.CreateCell(1).SetCellValue(Math.Round(optimizationPrecision,2));
                row = sheet.CreateRow(rowIndex++);
                row.CreateCell(0).SetCellValue("Reach frequency");
                // optFreq is the zero-based index into reachRel used below, so 0 is shown as 1,
                // followed by '+' in the next cell.
                if (optimizationStructure != null) row.CreateCell(1).SetCellValue(optimizationStructure.optFreq + 1);
                row.CreateCell(2).SetCellValue( "+");
                row = sheet.CreateRow(rowIndex++);
                row.CreateCell(0).SetCellValue("Total budget");
                if (optimizationStructure != null) row.CreateCell(1).SetCellValue(Math.Round(this.optimizationStructure.WeekStructs.Sum((y) => { return y.budget; }), 0));
                #endregion
                #region results of workdays and weekends
                for (int subCol = 0; subCol < 2; subCol++)
                {
                    // Weight arrays hold the workday media first and the weekend media after them,
                    // so ind offsets into the weekend half. With three media, weekend medium 1 is
                    // index 4.
                    int ind = subCol * Config.getInstance().MEDIA.Length;
                    // The weekly budget is split by days, 5/7 for workdays and 2/7 for weekends;
                    // 700 becomes 500 and 200.
                    float mod = 5.0f / 7;
                    if (subCol == 1) mod = 2.0f / 7;
                    // The first row created is left empty as a spacer; the second carries the
                    // block title.
                    row = sheet.CreateRow(rowIndex++);
                    row = sheet.CreateRow(rowIndex++);
                    if (subCol == 0)
                    {
                        row.CreateCell(0).SetCellValue("Workdays");
                    }
                    else
                    {
                        row.CreateCell(0).SetCellValue("Weekends");
                    }
                    var colIndex = 2;
                    foreach (var medium in Config.getInstance().MEDIA)
                    {
                        // Each medium gets five columns (weight, amount, GRPs, min and max
                        // weight), and its name is merged across them on the title row.
                        for (int i = 0; i < 5; i++) row.CreateCell(colIndex + i);
                        row.GetCell(colIndex).SetCellValue(medium);
                        sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(rowIndex - 1, rowIndex - 1, colIndex, colIndex + 4));
                        colIndex += 5;

                    }
                    row = sheet.CreateRow(rowIndex++);
                    colIndex = 0;
                    row.CreateCell(colIndex++).SetCellValue("Week");
                    row.CreateCell(colIndex++).SetCellValue("Budget");
                    foreach (var medium in Config.getInstance().MEDIA)
                    {
                        row.CreateCell(colIndex++).SetCellValue("w");
                        row.CreateCell(colIndex++).SetCellValue("€w");
                        row.CreateCell(colIndex++).SetCellValue("rcps");
                        row.CreateCell(colIndex++).SetCellValue("minw");
                        row.CreateCell(colIndex++).SetCellValue("maxw");



                    }
                    for (int i = 0; i < optimizationStructure.WeekStructs.Length; i++)
                    {
                        colIndex = 0;
                        row = sheet.CreateRow(rowIndex++);
                        row.CreateCell(colIndex++).SetCellValue(i + 1);
                        row.CreateCell(colIndex++).SetCellValue(Math.Round(optimizationStructure.WeekStructs[i].budget * mod, 1));
                        for (int j = 0; j < Config.getInstance().MEDIA.Length; j++)
                        {
                            row.CreateCell(colIndex++).SetCellValue(optimizationStructure.WeekStructs[i].weight[j + ind]);
                            row.GetCell(colIndex - 1).CellStyle = percentFormat;
                            // Amount is the medium's weight times the day-adjusted weekly budget;
                            // a weight of 0.4 on 500 gives 200.
                            row.CreateCell(colIndex++).SetCellValue(Math.Round(optimizationStructure.WeekStructs[i].weight[j + ind] * optimizationStructure.WeekStructs[i].budget * mod, 1));
                            if (subCol == 0)
                            {
                                // GRPs come from the result curve's workday or weekend series for
                                // this medium and week.
                                row.CreateCell(colIndex++).SetCellValue(optimizationStructure.resultCurve.weeklyWrkGrps[Config.getInstance().MEDIA[j]][i]);
                            }
                            else
                            {
                                row.CreateCell(colIndex++).SetCellValue(optimizationStructure.resultCurve.weeklyWkndGrps[Config.getInstance().MEDIA[j]][i]);
                            }
                            row.GetCell(colIndex - 1).CellStyle = numberFormat;
                            row.CreateCell(colIndex++).SetCellValue(optimizationStructure.WeekStructs[i].minWeight[j + ind]);
                            row.GetCell(colIndex - 1).CellStyle = percentFormat;
                            row.CreateCell(colIndex++).SetCellValue(optimizationStructure.WeekStructs[i].maxWeight[j + ind]);
                            row.GetCell(colIndex - 1).CellStyle = percentFormat;
                        }

                    }

                }
                #endregion
                #region results for daily grps and reach

                row = sheet.CreateRow(rowIndex++);
                row = sheet.CreateRow(rowIndex++);
                int colIndex2 = 1;
                // Two merged header groups, reach then RCPs, each spanning MEDIA.Length+1 columns
                // from column 1 onward.
                for (int z = 0; z < 2; z++)
                {
                    for (int i = 0; i < Config.getInstance().MEDIA.Length + 1; i++) row.CreateCell(colIndex2 + i);
                    if (z == 0)
                    {
                        row.GetCell(colIndex2).SetCellValue("Reach " + (optimizationStructure.optFreq + 1) + "+");
                    }
                    else
                    {
                        row.GetCell(colIndex2).SetCellValue("RCPs");
                    }
                    sheet.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(rowIndex - 1, rowIndex - 1, colIndex2, colIndex2 + Config.getInstance().MEDIA.Length));
                    colIndex2 += Config.getInstance().MEDIA.Length + 1;
                }
                row = sheet.CreateRow(rowIndex++);
                colIndex2 = 0;
                row.CreateCell(colIndex2++).SetCellValue("Day");
                foreach (var medium in optimizationStructure.resultCurve.curvesPerMedia.Keys)
                {
                    row.CreateCell(colIndex2++).SetCellValue(medium);
                }
                foreach (var medium in optimizationStructure.resultCurve.curvesPerMedia.Keys)
                {
                    row.CreateCell(colIndex2++).SetCellValue(medium);
                }
                // One row per day of the period, weeks*7 rows, with reach at the chosen frequency
                // and then GRPs per medium. Columns follow the key order of curvesPerMedia,
                // matching the header row.
                for (int i = 0; i < weeks * 7; i++)
                {
                    row = sheet.CreateRow(rowIndex++);
                    colIndex2 = 0;
                    row.CreateCell(colIndex2++).SetCellValue(i + 1);

                    foreach (var medium in optimizationStructure.resultCurve.curvesPerMedia.Keys)
                    {
                        row.CreateCell(colIndex2++).SetCellValue(Math.Round(optimizationStructure.resultCurve.curvesPerMedia[medium].reachRel[optimizationStructure.optFreq][i], 2));
                        row.GetCell(colIndex2 - 1).CellStyle = numberFormat;


                    }
                    foreach (var medium in optimizationStructure.resultCurve.curvesPerMedia.Keys)
                    {
                        row.CreateCell(colIndex2++).SetCellValue(Math.Round(optimizationStructure.resultCurve.curvesPerMedia[medium].grpsRel[i], 2));
                        row.GetCell(colIndex2 - 1).CellStyle = numberFormat;
                    }


                }
                #endregion
                #region outputing structures
                // The chart is rendered into memory and stored in the workbook, and the anchor
                // places it by cell positions on the sheet.
                using (var ms = new MemoryStream())
                {
                    chart.SaveImage(ms, ChartImageFormat.Png);

                    // The chart is rendered and registered as a PNG picture.
                    var pictureIdx = book.AddPicture(ms.ToArray(), NPOI.SS.UserModel.PictureType.PNG);

                    var patriarch = sheet.CreateDrawingPatriarch();
                    var anchor = new HSSFClientAnchor(0, 0, 0, 0, 15, 24, 32, 43);
                    anchor.AnchorType = (NPOI.SS.UserModel.AnchorType)1;
                    patriarch.CreatePicture(anchor, pictureIdx);
                }


            // Widths are in 1/256ths of a character, so the first two columns are 22 characters
            // wide and the next 30 are 6.
            sheet.SetColumnWidth(0, 256 * 22);
            sheet.SetColumnWidth(1, 256 * 22);
            for (int i = 0; i < 30; i++)
            {
                sheet.SetColumnWidth(i + 2, 256 * 6);
            }

            // FileMode.Create overwrites any existing file at path.
            using (var file = new FileStream(path, FileMode.Create))
                book.Write(file);
                #endregion
        } catch (Exception)
            {
                return false;
            }
            return true;
        }

        public String WeightAllocation {
            get { return weightAllocation; }
            set {
                // Changing the mode recomputes the media's slot weights through
                // recalculateReachStuff.
                weightAllocation = value;
                this.recalculateReachStuff();
            }
        }

        /// <summary>
        /// Acts on project.ActiveMix rather than on this instance. It recalculates both day types
        /// of each configured medium and then, if a result curve exists, calls its
        /// setStaticSelection.
        /// </summary>
        public void recalculateReachStuff() {
            // pre prepocet targeted kazdeho media zvlast
            foreach (var medium in Config.getInstance().MEDIA)
            {
                project.ActiveMix.MediaWeekends[medium].recalculate();
                project.ActiveMix.MediaWorkdays[medium].recalculate();
            }

            //experimental re-set of the premium items!!
            if (project.ActiveMix.optimizationStructure.resultCurve != null)
            {
                project.ActiveMix.optimizationStructure.resultCurve.setStaticSelection();
            }
        }

        public int DefaultStandardDevPerc
        {
            get { return defaultStandardDevPerc; }
            // Setting it triggers the same media recalculation as changing WeightAllocation.
            set { defaultStandardDevPerc = value; this.recalculateReachStuff(); }
        }

        // gettery a settery cien a efektivity GRP
        public float getGrpPrice(String medium) {
            // Throws KeyNotFoundException for a name not in the dictionary, while setGrpPrice adds
            // a new key instead.
            return grpPrices[medium];
        }

        public void setGrpPrice(String medium, float val) {
            grpPrices[medium] = val;
        }

        public float getGrpEfficiency(String medium) {
            return grpEfficiency[medium];
        }

        public void setGrpEfficiency(String medium, float val) {
            grpEfficiency[medium] = val;
        }
    }
}
