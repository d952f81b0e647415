/*
 * Keeps a running mean and population variance with Welford's update, so no samples are stored;
 * with no values added, Mean, Variance and StdDev are all zero.
 */
using System;

namespace qualelia.CaptureCAM.Utility
{
    public class StdDevCalculator
    {
        public double Mean { get; private set; } = 0.0;

        private int count = 0;

        private double meanSqr = 0.0;

        public double Variance => meanSqr / Math.Max(count, 1);
        

        public double StdDev => Math.Sqrt(Variance);
        

        public void AddValue(double val)
        {
            count++;
            double delta = val - Mean;
            Mean += delta / count;
            meanSqr += delta * (val - Mean);
        }
    }
}
