#pragma warning disable
using System;
using System.Drawing;
using qualelia.Attributes;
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
                    /// Every icon repeats this hook shape: the same size and scaling mode the
                    /// accessors take, plus a ref image slot named after the icon. A bodiless
                    /// partial void declaration like this one can only get an implementation from
                    /// another part of the partial class.
                    /// </summary>
                    static partial void WaterfallOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image WATERFALL);

                    /// <summary>
                    /// Waterfall is the one icon here without a size = 16 overload, so Waterfall()
                    /// with no arguments does not compile. Waterfall(24) binds to this method,
                    /// fills in NearestAvailableSize and passes both values to GetGuiImage.
                    /// </summary>
                    public static System.Drawing.Image Waterfall(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("waterfall", size, scalingMode); }

                    /// <summary>
                    /// The attribute carries the same key string that every Waterfall overload
                    /// passes to GetGuiImage, so the attribute and each literal have to change
                    /// together. Only this enum overload is tagged, so reflecting over the
                    /// attribute finds exactly one method per icon.
                    /// </summary>
                    [IconFileNameIdentifier("waterfall")]
                    public static System.Drawing.Image Waterfall(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("waterfall", (System.Int32)standardResolution); }

                    /// <summary>
                    /// Its ref parameter name is the key in upper case, with the underscores kept.
                    /// </summary>
                    static partial void WindowPropertiesSettingsOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image WINDOW_PROPERTIES_SETTINGS);

                    /// <summary>
                    /// WindowPropertiesSettings() resolves here and asks for 16 pixels. For
                    /// WindowPropertiesSettings(24) both int overloads apply, and C# prefers this
                    /// one because the other would need its scalingMode default filled in. Both end
                    /// in GetGuiImage("window_properties_settings", 24, NearestAvailableSize), so
                    /// the choice does not change the image.
                    /// </summary>
                    public static System.Drawing.Image WindowPropertiesSettings(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("window_properties_settings", size, MiraToScalingModes.NearestAvailableSize); }

                    /// <summary>
                    /// Chosen whenever a mode is passed, as in WindowPropertiesSettings(32, mode).
                    /// Size and mode reach GetGuiImage unchanged with no range check, so a size of
                    /// 0 or a negative size is left for GetGuiImage to handle.
                    /// </summary>
                    public static System.Drawing.Image WindowPropertiesSettings(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("window_properties_settings", size, scalingMode); }

                    /// <summary>
                    /// The cast hands over the enum member's underlying integer in the size
                    /// position. This path calls the two-argument GetGuiImage, so no scaling mode
                    /// is picked in this class; how one is chosen is decided there.
                    /// </summary>
                    [IconFileNameIdentifier("window_properties_settings")]
                    public static System.Drawing.Image WindowPropertiesSettings(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("window_properties_settings", (System.Int32)standardResolution); }

                    static partial void WindowWatchOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image WINDOW_WATCH);

                    /// <summary>
                    /// WindowWatch(0) still lands here and not on the enum overload. Literal 0 does
                    /// convert implicitly to any enum, but int to int is an identity conversion and
                    /// wins. An int variable never converts to the enum, so only an explicit cast
                    /// reaches that overload.
                    /// </summary>
                    public static System.Drawing.Image WindowWatch(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("window_watch", size, MiraToScalingModes.NearestAvailableSize); }

                    /// <summary>
                    /// Named arguments show how the overloads split. WindowWatch(size: 20,
                    /// scalingMode: mode) binds here. WindowWatch(scalingMode: mode) with no size
                    /// matches nothing: this overload needs size, and the one above has no
                    /// scalingMode parameter.
                    /// </summary>
                    public static System.Drawing.Image WindowWatch(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("window_watch", size, scalingMode); }

                    /// <summary>
                    /// A value such as (MiraToStandardResolutions)7 is a legal cast even if no
                    /// member has that value, so 7 is passed on as is. This method does not check
                    /// that the value is a defined member.
                    /// </summary>
                    [IconFileNameIdentifier("window_watch")]
                    public static System.Drawing.Image WindowWatch(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("window_watch", (System.Int32)standardResolution); }

                    static partial void WizardOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image WIZARD);

                    /// <summary>
                    /// Like every size = 16 overload, it fixes NearestAvailableSize instead of
                    /// taking a mode. That is what keeps a one-int call such as Wizard(48)
                    /// unambiguous against the two-parameter overload below.
                    /// </summary>
                    public static System.Drawing.Image Wizard(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("wizard", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image Wizard(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("wizard", size, scalingMode); }

                    [IconFileNameIdentifier("wizard")]
                    public static System.Drawing.Image Wizard(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("wizard", (System.Int32)standardResolution); }

                    static partial void WorldGlobeOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image WORLD_GLOBE);

                    /// <summary>
                    /// Method group conversion never fills in defaults. Func&lt;int, Image&gt; f =
                    /// WorldGlobe picks this overload, Func&lt;int, MiraToScalingModes, Image&gt;
                    /// picks the next one, and neither can bind to the enum overload.
                    /// </summary>
                    public static System.Drawing.Image WorldGlobe(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("world_globe", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image WorldGlobe(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("world_globe", size, scalingMode); }

                    [IconFileNameIdentifier("world_globe")]
                    public static System.Drawing.Image WorldGlobe(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("world_globe", (System.Int32)standardResolution); }

                    static partial void XBracketsOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image X_BRACKETS);

                    /// <summary>
                    /// Method names follow the keys by turning snake_case into PascalCase, as in
                    /// x_brackets to XBrackets. Only the literal reaches GetGuiImage, never the
                    /// method name.
                    /// </summary>
                    public static System.Drawing.Image XBrackets(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("x_brackets", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image XBrackets(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("x_brackets", size, scalingMode); }

                    [IconFileNameIdentifier("x_brackets")]
                    public static System.Drawing.Image XBrackets(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("x_brackets", (System.Int32)standardResolution); }

                    static partial void ZoomAttachX1Overload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image ZOOM_ATTACH_X1);

                    /// <summary>
                    /// Each icon spells its key four times: in the attribute and in the three
                    /// calls. Renaming the method alone does not change which image is loaded.
                    /// </summary>
                    public static System.Drawing.Image ZoomAttachX1(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_attach_x1", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image ZoomAttachX1(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_attach_x1", size, scalingMode); }

                    /// <summary>
                    /// The digit stays part of the key, so the identifier must read zoom_attach_x1
                    /// exactly as the calls do.
                    /// </summary>
                    [IconFileNameIdentifier("zoom_attach_x1")]
                    public static System.Drawing.Image ZoomAttachX1(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_attach_x1", (System.Int32)standardResolution); }

                    static partial void ZoomExpandOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image ZOOM_EXPAND);

                    /// <summary>
                    /// Each accessor calls GetGuiImage anew and stores nothing in this class, so
                    /// any reuse of images between calls is up to GetGuiImage.
                    /// </summary>
                    public static System.Drawing.Image ZoomExpand(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_expand", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image ZoomExpand(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_expand", size, scalingMode); }

                    [IconFileNameIdentifier("zoom_expand")]
                    public static System.Drawing.Image ZoomExpand(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_expand", (System.Int32)standardResolution); }

                    static partial void ZoomInOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image ZOOM_IN);

                    /// <summary>
                    /// ZoomIn() and ZoomIn(16) make the same call: GetGuiImage("zoom_in", 16,
                    /// NearestAvailableSize).
                    /// </summary>
                    public static System.Drawing.Image ZoomIn(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_in", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image ZoomIn(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_in", size, scalingMode); }

                    [IconFileNameIdentifier("zoom_in")]
                    public static System.Drawing.Image ZoomIn(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_in", (System.Int32)standardResolution); }

                    static partial void ZoomInAllOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image ZOOM_IN_ALL);

                    /// <summary>
                    /// ZoomInAll uses its own key, zoom_in_all, rather than sharing zoom_in, so the
                    /// two icons can be different images.
                    /// </summary>
                    public static System.Drawing.Image ZoomInAll(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_in_all", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image ZoomInAll(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_in_all", size, scalingMode); }

                    [IconFileNameIdentifier("zoom_in_all")]
                    public static System.Drawing.Image ZoomInAll(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_in_all", (System.Int32)standardResolution); }

                    static partial void ZoomOutOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image ZOOM_OUT);

                    public static System.Drawing.Image ZoomOut(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_out", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image ZoomOut(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_out", size, scalingMode); }

                    [IconFileNameIdentifier("zoom_out")]
                    public static System.Drawing.Image ZoomOut(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_out", (System.Int32)standardResolution); }

                    static partial void ZoomOutAllOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image ZOOM_OUT_ALL);

                    public static System.Drawing.Image ZoomOutAll(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_out_all", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image ZoomOutAll(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_out_all", size, scalingMode); }

                    [IconFileNameIdentifier("zoom_out_all")]
                    public static System.Drawing.Image ZoomOutAll(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_out_all", (System.Int32)standardResolution); }

                    static partial void ZoomSectorOverload(int size, MiraToScalingModes scalingMode, ref System.Drawing.Image ZOOM_SECTOR);

                    /// <summary>
                    /// Last icon of the class. A new icon needs its hook, its int overloads and a
                    /// tagged enum overload, all carrying one key literal.
                    /// </summary>
                    public static System.Drawing.Image ZoomSector(System.Int32 size = 16)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_sector", size, MiraToScalingModes.NearestAvailableSize); }

                    public static System.Drawing.Image ZoomSector(System.Int32 size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_sector", size, scalingMode); }

                    [IconFileNameIdentifier("zoom_sector")]
                    public static System.Drawing.Image ZoomSector(MiraToStandardResolutions standardResolution)
                    { return AssemblyStreamHelper.GetGuiImage("zoom_sector", (System.Int32)standardResolution); }
                }
            }
        }
    }
}
