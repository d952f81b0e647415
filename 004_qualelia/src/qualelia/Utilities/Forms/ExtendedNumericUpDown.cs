/*
 * A NumericUpDown whose setters clamp values into the range instead of letting the Value setter
 * reject them.
 */
using System;
using System.Windows.Forms;

namespace qualelia.Utilities.Forms
{
    public class ExtendedNumericUpDown : NumericUpDown
    {
        public decimal LimitValue(decimal newValue)
        {
            // With Minimum 0 and Maximum 100, 150 becomes 100 and -5 becomes 0.
            if (newValue < Minimum) newValue = Minimum;
            if (newValue > Maximum) newValue = Maximum;

            return newValue;
        }

        public void SetValue(decimal newValue)
        {
            Value = LimitValue(newValue);
        }

        public void SetValue(int newValue)
        {
            var newDecimalValue = Convert.ToDecimal(newValue);
            Value = LimitValue(newDecimalValue);
        }

        public void SetValue(double newValue)
        {
            // Convert.ToDecimal throws for NaN, infinity or magnitudes beyond decimal's range
            // before any clamping happens.
            var newDecimalValue = Convert.ToDecimal(newValue);
            Value = LimitValue(newDecimalValue);
        }
    }
}
