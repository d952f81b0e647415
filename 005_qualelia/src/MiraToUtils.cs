namespace qualelia
{
    /// <summary>
    /// The sizes that are supported as icon sizes.
    /// </summary>
    public enum MiraToStandardResolutions
    {
        /// <summary>
        /// Values are pixel edge lengths; GetNearestAvailableImageSize reads them through
        /// Enum.GetValues, so adding a member adds a selectable size, which needs matching embedded
        /// PNGs.
        /// </summary>
        Small = 16,
        Medium = 24,
        Large = 32,
        Huge = 64
    }

    /// <summary>
    /// Different ways to load an icon
    /// <list type="bullet">
    /// <item>
    /// <description><see cref="NearestAvailableSize"/> will not scale the icon and simply return the nearest available size icon.</description>
    /// </item>
    /// <item>
    /// <description><see cref="ScaleToRequestedSize"/> will scale the icon to the requested size.</description>
    /// </item>
    /// </list>
    /// </summary>
    public enum MiraToScalingModes
    {
        /// <summary>
        /// NearestAvailableSize is the zero value, so it is the default for an uninitialized field.
        /// </summary>
        NearestAvailableSize,
        ScaleToRequestedSize
    }
}
