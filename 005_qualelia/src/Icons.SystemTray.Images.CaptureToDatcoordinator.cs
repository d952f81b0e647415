namespace qualelia
{
	using System.Drawing;
	using qualelia.Attributes;
	
	public static partial class Icons
	{
		public static partial class SystemTray
		{
			public static partial class Images
			{
				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_encoder_start_border_1px")]
				public static Image QualeliaCaptureEncoderStartBorder1px(MiraToStandardResolutions standardResolution)
				{
					// The enum member's underlying integer is passed straight through as the pixel
					// size, so the helper receives the same number an int overload would get for
					// it. The mode is fixed to NearestAvailableSize because this overload takes no
					// scaling parameter. The name in the IconFileNameIdentifier attribute above
					// must stay identical to this literal, since the attribute and the lookup name
					// are kept in two separate places.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_encoder_start_border_1px", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureEncoderStop(int size = 16)
				{
					// A call with no arguments can bind only to this overload, because the
					// two-parameter overload below requires size. A call with one int argument
					// also binds here: C# prefers the candidate that needs no default value filled
					// in. Both paths request NearestAvailableSize, so the result is the same
					// either way.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_encoder_stop", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureEncoderStop(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// This overload is reached only when a scaling mode is passed explicitly. With
					// a single int argument, the compiler picks the one-parameter overload above
					// instead, so the default on scalingMode here is never the value actually
					// used. Any mode the caller supplies is forwarded unchanged.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_encoder_stop", size, scalingMode);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_encoder_stop")]
				public static Image QualeliaCaptureEncoderStop(MiraToStandardResolutions standardResolution)
				{
					// The cast turns the resolution member into its numeric value, so the member's
					// declared value is the size requested. Example: a member whose underlying
					// value is 32 asks the helper for size 32 with NearestAvailableSize. The
					// attribute string above must match this literal exactly.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_encoder_stop", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureEncoderStopBorder1px(int size = 16)
				{
					// The default of 16 applies only when the caller passes nothing. A call such
					// as QualeliaCaptureEncoderStopBorder1px(24) also lands here rather than on
					// the two-parameter overload, because this candidate needs no omitted optional
					// parameter.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_encoder_stop_border_1px", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureEncoderStopBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Reached only when the caller names a scaling mode. The lookup name carries
					// the _border_1px suffix, which is the only thing that separates this picture
					// from the plain stop image.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_encoder_stop_border_1px", size, scalingMode);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_encoder_stop_border_1px")]
				public static Image QualeliaCaptureEncoderStopBorder1px(MiraToStandardResolutions standardResolution)
				{
					// The standard-resolution overloads never take a scaling mode, so they always
					// request NearestAvailableSize. The attribute above must keep the same name as
					// this literal for both to refer to the same picture.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_encoder_stop_border_1px", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureServer(int size = 16)
				{
					// A call with zero or one int argument resolves to this overload. C# overload
					// rules favour the candidate that does not need a default value substituted,
					// so the two-parameter sibling is never chosen for a single argument.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureServer(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// The caller's scaling mode is forwarded as given. Its default matches the one
					// hard-coded in the sibling overloads, so leaving the argument out behaves the
					// same as calling the one-parameter overload.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server", size, scalingMode);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_server")]
				public static Image QualeliaCaptureServer(MiraToStandardResolutions standardResolution)
				{
					// Sizes come from the enum's underlying values. Changing a member's numeric
					// value therefore changes the pixel size every one of these overloads
					// requests.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureServerDisconnected(int size = 16)
				{
					// The size default of 16 is repeated in every one-parameter overload. Changing
					// it in one place alone would give this picture a different default from the
					// others.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_disconnected", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureServerDisconnected(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// This overload is used only with an explicit mode argument. When one int is
					// passed, the call resolves to the sibling above.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_disconnected", size, scalingMode);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_server_disconnected")]
				public static Image QualeliaCaptureServerDisconnected(MiraToStandardResolutions standardResolution)
				{
					// The name in the attribute and this literal are written out separately and
					// must be kept equal by hand.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_disconnected", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureServerDisconnectedBorder1px(int size = 16)
				{
					// The border picture is a separate resource, selected only by the _border_1px
					// suffix in the name.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_disconnected_border_1px", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureServerDisconnectedBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// The scaling mode is forwarded unchanged, so whatever the helper does for
					// each mode applies here as well.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_disconnected_border_1px", size, scalingMode);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_server_disconnected_border_1px")]
				public static Image QualeliaCaptureServerDisconnectedBorder1px(MiraToStandardResolutions standardResolution)
				{
					// The cast passes the member's numeric value through as the size. Nothing is
					// validated here; any range checking is left to the helper.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_disconnected_border_1px", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureServerStart(int size = 16)
				{
					// Binds for zero or one int argument. Because the mode is fixed to
					// NearestAvailableSize, a caller who wants a different mode must pass it
					// explicitly.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_start", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureServerStart(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Selected only when two arguments are given. The default value on scalingMode
					// is never used through a one-argument call.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_start", size, scalingMode);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_server_start")]
				public static Image QualeliaCaptureServerStart(MiraToStandardResolutions standardResolution)
				{
					// The attribute name must match this literal. The attribute sits only on the
					// standard-resolution overload of each picture.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_start", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureServerStartBorder1px(int size = 16)
				{
					// The default of 16 matches every other one-parameter overload in this class.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_start_border_1px", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureServerStartBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Forwards the caller's mode. Apart from the name, this is identical to the
					// plain start overload.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_start_border_1px", size, scalingMode);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_server_start_border_1px")]
				public static Image QualeliaCaptureServerStartBorder1px(MiraToStandardResolutions standardResolution)
				{
					// The enum value becomes the size, and the scaling mode is always
					// NearestAvailableSize.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_start_border_1px", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureServerStop(int size = 16)
				{
					// Single-argument calls resolve here instead of to the two-parameter overload,
					// because C# prefers the candidate that fills in no defaults.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_stop", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureServerStop(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Reached only when the caller passes a mode explicitly.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_stop", size, scalingMode);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_server_stop")]
				public static Image QualeliaCaptureServerStop(MiraToStandardResolutions standardResolution)
				{
					// The attribute string and the lookup name must stay equal.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_stop", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureServerStopBorder1px(int size = 16)
				{
					// The _border_1px suffix is what selects the bordered picture. Dropping it
					// would silently return the plain image.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_stop_border_1px", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureServerStopBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// The caller's mode is forwarded unchanged.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_stop_border_1px", size, scalingMode);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_server_stop_border_1px")]
				public static Image QualeliaCaptureServerStopBorder1px(MiraToStandardResolutions standardResolution)
				{
					// The member's underlying integer is passed as the size.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_server_stop_border_1px", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureStart(int size = 16)
				{
					// Zero or one int argument binds here, with a default size of 16.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_start", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureStart(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Used only when an explicit mode is passed.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_start", size, scalingMode);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_start")]
				public static Image QualeliaCaptureStart(MiraToStandardResolutions standardResolution)
				{
					// The attribute above must name the same resource as this literal.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_start", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureStartBorder1px(int size = 16)
				{
					// Bordered variant. Only the name suffix differs from the plain start
					// overload.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_start_border_1px", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureStartBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Forwards the supplied mode.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_start_border_1px", size, scalingMode);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_start_border_1px")]
				public static Image QualeliaCaptureStartBorder1px(MiraToStandardResolutions standardResolution)
				{
					// The enum value is cast to int and used as the size.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_start_border_1px", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureStop(int size = 16)
				{
					// Single-argument and no-argument calls resolve to this overload.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_stop", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureStop(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Only two-argument calls reach this overload.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_stop", size, scalingMode);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_stop")]
				public static Image QualeliaCaptureStop(MiraToStandardResolutions standardResolution)
				{
					// The attribute string must equal this literal.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_stop", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureStopBorder1px(int size = 16)
				{
					// The border picture is chosen by the name suffix alone.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_stop_border_1px", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureStopBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// The caller's mode is passed through unchanged.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_stop_border_1px", size, scalingMode);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_stop_border_1px")]
				public static Image QualeliaCaptureStopBorder1px(MiraToStandardResolutions standardResolution)
				{
					// The size is the enum member's numeric value.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_stop_border_1px", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureSupport(int size = 16)
				{
					// The default size of 16 applies when no argument is given.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_support", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureSupport(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Reached only with an explicit scaling mode.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_support", size, scalingMode);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_support")]
				public static Image QualeliaCaptureSupport(MiraToStandardResolutions standardResolution)
				{
					// The attribute name and the lookup literal must match.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_support", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureSupportBorder1px(int size = 16)
				{
					// Bordered variant selected by the _border_1px suffix.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_support_border_1px", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureSupportBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Forwards the caller's mode.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_support_border_1px", size, scalingMode);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_support_border_1px")]
				public static Image QualeliaCaptureSupportBorder1px(MiraToStandardResolutions standardResolution)
				{
					// The cast enum value is used as the size.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_support_border_1px", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureSupportDeinstaller(int size = 16)
				{
					// Zero- and one-argument calls land here.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_support_deinstaller", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureSupportDeinstaller(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Only explicit two-argument calls use this overload.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_support_deinstaller", size, scalingMode);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_support_deinstaller")]
				public static Image QualeliaCaptureSupportDeinstaller(MiraToStandardResolutions standardResolution)
				{
					// The attribute string must equal this literal.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_support_deinstaller", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureSupportDeinstallerBorder1px(int size = 16)
				{
					// The border suffix picks the bordered picture.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_support_deinstaller_border_1px", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCaptureSupportDeinstallerBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// The mode is forwarded unchanged.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_support_deinstaller_border_1px", size, scalingMode);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_capture_support_deinstaller_border_1px")]
				public static Image QualeliaCaptureSupportDeinstallerBorder1px(MiraToStandardResolutions standardResolution)
				{
					// The enum's underlying value is used as the size.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_capture_support_deinstaller_border_1px", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCmc(int size = 16)
				{
					// One int argument resolves here rather than to the two-parameter overload.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_cmc", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCmc(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Reached only with an explicit mode.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_cmc", size, scalingMode);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_cmc")]
				public static Image QualeliaCmc(MiraToStandardResolutions standardResolution)
				{
					// The attribute and the literal must be kept identical.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_cmc", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCmcBorder1px(int size = 16)
				{
					// Bordered variant, default size 16.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_cmc_border_1px", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCmcBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// The caller's mode is passed through.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_cmc_border_1px", size, scalingMode);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_cmc_border_1px")]
				public static Image QualeliaCmcBorder1px(MiraToStandardResolutions standardResolution)
				{
					// The enum value is cast and used as the size.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_cmc_border_1px", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCmcDeinstaller(int size = 16)
				{
					// Zero or one int argument binds here.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_cmc_deinstaller", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCmcDeinstaller(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Used only when a mode is supplied.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_cmc_deinstaller", size, scalingMode);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_cmc_deinstaller")]
				public static Image QualeliaCmcDeinstaller(MiraToStandardResolutions standardResolution)
				{
					// The attribute string must match this literal.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_cmc_deinstaller", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCmcDeinstallerBorder1px(int size = 16)
				{
					// The border suffix selects the bordered picture.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_cmc_deinstaller_border_1px", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaCmcDeinstallerBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Forwards the mode.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_cmc_deinstaller_border_1px", size, scalingMode);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_cmc_deinstaller_border_1px")]
				public static Image QualeliaCmcDeinstallerBorder1px(MiraToStandardResolutions standardResolution)
				{
					// The member's numeric value becomes the size.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_cmc_deinstaller_border_1px", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericc(int size = 16)
				{
					// Default size 16, fixed NearestAvailableSize.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericc(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Reached only with two arguments.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc", size, scalingMode);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_datawyzericc")]
				public static Image QualeliaDatawyzericc(MiraToStandardResolutions standardResolution)
				{
					// The attribute name must match the literal.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcBorder1px(int size = 16)
				{
					// Bordered variant by name suffix.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_border_1px", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Forwards the caller's mode.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_border_1px", size, scalingMode);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_datawyzericc_border_1px")]
				public static Image QualeliaDatawyzericcBorder1px(MiraToStandardResolutions standardResolution)
				{
					// The enum value is used as the size.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_border_1px", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcDeinstaller(int size = 16)
				{
					// One-argument calls resolve here.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_deinstaller", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcDeinstaller(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Only explicit-mode calls reach this overload.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_deinstaller", size, scalingMode);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_datawyzericc_deinstaller")]
				public static Image QualeliaDatawyzericcDeinstaller(MiraToStandardResolutions standardResolution)
				{
					// The attribute string equals this literal.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_deinstaller", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcDeinstallerBorder1px(int size = 16)
				{
					// The border suffix picks the bordered image.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_deinstaller_border_1px", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcDeinstallerBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// The mode is passed unchanged.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_deinstaller_border_1px", size, scalingMode);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_datawyzericc_deinstaller_border_1px")]
				public static Image QualeliaDatawyzericcDeinstallerBorder1px(MiraToStandardResolutions standardResolution)
				{
					// The cast enum value is the size.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_deinstaller_border_1px", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcGreen(int size = 16)
				{
					// The colour is part of the resource name, so each colour is a separate
					// picture rather than a tint applied to one image.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_green", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcGreen(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Only explicit-mode calls reach this overload.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_green", size, scalingMode);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_datawyzericc_green")]
				public static Image QualeliaDatawyzericcGreen(MiraToStandardResolutions standardResolution)
				{
					// The attribute must name the same green resource.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_green", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcGreenBorder1px(int size = 16)
				{
					// The colour and border suffixes combine in this fixed order: colour first,
					// then _border_1px.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_green_border_1px", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcGreenBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Forwards the mode.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_green_border_1px", size, scalingMode);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_datawyzericc_green_border_1px")]
				public static Image QualeliaDatawyzericcGreenBorder1px(MiraToStandardResolutions standardResolution)
				{
					// The enum value is the size.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_green_border_1px", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcRed(int size = 16)
				{
					// The red picture is a separate resource selected by name.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_red", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcRed(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Reached only with an explicit mode.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_red", size, scalingMode);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_datawyzericc_red")]
				public static Image QualeliaDatawyzericcRed(MiraToStandardResolutions standardResolution)
				{
					// The attribute string must equal this literal.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_red", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcRedBorder1px(int size = 16)
				{
					// The suffix order is colour, then border.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_red_border_1px", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcRedBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Forwards the caller's mode.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_red_border_1px", size, scalingMode);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_datawyzericc_red_border_1px")]
				public static Image QualeliaDatawyzericcRedBorder1px(MiraToStandardResolutions standardResolution)
				{
					// The cast enum value is used as the size.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_red_border_1px", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcYellow(int size = 16)
				{
					// The yellow picture is a separate resource selected by name.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_yellow", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcYellow(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Only two-argument calls use this overload.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_yellow", size, scalingMode);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_datawyzericc_yellow")]
				public static Image QualeliaDatawyzericcYellow(MiraToStandardResolutions standardResolution)
				{
					// The attribute name must match the literal.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_yellow", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcYellowBorder1px(int size = 16)
				{
					// Colour, then border suffix.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_yellow_border_1px", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatawyzericcYellowBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Forwards the mode.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_yellow_border_1px", size, scalingMode);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_datawyzericc_yellow_border_1px")]
				public static Image QualeliaDatawyzericcYellowBorder1px(MiraToStandardResolutions standardResolution)
				{
					// The enum value is the size.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datawyzericc_yellow_border_1px", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatcoordinator(int size = 16)
				{
					// Zero or one int argument binds here.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatcoordinator(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Reached only with an explicit mode.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator", size, scalingMode);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_datcoordinator")]
				public static Image QualeliaDatcoordinator(MiraToStandardResolutions standardResolution)
				{
					// The attribute string must equal this literal.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatcoordinatorBorder1px(int size = 16)
				{
					// The border suffix selects the bordered picture.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_border_1px", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatcoordinatorBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Forwards the caller's mode.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_border_1px", size, scalingMode);
				}

				/// <summary>
				///		The image has a border of 1px. The image is made for a grayish background color.
				/// </summary>
				[IconFileNameIdentifier("qualelia_datcoordinator_border_1px")]
				public static Image QualeliaDatcoordinatorBorder1px(MiraToStandardResolutions standardResolution)
				{
					// The cast enum value is used as the size.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_border_1px", (int) standardResolution, MiraToScalingModes.NearestAvailableSize);
				}
				
				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatcoordinatorDeinstaller(int size = 16)
				{
					// One-argument calls resolve here, with a default size of 16.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_deinstaller", size, MiraToScalingModes.NearestAvailableSize);
				}

				/// <summary>
				///		The image is made for a grayish background color.
				/// </summary>
				public static Image QualeliaDatcoordinatorDeinstaller(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
				{
					// Reached only when a scaling mode is passed explicitly.
					return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_deinstaller", size, scalingMode);
				}
			}
		}
	}
}
