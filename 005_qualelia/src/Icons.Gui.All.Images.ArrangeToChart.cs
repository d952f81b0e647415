namespace qualelia
{
	public static partial class Icons
	{
		#region Gui
		public static partial class Gui
		{

			#region All
			public static partial class All
			{

				#region Images
				public static partial class Images
				{

					/// <summary>Icon for arrange to front single.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image ArrangeToFrontSingle(int size = 16)
					{
						// A call with no argument or a single int binds to this overload, not the
						// one below. C# prefers the candidate that needs no default substituted,
						// so the size of 16 and the nearest-available-size mode both come from
						// here.
						return AssemblyStreamHelper.GetGuiImage("arrange_to_front_single", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image ArrangeToFrontSingle(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						// This overload is reached only when a scaling mode is passed explicitly.
						// A one-argument call such as ArrangeToFrontSingle(24) resolves to the
						// overload above, so the default on scalingMode here never takes effect
						// from a positional int call.
						return AssemblyStreamHelper.GetGuiImage("arrange_to_front_single", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("arrange_to_front_single")]
					public static System.Drawing.Image ArrangeToFrontSingle(MiraToStandardResolutions standardResolution)
					{
						// The enum value is cast straight to int and used as the pixel size, so
						// each MiraToStandardResolutions member must carry its pixel count as
						// its underlying value. Reordering or renumbering the enum changes the
						// size requested here.
						return AssemblyStreamHelper.GetGuiImage("arrange_to_front_single", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for arrow corner left.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image ArrowCornerLeft(int size = 16)
					{
						// The key "arrow_corner_left" must match, letter for letter, the
						// IconFileNameIdentifier on the standard-resolution overload below. The
						// attribute is the only place the key appears outside a call, so the two
						// must be renamed together.
						return AssemblyStreamHelper.GetGuiImage("arrow_corner_left", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image ArrowCornerLeft(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						// The scaling mode is passed through unchanged. Choosing interpolation
						// instead of nearest size only changes how GetGuiImage produces the
						// requested size. The key and size reach it exactly as given.
						return AssemblyStreamHelper.GetGuiImage("arrow_corner_left", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("arrow_corner_left")]
					public static System.Drawing.Image ArrowCornerLeft(MiraToStandardResolutions standardResolution)
					{
						// Only this overload carries the IconFileNameIdentifier attribute. Code
						// that finds icons by that attribute therefore sees one entry per icon,
						// not three. Keep the attribute off the int overloads, or each icon would
						// be listed more than once.
						return AssemblyStreamHelper.GetGuiImage("arrow_corner_left", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for arrow corner right.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image ArrowCornerRight(int size = 16)
					{
						// The default of 16 is the size every parameterless call asks for.
						// Changing it here alters only ArrowCornerRight, because every icon
						// declares its own default.
						return AssemblyStreamHelper.GetGuiImage("arrow_corner_right", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image ArrowCornerRight(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						// No check is made on size before the call, so zero, negative or very
						// large values reach GetGuiImage as given. Any range rule is GetGuiImage's
						// to enforce.
						return AssemblyStreamHelper.GetGuiImage("arrow_corner_right", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("arrow_corner_right")]
					public static System.Drawing.Image ArrowCornerRight(MiraToStandardResolutions standardResolution)
					{
						// With a standard resolution the mode is always NearestAvailableSize.
						// There is no overload that takes both a standard resolution and a scaling
						// mode, so callers who want interpolation must pass the int instead.
						return AssemblyStreamHelper.GetGuiImage("arrow_corner_right", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Arrow Down Boxed.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image ArrowDownBoxed(int size = 16)
					{
						// Icon keys are lower case with underscores, derived from the method name.
						// For example, ArrowDownBoxed becomes "arrow_down_boxed". GetGuiImage
						// looks the image up by this exact string.
						return AssemblyStreamHelper.GetGuiImage("arrow_down_boxed", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image ArrowDownBoxed(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						// This is the same key as the parameterless overload above. The three
						// overloads of an icon differ only in how size and mode are supplied,
						// never in which image is requested.
						return AssemblyStreamHelper.GetGuiImage("arrow_down_boxed", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("arrow_down_boxed")]
					public static System.Drawing.Image ArrowDownBoxed(MiraToStandardResolutions standardResolution)
					{
						// If the enum value cast here has no stored image of exactly that size,
						// the nearest-available-size mode lets GetGuiImage return the closest
						// stored size instead.
						return AssemblyStreamHelper.GetGuiImage("arrow_down_boxed", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Arrow Left Boxed.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image ArrowLeftBoxed(int size = 16)
					{
						// Each call goes back to GetGuiImage and returns its result directly.
						// Nothing is cached in this class, so repeated calls depend on whatever
						// GetGuiImage does about reuse and disposal of the returned Image.
						return AssemblyStreamHelper.GetGuiImage("arrow_left_boxed", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image ArrowLeftBoxed(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						// As with every explicit-mode overload, this one is only selected when two
						// arguments are written. ArrowLeftBoxed(32) calls the single-parameter
						// version.
						return AssemblyStreamHelper.GetGuiImage("arrow_left_boxed", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("arrow_left_boxed")]
					public static System.Drawing.Image ArrowLeftBoxed(MiraToStandardResolutions standardResolution)
					{
						// Changing the string in the attribute without changing the one passed
						// here, or the reverse, would make attribute-based lookup name a key this
						// method does not load.
						return AssemblyStreamHelper.GetGuiImage("arrow_left_boxed", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Arrow Right Boxed.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image ArrowRightBoxed(int size = 16)
					{
						// Keys must be unique across the class. Two methods passing the same key
						// would return the same image under different names.
						return AssemblyStreamHelper.GetGuiImage("arrow_right_boxed", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image ArrowRightBoxed(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						// Size and mode are forwarded as separate arguments, so GetGuiImage
						// decides how to reach the requested size. This method never scales the
						// image itself.
						return AssemblyStreamHelper.GetGuiImage("arrow_right_boxed", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("arrow_right_boxed")]
					public static System.Drawing.Image ArrowRightBoxed(MiraToStandardResolutions standardResolution)
					{
						// The cast is an unchecked enum-to-int conversion. A
						// MiraToStandardResolutions value not declared in the enum still
						// compiles and passes its raw number through as a size.
						return AssemblyStreamHelper.GetGuiImage("arrow_right_boxed", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Arrow Up Boxed.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image ArrowUpBoxed(int size = 16)
					{
						// The same pattern repeats for every icon: a default-16 overload, an
						// explicit-mode overload and a standard-resolution overload. Adding an
						// icon means adding all three with the identical key.
						return AssemblyStreamHelper.GetGuiImage("arrow_up_boxed", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image ArrowUpBoxed(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						// Passing NearestAvailableSize explicitly gives the same result as calling
						// the single-parameter overload with that size.
						return AssemblyStreamHelper.GetGuiImage("arrow_up_boxed", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("arrow_up_boxed")]
					public static System.Drawing.Image ArrowUpBoxed(MiraToStandardResolutions standardResolution)
					{
						// The attribute argument and this key are both "arrow_up_boxed". Keep them
						// identical when renaming.
						return AssemblyStreamHelper.GetGuiImage("arrow_up_boxed", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Attachment Add.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image AttachmentAdd(int size = 16)
					{
						// The summary text and method name may describe the picture, but only the
						// key string decides which stored image is loaded.
						return AssemblyStreamHelper.GetGuiImage("attachment_add", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image AttachmentAdd(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("attachment_add", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("attachment_add")]
					public static System.Drawing.Image AttachmentAdd(MiraToStandardResolutions standardResolution)
					{
						// A standard resolution maps to one fixed pixel size through its enum
						// value. For example, a member whose value is 32 requests a 32-pixel
						// image.
						return AssemblyStreamHelper.GetGuiImage("attachment_add", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Axis.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image Axis(int size = 16)
					{
						// Short keys such as "axis" are still distinct from longer ones like
						// "axis_x". The lookup uses the whole string, not a prefix.
						return AssemblyStreamHelper.GetGuiImage("axis", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image Axis(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("axis", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("axis")]
					public static System.Drawing.Image Axis(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("axis", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Axis Grab Axis Move.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image AxisGrabAxisMove(int size = 16)
					{
						// The key repeats "axis" twice ("axis_grab_axis_move") to follow the
						// method name AxisGrabAxisMove. Do not shorten one without the other.
						return AssemblyStreamHelper.GetGuiImage("axis_grab_axis_move", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image AxisGrabAxisMove(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("axis_grab_axis_move", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("axis_grab_axis_move")]
					public static System.Drawing.Image AxisGrabAxisMove(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("axis_grab_axis_move", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Axis X.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image AxisX(int size = 16)
					{
						// "axis_x", "axis_x_add" and "axis_x_single" are separate images. Each
						// method must pass its own full key.
						return AssemblyStreamHelper.GetGuiImage("axis_x", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image AxisX(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("axis_x", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("axis_x")]
					public static System.Drawing.Image AxisX(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("axis_x", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Axis X Add.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image AxisXAdd(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("axis_x_add", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image AxisXAdd(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("axis_x_add", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("axis_x_add")]
					public static System.Drawing.Image AxisXAdd(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("axis_x_add", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Axis X Single.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image AxisXSingle(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("axis_x_single", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image AxisXSingle(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("axis_x_single", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("axis_x_single")]
					public static System.Drawing.Image AxisXSingle(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("axis_x_single", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Axis Y.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image AxisY(int size = 16)
					{
						// The Y-axis icons mirror the X-axis ones in naming. Only the key string
						// differs between AxisY and AxisX.
						return AssemblyStreamHelper.GetGuiImage("axis_y", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image AxisY(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("axis_y", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("axis_y")]
					public static System.Drawing.Image AxisY(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("axis_y", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Axis Y Add.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image AxisYAdd(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("axis_y_add", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image AxisYAdd(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("axis_y_add", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("axis_y_add")]
					public static System.Drawing.Image AxisYAdd(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("axis_y_add", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Axis Y Single.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image AxisYSingle(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("axis_y_single", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image AxisYSingle(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("axis_y_single", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("axis_y_single")]
					public static System.Drawing.Image AxisYSingle(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("axis_y_single", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Axis Z.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image AxisZ(int size = 16)
					{
						// The default size of 16 applies here as for every icon, and the mode
						// defaults to the nearest stored size.
						return AssemblyStreamHelper.GetGuiImage("axis_z", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image AxisZ(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("axis_z", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("axis_z")]
					public static System.Drawing.Image AxisZ(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("axis_z", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for A-Z Arrow.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image AZArrow(int size = 16)
					{
						// The method AZArrow maps to the key "a_z_arrow". The hyphen in the
						// summary becomes an underscore in the key.
						return AssemblyStreamHelper.GetGuiImage("a_z_arrow", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image AZArrow(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("a_z_arrow", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("a_z_arrow")]
					public static System.Drawing.Image AZArrow(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("a_z_arrow", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Batch.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image Batch(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("batch", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image Batch(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("batch", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("batch")]
					public static System.Drawing.Image Batch(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("batch", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Blocked/noaccess/forbidden.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image BlockedNoaccessForbidden(int size = 16)
					{
						// Slashes in the summary ("Blocked/noaccess/forbidden") become underscores
						// in the key. The key passed here is the one GetGuiImage sees.
						return AssemblyStreamHelper.GetGuiImage("blocked_noaccess_forbidden", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image BlockedNoaccessForbidden(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("blocked_noaccess_forbidden", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("blocked_noaccess_forbidden")]
					public static System.Drawing.Image BlockedNoaccessForbidden(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("blocked_noaccess_forbidden", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Book Library.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image BookLibrary(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("book_library", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image BookLibrary(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("book_library", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("book_library")]
					public static System.Drawing.Image BookLibrary(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("book_library", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Box Move.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image BoxMove(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("box_move", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image BoxMove(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("box_move", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("box_move")]
					public static System.Drawing.Image BoxMove(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("box_move", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Box Square Outline.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image BoxSquareOutline(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("box_square_outline", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image BoxSquareOutline(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("box_square_outline", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("box_square_outline")]
					public static System.Drawing.Image BoxSquareOutline(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("box_square_outline", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Brackets Curly.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image BracketsCurly(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("brackets_curly", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image BracketsCurly(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("brackets_curly", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("brackets_curly")]
					public static System.Drawing.Image BracketsCurly(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("brackets_curly", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Brackets Curly Letters.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image BracketsCurlyLetters(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("brackets_curly_letters", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image BracketsCurlyLetters(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("brackets_curly_letters", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("brackets_curly_letters")]
					public static System.Drawing.Image BracketsCurlyLetters(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("brackets_curly_letters", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Brackets Square.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image BracketsSquare(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("brackets_square", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image BracketsSquare(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("brackets_square", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("brackets_square")]
					public static System.Drawing.Image BracketsSquare(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("brackets_square", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Camera Filled Green Letter m.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image CameraFilledGreenLetterM(int size = 16)
					{
						// The trailing "m" in the key is lower case even though the method name
						// ends in an upper-case M. Keys are matched as written here.
						return AssemblyStreamHelper.GetGuiImage("camera_filled_green_letter_m", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image CameraFilledGreenLetterM(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("camera_filled_green_letter_m", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("camera_filled_green_letter_m")]
					public static System.Drawing.Image CameraFilledGreenLetterM(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("camera_filled_green_letter_m", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Camera Live View.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image CameraLiveView(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("camera_live_view", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image CameraLiveView(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("camera_live_view", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("camera_live_view")]
					public static System.Drawing.Image CameraLiveView(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("camera_live_view", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Cancel.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image Cancel(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("cancel", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image Cancel(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("cancel", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("cancel")]
					public static System.Drawing.Image Cancel(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("cancel", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Capture View.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image CaptureView(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("capture_view", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image CaptureView(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("capture_view", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("capture_view")]
					public static System.Drawing.Image CaptureView(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("capture_view", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Certificate.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image Certificate(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("certificate", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image Certificate(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("certificate", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("certificate")]
					public static System.Drawing.Image Certificate(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("certificate", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Certificate Multiple.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image CertificateMultiple(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("certificate_multiple", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image CertificateMultiple(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("certificate_multiple", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("certificate_multiple")]
					public static System.Drawing.Image CertificateMultiple(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("certificate_multiple", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Certificate New.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image CertificateNew(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("certificate_new", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image CertificateNew(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("certificate_new", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("certificate_new")]
					public static System.Drawing.Image CertificateNew(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("certificate_new", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Certificate Remove.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image CertificateRemove(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("certificate_remove", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image CertificateRemove(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("certificate_remove", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("certificate_remove")]
					public static System.Drawing.Image CertificateRemove(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("certificate_remove", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Change-Replace.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image ChangeReplace(int size = 16)
					{
						// The hyphen in "Change-Replace" becomes an underscore in the key
						// "change_replace".
						return AssemblyStreamHelper.GetGuiImage("change_replace", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image ChangeReplace(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("change_replace", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("change_replace")]
					public static System.Drawing.Image ChangeReplace(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("change_replace", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Chart.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image Chart(int size = 16)
					{
						// "chart" is distinct from "chart_graph", "chart_limit" and
						// "chart_spectrum". Each loads its own image.
						return AssemblyStreamHelper.GetGuiImage("chart", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image Chart(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("chart", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("chart")]
					public static System.Drawing.Image Chart(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("chart", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Chart Graph.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image ChartGraph(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("chart_graph", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image ChartGraph(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("chart_graph", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("chart_graph")]
					public static System.Drawing.Image ChartGraph(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("chart_graph", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Chart Limit.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image ChartLimit(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("chart_limit", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image ChartLimit(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("chart_limit", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("chart_limit")]
					public static System.Drawing.Image ChartLimit(MiraToStandardResolutions standardResolution)
					{
						return AssemblyStreamHelper.GetGuiImage("chart_limit", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>Icon for Chart Spectrum.</summary>
					/// <param name="size">The size of the icon.</param>
					public static System.Drawing.Image ChartSpectrum(int size = 16)
					{
						return AssemblyStreamHelper.GetGuiImage("chart_spectrum", size, MiraToScalingModes.NearestAvailableSize);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					/// <param name="size">The desired size of the icon</param>
					/// <param name="scalingMode">The scaling mode for the icon.</param>
					public static System.Drawing.Image ChartSpectrum(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
						{
						return AssemblyStreamHelper.GetGuiImage("chart_spectrum", size, scalingMode);
					}

					/// <summary>
					///		Gets a strongly-typed resource
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("chart_spectrum")]
					public static System.Drawing.Image ChartSpectrum(MiraToStandardResolutions standardResolution)
					{
						// This is the last icon in this part of the partial Images class. Other
						// parts may add more, so keys must stay unique across every part, not just
						// this file.
						return AssemblyStreamHelper.GetGuiImage("chart_spectrum", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
					}

				}
				#endregion

			}
			#endregion

		}
		#endregion

	}
}
