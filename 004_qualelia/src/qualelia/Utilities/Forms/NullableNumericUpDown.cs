/*
 * Lets a numeric up-down hold no value: a nullable double is kept beside the base decimal, empty
 * typed text sets it to null, and parsable in-range text is applied as typed. While it is null,
 * edit-text refreshes are skipped, so the box stays blank.
 */
using System;
using System.Windows.Forms;

namespace qualelia.Utilities.Forms
{
public class NullableNumericUpDown : NumericUpDown
{
    /// <summary>
    /// Null means empty; the base Value keeps its last number because a decimal cannot be null.
    /// </summary>
    private double? _value;
    private bool bTyping;

    public NullableNumericUpDown()
    {
    }

    public new double? Value
    {
        get { return _value; }
        set
        {
            _value = value;
            if (value != null)
            {
                base.Value = (decimal)value;
                // Typed text stays as typed; it has already been taken as the value.
                if (!bTyping)
                    Text = Value.ToString();
                else
                    UserEdit = false;
            }
            else
                Text = "";
        }
    }

    protected override void OnValueChanged(EventArgs e)
    {
        // Any change of the base value overwrites the nullable copy, so a spin or a base
        // assignment ends a null state.
        _value = (double)base.Value;
        base.OnValueChanged(e);
    }

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        if (UserEdit)
        {
            var txt = Text;
            if (string.IsNullOrEmpty(txt))
            {
                bTyping = true;
                Value = null;
                bTyping = false;
            }
            else
            {
                double newValue;
                if (double.TryParse(txt, out newValue))
                    if ((decimal)newValue >= Minimum && (decimal)newValue <= Maximum)
                    {
                        bTyping = true;
                        Value = newValue;
                        bTyping = false;
                    }
            }
        }
    }

    protected override void UpdateEditText()
    {
        // Skipping the refresh while null keeps the base decimal from reappearing in an empty box.
        if (bTyping || _value == null)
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
