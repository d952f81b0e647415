/*
 * Exposes named GUI icons as static methods nested under Icons.Gui.All.Ico, so callers can ask for
 * an icon by a typed member instead of a string. Every method here is one step: it passes a fixed
 * lowercase identifier to AssemblyStreamHelper.GetGuiIcon and returns the System.Drawing.Icon it
 * gets back. The same identifier also appears in an IconFileNameIdentifier attribute on the
 * method, so the name can be read through reflection without calling the method. The methods share
 * no state and can be called in any order.
 */
using System.Drawing;

namespace qualelia
{
    //Contains icons
    public static partial class Icons
    {
        //Contains icons for GUI
        public static partial class Gui
        {

            //subpackage for all
            public static partial class All
            {
                //subpackage for icons
                public static partial class Ico
                {
                    /// <summary>
                    /// The attribute string and the GetGuiIcon argument below are the same literal
                    /// in every method of this file; keep them identical when renaming, because
                    /// only string literals link the method to its icon and the compiler checks
                    /// neither.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("input_switch")]
                    public static Icon InputSwitch()
                    {
                        // Nothing here caches the result, so each call to InputSwitch goes back to
                        // GetGuiIcon; callers that draw often may want to hold on to the returned
                        // Icon.
                        return AssemblyStreamHelper.GetGuiIcon("input_switch");
                    }
                    /// <summary>
                    /// Method names are the identifier in PascalCase with underscores dropped:
                    /// "input_text" becomes InputText.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("input_text")]
                    public static Icon InputText()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("input_text");
                    }
                    [Attributes.IconFileNameIdentifier("inspectra_expert")]
                    public static Icon InspectraExpert()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("inspectra_expert");
                    }
                    /// <summary>
                    /// Pairs like inspectra_expert and inspectra_teach differ only in the suffix,
                    /// so each suffix needs its own method and attribute.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("inspectra_teach")]
                    public static Icon InspectraTeach()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("inspectra_teach");
                    }
                    /// <summary>
                    /// An exception to plain PascalCasing: "i_o_manager" splits into the single
                    /// letters i and o, which are joined as "IO", giving IOManager rather than
                    /// IOManager with separate words.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("i_o_manager")]
                    public static Icon IOManager()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("i_o_manager");
                    }
                    /// <summary>
                    /// Colour variants such as key_filled_orange and key_filled_red are separate
                    /// identifiers, and nothing in this file derives one from the other.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("key_filled_orange")]
                    public static Icon KeyFilledOrange()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("key_filled_orange");
                    }
                    [Attributes.IconFileNameIdentifier("key_filled_red")]
                    public static Icon KeyFilledRed()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("key_filled_red");
                    }
                    /// <summary>
                    /// The length_based family has four members; each one is requested by its full
                    /// identifier, including suffixes such as "_divided" or "_signal_load_nok".
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("length_based")]
                    public static Icon LengthBased()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("length_based");
                    }
                    [Attributes.IconFileNameIdentifier("length_based_divided")]
                    public static Icon LengthBasedDivided()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("length_based_divided");
                    }
                    [Attributes.IconFileNameIdentifier("length_based_signal_loaded")]
                    public static Icon LengthBasedSignalLoaded()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("length_based_signal_loaded");
                    }
                    /// <summary>
                    /// "nok" stays lowercase inside the identifier and becomes "Nok" in the method
                    /// name, following the same underscore-to-capital rule.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("length_based_signal_load_nok")]
                    public static Icon LengthBasedSignalLoadNok()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("length_based_signal_load_nok");
                    }
                    /// <summary>
                    /// less_than and less_than_or_equal form a set with not_equal further down;
                    /// each maps to its own icon identifier.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("less_than")]
                    public static Icon LessThan()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("less_than");
                    }
                    [Attributes.IconFileNameIdentifier("less_than_or_equal")]
                    public static Icon LessThanOrEqual()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("less_than_or_equal");
                    }
                    /// <summary>
                    /// Four lock identifiers follow, distinguished by state (closed or open) and
                    /// colour; the bare "lock_closed" carries no colour suffix.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("lock_closed")]
                    public static Icon LockClosed()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("lock_closed");
                    }
                    [Attributes.IconFileNameIdentifier("lock_closed_green")]
                    public static Icon LockClosedGreen()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("lock_closed_green");
                    }
                    [Attributes.IconFileNameIdentifier("lock_closed_orange")]
                    public static Icon LockClosedOrange()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("lock_closed_orange");
                    }
                    [Attributes.IconFileNameIdentifier("lock_open_orange")]
                    public static Icon LockOpenOrange()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("lock_open_orange");
                    }
                    /// <summary>
                    /// The mail entries share the "mail" prefix; "mail_multiple" and "mail_send"
                    /// are separate resources, not variations applied at run time.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("mail")]
                    public static Icon Mail()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("mail");
                    }
                    [Attributes.IconFileNameIdentifier("mail_multiple")]
                    public static Icon MailMultiple()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("mail_multiple");
                    }
                    [Attributes.IconFileNameIdentifier("mail_send")]
                    public static Icon MailSend()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("mail_send");
                    }
                    /// <summary>
                    /// The map entries form two parallel groups, one for finish_flag and one for
                    /// marker, each with plain, "_arrows" and "_search" forms.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("map_finish_flag")]
                    public static Icon MapFinishFlag()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("map_finish_flag");
                    }
                    [Attributes.IconFileNameIdentifier("map_finish_flag_arrows")]
                    public static Icon MapFinishFlagArrows()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("map_finish_flag_arrows");
                    }
                    [Attributes.IconFileNameIdentifier("map_finish_flag_search")]
                    public static Icon MapFinishFlagSearch()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("map_finish_flag_search");
                    }
                    [Attributes.IconFileNameIdentifier("map_marker")]
                    public static Icon MapMarker()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("map_marker");
                    }
                    [Attributes.IconFileNameIdentifier("map_marker_arrows")]
                    public static Icon MapMarkerArrows()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("map_marker_arrows");
                    }
                    [Attributes.IconFileNameIdentifier("map_marker_search")]
                    public static Icon MapMarkerSearch()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("map_marker_search");
                    }
                    /// <summary>
                    /// "markers_" (plural) and "marker_" (singular) are distinct prefixes, so
                    /// MarkersBase and MarkerComment refer to unrelated identifiers despite the
                    /// similar names.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("markers_base")]
                    public static Icon MarkersBase()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("markers_base");
                    }
                    [Attributes.IconFileNameIdentifier("markers_both")]
                    public static Icon MarkersBoth()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("markers_both");
                    }
                    [Attributes.IconFileNameIdentifier("markers_none")]
                    public static Icon MarkersNone()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("markers_none");
                    }
                    [Attributes.IconFileNameIdentifier("markers_value")]
                    public static Icon MarkersValue()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("markers_value");
                    }
                    /// <summary>
                    /// For marker_comment_remove the three words become MarkerCommentRemove; the
                    /// identifier must keep its exact underscores to match.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("marker_comment")]
                    public static Icon MarkerComment()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("marker_comment");
                    }
                    [Attributes.IconFileNameIdentifier("marker_comment_remove")]
                    public static Icon MarkerCommentRemove()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("marker_comment_remove");
                    }
                    [Attributes.IconFileNameIdentifier("marker_move_red")]
                    public static Icon MarkerMoveRed()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("marker_move_red");
                    }
                    /// <summary>
                    /// Merge uses a single-word identifier, so the method name is just that word
                    /// with a capital first letter.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("merge")]
                    public static Icon Merge()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("merge");
                    }
                    [Attributes.IconFileNameIdentifier("minus_green")]
                    public static Icon MinusGreen()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("minus_green");
                    }
                    /// <summary>
                    /// The module entries carry long identifiers such as
                    /// "module_signal_mapper_connection_grey", and the method name keeps every word
                    /// in order.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("module_decoder_sniffer")]
                    public static Icon ModuleDecoderSniffer()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("module_decoder_sniffer");
                    }
                    [Attributes.IconFileNameIdentifier("module_signal_mapper_connection_grey")]
                    public static Icon ModuleSignalMapperConnectionGrey()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("module_signal_mapper_connection_grey");
                    }
                    [Attributes.IconFileNameIdentifier("module_sniffer")]
                    public static Icon ModuleSniffer()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("module_sniffer");
                    }
                    /// <summary>
                    /// The monitor group grows by suffix: monitor, then monitor_filled_blue, then
                    /// monitor_number_one_filled_blue, each a separate resource.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("monitor")]
                    public static Icon Monitor()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("monitor");
                    }
                    [Attributes.IconFileNameIdentifier("monitor_filled_blue")]
                    public static Icon MonitorFilledBlue()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("monitor_filled_blue");
                    }
                    /// <summary>
                    /// Here "number_one" is spelled out in the identifier, so the method name reads
                    /// NumberOne rather than using a digit.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("monitor_number_one_filled_blue")]
                    public static Icon MonitorNumberOneFilledBlue()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("monitor_number_one_filled_blue");
                    }
                    [Attributes.IconFileNameIdentifier("monitor_signal")]
                    public static Icon MonitorSignal()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("monitor_signal");
                    }
                    /// <summary>
                    /// The movie family has eleven entries; the filled_green variants add a
                    /// trailing action word such as arrow_left, clock, lock or save.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("movie")]
                    public static Icon Movie()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("movie");
                    }
                    [Attributes.IconFileNameIdentifier("movie_check")]
                    public static Icon MovieCheck()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("movie_check");
                    }
                    [Attributes.IconFileNameIdentifier("movie_cross")]
                    public static Icon MovieCross()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("movie_cross");
                    }
                    /// <summary>
                    /// "arrow_left" and "arrow_right" produce ArrowLeft and ArrowRight, keeping
                    /// direction as the final words.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("movie_filled_green_arrow_left")]
                    public static Icon MovieFilledGreenArrowLeft()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("movie_filled_green_arrow_left");
                    }
                    [Attributes.IconFileNameIdentifier("movie_filled_green_arrow_right")]
                    public static Icon MovieFilledGreenArrowRight()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("movie_filled_green_arrow_right");
                    }
                    [Attributes.IconFileNameIdentifier("movie_filled_green_clock")]
                    public static Icon MovieFilledGreenClock()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("movie_filled_green_clock");
                    }
                    [Attributes.IconFileNameIdentifier("movie_filled_green_lock")]
                    public static Icon MovieFilledGreenLock()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("movie_filled_green_lock");
                    }
                    [Attributes.IconFileNameIdentifier("movie_filled_green_refresh")]
                    public static Icon MovieFilledGreenRefresh()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("movie_filled_green_refresh");
                    }
                    [Attributes.IconFileNameIdentifier("movie_filled_green_save")]
                    public static Icon MovieFilledGreenSave()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("movie_filled_green_save");
                    }
                    [Attributes.IconFileNameIdentifier("movie_filled_green_shield")]
                    public static Icon MovieFilledGreenShield()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("movie_filled_green_shield");
                    }
                    /// <summary>
                    /// movie_stretch_to_zone keeps the short word "to" capitalised as To in
                    /// MovieStretchToZone.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("movie_stretch_to_zone")]
                    public static Icon MovieStretchToZone()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("movie_stretch_to_zone");
                    }
                    /// <summary>
                    /// Acronym identifiers such as "nmea", "onnx", "opcua", "snmp" and "s7" are
                    /// capitalised only on the first letter, giving Nmea, Onnx, Opcua, Snmp and S7.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("nmea")]
                    public static Icon Nmea()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("nmea");
                    }
                    [Attributes.IconFileNameIdentifier("not_equal")]
                    public static Icon NotEqual()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("not_equal");
                    }
                    [Attributes.IconFileNameIdentifier("ocean")]
                    public static Icon Ocean()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("ocean");
                    }
                    /// <summary>
                    /// omron_module turns into OmronModule; the brand part is treated like any
                    /// other word.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("omron_module")]
                    public static Icon OmronModule()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("omron_module");
                    }
                    [Attributes.IconFileNameIdentifier("onnx")]
                    public static Icon Onnx()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("onnx");
                    }
                    /// <summary>
                    /// onnx_bar_chart extends onnx with two more words, giving OnnxBarChart.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("onnx_bar_chart")]
                    public static Icon OnnxBarChart()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("onnx_bar_chart");
                    }
                    [Attributes.IconFileNameIdentifier("opcua")]
                    public static Icon Opcua()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("opcua");
                    }
                    /// <summary>
                    /// The *_view entries (orbit, oscillation, phasor, qpanel, spraying_rotor) each
                    /// keep "View" as the last word of the method name.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("orbit_view")]
                    public static Icon OrbitView()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("orbit_view");
                    }
                    [Attributes.IconFileNameIdentifier("order_spectrum")]
                    public static Icon OrderSpectrum()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("order_spectrum");
                    }
                    [Attributes.IconFileNameIdentifier("oscillation_view")]
                    public static Icon OscillationView()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("oscillation_view");
                    }
                    [Attributes.IconFileNameIdentifier("outgoing_event")]
                    public static Icon OutgoingEvent()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("outgoing_event");
                    }
                    [Attributes.IconFileNameIdentifier("output")]
                    public static Icon Output()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("output");
                    }
                    /// <summary>
                    /// Another naming exception: "pair_x_y" joins the single letters into "XY",
                    /// giving PairXY.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("pair_x_y")]
                    public static Icon PairXY()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("pair_x_y");
                    }
                    [Attributes.IconFileNameIdentifier("parallel")]
                    public static Icon Parallel()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("parallel");
                    }
                    [Attributes.IconFileNameIdentifier("pareto_diagram")]
                    public static Icon ParetoDiagram()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("pareto_diagram");
                    }
                    [Attributes.IconFileNameIdentifier("paste")]
                    public static Icon Paste()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("paste");
                    }
                    /// <summary>
                    /// The pause entries use "_regular" as a suffix variant; PauseOutline and
                    /// PauseOutlineRegular fetch two different identifiers.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("pause_outline")]
                    public static Icon PauseOutline()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("pause_outline");
                    }
                    [Attributes.IconFileNameIdentifier("pause_outline_regular")]
                    public static Icon PauseOutlineRegular()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("pause_outline_regular");
                    }
                    [Attributes.IconFileNameIdentifier("pause_regular")]
                    public static Icon PauseRegular()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("pause_regular");
                    }
                    [Attributes.IconFileNameIdentifier("phasor_view")]
                    public static Icon PhasorView()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("phasor_view");
                    }
                    [Attributes.IconFileNameIdentifier("pie_chart")]
                    public static Icon PieChart()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("pie_chart");
                    }
                    /// <summary>
                    /// The placeholder entries are numbered 2, 3 and 4, then the unnumbered
                    /// "placeholder"; each number maps straight into the method name, so
                    /// "placeholder2" gives Placeholder2.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("placeholder2")]
                    public static Icon Placeholder2()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("placeholder2");
                    }
                    [Attributes.IconFileNameIdentifier("placeholder3")]
                    public static Icon Placeholder3()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("placeholder3");
                    }
                    [Attributes.IconFileNameIdentifier("placeholder4")]
                    public static Icon Placeholder4()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("placeholder4");
                    }
                    [Attributes.IconFileNameIdentifier("placeholder")]
                    public static Icon Placeholder()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("placeholder");
                    }
                    /// <summary>
                    /// plugin_ospc_rest keeps "ospc" as one word, giving PluginOspcRest; the bare
                    /// "rest" identifier further down is a separate resource.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("plugin_ospc_rest")]
                    public static Icon PluginOspcRest()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("plugin_ospc_rest");
                    }
                    /// <summary>
                    /// plus_green pairs with minus_green above; both use the colour as a trailing
                    /// word.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("plus_green")]
                    public static Icon PlusGreen()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("plus_green");
                    }
                    [Attributes.IconFileNameIdentifier("print")]
                    public static Icon Print()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("print");
                    }
                    /// <summary>
                    /// print and print_report are separate identifiers; PrintReport does not build
                    /// on Print.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("print_report")]
                    public static Icon PrintReport()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("print_report");
                    }
                    [Attributes.IconFileNameIdentifier("qpanel_view")]
                    public static Icon QpanelView()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("qpanel_view");
                    }
                    [Attributes.IconFileNameIdentifier("redo")]
                    public static Icon Redo()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("redo");
                    }
                    [Attributes.IconFileNameIdentifier("refresh")]
                    public static Icon Refresh()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("refresh");
                    }
                    /// <summary>
                    /// The digit suffix of "report_2" is attached without a separator in the method
                    /// name, so "report_2" gives Report2.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("report")]
                    public static Icon Report()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("report");
                    }
                    [Attributes.IconFileNameIdentifier("report_2")]
                    public static Icon Report2()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("report_2");
                    }
                    [Attributes.IconFileNameIdentifier("resize")]
                    public static Icon Resize()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("resize");
                    }
                    [Attributes.IconFileNameIdentifier("rest")]
                    public static Icon Rest()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("rest");
                    }
                    [Attributes.IconFileNameIdentifier("retrieve_from_database")]
                    public static Icon RetrieveFromDatabase()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("retrieve_from_database");
                    }
                    /// <summary>
                    /// The rotate family covers 0, 90, 180, 270 and 360, each a separate
                    /// identifier; "rotate_90" gives Rotate90, and the angle is part of the name,
                    /// not a parameter.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("rotate_0")]
                    public static Icon Rotate0()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("rotate_0");
                    }
                    [Attributes.IconFileNameIdentifier("rotate_180")]
                    public static Icon Rotate180()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("rotate_180");
                    }
                    [Attributes.IconFileNameIdentifier("rotate_270")]
                    public static Icon Rotate270()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("rotate_270");
                    }
                    [Attributes.IconFileNameIdentifier("rotate_360")]
                    public static Icon Rotate360()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("rotate_360");
                    }
                    [Attributes.IconFileNameIdentifier("rotate_90")]
                    public static Icon Rotate90()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("rotate_90");
                    }
                    /// <summary>
                    /// S7 is the shortest method name in the file; its identifier is the
                    /// two-character string "s7".
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("s7")]
                    public static Icon S7()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("s7");
                    }
                    [Attributes.IconFileNameIdentifier("saturation")]
                    public static Icon Saturation()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("saturation");
                    }
                    [Attributes.IconFileNameIdentifier("save_disk")]
                    public static Icon SaveDisk()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("save_disk");
                    }
                    /// <summary>
                    /// "scheduled" and "schedule_calendar_date" share a stem but are unrelated
                    /// identifiers; the calendar variants add "_failed" or "_new".
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("scheduled")]
                    public static Icon Scheduled()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("scheduled");
                    }
                    [Attributes.IconFileNameIdentifier("schedule_calendar_date")]
                    public static Icon ScheduleCalendarDate()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("schedule_calendar_date");
                    }
                    [Attributes.IconFileNameIdentifier("schedule_calendar_date_failed")]
                    public static Icon ScheduleCalendarDateFailed()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("schedule_calendar_date_failed");
                    }
                    [Attributes.IconFileNameIdentifier("schedule_calendar_date_new")]
                    public static Icon ScheduleCalendarDateNew()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("schedule_calendar_date_new");
                    }
                    /// <summary>
                    /// The scope group has eight entries: the bare scope, four arrow variants
                    /// (alternate, either, falling, rising) and three modes (auto, normal, single).
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("scope")]
                    public static Icon Scope()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("scope");
                    }
                    [Attributes.IconFileNameIdentifier("scope_arrow_alternate")]
                    public static Icon ScopeArrowAlternate()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("scope_arrow_alternate");
                    }
                    [Attributes.IconFileNameIdentifier("scope_arrow_either")]
                    public static Icon ScopeArrowEither()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("scope_arrow_either");
                    }
                    /// <summary>
                    /// scope_arrow_falling and scope_arrow_rising follow the same pattern;
                    /// switching between them means calling a different method, since none of these
                    /// take arguments.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("scope_arrow_falling")]
                    public static Icon ScopeArrowFalling()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("scope_arrow_falling");
                    }
                    [Attributes.IconFileNameIdentifier("scope_arrow_rising")]
                    public static Icon ScopeArrowRising()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("scope_arrow_rising");
                    }
                    [Attributes.IconFileNameIdentifier("scope_auto")]
                    public static Icon ScopeAuto()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("scope_auto");
                    }
                    [Attributes.IconFileNameIdentifier("scope_normal")]
                    public static Icon ScopeNormal()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("scope_normal");
                    }
                    [Attributes.IconFileNameIdentifier("scope_single")]
                    public static Icon ScopeSingle()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("scope_single");
                    }
                    [Attributes.IconFileNameIdentifier("search")]
                    public static Icon Search()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("search");
                    }
                    /// <summary>
                    /// send_receive becomes SendReceive; underscores between verbs are dropped like
                    /// any other.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("send_receive")]
                    public static Icon SendReceive()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("send_receive");
                    }
                    [Attributes.IconFileNameIdentifier("server_connect_general")]
                    public static Icon ServerConnectGeneral()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("server_connect_general");
                    }
                    /// <summary>
                    /// server_hd and server_pda match the "_hd" and "_pda" suffixes used by the
                    /// signal_tree_unfolded entries below, each fetched on its own.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("server_hd")]
                    public static Icon ServerHd()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("server_hd");
                    }
                    [Attributes.IconFileNameIdentifier("server_pda")]
                    public static Icon ServerPda()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("server_pda");
                    }
                    /// <summary>
                    /// settings_gears (plural "settings") and setting_brightness (singular
                    /// "setting") are different prefixes, so search by the exact identifier when
                    /// looking for an icon.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("settings_gears")]
                    public static Icon SettingsGears()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("settings_gears");
                    }
                    [Attributes.IconFileNameIdentifier("settings_gears_gray")]
                    public static Icon SettingsGearsGray()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("settings_gears_gray");
                    }
                    [Attributes.IconFileNameIdentifier("settings_gears_single")]
                    public static Icon SettingsGearsSingle()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("settings_gears_single");
                    }
                    [Attributes.IconFileNameIdentifier("setting_brightness")]
                    public static Icon SettingBrightness()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("setting_brightness");
                    }
                    [Attributes.IconFileNameIdentifier("setting_contrast")]
                    public static Icon SettingContrast()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("setting_contrast");
                    }
                    [Attributes.IconFileNameIdentifier("shapes_forms")]
                    public static Icon ShapesForms()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("shapes_forms");
                    }
                    /// <summary>
                    /// The shield entries pair a colour with a word for a result (green_ok,
                    /// red_wrong), plus shield_trust with no colour.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("shield_green_ok")]
                    public static Icon ShieldGreenOk()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("shield_green_ok");
                    }
                    [Attributes.IconFileNameIdentifier("shield_red_wrong")]
                    public static Icon ShieldRedWrong()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("shield_red_wrong");
                    }
                    [Attributes.IconFileNameIdentifier("shield_trust")]
                    public static Icon ShieldTrust()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("shield_trust");
                    }
                    /// <summary>
                    /// signal_analog_green is the only signal entry here with a colour suffix; the
                    /// rest use words such as group, tree_unfolded or zoom.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("signal_analog_green")]
                    public static Icon SignalAnalogGreen()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("signal_analog_green");
                    }
                    [Attributes.IconFileNameIdentifier("signal_group")]
                    public static Icon SignalGroup()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("signal_group");
                    }
                    /// <summary>
                    /// The signal_tree_unfolded group has a bare form and three suffix forms (gray,
                    /// hd, pda), giving four methods.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("signal_tree_unfolded")]
                    public static Icon SignalTreeUnfolded()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("signal_tree_unfolded");
                    }
                    [Attributes.IconFileNameIdentifier("signal_tree_unfolded_gray")]
                    public static Icon SignalTreeUnfoldedGray()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("signal_tree_unfolded_gray");
                    }
                    [Attributes.IconFileNameIdentifier("signal_tree_unfolded_hd")]
                    public static Icon SignalTreeUnfoldedHd()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("signal_tree_unfolded_hd");
                    }
                    [Attributes.IconFileNameIdentifier("signal_tree_unfolded_pda")]
                    public static Icon SignalTreeUnfoldedPda()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("signal_tree_unfolded_pda");
                    }
                    [Attributes.IconFileNameIdentifier("signal_unavailable_unknown")]
                    public static Icon SignalUnavailableUnknown()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("signal_unavailable_unknown");
                    }
                    [Attributes.IconFileNameIdentifier("signal_zoom")]
                    public static Icon SignalZoom()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("signal_zoom");
                    }
                    /// <summary>
                    /// si_arrows keeps the two-letter "si" as one word, giving SiArrows rather than
                    /// splitting it.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("si_arrows")]
                    public static Icon SiArrows()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("si_arrows");
                    }
                    [Attributes.IconFileNameIdentifier("snmp")]
                    public static Icon Snmp()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("snmp");
                    }
                    /// <summary>
                    /// spacing_horizontally and spacing_vertically differ only in the last word,
                    /// which becomes Horizontally or Vertically.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("spacing_horizontally")]
                    public static Icon SpacingHorizontally()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("spacing_horizontally");
                    }
                    [Attributes.IconFileNameIdentifier("spacing_vertically")]
                    public static Icon SpacingVertically()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("spacing_vertically");
                    }
                    [Attributes.IconFileNameIdentifier("split_divide")]
                    public static Icon SplitDivide()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("split_divide");
                    }
                    [Attributes.IconFileNameIdentifier("spraying_rotor_view")]
                    public static Icon SprayingRotorView()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("spraying_rotor_view");
                    }
                    /// <summary>
                    /// The sql entries keep "questionmark" as one word, so the method names end in
                    /// Questionmark with a lowercase m.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("sql_graph_questionmark")]
                    public static Icon SqlGraphQuestionmark()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("sql_graph_questionmark");
                    }
                    [Attributes.IconFileNameIdentifier("sql_play")]
                    public static Icon SqlPlay()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("sql_play");
                    }
                    [Attributes.IconFileNameIdentifier("sql_questionmark")]
                    public static Icon SqlQuestionmark()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("sql_questionmark");
                    }
                    /// <summary>
                    /// start_play_filled_green and its "_regular" variant close this group; as
                    /// throughout, the attribute string and the GetGuiIcon argument must stay the
                    /// same literal.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("start_play_filled_green")]
                    public static Icon StartPlayFilledGreen()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("start_play_filled_green");
                    }
                    /// <summary>
                    /// Adding a "_regular" suffix gives a distinct identifier, so
                    /// StartPlayFilledGreenRegular fetches a different resource than
                    /// StartPlayFilledGreen.
                    /// </summary>
                    [Attributes.IconFileNameIdentifier("start_play_filled_green_regular")]
                    public static Icon StartPlayFilledGreenRegular()
                    {
                        return AssemblyStreamHelper.GetGuiIcon("start_play_filled_green_regular");
                    }
                }
            }
        }
    }
}
