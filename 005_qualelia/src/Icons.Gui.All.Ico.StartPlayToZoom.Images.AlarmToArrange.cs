/*
 * Exposes a fixed set of embedded GUI graphics as static methods, each of which passes a
 * hard-coded snake_case name to AssemblyStreamHelper and returns the helper's result unchanged.
 * The Ico class returns System.Drawing.Icon objects through GetGuiIcon and takes no size or
 * scaling input. The Images class returns Image objects through GetGuiImage and offers three
 * overloads per name: a size that defaults to 16, a size plus a MiraToScalingModes value, and a
 * MiraToStandardResolutions value cast to int. No state is kept between calls, so the methods can
 * be called in any order, and every call goes to the helper again. The string in each
 * IconFileNameIdentifier attribute repeats the key that its method passes on, which ties the
 * attributed method to the resource it loads.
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
                public static partial class Ico
                {
                    #region public methods

                    /// <summary>
                    /// The attribute argument and the helper argument are two separate string
                    /// literals. They match for every method in this class, but an edit that
                    /// changes one without the other leaves the attribute naming a different key
                    /// from the one actually loaded. The method name plays no part in the lookup,
                    /// so renaming StartPlayOutline still fetches start_play_outline.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("start_play_outline")]
                    public static Icon StartPlayOutline()
                    {
                        // The Icon comes straight from GetGuiIcon, with no null check, copy or
                        // caching at this level. Whatever the helper returns or throws for a name
                        // with no matching resource therefore reaches the caller unchanged.
                        return AssemblyStreamHelper.GetGuiIcon("start_play_outline");
                    }

                    /// <summary>
                    /// The helper looks up start_play_outline_regular as one whole string. Nothing
                    /// here strips or appends the _regular suffix, so StartPlayOutline and
                    /// StartPlayOutlineRegular fetch two independently named resources.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("start_play_outline_regular")]
                    public static Icon StartPlayOutlineRegular()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("start_play_outline_regular");
                    }

                    /// <summary>
                    /// The colour is part of the key itself: star_orange is a single name. There is
                    /// no parameter to choose a tint, so a star in another colour would need its
                    /// own method and its own key.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("star_orange")]
                    public static Icon StarOrange()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("star_orange");
                    }

                    /// <summary>
                    /// StopFilledRed and the two methods after it share the stop_filled_red stem.
                    /// The helper receives stop_filled_red, stop_filled_red_regular and
                    /// stop_filled_red_symbol as three complete names. Nothing here falls back from
                    /// a suffixed name to the stem if the suffixed resource is absent.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("stop_filled_red")]
                    public static Icon StopFilledRed()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("stop_filled_red");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("stop_filled_red_regular")]
                    public static Icon StopFilledRedRegular()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("stop_filled_red_regular");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("stop_filled_red_symbol")]
                    public static Icon StopFilledRedSymbol()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("stop_filled_red_symbol");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("stop_outline")]
                    public static Icon StopOutline()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("stop_outline");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("store_to_database")]
                    public static Icon StoreToDatabase()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("store_to_database");
                    }

                    /// <summary>
                    /// The key symbol is the same text as the _symbol suffix in
                    /// stop_filled_red_symbol above. The helper always receives the full literal,
                    /// though, so Symbol and StopFilledRedSymbol ask for different names and cannot
                    /// collide.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("symbol")]
                    public static Icon Symbol()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("symbol");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("tabbed_tabs")]
                    public static Icon TabbedTabs()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("tabbed_tabs");
                    }

                    /// <summary>
                    /// table is also the first segment of the four table_ keys that follow. Each of
                    /// those methods passes its complete literal, so they are not built from this
                    /// key, and a change here does not affect them.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("table")]
                    public static Icon Table()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("table");
                    }

                    /// <summary>
                    /// Enabled and disabled autoselect are two separate keys, not one method with a
                    /// flag. A caller that toggles the state has to choose TableAutoselectEnable or
                    /// TableAutoselectDisable itself, because no method here picks between them.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("table_autoselect_disable")]
                    public static Icon TableAutoselectDisable()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("table_autoselect_disable");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("table_autoselect_enable")]
                    public static Icon TableAutoselectEnable()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("table_autoselect_enable");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("table_clock")]
                    public static Icon TableClock()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("table_clock");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("table_flash")]
                    public static Icon TableFlash()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("table_flash");
                    }

                    /// <summary>
                    /// In tag_black_outline and tag_blue_outline the colour comes before the style
                    /// word. In stop_filled_red above it comes last. The order inside each literal
                    /// follows the resource name and has to be copied exactly, because no
                    /// normalisation happens before the lookup.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("tag_black_outline")]
                    public static Icon TagBlackOutline()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("tag_black_outline");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("tag_blue_outline")]
                    public static Icon TagBlueOutline()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("tag_blue_outline");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("target")]
                    public static Icon Target()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("target");
                    }

                    /// <summary>
                    /// Each capital in TcpIp starts a new segment of the key, which gives tcp_ip;
                    /// TerminalCode becomes terminal_code by the same pattern. This is a convention
                    /// kept by hand in each literal, not a conversion the code performs, so a
                    /// method name and its key can drift apart without any error.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("tcp_ip")]
                    public static Icon TcpIp()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("tcp_ip");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("temperature")]
                    public static Icon Temperature()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("temperature");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("terminal_code")]
                    public static Icon TerminalCode()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("terminal_code");
                    }

                    /// <summary>
                    /// The six text_ methods from here to TextNotEndsWith are three plain names and
                    /// three negated names. Each negated key inserts not_ directly after text_: for
                    /// example, text_contains becomes text_not_contains, not text_contains_not.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("text_begins_with")]
                    public static Icon TextBeginsWith()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("text_begins_with");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("text_contains")]
                    public static Icon TextContains()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("text_contains");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("text_ends_with")]
                    public static Icon TextEndsWith()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("text_ends_with");
                    }

                    /// <summary>
                    /// The negation exists only in the key string. The helper receives
                    /// text_not_begins_with as a name unrelated to text_begins_with, and no logic
                    /// here links the pair or derives one image from the other.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("text_not_begins_with")]
                    public static Icon TextNotBeginsWith()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("text_not_begins_with");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("text_not_contains")]
                    public static Icon TextNotContains()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("text_not_contains");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("text_not_ends_with")]
                    public static Icon TextNotEndsWith()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("text_not_ends_with");
                    }

                    /// <summary>
                    /// ThumbDown and ThumbUp are two independent lookups, thumb_down and thumb_up.
                    /// Neither is produced by flipping or rotating the other here, so each resource
                    /// has to exist under its own name.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("thumb_down")]
                    public static Icon ThumbDown()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("thumb_down");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("thumb_up")]
                    public static Icon ThumbUp()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("thumb_up");
                    }

                    /// <summary>
                    /// Timeline has no capital after Time, and its key timeline has no underscore.
                    /// TimeLength further down becomes time_length, and the time_based_ methods in
                    /// between also split at each capital. In each case the split follows the
                    /// capitals of the method name.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("timeline")]
                    public static Icon Timeline()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("timeline");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("time_based_divided")]
                    public static Icon TimeBasedDivided()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("time_based_divided");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("time_based_signal_loaded")]
                    public static Icon TimeBasedSignalLoaded()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("time_based_signal_loaded");
                    }

                    /// <summary>
                    /// TimeBasedSignalLoadNok passes time_based_signal_load_nok, while the method
                    /// just above passes time_based_signal_loaded. The two keys differ in more than
                    /// a suffix (load_nok against loaded), so one cannot be derived from the other
                    /// by appending text.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("time_based_signal_load_nok")]
                    public static Icon TimeBasedSignalLoadNok()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("time_based_signal_load_nok");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("time_length")]
                    public static Icon TimeLength()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("time_length");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("toolbox_service")]
                    public static Icon ToolboxService()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("toolbox_service");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("trash_bin")]
                    public static Icon TrashBin()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("trash_bin");
                    }

                    /// <summary>
                    /// The number is spelled out in both TwoDimensionalData and
                    /// two_dimensional_data. By contrast, View2dTop further down carries digits in
                    /// both the method name and the key, so a search by digits or by words finds
                    /// only one of the two styles.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("two_dimensional_data")]
                    public static Icon TwoDimensionalData()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("two_dimensional_data");
                    }

                    /// <summary>
                    /// TypoBoxed, TypoBoxedFilledGrey, TypoLabel and TypoLabelMultistate each send
                    /// their own key. Multistate has a single capital, so the key is
                    /// typo_label_multistate, with no underscore between multi and state.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("typo_boxed")]
                    public static Icon TypoBoxed()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("typo_boxed");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("typo_boxed_filled_grey")]
                    public static Icon TypoBoxedFilledGrey()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("typo_boxed_filled_grey");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("typo_label")]
                    public static Icon TypoLabel()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("typo_label");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("typo_label_multistate")]
                    public static Icon TypoLabelMultistate()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("typo_label_multistate");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("undo")]
                    public static Icon Undo()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("undo");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("upload")]
                    public static Icon Upload()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("upload");
                    }

                    /// <summary>
                    /// The user_person_ keys build on one another by suffix (single, then _blue,
                    /// then _blue_add). Each method still passes its complete key, so removing or
                    /// renaming one of them leaves the lookups of the others unchanged.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("user_person_group")]
                    public static Icon UserPersonGroup()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("user_person_group");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("user_person_group_blue")]
                    public static Icon UserPersonGroupBlue()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("user_person_group_blue");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("user_person_single")]
                    public static Icon UserPersonSingle()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("user_person_single");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("user_person_single_add")]
                    public static Icon UserPersonSingleAdd()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("user_person_single_add");
                    }

                    /// <summary>
                    /// In user_person_single_blue_add and user_person_single_blue_delete the colour
                    /// sits between single and the action. The uncoloured UserPersonSingleAdd and
                    /// UserPersonSingleDelete end in _add and _delete directly. A caller has to
                    /// pick the method whose key has the exact order the resource uses.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("user_person_single_blue")]
                    public static Icon UserPersonSingleBlue()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("user_person_single_blue");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("user_person_single_blue_add")]
                    public static Icon UserPersonSingleBlueAdd()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("user_person_single_blue_add");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("user_person_single_blue_delete")]
                    public static Icon UserPersonSingleBlueDelete()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("user_person_single_blue_delete");
                    }

                    /// <summary>
                    /// user_person_single_boxed_filled_blue is the longest key in this class, at
                    /// six segments. It is still one literal, sent unchanged in a single GetGuiIcon
                    /// call.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("user_person_single_boxed_filled_blue")]
                    public static Icon UserPersonSingleBoxedFilledBlue()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("user_person_single_boxed_filled_blue");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("user_person_single_delete")]
                    public static Icon UserPersonSingleDelete()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("user_person_single_delete");
                    }

                    /// <summary>
                    /// This key spells gray with an a, while TypoBoxedFilledGrey above uses grey
                    /// with an e. Both spellings are kept as they stand, because each literal must
                    /// match its own resource name; changing either to match the other would break
                    /// its lookup.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("user_person_single_gray")]
                    public static Icon UserPersonSingleGray()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("user_person_single_gray");
                    }

                    /// <summary>
                    /// user_person_single_gray_light puts light after gray. Swapping the order
                    /// would form a different key that the helper would not match to this resource.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("user_person_single_gray_light")]
                    public static Icon UserPersonSingleGrayLight()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("user_person_single_gray_light");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("verify")]
                    public static Icon Verify()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("verify");
                    }

                    /// <summary>
                    /// View2dTop passes view_2d_top, with underscores on both sides of 2d, even
                    /// though the method name has no separators. The three view_ methods share this
                    /// shape, with 2d or 3d as the middle segment.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("view_2d_top")]
                    public static Icon View2dTop()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("view_2d_top");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("view_3d_surface")]
                    public static Icon View3dSurface()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("view_3d_surface");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("view_3d_wireframe")]
                    public static Icon View3dWireframe()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("view_3d_wireframe");
                    }

                    /// <summary>
                    /// Here the colour comes before the word filled (warning_yellow_filled). In
                    /// alarm_bell_filled_orange in the Images class it comes after. Both orders
                    /// occur in this file, so the literal is the only reliable source of the key.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("warning_yellow_filled")]
                    public static Icon WarningYellowFilled()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("warning_yellow_filled");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("waterfall")]
                    public static Icon Waterfall()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("waterfall");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("window_properties_settings")]
                    public static Icon WindowPropertiesSettings()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("window_properties_settings");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("window_watch")]
                    public static Icon WindowWatch()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("window_watch");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("wizard")]
                    public static Icon Wizard()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("wizard");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("world_globe")]
                    public static Icon WorldGlobe()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("world_globe");
                    }

                    /// <summary>
                    /// The single leading capital X becomes a separate x segment, giving
                    /// x_brackets.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("x_brackets")]
                    public static Icon XBrackets()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("x_brackets");
                    }

                    /// <summary>
                    /// The X1 at the end of ZoomAttachX1 stays together as one segment, x1, in
                    /// zoom_attach_x1. Only the letter is lowercased, and no underscore is placed
                    /// before the digit.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("zoom_attach_x1")]
                    public static Icon ZoomAttachX1()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("zoom_attach_x1");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("zoom_expand")]
                    public static Icon ZoomExpand()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("zoom_expand");
                    }

                    /// <summary>
                    /// zoom_in_all extends zoom_in with _all, and zoom_out_all extends zoom_out in
                    /// the same way. Each of the four is looked up separately, so ZoomIn does not
                    /// return an image that ZoomInAll shares.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("zoom_in")]
                    public static Icon ZoomIn()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("zoom_in");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("zoom_in_all")]
                    public static Icon ZoomInAll()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("zoom_in_all");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("zoom_out")]
                    public static Icon ZoomOut()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("zoom_out");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("zoom_out_all")]
                    public static Icon ZoomOutAll()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("zoom_out_all");
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("zoom_sector")]
                    public static Icon ZoomSector()
                    {
                        // ZoomSector is the last Icon accessor in the Ico class. The Images class
                        // that follows returns Image rather than Icon, goes through GetGuiImage
                        // instead of GetGuiIcon, and adds size and scaling arguments.
                        return AssemblyStreamHelper.GetGuiIcon("zoom_sector");
                    }

                    #endregion public methods
                }

                public static partial class Images
                {
                    #region public methods

                    /// <summary>
                    /// Called with no argument, size is 16, so AlarmBell() asks GetGuiImage for
                    /// alarm_bell at size 16 with NearestAvailableSize. For AlarmBell(24) both this
                    /// overload and the next one fit. C# picks this one because it needs no default
                    /// filled in, whereas the next one would need its scalingMode default. Both
                    /// produce the same three helper arguments, so the choice does not change the
                    /// result.
                    /// </summary>
                    public static Image AlarmBell(int size = 16)
                    {
                        // size reaches GetGuiImage without any range check. Zero, a negative
                        // number or a size for which no resource exists is passed on as given, and
                        // the helper's handling of it decides the outcome.
                        return AssemblyStreamHelper.GetGuiImage("alarm_bell", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// With two arguments, for example AlarmBell(32, mode), only this overload
                    /// applies. A call that gives only a size always resolves to the previous
                    /// overload, so this method's scalingMode default is never the one that
                    /// supplies the mode.
                    /// </summary>
                    public static Image AlarmBell(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("alarm_bell", size, scalingMode);
                    }

                    /// <summary>
                    /// Of the three alarm_bell overloads, only this one, which takes the enum,
                    /// carries IconFileNameIdentifier. A reflection search for that attribute over
                    /// Images therefore finds one method per name, and that method takes
                    /// MiraToStandardResolutions rather than an int.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("alarm_bell")]
                    public static Image AlarmBell(MiraToStandardResolutions standardResolution)
                    {
                        // The numeric value of the enum member is sent as the pixel size, so the
                        // members of MiraToStandardResolutions must hold sizes, not ordinal
                        // positions. The scaling mode is fixed to NearestAvailableSize here and
                        // cannot be chosen. A caller who needs a different mode at a standard size
                        // has to cast the enum to int and use the overload that takes a mode.
                        return AssemblyStreamHelper.GetGuiImage("alarm_bell", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Each image name appears in three overloads, and the literal
                    /// alarm_bell_filled_orange is written in all three calls as well as in the
                    /// attribute. A change to the key has to be made in four places to keep the
                    /// overloads consistent.
                    /// </summary>
                    public static Image AlarmBellFilledOrange(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("alarm_bell_filled_orange", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlarmBellFilledOrange(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("alarm_bell_filled_orange", size, scalingMode);
                    }

                    /// <summary>
                    /// An enum variable can hold a value that names no member, for example one
                    /// produced by casting an arbitrary int. Such a value is not rejected here; it
                    /// is cast back to int and passed on like any other size.
                    /// </summary>
                    [qualelia.Attributes.IconFileNameIdentifier("alarm_bell_filled_orange")]
                    public static Image AlarmBellFilledOrange(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("alarm_bell_filled_orange", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// The default of 16 is written separately in each int overload. C# copies
                    /// optional-parameter defaults into the calling code at compile time, so a
                    /// caller compiled against an old default keeps sending that old value until it
                    /// is recompiled.
                    /// </summary>
                    public static Image AlarmBellFilledRed(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("alarm_bell_filled_red", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlarmBellFilledRed(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("alarm_bell_filled_red", size, scalingMode);
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("alarm_bell_filled_red")]
                    public static Image AlarmBellFilledRed(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("alarm_bell_filled_red", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// A literal 0 converts implicitly to any enum, including
                    /// MiraToStandardResolutions, as well as to int. C# prefers the exact int
                    /// match, so AlignBottom(0) reaches this overload with size 0, not the enum
                    /// overload.
                    /// </summary>
                    public static Image AlignBottom(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_bottom", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlignBottom(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_bottom", size, scalingMode);
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("align_bottom")]
                    public static Image AlignBottom(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_bottom", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlignCenter(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_center", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlignCenter(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_center", size, scalingMode);
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("align_center")]
                    public static Image AlignCenter(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_center", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// In the next overload size has no default. A call that names only scalingMode
                    /// therefore matches neither int overload and does not compile: a scaling mode
                    /// can only be chosen together with an explicit size.
                    /// </summary>
                    public static Image AlignLeft(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_left", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlignLeft(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_left", size, scalingMode);
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("align_left")]
                    public static Image AlignLeft(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_left", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlignMiddle(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_middle", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlignMiddle(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_middle", size, scalingMode);
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("align_middle")]
                    public static Image AlignMiddle(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_middle", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// Image here resolves to System.Drawing.Image through the using directive at
                    /// the top. The enclosing class is called Images, in the plural, so the return
                    /// type and the class name do not clash inside this scope.
                    /// </summary>
                    public static Image AlignRight(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_right", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlignRight(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_right", size, scalingMode);
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("align_right")]
                    public static Image AlignRight(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_right", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// LeftRight becomes left_right, so align_space_left_right has three
                    /// underscores, one for each capital after Align. AlignSpaceTopBottom below
                    /// follows the same pattern with top_bottom.
                    /// </summary>
                    public static Image AlignSpaceLeftRight(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_space_left_right", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlignSpaceLeftRight(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_space_left_right", size, scalingMode);
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("align_space_left_right")]
                    public static Image AlignSpaceLeftRight(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_space_left_right", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlignSpaceTopBottom(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_space_top_bottom", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlignSpaceTopBottom(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_space_top_bottom", size, scalingMode);
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("align_space_top_bottom")]
                    public static Image AlignSpaceTopBottom(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_space_top_bottom", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// align_text_center and align_center are distinct keys, and align_middle is a
                    /// third key. Each method passes only its own literal, so a graphic changed
                    /// under one of these names does not affect the other two.
                    /// </summary>
                    public static Image AlignTextCenter(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_text_center", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlignTextCenter(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_text_center", size, scalingMode);
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("align_text_center")]
                    public static Image AlignTextCenter(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_text_center", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlignTextLeft(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_text_left", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlignTextLeft(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_text_left", size, scalingMode);
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("align_text_left")]
                    public static Image AlignTextLeft(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_text_left", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlignTextRight(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_text_right", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlignTextRight(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_text_right", size, scalingMode);
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("align_text_right")]
                    public static Image AlignTextRight(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_text_right", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlignTop(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_top", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image AlignTop(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_top", size, scalingMode);
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("align_top")]
                    public static Image AlignTop(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("align_top", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image ApacheKafka(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("apache_kafka", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image ApacheKafka(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("apache_kafka", size, scalingMode);
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("apache_kafka")]
                    public static Image ApacheKafka(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("apache_kafka", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// The methods from here use the arrange_ stem. ArrangeLayout sends
                    /// arrange_layout, while the three arrange_to_ names insert to before back or
                    /// front.
                    /// </summary>
                    public static Image ArrangeLayout(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("arrange_layout", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image ArrangeLayout(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("arrange_layout", size, scalingMode);
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("arrange_layout")]
                    public static Image ArrangeLayout(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("arrange_layout", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image ArrangeToBack(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("arrange_to_back", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image ArrangeToBack(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("arrange_to_back", size, scalingMode);
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("arrange_to_back")]
                    public static Image ArrangeToBack(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("arrange_to_back", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>
                    /// arrange_to_back_single extends arrange_to_back with _single. As with the
                    /// other suffixed names, the shorter key is never used as a fallback for the
                    /// longer one, and each of the three overloads below passes the complete
                    /// suffixed string.
                    /// </summary>
                    public static Image ArrangeToBackSingle(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("arrange_to_back_single", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image ArrangeToBackSingle(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("arrange_to_back_single", size, scalingMode);
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("arrange_to_back_single")]
                    public static Image ArrangeToBackSingle(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("arrange_to_back_single", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image ArrangeToFront(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("arrange_to_front", size, MiraToScalingModes.NearestAvailableSize);
                    }

                    public static Image ArrangeToFront(
                        int size,
                        MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("arrange_to_front", size, scalingMode);
                    }

                    [qualelia.Attributes.IconFileNameIdentifier("arrange_to_front")]
                    public static Image ArrangeToFront(MiraToStandardResolutions standardResolution)
                    {
                        // A caller holding a value typed as MiraToStandardResolutions reaches this
                        // overload. The same size held in an int goes to the int overloads
                        // instead, but with NearestAvailableSize both routes produce an identical
                        // GetGuiImage call.
                        return AssemblyStreamHelper.GetGuiImage("arrange_to_front", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    #endregion public methods
                }
            }
        }
    }
}
