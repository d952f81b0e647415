/*
 * Holds one axis tick with a label fixed at construction and a pixel position computed on demand.
 */
using System;

namespace qualelia.CaptureCAM.Utility
{
    public class ScaleTick
    {
        public double Value { get; set; }
        public string LabelText { get; private set; }
        public bool ShowTick { get; set; }
        public int Position { get; private set; }

        private readonly int _precision;
        private readonly string _uom;

        private const int PIXEL_LIMIT = 1 << 14;

        public ScaleTick(double value, int precision, string UOM)
        {
            Value = value;
            _precision = precision;
            _uom = UOM;
            UpdateLabelText();
            ShowTick = true;
        }

        public void CalculatePosition(double min, double max, int pixMin, int pixMax)
        {
            // Maps Value linearly onto the pixel span and clamps it to ±PIXEL_LIMIT: value 10 on
            // 0..40 over 0..400 pixels gives 100.
            Position = Math.Min(PIXEL_LIMIT, Math.Max((int)Math.Floor((Value - min) * (pixMax - pixMin) / (max - min)) + pixMin, -PIXEL_LIMIT));
        }

        private void UpdateLabelText()
        {
            // Precision 2 builds "{0:f2} {1}", so 12.5 with unit "V" reads "12.50 V".
            LabelText = string.Format(string.Format("{{0:f{0}}} {{1}}", _precision), Value, _uom);
        }
    }
}
