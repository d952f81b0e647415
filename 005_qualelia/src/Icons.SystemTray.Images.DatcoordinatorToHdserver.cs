/*
 * Each tray icon is served by static accessors that all forward to
 * AssemblyStreamHelper.GetSystemTrayImage with a fixed resource name literal, a pixel size and a
 * MiraToScalingModes value. An icon has up to three overloads: a size that defaults to 16, a
 * size with an explicit scaling mode, and a MiraToStandardResolutions value whose numeric value
 * becomes the size. No state is kept here, so the methods can be called in any order and from any
 * caller. Each name literal is the method name in lower case with underscores, and most icons pair
 * with a variant whose literal ends in _border_1px.
 */
#region Imports

using System.Drawing;
using qualelia.Attributes;

#endregion

namespace qualelia {
    public static partial class Icons {
        public static partial class SystemTray {
            public static partial class Images {
                #region Methods

                /// <summary>
                /// Only the standard-resolution overload carries IconFileNameIdentifier, and its
                /// string is the same literal the body passes to the helper, so both strings name
                /// one resource and must be changed together.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datcoordinator_deinstaller")]
                public static Image QualeliaDatcoordinatorDeinstaller(MiraToStandardResolutions standardResolution) {
                    // The enum is cast to int and passed as the pixel size, so a member whose
                    // underlying value is 32 requests size 32; the scaling mode is fixed to
                    // NearestAvailableSize and this overload gives no way to change it.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_deinstaller", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// A call with no argument binds here and asks for 16:
                /// QualeliaDatcoordinatorDeinstallerBorder1px() becomes
                /// GetSystemTrayImage("qualelia_datcoordinator_deinstaller_border_1px", 16,
                /// NearestAvailableSize).
                /// </summary>
                public static Image QualeliaDatcoordinatorDeinstallerBorder1px(int size = 16) {
                    // The scaling mode is hard-coded, so it matches what the two-parameter
                    // overload uses when its default applies.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_deinstaller_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// A call with only a size, such as (24), fits both this and the previous overload;
                /// C# prefers the candidate that needs no default filled in, so the previous one is
                /// chosen and this one runs only when a scaling mode is passed. Both use
                /// NearestAvailableSize, so the image is the same either way.
                /// </summary>
                public static Image QualeliaDatcoordinatorDeinstallerBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    // The scaling mode goes through unchanged, so how a requested size is matched
                    // or resized is decided entirely inside AssemblyStreamHelper.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_deinstaller_border_1px", size, scalingMode);
                }

                /// <summary>
                /// The attribute string equals the literal in the body below. The two copies must
                /// stay identical, or the attribute will name a different resource than the one
                /// this method loads.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datcoordinator_deinstaller_border_1px")]
                public static Image QualeliaDatcoordinatorDeinstallerBorder1px(MiraToStandardResolutions standardResolution) {
                    // A standard resolution whose enum value is 16 produces the same call as
                    // QualeliaDatcoordinatorDeinstallerBorder1px(16).
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_deinstaller_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The disconnected Datcoordinator icon uses the same three overloads. Its literal
                /// has no _border_1px suffix, which is the only thing that separates it from the
                /// bordered accessors that follow.
                /// </summary>
                public static Image QualeliaDatcoordinatorDisconnected(int size = 16) {
                    // Size goes to the helper without any range check here, so a zero or negative
                    // size reaches GetSystemTrayImage as given, and the helper decides what
                    // happens.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_disconnected", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Passing an explicit MiraToScalingModes is the only way to request a mode other
                /// than NearestAvailableSize for this icon.
                /// </summary>
                public static Image QualeliaDatcoordinatorDisconnected(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_disconnected", size, scalingMode);
                }

                /// <summary>
                /// The attribute and the body literal both read
                /// qualelia_datcoordinator_disconnected, tying this overload to the unbordered
                /// disconnected resource.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datcoordinator_disconnected")]
                public static Image QualeliaDatcoordinatorDisconnected(MiraToStandardResolutions standardResolution) {
                    // The cast takes the enum's numeric value as it is, so an undefined enum value
                    // cast from an integer would still be sent on as a size.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_disconnected", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The bordered disconnected variant differs from the plain one only by the
                /// _border_1px suffix; calling it with no argument requests size 16 with
                /// NearestAvailableSize.
                /// </summary>
                public static Image QualeliaDatcoordinatorDisconnectedBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_disconnected_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Like every two-parameter overload here, this runs only when a scaling mode is
                /// passed, because a size-only call binds to the one-parameter form above.
                /// </summary>
                public static Image QualeliaDatcoordinatorDisconnectedBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_disconnected_border_1px", size, scalingMode);
                }

                /// <summary>
                /// The attribute repeats the bordered literal used in the body, so a rename of this
                /// resource must touch both strings.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datcoordinator_disconnected_border_1px")]
                public static Image QualeliaDatcoordinatorDisconnectedBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_disconnected_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// QualeliaDatcoordinatorServer() resolves to
                /// GetSystemTrayImage("qualelia_datcoordinator_server", 16, NearestAvailableSize);
                /// the server icons form their own group next to the plain Datcoordinator ones.
                /// </summary>
                public static Image QualeliaDatcoordinatorServer(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Any size and mode the caller supplies are forwarded as they are, with no
                /// clamping to standard sizes in this class.
                /// </summary>
                public static Image QualeliaDatcoordinatorServer(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server", size, scalingMode);
                }

                /// <summary>
                /// Because only this overload carries the attribute, code that looks methods up by
                /// IconFileNameIdentifier finds the standard-resolution form for each resource
                /// name.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datcoordinator_server")]
                public static Image QualeliaDatcoordinatorServer(MiraToStandardResolutions standardResolution) {
                    // The standard resolution is converted only by the int cast, so the enum's
                    // values must already be pixel sizes for the request to make sense.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The server-disconnected literal joins both qualifiers, giving
                /// qualelia_datcoordinator_server_disconnected, which is not the same resource as
                /// qualelia_datcoordinator_disconnected above.
                /// </summary>
                public static Image QualeliaDatcoordinatorServerDisconnected(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_disconnected", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// With a size of 48 and an explicit mode, the call becomes
                /// GetSystemTrayImage("qualelia_datcoordinator_server_disconnected", 48, mode).
                /// </summary>
                public static Image QualeliaDatcoordinatorServerDisconnected(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_disconnected", size, scalingMode);
                }

                /// <summary>
                /// The attribute string matches the body literal exactly, including both the server
                /// and disconnected qualifiers.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datcoordinator_server_disconnected")]
                public static Image QualeliaDatcoordinatorServerDisconnected(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_disconnected", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The bordered server-disconnected icon keeps the same default of 16 and the same
                /// fixed scaling mode as every one-parameter accessor here.
                /// </summary>
                public static Image QualeliaDatcoordinatorServerDisconnectedBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_disconnected_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Changing the default scaling mode in this signature would not affect size-only
                /// calls, which bind to the overload above; both defaults have to change together
                /// to keep them in step.
                /// </summary>
                public static Image QualeliaDatcoordinatorServerDisconnectedBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_disconnected_border_1px", size, scalingMode);
                }

                /// <summary>
                /// The attribute names the bordered server-disconnected resource, the longest
                /// literal in this group.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datcoordinator_server_disconnected_border_1px")]
                public static Image QualeliaDatcoordinatorServerDisconnectedBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_disconnected_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The start state of the server icon follows the same pattern; with no argument it
                /// requests qualelia_datcoordinator_server_start at 16 pixels.
                /// </summary>
                public static Image QualeliaDatcoordinatorServerStart(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_start", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The mode is forwarded without checks, so an enum value cast from an arbitrary
                /// integer reaches the helper unchanged.
                /// </summary>
                public static Image QualeliaDatcoordinatorServerStart(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_start", size, scalingMode);
                }

                /// <summary>
                /// The attribute text and the body text match here too, so the resource name lives
                /// in two places in this method.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datcoordinator_server_start")]
                public static Image QualeliaDatcoordinatorServerStart(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_start", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The bordered start icon differs from the plain start icon only by the
                /// _border_1px suffix.
                /// </summary>
                public static Image QualeliaDatcoordinatorServerStartBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_start_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// A call such as (32, NearestAvailableSize) lands here and gives the same image as
                /// the one-parameter call with 32.
                /// </summary>
                public static Image QualeliaDatcoordinatorServerStartBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_start_border_1px", size, scalingMode);
                }

                /// <summary>
                /// Only the standard-resolution overload is tagged, which follows the same pattern
                /// as every icon before it.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datcoordinator_server_start_border_1px")]
                public static Image QualeliaDatcoordinatorServerStartBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_start_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The server stop icon defaults to 16 pixels; QualeliaDatcoordinatorServerStop()
                /// and QualeliaDatcoordinatorServerStop(16) make identical helper calls.
                /// </summary>
                public static Image QualeliaDatcoordinatorServerStop(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_stop", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Reached only when a scaling mode is given, because a size-only call is taken by
                /// the overload above.
                /// </summary>
                public static Image QualeliaDatcoordinatorServerStop(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_stop", size, scalingMode);
                }

                /// <summary>
                /// The attribute carries qualelia_datcoordinator_server_stop, the same text the
                /// body passes to the helper.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datcoordinator_server_stop")]
                public static Image QualeliaDatcoordinatorServerStop(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_stop", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The bordered server-stop variant forwards the suffixed literal with the fixed
                /// default mode.
                /// </summary>
                public static Image QualeliaDatcoordinatorServerStopBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_stop_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Both the size and the mode reach the helper unchanged, so the result is the same
                /// as calling GetSystemTrayImage directly with this literal.
                /// </summary>
                public static Image QualeliaDatcoordinatorServerStopBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_stop_border_1px", size, scalingMode);
                }

                /// <summary>
                /// The attribute and body strings must stay equal for the bordered server-stop
                /// resource as well.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datcoordinator_server_stop_border_1px")]
                public static Image QualeliaDatcoordinatorServerStopBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_server_stop_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The plain Datcoordinator start icon, without the server qualifier, loads
                /// qualelia_datcoordinator_start, a resource separate from
                /// qualelia_datcoordinator_server_start.
                /// </summary>
                public static Image QualeliaDatcoordinatorStart(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_start", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Gives callers control over the scaling mode for the plain start icon; the
                /// default is the same NearestAvailableSize used everywhere else.
                /// </summary>
                public static Image QualeliaDatcoordinatorStart(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_start", size, scalingMode);
                }

                /// <summary>
                /// The tagged overload again uses the enum value cast to int as the size, with the
                /// mode fixed.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datcoordinator_start")]
                public static Image QualeliaDatcoordinatorStart(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_start", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// With no argument this asks for qualelia_datcoordinator_start_border_1px at 16
                /// pixels.
                /// </summary>
                public static Image QualeliaDatcoordinatorStartBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_start_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The explicit-mode variant for the bordered start icon forwards both arguments
                /// without changing them.
                /// </summary>
                public static Image QualeliaDatcoordinatorStartBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_start_border_1px", size, scalingMode);
                }

                /// <summary>
                /// The attribute string repeats the bordered start literal that the body uses.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datcoordinator_start_border_1px")]
                public static Image QualeliaDatcoordinatorStartBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_start_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The plain Datcoordinator stop icon uses the shared default size of 16 and the
                /// NearestAvailableSize mode.
                /// </summary>
                public static Image QualeliaDatcoordinatorStop(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_stop", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// As with every pair above, a size-only call never reaches this overload, so its
                /// default mode applies only to calls that name scalingMode explicitly, for example
                /// (size: 24, scalingMode: ...).
                /// </summary>
                public static Image QualeliaDatcoordinatorStop(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_stop", size, scalingMode);
                }

                /// <summary>
                /// The standard-resolution overload for the plain stop icon is the one tagged with
                /// its resource name.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datcoordinator_stop")]
                public static Image QualeliaDatcoordinatorStop(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_stop", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Completes the Datcoordinator set: the bordered stop icon, requested at 16 pixels
                /// when no size is given.
                /// </summary>
                public static Image QualeliaDatcoordinatorStopBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_stop_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The size and mode go to the helper unchanged for the bordered stop resource.
                /// </summary>
                public static Image QualeliaDatcoordinatorStopBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_stop_border_1px", size, scalingMode);
                }

                /// <summary>
                /// The attribute text equals qualelia_datcoordinator_stop_border_1px, the literal
                /// in the body.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datcoordinator_stop_border_1px")]
                public static Image QualeliaDatcoordinatorStopBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_datcoordinator_stop_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The Davis icons begin here and repeat the Datcoordinator layout: a base icon, a
                /// bordered one, then deinstaller, disconnected, start and stop states, each with a
                /// bordered twin. QualeliaDavis() requests qualelia_davis at 16.
                /// </summary>
                public static Image QualeliaDavis(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// An explicit scaling mode is honoured only through this overload; size-only calls
                /// take the default path above.
                /// </summary>
                public static Image QualeliaDavis(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis", size, scalingMode);
                }

                /// <summary>
                /// The attribute ties this overload to qualelia_davis, the same literal the body
                /// passes.
                /// </summary>
                [IconFileNameIdentifier("qualelia_davis")]
                public static Image QualeliaDavis(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The bordered base Davis icon forwards qualelia_davis_border_1px with the default
                /// size and mode.
                /// </summary>
                public static Image QualeliaDavisBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaDavisBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_border_1px", size, scalingMode);
                }

                /// <summary>
                /// The standard resolution's numeric value is used directly as the pixel size for
                /// the bordered Davis icon.
                /// </summary>
                [IconFileNameIdentifier("qualelia_davis_border_1px")]
                public static Image QualeliaDavisBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The Davis deinstaller icon requests qualelia_davis_deinstaller. A call with 20
                /// sends 20 on to the helper, which alone decides how that size is served.
                /// </summary>
                public static Image QualeliaDavisDeinstaller(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_deinstaller", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaDavisDeinstaller(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_deinstaller", size, scalingMode);
                }

                /// <summary>
                /// The attribute string and the body literal match for the Davis deinstaller
                /// resource.
                /// </summary>
                [IconFileNameIdentifier("qualelia_davis_deinstaller")]
                public static Image QualeliaDavisDeinstaller(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_deinstaller", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The bordered deinstaller variant keeps the default of 16 and the fixed
                /// NearestAvailableSize mode.
                /// </summary>
                public static Image QualeliaDavisDeinstallerBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_deinstaller_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaDavisDeinstallerBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_deinstaller_border_1px", size, scalingMode);
                }

                /// <summary>
                /// Tagged with the bordered deinstaller literal, the same text the body uses.
                /// </summary>
                [IconFileNameIdentifier("qualelia_davis_deinstaller_border_1px")]
                public static Image QualeliaDavisDeinstallerBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_deinstaller_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The disconnected Davis icon; with no argument, the call becomes
                /// GetSystemTrayImage("qualelia_davis_disconnected", 16, NearestAvailableSize).
                /// </summary>
                public static Image QualeliaDavisDisconnected(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_disconnected", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaDavisDisconnected(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_disconnected", size, scalingMode);
                }

                /// <summary>
                /// The standard-resolution form passes the enum's value as the size and cannot
                /// change the mode.
                /// </summary>
                [IconFileNameIdentifier("qualelia_davis_disconnected")]
                public static Image QualeliaDavisDisconnected(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_disconnected", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The bordered disconnected Davis icon differs from the plain one only by its
                /// suffixed literal.
                /// </summary>
                public static Image QualeliaDavisDisconnectedBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_disconnected_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaDavisDisconnectedBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_disconnected_border_1px", size, scalingMode);
                }

                /// <summary>
                /// The attribute and body strings both name qualelia_davis_disconnected_border_1px.
                /// </summary>
                [IconFileNameIdentifier("qualelia_davis_disconnected_border_1px")]
                public static Image QualeliaDavisDisconnectedBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_disconnected_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The Davis start icon at the default 16 pixels; only the literal separates it
                /// from the stop icon further down.
                /// </summary>
                public static Image QualeliaDavisStart(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_start", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaDavisStart(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_start", size, scalingMode);
                }

                /// <summary>
                /// Tagged overload for the Davis start icon; the enum's value becomes the requested
                /// size.
                /// </summary>
                [IconFileNameIdentifier("qualelia_davis_start")]
                public static Image QualeliaDavisStart(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_start", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The bordered Davis start icon forwards its suffixed literal with the shared
                /// defaults.
                /// </summary>
                public static Image QualeliaDavisStartBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_start_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaDavisStartBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_start_border_1px", size, scalingMode);
                }

                /// <summary>
                /// The attribute text must stay equal to the bordered start literal in the body.
                /// </summary>
                [IconFileNameIdentifier("qualelia_davis_start_border_1px")]
                public static Image QualeliaDavisStartBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_start_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The Davis stop icon; a call with 64 becomes
                /// GetSystemTrayImage("qualelia_davis_stop", 64, NearestAvailableSize).
                /// </summary>
                public static Image QualeliaDavisStop(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_stop", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaDavisStop(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_stop", size, scalingMode);
                }

                /// <summary>
                /// The standard-resolution overload for the Davis stop icon carries the matching
                /// attribute.
                /// </summary>
                [IconFileNameIdentifier("qualelia_davis_stop")]
                public static Image QualeliaDavisStop(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_stop", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The bordered Davis stop icon closes the Davis group with the same three-overload
                /// shape.
                /// </summary>
                public static Image QualeliaDavisStopBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_stop_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaDavisStopBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_stop_border_1px", size, scalingMode);
                }

                /// <summary>
                /// The attribute names qualelia_davis_stop_border_1px, matching the body literal.
                /// </summary>
                [IconFileNameIdentifier("qualelia_davis_stop_border_1px")]
                public static Image QualeliaDavisStopBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_davis_stop_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The Dongleviewer icons have only a base icon and a deinstaller icon, each with a
                /// bordered twin, and no start, stop or disconnected states. QualeliaDongleviewer()
                /// requests qualelia_dongleviewer at 16.
                /// </summary>
                public static Image QualeliaDongleviewer(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_dongleviewer", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaDongleviewer(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_dongleviewer", size, scalingMode);
                }

                /// <summary>
                /// The tagged overload casts the resolution to int, as every other icon does.
                /// </summary>
                [IconFileNameIdentifier("qualelia_dongleviewer")]
                public static Image QualeliaDongleviewer(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_dongleviewer", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The bordered Dongleviewer icon forwards the suffixed literal with size 16 by
                /// default.
                /// </summary>
                public static Image QualeliaDongleviewerBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_dongleviewer_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaDongleviewerBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_dongleviewer_border_1px", size, scalingMode);
                }

                [IconFileNameIdentifier("qualelia_dongleviewer_border_1px")]
                public static Image QualeliaDongleviewerBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_dongleviewer_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The Dongleviewer deinstaller icon uses the same defaults; any size given is
                /// passed through without validation.
                /// </summary>
                public static Image QualeliaDongleviewerDeinstaller(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_dongleviewer_deinstaller", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaDongleviewerDeinstaller(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_dongleviewer_deinstaller", size, scalingMode);
                }

                /// <summary>
                /// The attribute and body both use qualelia_dongleviewer_deinstaller.
                /// </summary>
                [IconFileNameIdentifier("qualelia_dongleviewer_deinstaller")]
                public static Image QualeliaDongleviewerDeinstaller(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_dongleviewer_deinstaller", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The bordered Dongleviewer deinstaller variant, requested at 16 pixels when
                /// called without arguments.
                /// </summary>
                public static Image QualeliaDongleviewerDeinstallerBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_dongleviewer_deinstaller_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaDongleviewerDeinstallerBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_dongleviewer_deinstaller_border_1px", size, scalingMode);
                }

                /// <summary>
                /// The attribute repeats the bordered deinstaller literal exactly.
                /// </summary>
                [IconFileNameIdentifier("qualelia_dongleviewer_deinstaller_border_1px")]
                public static Image QualeliaDongleviewerDeinstallerBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_dongleviewer_deinstaller_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The Hdserver icons begin here with the base icon; QualeliaHdserver() requests
                /// qualelia_hdserver at 16 with NearestAvailableSize.
                /// </summary>
                public static Image QualeliaHdserver(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaHdserver(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver", size, scalingMode);
                }

                /// <summary>
                /// The standard-resolution form for the base Hdserver icon carries the matching
                /// attribute.
                /// </summary>
                [IconFileNameIdentifier("qualelia_hdserver")]
                public static Image QualeliaHdserver(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The bordered Hdserver icon differs from the base only by the _border_1px suffix
                /// in its literal.
                /// </summary>
                public static Image QualeliaHdserverBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaHdserverBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_border_1px", size, scalingMode);
                }

                /// <summary>
                /// The attribute string equals qualelia_hdserver_border_1px, as passed in the body.
                /// </summary>
                [IconFileNameIdentifier("qualelia_hdserver_border_1px")]
                public static Image QualeliaHdserverBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The Hdserver deinstaller icon; a call with 32 becomes
                /// GetSystemTrayImage("qualelia_hdserver_deinstaller", 32, NearestAvailableSize).
                /// </summary>
                public static Image QualeliaHdserverDeinstaller(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_deinstaller", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaHdserverDeinstaller(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_deinstaller", size, scalingMode);
                }

                /// <summary>
                /// Tagged with the Hdserver deinstaller literal that the body also uses.
                /// </summary>
                [IconFileNameIdentifier("qualelia_hdserver_deinstaller")]
                public static Image QualeliaHdserverDeinstaller(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_deinstaller", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The bordered Hdserver deinstaller icon keeps the default size and fixed scaling
                /// mode.
                /// </summary>
                public static Image QualeliaHdserverDeinstallerBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_deinstaller_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaHdserverDeinstallerBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_deinstaller_border_1px", size, scalingMode);
                }

                /// <summary>
                /// The attribute and body strings both name the bordered Hdserver deinstaller
                /// resource.
                /// </summary>
                [IconFileNameIdentifier("qualelia_hdserver_deinstaller_border_1px")]
                public static Image QualeliaHdserverDeinstallerBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_deinstaller_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The disconnected Hdserver icon, requested at 16 pixels when no size is given.
                /// </summary>
                public static Image QualeliaHdserverDisconnected(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_disconnected", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaHdserverDisconnected(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_disconnected", size, scalingMode);
                }

                /// <summary>
                /// The standard-resolution overload passes the enum's numeric value as the size for
                /// the disconnected Hdserver icon.
                /// </summary>
                [IconFileNameIdentifier("qualelia_hdserver_disconnected")]
                public static Image QualeliaHdserverDisconnected(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_disconnected", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The bordered disconnected Hdserver icon is reachable here only by size: with no
                /// argument it requests qualelia_hdserver_disconnected_border_1px at 16, and any
                /// other size is sent with NearestAvailableSize, since this is its only overload.
                /// </summary>
                public static Image QualeliaHdserverDisconnectedBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_disconnected_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                #endregion
            }
        }
    }
}
