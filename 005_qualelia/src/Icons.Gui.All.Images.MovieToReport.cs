/*
 * Hands out GUI icons as static methods on the nested Icons.Gui.All.Images class. Other partial
 * declarations of the same nested classes add further members. Every method here makes a single
 * call to AssemblyStreamHelper.GetGuiImage with a fixed snake_case resource name, a pixel size and
 * a scaling mode, and returns the Image it gets back unchanged. Most icons come as three
 * overloads: a one-argument size form defaulting to 16, a size-plus-mode form, and a form taking a
 * MiraToStandardResolutions value whose integer is used as the size. MovieFilledGreenArrowRight
 * has only the last two. No method here keeps fields or touches shared state of its own.
 */
using System.Drawing;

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
                    /// Unlike every other icon in this file, this one has no single-parameter (int
                    /// size = 16) overload, so MovieFilledGreenArrowRight() with no arguments does
                    /// not compile. A call with only a size binds here and picks up
                    /// NearestAvailableSize from the optional parameter. Passing the literal 0 also
                    /// lands here rather than on the enum overload, because the identity conversion
                    /// to int beats the implicit zero-to-enum conversion that C# allows for that
                    /// literal.
                    /// </summary>
                    public static Image MovieFilledGreenArrowRight(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        // The resource name is a plain string literal with no compile-time link to
                        // the method name. Size and scaling mode reach GetGuiImage exactly as
                        // passed, with no range check at this level, so 0 or a negative size is
                        // forwarded unchanged.
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_arrow_right", size, scalingMode);
                    }

                    /// <summary>
                    /// Only the enum-taking overload carries IconFileNameIdentifier, and its
                    /// argument repeats the literal used in the bodies. Renaming a resource means
                    /// changing the attribute string and every call literal of the group together,
                    /// or they drift apart.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("movie_filled_green_arrow_right")]
                    public static Image MovieFilledGreenArrowRight(MiraToStandardResolutions standardResolution)
                    {
                        // The enum's underlying integer value is passed as the pixel size. Each
                        // MiraToStandardResolutions member must therefore hold the size it
                        // stands for. This overload always uses NearestAvailableSize.
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_arrow_right", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// With no argument this requests 16 pixels. With one int argument it is still
                    /// chosen over the two-parameter overload below, because C# prefers the
                    /// candidate that needs no default substituted for an omitted optional
                    /// parameter. Both paths end in the same GetGuiImage call with
                    /// NearestAvailableSize, so the choice does not change what is requested.
                    /// </summary>
                    public static Image MovieFilledGreenClock(int size = 16)
                    {
                        // The scaling mode is fixed on this line rather than taken from a
                        // parameter. A change in how one-argument calls scale must be made here,
                        // since the optional default on the next overload is never consulted for
                        // such calls.
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_clock", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// This is the only form for the icon that forwards a caller-chosen mode.
                    /// Optional parameter defaults are compiled into each call site, so changing
                    /// the NearestAvailableSize default here affects callers in other assemblies
                    /// only after they are rebuilt.
                    /// </summary>
                    public static Image MovieFilledGreenClock(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_clock", size, scalingMode);
                    }

                    /// <summary>
                    /// No overload combines a standard resolution with a scaling mode. A caller who
                    /// needs both can cast the enum to int and call the two-parameter form, which
                    /// produces the same GetGuiImage call but with the chosen mode.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("movie_filled_green_clock")]
                    public static Image MovieFilledGreenClock(MiraToStandardResolutions standardResolution)
                    {
                        // The cast does not check that standardResolution is a defined member. An
                        // enum variable can hold undefined values of its underlying type, and
                        // whatever the cast yields is forwarded as the size.
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_clock", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// The default of 16 is written out separately in each one-parameter overload,
                    /// so a different default size for all icons means editing every such literal.
                    /// As it stands, MovieFilledGreenLock() requests movie_filled_green_lock at 16
                    /// with NearestAvailableSize.
                    /// </summary>
                    public static Image MovieFilledGreenLock(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_lock", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// A call such as MovieFilledGreenLock(32, mode) can only bind here, because
                    /// the one-parameter overload takes a single argument and the enum overload
                    /// takes no mode. Both values pass straight through.
                    /// </summary>
                    public static Image MovieFilledGreenLock(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_lock", size, scalingMode);
                    }

                    /// <summary>
                    /// Because only the enum overload is marked, a reflection scan for
                    /// IconFileNameIdentifier finds exactly one method per icon in this file, not
                    /// three.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("movie_filled_green_lock")]
                    public static Image MovieFilledGreenLock(MiraToStandardResolutions standardResolution)
                    {
                        // Like every enum overload in the file, the mode is hard-coded to
                        // NearestAvailableSize, so callers on this path have no say in scaling.
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_lock", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// MovieFilledGreenRefresh and the plain Refresh further down request different
                    /// resources, movie_filled_green_refresh and refresh. Mixing up the two
                    /// literals when editing would swap the icons.
                    /// </summary>
                    public static Image MovieFilledGreenRefresh(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_refresh", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Each returned Image comes straight from GetGuiImage. These methods store no
                    /// reference to it and never dispose it, so its lifetime is settled between
                    /// GetGuiImage and the caller.
                    /// </summary>
                    public static Image MovieFilledGreenRefresh(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_refresh", size, scalingMode);
                    }

                    /// <summary>
                    /// The name appears four times in this group: once in the attribute and once in
                    /// each of the three bodies. A copy-pasted group that misses one of them
                    /// returns a different image depending on which overload the caller happened to
                    /// bind.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("movie_filled_green_refresh")]
                    public static Image MovieFilledGreenRefresh(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_refresh", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// A call with a non-default size, such as MovieFilledGreenSave(48), still goes
                    /// through this overload and sends 48 with NearestAvailableSize. The literal 16
                    /// matters only when the argument is omitted.
                    /// </summary>
                    public static Image MovieFilledGreenSave(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_save", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image MovieFilledGreenSave(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_save", size, scalingMode);
                    }

                    /// <summary>
                    /// An enum value reaches this overload only when its static type is
                    /// MiraToStandardResolutions. A plain int variable never converts to the enum
                    /// implicitly, so it always binds to one of the int overloads instead.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("movie_filled_green_save")]
                    public static Image MovieFilledGreenSave(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_save", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// MovieFilledGreenShield(24) becomes GetGuiImage("movie_filled_green_shield",
                    /// 24, NearestAvailableSize). What NearestAvailableSize then does with 24 is
                    /// decided inside GetGuiImage, not here.
                    /// </summary>
                    public static Image MovieFilledGreenShield(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_shield", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image MovieFilledGreenShield(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_shield", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("movie_filled_green_shield")]
                    public static Image MovieFilledGreenShield(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_shield", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// In every group here, the resource name is the method name split at each
                    /// capital, lower-cased and joined with underscores, so MovieStretchToZone
                    /// becomes movie_stretch_to_zone. Keeping to that rule keeps the method name a
                    /// reliable guide to the string it sends.
                    /// </summary>
                    public static Image MovieStretchToZone(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_stretch_to_zone", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image MovieStretchToZone(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_stretch_to_zone", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("movie_stretch_to_zone")]
                    public static Image MovieStretchToZone(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_stretch_to_zone", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// A single capitalised word maps to a single lower-case segment, so Nmea
                    /// requests nmea with no underscore.
                    /// </summary>
                    public static Image Nmea(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("nmea", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image Nmea(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("nmea", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("nmea")]
                    public static Image Nmea(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("nmea", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Two capitalised words give two segments, so NotEqual requests not_equal.
                    /// </summary>
                    public static Image NotEqual(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("not_equal", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image NotEqual(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("not_equal", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("not_equal")]
                    public static Image NotEqual(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("not_equal", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Images is partial, so a method with this name and parameter list declared in
                    /// any other part of the class would be a compile-time duplicate. A new icon
                    /// must use a signature that is not already taken elsewhere.
                    /// </summary>
                    public static Image Ocean(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("ocean", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image Ocean(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("ocean", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("ocean")]
                    public static Image Ocean(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("ocean", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// OmronModule maps to omron_module under the same split-at-capitals rule. The
                    /// two-parameter and enum overloads below repeat that exact string.
                    /// </summary>
                    public static Image OmronModule(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("omron_module", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image OmronModule(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("omron_module", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("omron_module")]
                    public static Image OmronModule(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("omron_module", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// onnx here and onnx_bar_chart in the next group are unrelated strings to this
                    /// code, because the whole name is passed as one argument and no prefix
                    /// matching happens in these methods.
                    /// </summary>
                    public static Image Onnx(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("onnx", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image Onnx(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("onnx", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("onnx")]
                    public static Image Onnx(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("onnx", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// The one-parameter form sends onnx_bar_chart at the requested size, or at 16
                    /// when the size is omitted.
                    /// </summary>
                    public static Image OnnxBarChart(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("onnx_bar_chart", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image OnnxBarChart(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("onnx_bar_chart", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("onnx_bar_chart")]
                    public static Image OnnxBarChart(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("onnx_bar_chart", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Opcua has only one capital, so its name stays as the single segment opcua.
                    /// </summary>
                    public static Image Opcua(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("opcua", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image Opcua(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("opcua", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("opcua")]
                    public static Image Opcua(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("opcua", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// The resource name orbit_view is passed unchanged to GetGuiImage by all three
                    /// overloads of this group.
                    /// </summary>
                    public static Image OrbitView(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("orbit_view", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image OrbitView(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("orbit_view", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("orbit_view")]
                    public static Image OrbitView(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("orbit_view", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Calling OrderSpectrum with both a size and a mode skips the hard-coded mode
                    /// used by the other two overloads.
                    /// </summary>
                    public static Image OrderSpectrum(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("order_spectrum", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image OrderSpectrum(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("order_spectrum", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("order_spectrum")]
                    public static Image OrderSpectrum(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("order_spectrum", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// oscillation_view follows the same split-at-capitals rule as the rest. The
                    /// default size again comes from the literal 16 in this overload only.
                    /// </summary>
                    public static Image OscillationView(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("oscillation_view", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image OscillationView(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("oscillation_view", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("oscillation_view")]
                    public static Image OscillationView(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("oscillation_view", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// outgoing_event is sent with whatever size the caller gives. A size of zero
                    /// is not replaced with the default, because the default applies only when the
                    /// argument is left out.
                    /// </summary>
                    public static Image OutgoingEvent(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("outgoing_event", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image OutgoingEvent(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("outgoing_event", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("outgoing_event")]
                    public static Image OutgoingEvent(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("outgoing_event", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Output is a one-word name, so it requests output. It shares no code with the
                    /// other groups beyond the GetGuiImage call.
                    /// </summary>
                    public static Image Output(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("output", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image Output(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("output", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("output")]
                    public static Image Output(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("output", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Adjacent capitals each start their own segment, which is why PairXY maps to
                    /// pair_x_y and not pair_xy. Merging the letters in the literal would send a
                    /// different name from the one the rule predicts.
                    /// </summary>
                    public static Image PairXY(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pair_x_y", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image PairXY(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pair_x_y", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("pair_x_y")]
                    public static Image PairXY(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pair_x_y", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Parallel requests parallel at the given size or at 16.
                    /// </summary>
                    public static Image Parallel(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("parallel", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image Parallel(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("parallel", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("parallel")]
                    public static Image Parallel(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("parallel", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// ParetoDiagram sends pareto_diagram. Its enum overload below carries the
                    /// matching identifier.
                    /// </summary>
                    public static Image ParetoDiagram(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pareto_diagram", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image ParetoDiagram(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pareto_diagram", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("pareto_diagram")]
                    public static Image ParetoDiagram(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pareto_diagram", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Paste requests paste. As everywhere in the file, the one-argument form fixes
                    /// the mode at NearestAvailableSize.
                    /// </summary>
                    public static Image Paste(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("paste", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image Paste(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("paste", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("paste")]
                    public static Image Paste(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("paste", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// pause_outline, pause_outline_regular and pause_regular are three separate
                    /// names that share prefixes. A search-and-replace aimed at one can easily
                    /// change the others too.
                    /// </summary>
                    public static Image PauseOutline(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pause_outline", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image PauseOutline(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pause_outline", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("pause_outline")]
                    public static Image PauseOutline(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pause_outline", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// pause_outline_regular is the longest of the three pause names. A call with
                    /// no argument asks for it at 16 pixels.
                    /// </summary>
                    public static Image PauseOutlineRegular(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pause_outline_regular", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image PauseOutlineRegular(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pause_outline_regular", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("pause_outline_regular")]
                    public static Image PauseOutlineRegular(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pause_outline_regular", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// PauseRegular requests pause_regular, not pause_outline_regular. Only the
                    /// middle word tells the two apart.
                    /// </summary>
                    public static Image PauseRegular(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pause_regular", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image PauseRegular(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pause_regular", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("pause_regular")]
                    public static Image PauseRegular(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pause_regular", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// PhasorView maps to phasor_view and follows the usual three-overload shape.
                    /// </summary>
                    public static Image PhasorView(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("phasor_view", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image PhasorView(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("phasor_view", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("phasor_view")]
                    public static Image PhasorView(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("phasor_view", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// PieChart sends pie_chart through whichever of the three overloads the
                    /// arguments select.
                    /// </summary>
                    public static Image PieChart(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pie_chart", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image PieChart(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pie_chart", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("pie_chart")]
                    public static Image PieChart(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("pie_chart", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Digits stay attached to the word before them, so Placeholder2 requests
                    /// placeholder2 with no underscore. The numbered groups come before the
                    /// unnumbered Placeholder in this file, an order that has no effect on binding.
                    /// </summary>
                    public static Image Placeholder2(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("placeholder2", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image Placeholder2(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("placeholder2", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("placeholder2")]
                    public static Image Placeholder2(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("placeholder2", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// placeholder3 differs from its neighbours only by its digit. The three
                    /// literals and the attribute must all carry the same number.
                    /// </summary>
                    public static Image Placeholder3(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("placeholder3", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image Placeholder3(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("placeholder3", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("placeholder3")]
                    public static Image Placeholder3(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("placeholder3", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Placeholder4(16), Placeholder4() and Placeholder4(16,
                    /// MiraToScalingModes.NearestAvailableSize) all produce the same GetGuiImage
                    /// call for placeholder4.
                    /// </summary>
                    public static Image Placeholder4(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("placeholder4", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image Placeholder4(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("placeholder4", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("placeholder4")]
                    public static Image Placeholder4(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("placeholder4", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// placeholder differs from placeholder2 through placeholder4 only by the
                    /// missing digit. Adding or dropping a digit in any literal points the call at
                    /// another name this file also uses.
                    /// </summary>
                    public static Image Placeholder(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("placeholder", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image Placeholder(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("placeholder", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("placeholder")]
                    public static Image Placeholder(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("placeholder", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Three capitalised words give three segments, so PluginOspcRest requests
                    /// plugin_ospc_rest.
                    /// </summary>
                    public static Image PluginOspcRest(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("plugin_ospc_rest", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image PluginOspcRest(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("plugin_ospc_rest", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("plugin_ospc_rest")]
                    public static Image PluginOspcRest(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("plugin_ospc_rest", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// PlusGreen sends plus_green at the requested size, or at 16 when none is
                    /// given.
                    /// </summary>
                    public static Image PlusGreen(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("plus_green", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image PlusGreen(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("plus_green", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("plus_green")]
                    public static Image PlusGreen(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("plus_green", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// print here and print_report in the next group are distinct strings. The
                    /// shorter one is not a fallback for the longer one in this code.
                    /// </summary>
                    public static Image Print(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("print", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image Print(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("print", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("print")]
                    public static Image Print(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("print", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// PrintReport maps to print_report. Its enum overload uses the enum's integer
                    /// as the size, as everywhere else here.
                    /// </summary>
                    public static Image PrintReport(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("print_report", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image PrintReport(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("print_report", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("print_report")]
                    public static Image PrintReport(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("print_report", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Only the first letter of Qpanel is a capital, so it stays one segment and
                    /// the name becomes qpanel_view.
                    /// </summary>
                    public static Image QpanelView(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("qpanel_view", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image QpanelView(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("qpanel_view", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("qpanel_view")]
                    public static Image QpanelView(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("qpanel_view", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Redo requests redo, passing the size and mode exactly as the chosen overload
                    /// supplies them.
                    /// </summary>
                    public static Image Redo(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("redo", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image Redo(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("redo", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("redo")]
                    public static Image Redo(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("redo", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// The plain Refresh asks for refresh, unlike MovieFilledGreenRefresh near the
                    /// top, which asks for movie_filled_green_refresh.
                    /// </summary>
                    public static Image Refresh(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("refresh", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image Refresh(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("refresh", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("refresh")]
                    public static Image Refresh(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("refresh", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Report is the last group in this part of Images. It has the same three
                    /// overloads as most icons above, each sending report to GetGuiImage.
                    /// </summary>
                    public static Image Report(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("report", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image Report(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("report", size, scalingMode);
                    }

                    [Attributes.IconFileNameIdentifier("report")]
                    public static Image Report(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("report", (int)standardResolution ,MiraToScalingModes.NearestAvailableSize);
                    }
                }
            }
        }
    }
}
