/*
 * Maps each named interface icon to a square System.Drawing.Image by handing a fixed lower-case
 * key, a side length and a scaling mode to AssemblyStreamHelper.GetGuiImage, which does all
 * loading and scaling. Each icon has up to three overloads: a size that defaults to 16, a size
 * plus a caller-chosen scaling mode, and a MiraToStandardResolutions value whose numeric value
 * becomes the side length. The nested partial static classes hold no fields, so calls are
 * independent and can be made in any order. Only the string literal in each method selects the
 * icon, so that literal and the IconFileNameIdentifier argument on the resolution overload must
 * stay identical.
 */
namespace qualelia
{
    public static partial class Icons
    {
        public static partial class Gui
        {
            public static partial class All
            {
                public static partial class Images
                {
                    /// <summary>
                    /// Represents the image named connector_center_delete
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("connector_center_delete")]
                    public static System.Drawing.Image ConnectorCenterDelete(MiraToStandardResolutions standardResolution)
                    {
                        // The resolution enum is cast to its underlying integer and passed as the
                        // side length, so the numeric value of each MiraToStandardResolutions
                        // member is the pixel size requested. Scaling is fixed to
                        // NearestAvailableSize here, and the attribute argument above names the
                        // same key as this literal.
                        return AssemblyStreamHelper.GetGuiImage("connector_center_delete", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named connector_center_edit
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ConnectorCenterEdit(int size = 16)
                    {
                        // Both ConnectorCenterEdit() and ConnectorCenterEdit(32) bind to this
                        // overload: the first because the other overload has no default for size,
                        // the second because C# prefers the candidate that needs no default filled
                        // in. Example: ConnectorCenterEdit() becomes
                        // GetGuiImage("connector_center_edit", 16, NearestAvailableSize).
                        return AssemblyStreamHelper.GetGuiImage("connector_center_edit", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named connector_center_edit
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ConnectorCenterEdit(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Chosen only when a scalingMode argument is written out, since a bare
                        // size resolves to the one-parameter overload. Passing
                        // NearestAvailableSize gives exactly the same call as that overload; any
                        // other mode is forwarded unchanged.
                        return AssemblyStreamHelper.GetGuiImage("connector_center_edit", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named connector_center_edit
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("connector_center_edit")]
                    public static System.Drawing.Image ConnectorCenterEdit(MiraToStandardResolutions standardResolution)
                    {
                        // A resolution member whose underlying value is n yields
                        // GetGuiImage("connector_center_edit", n, NearestAvailableSize). No
                        // scaling mode can be chosen here; a caller needing another mode uses the
                        // size-and-mode overload with the numeric size.
                        return AssemblyStreamHelper.GetGuiImage("connector_center_edit", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named connector_left
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ConnectorLeft(int size = 16)
                    {
                        // The size is forwarded with no range check, so zero, negative or very
                        // large values reach GetGuiImage as given, and whatever it does with them,
                        // including throwing, passes straight back to the caller.
                        return AssemblyStreamHelper.GetGuiImage("connector_left", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named connector_left
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ConnectorLeft(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // The overloads of one icon differ only in how the third argument is
                        // supplied; here the caller chooses it, e.g. ConnectorLeft(48, mode)
                        // forwards ("connector_left", 48, mode) with neither value changed.
                        return AssemblyStreamHelper.GetGuiImage("connector_left", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named connector_left
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("connector_left")]
                    public static System.Drawing.Image ConnectorLeft(MiraToStandardResolutions standardResolution)
                    {
                        // A plain cast is used, so a value made by casting an arbitrary integer to
                        // MiraToStandardResolutions is passed on as that integer rather than
                        // being rejected in this method.
                        return AssemblyStreamHelper.GetGuiImage("connector_left", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named connector_right
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ConnectorRight(int size = 16)
                    {
                        // The literal is the only thing that picks the icon; the compiler cannot
                        // catch a misspelling, which would surface only when GetGuiImage looks the
                        // name up. With no argument the side length is 16.
                        return AssemblyStreamHelper.GetGuiImage("connector_right", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named connector_right
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ConnectorRight(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // The result differs from ConnectorRight(size) only when a mode other than
                        // NearestAvailableSize is passed; size and mode both go through untouched,
                        // so any checking of them happens inside GetGuiImage.
                        return AssemblyStreamHelper.GetGuiImage("connector_right", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named connector_right
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("connector_right")]
                    public static System.Drawing.Image ConnectorRight(MiraToStandardResolutions standardResolution)
                    {
                        // The side length comes from the enum's numeric value, e.g. a member equal
                        // to n asks for an n-by-n connector_right image with
                        // nearest-available-size scaling, the same key the attribute above
                        // carries.
                        return AssemblyStreamHelper.GetGuiImage("connector_right", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named contour
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image Contour(int size = 16)
                    {
                        // Nothing is cached or stored in this method, so every call reaches
                        // GetGuiImage with the "contour" key, the given or default 16 side length
                        // and nearest-available-size scaling.
                        return AssemblyStreamHelper.GetGuiImage("contour", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named contour
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image Contour(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Lets the caller override the scaling mode for the contour icon; both
                        // arguments are forwarded exactly as received, so their validation, if
                        // any, belongs to GetGuiImage.
                        return AssemblyStreamHelper.GetGuiImage("contour", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named contour
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("contour")]
                    public static System.Drawing.Image Contour(MiraToStandardResolutions standardResolution)
                    {
                        // Uses the same scaling mode as the size-only overload, so Contour(r)
                        // makes exactly the same GetGuiImage call as Contour((int)r) for any
                        // resolution value r.
                        return AssemblyStreamHelper.GetGuiImage("contour", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_play_backward
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlPlayBackward(int size = 16)
                    {
                        // Example: ControlPlayBackward(24) resolves here rather than to the
                        // two-parameter overload and calls GetGuiImage("control_play_backward",
                        // 24, NearestAvailableSize); the returned image is handed back directly.
                        return AssemblyStreamHelper.GetGuiImage("control_play_backward", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_play_backward
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlPlayBackward(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Selected only when a second argument is supplied; the mode is passed
                        // through untouched, so any enum value, even one cast from an arbitrary
                        // integer, reaches GetGuiImage.
                        return AssemblyStreamHelper.GetGuiImage("control_play_backward", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named control_play_backward
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("control_play_backward")]
                    public static System.Drawing.Image ControlPlayBackward(MiraToStandardResolutions standardResolution)
                    {
                        // The attribute and this literal name the same icon; the side length is
                        // the resolution enum cast to int and scaling is fixed to the nearest
                        // available size.
                        return AssemblyStreamHelper.GetGuiImage("control_play_backward", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_play_backward_bottom
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlPlayBackwardBottom(int size = 16)
                    {
                        // The key differs from control_play_backward only by its _bottom suffix,
                        // so a mix-up between these literals would silently return the wrong image
                        // instead of failing at compile time.
                        return AssemblyStreamHelper.GetGuiImage("control_play_backward_bottom", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_play_backward_bottom
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlPlayBackwardBottom(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Forwarding rather than re-implementing keeps all size and mode handling
                        // in GetGuiImage; a change there affects this overload and every sibling
                        // at once.
                        return AssemblyStreamHelper.GetGuiImage("control_play_backward_bottom", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named control_play_backward_bottom
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("control_play_backward_bottom")]
                    public static System.Drawing.Image ControlPlayBackwardBottom(MiraToStandardResolutions standardResolution)
                    {
                        // Example: a resolution whose numeric value is n produces
                        // GetGuiImage("control_play_backward_bottom", n, NearestAvailableSize),
                        // identical to calling the size-only overload with n.
                        return AssemblyStreamHelper.GetGuiImage("control_play_backward_bottom", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_play_backward_top
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlPlayBackwardTop(int size = 16)
                    {
                        // With no argument the default 16 applies; a single integer argument also
                        // binds here, so callers reach the mode-taking overload only by passing a
                        // mode too.
                        return AssemblyStreamHelper.GetGuiImage("control_play_backward_top", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_play_backward_top
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlPlayBackwardTop(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Any failure inside GetGuiImage, for an unknown key or an unusable size,
                        // is not caught here and propagates to the caller of this method.
                        return AssemblyStreamHelper.GetGuiImage("control_play_backward_top", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named control_play_backward_top
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("control_play_backward_top")]
                    public static System.Drawing.Image ControlPlayBackwardTop(MiraToStandardResolutions standardResolution)
                    {
                        // Keep this literal equal to the attribute argument above when renaming
                        // the icon; the method name itself plays no part in the lookup because the
                        // key is a fixed string.
                        return AssemblyStreamHelper.GetGuiImage("control_play_backward_top", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_play_forward
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlPlayForward(int size = 16)
                    {
                        // Example: ControlPlayForward() requests the 16-pixel control_play_forward
                        // image with nearest-available-size scaling; ControlPlayForward(32)
                        // requests the 32-pixel one the same way.
                        return AssemblyStreamHelper.GetGuiImage("control_play_forward", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_play_forward
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlPlayForward(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Passing NearestAvailableSize explicitly reproduces the size-only
                        // overload; any other mode changes only the third argument of the
                        // forwarded call.
                        return AssemblyStreamHelper.GetGuiImage("control_play_forward", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named control_play_forward
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("control_play_forward")]
                    public static System.Drawing.Image ControlPlayForward(MiraToStandardResolutions standardResolution)
                    {
                        // Because the enum is cast rather than looked up, the pixel size requested
                        // is whatever number the chosen resolution member holds, with no mapping
                        // table in between.
                        return AssemblyStreamHelper.GetGuiImage("control_play_forward", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_backward
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlSkipBackward(int size = 16)
                    {
                        // The method adds no state and no side effects of its own, so concurrent
                        // or repeated calls behave exactly as repeated GetGuiImage calls with the
                        // same arguments.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_backward", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_backward
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlSkipBackward(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Example: ControlSkipBackward(20, mode) forwards
                        // ("control_skip_backward", 20, mode); 20 is not rounded or clamped here,
                        // any adjustment is left to GetGuiImage.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_backward", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_backward
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("control_skip_backward")]
                    public static System.Drawing.Image ControlSkipBackward(MiraToStandardResolutions standardResolution)
                    {
                        // The attribute ties this overload to the control_skip_backward name, and
                        // the literal passed below must match it exactly, including underscores
                        // and lower case.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_backward", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_backward_regular
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlSkipBackwardRegular(int size = 16)
                    {
                        // The _regular suffix is part of the key, so this icon is distinct from
                        // control_skip_backward; dropping the suffix would silently fetch the
                        // other image.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_backward_regular", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_backward_regular
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlSkipBackwardRegular(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Size and mode are forwarded as received; a caller asking for the nearest
                        // available size gets the same call as the one-parameter overload.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_backward_regular", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_backward_regular
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("control_skip_backward_regular")]
                    public static System.Drawing.Image ControlSkipBackwardRegular(MiraToStandardResolutions standardResolution)
                    {
                        // The enum's integer value becomes the side length and the scaling mode is
                        // fixed, so ControlSkipBackwardRegular(r) and
                        // ControlSkipBackwardRegular((int)r) end in the same call.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_backward_regular", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_forward
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlSkipForward(int size = 16)
                    {
                        // A size of 0 or below is not rejected here; it goes to GetGuiImage
                        // unchanged, which then decides what to return or whether to throw.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_forward", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_forward
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlSkipForward(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Only this overload of ControlSkipForward lets the scaling mode vary; the
                        // other two always pass NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_forward", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_forward
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("control_skip_forward")]
                    public static System.Drawing.Image ControlSkipForward(MiraToStandardResolutions standardResolution)
                    {
                        // Example: if the chosen resolution member's value is n, the request is
                        // for an n-by-n control_skip_forward image, scaled to the nearest
                        // available size.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_forward", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_forward_bottom
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlSkipForwardBottom(int size = 16)
                    {
                        // This key and control_skip_forward_top differ only in their last segment;
                        // each method carries its own literal, so they cannot drift into one
                        // another through shared code.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_forward_bottom", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_forward_bottom
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlSkipForwardBottom(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // The caller-chosen mode is the only difference from the size-only
                        // overload; with NearestAvailableSize both produce the same GetGuiImage
                        // call.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_forward_bottom", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_forward_bottom
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("control_skip_forward_bottom")]
                    public static System.Drawing.Image ControlSkipForwardBottom(MiraToStandardResolutions standardResolution)
                    {
                        // The literal matches the attribute argument; keeping the two equal
                        // ensures the attribute and the actual lookup refer to the same
                        // control_skip_forward_bottom image.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_forward_bottom", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_forward_regular
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlSkipForwardRegular(int size = 16)
                    {
                        // The default of 16 is a compile-time default, so it is baked into each
                        // calling site; changing it affects callers only after they are
                        // recompiled.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_forward_regular", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_forward_regular
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlSkipForwardRegular(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // The mode enum is not checked here; an undefined value cast from an
                        // integer is forwarded as is, and its handling belongs to GetGuiImage.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_forward_regular", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_forward_regular
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("control_skip_forward_regular")]
                    public static System.Drawing.Image ControlSkipForwardRegular(MiraToStandardResolutions standardResolution)
                    {
                        // Converts the resolution to a side length by cast and requests
                        // control_skip_forward_regular with nearest-available-size scaling, just
                        // as the size-only overload does for that number.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_forward_regular", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_forward_top
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlSkipForwardTop(int size = 16)
                    {
                        // Example: ControlSkipForwardTop(64) calls
                        // GetGuiImage("control_skip_forward_top", 64, NearestAvailableSize) and
                        // returns its image without wrapping or altering it.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_forward_top", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_forward_top
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlSkipForwardTop(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Reached only when both arguments are given, because a single size binds
                        // to the one-parameter overload; the default on scalingMode does not
                        // change that choice.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_forward_top", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named control_skip_forward_top
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("control_skip_forward_top")]
                    public static System.Drawing.Image ControlSkipForwardTop(MiraToStandardResolutions standardResolution)
                    {
                        // The attribute argument and this literal must stay identical; the
                        // resolution member's numeric value is the only thing that sets the
                        // requested side length.
                        return AssemblyStreamHelper.GetGuiImage("control_skip_forward_top", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_to_begin
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlToBegin(int size = 16)
                    {
                        // The method holds no fallback: if the control_to_begin key is not found
                        // by GetGuiImage, whatever it returns or throws reaches the caller
                        // unchanged.
                        return AssemblyStreamHelper.GetGuiImage("control_to_begin", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_to_begin
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlToBegin(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Caller-chosen mode, unchanged size: ControlToBegin(24,
                        // NearestAvailableSize) and ControlToBegin(24) make the identical
                        // forwarded call.
                        return AssemblyStreamHelper.GetGuiImage("control_to_begin", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named control_to_begin
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("control_to_begin")]
                    public static System.Drawing.Image ControlToBegin(MiraToStandardResolutions standardResolution)
                    {
                        // The cast keeps the enum's underlying number, so this overload asks for
                        // exactly the side lengths the MiraToStandardResolutions members hold,
                        // at nearest-available-size scaling.
                        return AssemblyStreamHelper.GetGuiImage("control_to_begin", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_to_end
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlToEnd(int size = 16)
                    {
                        // The default size of 16 matches every other size-only overload in this
                        // class, so an icon requested with no argument lines up in size with its
                        // neighbours.
                        return AssemblyStreamHelper.GetGuiImage("control_to_end", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named control_to_end
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image ControlToEnd(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Forwards both values unchanged; any mapping from requested size to an
                        // available image, under the chosen mode, happens inside GetGuiImage.
                        return AssemblyStreamHelper.GetGuiImage("control_to_end", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named control_to_end
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("control_to_end")]
                    public static System.Drawing.Image ControlToEnd(MiraToStandardResolutions standardResolution)
                    {
                        // The attribute marks this overload with the control_to_end name; the same
                        // literal is passed below, and scaling is fixed to the nearest available
                        // size.
                        return AssemblyStreamHelper.GetGuiImage("control_to_end", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named copy
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image Copy(int size = 16)
                    {
                        // Example: Copy() becomes GetGuiImage("copy", 16, NearestAvailableSize).
                        // The key is a short generic word, so it must match the stored icon name
                        // exactly, with no prefix added here.
                        return AssemblyStreamHelper.GetGuiImage("copy", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named copy
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image Copy(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // The only overload of Copy that accepts a mode; with any mode other than
                        // NearestAvailableSize the result may differ from Copy(size) for the same
                        // size.
                        return AssemblyStreamHelper.GetGuiImage("copy", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named copy
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("copy")]
                    public static System.Drawing.Image Copy(MiraToStandardResolutions standardResolution)
                    {
                        // Copy(r) and Copy((int)r) produce the same GetGuiImage call, since both
                        // end with the same key, the same integer and nearest-available-size
                        // scaling.
                        return AssemblyStreamHelper.GetGuiImage("copy", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named cross_grey
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image CrossGrey(int size = 16)
                    {
                        // The colour in the key is part of the name only; this method does no
                        // drawing or tinting, it only asks GetGuiImage for the cross_grey image at
                        // the given size.
                        return AssemblyStreamHelper.GetGuiImage("cross_grey", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named cross_grey
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image CrossGrey(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Both arguments pass straight through; any size, including a negative
                        // one, and any mode value reach GetGuiImage as given.
                        return AssemblyStreamHelper.GetGuiImage("cross_grey", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named cross_grey
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("cross_grey")]
                    public static System.Drawing.Image CrossGrey(MiraToStandardResolutions standardResolution)
                    {
                        // The resolution's numeric value is used as the side length; the attribute
                        // argument and the literal both read cross_grey and must be renamed
                        // together.
                        return AssemblyStreamHelper.GetGuiImage("cross_grey", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named cross_red
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image CrossRed(int size = 16)
                    {
                        // cross_red is a separate key from cross_grey, not a recoloured variant
                        // made here; each is fetched by its own literal with the same default size
                        // of 16.
                        return AssemblyStreamHelper.GetGuiImage("cross_red", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named cross_red
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image CrossRed(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Example: CrossRed(40, mode) forwards ("cross_red", 40, mode); the mode
                        // is the only argument the other two overloads never vary.
                        return AssemblyStreamHelper.GetGuiImage("cross_red", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named cross_red
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("cross_red")]
                    public static System.Drawing.Image CrossRed(MiraToStandardResolutions standardResolution)
                    {
                        // Casting the enum gives the pixel size directly; scaling is fixed to the
                        // nearest available size, matching the default of the size-only overload.
                        return AssemblyStreamHelper.GetGuiImage("cross_red", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named cursor_letters
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image CursorLetters(int size = 16)
                    {
                        // Example: CursorLetters(16) and CursorLetters() make the same call,
                        // because 16 is the default side length and the mode is fixed.
                        return AssemblyStreamHelper.GetGuiImage("cursor_letters", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named cursor_letters
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image CursorLetters(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Selected only when a mode is passed; both values go to GetGuiImage
                        // unchanged, so this overload adds no rule beyond choosing the key.
                        return AssemblyStreamHelper.GetGuiImage("cursor_letters", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named cursor_letters
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("cursor_letters")]
                    public static System.Drawing.Image CursorLetters(MiraToStandardResolutions standardResolution)
                    {
                        // The attribute names the cursor_letters icon for this overload; the side
                        // length is the integer value of the chosen resolution member.
                        return AssemblyStreamHelper.GetGuiImage("cursor_letters", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named cursor_numbers
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image CursorNumbers(int size = 16)
                    {
                        // The key ends in _numbers, distinguishing it from cursor_letters; since
                        // keys are plain strings, only a run-time lookup would reveal a wrong one.
                        return AssemblyStreamHelper.GetGuiImage("cursor_numbers", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named cursor_numbers
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image CursorNumbers(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Passing NearestAvailableSize here repeats the size-only overload
                        // exactly; other modes alter only how GetGuiImage handles the requested
                        // size.
                        return AssemblyStreamHelper.GetGuiImage("cursor_numbers", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named cursor_numbers
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("cursor_numbers")]
                    public static System.Drawing.Image CursorNumbers(MiraToStandardResolutions standardResolution)
                    {
                        // An integer cast from any MiraToStandardResolutions value, defined or
                        // not, is used as the side length; no check is made before forwarding.
                        return AssemblyStreamHelper.GetGuiImage("cursor_numbers", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named cut
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image Cut(int size = 16)
                    {
                        // Example: Cut(48) calls GetGuiImage("cut", 48, NearestAvailableSize). The
                        // method keeps no reference to the returned image; it only hands it back.
                        return AssemblyStreamHelper.GetGuiImage("cut", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named cut
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image Cut(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // The caller's mode and size are forwarded without adjustment; the method
                        // exists so the same key is used whichever overload a caller picks.
                        return AssemblyStreamHelper.GetGuiImage("cut", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named cut
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("cut")]
                    public static System.Drawing.Image Cut(MiraToStandardResolutions standardResolution)
                    {
                        // Literal and attribute argument both read cut; the cast makes the
                        // resolution member's numeric value the requested side length.
                        return AssemblyStreamHelper.GetGuiImage("cut", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named cycle_view
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image CycleView(int size = 16)
                    {
                        // Stateless forwarding: calls may come in any order and from any caller,
                        // with the result depending only on GetGuiImage for the given key, size
                        // and mode.
                        return AssemblyStreamHelper.GetGuiImage("cycle_view", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named cycle_view
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image CycleView(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // The mode argument is the only way to change scaling for cycle_view; the
                        // size-only and resolution overloads both pin it to NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("cycle_view", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named cycle_view
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("cycle_view")]
                    public static System.Drawing.Image CycleView(MiraToStandardResolutions standardResolution)
                    {
                        // Example: a resolution member equal to n requests an n-by-n cycle_view
                        // image, exactly as CycleView(n) would.
                        return AssemblyStreamHelper.GetGuiImage("cycle_view", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image Database(int size = 16)
                    {
                        // The default of 16 applies to the plain database icon as to every other
                        // entry; larger sizes must be asked for explicitly or through a resolution
                        // value.
                        return AssemblyStreamHelper.GetGuiImage("database", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image Database(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // A single integer argument never reaches this overload; only a call that
                        // also supplies a mode does, and then both values are forwarded unchanged.
                        return AssemblyStreamHelper.GetGuiImage("database", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named database
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("database")]
                    public static System.Drawing.Image Database(MiraToStandardResolutions standardResolution)
                    {
                        // The attribute argument database must match this literal; the side length
                        // is the enum's integer value and scaling is fixed.
                        return AssemblyStreamHelper.GetGuiImage("database", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_add
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseAdd(int size = 16)
                    {
                        // Example: DatabaseAdd() requests the 16-pixel database_add image;
                        // DatabaseAdd(0) forwards 0 unchanged, leaving GetGuiImage to decide the
                        // outcome.
                        return AssemblyStreamHelper.GetGuiImage("database_add", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_add
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseAdd(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Any exception from GetGuiImage is not caught here and reaches the caller
                        // of DatabaseAdd directly.
                        return AssemblyStreamHelper.GetGuiImage("database_add", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named database_add
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("database_add")]
                    public static System.Drawing.Image DatabaseAdd(MiraToStandardResolutions standardResolution)
                    {
                        // Equivalent to DatabaseAdd((int)r) for a resolution r: same key, same
                        // integer and the same nearest-available-size mode.
                        return AssemblyStreamHelper.GetGuiImage("database_add", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_analog_digital
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseAnalogDigital(int size = 16)
                    {
                        // The key contains three segments; it is passed exactly as written, so
                        // renaming the stored icon requires changing this literal and its siblings
                        // together.
                        return AssemblyStreamHelper.GetGuiImage("database_analog_digital", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_analog_digital
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseAnalogDigital(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Caller-supplied mode and size are forwarded as received; with
                        // NearestAvailableSize the call equals the size-only overload.
                        return AssemblyStreamHelper.GetGuiImage("database_analog_digital", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named database_analog_digital
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("database_analog_digital")]
                    public static System.Drawing.Image DatabaseAnalogDigital(MiraToStandardResolutions standardResolution)
                    {
                        // The attribute argument repeats database_analog_digital so the identifier
                        // and the lookup agree; the side length comes from casting the resolution
                        // value.
                        return AssemblyStreamHelper.GetGuiImage("database_analog_digital", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_attachment
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseAttachment(int size = 16)
                    {
                        // Example: DatabaseAttachment(32) forwards ("database_attachment", 32,
                        // NearestAvailableSize) and returns the image GetGuiImage gives back.
                        return AssemblyStreamHelper.GetGuiImage("database_attachment", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_attachment
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseAttachment(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Only this overload accepts a mode; a call with two arguments always
                        // lands here, whatever the mode value.
                        return AssemblyStreamHelper.GetGuiImage("database_attachment", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named database_attachment
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("database_attachment")]
                    public static System.Drawing.Image DatabaseAttachment(MiraToStandardResolutions standardResolution)
                    {
                        // The cast turns the resolution into the side length with no lookup or
                        // clamping; scaling is fixed to the nearest available size.
                        return AssemblyStreamHelper.GetGuiImage("database_attachment", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_clock
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseClock(int size = 16)
                    {
                        // No argument means a 16-pixel request; the method itself never alters the
                        // size or inspects the returned image.
                        return AssemblyStreamHelper.GetGuiImage("database_clock", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_clock
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseClock(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Size and mode pass through unchanged, so the behaviour for a given mode
                        // is defined entirely by GetGuiImage.
                        return AssemblyStreamHelper.GetGuiImage("database_clock", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named database_clock
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("database_clock")]
                    public static System.Drawing.Image DatabaseClock(MiraToStandardResolutions standardResolution)
                    {
                        // The attribute and the literal both name database_clock; a member whose
                        // value is n asks for an n-by-n image.
                        return AssemblyStreamHelper.GetGuiImage("database_clock", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_delete
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseDelete(int size = 16)
                    {
                        // Example: DatabaseDelete() and DatabaseDelete(16) make the same call,
                        // because one integer argument binds to this overload and 16 is its
                        // default.
                        return AssemblyStreamHelper.GetGuiImage("database_delete", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_delete
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseDelete(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Passing NearestAvailableSize reproduces the size-only overload; any
                        // other mode changes only the third forwarded argument.
                        return AssemblyStreamHelper.GetGuiImage("database_delete", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named database_delete
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("database_delete")]
                    public static System.Drawing.Image DatabaseDelete(MiraToStandardResolutions standardResolution)
                    {
                        // The resolution value is cast, so its underlying number is the requested
                        // side length for database_delete, scaled to the nearest available size.
                        return AssemblyStreamHelper.GetGuiImage("database_delete", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_flash_green
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseFlashGreen(int size = 16)
                    {
                        // The colour word in the key is only part of the name; this method asks
                        // for the database_flash_green image and does no colouring itself.
                        return AssemblyStreamHelper.GetGuiImage("database_flash_green", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_flash_green
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseFlashGreen(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Both arguments are forwarded exactly; a negative size or undefined mode
                        // is passed on for GetGuiImage to handle.
                        return AssemblyStreamHelper.GetGuiImage("database_flash_green", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named database_flash_green
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("database_flash_green")]
                    public static System.Drawing.Image DatabaseFlashGreen(MiraToStandardResolutions standardResolution)
                    {
                        // Literal and attribute agree on database_flash_green; the cast supplies
                        // the side length and scaling is fixed.
                        return AssemblyStreamHelper.GetGuiImage("database_flash_green", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_flash_outline
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseFlashOutline(int size = 16)
                    {
                        // Example: DatabaseFlashOutline(24) requests the 24-pixel
                        // database_flash_outline image with nearest-available-size scaling.
                        return AssemblyStreamHelper.GetGuiImage("database_flash_outline", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_flash_outline
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseFlashOutline(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Reached only with an explicit mode; that mode and the size go to
                        // GetGuiImage unaltered.
                        return AssemblyStreamHelper.GetGuiImage("database_flash_outline", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named database_flash_outline
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("database_flash_outline")]
                    public static System.Drawing.Image DatabaseFlashOutline(MiraToStandardResolutions standardResolution)
                    {
                        // Equivalent to DatabaseFlashOutline((int)r): the same key, size and fixed
                        // mode reach GetGuiImage.
                        return AssemblyStreamHelper.GetGuiImage("database_flash_outline", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_ibm
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseIbm(int size = 16)
                    {
                        // The key is passed as a fixed lower-case literal; the size defaults to 16
                        // and the mode to the nearest available size.
                        return AssemblyStreamHelper.GetGuiImage("database_ibm", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_ibm
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseIbm(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Size and caller-chosen mode are forwarded unchanged, so this overload
                        // differs from the size-only one only through the mode.
                        return AssemblyStreamHelper.GetGuiImage("database_ibm", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named database_ibm
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("database_ibm")]
                    public static System.Drawing.Image DatabaseIbm(MiraToStandardResolutions standardResolution)
                    {
                        // The attribute argument equals the literal below; the resolution's
                        // integer value becomes the side length.
                        return AssemblyStreamHelper.GetGuiImage("database_ibm", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_import
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseImport(int size = 16)
                    {
                        // Example: DatabaseImport() becomes GetGuiImage("database_import", 16,
                        // NearestAvailableSize), returned to the caller as is.
                        return AssemblyStreamHelper.GetGuiImage("database_import", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_import
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseImport(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // A call with two arguments lands here; both are forwarded without checks,
                        // so out-of-range values surface only inside GetGuiImage.
                        return AssemblyStreamHelper.GetGuiImage("database_import", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named database_import
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("database_import")]
                    public static System.Drawing.Image DatabaseImport(MiraToStandardResolutions standardResolution)
                    {
                        // The cast gives the pixel size directly from the chosen resolution; the
                        // scaling mode cannot be changed through this overload.
                        return AssemblyStreamHelper.GetGuiImage("database_import", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_microsoft_sql_server
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseMicrosoftSqlServer(int size = 16)
                    {
                        // The longest key in this class, passed verbatim; each
                        // underscore-separated segment must match the stored icon name exactly.
                        return AssemblyStreamHelper.GetGuiImage("database_microsoft_sql_server", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_microsoft_sql_server
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseMicrosoftSqlServer(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Caller-chosen mode and size reach GetGuiImage untouched; with
                        // NearestAvailableSize the call equals the size-only overload.
                        return AssemblyStreamHelper.GetGuiImage("database_microsoft_sql_server", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named database_microsoft_sql_server
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("database_microsoft_sql_server")]
                    public static System.Drawing.Image DatabaseMicrosoftSqlServer(MiraToStandardResolutions standardResolution)
                    {
                        // The attribute argument repeats the same long key; both must be edited
                        // together if the icon name changes.
                        return AssemblyStreamHelper.GetGuiImage("database_microsoft_sql_server", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_ms_access
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseMsAccess(int size = 16)
                    {
                        // Example: a call with 32 forwards ("database_ms_access", 32,
                        // NearestAvailableSize); no default is used because the size was given.
                        return AssemblyStreamHelper.GetGuiImage("database_ms_access", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_ms_access
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseMsAccess(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Only reached with an explicit mode; the size is not rounded to a
                        // standard resolution here, that choice belongs to GetGuiImage.
                        return AssemblyStreamHelper.GetGuiImage("database_ms_access", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named database_ms_access
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("database_ms_access")]
                    public static System.Drawing.Image DatabaseMsAccess(MiraToStandardResolutions standardResolution)
                    {
                        // The resolution member's numeric value is the side length, so this
                        // overload equals the size-only one called with that integer.
                        return AssemblyStreamHelper.GetGuiImage("database_ms_access", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_mysql
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseMysql(int size = 16)
                    {
                        // The default side length is 16; the method does no caching, so each call
                        // asks GetGuiImage for the database_mysql image again.
                        return AssemblyStreamHelper.GetGuiImage("database_mysql", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_mysql
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseMysql(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Both arguments pass through unchanged; any mode value, even one not
                        // defined by the enum, is forwarded.
                        return AssemblyStreamHelper.GetGuiImage("database_mysql", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named database_mysql
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("database_mysql")]
                    public static System.Drawing.Image DatabaseMysql(MiraToStandardResolutions standardResolution)
                    {
                        // The attribute and this literal both name database_mysql; scaling is
                        // fixed to the nearest available size.
                        return AssemblyStreamHelper.GetGuiImage("database_mysql", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_new
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseNew(int size = 16)
                    {
                        // Example: DatabaseNew(64) forwards ("database_new", 64,
                        // NearestAvailableSize); the key differs from database_add, so the two
                        // return separate images.
                        return AssemblyStreamHelper.GetGuiImage("database_new", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_new
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseNew(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // A two-argument call always selects this overload, making the mode the
                        // only value callers can vary beyond the size.
                        return AssemblyStreamHelper.GetGuiImage("database_new", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named database_new
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("database_new")]
                    public static System.Drawing.Image DatabaseNew(MiraToStandardResolutions standardResolution)
                    {
                        // Casting the resolution gives the side length; the call then matches
                        // DatabaseNew with that number as its only argument.
                        return AssemblyStreamHelper.GetGuiImage("database_new", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_oracle
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseOracle(int size = 16)
                    {
                        // The size is forwarded unchecked; zero or negative values, like any valid
                        // size, go straight to GetGuiImage with the fixed mode.
                        return AssemblyStreamHelper.GetGuiImage("database_oracle", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_oracle
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabaseOracle(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Caller-chosen mode and size reach GetGuiImage as given; with
                        // NearestAvailableSize the call equals the one-parameter overload.
                        return AssemblyStreamHelper.GetGuiImage("database_oracle", size, scalingMode);
                    }

                    /// <summary>
                    /// Represents the image named database_oracle
                    /// </summary>
                    /// <param name="standardResolution">StandardResolution</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    [qualelia.Attributes.IconFileNameIdentifier("database_oracle")]
                    public static System.Drawing.Image DatabaseOracle(MiraToStandardResolutions standardResolution)
                    {
                        // The attribute argument and this literal name the same key; the enum's
                        // numeric value is the pixel size requested.
                        return AssemblyStreamHelper.GetGuiImage("database_oracle", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_postgresql
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabasePostgresql(int size = 16)
                    {
                        // Example: DatabasePostgresql() requests the 16-pixel database_postgresql
                        // image; a single integer argument also binds here rather than to the
                        // mode-taking overload.
                        return AssemblyStreamHelper.GetGuiImage("database_postgresql", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Represents the image named database_postgresql
                    /// </summary>
                    /// <param name="size">Sidelength of the quadratic icon</param>
                    /// <param name="scalingMode">The scaling mode of the icon</param>
                    /// <returns><see cref="System.Drawing.Image"/></returns>
                    public static System.Drawing.Image DatabasePostgresql(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // Reached only when a mode is written out; size and mode are forwarded
                        // unchanged, so the result equals the size-only overload whenever the mode
                        // is NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("database_postgresql", size, scalingMode);
                    }
                }
            }
        }
    }
}
