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
                /// Icon icons for GUI purposes from Assembly Stream
                /// </summary>
                public static partial class Ico
                {
                    /// <summary>
                    /// Returns an Icon object that represents a 'align_bottom' icon
                    /// </summary>
                    public static System.Drawing.Icon AlignBottom()
                    {
                         // Icon getters take no size. Whatever sizes the icon resource holds are
                         // decided by AssemblyStreamHelper.GetGuiIcon. The string is the resource
                         // file name, so it must match the embedded resource exactly.
                         return AssemblyStreamHelper.GetGuiIcon("align_bottom");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'align_center' icon
                    /// </summary>
                    public static System.Drawing.Icon AlignCenter()
                    {
                         // The file name matches the method name apart from casing and
                         // underscores.
                         return AssemblyStreamHelper.GetGuiIcon("align_center");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'align_left' icon
                    /// </summary>
                    public static System.Drawing.Icon AlignLeft()
                    {
                         // The lookup is by the literal file name 'align_left'.
                         return AssemblyStreamHelper.GetGuiIcon("align_left");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'align_middle' icon
                    /// </summary>
                    public static System.Drawing.Icon AlignMiddle()
                    {
                         // The lookup is by the literal file name 'align_middle'.
                         return AssemblyStreamHelper.GetGuiIcon("align_middle");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'align_right' icon
                    /// </summary>
                    public static System.Drawing.Icon AlignRight()
                    {
                         // The lookup is by the literal file name 'align_right'.
                         return AssemblyStreamHelper.GetGuiIcon("align_right");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'align_top' icon
                    /// </summary>
                    public static System.Drawing.Icon AlignTop()
                    {
                         // The lookup is by the literal file name 'align_top'.
                         return AssemblyStreamHelper.GetGuiIcon("align_top");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'arrow_down_boxed' icon
                    /// </summary>
                    public static System.Drawing.Icon ArrowDown()
                    {
                         // The file carries a '_boxed' suffix that the method name drops. A search
                         // by method name will not find the resource name.
                         return AssemblyStreamHelper.GetGuiIcon("arrow_down_boxed");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'arrow_left_boxed' icon
                    /// </summary>
                    public static System.Drawing.Icon ArrowLeft()
                    {
                         // The file name keeps the '_boxed' suffix.
                         return AssemblyStreamHelper.GetGuiIcon("arrow_left_boxed");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'arrow_right_boxed' icon
                    /// </summary>
                    public static System.Drawing.Icon ArrowRight()
                    {
                         // The file name keeps the '_boxed' suffix.
                         return AssemblyStreamHelper.GetGuiIcon("arrow_right_boxed");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'arrow_up_boxed' icon
                    /// </summary>
                    public static System.Drawing.Icon ArrowUp()
                    {
                         // The file name keeps the '_boxed' suffix.
                         return AssemblyStreamHelper.GetGuiIcon("arrow_up_boxed");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'capture_view' icon
                    /// </summary>
                    public static System.Drawing.Icon Capture()
                    {
                         // The method is named Capture, but the resource is 'capture_view'.
                         return AssemblyStreamHelper.GetGuiIcon("capture_view");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'certificate' icon
                    /// </summary>
                    public static System.Drawing.Icon Certificate()
                    {
                         // The lookup is by the literal file name 'certificate'.
                         return AssemblyStreamHelper.GetGuiIcon("certificate");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'circle_cross_filled_red' icon
                    /// </summary>
                    public static System.Drawing.Icon Error()
                    {
                         // Error maps to 'circle_cross_filled_red'. The name describes the
                         // picture, not its use.
                         return AssemblyStreamHelper.GetGuiIcon("circle_cross_filled_red");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'circle_info_blue_filled_white' icon
                    /// </summary>
                    public static System.Drawing.Icon Info()
                    {
                         // Info maps to 'circle_info_blue_filled_white'.
                         return AssemblyStreamHelper.GetGuiIcon("circle_info_blue_filled_white");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'circle_question_filled_blue' icon
                    /// </summary>
                    public static System.Drawing.Icon Question()
                    {
                         // Question maps to 'circle_question_filled_blue'.
                         return AssemblyStreamHelper.GetGuiIcon("circle_question_filled_blue");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'collapse' icon
                    /// </summary>
                    public static System.Drawing.Icon Collapse()
                    {
                         // This is the single 'collapse' icon. CollapseAll below uses a separate
                         // file.
                         return AssemblyStreamHelper.GetGuiIcon("collapse");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'collapse_all' icon
                    /// </summary>
                    public static System.Drawing.Icon CollapseAll()
                    {
                         // 'collapse_all' is a separate resource from 'collapse'.
                         return AssemblyStreamHelper.GetGuiIcon("collapse_all");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'copy' icon
                    /// </summary>
                    public static System.Drawing.Icon Copy()
                    {
                         // The lookup is by the literal file name 'copy'.
                         return AssemblyStreamHelper.GetGuiIcon("copy");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'cross_red' icon
                    /// </summary>
                    public static System.Drawing.Icon Delete()
                    {
                         // Delete maps to 'cross_red', which is a different resource from Error's
                         // 'circle_cross_filled_red'.
                         return AssemblyStreamHelper.GetGuiIcon("cross_red");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'cut' icon
                    /// </summary>
                    public static System.Drawing.Icon Cut()
                    {
                         // The lookup is by the literal file name 'cut'.
                         return AssemblyStreamHelper.GetGuiIcon("cut");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'datastore_filled_gray_questionmark' icon
                    /// </summary>
                    public static System.Drawing.Icon DataStoreUnknown()
                    {
                         // DataStoreUnknown maps to the gray store file with a question mark.
                         return AssemblyStreamHelper.GetGuiIcon("datastore_filled_gray_questionmark");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'datastore_outline_green_clock' icon
                    /// </summary>
                    public static System.Drawing.Icon PdaTimebasedDataStore()
                    {
                         // The 'green' store files back the Pda-prefixed getters. This one is the
                         // clock variant.
                         return AssemblyStreamHelper.GetGuiIcon("datastore_outline_green_clock");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'datastore_outline_green_qdr' icon
                    /// </summary>
                    public static System.Drawing.Icon PdaQdrDataStore()
                    {
                         // The green store with the 'qdr' mark backs PdaQdrDataStore.
                         return AssemblyStreamHelper.GetGuiIcon("datastore_outline_green_qdr");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'datastore_outline_orange_clock' icon
                    /// </summary>
                    public static System.Drawing.Icon HdTimebasedDataStore()
                    {
                         // The 'orange' store files back the Hd-prefixed getters. This one is the
                         // clock variant.
                         return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_clock");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'datastore_outline_orange_diagnostic' icon
                    /// </summary>
                    public static System.Drawing.Icon HdDataStoreDiagnostic()
                    {
                         // The orange store with the diagnostic mark backs HdDataStoreDiagnostic.
                         return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_diagnostic");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'datastore_outline_orange_flash_filled_green' icon
                    /// </summary>
                    public static System.Drawing.Icon HdAlarmAndEventDataStore()
                    {
                         // The alarm-and-event store uses the file with the green filled flash.
                         // HdEventDataStore below uses the outline flash instead.
                         return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_flash_filled_green");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'datastore_outline_orange_flash_outline' icon
                    /// </summary>
                    public static System.Drawing.Icon HdEventDataStore()
                    {
                         // The event store uses the outline flash, unlike the filled variant
                         // above.
                         return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_flash_outline");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'datastore_outline_orange_gear' icon
                    /// </summary>
                    public static System.Drawing.Icon HdDataStoreConfiguration()
                    {
                         // The orange store with the gear mark backs HdDataStoreConfiguration.
                         return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_gear");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'datastore_outline_orange_ruler' icon
                    /// </summary>
                    public static System.Drawing.Icon HdLengthbasedDataStore()
                    {
                         // The length-based store uses the ruler variant of the orange store.
                         return AssemblyStreamHelper.GetGuiIcon("datastore_outline_orange_ruler");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'download' icon
                    /// </summary>
                    public static System.Drawing.Icon Download()
                    {
                         // The lookup is by the literal file name 'download'.
                         return AssemblyStreamHelper.GetGuiIcon("download");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'duplicate' icon
                    /// </summary>
                    public static System.Drawing.Icon Duplicate()
                    {
                         // 'duplicate' is a separate resource from 'copy'.
                         return AssemblyStreamHelper.GetGuiIcon("duplicate");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'expand' icon
                    /// </summary>
                    public static System.Drawing.Icon Expand()
                    {
                         // This is the single 'expand' icon. ExpandAll uses its own file.
                         return AssemblyStreamHelper.GetGuiIcon("expand");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'expand_all' icon
                    /// </summary>
                    public static System.Drawing.Icon ExpandAll()
                    {
                         // The lookup is by the literal file name 'expand_all'.
                         return AssemblyStreamHelper.GetGuiIcon("expand_all");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'export' icon
                    /// </summary>
                    public static System.Drawing.Icon Export()
                    {
                         // The lookup is by the literal file name 'export'.
                         return AssemblyStreamHelper.GetGuiIcon("export");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'eye_invisible' icon
                    /// </summary>
                    public static System.Drawing.Icon Invisible()
                    {
                         // Invisible maps to 'eye_invisible'.
                         return AssemblyStreamHelper.GetGuiIcon("eye_invisible");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'eye_visible' icon
                    /// </summary>
                    public static System.Drawing.Icon Visible()
                    {
                         // Visible maps to 'eye_visible'.
                         return AssemblyStreamHelper.GetGuiIcon("eye_visible");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'fft_view' icon
                    /// </summary>
                    public static System.Drawing.Icon FFT()
                    {
                         // FFT maps to 'fft_view'.
                         return AssemblyStreamHelper.GetGuiIcon("fft_view");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'file_document_layout' icon
                    /// </summary>
                    public static System.Drawing.Icon Layout()
                    {
                         // Layout maps to 'file_document_layout'.
                         return AssemblyStreamHelper.GetGuiIcon("file_document_layout");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'filter' icon
                    /// </summary>
                    public static System.Drawing.Icon Filter()
                    {
                         // The lookup is by the literal file name 'filter'.
                         return AssemblyStreamHelper.GetGuiIcon("filter");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'fx_script' icon
                    /// </summary>
                    public static System.Drawing.Icon Script()
                    {
                         // Script maps to 'fx_script'.
                         return AssemblyStreamHelper.GetGuiIcon("fx_script");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'graph' icon
                    /// </summary>
                    public static System.Drawing.Icon TrendGraph()
                    {
                         // TrendGraph uses 'graph'. The HD variant below uses 'graph_hd'.
                         return AssemblyStreamHelper.GetGuiIcon("graph");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'graph_hd' icon
                    /// </summary>
                    public static System.Drawing.Icon HDTrendGraph()
                    {
                         // This is the HD variant of the trend graph icon.
                         return AssemblyStreamHelper.GetGuiIcon("graph_hd");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'hd_time_period' icon
                    /// </summary>
                    public static System.Drawing.Icon HdTimePeriodDataStore()
                    {
                         // HdTimePeriodDataStore uses 'hd_time_period'. This is a different file
                         // from 'table_clock', which backs HDTimePeriodTable.
                         return AssemblyStreamHelper.GetGuiIcon("hd_time_period");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'qualelia_cmc_module' icon
                    /// </summary>
                    public static System.Drawing.Icon QualeliaCmc()
                    {
                         // QualeliaCmc maps to 'qualelia_cmc_module'.
                         return AssemblyStreamHelper.GetGuiIcon("qualelia_cmc_module");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'image_picture' icon
                    /// </summary>
                    public static System.Drawing.Icon Picture()
                    {
                         // Picture maps to 'image_picture'.
                         return AssemblyStreamHelper.GetGuiIcon("image_picture");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'import' icon
                    /// </summary>
                    public static System.Drawing.Icon Import()
                    {
                         // The lookup is by the literal file name 'import'.
                         return AssemblyStreamHelper.GetGuiIcon("import");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'i_o_manager' icon
                    /// </summary>
                    public static System.Drawing.Icon IOManager()
                    {
                         // IOManager maps to 'i_o_manager', with each letter separated by an
                         // underscore.
                         return AssemblyStreamHelper.GetGuiIcon("i_o_manager");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'mail' icon
                    /// </summary>
                    public static System.Drawing.Icon Mail()
                    {
                         // The lookup is by the literal file name 'mail'.
                         return AssemblyStreamHelper.GetGuiIcon("mail");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'minus_green' icon
                    /// </summary>
                    public static System.Drawing.Icon Minus()
                    {
                         // Minus maps to 'minus_green'.
                         return AssemblyStreamHelper.GetGuiIcon("minus_green");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'onnx' icon
                    /// </summary>
                    public static System.Drawing.Icon Onnx()
                    {
                         // The lookup is by the literal file name 'onnx'.
                         return AssemblyStreamHelper.GetGuiIcon("onnx");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'onnx_bar_chart' icon
                    /// </summary>
                    public static System.Drawing.Icon OnnxInSpectra()
                    {
                         // OnnxInSpectra maps to 'onnx_bar_chart'.
                         return AssemblyStreamHelper.GetGuiIcon("onnx_bar_chart");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'orbit_view' icon
                    /// </summary>
                    public static System.Drawing.Icon Orbit()
                    {
                         // Orbit maps to 'orbit_view'.
                         return AssemblyStreamHelper.GetGuiIcon("orbit_view");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'paste' icon
                    /// </summary>
                    public static System.Drawing.Icon Paste()
                    {
                         // The lookup is by the literal file name 'paste'.
                         return AssemblyStreamHelper.GetGuiIcon("paste");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'plus_green' icon
                    /// </summary>
                    public static System.Drawing.Icon Plus()
                    {
                         // Plus maps to 'plus_green'.
                         return AssemblyStreamHelper.GetGuiIcon("plus_green");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'print' icon
                    /// </summary>
                    public static System.Drawing.Icon Print()
                    {
                         // The lookup is by the literal file name 'print'.
                         return AssemblyStreamHelper.GetGuiIcon("print");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'qpanel_view' icon
                    /// </summary>
                    public static System.Drawing.Icon QPanel()
                    {
                         // QPanel maps to 'qpanel_view'.
                         return AssemblyStreamHelper.GetGuiIcon("qpanel_view");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'redo' icon
                    /// </summary>
                    public static System.Drawing.Icon Redo()
                    {
                         // The lookup is by the literal file name 'redo'.
                         return AssemblyStreamHelper.GetGuiIcon("redo");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'refresh' icon
                    /// </summary>
                    public static System.Drawing.Icon Refresh()
                    {
                         // The lookup is by the literal file name 'refresh'.
                         return AssemblyStreamHelper.GetGuiIcon("refresh");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'save_disk' icon
                    /// </summary>
                    public static System.Drawing.Icon Save()
                    {
                         // Save maps to 'save_disk'.
                         return AssemblyStreamHelper.GetGuiIcon("save_disk");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'search' icon
                    /// </summary>
                    public static System.Drawing.Icon Search()
                    {
                         // The lookup is by the literal file name 'search'.
                         return AssemblyStreamHelper.GetGuiIcon("search");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'settings_gears' icon
                    /// </summary>
                    public static System.Drawing.Icon Preferences()
                    {
                         // Preferences uses 'settings_gears'. Settings below uses the single-gear
                         // file.
                         return AssemblyStreamHelper.GetGuiIcon("settings_gears");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'settings_gears_single' icon
                    /// </summary>
                    public static System.Drawing.Icon Settings()
                    {
                         // Settings uses 'settings_gears_single', which is a different resource
                         // from Preferences.
                         return AssemblyStreamHelper.GetGuiIcon("settings_gears_single");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'setting_brightness' icon
                    /// </summary>
                    public static System.Drawing.Icon Brightness()
                    {
                         // The file prefix is 'setting_', without the 's' used by the gear files.
                         return AssemblyStreamHelper.GetGuiIcon("setting_brightness");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'setting_contrast' icon
                    /// </summary>
                    public static System.Drawing.Icon Contrast()
                    {
                         // This uses the same 'setting_contrast' file as Images.Contrast. Renaming
                         // the resource affects both getters.
                         return AssemblyStreamHelper.GetGuiIcon("setting_contrast");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'signal_tree_unfolded' icon
                    /// </summary>
                    public static System.Drawing.Icon SignalTree()
                    {
                         // This shares its file name with the Images.SignalTree overloads.
                         return AssemblyStreamHelper.GetGuiIcon("signal_tree_unfolded");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'signal_tree_unfolded_hd' icon
                    /// </summary>
                    public static System.Drawing.Icon HDSignalTree()
                    {
                         // This shares its file name with the Images.HDSignalTree overloads.
                         return AssemblyStreamHelper.GetGuiIcon("signal_tree_unfolded_hd");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'signal_tree_unfolded_pda' icon
                    /// </summary>
                    public static System.Drawing.Icon PDASignalTree()
                    {
                         // This shares its file name with the Images.PDASignalTree overloads.
                         return AssemblyStreamHelper.GetGuiIcon("signal_tree_unfolded_pda");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'table_clock' icon
                    /// </summary>
                    public static System.Drawing.Icon HDTimePeriodTable()
                    {
                         // This shares 'table_clock' with Images.HDTimePeriodTable.
                         return AssemblyStreamHelper.GetGuiIcon("table_clock");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'trash_bin' icon
                    /// </summary>
                    public static System.Drawing.Icon Trash()
                    {
                         // This shares 'trash_bin' with Images.Trash.
                         return AssemblyStreamHelper.GetGuiIcon("trash_bin");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'undo' icon
                    /// </summary>
                    public static System.Drawing.Icon Undo()
                    {
                         // This shares 'undo' with Images.Undo.
                         return AssemblyStreamHelper.GetGuiIcon("undo");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'upload' icon
                    /// </summary>
                    public static System.Drawing.Icon Upload()
                    {
                         // This shares 'upload' with Images.Upload.
                         return AssemblyStreamHelper.GetGuiIcon("upload");
                    }

                    /// <summary>
                    /// Returns an Icon object that represents a 'warning_yellow_filled' icon
                    /// </summary>
                    public static System.Drawing.Icon Warning()
                    {
                         // This shares 'warning_yellow_filled' with Images.Warning.
                         return AssemblyStreamHelper.GetGuiIcon("warning_yellow_filled");
                    }
                }
            }
        }
    }
}
