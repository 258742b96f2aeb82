/*
 * Exercises a mix's optimizer on a two-week plan from project A in which only TV has a reach
 * field. plan sets the weeks, the budgets and two weight limits. The tests run a reach
 * maximization on two budgets and check the limits. They check the contact counts for rating
 * points that don't split evenly into days. They also check the layout of the exported workbook
 * and its embedded chart.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using MediaMix;
using NPOI.HSSF.UserModel;
using Xunit;

namespace MediaMix.Tests
{
    public class OptimizerTests
    {
        /// <summary>
        /// Weight arrays hold the workday media at 0..media-1 and the weekend media at
        /// media..2*media-1.
        /// </summary>
        private static int media = Config.getInstance().MEDIA.Length;

        /// <summary>
        /// A two-week plan where only TV's reach field reaches anybody.
        /// </summary>
        private static Mix plan(float budget)
        {
            var mix = Survey.project("A").ActiveMix;
            mix.MediaWorkdays["TV"].ReachField = "tv.reach";
            mix.MediaWeekends["TV"].ReachField = "tv.reach";
            mix.Weeks = 2;
            var os = mix.optimizationStructure;
            // each week is set on its own, the first one while the second is still new
            for (int i = 0; i < 2; i++)
            {
                var ws = new WeekStruct();
                ws.budget = budget;
                os.setWeekStruct(i, ws);
            }
            // limits: TV on workdays at most 0.7, Print on weekends at least 0.2
            os.WeekStructs[0].maxWeight[0] = 0.7f;
            // media + 2 falls in the weekend half: with 4 media it is index 6.
            os.WeekStructs[0].minWeight[media + 2] = 0.2f;
            return mix;
        }

        private static void assertPlanKeepsLimits(OptimizationStruct os)
        {
            foreach (var ws in os.WeekStructs)
            {
                for (int half = 0; half < 2; half++)
                {
                    // Half 0 holds the workday weights and half 1 the weekend weights. Each half
                    // must sum to 1 within three decimals and peak at its first medium.
                    var weights = ws.weight.Skip(half * media).Take(media).ToArray();
                    Assert.Equal(1f, weights.Sum(), 3);
                    Assert.Equal(weights.Max(), weights[0]);
                }
                for (int j = 0; j < ws.weight.Length; j++)
                    Assert.InRange(ws.weight[j], ws.minWeight[j] - 0.001f, ws.maxWeight[j] + 0.001f);
            }
        }

        [Fact]
        public void MaximizedPlanKeepsLimitsAndFavoursTheMediumThatReaches()
        {
            var os = plan(70000).optimizationStructure;
            os.optimType = OptimizationStruct.OPTIM_TYPE.REACH_MAXIMIZATION;
            os.maximizeReach();
            assertPlanKeepsLimits(os);
            Assert.True(os.resultCurve.totalKPlustReach > 0);

            // a second search, on a smaller budget, finds a full plan again
            foreach (var ws in os.WeekStructs)
                ws.budget = 40000;
            // The weights found by the first search stay in place, and the second search starts
            // from them.
            os.maximizeReach();
            assertPlanKeepsLimits(os);
        }

        [Fact]
        public void RatingPointsThatDoNotSplitEvenlyIntoDaysStillReach()
        {
            // 14 workday GRPs of TV in week 1 are 2.8 a day: 1.12 contacts a day among the 40 respondents
            var os = plan(14700 * 7 / 5).optimizationStructure;
            os.WeekStructs[0].weight[0] = 1;
            os.calculate(-1, 10, false);
            Assert.Equal(5, os.resultCurve.curvesPerMedia["TV"].grpsAbs[4]);

            // the search recomputes the totals alone
            os.calculate(0, 10, true);
            Assert.Equal(5, os.resultCurve.curvesPerMedia["Total"].grpsAbs[4]);
        }

        [Fact]
        public void ExportWritesTheWorkbook()
        {
            var mix = plan(70000);
            var os = mix.optimizationStructure;
            os.WeekStructs[0].weight[0] = 1;
            os.WeekStructs[1].weight[media] = 1;
            // The edited week 2 object is passed back in through setWeekStruct.
            os.setWeekStruct(1, os.WeekStructs[1]);
            os.calculate(-1, 10, false);

            var chart = new Chart();
            // Without a chart area the stub chart clears its image and draws nothing.
            chart.ChartAreas.Add("ChartArea1");
            var series = new Series("Total");
            series.Points.Add(10);
            chart.Series.Add(series);
            var path = Path.Combine(Survey.folder(), "plan.xls");
            // The test requires true, then reads the .xls back with NPOI's HSSF.
            Assert.True(mix.exportOptimizationResults(path, chart));

            HSSFWorkbook book;
            using (var file = File.OpenRead(path))
                book = new HSSFWorkbook(file);
            var sheet = book.GetSheet("Calculation results");
            Assert.Equal("Report generated", sheet.GetRow(0).GetCell(0).StringCellValue);
            // Row and cell indices are zero-based.
            Assert.Equal(40, sheet.GetRow(1).GetCell(1).NumericCellValue);
            Assert.Equal(0.05, sheet.GetRow(7).GetCell(1).NumericCellValue);
            // the workday table: a header, then a row per week with its money
            Assert.Equal("Workdays", sheet.GetRow(11).GetCell(0).StringCellValue);
            Assert.Equal("Week", sheet.GetRow(12).GetCell(0).StringCellValue);
            Assert.Equal(1, sheet.GetRow(13).GetCell(0).NumericCellValue);
            // Week 1 puts its whole budget on the first workday medium, and the row shows 70000 *
            // 5 / 7 = 50000.
            Assert.Equal(50000, sheet.GetRow(13).GetCell(1).NumericCellValue, 0);
            Assert.Equal(50000, sheet.GetRow(13).GetCell(3).NumericCellValue, 0);
            Assert.Equal(2, sheet.GetRow(14).GetCell(0).NumericCellValue);
            var picture = book.GetAllPictures().Cast<HSSFPictureData>().Single();
            Assert.Equal("png", picture.SuggestFileExtension());
            // 0x89 is the first byte of the PNG signature, so the single picture is a PNG.
            Assert.Equal(0x89, picture.Data[0]);
        }
    }
}
