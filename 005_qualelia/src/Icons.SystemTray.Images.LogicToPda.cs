/*
 * Turns fixed key strings into system-tray pictures by forwarding each request to
 * AssemblyStreamHelper.GetSystemTrayImage with a pixel size and a MiraToScalingModes value; no
 * lookup, sizing or scaling happens in this class itself. Most keys get three static overloads:
 * one whose only parameter is an int size defaulting to 16, one taking a size plus an optional
 * scaling mode, and one taking a MiraToStandardResolutions value that is cast to int and carries
 * an IconFileNameIdentifier attribute with the same key. No state is held, so the methods may be
 * called in any order and from anywhere. Keys are built from a base name plus segments such as
 * _deinstaller, _disconnected, _service, _server, _start, _stop and a trailing _border_1px, each
 * spelled out in full as a literal.
 */
using System.Windows.Forms;
using System.Drawing;
using qualelia.Attributes;
using System.Diagnostics.CodeAnalysis;
namespace qualelia
{
    public static partial class Icons
    {
        public static partial class SystemTray
        {
            public static partial class Images
            {

                /// <summary>
                /// Unlike most keys here, this one has no overload whose only parameter is size, so
                /// QualeliaLogicStartBorder1px(24) binds here with NearestAvailableSize, and a call
                /// with no arguments does not compile because size has no default in any overload
                /// of this name.
                /// </summary>
                public static Image QualeliaLogicStartBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     // The key is a plain literal handed to the helper unchanged; a misspelling
                     // compiles fine and simply asks the helper for a different key.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_start_border_1px", size, scalingMode);
                }
                /// <summary>
                /// The attribute repeats the literal used in the call below; nothing ties the two
                /// strings together, so renaming the key means editing both places.
                /// </summary>
                [IconFileNameIdentifier("qualelia_logic_start_border_1px")]
                public static Image QualeliaLogicStartBorder1px(MiraToStandardResolutions standardResolution)
                {
                     // The enum is cast straight to int, so each MiraToStandardResolutions
                     // member's underlying value is taken as a pixel size. Reordering or
                     // renumbering that enum changes the size requested here.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_start_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// Both this overload and the next accept a single int. C# prefers the candidate
                /// that needs no default filled in, so QualeliaLogicStop(24) binds here. Both paths
                /// pass NearestAvailableSize, so the result is the same either way. A call with no
                /// arguments can only bind here and asks for 16 pixels.
                /// </summary>
                public static Image QualeliaLogicStop(int size = 16)
                {
                     // The scaling mode is fixed here; a caller who wants a different
                     // MiraToScalingModes value has to name one, and only then is the next
                     // overload chosen.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_stop", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Only calls that pass a scalingMode land here. QualeliaLogicStop(32, mode) sends
                /// the key, 32 and mode to the helper unchanged; size is neither checked nor
                /// clamped on the way.
                /// </summary>
                public static Image QualeliaLogicStop(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_stop", size, scalingMode);
                }
                /// <summary>
                /// As with the other keys that have an enum overload, the attribute marks only this
                /// MiraToStandardResolutions overload and not the int-based ones.
                /// </summary>
                [IconFileNameIdentifier("qualelia_logic_stop")]
                public static Image QualeliaLogicStop(MiraToStandardResolutions standardResolution)
                {
                     // This call matches QualeliaLogicStop((int)standardResolution). An enum
                     // member whose underlying value is 32 leads to the same helper request as
                     // QualeliaLogicStop(32).
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_stop", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// The border variant's key is the plain key with "_border_1px" appended. All three
                /// overloads below repeat that full literal rather than building it from the plain
                /// key.
                /// </summary>
                public static Image QualeliaLogicStopBorder1px(int size = 16)
                {
                     // With no argument this asks for "qualelia_logic_stop_border_1px" at 16
                     // pixels with NearestAvailableSize.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_stop_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// A zero or negative size is not rejected here; whatever the helper returns for
                /// such a size is what the caller gets.
                /// </summary>
                public static Image QualeliaLogicStopBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_stop_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_logic_stop_border_1px")]
                public static Image QualeliaLogicStopBorder1px(MiraToStandardResolutions standardResolution)
                {
                     // The enum value is the only size source here, and resolution-based calls
                     // cannot choose a scaling mode.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_stop_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                public static Image QualeliaLogoInstaller(int size = 16)
                {
                     // The key keeps "logo_installer" while the method is QualeliaLogoInstaller.
                     // Method names and keys are matched only by hand, so both must be edited
                     // together.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logo_installer", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Both arguments are forwarded as given. QualeliaLogoInstaller(48, mode) asks the
                /// helper for "qualelia_logo_installer" at 48 pixels with that mode.
                /// </summary>
                public static Image QualeliaLogoInstaller(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logo_installer", size, scalingMode);
                }
                /// <summary>
                /// If the key literal in the call below is renamed, this attribute's literal must
                /// follow, or the attribute and the call will name different pictures.
                /// </summary>
                [IconFileNameIdentifier("qualelia_logo_installer")]
                public static Image QualeliaLogoInstaller(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logo_installer", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// This is the installer logo key with "_border_1px" appended. As elsewhere, the
                /// full key is spelled out in each of its overloads.
                /// </summary>
                public static Image QualeliaLogoInstallerBorder1px(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logo_installer_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The mode is the caller's value and falls back to NearestAvailableSize only when
                /// it is left out.
                /// </summary>
                public static Image QualeliaLogoInstallerBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logo_installer_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_logo_installer_border_1px")]
                public static Image QualeliaLogoInstallerBorder1px(MiraToStandardResolutions standardResolution)
                {
                     // The enum is cast to int without any check, so a value that matches none of
                     // the enum's named members still reaches the helper as a size.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logo_installer_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// This is the base key of the qualelia_managementstudio group. The methods down to
                /// QualeliaManagementstudioStopBorder1px add segments such as _deinstaller,
                /// _disconnected, _service, _start, _stop and _border_1px to it.
                /// </summary>
                public static Image QualeliaManagementstudio(int size = 16)
                {
                     // The default call asks for this key at 16 pixels with NearestAvailableSize.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Passing an explicit scalingMode is the only way to get a mode other than
                /// NearestAvailableSize for this key, because the other two overloads hardcode it.
                /// </summary>
                public static Image QualeliaManagementstudio(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_managementstudio")]
                public static Image QualeliaManagementstudio(MiraToStandardResolutions standardResolution)
                {
                     // An enum value whose underlying number is 24 makes this call
                     // GetSystemTrayImage("qualelia_managementstudio", 24, NearestAvailableSize).
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                public static Image QualeliaManagementstudioBorder1px(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Mode and size both pass through untouched, so any size adjustment has to be done
                /// by the caller before this call.
                /// </summary>
                public static Image QualeliaManagementstudioBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_border_1px", size, scalingMode);
                }
                /// <summary>
                /// The attribute here and the one on the plain key differ only by the _border_1px
                /// suffix. Copying a block without changing it would tag two methods with the same
                /// key.
                /// </summary>
                [IconFileNameIdentifier("qualelia_managementstudio_border_1px")]
                public static Image QualeliaManagementstudioBorder1px(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// Deinstaller keys put "deinstaller" directly after the group base and before any
                /// "_border_1px" suffix.
                /// </summary>
                public static Image QualeliaManagementstudioDeinstaller(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_deinstaller", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaManagementstudioDeinstaller(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_deinstaller", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_managementstudio_deinstaller")]
                public static Image QualeliaManagementstudioDeinstaller(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_deinstaller", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// The segment order is deinstaller and then border_1px, and the method name
                /// follows the same order, which is how a key can be found from a method name.
                /// </summary>
                public static Image QualeliaManagementstudioDeinstallerBorder1px(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_deinstaller_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaManagementstudioDeinstallerBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_deinstaller_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_managementstudio_deinstaller_border_1px")]
                public static Image QualeliaManagementstudioDeinstallerBorder1px(MiraToStandardResolutions standardResolution)
                {
                     // This is the same cast-and-forward as the other resolution overloads, with
                     // the deinstaller border key.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_deinstaller_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// Requests the group base key with a "_disconnected" segment and no service
                /// segment.
                /// </summary>
                public static Image QualeliaManagementstudioDisconnected(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_disconnected", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// QualeliaManagementstudioDisconnected(20, mode) sends 20 and mode with the key
                /// "qualelia_managementstudio_disconnected".
                /// </summary>
                public static Image QualeliaManagementstudioDisconnected(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_disconnected", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_managementstudio_disconnected")]
                public static Image QualeliaManagementstudioDisconnected(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_disconnected", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// The border version of the disconnected key. A size of 16 is the same default
                /// used by every other method here whose only parameter is size.
                /// </summary>
                public static Image QualeliaManagementstudioDisconnectedBorder1px(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_disconnected_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaManagementstudioDisconnectedBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_disconnected_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_managementstudio_disconnected_border_1px")]
                public static Image QualeliaManagementstudioDisconnectedBorder1px(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_disconnected_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// The "_service" segment opens a subgroup of keys: disconnected, start and stop
                /// follow under it, and each has a border variant.
                /// </summary>
                public static Image QualeliaManagementstudioService(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaManagementstudioService(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_managementstudio_service")]
                public static Image QualeliaManagementstudioService(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                public static Image QualeliaManagementstudioServiceBorder1px(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The caller chooses the mode for the service border key. This is the one overload
                /// of that key where the mode can vary.
                /// </summary>
                public static Image QualeliaManagementstudioServiceBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_managementstudio_service_border_1px")]
                public static Image QualeliaManagementstudioServiceBorder1px(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// This key contains both "service" and "disconnected", and it is a separate
                /// picture from "qualelia_managementstudio_disconnected", which has no service
                /// segment.
                /// </summary>
                public static Image QualeliaManagementstudioServiceDisconnected(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_disconnected", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaManagementstudioServiceDisconnected(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_disconnected", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_managementstudio_service_disconnected")]
                public static Image QualeliaManagementstudioServiceDisconnected(MiraToStandardResolutions standardResolution)
                {
                     // An enum value of 16 gives the same helper request as
                     // QualeliaManagementstudioServiceDisconnected() called with no arguments.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_disconnected", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// This is the longest key in the group: the base, then service, then disconnected,
                /// then border_1px, in that order.
                /// </summary>
                public static Image QualeliaManagementstudioServiceDisconnectedBorder1px(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_disconnected_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaManagementstudioServiceDisconnectedBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_disconnected_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_managementstudio_service_disconnected_border_1px")]
                public static Image QualeliaManagementstudioServiceDisconnectedBorder1px(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_disconnected_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// The start state under the service subgroup. Its counterpart without "service" is
                /// QualeliaManagementstudioStart further down, and the two request different keys.
                /// </summary>
                public static Image QualeliaManagementstudioServiceStart(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_start", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaManagementstudioServiceStart(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     // The mode from the caller is forwarded as is, together with the unchanged
                     // size.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_start", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_managementstudio_service_start")]
                public static Image QualeliaManagementstudioServiceStart(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_start", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                public static Image QualeliaManagementstudioServiceStartBorder1px(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_start_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaManagementstudioServiceStartBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_start_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_managementstudio_service_start_border_1px")]
                public static Image QualeliaManagementstudioServiceStartBorder1px(MiraToStandardResolutions standardResolution)
                {
                     // This uses the same request shape as every resolution overload here: a fixed
                     // key, the enum cast to int, and NearestAvailableSize.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_start_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// The stop state under the service subgroup, paired with the service start key
                /// above and built the same way.
                /// </summary>
                public static Image QualeliaManagementstudioServiceStop(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_stop", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaManagementstudioServiceStop(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     // QualeliaManagementstudioServiceStop(24, mode) sends 24 and mode unchanged
                     // with the service stop key.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_stop", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_managementstudio_service_stop")]
                public static Image QualeliaManagementstudioServiceStop(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_stop", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                public static Image QualeliaManagementstudioServiceStopBorder1px(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_stop_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaManagementstudioServiceStopBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_stop_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_managementstudio_service_stop_border_1px")]
                public static Image QualeliaManagementstudioServiceStopBorder1px(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_service_stop_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// These keys have no "service" segment and differ from the
                /// QualeliaManagementstudioService* keys above only by that segment.
                /// </summary>
                public static Image QualeliaManagementstudioStart(int size = 16)
                {
                     // The default request sends this key at 16 pixels with NearestAvailableSize.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_start", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaManagementstudioStart(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_start", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_managementstudio_start")]
                public static Image QualeliaManagementstudioStart(MiraToStandardResolutions standardResolution)
                {
                     // An enum member whose value is 32 produces the same request as
                     // QualeliaManagementstudioStart(32).
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_start", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// The border variant of the start key that has no service segment.
                /// </summary>
                public static Image QualeliaManagementstudioStartBorder1px(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_start_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaManagementstudioStartBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_start_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_managementstudio_start_border_1px")]
                public static Image QualeliaManagementstudioStartBorder1px(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_start_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// The stop key without the service segment. Its service counterpart,
                /// QualeliaManagementstudioServiceStop, is above.
                /// </summary>
                public static Image QualeliaManagementstudioStop(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_stop", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaManagementstudioStop(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     // The scaling mode is the caller's, and the size is passed on unchanged.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_stop", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_managementstudio_stop")]
                public static Image QualeliaManagementstudioStop(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_stop", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// This is the _border_1px variant of the plain stop key and the last key of the
                /// qualelia_managementstudio group in this file.
                /// </summary>
                public static Image QualeliaManagementstudioStopBorder1px(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_stop_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaManagementstudioStopBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_stop_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_managementstudio_stop_border_1px")]
                public static Image QualeliaManagementstudioStopBorder1px(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_managementstudio_stop_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// Keys for the pda pictures start with "qualelia_pda"; the server variants add a
                /// "server" segment after it.
                /// </summary>
                public static Image QualeliaPda(int size = 16)
                {
                     // The plain pda key at the default size of 16. The pda methods repeat the
                     // border, deinstaller and disconnected variants used by the management studio
                     // group.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaPda(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     // Forwards the caller's mode. This is the only overload of the "qualelia_pda"
                     // key where the mode can vary.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_pda")]
                public static Image QualeliaPda(MiraToStandardResolutions standardResolution)
                {
                     // An enum member with underlying value 48 asks for "qualelia_pda" at 48
                     // pixels with NearestAvailableSize.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                public static Image QualeliaPdaBorder1px(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaPdaBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_pda_border_1px")]
                public static Image QualeliaPdaBorder1px(MiraToStandardResolutions standardResolution)
                {
                     // The resolution overload for the pda border key, tagged by the attribute
                     // above with the same literal.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// The deinstaller picture for pda, using the same segment order as the management
                /// studio deinstaller keys.
                /// </summary>
                public static Image QualeliaPdaDeinstaller(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_deinstaller", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaPdaDeinstaller(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_deinstaller", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_pda_deinstaller")]
                public static Image QualeliaPdaDeinstaller(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_deinstaller", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// As in every border key here, "_border_1px" comes last, after "_deinstaller".
                /// </summary>
                public static Image QualeliaPdaDeinstallerBorder1px(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_deinstaller_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaPdaDeinstallerBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_deinstaller_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_pda_deinstaller_border_1px")]
                public static Image QualeliaPdaDeinstallerBorder1px(MiraToStandardResolutions standardResolution)
                {
                     // The enum is cast to int and forwarded with NearestAvailableSize, like the
                     // other resolution overloads.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_deinstaller_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// The disconnected picture for pda with no server segment. The server variant
                /// further down is requested by its own methods.
                /// </summary>
                public static Image QualeliaPdaDisconnected(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_disconnected", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaPdaDisconnected(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     // QualeliaPdaDisconnected(64, mode) asks the helper for
                     // "qualelia_pda_disconnected" at 64 pixels with that mode.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_disconnected", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_pda_disconnected")]
                public static Image QualeliaPdaDisconnected(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_disconnected", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                public static Image QualeliaPdaDisconnectedBorder1px(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_disconnected_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The caller's size and mode reach the helper without any change.
                /// </summary>
                public static Image QualeliaPdaDisconnectedBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_disconnected_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_pda_disconnected_border_1px")]
                public static Image QualeliaPdaDisconnectedBorder1px(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_disconnected_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// "server_disconnected" is distinct from "qualelia_pda_disconnected" above. Both
                /// exist and are requested by separate methods.
                /// </summary>
                public static Image QualeliaPdaServerDisconnected(int size = 16)
                {
                     // The default request for the server-disconnected key, at 16 pixels with
                     // NearestAvailableSize.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_server_disconnected", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaPdaServerDisconnected(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_server_disconnected", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_pda_server_disconnected")]
                public static Image QualeliaPdaServerDisconnected(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_server_disconnected", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                public static Image QualeliaPdaServerDisconnectedBorder1px(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_server_disconnected_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// The mode supplied by the caller defaults to NearestAvailableSize when left out,
                /// like every mode parameter in this class.
                /// </summary>
                public static Image QualeliaPdaServerDisconnectedBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_server_disconnected_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_pda_server_disconnected_border_1px")]
                public static Image QualeliaPdaServerDisconnectedBorder1px(MiraToStandardResolutions standardResolution)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_server_disconnected_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// The server start key. None of the pda start or stop keys in this file lack the
                /// server segment, unlike the management studio group.
                /// </summary>
                public static Image QualeliaPdaServerStart(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_server_start", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaPdaServerStart(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_server_start", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_pda_server_start")]
                public static Image QualeliaPdaServerStart(MiraToStandardResolutions standardResolution)
                {
                     // An enum value of 16 makes the same request as QualeliaPdaServerStart()
                     // called with no arguments.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_server_start", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                public static Image QualeliaPdaServerStartBorder1px(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_server_start_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaPdaServerStartBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_server_start_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_pda_server_start_border_1px")]
                public static Image QualeliaPdaServerStartBorder1px(MiraToStandardResolutions standardResolution)
                {
                     // The resolution overload of the server start border key. The attribute above
                     // names the same key as the literal here.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_server_start_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// The server stop key, paired with the server start key above and following the
                /// same three-overload pattern.
                /// </summary>
                public static Image QualeliaPdaServerStop(int size = 16)
                {
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_server_stop", size, MiraToScalingModes.NearestAvailableSize);
                }

                public static Image QualeliaPdaServerStop(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                     // QualeliaPdaServerStop(32, mode) forwards 32 and mode unchanged with the
                     // server stop key.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_server_stop", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_pda_server_stop")]
                public static Image QualeliaPdaServerStop(MiraToStandardResolutions standardResolution)
                {
                     // The resolution overload for the server stop key. Its literal has to stay
                     // equal to the attribute's.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_server_stop", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }


                /// <summary>
                /// In this file the key is reachable only through this method, so every request for
                /// it uses NearestAvailableSize; with no argument the size is 16.
                /// </summary>
                public static Image QualeliaPdaServerStopBorder1px(int size = 16)
                {
                     // For QualeliaPdaServerStopBorder1px(24), the helper receives
                     // "qualelia_pda_server_stop_border_1px", 24 and NearestAvailableSize.
                     return AssemblyStreamHelper.GetSystemTrayImage("qualelia_pda_server_stop_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

            }
        }
    }
}
