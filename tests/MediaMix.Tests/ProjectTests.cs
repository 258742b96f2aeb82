/*
 * Exercises a Project built on the 40-row survey from Survey.project. The tests cover loading and
 * resaving the CSV, building target-group rows from per-field targeting expressions, spreading a
 * medium's weight over its time-slot fields, and a full save and reload through Serializer. Each
 * test builds its own project in a fresh temporary folder, so no state passes between them.
 * Expected counts are either traced from the survey's generating formulas or recomputed over
 * RawData with Survey.count.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MediaMix;
using Xunit;

namespace MediaMix.Tests
{
    public class ProjectTests
    {
        [Fact]
        public void SurveyLoadsWithRangesAndBinaryFieldsAndSavesBack()
        {
            // With no names Survey.project adds no mix, and this test needs none.
            var project = Survey.project();
            Assert.Equal(40, project.RawData.Rows.Count);
            Assert.Equal(11, project.RawData.Columns.Count);
            // Age is 18 + (7i mod 45), so row 0 gives 18 and row 32 gives 18 + 44 = 62.
            Assert.Equal(18f, project.columnMin("age"));
            Assert.Equal(62f, project.columnMax("age"));
            Assert.True(project.isColumnBinary("gender.male"));
            Assert.False(project.isColumnBinary("income"));
            // tv.stdev is 0.5 in every row, so a column that never varies still counts as
            // non-binary when its value is not 0 or 1.
            Assert.False(project.isColumnBinary("tv.stdev"));

            var copy = Path.Combine(Survey.folder(), "copy.csv");
            project.saveData(copy);
            var before = project.RawData;
            // Reloading replaces RawData with a new table. ItemArray is compared cell by cell with
            // Equals, so a value read back as another numeric type would fail even if it printed
            // the same.
            project.loadProjectData(copy);
            Assert.NotSame(before, project.RawData);
            Assert.Equal(before.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName),
                project.RawData.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            for (int i = 0; i < before.Rows.Count; i++)
                Assert.Equal(before.Rows[i].ItemArray, project.RawData.Rows[i].ItemArray);
        }

        /// <summary>
        /// Both steps are needed: clearing only the flag later takes a field out of group 1 while
        /// its expression stays stored.
        /// </summary>
        private static void target(Mix mix, string field, string expression)
        {
            mix.FieldsProperties[field].TargetingExpressionG1 = expression;
            mix.FieldsProperties[field].TargetingFieldG1 = true;
        }

        [Fact]
        public void TargetFieldsBuildTheGroupRows()
        {
            // Naming mix A makes it active, so ActiveMix is the mix just added.
            var project = Survey.project("A");
            var mix = project.ActiveMix;

            // one plain field alone
            target(mix, "age", "{this}>=18 AND {this}<=30");
            Assert.Equal(Survey.count(project, v => v("age") >= 18 && v("age") <= 30), mix.TargetedDataG1.Rows.Count);

            // a group, a bounded numeric field and another group
            mix.FieldsProperties["age"].TargetingFieldG1 = false;
            target(mix, "gender.male", "{this}=1");
            // Income is 1000 + 37i, so 1100 to 1500.5 keeps rows 3 to 13. Male keeps the odd rows
            // and north keeps the multiples of 3, which leaves only rows 3 and 9. The count uses
            // >= and <=, so the range expression must include both ends.
            target(mix, "income", TargetExpressionBox.getRangeExpression(1100, 1500.5f));
            target(mix, "region.north", "{this}=1");
            Assert.Equal(Survey.count(project, v => v("gender.male") == 1 && v("income") >= 1100 && v("income") <= 1500.5f && v("region.north") == 1),
                mix.TargetedDataG1.Rows.Count);

            // two binary fields of one group are joined by OR; group 2 stays the whole population
            mix.FieldsProperties["income"].TargetingFieldG1 = false;
            mix.FieldsProperties["region.north"].TargetingFieldG1 = false;
            target(mix, "gender.female", "{this}=1");
            // Female comes first in the criteria although it was targeted second. Every row has
            // exactly one of the two set, so the OR keeps all 40.
            Assert.Equal(" ([gender.female]=1 OR [gender.male]=1)", mix.TargetCriteriaG1);
            Assert.Equal(40, mix.TargetedDataG1.Rows.Count);
            // No field is targeted for group 2, so it is left unfiltered.
            Assert.Equal(40, mix.TargetedDataG2.Rows.Count);
        }

        [Fact]
        public void TimeSlotWeightsFollowTheAllocation()
        {
            var project = Survey.project("A");
            var tv = project.ActiveMix.MediaWorkdays["TV"];
            tv.setTimeSlotField(0, "tv.morning");
            tv.setTimeSlotField(1, "tv.evening");
            // With two slot fields set under the default allocation, each gets an equal half, and
            // an unset slot weighs 0.
            Assert.Equal(0.5f, tv.getTimeSlotFieldWeight(0));
            Assert.Equal(0.5f, tv.getTimeSlotFieldWeight(1));
            Assert.Equal(0f, tv.getTimeSlotFieldWeight(2));

            project.ActiveMix.WeightAllocation = Constants.WEIGHT_ALLOCATION.SHARE_BASED.ToString();
            // Share-based weights follow each slot column's total. tv.morning is i mod 3, summing
            // to 13·1 + 13·2 = 39. tv.evening is 3 minus that, summing to 120 − 39 = 81, out of
            // 120 in all.
            Assert.Equal(39f / 120, tv.getTimeSlotFieldWeight(0), 5);
            Assert.Equal(81f / 120, tv.getTimeSlotFieldWeight(1), 5);

            project.ActiveMix.WeightAllocation = Constants.WEIGHT_ALLOCATION.MANUAL.ToString();
            tv.setTimeSlotFieldWeight(0, 0.9f);
            Assert.Equal(0.9f, tv.getTimeSlotFieldWeight(0));
            // a respondent's slot shares sum to 1
            Assert.Equal(1f, Enumerable.Range(0, 7).Sum(t => tv.getTimeSlotSpent(4, t)), 5);
        }

        [Fact]
        public void SaveThenLoadGivesTheSameProject()
        {
            var project = Survey.project("A", "B");
            var mix = project.Mixes["B"];
            mix.FieldsProperties["gender.male"].TargetingExpressionG1 = "{this}=1";
            mix.FieldsProperties["gender.male"].TargetingFieldG1 = true;
            mix.FieldsProperties["income"].TargetingExpressionG2 = "{this}>=1500 AND {this}<=2000";
            mix.FieldsProperties["income"].TargetingFieldG2 = true;
            mix.MediaWorkdays["TV"].ReachField = "tv.reach";
            mix.MediaWeekends["Radio"].setTimeSlotField(3, "tv.evening");
            // The optimization is run before saving so that its result curves exist to be compared
            // after the reload.
            mix.optimizationStructure.calculate(-1, 10, false);

            Serializer.SerializeProject(project.Name, project);
            // These run after saving to show that serializing leaves the live data and group 1's
            // 20 odd-numbered male rows as they were.
            Assert.Equal(40, project.RawData.Rows.Count);
            Assert.Equal(20, mix.TargetedDataG1.Rows.Count);
            // The project is loaded back by its name, the same key it was saved under.
            var loaded = Serializer.DeSerializeProject(project.Name);

            // The order of the mixes is kept, not only their names.
            Assert.Equal(new[] { "A", "B" }, loaded.Mixes.Keys.ToArray());
            var back = loaded.Mixes["B"];
            Assert.Equal(mix.TargetCriteriaG1, back.TargetCriteriaG1);
            Assert.Equal(mix.TargetCriteriaG2, back.TargetCriteriaG2);
            Assert.Equal(20, back.TargetedDataG1.Rows.Count);
            // Group 2 is income 1500 to 2000, rows 14 (1518) to 27 (1999), so 14 rows. The test
            // compares against the saved mix rather than a constant.
            Assert.Equal(mix.TargetedDataG2.Rows.Count, back.TargetedDataG2.Rows.Count);
            Assert.True(back.FieldsProperties["gender.male"].TargetingFieldG1);
            Assert.Equal("tv.reach", back.MediaWorkdays["TV"].ReachField);
            Assert.Equal("tv.evening", back.MediaWeekends["Radio"].getTimeSlotField(3));
            // The total curve holds one entry per day of the planned weeks.
            Assert.Equal(mix.Weeks * 7, back.optimizationStructure.resultCurve.curvesPerMedia["Total"].grpsAbs.Length);
            Assert.Equal(project.RawData.Rows.Count, loaded.RawData.Rows.Count);
            Assert.Equal(project.RawData.Rows[7].ItemArray, loaded.RawData.Rows[7].ItemArray);
        }
    }
}
