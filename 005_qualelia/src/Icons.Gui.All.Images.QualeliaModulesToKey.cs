/*
 * Each method here maps a fixed icon file name onto a call to
 * qualelia.AssemblyStreamHelper.GetGuiImage and returns the System.Drawing.Image that the helper
 * gives back. Most icons come as three overloads: a size-only form defaulting to 16, a
 * size-plus-scaling-mode form, and a form taking a MiraToStandardResolutions value whose integer
 * value is passed as the size. Only the enum form carries an IconFileNameIdentifier attribute, and
 * its string repeats the literal that every overload of that icon passes. The nested classes are
 * partial and hold no fields, so no state is shared and calls need no order.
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
					/// Only the standard-resolution form of this icon appears here. The cast
					/// (int)standardResolution hands the enum member's underlying number to the
					/// helper as the pixel size. The scaling mode is fixed at NearestAvailableSize,
					/// so this overload gives a caller no way to pick another mode.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("hd_time_period_pdo")]
					public static System.Drawing.Image HdTimePeriodPdo(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("hd_time_period_pdo", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Calls with no argument or with only a size bind here, not to the
					/// two-parameter overload. C# prefers the candidate that needs no default
					/// filled in, so QualeliaCmcModule(32) resolves to this method. The default of
					/// 16 applies when no size is given.
					/// </summary>
					public static System.Drawing.Image QualeliaCmcModule(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_cmc_module", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// This overload is reached only when a scaling mode is passed, as in
					/// QualeliaCmcModule(24, mode) or QualeliaCmcModule(size: 24, scalingMode:
					/// mode). Its default for scalingMode equals the mode the other two overloads
					/// hard-code, so all three forms send the same mode unless a caller names a
					/// different one.
					/// </summary>
					public static System.Drawing.Image QualeliaCmcModule(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_cmc_module", size, scalingMode); }

					/// <summary>
					/// The attribute string and the GetGuiImage literal are two separate copies of
					/// "qualelia_cmc_module". Renaming one without the other puts them out of step.
					/// An enum argument can bind only here, because an enum variable does not
					/// convert implicitly to int.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("qualelia_cmc_module")]
					public static System.Drawing.Image QualeliaCmcModule(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_cmc_module", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// The no-argument call returns the 16-pixel request. The name "qualelia_maqs"
					/// also prefixes the headstation and module icons below, but each method passes
					/// its own full name.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqs(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// No size check happens in this class. QualeliaMaqs(-1, mode) or
					/// QualeliaMaqs(0, mode) forwards those numbers to GetGuiImage unchanged, so
					/// whatever limits apply are not enforced at this level.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqs(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs", size, scalingMode); }

					/// <summary>
					/// A literal 0 converts implicitly to any enum type, so QualeliaMaqs(0) could
					/// match this overload as well. C# still picks QualeliaMaqs(int size = 16),
					/// because int to int is an identity match and beats the constant-zero enum
					/// conversion. The request is the same either way: size 0 with
					/// NearestAvailableSize.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs")]
					public static System.Drawing.Image QualeliaMaqs(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// All three overloads of this icon must pass the same file name,
					/// "qualelia_maqs_headstation".
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsHeadstation(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_headstation", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// With an explicit mode, QualeliaMaqsHeadstation(48, mode) sends
					/// ("qualelia_maqs_headstation", 48, mode). The literal must match the one in
					/// the size-only overload above, or the same icon name would load different
					/// files depending on which overload a caller happened to use.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsHeadstation(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_headstation", size, scalingMode); }

					/// <summary>
					/// Like every enum overload in this class, this one ignores the scalingMode
					/// parameter of the two-argument form. It always requests NearestAvailableSize,
					/// so a caller who needs another mode at a standard resolution must cast the
					/// enum to int and call the two-argument overload.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_headstation")]
					public static System.Drawing.Image QualeliaMaqsHeadstation(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_headstation", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// QualeliaMaqsHeadstationVoltageIo() requests size 16 with
					/// NearestAvailableSize. That is exactly the request
					/// QualeliaMaqsHeadstationVoltageIo(16, NearestAvailableSize) sends through the
					/// next overload, so the two calls are interchangeable.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsHeadstationVoltageIo(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_headstation_voltage_io", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// The scalingMode argument is forwarded as given, with no check. The size-only
					/// overload has no way to change the mode, so this is the only entry point for
					/// a different mode at an arbitrary pixel size.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsHeadstationVoltageIo(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_headstation_voltage_io", size, scalingMode); }

					/// <summary>
					/// The attribute carries "qualelia_maqs_headstation_voltage_io", the same text
					/// passed to GetGuiImage below and in both int overloads. Any rename has to
					/// change all four copies together.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_headstation_voltage_io")]
					public static System.Drawing.Image QualeliaMaqsHeadstationVoltageIo(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_headstation_voltage_io", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// This is separate from the "qualelia_maqs" image; the file names differ only
					/// by the "_module" suffix.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModule(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// The method name drops the "qualelia_" prefix's underscores in PascalCase,
					/// but the string keeps them. QualeliaMaqsModule(32, mode) therefore passes
					/// "qualelia_maqs_module", not a name built from the method name.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModule(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module", size, scalingMode); }

					/// <summary>
					/// Each standard-resolution value is turned into a size by a plain integer
					/// cast. A member whose value is 32 asks for exactly what
					/// QualeliaMaqsModule(32) asks for.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module")]
					public static System.Drawing.Image QualeliaMaqsModule(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// All three overloads of this icon use the name "qualelia_maqs_module_fo".
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModuleFo(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_fo", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// "fo" is used as it stands in the file name. This overload differs from the
					/// size-only one only by forwarding scalingMode instead of the fixed
					/// NearestAvailableSize.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModuleFo(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_fo", size, scalingMode); }

					/// <summary>
					/// The attribute sits on this overload alone, so any reflection that looks for
					/// IconFileNameIdentifier finds one method per icon name, not three.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_fo")]
					public static System.Drawing.Image QualeliaMaqsModuleFo(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_fo", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// QualeliaMaqsModulePowerAnalogInput(24) binds here rather than to the
					/// two-parameter form, because this candidate needs no default filled in. It
					/// sends ("qualelia_maqs_module_power_analog_input", 24, NearestAvailableSize).
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModulePowerAnalogInput(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_power_analog_input", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// The helper gets the same name string as the other two overloads of this
					/// icon. Only the mode is left to the caller.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModulePowerAnalogInput(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_power_analog_input", size, scalingMode); }

					/// <summary>
					/// The attribute text and the call literal are both
					/// "qualelia_maqs_module_power_analog_input". A typo in only one of them would
					/// not be caught by the compiler, since both are plain strings.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_power_analog_input")]
					public static System.Drawing.Image QualeliaMaqsModulePowerAnalogInput(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_power_analog_input", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// This must pass the same name as its attribute overload,
					/// "qualelia_maqs_module_power_analog_output".
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModulePowerAnalogOutput(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_power_analog_output", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// A named call such as QualeliaMaqsModulePowerAnalogOutput(size: 20,
					/// scalingMode: mode) binds here. A named call with only size binds to the
					/// size-only overload above.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModulePowerAnalogOutput(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_power_analog_output", size, scalingMode); }

					/// <summary>
					/// The integer cast means the enum member's numeric value, not its name,
					/// reaches GetGuiImage. Renaming a member keeps the request unchanged, but
					/// renumbering one changes the size every caller gets.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_power_analog_output")]
					public static System.Drawing.Image QualeliaMaqsModulePowerAnalogOutput(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_power_analog_output", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// "power_voltage" sits between "module" and "analog_input" in this name. It is
					/// a different string from "qualelia_maqs_module_power_analog_input" and
					/// "qualelia_maqs_module_voltage_analog_input", and each of the three keeps its
					/// own overloads.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModulePowerVoltageAnalogInput(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_power_voltage_analog_input", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// The mode passes through untouched. With no mode given, this form is not
					/// chosen at all, because the size-only overload wins a one-argument call.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModulePowerVoltageAnalogInput(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_power_voltage_analog_input", size, scalingMode); }

					/// <summary>
					/// This is the attribute-bearing entry for
					/// "qualelia_maqs_module_power_voltage_analog_input". Its scaling mode is fixed
					/// to match the size-only overload's.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_power_voltage_analog_input")]
					public static System.Drawing.Image QualeliaMaqsModulePowerVoltageAnalogInput(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_power_voltage_analog_input", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// All three overloads share the name
					/// "qualelia_maqs_module_power_voltage_analog_output".
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModulePowerVoltageAnalogOutput(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_power_voltage_analog_output", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// QualeliaMaqsModulePowerVoltageAnalogOutput(64, mode) sends the shared name,
					/// 64 and the given mode. Apart from the mode, it requests what the size-only
					/// form would send for 64.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModulePowerVoltageAnalogOutput(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_power_voltage_analog_output", size, scalingMode); }

					/// <summary>
					/// As elsewhere, a literal 0 passed to this method name picks the int overload,
					/// not this one, and both requests come out as size 0 with
					/// NearestAvailableSize.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_power_voltage_analog_output")]
					public static System.Drawing.Image QualeliaMaqsModulePowerVoltageAnalogOutput(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_power_voltage_analog_output", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// This is the voltage-only analog input icon, with no "power" in its name. The
					/// no-argument call requests 16 pixels with NearestAvailableSize.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModuleVoltageAnalogInput(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_voltage_analog_input", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// The explicit-mode entry for "qualelia_maqs_module_voltage_analog_input". It
					/// forwards size and scalingMode in that order, matching the helper's parameter
					/// order used throughout this class.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModuleVoltageAnalogInput(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_voltage_analog_input", size, scalingMode); }

					/// <summary>
					/// The enum overload casts to int before the call, because GetGuiImage is
					/// called with an int size in every overload here, and C# does not convert an
					/// enum to int without a cast.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_voltage_analog_input")]
					public static System.Drawing.Image QualeliaMaqsModuleVoltageAnalogInput(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_voltage_analog_input", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Analog output pairs with the analog input icon above only by name. Each of
					/// the two passes its own literal, so the two files are loaded independently.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModuleVoltageAnalogOutput(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_voltage_analog_output", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Forwards the caller's scalingMode. Passing NearestAvailableSize here gives
					/// the same request as the size-only overload with the same size.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModuleVoltageAnalogOutput(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_voltage_analog_output", size, scalingMode); }

					/// <summary>
					/// The attribute and the call share
					/// "qualelia_maqs_module_voltage_analog_output". The enum value's integer is
					/// the size, and the mode is fixed.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_voltage_analog_output")]
					public static System.Drawing.Image QualeliaMaqsModuleVoltageAnalogOutput(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_voltage_analog_output", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// The digital input icon uses "digital" where its analog siblings use
					/// "analog". QualeliaMaqsModuleVoltageDigitalInput(48) sends
					/// ("qualelia_maqs_module_voltage_digital_input", 48, NearestAvailableSize).
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModuleVoltageDigitalInput(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_voltage_digital_input", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// A caller that needs a scaling mode other than NearestAvailableSize must come
					/// through this overload, because the other two hard-code it.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModuleVoltageDigitalInput(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_voltage_digital_input", size, scalingMode); }

					/// <summary>
					/// As in the other enum overloads, the standard resolution is only a typed way
					/// to name an integer size. The helper receives a plain int here.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_voltage_digital_input")]
					public static System.Drawing.Image QualeliaMaqsModuleVoltageDigitalInput(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_voltage_digital_input", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// This is the last of the MAQS module voltage icons, following the same
					/// three-overload shape. The default size is 16.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModuleVoltageDigitalOutput(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_voltage_digital_output", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// The mode-taking form for "qualelia_maqs_module_voltage_digital_output". The
					/// size is not adjusted before it is forwarded.
					/// </summary>
					public static System.Drawing.Image QualeliaMaqsModuleVoltageDigitalOutput(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_voltage_digital_output", size, scalingMode); }

					/// <summary>
					/// The attribute identifier equals the call literal. Keeping them equal is the
					/// only link between the reflected name and the file actually requested.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("qualelia_maqs_module_voltage_digital_output")]
					public static System.Drawing.Image QualeliaMaqsModuleVoltageDigitalOutput(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_maqs_module_voltage_digital_output", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// "mcom" is used as written. QualeliaMcomModule() requests the 16-pixel
					/// "qualelia_mcom_module" image with NearestAvailableSize.
					/// </summary>
					public static System.Drawing.Image QualeliaMcomModule(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_mcom_module", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Two-argument form. Omitting scalingMode is never possible in practice,
					/// because any one-argument int call resolves to the size-only overload above
					/// first.
					/// </summary>
					public static System.Drawing.Image QualeliaMcomModule(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_mcom_module", size, scalingMode); }

					/// <summary>
					/// The enum entry for "qualelia_mcom_module". Its attribute string must stay
					/// identical to the literal below.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("qualelia_mcom_module")]
					public static System.Drawing.Image QualeliaMcomModule(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_mcom_module", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// The method name maps to "qualelia_m_eip", with an underscore after the
					/// single "m".
					/// </summary>
					public static System.Drawing.Image QualeliaMEip(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_m_eip", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Same name as the other QualeliaMEip overloads. QualeliaMEip(16,
					/// NearestAvailableSize) and QualeliaMEip() produce identical helper calls.
					/// </summary>
					public static System.Drawing.Image QualeliaMEip(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_m_eip", size, scalingMode); }

					/// <summary>
					/// The attribute stores "qualelia_m_eip" with the underscore after "m",
					/// matching the literal. The method name alone would not show that underscore.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("qualelia_m_eip")]
					public static System.Drawing.Image QualeliaMEip(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_m_eip", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// The sniffer icon extends the "qualelia_m_eip" name. It is a separate file,
					/// not a variant chosen by mode.
					/// </summary>
					public static System.Drawing.Image QualeliaMEipSniffer(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_m_eip_sniffer", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Forwards the caller's mode for the sniffer file. Nothing links this call to
					/// QualeliaMEip at run time apart from the shared name prefix.
					/// </summary>
					public static System.Drawing.Image QualeliaMEipSniffer(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_m_eip_sniffer", size, scalingMode); }

					/// <summary>
					/// The enum overload for "qualelia_m_eip_sniffer" fixes NearestAvailableSize,
					/// as every enum overload here does.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("qualelia_m_eip_sniffer")]
					public static System.Drawing.Image QualeliaMEipSniffer(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("qualelia_m_eip_sniffer", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// "image_picture" starts a group of general GUI icons whose names do not carry
					/// the "qualelia_" prefix. The call shape is unchanged: name, size (default
					/// 16), NearestAvailableSize.
					/// </summary>
					public static System.Drawing.Image ImagePicture(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("image_picture", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Explicit-mode form of "image_picture". Size and mode reach the helper
					/// exactly as passed.
					/// </summary>
					public static System.Drawing.Image ImagePicture(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("image_picture", size, scalingMode); }

					/// <summary>
					/// The identifier "image_picture" is also a prefix of
					/// "image_picture_multistate" below. Each method passes its full string, so the
					/// shorter name never selects the longer file.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("image_picture")]
					public static System.Drawing.Image ImagePicture(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("image_picture", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// QualeliaMaqs-style default: ImagePictureMultistate() is a request for size
					/// 16 of "image_picture_multistate".
					/// </summary>
					public static System.Drawing.Image ImagePictureMultistate(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("image_picture_multistate", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Only this overload lets the caller choose the mode for the multistate
					/// picture.
					/// </summary>
					public static System.Drawing.Image ImagePictureMultistate(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("image_picture_multistate", size, scalingMode); }

					/// <summary>
					/// Attribute and call literal are both "image_picture_multistate". The enum
					/// value is cast to its integer for the size.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("image_picture_multistate")]
					public static System.Drawing.Image ImagePictureMultistate(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("image_picture_multistate", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Import() and Import(16) bind here, and both send ("import", 16,
					/// NearestAvailableSize).
					/// </summary>
					public static System.Drawing.Image Import(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("import", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Because this overload has a required size, Import() can never resolve to it.
					/// The default on scalingMode matters only for named calls that give size and
					/// leave out the mode.
					/// </summary>
					public static System.Drawing.Image Import(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("import", size, scalingMode); }

					/// <summary>
					/// Enum entry for "import". The attribute string is the only place besides the
					/// calls where the name appears.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("import")]
					public static System.Drawing.Image Import(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("import", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// "incoming_event" follows the snake_case pattern of the method name
					/// IncomingEvent. The default size is 16.
					/// </summary>
					public static System.Drawing.Image IncomingEvent(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("incoming_event", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Two-argument form for "incoming_event". The mode is passed on as given.
					/// </summary>
					public static System.Drawing.Image IncomingEvent(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("incoming_event", size, scalingMode); }

					/// <summary>
					/// The enum overload for "incoming_event", with the mode fixed to
					/// NearestAvailableSize.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("incoming_event")]
					public static System.Drawing.Image IncomingEvent(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("incoming_event", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// "input" is a prefix of every InputXxx icon that follows. Each one passes its
					/// own full string, for example "input_button", so they never collide.
					/// </summary>
					public static System.Drawing.Image Input(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("input", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Input(24, mode) sends ("input", 24, mode). No other check or transformation
					/// happens on the way.
					/// </summary>
					public static System.Drawing.Image Input(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("input", size, scalingMode); }

					/// <summary>
					/// Identifier "input". The cast turns the standard resolution into the int size
					/// the helper is called with.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("input")]
					public static System.Drawing.Image Input(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("input", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// InputButton() requests the 16-pixel "input_button" image with the default
					/// mode.
					/// </summary>
					public static System.Drawing.Image InputButton(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_button", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Mode-taking form for "input_button". It mirrors the size-only form except
					/// for the mode.
					/// </summary>
					public static System.Drawing.Image InputButton(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_button", size, scalingMode); }

					/// <summary>
					/// The attribute keeps "input_button" beside the matching literal.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("input_button")]
					public static System.Drawing.Image InputButton(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_button", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// "input_checkbox" uses the same default size of 16 as every size-only
					/// overload in this class.
					/// </summary>
					public static System.Drawing.Image InputCheckbox(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_checkbox", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Explicit-mode overload for the checkbox icon.
					/// </summary>
					public static System.Drawing.Image InputCheckbox(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_checkbox", size, scalingMode); }

					/// <summary>
					/// The enum entry for "input_checkbox". Its mode is not configurable.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("input_checkbox")]
					public static System.Drawing.Image InputCheckbox(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_checkbox", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// InputDropdown(32) binds here and sends ("input_dropdown", 32,
					/// NearestAvailableSize).
					/// </summary>
					public static System.Drawing.Image InputDropdown(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_dropdown", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Forwards scalingMode for "input_dropdown".
					/// </summary>
					public static System.Drawing.Image InputDropdown(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_dropdown", size, scalingMode); }

					/// <summary>
					/// Attribute and literal both read "input_dropdown".
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("input_dropdown")]
					public static System.Drawing.Image InputDropdown(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_dropdown", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// The name has three parts, "input_file_scan". InputFileSelect below shares
					/// the "input_file" prefix but loads its own file.
					/// </summary>
					public static System.Drawing.Image InputFileScan(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_file_scan", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Explicit-mode form for "input_file_scan".
					/// </summary>
					public static System.Drawing.Image InputFileScan(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_file_scan", size, scalingMode); }

					/// <summary>
					/// The enum value's integer is the size, and the mode is fixed.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("input_file_scan")]
					public static System.Drawing.Image InputFileScan(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_file_scan", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// "input_file_select" is a different string from "input_file_scan"; they
					/// differ only in the final word.
					/// </summary>
					public static System.Drawing.Image InputFileSelect(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_file_select", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Mode-taking form. The size passes through unvalidated, as everywhere in this
					/// class.
					/// </summary>
					public static System.Drawing.Image InputFileSelect(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_file_select", size, scalingMode); }

					/// <summary>
					/// Identifier "input_file_select" matches the call literal.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("input_file_select")]
					public static System.Drawing.Image InputFileSelect(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_file_select", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// InputRadio() requests the 16-pixel "input_radio" image.
					/// </summary>
					public static System.Drawing.Image InputRadio(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_radio", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Forwards size and mode for "input_radio".
					/// </summary>
					public static System.Drawing.Image InputRadio(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_radio", size, scalingMode); }

					/// <summary>
					/// Enum entry for "input_radio".
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("input_radio")]
					public static System.Drawing.Image InputRadio(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_radio", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// The default 16 applies to InputSlider() only. InputSlider(0) asks for size
					/// 0.
					/// </summary>
					public static System.Drawing.Image InputSlider(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_slider", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Explicit-mode form for "input_slider".
					/// </summary>
					public static System.Drawing.Image InputSlider(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_slider", size, scalingMode); }

					/// <summary>
					/// The attribute pairs "input_slider" with this standard-resolution overload.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("input_slider")]
					public static System.Drawing.Image InputSlider(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_slider", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// "input_switch" follows the same three-overload pattern as the other input
					/// icons.
					/// </summary>
					public static System.Drawing.Image InputSwitch(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_switch", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Mode-taking form for "input_switch".
					/// </summary>
					public static System.Drawing.Image InputSwitch(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_switch", size, scalingMode); }

					/// <summary>
					/// Enum entry for the switch icon, with the mode fixed.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("input_switch")]
					public static System.Drawing.Image InputSwitch(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_switch", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// "input_text" is the last of the InputXxx icons. The no-argument call asks
					/// for 16 pixels.
					/// </summary>
					public static System.Drawing.Image InputText(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_text", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Explicit-mode form for "input_text".
					/// </summary>
					public static System.Drawing.Image InputText(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_text", size, scalingMode); }

					/// <summary>
					/// Identifier and literal are both "input_text".
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("input_text")]
					public static System.Drawing.Image InputText(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("input_text", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// The "inspectra_" prefix is used as it stands. InspectraExpert() requests
					/// ("inspectra_expert", 16, NearestAvailableSize).
					/// </summary>
					public static System.Drawing.Image InspectraExpert(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("inspectra_expert", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Forwards the caller's mode for "inspectra_expert".
					/// </summary>
					public static System.Drawing.Image InspectraExpert(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("inspectra_expert", size, scalingMode); }

					/// <summary>
					/// Enum entry for "inspectra_expert".
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("inspectra_expert")]
					public static System.Drawing.Image InspectraExpert(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("inspectra_expert", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// "inspectra_teach" shares its prefix with "inspectra_expert", but it is
					/// passed whole, so the files stay distinct.
					/// </summary>
					public static System.Drawing.Image InspectraTeach(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("inspectra_teach", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Explicit-mode form for "inspectra_teach".
					/// </summary>
					public static System.Drawing.Image InspectraTeach(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("inspectra_teach", size, scalingMode); }

					/// <summary>
					/// The attribute string matches the literal "inspectra_teach".
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("inspectra_teach")]
					public static System.Drawing.Image InspectraTeach(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("inspectra_teach", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// The method name IOManager maps to "i_o_manager", with each letter of "IO"
					/// split by an underscore. A name built by plain PascalCase-to-snake conversion
					/// would not match this literal.
					/// </summary>
					public static System.Drawing.Image IOManager(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("i_o_manager", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Same "i_o_manager" string as the other two overloads. Only the mode differs.
					/// </summary>
					public static System.Drawing.Image IOManager(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("i_o_manager", size, scalingMode); }

					/// <summary>
					/// The attribute holds "i_o_manager" as well, so reflection on it sees the
					/// underscored form, not "io_manager".
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("i_o_manager")]
					public static System.Drawing.Image IOManager(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("i_o_manager", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// "key_filled_orange" and "key_filled_red" are separate files, and the colour
					/// is part of the name string rather than a parameter.
					/// </summary>
					public static System.Drawing.Image KeyFilledOrange(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("key_filled_orange", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Explicit-mode form for the orange key icon.
					/// </summary>
					public static System.Drawing.Image KeyFilledOrange(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("key_filled_orange", size, scalingMode); }

					/// <summary>
					/// Enum entry for "key_filled_orange".
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("key_filled_orange")]
					public static System.Drawing.Image KeyFilledOrange(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("key_filled_orange", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// KeyFilledRed() requests the 16-pixel "key_filled_red" image with
					/// NearestAvailableSize.
					/// </summary>
					public static System.Drawing.Image KeyFilledRed(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("key_filled_red", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Forwards size and mode for "key_filled_red".
					/// </summary>
					public static System.Drawing.Image KeyFilledRed(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("key_filled_red", size, scalingMode); }

					/// <summary>
					/// Identifier "key_filled_red" matches the call literal.
					/// </summary>
					[qualelia.Attributes.IconFileNameIdentifier("key_filled_red")]
					public static System.Drawing.Image KeyFilledRed(qualelia.MiraToStandardResolutions standardResolution) { return qualelia.AssemblyStreamHelper.GetGuiImage("key_filled_red", (int)standardResolution, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// LengthBased() and LengthBased(n) bind here and send ("length_based", size,
					/// NearestAvailableSize), with size defaulting to 16.
					/// </summary>
					public static System.Drawing.Image LengthBased(int size = 16) { return qualelia.AssemblyStreamHelper.GetGuiImage("length_based", size, qualelia.MiraToScalingModes.NearestAvailableSize); }

					/// <summary>
					/// Explicit-mode form for "length_based". An enum argument has no matching
					/// LengthBased overload among these two, since an enum value does not convert
					/// to int without a cast.
					/// </summary>
					public static System.Drawing.Image LengthBased(int size, qualelia.MiraToScalingModes scalingMode = qualelia.MiraToScalingModes.NearestAvailableSize) { return qualelia.AssemblyStreamHelper.GetGuiImage("length_based", size, scalingMode); }
				}
			}
		}
	}
}
