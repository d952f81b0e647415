namespace qualelia {


	public static partial class Icons {

		public static partial class Gui {

			public static partial class All {
				public static partial class Images {
				
					/// <summary>Gets or draws the "signal_group" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("signal_group")]
					public static System.Drawing.Image SignalGroup(MiraToStandardResolutions standardResolution) {
						// The enum value is cast straight to an int and passed as the pixel size,
						// so each MiraToStandardResolutions member's numeric value is the size
						// requested. Renumbering the enum changes the size every caller of this
						// overload receives.
						return AssemblyStreamHelper.GetGuiImage("signal_group", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "signal_tree_unfolded" icon image with given size.</summary>
					public static System.Drawing.Image SignalTreeUnfolded(int size = 16) {
						// A call with no argument or with a single int binds here, not to the
						// two-parameter overload. C# prefers the candidate that needs no omitted
						// optional arguments. So SignalTreeUnfolded(32) always asks for
						// NearestAvailableSize at 32 pixels.
						return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "signal_tree_unfolded" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image SignalTreeUnfolded(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						// The scaling mode's default repeats the mode used by the one-parameter
						// overload. This overload is only chosen when a mode is passed explicitly,
						// so both paths request the same mode when none is given.
						return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded", size, scalingMode);
					}
					/// <summary>Gets or draws the "signal_tree_unfolded" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("signal_tree_unfolded")]
					public static System.Drawing.Image SignalTreeUnfolded(MiraToStandardResolutions standardResolution) {
						// Only this overload carries the IconFileNameIdentifier attribute. Code
						// that finds icons by that attribute sees one method per icon name. The
						// attribute string must stay identical to the name passed here.
						return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "signal_tree_unfolded_gray" icon image with given size.</summary>
					public static System.Drawing.Image SignalTreeUnfoldedGray(int size = 16) {
						// The "_gray" name selects a separate resource, not a tint of
						// "signal_tree_unfolded". Each variant name must exist as its own entry
						// for GetGuiImage to find it.
						return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded_gray", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "signal_tree_unfolded_gray" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image SignalTreeUnfoldedGray(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						// The name literal is repeated in all three overloads. Renaming the icon
						// means changing it in every one, plus the attribute, or the overloads
						// return different images.
						return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded_gray", size, scalingMode);
					}
					/// <summary>Gets or draws the "signal_tree_unfolded_gray" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("signal_tree_unfolded_gray")]
					public static System.Drawing.Image SignalTreeUnfoldedGray(MiraToStandardResolutions standardResolution) {
						// The standard-resolution overload fixes the mode to NearestAvailableSize.
						// A caller that needs another mode at a standard size must cast the enum
						// and use the (int, mode) overload.
						return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded_gray", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "signal_tree_unfolded_hd" icon image with given size.</summary>
					public static System.Drawing.Image SignalTreeUnfoldedHd(int size = 16) {
						// Default size 16 applies only when the argument is omitted. Zero or
						// negative sizes are passed through unchanged, so GetGuiImage decides what
						// they yield.
						return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded_hd", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "signal_tree_unfolded_hd" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image SignalTreeUnfoldedHd(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						// "_hd" is part of the lookup name. The requested size is still whatever
						// the caller passes, not a size implied by the suffix.
						return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded_hd", size, scalingMode);
					}
					/// <summary>Gets or draws the "signal_tree_unfolded_hd" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("signal_tree_unfolded_hd")]
					public static System.Drawing.Image SignalTreeUnfoldedHd(MiraToStandardResolutions standardResolution) {
						// Same cast as the other standard-resolution overloads. An enum value
						// outside the declared members is still cast and passed as a pixel size.
						return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded_hd", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "signal_tree_unfolded_pda" icon image with given size.</summary>
					public static System.Drawing.Image SignalTreeUnfoldedPda(int size = 16) {
						// "_pda" is looked up as a separate name in the same way as the other
						// suffixed variants.
						return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded_pda", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "signal_tree_unfolded_pda" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image SignalTreeUnfoldedPda(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						// Passing an explicit mode is the only way to get something other than
						// NearestAvailableSize for this icon.
						return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded_pda", size, scalingMode);
					}
					/// <summary>Gets or draws the "signal_tree_unfolded_pda" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("signal_tree_unfolded_pda")]
					public static System.Drawing.Image SignalTreeUnfoldedPda(MiraToStandardResolutions standardResolution) {
						// The attribute above and this literal must match, because lookup by
						// attribute and this direct call then reach the same resource.
						return AssemblyStreamHelper.GetGuiImage("signal_tree_unfolded_pda", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "signal_unavailable_unknown" icon image with given size.</summary>
					public static System.Drawing.Image SignalUnavailableUnknown(int size = 16) {
						// Like every accessor here, this holds no state. Each call goes to
						// GetGuiImage, which decides whether the image is cached or freshly drawn.
						return AssemblyStreamHelper.GetGuiImage("signal_unavailable_unknown", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "signal_unavailable_unknown" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image SignalUnavailableUnknown(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						// The size and mode are forwarded unchanged. Any validation or clamping
						// happens inside GetGuiImage.
						return AssemblyStreamHelper.GetGuiImage("signal_unavailable_unknown", size, scalingMode);
					}
					/// <summary>Gets or draws the "signal_unavailable_unknown" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("signal_unavailable_unknown")]
					public static System.Drawing.Image SignalUnavailableUnknown(MiraToStandardResolutions standardResolution) {
						// The method name SignalUnavailableUnknown is derived from the file name
						// "signal_unavailable_unknown". Keep this pairing when adding icons so
						// lookups by either one stay predictable.
						return AssemblyStreamHelper.GetGuiImage("signal_unavailable_unknown", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "signal_zoom" icon image with given size.</summary>
					public static System.Drawing.Image SignalZoom(int size = 16) {
						// One-argument form, so the default mode applies.
						return AssemblyStreamHelper.GetGuiImage("signal_zoom", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "signal_zoom" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image SignalZoom(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						// Two-argument form with an explicit mode.
						return AssemblyStreamHelper.GetGuiImage("signal_zoom", size, scalingMode);
					}
					/// <summary>Gets or draws the "signal_zoom" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("signal_zoom")]
					public static System.Drawing.Image SignalZoom(MiraToStandardResolutions standardResolution) {
						// The standard-resolution form maps the enum to pixels by its numeric
						// value.
						return AssemblyStreamHelper.GetGuiImage("signal_zoom", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "si_arrows" icon image with given size.</summary>
					public static System.Drawing.Image SiArrows(int size = 16) {
						// "si_arrows" is used as written. The method name SiArrows follows the
						// same underscore-to-PascalCase pattern as the rest.
						return AssemblyStreamHelper.GetGuiImage("si_arrows", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "si_arrows" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image SiArrows(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("si_arrows", size, scalingMode);
					}
					/// <summary>Gets or draws the "si_arrows" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("si_arrows")]
					public static System.Drawing.Image SiArrows(MiraToStandardResolutions standardResolution) {
						// The attribute string "si_arrows" must stay byte-for-byte equal to the
						// literal below.
						return AssemblyStreamHelper.GetGuiImage("si_arrows", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "snmp" icon image with given size.</summary>
					public static System.Drawing.Image Snmp(int size = 16) {
						// "snmp" maps to the method name Snmp. Only the first letter is
						// capitalised, in keeping with the naming pattern.
						return AssemblyStreamHelper.GetGuiImage("snmp", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "snmp" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image Snmp(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("snmp", size, scalingMode);
					}
					/// <summary>Gets or draws the "snmp" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("snmp")]
					public static System.Drawing.Image Snmp(MiraToStandardResolutions standardResolution) {
						// Same enum-to-size cast as above.
						return AssemblyStreamHelper.GetGuiImage("snmp", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "spacing_horizontally" icon image with given size.</summary>
					public static System.Drawing.Image SpacingHorizontally(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("spacing_horizontally", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "spacing_horizontally" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image SpacingHorizontally(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("spacing_horizontally", size, scalingMode);
					}
					/// <summary>Gets or draws the "spacing_horizontally" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("spacing_horizontally")]
					public static System.Drawing.Image SpacingHorizontally(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("spacing_horizontally", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "spacing_vertically" icon image with given size.</summary>
					public static System.Drawing.Image SpacingVertically(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("spacing_vertically", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "spacing_vertically" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image SpacingVertically(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("spacing_vertically", size, scalingMode);
					}
					/// <summary>Gets or draws the "spacing_vertically" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("spacing_vertically")]
					public static System.Drawing.Image SpacingVertically(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("spacing_vertically", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "split_divide" icon image with given size.</summary>
					public static System.Drawing.Image SplitDivide(int size = 16) {
						// Calling SplitDivide() with no arguments binds to this overload and
						// requests 16 pixels.
						return AssemblyStreamHelper.GetGuiImage("split_divide", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "split_divide" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image SplitDivide(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("split_divide", size, scalingMode);
					}
					/// <summary>Gets or draws the "split_divide" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("split_divide")]
					public static System.Drawing.Image SplitDivide(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("split_divide", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "spraying_rotor_view" icon image with given size.</summary>
					public static System.Drawing.Image SprayingRotorView(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("spraying_rotor_view", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "spraying_rotor_view" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image SprayingRotorView(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("spraying_rotor_view", size, scalingMode);
					}
					/// <summary>Gets or draws the "spraying_rotor_view" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("spraying_rotor_view")]
					public static System.Drawing.Image SprayingRotorView(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("spraying_rotor_view", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "sql_graph_questionmark" icon image with given size.</summary>
					public static System.Drawing.Image SqlGraphQuestionmark(int size = 16) {
						// "questionmark" is one word in the resource name, so the method is
						// SqlGraphQuestionmark rather than splitting it further.
						return AssemblyStreamHelper.GetGuiImage("sql_graph_questionmark", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "sql_graph_questionmark" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image SqlGraphQuestionmark(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("sql_graph_questionmark", size, scalingMode);
					}
					/// <summary>Gets or draws the "sql_graph_questionmark" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("sql_graph_questionmark")]
					public static System.Drawing.Image SqlGraphQuestionmark(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("sql_graph_questionmark", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "sql_play" icon image with given size.</summary>
					public static System.Drawing.Image SqlPlay(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("sql_play", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "sql_play" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image SqlPlay(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("sql_play", size, scalingMode);
					}
					/// <summary>Gets or draws the "sql_play" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("sql_play")]
					public static System.Drawing.Image SqlPlay(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("sql_play", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "sql_questionmark" icon image with given size.</summary>
					public static System.Drawing.Image SqlQuestionmark(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("sql_questionmark", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "sql_questionmark" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image SqlQuestionmark(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("sql_questionmark", size, scalingMode);
					}
					/// <summary>Gets or draws the "sql_questionmark" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("sql_questionmark")]
					public static System.Drawing.Image SqlQuestionmark(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("sql_questionmark", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "start_play_filled_green" icon image with given size.</summary>
					public static System.Drawing.Image StartPlayFilledGreen(int size = 16) {
						// The plain and "_regular" play icons are distinct resource names. Callers
						// choose between them by method, not by parameter.
						return AssemblyStreamHelper.GetGuiImage("start_play_filled_green", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "start_play_filled_green" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image StartPlayFilledGreen(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("start_play_filled_green", size, scalingMode);
					}
					/// <summary>Gets or draws the "start_play_filled_green" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("start_play_filled_green")]
					public static System.Drawing.Image StartPlayFilledGreen(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("start_play_filled_green", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "start_play_filled_green_regular" icon image with given size.</summary>
					public static System.Drawing.Image StartPlayFilledGreenRegular(int size = 16) {
						// "_regular" is only a name suffix here. It does not change the size or
						// the mode passed.
						return AssemblyStreamHelper.GetGuiImage("start_play_filled_green_regular", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "start_play_filled_green_regular" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image StartPlayFilledGreenRegular(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("start_play_filled_green_regular", size, scalingMode);
					}
					/// <summary>Gets or draws the "start_play_filled_green_regular" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("start_play_filled_green_regular")]
					public static System.Drawing.Image StartPlayFilledGreenRegular(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("start_play_filled_green_regular", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "start_play_outline" icon image with given size.</summary>
					public static System.Drawing.Image StartPlayOutline(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("start_play_outline", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "start_play_outline" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image StartPlayOutline(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("start_play_outline", size, scalingMode);
					}
					/// <summary>Gets or draws the "start_play_outline" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("start_play_outline")]
					public static System.Drawing.Image StartPlayOutline(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("start_play_outline", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "start_play_outline_regular" icon image with given size.</summary>
					public static System.Drawing.Image StartPlayOutlineRegular(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("start_play_outline_regular", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "start_play_outline_regular" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image StartPlayOutlineRegular(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("start_play_outline_regular", size, scalingMode);
					}
					/// <summary>Gets or draws the "start_play_outline_regular" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("start_play_outline_regular")]
					public static System.Drawing.Image StartPlayOutlineRegular(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("start_play_outline_regular", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "star_orange" icon image with given size.</summary>
					public static System.Drawing.Image StarOrange(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("star_orange", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "star_orange" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image StarOrange(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("star_orange", size, scalingMode);
					}
					/// <summary>Gets or draws the "star_orange" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("star_orange")]
					public static System.Drawing.Image StarOrange(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("star_orange", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "stop_filled_red" icon image with given size.</summary>
					public static System.Drawing.Image StopFilledRed(int size = 16) {
						// The stop icons come in several named variants ("_regular", "_symbol",
						// "_outline"), each resolved independently.
						return AssemblyStreamHelper.GetGuiImage("stop_filled_red", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "stop_filled_red" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image StopFilledRed(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("stop_filled_red", size, scalingMode);
					}
					/// <summary>Gets or draws the "stop_filled_red" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("stop_filled_red")]
					public static System.Drawing.Image StopFilledRed(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("stop_filled_red", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "stop_filled_red_regular" icon image with given size.</summary>
					public static System.Drawing.Image StopFilledRedRegular(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("stop_filled_red_regular", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "stop_filled_red_regular" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image StopFilledRedRegular(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("stop_filled_red_regular", size, scalingMode);
					}
					/// <summary>Gets or draws the "stop_filled_red_regular" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("stop_filled_red_regular")]
					public static System.Drawing.Image StopFilledRedRegular(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("stop_filled_red_regular", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "stop_filled_red_symbol" icon image with given size.</summary>
					public static System.Drawing.Image StopFilledRedSymbol(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("stop_filled_red_symbol", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "stop_filled_red_symbol" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image StopFilledRedSymbol(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("stop_filled_red_symbol", size, scalingMode);
					}
					/// <summary>Gets or draws the "stop_filled_red_symbol" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("stop_filled_red_symbol")]
					public static System.Drawing.Image StopFilledRedSymbol(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("stop_filled_red_symbol", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "stop_outline" icon image with given size.</summary>
					public static System.Drawing.Image StopOutline(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("stop_outline", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "stop_outline" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image StopOutline(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("stop_outline", size, scalingMode);
					}
					/// <summary>Gets or draws the "stop_outline" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("stop_outline")]
					public static System.Drawing.Image StopOutline(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("stop_outline", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "store_to_database" icon image with given size.</summary>
					public static System.Drawing.Image StoreToDatabase(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("store_to_database", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "store_to_database" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image StoreToDatabase(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("store_to_database", size, scalingMode);
					}
					/// <summary>Gets or draws the "store_to_database" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("store_to_database")]
					public static System.Drawing.Image StoreToDatabase(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("store_to_database", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "symbol" icon image with given size.</summary>
					public static System.Drawing.Image Symbol(int size = 16) {
						// "symbol" is a generic resource name. Keep the literal as is, because the
						// method name gives no further mapping.
						return AssemblyStreamHelper.GetGuiImage("symbol", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "symbol" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image Symbol(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("symbol", size, scalingMode);
					}
					/// <summary>Gets or draws the "symbol" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("symbol")]
					public static System.Drawing.Image Symbol(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("symbol", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "tabbed_tabs" icon image with given size.</summary>
					public static System.Drawing.Image TabbedTabs(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("tabbed_tabs", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "tabbed_tabs" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image TabbedTabs(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("tabbed_tabs", size, scalingMode);
					}
					/// <summary>Gets or draws the "tabbed_tabs" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("tabbed_tabs")]
					public static System.Drawing.Image TabbedTabs(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("tabbed_tabs", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "table" icon image with given size.</summary>
					public static System.Drawing.Image Table(int size = 16) {
						// "table" is the base name for the table_* family. Each variant below is a
						// separate lookup.
						return AssemblyStreamHelper.GetGuiImage("table", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "table" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image Table(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("table", size, scalingMode);
					}
					/// <summary>Gets or draws the "table" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("table")]
					public static System.Drawing.Image Table(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("table", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "table_autoselect_disable" icon image with given size.</summary>
					public static System.Drawing.Image TableAutoselectDisable(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("table_autoselect_disable", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "table_autoselect_disable" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image TableAutoselectDisable(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("table_autoselect_disable", size, scalingMode);
					}
					/// <summary>Gets or draws the "table_autoselect_disable" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("table_autoselect_disable")]
					public static System.Drawing.Image TableAutoselectDisable(MiraToStandardResolutions standardResolution) {
						// The standard-resolution overload here behaves like all the others: cast
						// enum to size, fixed NearestAvailableSize.
						return AssemblyStreamHelper.GetGuiImage("table_autoselect_disable", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
					/// <summary>Gets or draws the "table_autoselect_enable" icon image with given size.</summary>
					public static System.Drawing.Image TableAutoselectEnable(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("table_autoselect_enable", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "table_autoselect_enable" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image TableAutoselectEnable(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("table_autoselect_enable", size, scalingMode);
					}
					/// <summary>Gets or draws the "table_autoselect_enable" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("table_autoselect_enable")]
					public static System.Drawing.Image TableAutoselectEnable(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("table_autoselect_enable", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "table_clock" icon image with given size.</summary>
					public static System.Drawing.Image TableClock(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("table_clock", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "table_clock" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image TableClock(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("table_clock", size, scalingMode);
					}
					/// <summary>Gets or draws the "table_clock" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("table_clock")]
					public static System.Drawing.Image TableClock(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("table_clock", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "table_flash" icon image with given size.</summary>
					public static System.Drawing.Image TableFlash(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("table_flash", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "table_flash" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image TableFlash(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("table_flash", size, scalingMode);
					}
					/// <summary>Gets or draws the "table_flash" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("table_flash")]
					public static System.Drawing.Image TableFlash(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("table_flash", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "tag_black_outline" icon image with given size.</summary>
					public static System.Drawing.Image TagBlackOutline(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("tag_black_outline", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "tag_black_outline" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image TagBlackOutline(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("tag_black_outline", size, scalingMode);
					}
					/// <summary>Gets or draws the "tag_black_outline" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("tag_black_outline")]
					public static System.Drawing.Image TagBlackOutline(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("tag_black_outline", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "tag_blue_outline" icon image with given size.</summary>
					public static System.Drawing.Image TagBlueOutline(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("tag_blue_outline", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "tag_blue_outline" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image TagBlueOutline(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("tag_blue_outline", size, scalingMode);
					}
					/// <summary>Gets or draws the "tag_blue_outline" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("tag_blue_outline")]
					public static System.Drawing.Image TagBlueOutline(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("tag_blue_outline", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "target" icon image with given size.</summary>
					public static System.Drawing.Image Target(int size = 16) {
						return AssemblyStreamHelper.GetGuiImage("target", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "target" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image Target(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("target", size, scalingMode);
					}
					/// <summary>Gets or draws the "target" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("target")]
					public static System.Drawing.Image Target(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("target", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "tcp_ip" icon image with given size.</summary>
					public static System.Drawing.Image TcpIp(int size = 16) {
						// "tcp_ip" becomes TcpIp. Each underscore-separated segment starts a
						// capital.
						return AssemblyStreamHelper.GetGuiImage("tcp_ip", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "tcp_ip" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image TcpIp(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("tcp_ip", size, scalingMode);
					}
					/// <summary>Gets or draws the "tcp_ip" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("tcp_ip")]
					public static System.Drawing.Image TcpIp(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("tcp_ip", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "temperature" icon image with given size.</summary>
					public static System.Drawing.Image Temperature(int size = 16) {
						// Default-size overload; 16 pixels when called with no argument.
						return AssemblyStreamHelper.GetGuiImage("temperature", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "temperature" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image Temperature(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("temperature", size, scalingMode);
					}
					/// <summary>Gets or draws the "temperature" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("temperature")]
					public static System.Drawing.Image Temperature(MiraToStandardResolutions standardResolution) {
						return AssemblyStreamHelper.GetGuiImage("temperature", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				
					/// <summary>Gets or draws the "terminal_code" icon image with given size.</summary>
					public static System.Drawing.Image TerminalCode(int size = 16) {
						// Like every icon here, terminal_code has three entry points: int size,
						// int size with mode, and standard resolution. All three forward to
						// GetGuiImage with the same name literal.
						return AssemblyStreamHelper.GetGuiImage("terminal_code", size, MiraToScalingModes.NearestAvailableSize);
					}
					/// <summary>Gets or draws the "terminal_code" icon image with given size and scaling mode.</summary>
					public static System.Drawing.Image TerminalCode(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
						return AssemblyStreamHelper.GetGuiImage("terminal_code", size, scalingMode);
					}
					/// <summary>Gets or draws the "terminal_code" icon image with given standard resolution.</summary>
					[qualelia.Attributes.IconFileNameIdentifier("terminal_code")]
					public static System.Drawing.Image TerminalCode(MiraToStandardResolutions standardResolution) {
						// The last accessor follows the same contract as the rest: the returned
						// Image comes from GetGuiImage as is.
						return AssemblyStreamHelper.GetGuiImage("terminal_code", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}
				}
			}
				
		}

	}

}
