/*
 * Applies typed text to Value as soon as it parses as a decimal within Minimum and Maximum, while
 * a flag blocks the edit-text refresh that the Value change would cause, so the text stays as
 * typed; validation then refreshes it.
 */
using System;

namespace qualelia.Utilities.Forms
{
public class ImmediateNumericUpDown : ExtendedNumericUpDown
{
    private bool bTyping;

    public ImmediateNumericUpDown()
    {
    }

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        if (UserEdit)
        {
            decimal newValue;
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
