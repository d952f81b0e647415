/*
 * Gives GUI icons by name. Each public method passes a fixed lowercase image identifier, a pixel
 * size and a scaling mode to AssemblyStreamHelper.GetGuiImage and returns the Image it gets back
 * unchanged. Most icons have three overloads: one takes only a size, which defaults to 16 and uses
 * NearestAvailableSize; one also takes the scaling mode; and one takes a MiraToStandardResolutions
 * value, whose numeric value becomes the size. The standard-resolution overload repeats the
 * identifier in IconFileNameIdentifierAttribute and is tagged with StandardIconAttribute. In a
 * full trio the same literal therefore appears four times. Nothing here keeps state or needs a
 * call order, and this code does no lookup or scaling itself.
 */
namespace qualelia {
	public static partial class Icons {
		public static partial class Gui {
			public static partial class Standard {
				public static partial class Images {
					/// <summary>
					/// Loads "datastore_outline_orange_flash_filled_green" with the size defaulting
					/// to 16 px and the mode fixed to NearestAvailableSize. A call with no
					/// arguments resolves to this overload, and so does one with just a size, such
					/// as HdAlarmAndEventDataStore(24). C# prefers the candidate that needs no
					/// default filled in.
					/// </summary>
					public static System.Drawing.Image HdAlarmAndEventDataStore(int size = 16) {
						// The size is not checked here, so 0 or a negative number reaches
						// GetGuiImage unchanged.
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_filled_green", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Lets the caller pick the scaling mode. HdAlarmAndEventDataStore(48, mode)
					/// passes "datastore_outline_orange_flash_filled_green", 48 and that mode. When
					/// the mode is NearestAvailableSize, the call is identical to the size-only
					/// overload for the same size.
					/// </summary>
					public static System.Drawing.Image HdAlarmAndEventDataStore(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_filled_green", size, scalingMode);
					}
					/// <summary>
					/// This attribute holds the same literal that the three overloads pass to
					/// GetGuiImage, but the calls do not read it. Renaming the image therefore
					/// means changing all four strings together. StandardIconAttribute tags only
					/// this standard-resolution overload of the trio.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("datastore_outline_orange_flash_filled_green")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image HdAlarmAndEventDataStore(MiraToStandardResolutions standardResolution) {
						// The enum value is cast straight to int and used as the pixel size. Each
						// MiraToStandardResolutions member must therefore have the pixel edge
						// length as its numeric value. A value outside the declared members is
						// still passed on as a size after the cast. The scaling mode is fixed
						// here, so a standard resolution gives no choice of mode.
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_filled_green", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Uses "datastore_outline_orange_flash_outline", which differs from the
					/// HdAlarmAndEventDataStore identifier only after "flash". The two icons are
					/// separate images picked by that string, and 16 px is the default size.
					/// </summary>
					public static System.Drawing.Image HdEventDataStore(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_outline", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// HdEventDataStore(32, MiraToScalingModes.NearestAvailableSize) ends in the
					/// same GetGuiImage call as HdEventDataStore(32).
					/// </summary>
					public static System.Drawing.Image HdEventDataStore(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_outline", size, scalingMode);
					}
					/// <summary>
					/// The attribute identifier must match the literal used in all three
					/// HdEventDataStore overloads.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("datastore_outline_orange_flash_outline")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image HdEventDataStore(MiraToStandardResolutions standardResolution) {
						// As in HdAlarmAndEventDataStore, the enum is cast to int and used as the
						// pixel size, and the mode is fixed.
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_flash_outline", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// The identifier "datastore_outline_orange_gear" shares no words with the
					/// method name. Only these literals link HdDataStoreConfiguration to its image
					/// file, so a search by method name will not find the file.
					/// </summary>
					public static System.Drawing.Image HdDataStoreConfiguration(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_gear", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// The mode is chosen by the caller. Every other argument is the same as in the
					/// size-only overload above.
					/// </summary>
					public static System.Drawing.Image HdDataStoreConfiguration(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_gear", size, scalingMode);
					}
					/// <summary>
					/// Keep this identifier equal to the "datastore_outline_orange_gear" literals
					/// in the calls. StandardIconAttribute marks this overload as the
					/// standard-resolution one.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("datastore_outline_orange_gear")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image HdDataStoreConfiguration(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_gear", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// HdLengthbasedDataStore maps to "datastore_outline_orange_ruler". The four
					/// data store icons in this group share the "datastore_outline_orange" prefix
					/// and differ only in the last part.
					/// </summary>
					public static System.Drawing.Image HdLengthbasedDataStore(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_ruler", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// For example, HdLengthbasedDataStore(64, mode) gives
					/// GetGuiImage("datastore_outline_orange_ruler", 64, mode).
					/// </summary>
					public static System.Drawing.Image HdLengthbasedDataStore(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_ruler", size, scalingMode);
					}
					/// <summary>
					/// The attribute literal repeats "datastore_outline_orange_ruler" and must
					/// change along with the three calls.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("datastore_outline_orange_ruler")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image HdLengthbasedDataStore(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("datastore_outline_orange_ruler", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Here the method name and identifier agree: Download loads "download", 16 px
					/// by default.
					/// </summary>
					public static System.Drawing.Image Download(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("download", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Forwards the caller's mode. A size-only call never reaches this overload,
					/// because the one-parameter version wins overload resolution.
					/// </summary>
					public static System.Drawing.Image Download(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("download", size, scalingMode);
					}
					/// <summary>
					/// Standard-resolution Download. The enum's numeric value is the size, and the
					/// mode is fixed to NearestAvailableSize.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("download")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Download(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("download", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Loads "duplicate". The identifier equals the method name in lowercase.
					/// </summary>
					public static System.Drawing.Image Duplicate(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("duplicate", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Duplicate(20, mode) passes 20 and the given mode through with "duplicate".
					/// </summary>
					public static System.Drawing.Image Duplicate(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("duplicate", size, scalingMode);
					}
					/// <summary>
					/// This attribute and the calls below share the "duplicate" literal.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("duplicate")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Duplicate(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("duplicate", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Expand and ExpandAll use different identifiers ("expand" and "expand_all"),
					/// so they are distinct images.
					/// </summary>
					public static System.Drawing.Image Expand(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("expand", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the caller's scaling mode with "expand".
					/// </summary>
					public static System.Drawing.Image Expand(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("expand", size, scalingMode);
					}
					/// <summary>
					/// Standard-resolution Expand. The size comes from the enum value by cast.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("expand")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Expand(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("expand", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// ExpandAll loads "expand_all". The underscore in the identifier is absent
					/// from the PascalCase method name.
					/// </summary>
					public static System.Drawing.Image ExpandAll(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("expand_all", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// ExpandAll(24, mode) calls GetGuiImage("expand_all", 24, mode).
					/// </summary>
					public static System.Drawing.Image ExpandAll(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("expand_all", size, scalingMode);
					}
					/// <summary>
					/// The attribute keeps "expand_all" in step with the calls.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("expand_all")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image ExpandAll(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("expand_all", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Loads "export" at 16 px by default with NearestAvailableSize.
					/// </summary>
					public static System.Drawing.Image Export(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("export", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the caller's mode for "export".
					/// </summary>
					public static System.Drawing.Image Export(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("export", size, scalingMode);
					}
					/// <summary>
					/// Standard-resolution Export. The identifier here must equal the "export"
					/// literal in the calls.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("export")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Export(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("export", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Invisible loads "eye_invisible". The method name drops the "eye_" prefix
					/// that the identifier carries.
					/// </summary>
					public static System.Drawing.Image Invisible(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("eye_invisible", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "eye_invisible".
					/// </summary>
					public static System.Drawing.Image Invisible(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("eye_invisible", size, scalingMode);
					}
					/// <summary>
					/// The attribute keeps the full "eye_invisible" identifier rather than the
					/// method name.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("eye_invisible")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Invisible(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("eye_invisible", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Visible loads "eye_visible", the counterpart of Invisible, which uses
					/// "eye_invisible". Swapping the literals would swap the two images.
					/// </summary>
					public static System.Drawing.Image Visible(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("eye_visible", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "eye_visible".
					/// </summary>
					public static System.Drawing.Image Visible(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("eye_visible", size, scalingMode);
					}
					/// <summary>
					/// The attribute repeats "eye_visible" for the standard-resolution overload.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("eye_visible")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Visible(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("eye_visible", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// FFT maps to "fft_view". The "_view" suffix appears only in the identifier,
					/// as it does for Orbit and QPanel.
					/// </summary>
					public static System.Drawing.Image FFT(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("fft_view", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// FFT(40, mode) gives GetGuiImage("fft_view", 40, mode).
					/// </summary>
					public static System.Drawing.Image FFT(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("fft_view", size, scalingMode);
					}
					/// <summary>
					/// The attribute literal "fft_view" matches the calls.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("fft_view")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image FFT(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("fft_view", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Layout loads "file_document_layout". Only the last word of the identifier
					/// appears in the method name.
					/// </summary>
					public static System.Drawing.Image Layout(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("file_document_layout", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Forwards the caller's mode with "file_document_layout".
					/// </summary>
					public static System.Drawing.Image Layout(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("file_document_layout", size, scalingMode);
					}
					/// <summary>
					/// The attribute carries the full "file_document_layout" identifier.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("file_document_layout")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Layout(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("file_document_layout", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Loads "filter". The method name and identifier match apart from case.
					/// </summary>
					public static System.Drawing.Image Filter(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("filter", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "filter".
					/// </summary>
					public static System.Drawing.Image Filter(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("filter", size, scalingMode);
					}
					/// <summary>
					/// Standard-resolution Filter, which uses the same cast-to-size rule as the
					/// other icons.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("filter")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Filter(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("filter", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Script loads "fx_script". The "fx_" prefix is not part of the method name.
					/// </summary>
					public static System.Drawing.Image Script(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("fx_script", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "fx_script".
					/// </summary>
					public static System.Drawing.Image Script(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("fx_script", size, scalingMode);
					}
					/// <summary>
					/// The attribute keeps "fx_script" equal to the call literals.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("fx_script")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Script(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("fx_script", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// TrendGraph loads "graph", not a name with "trend" in it, while HDTrendGraph
					/// loads "graph_hd". These are two separate images.
					/// </summary>
					public static System.Drawing.Image TrendGraph(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("graph", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// TrendGraph(24, mode) passes "graph", 24 and mode.
					/// </summary>
					public static System.Drawing.Image TrendGraph(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("graph", size, scalingMode);
					}
					/// <summary>
					/// The attribute holds "graph", the identifier that TrendGraph uses.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("graph")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image TrendGraph(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("graph", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// HDTrendGraph loads "graph_hd". The identifier puts the suffix last, while
					/// the method name puts the prefix first.
					/// </summary>
					public static System.Drawing.Image HDTrendGraph(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("graph_hd", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "graph_hd".
					/// </summary>
					public static System.Drawing.Image HDTrendGraph(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("graph_hd", size, scalingMode);
					}
					/// <summary>
					/// The attribute literal "graph_hd" must match the three HDTrendGraph calls.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("graph_hd")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image HDTrendGraph(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("graph_hd", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// HdTimePeriodDataStore loads "hd_time_period". Unlike the other Hd data store
					/// icons, its identifier has no "datastore" part.
					/// </summary>
					public static System.Drawing.Image HdTimePeriodDataStore(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("hd_time_period", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "hd_time_period".
					/// </summary>
					public static System.Drawing.Image HdTimePeriodDataStore(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("hd_time_period", size, scalingMode);
					}
					/// <summary>
					/// Standard-resolution HdTimePeriodDataStore. The attribute identifier is
					/// "hd_time_period".
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("hd_time_period")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image HdTimePeriodDataStore(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("hd_time_period", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Loads "qualelia_cmc_module". The method name leaves out the "_module"
					/// suffix.
					/// </summary>
					public static System.Drawing.Image QualeliaCmc(int size = 16) {
						// Size defaults to 16 and the mode is NearestAvailableSize, as for the
						// other icons.
						return AssemblyStreamHelper.GetGuiImage("qualelia_cmc_module", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// QualeliaCmc(32, mode) gives GetGuiImage("qualelia_cmc_module", 32, mode).
					/// </summary>
					public static System.Drawing.Image QualeliaCmc(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("qualelia_cmc_module", size, scalingMode);
					}
					/// <summary>
					/// The attribute keeps the full "qualelia_cmc_module" identifier, suffix
					/// included.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("qualelia_cmc_module")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image QualeliaCmc(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("qualelia_cmc_module", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Picture loads "image_picture". The "image_" prefix is dropped from the
					/// method name.
					/// </summary>
					public static System.Drawing.Image Picture(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("image_picture", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "image_picture".
					/// </summary>
					public static System.Drawing.Image Picture(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("image_picture", size, scalingMode);
					}
					/// <summary>
					/// The attribute repeats "image_picture" for the standard-resolution overload.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("image_picture")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Picture(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("image_picture", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Loads "import" at 16 px by default. Import and Export use separate
					/// identifiers.
					/// </summary>
					public static System.Drawing.Image Import(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("import", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "import".
					/// </summary>
					public static System.Drawing.Image Import(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("import", size, scalingMode);
					}
					/// <summary>
					/// Standard-resolution Import. Keep "import" identical in this attribute and
					/// the calls.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("import")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Import(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("import", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// IOManager loads "i_o_manager". The underscores between the letters appear
					/// only in the identifier.
					/// </summary>
					public static System.Drawing.Image IOManager(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("i_o_manager", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// IOManager(16, mode) gives GetGuiImage("i_o_manager", 16, mode).
					/// </summary>
					public static System.Drawing.Image IOManager(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("i_o_manager", size, scalingMode);
					}
					/// <summary>
					/// The attribute literal "i_o_manager" must match the calls exactly,
					/// underscores included.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("i_o_manager")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image IOManager(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("i_o_manager", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Loads "mail" with the default 16 px and NearestAvailableSize.
					/// </summary>
					public static System.Drawing.Image Mail(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("mail", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "mail".
					/// </summary>
					public static System.Drawing.Image Mail(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("mail", size, scalingMode);
					}
					/// <summary>
					/// Standard-resolution Mail. The enum value becomes the size.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("mail")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Mail(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("mail", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Minus loads "minus_green". The colour in the identifier is not in the method
					/// name.
					/// </summary>
					public static System.Drawing.Image Minus(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("minus_green", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "minus_green".
					/// </summary>
					public static System.Drawing.Image Minus(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("minus_green", size, scalingMode);
					}
					/// <summary>
					/// The attribute keeps "minus_green" together with the three calls.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("minus_green")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Minus(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("minus_green", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Loads "onnx". OnnxInSpectra uses the separate identifier "onnx_bar_chart".
					/// </summary>
					public static System.Drawing.Image Onnx(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("onnx", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "onnx".
					/// </summary>
					public static System.Drawing.Image Onnx(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("onnx", size, scalingMode);
					}
					/// <summary>
					/// Standard-resolution Onnx, with the attribute identifier "onnx".
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("onnx")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Onnx(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("onnx", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// OnnxInSpectra maps to "onnx_bar_chart". No part of "InSpectra" appears in
					/// the identifier.
					/// </summary>
					public static System.Drawing.Image OnnxInSpectra(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("onnx_bar_chart", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// OnnxInSpectra(48, mode) passes "onnx_bar_chart", 48 and mode.
					/// </summary>
					public static System.Drawing.Image OnnxInSpectra(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("onnx_bar_chart", size, scalingMode);
					}
					/// <summary>
					/// The attribute literal "onnx_bar_chart" matches the calls.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("onnx_bar_chart")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image OnnxInSpectra(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("onnx_bar_chart", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Orbit loads "orbit_view", the same "_view" suffix pattern as FFT and QPanel.
					/// </summary>
					public static System.Drawing.Image Orbit(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("orbit_view", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "orbit_view".
					/// </summary>
					public static System.Drawing.Image Orbit(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("orbit_view", size, scalingMode);
					}
					/// <summary>
					/// Standard-resolution Orbit. The attribute identifier is "orbit_view".
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("orbit_view")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Orbit(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("orbit_view", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Loads "paste". The name and identifier match apart from case.
					/// </summary>
					public static System.Drawing.Image Paste(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("paste", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "paste".
					/// </summary>
					public static System.Drawing.Image Paste(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("paste", size, scalingMode);
					}
					/// <summary>
					/// Standard-resolution Paste, using the usual cast of the enum to a pixel size.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("paste")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Paste(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("paste", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Plus loads "plus_green", the pair of Minus with "minus_green".
					/// </summary>
					public static System.Drawing.Image Plus(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("plus_green", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "plus_green".
					/// </summary>
					public static System.Drawing.Image Plus(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("plus_green", size, scalingMode);
					}
					/// <summary>
					/// The attribute keeps "plus_green" in step with the calls.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("plus_green")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Plus(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("plus_green", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Loads "print" at 16 px by default.
					/// </summary>
					public static System.Drawing.Image Print(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("print", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "print".
					/// </summary>
					public static System.Drawing.Image Print(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("print", size, scalingMode);
					}
					/// <summary>
					/// Standard-resolution Print, with the attribute identifier "print".
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("print")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Print(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("print", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// QPanel loads "qpanel_view". The identifier is all lowercase and carries the
					/// "_view" suffix.
					/// </summary>
					public static System.Drawing.Image QPanel(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("qpanel_view", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// QPanel(24, mode) gives GetGuiImage("qpanel_view", 24, mode).
					/// </summary>
					public static System.Drawing.Image QPanel(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("qpanel_view", size, scalingMode);
					}
					/// <summary>
					/// The attribute literal "qpanel_view" must equal the call literals.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("qpanel_view")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image QPanel(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("qpanel_view", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Loads "redo". The method name matches the identifier.
					/// </summary>
					public static System.Drawing.Image Redo(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("redo", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "redo".
					/// </summary>
					public static System.Drawing.Image Redo(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("redo", size, scalingMode);
					}
					/// <summary>
					/// Standard-resolution Redo. The enum value is used as the size.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("redo")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Redo(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("redo", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Loads "refresh" at 16 px by default.
					/// </summary>
					public static System.Drawing.Image Refresh(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("refresh", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "refresh".
					/// </summary>
					public static System.Drawing.Image Refresh(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("refresh", size, scalingMode);
					}
					/// <summary>
					/// The attribute identifier "refresh" must match the calls.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("refresh")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Refresh(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("refresh", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Save loads "save_disk". The "_disk" suffix is not in the method name.
					/// </summary>
					public static System.Drawing.Image Save(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("save_disk", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "save_disk".
					/// </summary>
					public static System.Drawing.Image Save(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("save_disk", size, scalingMode);
					}
					/// <summary>
					/// The attribute keeps "save_disk", not "save".
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("save_disk")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Save(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("save_disk", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Loads "search" with the default size and mode.
					/// </summary>
					public static System.Drawing.Image Search(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("search", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "search".
					/// </summary>
					public static System.Drawing.Image Search(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("search", size, scalingMode);
					}
					/// <summary>
					/// Standard-resolution Search, with the attribute identifier "search".
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("search")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Search(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("search", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Preferences loads "settings_gears", while Settings loads
					/// "settings_gears_single". The method named Settings is therefore not the one
					/// using the plain "settings_gears" image.
					/// </summary>
					public static System.Drawing.Image Preferences(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("settings_gears", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Preferences(32, mode) gives GetGuiImage("settings_gears", 32, mode).
					/// </summary>
					public static System.Drawing.Image Preferences(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("settings_gears", size, scalingMode);
					}
					/// <summary>
					/// The attribute literal "settings_gears" belongs to Preferences, not to
					/// Settings.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("settings_gears")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Preferences(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("settings_gears", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Settings loads "settings_gears_single", which is distinct from Preferences
					/// by its "_single" suffix.
					/// </summary>
					public static System.Drawing.Image Settings(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("settings_gears_single", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "settings_gears_single".
					/// </summary>
					public static System.Drawing.Image Settings(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("settings_gears_single", size, scalingMode);
					}
					/// <summary>
					/// The attribute carries "settings_gears_single", matching the Settings calls.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("settings_gears_single")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Settings(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("settings_gears_single", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Brightness loads "setting_brightness". Its prefix is "setting_" without the
					/// s, unlike Preferences and Settings.
					/// </summary>
					public static System.Drawing.Image Brightness(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("setting_brightness", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Passes the given mode with "setting_brightness".
					/// </summary>
					public static System.Drawing.Image Brightness(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("setting_brightness", size, scalingMode);
					}
					/// <summary>
					/// The attribute literal "setting_brightness" must match the calls, including
					/// the singular prefix.
					/// </summary>
					[global::qualelia.Attributes.IconFileNameIdentifierAttribute("setting_brightness")]
					[global::qualelia.Attributes.StandardIconAttribute]
					public static System.Drawing.Image Brightness(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("setting_brightness", ((int)(standardResolution)), MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>
					/// Loads "setting_contrast" at the given size, 16 by default, with
					/// NearestAvailableSize. Its prefix is the singular "setting_" used by
					/// Brightness, not the "settings_" of Preferences and Settings.
					/// </summary>
					public static System.Drawing.Image Contrast(int size = 16) {
						// Contrast(24) gives GetGuiImage("setting_contrast", 24,
						// NearestAvailableSize), with no check on the size.
						return AssemblyStreamHelper.GetGuiImage("setting_contrast", size, MiraToScalingModes.NearestAvailableSize);
					}
				}
			}
		}
	}
}
