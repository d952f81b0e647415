using System.Drawing;
namespace qualelia
{
    public static partial class Icons
    {
        /// <summary>
        /// Icons for GUI purposes
        /// </summary>
        public static partial class Gui
        {
            /// <summary>
            /// Standard icons for GUI purposes
            /// </summary>
            public static partial class Standard
            {
                /// <summary>
                /// Image icons for GUI purposes from Assembly Stream
                /// </summary>
                public static partial class Images
                {
                    /// <summary>
                    /// Returns an Image object that represents a 'contrast' icon, with the specified <paramref name="size"/>
                    /// </summary>
                    public static System.Drawing.Image Contrast(int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // The string is the icon's file name and must match the one in the
                        // attribute on the standard-resolution overload below. Renaming only one
                        // of them leaves that overload and this one pointing at different
                        // resources. Only this overload lets the caller choose the scaling mode.
                        // No size-only overload exists for 'contrast', so a call with just a size
                        // binds here with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("setting_contrast", size, scalingMode);
                    }

                    /// <summary>
                    /// Gets the 'contrast' icon, from the predefined standard size, as an Image
                    /// </summary>
                    /// <remarks>
                    /// Predefined sizes are determined by enum <@link cref="MiraToStandardResolutions"/>
                    /// </remarks>
                    [Attributes.IconFileNameIdentifier("setting_contrast"), Attributes.StandardIcon]
                    public static System.Drawing.Image Contrast(MiraToStandardResolutions standardResolution)
                    {
                        // The enum is cast straight to int, so each MiraToStandardResolutions
                        // value must equal its pixel size. For example, a member defined as 32
                        // asks for a 32-pixel image. The scaling mode is fixed to
                        // NearestAvailableSize, so callers of this overload cannot ask for any
                        // other mode.
                        return AssemblyStreamHelper.GetGuiImage("setting_contrast", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Returns an Image object that represents a 'signal_tree_unfolded' icon, with the specified <paramref name="size"/>
                    /// </summary>
                    public static System.Drawing.Image SignalTree(int size = 16)
                    {
                        // A call with only a size, such as SignalTree(24), binds here and not to
                        // the two-parameter overload. C# prefers the candidate that fills in no
                        // omitted optional parameter. Both overloads pass NearestAvailableSize, so
                        // the result is the same either way. SignalTree() with no argument is
                        // served only by this overload, at 16 pixels.
                        return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Returns an Image object that represents a 'signal_tree_unfolded' icon, with the specified <paramref name="size"/>
                    /// </summary>
                    public static System.Drawing.Image SignalTree(int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is reached only when a scaling mode is passed explicitly.
                        // A size-only call resolves to the one-parameter overload above.
                        return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded", size, scalingMode);
                    }

                    /// <summary>
                    /// Gets the 'signal_tree_unfolded' icon, from the predefined standard size, as an Image
                    /// </summary>
                    /// <remarks>
                    /// Predefined sizes are determined by enum <@link cref="MiraToStandardResolutions"/>
                    /// </remarks>
                    [Attributes.IconFileNameIdentifier("signal_tree_unfolded"), Attributes.StandardIcon]
                    public static System.Drawing.Image SignalTree(MiraToStandardResolutions standardResolution)
                    {
                        // The cast relies on the enum values being pixel sizes. The file name must
                        // stay equal to the IconFileNameIdentifier value on this method.
                        return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Returns an Image object that represents a 'signal_tree_unfolded_hd' icon, with the specified <paramref name="size"/>
                    /// </summary>
                    public static System.Drawing.Image HDSignalTree(int size = 16)
                    {
                        // This is the default entry point for 'signal_tree_unfolded_hd'. With no
                        // argument it returns a 16-pixel image. A size-only call binds here, ahead
                        // of the overload with the optional scaling mode.
                        return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded_hd", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Returns an Image object that represents a 'signal_tree_unfolded_hd' icon, with the specified <paramref name="size"/>
                    /// </summary>
                    public static System.Drawing.Image HDSignalTree(int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is chosen only when a scaling mode is given. Otherwise it
                        // behaves like the one-parameter overload.
                        return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded_hd", size, scalingMode);
                    }

                    /// <summary>
                    /// Gets the 'signal_tree_unfolded_hd' icon, from the predefined standard size, as an Image
                    /// </summary>
                    /// <remarks>
                    /// Predefined sizes are determined by enum <@link cref="MiraToStandardResolutions"/>
                    /// </remarks>
                    [Attributes.IconFileNameIdentifier("signal_tree_unfolded_hd"), Attributes.StandardIcon]
                    public static System.Drawing.Image HDSignalTree(MiraToStandardResolutions standardResolution)
                    {
                        // Uses the same file name as the attribute above. Changing one without the
                        // other separates this overload from the rest of its group.
                        return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded_hd", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Returns an Image object that represents a 'signal_tree_unfolded_pda' icon, with the specified <paramref name="size"/>
                    /// </summary>
                    public static System.Drawing.Image PDASignalTree(int size = 16)
                    {
                        // A size-only call lands here. With no argument the size is 16.
                        return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded_pda", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Returns an Image object that represents a 'signal_tree_unfolded_pda' icon, with the specified <paramref name="size"/>
                    /// </summary>
                    public static System.Drawing.Image PDASignalTree(int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Reached only with an explicit scaling mode.
                        return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded_pda", size, scalingMode);
                    }

                    /// <summary>
                    /// Gets the 'signal_tree_unfolded_pda' icon, from the predefined standard size, as an Image
                    /// </summary>
                    /// <remarks>
                    /// Predefined sizes are determined by enum <@link cref="MiraToStandardResolutions"/>
                    /// </remarks>
                    [Attributes.IconFileNameIdentifier("signal_tree_unfolded_pda"), Attributes.StandardIcon]
                    public static System.Drawing.Image PDASignalTree(MiraToStandardResolutions standardResolution)
                    {
                        // The enum value is used directly as the pixel size, with
                        // NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded_pda", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Returns an Image object that represents a 'table_clock' icon, with the specified <paramref name="size"/>
                    /// </summary>
                    public static System.Drawing.Image HDTimePeriodTable(int size = 16)
                    {
                        // The method name differs from the file name 'table_clock'. Callers find
                        // it by the method name, while the resource is looked up by the string.
                        return AssemblyStreamHelper.GetGuiImage("table_clock", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Returns an Image object that represents a 'table_clock' icon, with the specified <paramref name="size"/>
                    /// </summary>
                    public static System.Drawing.Image HDTimePeriodTable(int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Reached only with an explicit scaling mode. The resource is
                        // 'table_clock', the same one used by the one-parameter overload.
                        return AssemblyStreamHelper.GetGuiImage("table_clock", size, scalingMode);
                    }

                    /// <summary>
                    /// Gets the 'table_clock' icon, from the predefined standard size, as an Image
                    /// </summary>
                    /// <remarks>
                    /// Predefined sizes are determined by enum <@link cref="MiraToStandardResolutions"/>
                    /// </remarks>
                    [Attributes.IconFileNameIdentifier("table_clock"), Attributes.StandardIcon]
                    public static System.Drawing.Image HDTimePeriodTable(MiraToStandardResolutions standardResolution)
                    {
                        // The attribute value and this string must both read 'table_clock'.
                        return AssemblyStreamHelper.GetGuiImage("table_clock", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Returns an Image object that represents a 'trash_bin' icon, with the specified <paramref name="size"/>
                    /// </summary>
                    public static System.Drawing.Image Trash(int size = 16)
                    {
                        // A size-only call binds here. With no argument the size is 16.
                        return AssemblyStreamHelper.GetGuiImage("trash_bin", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Returns an Image object that represents a 'trash_bin' icon, with the specified <paramref name="size"/>
                    /// </summary>
                    public static System.Drawing.Image Trash(int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Reached only with an explicit scaling mode.
                        return AssemblyStreamHelper.GetGuiImage("trash_bin", size, scalingMode);
                    }

                    /// <summary>
                    /// Gets the 'trash_bin' icon, from the predefined standard size, as an Image
                    /// </summary>
                    /// <remarks>
                    /// Predefined sizes are determined by enum <@link cref="MiraToStandardResolutions"/>
                    /// </remarks>
                    [Attributes.IconFileNameIdentifier("trash_bin"), Attributes.StandardIcon]
                    public static System.Drawing.Image Trash(MiraToStandardResolutions standardResolution)
                    {
                        // Uses the enum value as the pixel size. The file name matches the
                        // attribute.
                        return AssemblyStreamHelper.GetGuiImage("trash_bin", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Returns an Image object that represents a 'undo' icon, with the specified <paramref name="size"/>
                    /// </summary>
                    public static System.Drawing.Image Undo(int size = 16)
                    {
                        // A size-only call binds here. With no argument the size is 16.
                        return AssemblyStreamHelper.GetGuiImage("undo", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Returns an Image object that represents a 'undo' icon, with the specified <paramref name="size"/>
                    /// </summary>
                    public static System.Drawing.Image Undo(int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Reached only with an explicit scaling mode.
                        return AssemblyStreamHelper.GetGuiImage("undo", size, scalingMode);
                    }

                    /// <summary>
                    /// Gets the 'undo' icon, from the predefined standard size, as an Image
                    /// </summary>
                    /// <remarks>
                    /// Predefined sizes are determined by enum <@link cref="MiraToStandardResolutions"/>
                    /// </remarks>
                    [Attributes.IconFileNameIdentifier("undo"), Attributes.StandardIcon]
                    public static System.Drawing.Image Undo(MiraToStandardResolutions standardResolution)
                    {
                        // Uses the enum value as the pixel size. The file name matches the
                        // attribute.
                        return AssemblyStreamHelper.GetGuiImage("undo", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Returns an Image object that represents a 'upload' icon, with the specified <paramref name="size"/>
                    /// </summary>
                    public static System.Drawing.Image Upload(int size = 16)
                    {
                        // A size-only call binds here. With no argument the size is 16.
                        return AssemblyStreamHelper.GetGuiImage("upload", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Returns an Image object that represents a 'upload' icon, with the specified <paramref name="size"/>
                    /// </summary>
                    public static System.Drawing.Image Upload(int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Reached only with an explicit scaling mode.
                        return AssemblyStreamHelper.GetGuiImage("upload", size, scalingMode);
                    }

                    /// <summary>
                    /// Gets the 'upload' icon, from the predefined standard size, as an Image
                    /// </summary>
                    /// <remarks>
                    /// Predefined sizes are determined by enum <@link cref="MiraToStandardResolutions"/>
                    /// </remarks>
                    [Attributes.IconFileNameIdentifier("upload"), Attributes.StandardIcon]
                    public static System.Drawing.Image Upload(MiraToStandardResolutions standardResolution)
                    {
                        // Uses the enum value as the pixel size. The file name matches the
                        // attribute.
                        return AssemblyStreamHelper.GetGuiImage("upload", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Returns an Image object that represents a 'warning_yellow_filled' icon, with the specified <paramref name="size"/>
                    /// </summary>
                    public static System.Drawing.Image Warning(int size = 16)
                    {
                        // The method name differs from the file name 'warning_yellow_filled'. A
                        // size-only call binds here, and with no argument the size is 16.
                        return AssemblyStreamHelper.GetGuiImage("warning_yellow_filled", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Returns an Image object that represents a 'warning_yellow_filled' icon, with the specified <paramref name="size"/>
                    /// </summary>
                    public static System.Drawing.Image Warning(int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Reached only with an explicit scaling mode.
                        return AssemblyStreamHelper.GetGuiImage("warning_yellow_filled", size, scalingMode);
                    }

                    /// <summary>
                    /// Gets the 'warning_yellow_filled' icon, from the predefined standard size, as an Image
                    /// </summary>
                    /// <remarks>
                    /// Predefined sizes are determined by enum <@link cref="MiraToStandardResolutions"/>
                    /// </remarks>
                    [Attributes.IconFileNameIdentifier("warning_yellow_filled"), Attributes.StandardIcon]
                    public static System.Drawing.Image Warning(MiraToStandardResolutions standardResolution)
                    {
                        // The attribute value and this string must both read
                        // 'warning_yellow_filled'.
                        return AssemblyStreamHelper.GetGuiImage("warning_yellow_filled", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                }
            }
        }
    }
}
