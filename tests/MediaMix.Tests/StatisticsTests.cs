/*
 * Checks the statistics classes directly: StatAverages with no mix, LinearRegression on exact,
 * noisy and unsolvable inputs, and StatVenn on the shared survey. The regression takes y per
 * observation, x laid out as [variable, observation], and a weight per observation. It reports
 * success as a bool rather than by throwing.
 */
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using MediaMix;
using Statistics;
using Xunit;

namespace MediaMix.Tests
{
    public class StatisticsTests
    {
        [Fact]
        public void AveragesWithoutMixHaveNoOutput()
        {
            // With no mix there is nothing to average, so dataOutput gives null while
            // graphicOutput still clears the series it is handed.
            var stat = new StatAverages(null, new string[0]);
            Assert.Null(stat.dataOutput());
            var chart = new Chart();
            chart.Series.Add(new Series("old"));
            stat.graphicOutput(chart);
            Assert.Empty(chart.Series);
        }

        [Fact]
        public void RegressionRecoversKnownCoefficients()
        {
            double[] units = { 1, 2, 3, 4, 5, 7 };
            double[,] x = new double[2, units.Length];
            double[] y = new double[units.Length];
            double[] w = new double[units.Length];
            for (int i = 0; i < units.Length; i++)
            {
                x[0, i] = units[i];
                // A row of constant 1s acts as the intercept term, so Coefficients[1] comes out as
                // the 3.
                x[1, i] = 1;
                y[i] = 2.5 * units[i] + 3;
                w[i] = 1;
            }
            var regression = new LinearRegression();
            Assert.True(regression.Regress(y, x, w));
            Assert.Equal(2.5, regression.Coefficients[0], 6);
            Assert.Equal(3, regression.Coefficients[1], 6);
            Assert.Equal(y, regression.CalculatedValues.Select(v => System.Math.Round(v, 6)));
            // CorrelationCoefficient is used as R square here, and an exact line gives 1.
            Assert.Equal(1, regression.CorrelationCoefficient, 6);

            // a noisy fit: R square below 1 and F from it
            y[2] += 1;
            y[4] -= 1;
            Assert.True(regression.Regress(y, x, w));
            double r2 = regression.CorrelationCoefficient;
            Assert.InRange(r2, 0.8, 0.9999);
            // Six observations and two coefficients leave 6 − 2 = 4 residual degrees of freedom,
            // and the one non-constant variable gives 1 for the numerator.
            Assert.Equal((r2 / 1) / ((1 - r2) / 4), regression.FisherF, 6);
        }

        [Fact]
        public void RegressionRefusesWhatItCannotSolve()
        {
            // One instance is reused across all three calls, and each call is refused for its own
            // reason.
            var regression = new LinearRegression();
            double[] y = { 1, 2, 3 };
            double[] w = { 1, 1, 1 };
            // the second variable is twice the first
            Assert.False(regression.Regress(y, new double[,] { { 1, 2, 3 }, { 2, 4, 6 } }, w));
            // no variable checked
            Assert.False(regression.Regress(y, new double[0, 3], w));
            // no more observations than variables
            Assert.False(regression.Regress(y, new double[,] { { 1, 2, 4 }, { 1, 1, 1 }, { 0, 5, 1 } }, w));
        }

        [Fact]
        public void VennKeepsSharesAboveItsThreshold()
        {
            var mix = Survey.project("A").ActiveMix;
            // male 0.5, north 0.35, male and north 0.175
            var venn = new StatVenn(mix, new[] { "gender.male", "region.north" }, 0.2f);
            // The 0.175 overlap is below 0.2 and is dropped, and the remaining shares are listed
            // from smallest to largest.
            Assert.Equal(new[] { "region.north", "gender.male" }, venn.data.Select(d => d.name));

            venn = new StatVenn(mix, new[] { "gender.male", "region.north" }, 0.1f);
            // At 0.1 the overlap is kept, named by joining its fields with '+', and it comes first
            // as the smallest share.
            Assert.Equal(new[] { "gender.male+region.north", "region.north", "gender.male" }, venn.data.Select(d => d.name));
            Assert.Equal(0.175f, venn.data[0].value, 5);
        }
    }
}
