using System.Drawing;
using qualelia.Attributes;

namespace qualelia
{
    public static partial class Icons
    {
        /// <summary>
        /// Provides access to icons for qualelia qualeliaDAU Manager (GUI).
        /// </summary>
        public static partial class Gui
        {
            /// <summary>
            /// Non-theme specific icons (same icons for light and dark theme).
            /// </summary>
            public static partial class All
            {
                #region Image getters

                /// <summary>
                /// Provides access to <see cref="System.Drawing.Image"/> for qualeliaDAU Manager.
                /// </summary>
                public static partial class Images
                {
                    #region CheckmarkAutoAckGreen

                    /// <summary>
                    /// Gets the &quot;checkmark auto ack green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CheckmarkAutoAckGreen(int size = 16)
                    {
                        // The string literal is the icon's file-name key. It must match the
                        // identifier given in the IconFileNameIdentifier attribute on the
                        // standard-resolution overload below, and all overloads in this region
                        // must use the same value. A call with one int argument binds here rather
                        // than to the two-parameter overload, because this overload needs no
                        // omitted optional parameter. CheckmarkAutoAckGreen() therefore asks for
                        // 16 with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("checkmark_auto_ack_green", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;checkmark auto ack green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CheckmarkAutoAckGreen(int size,
                                                              MiraToScalingModes scalingMode =
                                                                  MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is reached only when a scaling mode is passed explicitly.
                        // With a single int argument, C# prefers the one-parameter overload, which
                        // fixes the mode to NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("checkmark_auto_ack_green", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;checkmark auto ack green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("checkmark_auto_ack_green")]
                    public static Image CheckmarkAutoAckGreen(MiraToStandardResolutions standardResolution)
                    {
                        // The enum value is cast straight to an int size. This only works if each
                        // MiraToStandardResolutions member's underlying value is the pixel size
                        // it names. The key here must equal the attribute argument above.
                        return AssemblyStreamHelper.GetGuiImage("checkmark_auto_ack_green",
                                                                (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CheckmarkAutoAckGreen

                    #region CheckmarkGreen

                    /// <summary>
                    /// Gets the &quot;checkmark green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CheckmarkGreen(int size = 16)
                    {
                        // The one-argument form wins over the two-parameter overload. Both
                        // CheckmarkGreen() and CheckmarkGreen(24) end here with
                        // NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("checkmark_green", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;checkmark green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CheckmarkGreen(int size,
                                                       MiraToScalingModes scalingMode =
                                                           MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is only selected when the caller supplies scalingMode. Its
                        // default value never applies to a call with a lone int.
                        return AssemblyStreamHelper.GetGuiImage("checkmark_green", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;checkmark green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("checkmark_green")]
                    public static Image CheckmarkGreen(MiraToStandardResolutions standardResolution)
                    {
                        // The key must stay identical to the IconFileNameIdentifier argument. The
                        // cast relies on the enum's numeric value being the size in pixels.
                        return AssemblyStreamHelper.GetGuiImage("checkmark_green", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CheckmarkGreen

                    #region CircleCheckFilledGreen

                    /// <summary>
                    /// Gets the &quot;circle check filled green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CircleCheckFilledGreen(int size = 16)
                    {
                        // This overload handles both the parameterless call and the single-int
                        // call. The scaling mode is fixed to NearestAvailableSize here.
                        return AssemblyStreamHelper.GetGuiImage("circle_check_filled_green", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;circle check filled green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CircleCheckFilledGreen(int size,
                                                               MiraToScalingModes scalingMode =
                                                                   MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is reached only with an explicit scalingMode argument.
                        return AssemblyStreamHelper.GetGuiImage("circle_check_filled_green", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;circle check filled green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("circle_check_filled_green")]
                    public static Image CircleCheckFilledGreen(MiraToStandardResolutions standardResolution)
                    {
                        // The attribute and this literal must name the same resource. Renaming one
                        // without the other splits the two lookups.
                        return AssemblyStreamHelper.GetGuiImage("circle_check_filled_green",
                                                                (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CircleCheckFilledGreen

                    #region CircleCrossFilledGray

                    /// <summary>
                    /// Gets the &quot;circle cross filled gray&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CircleCrossFilledGray(int size = 16)
                    {
                        // This overload handles the default call, which uses size 16, and every
                        // single-int call.
                        return AssemblyStreamHelper.GetGuiImage("circle_cross_filled_gray", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;circle cross filled gray&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CircleCrossFilledGray(int size,
                                                              MiraToScalingModes scalingMode =
                                                                  MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is used only when a scaling mode is given explicitly.
                        return AssemblyStreamHelper.GetGuiImage("circle_cross_filled_gray", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;circle cross filled gray&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("circle_cross_filled_gray")]
                    public static Image CircleCrossFilledGray(MiraToStandardResolutions standardResolution)
                    {
                        // The enum is turned into a pixel size by a plain cast. No lookup table
                        // sits between the two.
                        return AssemblyStreamHelper.GetGuiImage("circle_cross_filled_gray",
                                                                (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CircleCrossFilledGray

                    #region CircleCrossFilledRed

                    /// <summary>
                    /// Gets the &quot;circle cross filled red&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CircleCrossFilledRed(int size = 16)
                    {
                        // Calls with zero arguments or one int argument land here.
                        return AssemblyStreamHelper.GetGuiImage("circle_cross_filled_red", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;circle cross filled red&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CircleCrossFilledRed(int size,
                                                             MiraToScalingModes scalingMode =
                                                                 MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload applies only when scalingMode is passed.
                        return AssemblyStreamHelper.GetGuiImage("circle_cross_filled_red", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;circle cross filled red&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("circle_cross_filled_red")]
                    public static Image CircleCrossFilledRed(MiraToStandardResolutions standardResolution)
                    {
                        // The resource key must match the IconFileNameIdentifier value on this
                        // method.
                        return AssemblyStreamHelper.GetGuiImage("circle_cross_filled_red", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CircleCrossFilledRed

                    #region CircleDotsFilledGray

                    /// <summary>
                    /// Gets the &quot;circle dots filled gray&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CircleDotsFilledGray(int size = 16)
                    {
                        // This is the default entry point. Calling CircleDotsFilledGray() requests
                        // 16 pixels at the nearest available size.
                        return AssemblyStreamHelper.GetGuiImage("circle_dots_filled_gray", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;circle dots filled gray&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CircleDotsFilledGray(int size,
                                                             MiraToScalingModes scalingMode =
                                                                 MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is selected only when the caller names a scaling mode.
                        return AssemblyStreamHelper.GetGuiImage("circle_dots_filled_gray", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;circle dots filled gray&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("circle_dots_filled_gray")]
                    public static Image CircleDotsFilledGray(MiraToStandardResolutions standardResolution)
                    {
                        // The cast assumes the enum's numeric value equals the requested pixel
                        // size.
                        return AssemblyStreamHelper.GetGuiImage("circle_dots_filled_gray", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CircleDotsFilledGray

                    #region CircleDotsFilledGreen

                    /// <summary>
                    /// Gets the &quot;circle dots filled green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CircleDotsFilledGreen(int size = 16)
                    {
                        // The single-int call resolves here, not to the two-parameter overload.
                        return AssemblyStreamHelper.GetGuiImage("circle_dots_filled_green", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;circle dots filled green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CircleDotsFilledGreen(int size,
                                                              MiraToScalingModes scalingMode =
                                                                  MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is reached only with an explicit scalingMode.
                        return AssemblyStreamHelper.GetGuiImage("circle_dots_filled_green", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;circle dots filled green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("circle_dots_filled_green")]
                    public static Image CircleDotsFilledGreen(MiraToStandardResolutions standardResolution)
                    {
                        // Keep this literal and the attribute argument in step.
                        return AssemblyStreamHelper.GetGuiImage("circle_dots_filled_green",
                                                                (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CircleDotsFilledGreen

                    #region CircleInfoBlue

                    /// <summary>
                    /// Gets the &quot;circle info blue&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CircleInfoBlue(int size = 16)
                    {
                        // This handles the parameterless and single-int calls with
                        // NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("circle_info_blue", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;circle info blue&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CircleInfoBlue(int size,
                                                       MiraToScalingModes scalingMode =
                                                           MiraToScalingModes.NearestAvailableSize)
                    {
                        // The scaling mode is honoured only when the caller passes it explicitly.
                        return AssemblyStreamHelper.GetGuiImage("circle_info_blue", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;circle info blue&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("circle_info_blue")]
                    public static Image CircleInfoBlue(MiraToStandardResolutions standardResolution)
                    {
                        // The enum is cast directly to the int size argument.
                        return AssemblyStreamHelper.GetGuiImage("circle_info_blue", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CircleInfoBlue

                    #region CircleInfoBlueFilledWhite

                    /// <summary>
                    /// Gets the &quot;circle info blue filled white&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CircleInfoBlueFilledWhite(int size = 16)
                    {
                        // The default size is 16, and the scaling mode is fixed to
                        // NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("circle_info_blue_filled_white", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;circle info blue filled white&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CircleInfoBlueFilledWhite(int size,
                                                                  MiraToScalingModes scalingMode =
                                                                      MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is used only when scalingMode is specified.
                        return AssemblyStreamHelper.GetGuiImage("circle_info_blue_filled_white", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;circle info blue filled white&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("circle_info_blue_filled_white")]
                    public static Image CircleInfoBlueFilledWhite(MiraToStandardResolutions standardResolution)
                    {
                        // The resource key must equal the IconFileNameIdentifier argument.
                        return AssemblyStreamHelper.GetGuiImage("circle_info_blue_filled_white",
                                                                (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CircleInfoBlueFilledWhite

                    #region CircleInfoFilledBlue

                    /// <summary>
                    /// Gets the &quot;circle info filled blue&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CircleInfoFilledBlue(int size = 16)
                    {
                        // A single int argument always binds to this overload.
                        return AssemblyStreamHelper.GetGuiImage("circle_info_filled_blue", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;circle info filled blue&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CircleInfoFilledBlue(int size,
                                                             MiraToScalingModes scalingMode =
                                                                 MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload needs an explicit scaling mode to be chosen.
                        return AssemblyStreamHelper.GetGuiImage("circle_info_filled_blue", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;circle info filled blue&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("circle_info_filled_blue")]
                    public static Image CircleInfoFilledBlue(MiraToStandardResolutions standardResolution)
                    {
                        // The enum's underlying value is used as the size in pixels.
                        return AssemblyStreamHelper.GetGuiImage("circle_info_filled_blue", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CircleInfoFilledBlue

                    #region CirclePlusFilledGray

                    /// <summary>
                    /// Gets the &quot;circle plus filled gray&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CirclePlusFilledGray(int size = 16)
                    {
                        // This is the default overload; it uses 16 with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("circle_plus_filled_gray", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;circle plus filled gray&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CirclePlusFilledGray(int size,
                                                             MiraToScalingModes scalingMode =
                                                                 MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is only reached with an explicit scalingMode.
                        return AssemblyStreamHelper.GetGuiImage("circle_plus_filled_gray", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;circle plus filled gray&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("circle_plus_filled_gray")]
                    public static Image CirclePlusFilledGray(MiraToStandardResolutions standardResolution)
                    {
                        // The literal must stay identical to the attribute value above.
                        return AssemblyStreamHelper.GetGuiImage("circle_plus_filled_gray", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CirclePlusFilledGray

                    #region CirclePlusFilledGreen

                    /// <summary>
                    /// Gets the &quot;circle plus filled green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CirclePlusFilledGreen(int size = 16)
                    {
                        // Calls with no argument or with one int resolve here.
                        return AssemblyStreamHelper.GetGuiImage("circle_plus_filled_green", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;circle plus filled green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CirclePlusFilledGreen(int size,
                                                              MiraToScalingModes scalingMode =
                                                                  MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is selected only when a scaling mode is passed.
                        return AssemblyStreamHelper.GetGuiImage("circle_plus_filled_green", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;circle plus filled green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("circle_plus_filled_green")]
                    public static Image CirclePlusFilledGreen(MiraToStandardResolutions standardResolution)
                    {
                        // The enum is cast straight to the pixel size.
                        return AssemblyStreamHelper.GetGuiImage("circle_plus_filled_green",
                                                                (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CirclePlusFilledGreen

                    #region CircleQuestionFilledBlue

                    /// <summary>
                    /// Gets the &quot;circle question filled blue&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CircleQuestionFilledBlue(int size = 16)
                    {
                        // This is the default entry point with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("circle_question_filled_blue", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;circle question filled blue&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CircleQuestionFilledBlue(int size,
                                                                 MiraToScalingModes scalingMode =
                                                                     MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is used only with an explicit scaling mode.
                        return AssemblyStreamHelper.GetGuiImage("circle_question_filled_blue", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;circle question filled blue&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("circle_question_filled_blue")]
                    public static Image CircleQuestionFilledBlue(MiraToStandardResolutions standardResolution)
                    {
                        // Keep this key matched to the IconFileNameIdentifier argument.
                        return AssemblyStreamHelper.GetGuiImage("circle_question_filled_blue", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CircleQuestionFilledBlue

                    #region CircleView

                    /// <summary>
                    /// Gets the &quot;circle view&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CircleView(int size = 16)
                    {
                        // The one-int call binds here rather than to the two-parameter overload.
                        return AssemblyStreamHelper.GetGuiImage("circle_view", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;circle view&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CircleView(int size,
                                                   MiraToScalingModes scalingMode =
                                                       MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is reached only with an explicit scalingMode.
                        return AssemblyStreamHelper.GetGuiImage("circle_view", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;circle view&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("circle_view")]
                    public static Image CircleView(MiraToStandardResolutions standardResolution)
                    {
                        // The size comes from the enum's numeric value.
                        return AssemblyStreamHelper.GetGuiImage("circle_view", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CircleView

                    #region CircleWarningFilledRed

                    /// <summary>
                    /// Gets the &quot;circle warning filled red&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CircleWarningFilledRed(int size = 16)
                    {
                        // This handles the default and single-int calls.
                        return AssemblyStreamHelper.GetGuiImage("circle_warning_filled_red", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;circle warning filled red&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CircleWarningFilledRed(int size,
                                                               MiraToScalingModes scalingMode =
                                                                   MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is only chosen when the scaling mode is given.
                        return AssemblyStreamHelper.GetGuiImage("circle_warning_filled_red", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;circle warning filled red&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("circle_warning_filled_red")]
                    public static Image CircleWarningFilledRed(MiraToStandardResolutions standardResolution)
                    {
                        // The key must equal the attribute's identifier.
                        return AssemblyStreamHelper.GetGuiImage("circle_warning_filled_red",
                                                                (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CircleWarningFilledRed

                    #region CircularReference

                    /// <summary>
                    /// Gets the &quot;circular reference&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CircularReference(int size = 16)
                    {
                        // The default size is 16 with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("circular_reference", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;circular reference&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CircularReference(int size,
                                                          MiraToScalingModes scalingMode =
                                                              MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload needs an explicit scalingMode.
                        return AssemblyStreamHelper.GetGuiImage("circular_reference", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;circular reference&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("circular_reference")]
                    public static Image CircularReference(MiraToStandardResolutions standardResolution)
                    {
                        // The enum value is cast directly to the int size.
                        return AssemblyStreamHelper.GetGuiImage("circular_reference", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CircularReference

                    #region CleanErase

                    /// <summary>
                    /// Gets the &quot;clean erase&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CleanErase(int size = 16)
                    {
                        // Calls with zero arguments or one int argument end here.
                        return AssemblyStreamHelper.GetGuiImage("clean_erase", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;clean erase&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CleanErase(int size,
                                                   MiraToScalingModes scalingMode =
                                                       MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is selected only with a named scaling mode.
                        return AssemblyStreamHelper.GetGuiImage("clean_erase", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;clean erase&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("clean_erase")]
                    public static Image CleanErase(MiraToStandardResolutions standardResolution)
                    {
                        // Keep this literal in step with the attribute argument.
                        return AssemblyStreamHelper.GetGuiImage("clean_erase", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CleanErase

                    #region Clock

                    /// <summary>
                    /// Gets the &quot;clock&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image Clock(int size = 16)
                    {
                        // Clock() and Clock(n) both resolve to this overload.
                        return AssemblyStreamHelper.GetGuiImage("clock", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;clock&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image Clock(int size,
                                              MiraToScalingModes scalingMode =
                                                  MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is reached only when scalingMode is passed.
                        return AssemblyStreamHelper.GetGuiImage("clock", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;clock&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("clock")]
                    public static Image Clock(MiraToStandardResolutions standardResolution)
                    {
                        // The enum's numeric value is used as the pixel size.
                        return AssemblyStreamHelper.GetGuiImage("clock", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion Clock

                    #region Clock Seconds

                    /// <summary>
                    /// Gets the &quot;clock seconds&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image ClockSeconds(int size = 16)
                    {
                        // This is the default overload with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("clock_seconds", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;clock seconds&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image ClockSeconds(int size,
                                                     MiraToScalingModes scalingMode =
                                                         MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is used only with an explicit scaling mode.
                        return AssemblyStreamHelper.GetGuiImage("clock_seconds", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;clock seconds&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("clock_seconds")]
                    public static Image ClockSeconds(MiraToStandardResolutions standardResolution)
                    {
                        // The key must match the IconFileNameIdentifier value.
                        return AssemblyStreamHelper.GetGuiImage("clock_seconds", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion Clock Seconds

                    #region Collapse

                    /// <summary>
                    /// Gets the &quot;collapse&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image Collapse(int size = 16)
                    {
                        // A single int argument binds here.
                        return AssemblyStreamHelper.GetGuiImage("collapse", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;collapse&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image Collapse(int size,
                                                 MiraToScalingModes scalingMode =
                                                     MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload needs an explicit scalingMode.
                        return AssemblyStreamHelper.GetGuiImage("collapse", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;collapse&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("collapse")]
                    public static Image Collapse(MiraToStandardResolutions standardResolution)
                    {
                        // The enum is cast straight to the size.
                        return AssemblyStreamHelper.GetGuiImage("collapse", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion Collapse

                    #region CollapseAll

                    /// <summary>
                    /// Gets the &quot;collapse all&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CollapseAll(int size = 16)
                    {
                        // This handles the parameterless and single-int calls.
                        return AssemblyStreamHelper.GetGuiImage("collapse_all", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;collapse all&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CollapseAll(int size,
                                                    MiraToScalingModes scalingMode =
                                                        MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is only chosen when the scaling mode is given.
                        return AssemblyStreamHelper.GetGuiImage("collapse_all", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;collapse all&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("collapse_all")]
                    public static Image CollapseAll(MiraToStandardResolutions standardResolution)
                    {
                        // Keep this key equal to the attribute argument.
                        return AssemblyStreamHelper.GetGuiImage("collapse_all", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CollapseAll

                    #region Color Scheme

                    /// <summary>
                    /// Gets the &quot;color scheme&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image ColorScheme(int size = 16)
                    {
                        // The default is 16 pixels at the nearest available size.
                        return AssemblyStreamHelper.GetGuiImage("color_scheme", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;color scheme&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image ColorScheme(int size,
                                                    MiraToScalingModes scalingMode =
                                                        MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is reached only with an explicit scalingMode.
                        return AssemblyStreamHelper.GetGuiImage("color_scheme", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;color scheme&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("color_scheme")]
                    public static Image ColorScheme(MiraToStandardResolutions standardResolution)
                    {
                        // The enum's underlying value is the requested size.
                        return AssemblyStreamHelper.GetGuiImage("color_scheme", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion Color Scheme

                    #region Color Scheme Reset

                    /// <summary>
                    /// Gets the &quot;color scheme reset&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image ColorSchemeReset(int size = 16)
                    {
                        // The one-int call resolves here.
                        return AssemblyStreamHelper.GetGuiImage("color_scheme_reset", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;color scheme reset&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image ColorSchemeReset(int size,
                                                         MiraToScalingModes scalingMode =
                                                             MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is used only when a scaling mode is passed.
                        return AssemblyStreamHelper.GetGuiImage("color_scheme_reset", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;color scheme reset&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("color_scheme_reset")]
                    public static Image ColorSchemeReset(MiraToStandardResolutions standardResolution)
                    {
                        // The literal must match the IconFileNameIdentifier argument.
                        return AssemblyStreamHelper.GetGuiImage("color_scheme_reset", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion Color Scheme Reset

                    #region Color Scheme RGB

                    /// <summary>
                    /// Gets the &quot;color scheme rgb&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image ColorSchemeRgb(int size = 16)
                    {
                        // This is the default entry point with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("color_scheme_rgb", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;color scheme rgb&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image ColorSchemeRgb(int size,
                                                       MiraToScalingModes scalingMode =
                                                           MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload needs an explicit scalingMode.
                        return AssemblyStreamHelper.GetGuiImage("color_scheme_rgb", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;color scheme rgb&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("color_scheme_rgb")]
                    public static Image ColorSchemeRgb(MiraToStandardResolutions standardResolution)
                    {
                        // The enum is cast directly to the int size.
                        return AssemblyStreamHelper.GetGuiImage("color_scheme_rgb", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion Color Scheme RGB

                    #region Columns

                    /// <summary>
                    /// Gets the &quot;columns&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image Columns(int size = 16)
                    {
                        // Calls with zero arguments or one int argument land here.
                        return AssemblyStreamHelper.GetGuiImage("columns", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;columns&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image Columns(int size,
                                                MiraToScalingModes scalingMode =
                                                    MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is selected only with a named scaling mode.
                        return AssemblyStreamHelper.GetGuiImage("columns", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;columns&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("columns")]
                    public static Image Columns(MiraToStandardResolutions standardResolution)
                    {
                        // Keep this key in step with the attribute value.
                        return AssemblyStreamHelper.GetGuiImage("columns", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion Columns

                    #region Command

                    /// <summary>
                    /// Gets the &quot;command&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image Command(int size = 16)
                    {
                        // A single int argument binds to this overload.
                        return AssemblyStreamHelper.GetGuiImage("command", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;command&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image Command(int size,
                                                MiraToScalingModes scalingMode =
                                                    MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is reached only when scalingMode is given.
                        return AssemblyStreamHelper.GetGuiImage("command", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;command&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("command")]
                    public static Image Command(MiraToStandardResolutions standardResolution)
                    {
                        // The size is taken from the enum's numeric value.
                        return AssemblyStreamHelper.GetGuiImage("command", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion Command

                    #region Command Gray

                    /// <summary>
                    /// Gets the &quot;command gray&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CommandGray(int size = 16)
                    {
                        // The default size is 16 with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("command_gray", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;command gray&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CommandGray(int size,
                                                    MiraToScalingModes scalingMode =
                                                        MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is used only with an explicit scaling mode.
                        return AssemblyStreamHelper.GetGuiImage("command_gray", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;command gray&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("command_gray")]
                    public static Image CommandGray(MiraToStandardResolutions standardResolution)
                    {
                        // The key must equal the IconFileNameIdentifier argument.
                        return AssemblyStreamHelper.GetGuiImage("command_gray", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion Command Gray

                    #region CommentSpeechBubbleChat

                    /// <summary>
                    /// Gets the &quot;comment speech bubble chat&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CommentSpeechBubbleChat(int size = 16)
                    {
                        // This handles the parameterless and single-int calls.
                        return AssemblyStreamHelper.GetGuiImage("comment_speech_bubble_chat", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;comment speech bubble chat&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CommentSpeechBubbleChat(int size,
                                                                MiraToScalingModes scalingMode =
                                                                    MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload needs an explicit scalingMode.
                        return AssemblyStreamHelper.GetGuiImage("comment_speech_bubble_chat", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;comment speech bubble chat&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("comment_speech_bubble_chat")]
                    public static Image CommentSpeechBubbleChat(MiraToStandardResolutions standardResolution)
                    {
                        // The enum is cast straight to the pixel size.
                        return AssemblyStreamHelper.GetGuiImage("comment_speech_bubble_chat", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CommentSpeechBubbleChat

                    #region CommentSpeechBubbleChatFlashFilled

                    /// <summary>
                    /// Gets the &quot;comment speech bubble chat flash filled&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CommentSpeechBubbleChatFlashFilled(int size = 16)
                    {
                        // The one-int call resolves here with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("comment_speech_bubble_chat_flash_filled", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;comment speech bubble chat flash filled&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CommentSpeechBubbleChatFlashFilled(int size,
                                                                           MiraToScalingModes scalingMode =
                                                                               MiraToScalingModes.
                                                                                   NearestAvailableSize)
                    {
                        // This overload is only chosen when the scaling mode is passed.
                        return AssemblyStreamHelper.GetGuiImage("comment_speech_bubble_chat_flash_filled", size,
                                                                scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;comment speech bubble chat flash filled&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("comment_speech_bubble_chat_flash_filled")]
                    public static Image CommentSpeechBubbleChatFlashFilled(
                        MiraToStandardResolutions standardResolution)
                    {
                        // Keep this literal identical to the attribute argument.
                        return AssemblyStreamHelper.GetGuiImage("comment_speech_bubble_chat_flash_filled",
                                                                (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CommentSpeechBubbleChatFlashFilled

                    #region CommentSpeechBubbleChatFlashOutline

                    /// <summary>
                    /// Gets the &quot;comment speech bubble chat flash outline&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CommentSpeechBubbleChatFlashOutline(int size = 16)
                    {
                        // This is the default entry point; it requests 16 pixels.
                        return AssemblyStreamHelper.GetGuiImage("comment_speech_bubble_chat_flash_outline", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;comment speech bubble chat flash outline&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CommentSpeechBubbleChatFlashOutline(int size,
                                                                            MiraToScalingModes scalingMode =
                                                                                MiraToScalingModes.
                                                                                    NearestAvailableSize)
                    {
                        // This overload is reached only with an explicit scalingMode.
                        return AssemblyStreamHelper.GetGuiImage("comment_speech_bubble_chat_flash_outline", size,
                                                                scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;comment speech bubble chat flash outline&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("comment_speech_bubble_chat_flash_outline")]
                    public static Image CommentSpeechBubbleChatFlashOutline(
                        MiraToStandardResolutions standardResolution)
                    {
                        // The enum's underlying value is used as the size.
                        return AssemblyStreamHelper.GetGuiImage("comment_speech_bubble_chat_flash_outline",
                                                                (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CommentSpeechBubbleChatFlashOutline

                    #region CommentSpeechBubbleChatNew

                    /// <summary>
                    /// Gets the &quot;comment speech bubble chat new&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image CommentSpeechBubbleChatNew(int size = 16)
                    {
                        // Calls with zero arguments or one int argument end here.
                        return AssemblyStreamHelper.GetGuiImage("comment_speech_bubble_chat_new", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;comment speech bubble chat new&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image CommentSpeechBubbleChatNew(int size,
                                                                   MiraToScalingModes scalingMode =
                                                                       MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is selected only with a named scaling mode.
                        return AssemblyStreamHelper.GetGuiImage("comment_speech_bubble_chat_new", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;comment speech bubble chat new&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("comment_speech_bubble_chat_new")]
                    public static Image CommentSpeechBubbleChatNew(MiraToStandardResolutions standardResolution)
                    {
                        // The key must match the IconFileNameIdentifier value.
                        return AssemblyStreamHelper.GetGuiImage("comment_speech_bubble_chat_new",
                                                                (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion CommentSpeechBubbleChatNew

                    #region Compare

                    /// <summary>
                    /// Gets the &quot;compare&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image Compare(int size = 16)
                    {
                        // A single int argument binds to this overload.
                        return AssemblyStreamHelper.GetGuiImage("compare", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;compare&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image Compare(int size,
                                                MiraToScalingModes scalingMode =
                                                    MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload needs an explicit scalingMode.
                        return AssemblyStreamHelper.GetGuiImage("compare", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;compare&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("compare")]
                    public static Image Compare(MiraToStandardResolutions standardResolution)
                    {
                        // The enum is cast directly to the int size.
                        return AssemblyStreamHelper.GetGuiImage("compare", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion Compare

                    #region Condition

                    /// <summary>
                    /// Gets the &quot;condition&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image Condition(int size = 16)
                    {
                        // This handles the default and single-int calls.
                        return AssemblyStreamHelper.GetGuiImage("condition", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;condition&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image Condition(int size,
                                                  MiraToScalingModes scalingMode =
                                                      MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is used only when a scaling mode is given.
                        return AssemblyStreamHelper.GetGuiImage("condition", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;condition&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("condition")]
                    public static Image Condition(MiraToStandardResolutions standardResolution)
                    {
                        // Keep this key equal to the attribute argument.
                        return AssemblyStreamHelper.GetGuiImage("condition", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion Condition

                    #region Condition Execution Green

                    /// <summary>
                    /// Gets the &quot;condition execution green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image ConditionExecutionGreen(int size = 16)
                    {
                        // The default is 16 pixels with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("condition_execution_green", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;condition execution green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image ConditionExecutionGreen(int size,
                                                                MiraToScalingModes scalingMode =
                                                                    MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is reached only with an explicit scalingMode.
                        return AssemblyStreamHelper.GetGuiImage("condition_execution_green", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;condition execution green&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("condition_execution_green")]
                    public static Image ConditionExecutionGreen(MiraToStandardResolutions standardResolution)
                    {
                        // The size comes from the enum's numeric value.
                        return AssemblyStreamHelper.GetGuiImage("condition_execution_green", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion Condition Execution Green

                    #region Condition Execution Red

                    /// <summary>
                    /// Gets the &quot;condition execution red&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image ConditionExecutionRed(int size = 16)
                    {
                        // The one-int call resolves here.
                        return AssemblyStreamHelper.GetGuiImage("condition_execution_red", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;condition execution red&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image ConditionExecutionRed(int size,
                                                              MiraToScalingModes scalingMode =
                                                                  MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is only chosen when the scaling mode is passed.
                        return AssemblyStreamHelper.GetGuiImage("condition_execution_red", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;condition execution red&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("condition_execution_red")]
                    public static Image ConditionExecutionRed(MiraToStandardResolutions standardResolution)
                    {
                        // The literal must match the IconFileNameIdentifier argument.
                        return AssemblyStreamHelper.GetGuiImage("condition_execution_red", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion Condition Execution Red

                    #region Condition Execution Red Failure

                    /// <summary>
                    /// Gets the &quot;condition execution red failure&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image ConditionExecutionRedFailure(int size = 16)
                    {
                        // This is the default entry point with NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("condition_execution_red_failure", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;condition execution red failure&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image ConditionExecutionRedFailure(int size,
                                                                     MiraToScalingModes scalingMode =
                                                                         MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload needs an explicit scalingMode.
                        return AssemblyStreamHelper.GetGuiImage("condition_execution_red_failure", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;condition execution red failure&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("condition_execution_red_failure")]
                    public static Image ConditionExecutionRedFailure(MiraToStandardResolutions standardResolution)
                    {
                        // The enum is cast straight to the pixel size.
                        return AssemblyStreamHelper.GetGuiImage("condition_execution_red_failure",
                                                                (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion Condition Execution Red Failure

                    #region Connector Center

                    /// <summary>
                    /// Gets the &quot;connector center&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image ConnectorCenter(int size = 16)
                    {
                        // Calls with zero arguments or one int argument land here.
                        return AssemblyStreamHelper.GetGuiImage("connector_center", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;connector center&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image ConnectorCenter(int size,
                                                        MiraToScalingModes scalingMode =
                                                            MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is selected only with a named scaling mode.
                        return AssemblyStreamHelper.GetGuiImage("connector_center", size, scalingMode);
                    }
                    /// <summary>
                    /// Gets the &quot;connector center&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="standardResolution">The standard resolution.</param>
                    /// <returns></returns>
                    [IconFileNameIdentifier("connector_center")]
                    public static Image ConnectorCenter(MiraToStandardResolutions standardResolution)
                    {
                        // Keep this key in step with the attribute value.
                        return AssemblyStreamHelper.GetGuiImage("connector_center", (int) standardResolution,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    #endregion Connector Center

                    #region Connector Center Delete

                    /// <summary>
                    /// Gets the &quot;connector center delete&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">Optional size. If not specified, <code>16</code> is used.</param>
                    /// <returns></returns>
                    public static Image ConnectorCenterDelete(int size = 16)
                    {
                        // A single int argument binds here, with the default size 16.
                        return AssemblyStreamHelper.GetGuiImage("connector_center_delete", size,
                                                                MiraToScalingModes.NearestAvailableSize);
                    }
                    /// <summary>
                    /// Gets the &quot;connector center delete&quot; icon provided by qualelia.
                    /// </summary>
                    /// <param name="size">The size.</param>
                    /// <param name="scalingMode">The scaling mode to use.</param>
                    /// <returns></returns>
                    public static Image ConnectorCenterDelete(int size,
                                                              MiraToScalingModes scalingMode =
                                                                  MiraToScalingModes.NearestAvailableSize)
                    {
                        // This overload is reached only when scalingMode is passed explicitly.
                        return AssemblyStreamHelper.GetGuiImage("connector_center_delete", size, scalingMode);
                    }
                    #endregion Connector Center Delete
                }

                #endregion Image getters
            }
        }
    }
}
