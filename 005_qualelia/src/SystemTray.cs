/*
 * Tray graphics are exposed as static accessors nested under Icons.SystemTray, and each one
 * forwards a fixed lowercase resource key to a shared loader. Ico methods take no arguments and
 * pass only the key to GetSystemTrayIcon, returning an Icon. Images methods return an Image from
 * GetSystemTrayImage and pass the key, a pixel size and a MiraToScalingModes value. Both loaders
 * are reached through the static usings of Icons and AssemblyStreamHelper. These classes are
 * partial and keep no state, so every call goes straight to the loader, and whether results are
 * shared or fresh is decided there.
 */
using System.Drawing;
using qualelia.Attributes;
using static qualelia.Icons;
using static qualelia.AssemblyStreamHelper;

namespace qualelia
{
    public static partial class Icons
    {

        public static partial class SystemTray
        {
            public static partial class Ico
            {
                /// <summary>
                /// The attribute argument and the key passed to GetSystemTrayIcon are two separate
                /// copies of the same literal. Renaming a resource means editing both; otherwise
                /// the name this method is tagged with and the resource it actually loads no longer
                /// agree.
                /// </summary>
                [IconFileNameIdentifier("qualelia_logic_disconnected_border_1px")]
                public static Icon QualeliaLogicDisconnectedBorder1px()
                { return GetSystemTrayIcon("qualelia_logic_disconnected_border_1px"); }

                /// <summary>
                /// Keys are lowercase and underscore-separated, and the method name is the same
                /// text in PascalCase, so qualelia_logic_server_disconnected becomes
                /// QualeliaLogicServerDisconnected. Keeping that mapping lets a reader find the
                /// accessor for a key by rewriting it, and the reverse.
                /// </summary>
                [IconFileNameIdentifier("qualelia_logic_server_disconnected")]
                public static Icon QualeliaLogicServerDisconnected()
                { return GetSystemTrayIcon("qualelia_logic_server_disconnected"); }

                /// <summary>
                /// Each state appears twice, once plain and once with the _border_1px suffix. The
                /// two are distinct keys, so the border version is a separate resource fetched by
                /// its own name, not the plain icon with a border drawn by this code.
                /// </summary>
                [IconFileNameIdentifier("qualelia_logic_server_disconnected_border_1px")]
                public static Icon QualeliaLogicServerDisconnectedBorder1px()
                { return GetSystemTrayIcon("qualelia_logic_server_disconnected_border_1px"); }

                /// <summary>
                /// Ico accessors have no size parameter, so the icon returned is whatever
                /// GetSystemTrayIcon produces for the key alone. Callers that need a chosen pixel
                /// size use the Images accessors, which take a size but cover other keys.
                /// </summary>
                [IconFileNameIdentifier("qualelia_logic_server_start")]
                public static Icon QualeliaLogicServerStart()
                { return GetSystemTrayIcon("qualelia_logic_server_start"); }

                [IconFileNameIdentifier("qualelia_logic_server_start_border_1px")]
                public static Icon QualeliaLogicServerStartBorder1px()
                { return GetSystemTrayIcon("qualelia_logic_server_start_border_1px"); }

                /// <summary>
                /// Start and stop keys differ only in that word. Swapping the literals between
                /// these two methods would compile and run but show the opposite state, because
                /// nothing here checks a key against the method name.
                /// </summary>
                [IconFileNameIdentifier("qualelia_logic_server_stop")]
                public static Icon QualeliaLogicServerStop()
                { return GetSystemTrayIcon("qualelia_logic_server_stop"); }

                [IconFileNameIdentifier("qualelia_logic_server_stop_border_1px")]
                public static Icon QualeliaLogicServerStopBorder1px()
                { return GetSystemTrayIcon("qualelia_logic_server_stop_border_1px"); }

                /// <summary>
                /// The logic keys below drop the server level, giving qualelia_logic_start rather
                /// than qualelia_logic_server_start. Both forms are separate keys, each fetched
                /// only by its full name.
                /// </summary>
                [IconFileNameIdentifier("qualelia_logic_start")]
                public static Icon QualeliaLogicStart()
                { return GetSystemTrayIcon("qualelia_logic_start"); }

                [IconFileNameIdentifier("qualelia_logic_start_border_1px")]
                public static Icon QualeliaLogicStartBorder1px()
                { return GetSystemTrayIcon("qualelia_logic_start_border_1px"); }

                [IconFileNameIdentifier("qualelia_logic_stop")]
                public static Icon QualeliaLogicStop()
                { return GetSystemTrayIcon("qualelia_logic_stop"); }

                [IconFileNameIdentifier("qualelia_logic_stop_border_1px")]
                public static Icon QualeliaLogicStopBorder1px()
                { return GetSystemTrayIcon("qualelia_logic_stop_border_1px"); }

                /// <summary>
                /// Nothing is stored in this class, so calling an accessor twice makes two calls to
                /// GetSystemTrayIcon. Any reuse of a returned Icon has to come from the loader or
                /// from the caller holding on to it.
                /// </summary>
                [IconFileNameIdentifier("qualelia_logo_installer")]
                public static Icon QualeliaLogoInstaller()
                { return GetSystemTrayIcon("qualelia_logo_installer"); }

                [IconFileNameIdentifier("qualelia_logo_installer_border_1px")]
                public static Icon QualeliaLogoInstallerBorder1px()
                { return GetSystemTrayIcon("qualelia_logo_installer_border_1px"); }

                /// <summary>
                /// The managementstudio keys follow the same pattern as the logic keys: a stem,
                /// optional levels, a state and an optional border suffix. Service adds a further
                /// level, as in qualelia_managementstudio_service_start.
                /// </summary>
                [IconFileNameIdentifier("qualelia_managementstudio")]
                public static Icon QualeliaManagementstudio()
                { return GetSystemTrayIcon("qualelia_managementstudio"); }

                [IconFileNameIdentifier("qualelia_managementstudio_border_1px")]
                public static Icon QualeliaManagementstudioBorder1px()
                { return GetSystemTrayIcon("qualelia_managementstudio_border_1px"); }

                /// <summary>
                /// Deinstaller keys sit beside the plain product key, so
                /// qualelia_managementstudio_deinstaller and qualelia_managementstudio are looked
                /// up separately. Adding a product means writing each key in full, since no key is
                /// built by joining parts at run time.
                /// </summary>
                [IconFileNameIdentifier("qualelia_managementstudio_deinstaller")]
                public static Icon QualeliaManagementstudioDeinstaller()
                { return GetSystemTrayIcon("qualelia_managementstudio_deinstaller"); }

                [IconFileNameIdentifier("qualelia_managementstudio_deinstaller_border_1px")]
                public static Icon QualeliaManagementstudioDeinstallerBorder1px()
                { return GetSystemTrayIcon("qualelia_managementstudio_deinstaller_border_1px"); }

                /// <summary>
                /// The key is a compile-time literal, so the compiler does not catch a misspelt
                /// key. The mistake only shows when GetSystemTrayIcon is asked for that name at run
                /// time.
                /// </summary>
                [IconFileNameIdentifier("qualelia_managementstudio_disconnected")]
                public static Icon QualeliaManagementstudioDisconnected()
                { return GetSystemTrayIcon("qualelia_managementstudio_disconnected"); }

                [IconFileNameIdentifier("qualelia_managementstudio_disconnected_border_1px")]
                public static Icon QualeliaManagementstudioDisconnectedBorder1px()
                { return GetSystemTrayIcon("qualelia_managementstudio_disconnected_border_1px"); }

                /// <summary>
                /// A state such as start exists both at product level
                /// (qualelia_managementstudio_start) and under service
                /// (qualelia_managementstudio_service_start). Picking the wrong accessor gives a
                /// valid but different icon, with no error.
                /// </summary>
                [IconFileNameIdentifier("qualelia_managementstudio_service")]
                public static Icon QualeliaManagementstudioService()
                { return GetSystemTrayIcon("qualelia_managementstudio_service"); }

                [IconFileNameIdentifier("qualelia_managementstudio_service_border_1px")]
                public static Icon QualeliaManagementstudioServiceBorder1px()
                { return GetSystemTrayIcon("qualelia_managementstudio_service_border_1px"); }

                [IconFileNameIdentifier("qualelia_managementstudio_service_disconnected")]
                public static Icon QualeliaManagementstudioServiceDisconnected()
                { return GetSystemTrayIcon("qualelia_managementstudio_service_disconnected"); }

                [IconFileNameIdentifier("qualelia_managementstudio_service_disconnected_border_1px")]
                public static Icon QualeliaManagementstudioServiceDisconnectedBorder1px()
                { return GetSystemTrayIcon("qualelia_managementstudio_service_disconnected_border_1px"); }

                [IconFileNameIdentifier("qualelia_managementstudio_service_start")]
                public static Icon QualeliaManagementstudioServiceStart()
                { return GetSystemTrayIcon("qualelia_managementstudio_service_start"); }

                [IconFileNameIdentifier("qualelia_managementstudio_service_start_border_1px")]
                public static Icon QualeliaManagementstudioServiceStartBorder1px()
                { return GetSystemTrayIcon("qualelia_managementstudio_service_start_border_1px"); }

                [IconFileNameIdentifier("qualelia_managementstudio_service_stop")]
                public static Icon QualeliaManagementstudioServiceStop()
                { return GetSystemTrayIcon("qualelia_managementstudio_service_stop"); }

                [IconFileNameIdentifier("qualelia_managementstudio_service_stop_border_1px")]
                public static Icon QualeliaManagementstudioServiceStopBorder1px()
                { return GetSystemTrayIcon("qualelia_managementstudio_service_stop_border_1px"); }

                [IconFileNameIdentifier("qualelia_managementstudio_start")]
                public static Icon QualeliaManagementstudioStart()
                { return GetSystemTrayIcon("qualelia_managementstudio_start"); }

                [IconFileNameIdentifier("qualelia_managementstudio_start_border_1px")]
                public static Icon QualeliaManagementstudioStartBorder1px()
                { return GetSystemTrayIcon("qualelia_managementstudio_start_border_1px"); }

                [IconFileNameIdentifier("qualelia_managementstudio_stop")]
                public static Icon QualeliaManagementstudioStop()
                { return GetSystemTrayIcon("qualelia_managementstudio_stop"); }

                [IconFileNameIdentifier("qualelia_managementstudio_stop_border_1px")]
                public static Icon QualeliaManagementstudioStopBorder1px()
                { return GetSystemTrayIcon("qualelia_managementstudio_stop_border_1px"); }

                /// <summary>
                /// The pda keys have server states like the logic set, as in
                /// qualelia_pda_server_start. They also add product-level deinstaller and
                /// disconnected entries, each with a border version.
                /// </summary>
                [IconFileNameIdentifier("qualelia_pda")]
                public static Icon QualeliaPda()
                { return GetSystemTrayIcon("qualelia_pda"); }

                [IconFileNameIdentifier("qualelia_pda_border_1px")]
                public static Icon QualeliaPdaBorder1px()
                { return GetSystemTrayIcon("qualelia_pda_border_1px"); }

                [IconFileNameIdentifier("qualelia_pda_deinstaller")]
                public static Icon QualeliaPdaDeinstaller()
                { return GetSystemTrayIcon("qualelia_pda_deinstaller"); }

                [IconFileNameIdentifier("qualelia_pda_deinstaller_border_1px")]
                public static Icon QualeliaPdaDeinstallerBorder1px()
                { return GetSystemTrayIcon("qualelia_pda_deinstaller_border_1px"); }

                [IconFileNameIdentifier("qualelia_pda_disconnected")]
                public static Icon QualeliaPdaDisconnected()
                { return GetSystemTrayIcon("qualelia_pda_disconnected"); }

                [IconFileNameIdentifier("qualelia_pda_disconnected_border_1px")]
                public static Icon QualeliaPdaDisconnectedBorder1px()
                { return GetSystemTrayIcon("qualelia_pda_disconnected_border_1px"); }

                [IconFileNameIdentifier("qualelia_pda_server_disconnected")]
                public static Icon QualeliaPdaServerDisconnected()
                { return GetSystemTrayIcon("qualelia_pda_server_disconnected"); }

                [IconFileNameIdentifier("qualelia_pda_server_disconnected_border_1px")]
                public static Icon QualeliaPdaServerDisconnectedBorder1px()
                { return GetSystemTrayIcon("qualelia_pda_server_disconnected_border_1px"); }

                [IconFileNameIdentifier("qualelia_pda_server_start")]
                public static Icon QualeliaPdaServerStart()
                { return GetSystemTrayIcon("qualelia_pda_server_start"); }

                [IconFileNameIdentifier("qualelia_pda_server_start_border_1px")]
                public static Icon QualeliaPdaServerStartBorder1px()
                { return GetSystemTrayIcon("qualelia_pda_server_start_border_1px"); }

                [IconFileNameIdentifier("qualelia_pda_server_stop")]
                public static Icon QualeliaPdaServerStop()
                { return GetSystemTrayIcon("qualelia_pda_server_stop"); }

                [IconFileNameIdentifier("qualelia_pda_server_stop_border_1px")]
                public static Icon QualeliaPdaServerStopBorder1px()
                { return GetSystemTrayIcon("qualelia_pda_server_stop_border_1px"); }

                [IconFileNameIdentifier("qualelia_pda_start")]
                public static Icon QualeliaPdaStart()
                { return GetSystemTrayIcon("qualelia_pda_start"); }

                [IconFileNameIdentifier("qualelia_pda_start_border_1px")]
                public static Icon QualeliaPdaStartBorder1px()
                { return GetSystemTrayIcon("qualelia_pda_start_border_1px"); }

                [IconFileNameIdentifier("qualelia_pda_stop")]
                public static Icon QualeliaPdaStop()
                { return GetSystemTrayIcon("qualelia_pda_stop"); }

                [IconFileNameIdentifier("qualelia_pda_stop_border_1px")]
                public static Icon QualeliaPdaStopBorder1px()
                { return GetSystemTrayIcon("qualelia_pda_stop_border_1px"); }

                /// <summary>
                /// The vision keys have no server level, so the set runs base, deinstaller,
                /// disconnected, start and stop, each plain and with _border_1px.
                /// </summary>
                [IconFileNameIdentifier("qualelia_vision")]
                public static Icon QualeliaVision()
                { return GetSystemTrayIcon("qualelia_vision"); }

                [IconFileNameIdentifier("qualelia_vision_border_1px")]
                public static Icon QualeliaVisionBorder1px()
                { return GetSystemTrayIcon("qualelia_vision_border_1px"); }

                [IconFileNameIdentifier("qualelia_vision_deinstaller")]
                public static Icon QualeliaVisionDeinstaller()
                { return GetSystemTrayIcon("qualelia_vision_deinstaller"); }

                [IconFileNameIdentifier("qualelia_vision_deinstaller_border_1px")]
                public static Icon QualeliaVisionDeinstallerBorder1px()
                { return GetSystemTrayIcon("qualelia_vision_deinstaller_border_1px"); }

                [IconFileNameIdentifier("qualelia_vision_disconnected")]
                public static Icon QualeliaVisionDisconnected()
                { return GetSystemTrayIcon("qualelia_vision_disconnected"); }

                [IconFileNameIdentifier("qualelia_vision_disconnected_border_1px")]
                public static Icon QualeliaVisionDisconnectedBorder1px()
                { return GetSystemTrayIcon("qualelia_vision_disconnected_border_1px"); }

                [IconFileNameIdentifier("qualelia_vision_start")]
                public static Icon QualeliaVisionStart()
                { return GetSystemTrayIcon("qualelia_vision_start"); }

                [IconFileNameIdentifier("qualelia_vision_start_border_1px")]
                public static Icon QualeliaVisionStartBorder1px()
                { return GetSystemTrayIcon("qualelia_vision_start_border_1px"); }

                [IconFileNameIdentifier("qualelia_vision_stop")]
                public static Icon QualeliaVisionStop()
                { return GetSystemTrayIcon("qualelia_vision_stop"); }

                /// <summary>
                /// A new icon is added by appending another attribute and method pair that uses one
                /// key in both places, following the PascalCase naming above.
                /// </summary>
                [IconFileNameIdentifier("qualelia_vision_stop_border_1px")]
                public static Icon QualeliaVisionStopBorder1px()
                { return GetSystemTrayIcon("qualelia_vision_stop_border_1px"); }

            }
            public static partial class Images
            {
                #region [qualelia_Analyzer]:
                /// <summary>
                /// Calls such as QualeliaAnalyzer() or QualeliaAnalyzer(24) bind to this overload,
                /// not the next one. C# prefers the candidate that needs no default for an omitted
                /// parameter, and here only size can be omitted. With no argument the default of 16
                /// is used, so QualeliaAnalyzer() asks for a 16 pixel image with
                /// NearestAvailableSize.
                /// </summary>
                public static Image QualeliaAnalyzer(int size = 16)
                {
                    // GetSystemTrayImage has to be called directly here. Writing
                    // QualeliaAnalyzer(size) instead would bind back to this same overload by the
                    // rule in the summary and recurse without end. So QualeliaAnalyzer(24) sends
                    // ("qualelia_analyzer", 24, NearestAvailableSize).
                    return GetSystemTrayImage("qualelia_analyzer", size, MiraToScalingModes.NearestAvailableSize);
                }
                /// <summary>
                /// This overload is reached only when a scaling mode is given, e.g.
                /// QualeliaAnalyzer(32, mode) sends ("qualelia_analyzer", 32, mode). When callers
                /// omit the mode, the value comes from the literal in the overload above, not from
                /// this default, so a change to the default mode must be made there.
                /// </summary>
                public static Image QualeliaAnalyzer(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_analyzer", size, scalingMode);
                }
                /// <summary>
                /// The attribute sits on the resolution overload only, not on the two int
                /// overloads. A reflection scan of this class for IconFileNameIdentifier therefore
                /// meets this key once in the region rather than three times.
                /// </summary>
                [IconFileNameIdentifier("qualelia_analyzer")]
                public static Image QualeliaAnalyzer(MiraToStandardResolutions standardResolution)
                {
                    // The enum value itself is used as the pixel size. Each
                    // MiraToStandardResolutions member's numeric value must therefore equal the
                    // size it names, or the wrong size is requested. Reordering or renumbering
                    // that enum changes what every one of these calls asks for.
                    return GetSystemTrayImage("qualelia_analyzer", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }
                #endregion

                #region [qualelia_Analyzer_Border_1px]:
                /// <summary>
                /// The border version is a separate key with the same three-overload layout. With
                /// no argument, QualeliaAnalyzerBorder1px() requests
                /// ("qualelia_analyzer_border_1px", 16, NearestAvailableSize).
                /// </summary>
                public static Image QualeliaAnalyzerBorder1px(int size = 16)
                {
                    return GetSystemTrayImage("qualelia_analyzer_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }
                public static Image QualeliaAnalyzerBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_analyzer_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_analyzer_border_1px")]
                public static Image QualeliaAnalyzerBorder1px(MiraToStandardResolutions standardResolution)
                {
                    // A resolution value outside the enum's named members still gets here, because
                    // a cast to an enum is not checked. (MiraToStandardResolutions)20 is passed on
                    // as a size of 20.
                    return GetSystemTrayImage("qualelia_analyzer_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }
                #endregion

                #region [qualelia_Analyzer_Deinstaller]:
                /// <summary>
                /// Nothing here checks the size, so QualeliaAnalyzerDeinstaller(0) or a negative
                /// size is forwarded unchanged, and the outcome depends entirely on
                /// GetSystemTrayImage.
                /// </summary>
                public static Image QualeliaAnalyzerDeinstaller(int size = 16)
                {
                    return GetSystemTrayImage("qualelia_analyzer_deinstaller", size, MiraToScalingModes.NearestAvailableSize);
                }
                /// <summary>
                /// Naming only the mode, as in QualeliaAnalyzerDeinstaller(scalingMode: m), does
                /// not compile. The overload above has no scalingMode parameter and this one needs
                /// size, so callers must give a size whenever they choose a mode.
                /// </summary>
                public static Image QualeliaAnalyzerDeinstaller(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_analyzer_deinstaller", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_analyzer_deinstaller")]
                public static Image QualeliaAnalyzerDeinstaller(MiraToStandardResolutions standardResolution)
                {
                    return GetSystemTrayImage("qualelia_analyzer_deinstaller", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }
                #endregion

                #region [qualelia_Analyzer_Deinstaller_Border_1px]:
                /// <summary>
                /// The literal 0 binds to the first int overload, not the resolution one. For 0,
                /// int is an exact match, while the conversion to an enum is only implicit.
                /// QualeliaAnalyzerDeinstallerBorder1px(0) therefore asks for size 0.
                /// </summary>
                public static Image QualeliaAnalyzerDeinstallerBorder1px(int size = 16)
                {
                    return GetSystemTrayImage("qualelia_analyzer_deinstaller_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }
                public static Image QualeliaAnalyzerDeinstallerBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_analyzer_deinstaller_border_1px", size, scalingMode);
                }
                /// <summary>
                /// A variable of type MiraToStandardResolutions has no implicit conversion to int,
                /// so passing one always binds here rather than to an int overload, and no cast is
                /// needed at the call site.
                /// </summary>
                [IconFileNameIdentifier("qualelia_analyzer_deinstaller_border_1px")]
                public static Image QualeliaAnalyzerDeinstallerBorder1px(MiraToStandardResolutions standardResolution)
                {
                    return GetSystemTrayImage("qualelia_analyzer_deinstaller_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }
                #endregion

                #region [qualelia_Capture]:
                /// <summary>
                /// The capture keys start a new product stem and their three overloads behave like
                /// the analyzer ones. QualeliaCapture(32) sends ("qualelia_capture", 32,
                /// NearestAvailableSize).
                /// </summary>
                public static Image QualeliaCapture(int size = 16)
                {
                    return GetSystemTrayImage("qualelia_capture", size, MiraToScalingModes.NearestAvailableSize);
                }
                public static Image QualeliaCapture(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_capture", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_capture")]
                public static Image QualeliaCapture(MiraToStandardResolutions standardResolution)
                {
                    return GetSystemTrayImage("qualelia_capture", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }
                #endregion

                #region [qualelia_Capture_Border_1px]:
                public static Image QualeliaCaptureBorder1px(int size = 16)
                {
                    return GetSystemTrayImage("qualelia_capture_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }
                public static Image QualeliaCaptureBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_capture_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_capture_border_1px")]
                public static Image QualeliaCaptureBorder1px(MiraToStandardResolutions standardResolution)
                {
                    return GetSystemTrayImage("qualelia_capture_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }
                #endregion

                #region [qualelia_Capture_Deinstaller]:
                /// <summary>
                /// All three overloads in a region must pass the same literal. If one were edited
                /// alone, the same method name would load different resources depending on whether
                /// the argument is an int, an int with a mode, or a resolution.
                /// </summary>
                public static Image QualeliaCaptureDeinstaller(int size = 16)
                {
                    return GetSystemTrayImage("qualelia_capture_deinstaller", size, MiraToScalingModes.NearestAvailableSize);
                }
                public static Image QualeliaCaptureDeinstaller(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_capture_deinstaller", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_capture_deinstaller")]
                public static Image QualeliaCaptureDeinstaller(MiraToStandardResolutions standardResolution)
                {
                    return GetSystemTrayImage("qualelia_capture_deinstaller", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }
                #endregion

                #region [qualelia_Capture_Deinstaller_Border_1px]:
                public static Image QualeliaCaptureDeinstallerBorder1px(int size = 16)
                {
                    return GetSystemTrayImage("qualelia_capture_deinstaller_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }
                public static Image QualeliaCaptureDeinstallerBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_capture_deinstaller_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_capture_deinstaller_border_1px")]
                public static Image QualeliaCaptureDeinstallerBorder1px(MiraToStandardResolutions standardResolution)
                {
                    return GetSystemTrayImage("qualelia_capture_deinstaller_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }
                #endregion

                #region [qualelia_Capture_Disconnected]:
                /// <summary>
                /// The disconnected key follows the capture stem directly, as
                /// qualelia_capture_disconnected. The attribute on the resolution overload repeats
                /// that text and must stay equal to the literals in this region.
                /// </summary>
                public static Image QualeliaCaptureDisconnected(int size = 16)
                {
                    return GetSystemTrayImage("qualelia_capture_disconnected", size, MiraToScalingModes.NearestAvailableSize);
                }
                public static Image QualeliaCaptureDisconnected(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_capture_disconnected", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_capture_disconnected")]
                public static Image QualeliaCaptureDisconnected(MiraToStandardResolutions standardResolution)
                {
                    return GetSystemTrayImage("qualelia_capture_disconnected", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }
                #endregion

                #region [qualelia_Capture_Disconnected_Border_1px]:
                /// <summary>
                /// Going from the plain key to the _border_1px key changes only the string, while
                /// size and mode are passed the same way. Callers switch between the two by method
                /// name alone.
                /// </summary>
                public static Image QualeliaCaptureDisconnectedBorder1px(int size = 16)
                {
                    return GetSystemTrayImage("qualelia_capture_disconnected_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }
                public static Image QualeliaCaptureDisconnectedBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_capture_disconnected_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_capture_disconnected_border_1px")]
                public static Image QualeliaCaptureDisconnectedBorder1px(MiraToStandardResolutions standardResolution)
                {
                    return GetSystemTrayImage("qualelia_capture_disconnected_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }
                #endregion

                #region [qualelia_Capture_Encoder]:
                /// <summary>
                /// The encoder group nests a further set of states under the capture name. The
                /// resource strings must spell out the full path, such as
                /// qualelia_capture_encoder_start, and keep it in lowercase.
                /// </summary>
                public static Image QualeliaCaptureEncoder(int size = 16)
                {
                    // The key starts with the capture stem, so a text search for qualelia_capture
                    // literals also matches every encoder key. Edits meant for capture alone must
                    // leave the _encoder_ forms out.
                    return GetSystemTrayImage("qualelia_capture_encoder", size, MiraToScalingModes.NearestAvailableSize);
                }
                public static Image QualeliaCaptureEncoder(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder", size, scalingMode);
                }
                /// <summary>
                /// The resolution overload casts the enum straight to the size. For the encoder it
                /// therefore asks for the same numeric sizes as the plain capture overloads, with
                /// NearestAvailableSize fixed.
                /// </summary>
                [IconFileNameIdentifier("qualelia_capture_encoder")]
                public static Image QualeliaCaptureEncoder(MiraToStandardResolutions standardResolution)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }
                #endregion

                #region [qualelia_Capture_Encoder_Border_1px]:
                /// <summary>
                /// The border suffix comes after the encoder level. In every key in this file that
                /// has it, _border_1px is the last part of the string.
                /// </summary>
                public static Image QualeliaCaptureEncoderBorder1px(int size = 16)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }
                public static Image QualeliaCaptureEncoderBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_capture_encoder_border_1px")]
                public static Image QualeliaCaptureEncoderBorder1px(MiraToStandardResolutions standardResolution)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }
                #endregion

                #region [qualelia_Capture_Encoder_Deinstaller]:
                /// <summary>
                /// The deinstaller state under encoder is its own key,
                /// qualelia_capture_encoder_deinstaller, separate from qualelia_capture_deinstaller
                /// above. Each is reached only through its own accessors.
                /// </summary>
                public static Image QualeliaCaptureEncoderDeinstaller(int size = 16)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_deinstaller", size, MiraToScalingModes.NearestAvailableSize);
                }
                public static Image QualeliaCaptureEncoderDeinstaller(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_deinstaller", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_capture_encoder_deinstaller")]
                public static Image QualeliaCaptureEncoderDeinstaller(MiraToStandardResolutions standardResolution)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_deinstaller", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }
                #endregion

                #region [qualelia_Capture_Encoder_Deinstaller_Border_1px]:
                public static Image QualeliaCaptureEncoderDeinstallerBorder1px(int size = 16)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_deinstaller_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }
                public static Image QualeliaCaptureEncoderDeinstallerBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_deinstaller_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_capture_encoder_deinstaller_border_1px")]
                public static Image QualeliaCaptureEncoderDeinstallerBorder1px(MiraToStandardResolutions standardResolution)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_deinstaller_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }
                #endregion

                #region [qualelia_Capture_Encoder_Disconnected]:
                /// <summary>
                /// QualeliaCaptureEncoderDisconnected(48) sends
                /// ("qualelia_capture_encoder_disconnected", 48, NearestAvailableSize). Only the
                /// key differs from the capture-level disconnected call with the same size.
                /// </summary>
                public static Image QualeliaCaptureEncoderDisconnected(int size = 16)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_disconnected", size, MiraToScalingModes.NearestAvailableSize);
                }
                public static Image QualeliaCaptureEncoderDisconnected(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_disconnected", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_capture_encoder_disconnected")]
                public static Image QualeliaCaptureEncoderDisconnected(MiraToStandardResolutions standardResolution)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_disconnected", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }
                #endregion

                #region [qualelia_Capture_Encoder_Disconnected_Border_1px]:
                /// <summary>
                /// As with every int overload with a default here, this one calls the loader itself
                /// rather than another overload, so a call with no argument resolves in one step to
                /// a size of 16.
                /// </summary>
                public static Image QualeliaCaptureEncoderDisconnectedBorder1px(int size = 16)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_disconnected_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }
                public static Image QualeliaCaptureEncoderDisconnectedBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_disconnected_border_1px", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_capture_encoder_disconnected_border_1px")]
                public static Image QualeliaCaptureEncoderDisconnectedBorder1px(MiraToStandardResolutions standardResolution)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_disconnected_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }
                #endregion

                #region [qualelia_Capture_Encoder_Start]:
                /// <summary>
                /// Start under encoder uses the full key qualelia_capture_encoder_start. The
                /// product-level capture regions here have no start key, so this path is the one
                /// that carries a start state for capture.
                /// </summary>
                public static Image QualeliaCaptureEncoderStart(int size = 16)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_start", size, MiraToScalingModes.NearestAvailableSize);
                }
                public static Image QualeliaCaptureEncoderStart(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_start", size, scalingMode);
                }
                [IconFileNameIdentifier("qualelia_capture_encoder_start")]
                public static Image QualeliaCaptureEncoderStart(MiraToStandardResolutions standardResolution)
                {
                    // As in the other regions, the resolution value is cast without checks and the
                    // mode is fixed to NearestAvailableSize. Callers who need another mode use the
                    // two-parameter int overload.
                    return GetSystemTrayImage("qualelia_capture_encoder_start", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }
                #endregion

                #region [qualelia_Capture_Encoder_Start_Border_1px]:
                /// <summary>
                /// QualeliaCaptureEncoderStartBorder1px(24) sends
                /// ("qualelia_capture_encoder_start_border_1px", 24, NearestAvailableSize). The key
                /// carries both the start state and the border suffix, in that order.
                /// </summary>
                public static Image QualeliaCaptureEncoderStartBorder1px(int size = 16)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_start_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }
                /// <summary>
                /// Passing a mode routes here, as in the other regions, and the literal must match
                /// the one in the overload above so that both calls name the same resource.
                /// </summary>
                public static Image QualeliaCaptureEncoderStartBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                {
                    return GetSystemTrayImage("qualelia_capture_encoder_start_border_1px", size, scalingMode);
                }
                #endregion
            }
        }

        }
    }
