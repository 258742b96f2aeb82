using System;

namespace Statistics
{
    /// <summary>
    /// Weighted least squares with no intercept of its own: a constant term comes in as a
    /// variable whose observations are all 1.
    /// </summary>
    public class LinearRegression
    {
        private double[] coefficients;
        private double[] calculatedValues;
        private double correlationCoefficient;
        private double fisherF;

        public double[] Coefficients
        {
            get { return coefficients; }
        }

        public double[] CalculatedValues
        {
            get { return calculatedValues; }
        }

        // R square
        public double CorrelationCoefficient
        {
            get { return correlationCoefficient; }
        }

        public double FisherF
        {
            get { return fisherF; }
        }

        /// <summary>
        /// y and w hold one value per observation, x is [variables, observations]. Returns false
        /// when there is no variable, no more observations than variables, or the system is
        /// singular.
        /// </summary>
        public bool Regress(double[] y, double[,] x, double[] w)
        {
            int p = x.GetLength(0);
            int n = y.Length;
            if (p == 0 || n <= p)
                return false;

            // normal equations (X W X') b = X W y, as an augmented matrix
            double[,] a = new double[p, p + 1];
            for (int i = 0; i < p; i++)
            {
                for (int j = 0; j < p; j++)
                    for (int k = 0; k < n; k++)
                        a[i, j] += x[i, k] * w[k] * x[j, k];
                for (int k = 0; k < n; k++)
                    a[i, p] += x[i, k] * w[k] * y[k];
            }

            // Gaussian elimination with partial pivoting
            double scale = 0;
            for (int i = 0; i < p; i++)
                scale = Math.Max(scale, Math.Abs(a[i, i]));
            for (int c = 0; c < p; c++)
            {
                int pivot = c;
                for (int r = c + 1; r < p; r++)
                    if (Math.Abs(a[r, c]) > Math.Abs(a[pivot, c]))
                        pivot = r;
                if (Math.Abs(a[pivot, c]) <= 1e-10 * scale)
                    return false;
                for (int j = 0; j <= p; j++)
                {
                    double t = a[c, j];
                    a[c, j] = a[pivot, j];
                    a[pivot, j] = t;
                }
                for (int r = 0; r < p; r++)
                {
                    if (r == c)
                        continue;
                    double f = a[r, c] / a[c, c];
                    for (int j = c; j <= p; j++)
                        a[r, j] -= f * a[c, j];
                }
            }
            coefficients = new double[p];
            for (int i = 0; i < p; i++)
                coefficients[i] = a[i, p] / a[i, i];

            calculatedValues = new double[n];
            double sumW = 0, meanY = 0;
            for (int k = 0; k < n; k++)
            {
                for (int i = 0; i < p; i++)
                    calculatedValues[k] += coefficients[i] * x[i, k];
                sumW += w[k];
                meanY += w[k] * y[k];
            }
            meanY /= sumW;

            double residual = 0, total = 0;
            for (int k = 0; k < n; k++)
            {
                residual += w[k] * (y[k] - calculatedValues[k]) * (y[k] - calculatedValues[k]);
                total += w[k] * (y[k] - meanY) * (y[k] - meanY);
            }
            correlationCoefficient = 1 - residual / total;
            fisherF = (correlationCoefficient / (p - 1)) / ((1 - correlationCoefficient) / (n - p));
            return true;
        }
    }
}
