/*
 * Chooses evenly spaced, round tick values for a chart axis and works out label positions that
 * stay within the plot width. CalculateTicks builds ScaleTick objects carrying formatted labels;
 * CalcLabelPos centres a label on a pixel and clamps it to the edges.
 */
using System;
using System.Collections.Generic;

namespace qualelia.CaptureCAM.Utility
{
    public static class AxisCalculator
    {
        public static bool CalculateTicks(double min, double max, string UOM, out List<ScaleTick> ticks, out double tickPercentage, out int iStart)
        {
            if (min > max)
            {
                double swap = max;
                max = min;
                min = swap;
            }

            // A zero range has no spacing to divide, so no ticks are made and false is returned.
            if (min == max)
            {
                iStart = 0;
                tickPercentage = 0;
                ticks = null;
                return false;
            }

            double niceInterval = 1.0;
            double range = max - min;
            int integerRangeMagnitude = (int)Math.Floor(Math.Log10(range));
            double significand = range / Math.Pow(10, integerRangeMagnitude);
            // This leaves niceInterval equal to 10^magnitude: a range of 37 gives magnitude 1,
            // significand 3.7 and interval 10.
            niceInterval *= (range / significand);
            
            int niceIntervalPrecision = 1 - integerRangeMagnitude;

            if (significand <= 1.25) niceInterval *= 0.1;
            else if (significand < 2.5)
            {
                niceInterval *= 0.25;
                niceIntervalPrecision++;
            }
            else if (significand < 6) niceInterval *= 0.5;
            else
            {
                niceIntervalPrecision--;
            }

            niceIntervalPrecision = Math.Max(0, niceIntervalPrecision);

            double niceStart = niceInterval * Math.Ceiling(min / niceInterval);

            ticks = new List<ScaleTick>();

            for (double i = niceStart; i <= max; i += niceInterval)
            {
                var tick = new ScaleTick(i, niceIntervalPrecision, UOM);
                ticks.Add(tick);
            }

            tickPercentage = (float)(niceInterval / (max - min));
            if (niceInterval != 0)
                iStart = (int)Math.Ceiling(min / niceInterval);
            else
                iStart = 0;

            return true;
        }

        public static int CalcLabelPos(int pos, int textsize, int pixelrange, bool allowNegativePos)
        {
            if (pos - textsize / 2 < 0)
            {
                if (!allowNegativePos)
                    return 0;
                else
                    return pos - textsize / 2;
            }

            if (pixelrange - pos < textsize/2)
                return pixelrange - textsize;

            return pos - textsize/2;
        }
    }
}
