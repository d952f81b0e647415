/*
 * Shows a numeric up-down value in plain decimal, scientific or automatically chosen notation, and
 * reads typed input back into Value. The Text setter ignores the string it is given and formats
 * Value by the current notation, so every refresh of the edit text goes through Format. In-range
 * plain decimals are applied while typing, and Enter or losing focus commits the text with
 * exponent support and clamping.
 */
using System;
using System.Globalization;
using System.Threading;

namespace qualelia.Utilities.Forms
{
public class FormattedNumericUpDown : ExtendedNumericUpDown
{
    /// <summary>
    /// Captured once when the class is first used, so later culture changes on the thread do not
    /// reach this separator or the parse format.
    /// </summary>
    private static readonly NumberFormatInfo nfi = Thread.CurrentThread.CurrentCulture.NumberFormat;

        private NotationType notation;
        public NotationType Notation { get { return notation; } set { notation = value; UpdateEditText(); } } 
        public FormattedNumericUpDown() : base() 
        { 
            notation = NotationType.Best; 
        }

        public override string Text 
        {
            get { return base.Text; }
            set { base.Text = Hexadecimal ? value : Format(Value, notation); }
        }

        public static string FormatToDecimalNotation(decimal value)
        {
            string result = value.ToString();
            // Gets rid of trailing zeroes
            if (result.Contains(nfi.NumberDecimalSeparator))
            {
                // Trimming happens only when a separator is present, so integers such as 100 keep
                // their zeroes; 12.500 becomes 12.5 and 3.000 becomes 3.
                result = result.TrimEnd('0');
                // In the special case we get rid of the decimal separator as well
                if (result.EndsWith(nfi.NumberDecimalSeparator))
                    result = result.Remove(result.Length - 1);
            }                          
            return result;
        }

        public static string FormatToScientificNotation(decimal value)
        {
            string roughResult = value.ToString("e27"); // 28 significant digits
            string unscaledPart = roughResult.Substring(0, roughResult.IndexOf('e'));
            unscaledPart = unscaledPart.TrimEnd('0'); // "Cut" trailing zeroes
            // In the special case we get rid of the decimal separator as well
            if (unscaledPart.EndsWith(nfi.NumberDecimalSeparator))
                unscaledPart = unscaledPart.Remove(unscaledPart.Length - 1);
            string scalingPart = roughResult.Substring(roughResult.IndexOf('e') + 1);
            // A decimal's exponent stays within plus or minus 28, so the three-digit exponent
            // always starts with 0 and this leaves two digits: 1234.5 gives 1.2345e+03, and 0
            // gives 0e+00.
            if (scalingPart[1] == '0')
                scalingPart = scalingPart.Remove(1, 1); // "Cut" single zeroes (e.g. e-05)
            return unscaledPart + "e" + scalingPart;
        }

        public static string FormatToBestNotation(decimal value)
        {            
            decimal absValue = Math.Abs(value);
            // The constructed value is 1 scaled by 10^-5, that is 0.00001; nonzero magnitudes
            // below it or at least 1000000 use scientific form, so 0.000001 shows as 1e-06 while 0
            // and 0.5 stay decimal.
            if (((absValue < new decimal(1, 0, 0, false, 5)) && absValue != decimal.Zero) ||
                (absValue >= new decimal(1000000)))
                return FormatToScientificNotation(value);
            return FormatToDecimalNotation(value);
        }

        public static string Format(decimal value, NotationType notation)
        {
            if (notation == NotationType.Decimal) return FormatToDecimalNotation(value);
            if (notation == NotationType.Scientific) return FormatToScientificNotation(value);
            return FormatToBestNotation(value);
        }

        private static bool Parse(string s, out decimal newValue)
        {
            newValue = default(decimal);
            bool success = true;
            // The Any style accepts exponents, thousands separators and currency symbols; any
            // exception yields false with newValue left at zero.
            try { newValue = decimal.Parse(s, NumberStyles.Any, nfi); }
            catch { success = false; }
            return success;
        }

        private void TryParse()
        {
            if (Parse(Text, out var parsedValue))
            {
                // Out-of-range input is clamped rather than rejected; unparsable text leaves Value
                // unchanged.
                if (parsedValue < Minimum) { Value = Minimum; return; }
                if (parsedValue > Maximum) { Value = Maximum; return; }
                Value = parsedValue;
            }
        }

        protected override void OnTextBoxKeyDown(object source, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return && UserEdit)
                TryParse();
            base.OnTextBoxKeyDown(source, e);
        }

        protected override void OnTextBoxKeyPress(object source, System.Windows.Forms.KeyPressEventArgs e)
        {
            // In Scientific and Best notation an 'e' keypress skips the base handler, so any key
            // filtering there does not apply to it.
            if (notation == NotationType.Decimal || e.KeyChar != 'e')
                base.OnTextBoxKeyPress(source, e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            TryParse();
            base.OnLostFocus(e);
        }

        private bool bTyping;
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (UserEdit)
            {
                decimal newValue;
                // The default parse style allows no exponent, so text like 1e-3, or an
                // out-of-range number, waits for Enter or focus loss to be applied.
                if (decimal.TryParse(Text, out newValue))
                    if (newValue >= Minimum && newValue <= Maximum)
                    {
                        bTyping = true;
                        Value = newValue;
                        bTyping = false;
                    }
            }
        }
        protected override void UpdateEditText()
        {
            // Set while OnTextChanged assigns Value, so the refresh that the assignment causes
            // does not overwrite the text being typed.
            if (bTyping)
                return;
            base.UpdateEditText();
        }

        protected override void OnValidated(EventArgs e)
        {
            UpdateEditText();
            base.OnValidated(e);
        }
    }
}
