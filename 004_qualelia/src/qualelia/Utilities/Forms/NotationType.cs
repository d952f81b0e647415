namespace qualelia.Utilities.Forms
{
    /// <summary>
    /// How FormattedNumericUpDown writes its value: plain decimal, scientific, or whichever of the
    /// two FormatToBestNotation picks.
    /// </summary>
    public enum NotationType
    {
        Decimal,
        Scientific,
        Best
    }
}
