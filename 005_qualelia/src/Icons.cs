/*
 * Exposes bordered language-flag images and a fixed set of system tray icons as static methods,
 * each picked by a string. Utility.GetLanguageFlag reads the culture's two-letter language code
 * and dispatches to one flag method in Icons.Gui.All.Images, passing the size through unchanged.
 * Its enum overload only converts the enum value to an int before calling the int overload. Each
 * SystemTray.Ico method passes a single literal key to AssemblyStreamHelper.GetSystemTrayIcon and
 * repeats that same literal in its IconFileNameIdentifier attribute. Nothing here keeps fields or
 * caches, so every call goes straight to the helper or the flag method.
 */
using qualelia.Attributes;
using System.Drawing;
using System.Globalization;

namespace qualelia
{
    public static partial class Icons
    {
        /// <summary>
        /// Groups the flag lookups. Both overloads end in the same switch, so the set of supported
        /// languages and the null result for any other language are decided in one place.
        /// </summary>
        public static class Utility
        {
            /// <summary>
            /// Lets callers pass a MiraToStandardResolutions member instead of a raw number. No
            /// range check is made here, so whatever integer the member carries becomes the size.
            /// </summary>
            public static Image GetLanguageFlag(CultureInfo culture, MiraToStandardResolutions standardResolution)
            {
                // The cast takes the enum member's underlying integer value. For example, a member
                // whose value is 32 reaches the int overload as size 32. A value cast into the
                // enum that names no member is passed on just the same.
                return GetLanguageFlag(culture, (int)standardResolution);
            }

            /// <summary>
            /// Returns the border flag of the specified language
            /// </summary>
            public static Image GetLanguageFlag(CultureInfo culture, int size)
            {
                // TwoLetterISOLanguageName drops the region, so every culture of one language
                // lands on the same flag. For example, "de-AT", "de-CH" and "de-DE" all yield "de"
                // and the German flag. A null culture throws a NullReferenceException on this
                // property access before any case is tried. The size value itself is never
                // inspected in this method.
                switch (culture.TwoLetterISOLanguageName)
                {
                    // Matching is an exact, case-sensitive string comparison. This causes no
                    // trouble here because .NET returns two-letter language codes in lower case.
                    case "de":
                        return Icons.Gui.All.Images.FlagGermanyBorder(size);
                    // Every English culture, including "en-GB" and "en-AU", reaches this case and
                    // gets the USA flag, because the region part of the culture is never looked
                    // at.
                    case "en":
                        return Icons.Gui.All.Images.FlagUsaBorder(size);
                    // Latin American Spanish cultures such as "es-MX" share this case with "es-ES"
                    // and get the Spain flag.
                    case "es":
                        return Icons.Gui.All.Images.FlagSpainBorder(size);
                    case "it":
                        return Icons.Gui.All.Images.FlagItalyBorder(size);
                    // Both "zh-CN" and "zh-TW" produce "zh" here. Neither case is told apart, so
                    // both show the China flag.
                    case "zh":
                        return Icons.Gui.All.Images.FlagChinaBorder(size);
                    case "ru":
                        return Icons.Gui.All.Images.FlagRussiaBorder(size);
                    // "pt-PT" lands here as well as "pt-BR", so Portuguese in any region shows the
                    // Brazil flag.
                    case "pt":
                        return Icons.Gui.All.Images.FlagBrazilBorder(size);
                    case "ja":
                        return Icons.Gui.All.Images.FlagJapanBorder(size);
                    case "fr":
                        return Icons.Gui.All.Images.FlagFranceBorder(size);
                    // Any language not listed above, for example "nl" or "pl", returns null
                    // instead of a placeholder image. CultureInfo.InvariantCulture reports "iv"
                    // and also ends up here. Callers must check for null before drawing the result
                    // or putting it into a control. Adding a language means adding a case above,
                    // since the switch has no other fallback.
                    default:
                        return null;
                }
            }
        }

        public static partial class SystemTray
        {
            public static partial class Ico
            {
                /// <summary>
                /// Keys in this class follow the pattern qualelia_&lt;name&gt;, optionally followed
                /// by variant suffixes such as _deinstaller, _disconnected, _server, _start, _stop
                /// or a colour, and then optionally _border_1px. The methods appear in the order of
                /// their keys, with underscores counted, so each plain key comes first and its
                /// bordered twin comes right after it. Every method takes no arguments and forwards
                /// a single literal.
                /// </summary>
                [IconFileNameIdentifier("qualelia_analyzer")]
                public static System.Drawing.Icon QualeliaAnalyzer() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_analyzer"); }

                /// <summary>
                /// The bordered twin differs from the plain method only by the _border_1px suffix
                /// in both string literals. If a key is renamed, the attribute and the call must
                /// change together. Otherwise the attribute would name one key while the method
                /// asks the helper for another.
                /// </summary>
                [IconFileNameIdentifier("qualelia_analyzer_border_1px")]
                public static System.Drawing.Icon QualeliaAnalyzerBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_analyzer_border_1px"); }

                /// <summary>
                /// The analyzer family has four keys in this file: plain, bordered, deinstaller,
                /// and bordered deinstaller. The cmc and dongleviewer families later in the file
                /// have the same four.
                /// </summary>
                [IconFileNameIdentifier("qualelia_analyzer_deinstaller")]
                public static System.Drawing.Icon QualeliaAnalyzerDeinstaller() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_analyzer_deinstaller"); }

                [IconFileNameIdentifier("qualelia_analyzer_deinstaller_border_1px")]
                public static System.Drawing.Icon QualeliaAnalyzerDeinstallerBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_analyzer_deinstaller_border_1px"); }

                /// <summary>
                /// The capture family holds the most variants in this class. It adds disconnected,
                /// encoder, server, start, stop and support sub-keys to the plain and deinstaller
                /// keys. Each sub-key is a longer literal, not a parameter, so every state the
                /// caller can pick is a separate method here.
                /// </summary>
                [IconFileNameIdentifier("qualelia_capture")]
                public static System.Drawing.Icon QualeliaCapture() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture"); }

                [IconFileNameIdentifier("qualelia_capture_border_1px")]
                public static System.Drawing.Icon QualeliaCaptureBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_border_1px"); }

                [IconFileNameIdentifier("qualelia_capture_deinstaller")]
                public static System.Drawing.Icon QualeliaCaptureDeinstaller() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_deinstaller"); }

                [IconFileNameIdentifier("qualelia_capture_deinstaller_border_1px")]
                public static System.Drawing.Icon QualeliaCaptureDeinstallerBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_deinstaller_border_1px"); }

                /// <summary>
                /// The disconnected keys sort after deinstaller because "dei" comes before "dis".
                /// That is why the two groups sit in this order within each family.
                /// </summary>
                [IconFileNameIdentifier("qualelia_capture_disconnected")]
                public static System.Drawing.Icon QualeliaCaptureDisconnected() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_disconnected"); }

                [IconFileNameIdentifier("qualelia_capture_disconnected_border_1px")]
                public static System.Drawing.Icon QualeliaCaptureDisconnectedBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_disconnected_border_1px"); }

                /// <summary>
                /// The encoder keys nest a second level of variants under capture: deinstaller,
                /// disconnected, start and stop. Each of these has a bordered twin, so the encoder
                /// block is the longest run of paired methods in the file.
                /// </summary>
                [IconFileNameIdentifier("qualelia_capture_encoder")]
                public static System.Drawing.Icon QualeliaCaptureEncoder() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_encoder"); }

                [IconFileNameIdentifier("qualelia_capture_encoder_border_1px")]
                public static System.Drawing.Icon QualeliaCaptureEncoderBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_encoder_border_1px"); }

                [IconFileNameIdentifier("qualelia_capture_encoder_deinstaller")]
                public static System.Drawing.Icon QualeliaCaptureEncoderDeinstaller() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_encoder_deinstaller"); }

                [IconFileNameIdentifier("qualelia_capture_encoder_deinstaller_border_1px")]
                public static System.Drawing.Icon QualeliaCaptureEncoderDeinstallerBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_encoder_deinstaller_border_1px"); }

                [IconFileNameIdentifier("qualelia_capture_encoder_disconnected")]
                public static System.Drawing.Icon QualeliaCaptureEncoderDisconnected() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_encoder_disconnected"); }

                [IconFileNameIdentifier("qualelia_capture_encoder_disconnected_border_1px")]
                public static System.Drawing.Icon QualeliaCaptureEncoderDisconnectedBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_encoder_disconnected_border_1px"); }

                /// <summary>
                /// The start and stop pairs for the encoder mirror the plain capture start and stop
                /// further down. They are separate keys, so choosing between them is up to the
                /// caller. No method here derives one from the other.
                /// </summary>
                [IconFileNameIdentifier("qualelia_capture_encoder_start")]
                public static System.Drawing.Icon QualeliaCaptureEncoderStart() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_encoder_start"); }

                [IconFileNameIdentifier("qualelia_capture_encoder_start_border_1px")]
                public static System.Drawing.Icon QualeliaCaptureEncoderStartBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_encoder_start_border_1px"); }

                [IconFileNameIdentifier("qualelia_capture_encoder_stop")]
                public static System.Drawing.Icon QualeliaCaptureEncoderStop() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_encoder_stop"); }

                [IconFileNameIdentifier("qualelia_capture_encoder_stop_border_1px")]
                public static System.Drawing.Icon QualeliaCaptureEncoderStopBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_encoder_stop_border_1px"); }

                /// <summary>
                /// In this class, this plain server key is the only capture key without a
                /// _border_1px counterpart. There is no QualeliaCaptureServerBorder1px to call.
                /// </summary>
                [IconFileNameIdentifier("qualelia_capture_server")]
                public static System.Drawing.Icon QualeliaCaptureServer() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_server"); }

                /// <summary>
                /// The server sub-keys continue with disconnected, start and stop. Each of these
                /// has a bordered twin, unlike the plain server key above.
                /// </summary>
                [IconFileNameIdentifier("qualelia_capture_server_disconnected")]
                public static System.Drawing.Icon QualeliaCaptureServerDisconnected() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_server_disconnected"); }

                [IconFileNameIdentifier("qualelia_capture_server_disconnected_border_1px")]
                public static System.Drawing.Icon QualeliaCaptureServerDisconnectedBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_server_disconnected_border_1px"); }

                [IconFileNameIdentifier("qualelia_capture_server_start")]
                public static System.Drawing.Icon QualeliaCaptureServerStart() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_server_start"); }

                [IconFileNameIdentifier("qualelia_capture_server_start_border_1px")]
                public static System.Drawing.Icon QualeliaCaptureServerStartBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_server_start_border_1px"); }

                [IconFileNameIdentifier("qualelia_capture_server_stop")]
                public static System.Drawing.Icon QualeliaCaptureServerStop() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_server_stop"); }

                [IconFileNameIdentifier("qualelia_capture_server_stop_border_1px")]
                public static System.Drawing.Icon QualeliaCaptureServerStopBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_server_stop_border_1px"); }

                /// <summary>
                /// The family-level start and stop keys come after the encoder and server blocks
                /// because of the ordering by key. "start" sorts after "server".
                /// </summary>
                [IconFileNameIdentifier("qualelia_capture_start")]
                public static System.Drawing.Icon QualeliaCaptureStart() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_start"); }

                [IconFileNameIdentifier("qualelia_capture_start_border_1px")]
                public static System.Drawing.Icon QualeliaCaptureStartBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_start_border_1px"); }

                [IconFileNameIdentifier("qualelia_capture_stop")]
                public static System.Drawing.Icon QualeliaCaptureStop() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_stop"); }

                [IconFileNameIdentifier("qualelia_capture_stop_border_1px")]
                public static System.Drawing.Icon QualeliaCaptureStopBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_stop_border_1px"); }

                /// <summary>
                /// Support is the last capture sub-family. It carries its own deinstaller pair, the
                /// same way the encoder sub-family does.
                /// </summary>
                [IconFileNameIdentifier("qualelia_capture_support")]
                public static System.Drawing.Icon QualeliaCaptureSupport() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_support"); }

                [IconFileNameIdentifier("qualelia_capture_support_border_1px")]
                public static System.Drawing.Icon QualeliaCaptureSupportBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_support_border_1px"); }

                [IconFileNameIdentifier("qualelia_capture_support_deinstaller")]
                public static System.Drawing.Icon QualeliaCaptureSupportDeinstaller() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_support_deinstaller"); }

                [IconFileNameIdentifier("qualelia_capture_support_deinstaller_border_1px")]
                public static System.Drawing.Icon QualeliaCaptureSupportDeinstallerBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_capture_support_deinstaller_border_1px"); }

                /// <summary>
                /// The cmc family has only the four base keys: plain, bordered, deinstaller, and
                /// bordered deinstaller. There are no state variants such as start, stop or
                /// disconnected for it in this file.
                /// </summary>
                [IconFileNameIdentifier("qualelia_cmc")]
                public static System.Drawing.Icon QualeliaCmc() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_cmc"); }

                [IconFileNameIdentifier("qualelia_cmc_border_1px")]
                public static System.Drawing.Icon QualeliaCmcBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_cmc_border_1px"); }

                [IconFileNameIdentifier("qualelia_cmc_deinstaller")]
                public static System.Drawing.Icon QualeliaCmcDeinstaller() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_cmc_deinstaller"); }

                [IconFileNameIdentifier("qualelia_cmc_deinstaller_border_1px")]
                public static System.Drawing.Icon QualeliaCmcDeinstallerBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_cmc_deinstaller_border_1px"); }

                /// <summary>
                /// Besides the four base keys, datawyzericc is the only family here with colour
                /// variants: green, red and yellow. Each colour has a bordered twin. It has no
                /// start, stop or disconnected keys.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datawyzericc")]
                public static System.Drawing.Icon QualeliaDatawyzericc() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datawyzericc"); }

                [IconFileNameIdentifier("qualelia_datawyzericc_border_1px")]
                public static System.Drawing.Icon QualeliaDatawyzericcBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datawyzericc_border_1px"); }

                [IconFileNameIdentifier("qualelia_datawyzericc_deinstaller")]
                public static System.Drawing.Icon QualeliaDatawyzericcDeinstaller() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datawyzericc_deinstaller"); }

                [IconFileNameIdentifier("qualelia_datawyzericc_deinstaller_border_1px")]
                public static System.Drawing.Icon QualeliaDatawyzericcDeinstallerBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datawyzericc_deinstaller_border_1px"); }

                /// <summary>
                /// The colour keys follow the deinstaller pair because "green" sorts after
                /// "deinstaller". Red and yellow follow in the same way.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datawyzericc_green")]
                public static System.Drawing.Icon QualeliaDatawyzericcGreen() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datawyzericc_green"); }

                [IconFileNameIdentifier("qualelia_datawyzericc_green_border_1px")]
                public static System.Drawing.Icon QualeliaDatawyzericcGreenBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datawyzericc_green_border_1px"); }

                [IconFileNameIdentifier("qualelia_datawyzericc_red")]
                public static System.Drawing.Icon QualeliaDatawyzericcRed() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datawyzericc_red"); }

                [IconFileNameIdentifier("qualelia_datawyzericc_red_border_1px")]
                public static System.Drawing.Icon QualeliaDatawyzericcRedBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datawyzericc_red_border_1px"); }

                [IconFileNameIdentifier("qualelia_datawyzericc_yellow")]
                public static System.Drawing.Icon QualeliaDatawyzericcYellow() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datawyzericc_yellow"); }

                [IconFileNameIdentifier("qualelia_datawyzericc_yellow_border_1px")]
                public static System.Drawing.Icon QualeliaDatawyzericcYellowBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datawyzericc_yellow_border_1px"); }

                /// <summary>
                /// Datcoordinator has base, deinstaller, disconnected, server, start and stop keys.
                /// Because "datc" sorts after "data", this family comes after datawyzericc in the
                /// file.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datcoordinator")]
                public static System.Drawing.Icon QualeliaDatcoordinator() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datcoordinator"); }

                [IconFileNameIdentifier("qualelia_datcoordinator_border_1px")]
                public static System.Drawing.Icon QualeliaDatcoordinatorBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datcoordinator_border_1px"); }

                [IconFileNameIdentifier("qualelia_datcoordinator_deinstaller")]
                public static System.Drawing.Icon QualeliaDatcoordinatorDeinstaller() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datcoordinator_deinstaller"); }

                [IconFileNameIdentifier("qualelia_datcoordinator_deinstaller_border_1px")]
                public static System.Drawing.Icon QualeliaDatcoordinatorDeinstallerBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datcoordinator_deinstaller_border_1px"); }

                [IconFileNameIdentifier("qualelia_datcoordinator_disconnected")]
                public static System.Drawing.Icon QualeliaDatcoordinatorDisconnected() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datcoordinator_disconnected"); }

                [IconFileNameIdentifier("qualelia_datcoordinator_disconnected_border_1px")]
                public static System.Drawing.Icon QualeliaDatcoordinatorDisconnectedBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datcoordinator_disconnected_border_1px"); }

                /// <summary>
                /// Like the plain capture server key, this plain datcoordinator server key has no
                /// _border_1px method in this file. Its disconnected, start and stop sub-keys do
                /// have bordered twins.
                /// </summary>
                [IconFileNameIdentifier("qualelia_datcoordinator_server")]
                public static System.Drawing.Icon QualeliaDatcoordinatorServer() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datcoordinator_server"); }

                [IconFileNameIdentifier("qualelia_datcoordinator_server_disconnected")]
                public static System.Drawing.Icon QualeliaDatcoordinatorServerDisconnected() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datcoordinator_server_disconnected"); }

                [IconFileNameIdentifier("qualelia_datcoordinator_server_disconnected_border_1px")]
                public static System.Drawing.Icon QualeliaDatcoordinatorServerDisconnectedBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datcoordinator_server_disconnected_border_1px"); }

                [IconFileNameIdentifier("qualelia_datcoordinator_server_start")]
                public static System.Drawing.Icon QualeliaDatcoordinatorServerStart() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datcoordinator_server_start"); }

                [IconFileNameIdentifier("qualelia_datcoordinator_server_start_border_1px")]
                public static System.Drawing.Icon QualeliaDatcoordinatorServerStartBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datcoordinator_server_start_border_1px"); }

                [IconFileNameIdentifier("qualelia_datcoordinator_server_stop")]
                public static System.Drawing.Icon QualeliaDatcoordinatorServerStop() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datcoordinator_server_stop"); }

                [IconFileNameIdentifier("qualelia_datcoordinator_server_stop_border_1px")]
                public static System.Drawing.Icon QualeliaDatcoordinatorServerStopBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datcoordinator_server_stop_border_1px"); }

                [IconFileNameIdentifier("qualelia_datcoordinator_start")]
                public static System.Drawing.Icon QualeliaDatcoordinatorStart() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datcoordinator_start"); }

                [IconFileNameIdentifier("qualelia_datcoordinator_start_border_1px")]
                public static System.Drawing.Icon QualeliaDatcoordinatorStartBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datcoordinator_start_border_1px"); }

                [IconFileNameIdentifier("qualelia_datcoordinator_stop")]
                public static System.Drawing.Icon QualeliaDatcoordinatorStop() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datcoordinator_stop"); }

                [IconFileNameIdentifier("qualelia_datcoordinator_stop_border_1px")]
                public static System.Drawing.Icon QualeliaDatcoordinatorStopBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_datcoordinator_stop_border_1px"); }

                /// <summary>
                /// The davis family carries base, deinstaller, disconnected, start and stop keys,
                /// each with a bordered twin, but no server keys. The hdserver family below has the
                /// same set of keys.
                /// </summary>
                [IconFileNameIdentifier("qualelia_davis")]
                public static System.Drawing.Icon QualeliaDavis() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_davis"); }

                [IconFileNameIdentifier("qualelia_davis_border_1px")]
                public static System.Drawing.Icon QualeliaDavisBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_davis_border_1px"); }

                [IconFileNameIdentifier("qualelia_davis_deinstaller")]
                public static System.Drawing.Icon QualeliaDavisDeinstaller() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_davis_deinstaller"); }

                [IconFileNameIdentifier("qualelia_davis_deinstaller_border_1px")]
                public static System.Drawing.Icon QualeliaDavisDeinstallerBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_davis_deinstaller_border_1px"); }

                [IconFileNameIdentifier("qualelia_davis_disconnected")]
                public static System.Drawing.Icon QualeliaDavisDisconnected() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_davis_disconnected"); }

                [IconFileNameIdentifier("qualelia_davis_disconnected_border_1px")]
                public static System.Drawing.Icon QualeliaDavisDisconnectedBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_davis_disconnected_border_1px"); }

                [IconFileNameIdentifier("qualelia_davis_start")]
                public static System.Drawing.Icon QualeliaDavisStart() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_davis_start"); }

                [IconFileNameIdentifier("qualelia_davis_start_border_1px")]
                public static System.Drawing.Icon QualeliaDavisStartBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_davis_start_border_1px"); }

                [IconFileNameIdentifier("qualelia_davis_stop")]
                public static System.Drawing.Icon QualeliaDavisStop() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_davis_stop"); }

                [IconFileNameIdentifier("qualelia_davis_stop_border_1px")]
                public static System.Drawing.Icon QualeliaDavisStopBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_davis_stop_border_1px"); }

                /// <summary>
                /// Dongleviewer has only the plain, bordered, deinstaller, and bordered deinstaller
                /// keys. It has no state variants in this file.
                /// </summary>
                [IconFileNameIdentifier("qualelia_dongleviewer")]
                public static System.Drawing.Icon QualeliaDongleviewer() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_dongleviewer"); }

                [IconFileNameIdentifier("qualelia_dongleviewer_border_1px")]
                public static System.Drawing.Icon QualeliaDongleviewerBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_dongleviewer_border_1px"); }

                [IconFileNameIdentifier("qualelia_dongleviewer_deinstaller")]
                public static System.Drawing.Icon QualeliaDongleviewerDeinstaller() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_dongleviewer_deinstaller"); }

                [IconFileNameIdentifier("qualelia_dongleviewer_deinstaller_border_1px")]
                public static System.Drawing.Icon QualeliaDongleviewerDeinstallerBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_dongleviewer_deinstaller_border_1px"); }

                /// <summary>
                /// Hdserver follows the same key layout as davis. A change to how one family's
                /// state icons are chosen can be mirrored in the other family by changing only the
                /// family name in each literal.
                /// </summary>
                [IconFileNameIdentifier("qualelia_hdserver")]
                public static System.Drawing.Icon QualeliaHdserver() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_hdserver"); }

                [IconFileNameIdentifier("qualelia_hdserver_border_1px")]
                public static System.Drawing.Icon QualeliaHdserverBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_hdserver_border_1px"); }

                [IconFileNameIdentifier("qualelia_hdserver_deinstaller")]
                public static System.Drawing.Icon QualeliaHdserverDeinstaller() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_hdserver_deinstaller"); }

                [IconFileNameIdentifier("qualelia_hdserver_deinstaller_border_1px")]
                public static System.Drawing.Icon QualeliaHdserverDeinstallerBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_hdserver_deinstaller_border_1px"); }

                [IconFileNameIdentifier("qualelia_hdserver_disconnected")]
                public static System.Drawing.Icon QualeliaHdserverDisconnected() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_hdserver_disconnected"); }

                [IconFileNameIdentifier("qualelia_hdserver_disconnected_border_1px")]
                public static System.Drawing.Icon QualeliaHdserverDisconnectedBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_hdserver_disconnected_border_1px"); }

                [IconFileNameIdentifier("qualelia_hdserver_start")]
                public static System.Drawing.Icon QualeliaHdserverStart() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_hdserver_start"); }

                [IconFileNameIdentifier("qualelia_hdserver_start_border_1px")]
                public static System.Drawing.Icon QualeliaHdserverStartBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_hdserver_start_border_1px"); }

                [IconFileNameIdentifier("qualelia_hdserver_stop")]
                public static System.Drawing.Icon QualeliaHdserverStop() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_hdserver_stop"); }

                [IconFileNameIdentifier("qualelia_hdserver_stop_border_1px")]
                public static System.Drawing.Icon QualeliaHdserverStopBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_hdserver_stop_border_1px"); }

                /// <summary>
                /// Licenseservice combines base, deinstaller, disconnected, server and state keys,
                /// all with bordered twins.
                /// </summary>
                [IconFileNameIdentifier("qualelia_licenseservice")]
                public static System.Drawing.Icon QualeliaLicenseservice() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_licenseservice"); }

                [IconFileNameIdentifier("qualelia_licenseservice_border_1px")]
                public static System.Drawing.Icon QualeliaLicenseserviceBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_licenseservice_border_1px"); }

                [IconFileNameIdentifier("qualelia_licenseservice_deinstaller")]
                public static System.Drawing.Icon QualeliaLicenseserviceDeinstaller() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_licenseservice_deinstaller"); }

                [IconFileNameIdentifier("qualelia_licenseservice_deinstaller_border_1px")]
                public static System.Drawing.Icon QualeliaLicenseserviceDeinstallerBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_licenseservice_deinstaller_border_1px"); }

                [IconFileNameIdentifier("qualelia_licenseservice_disconnected")]
                public static System.Drawing.Icon QualeliaLicenseserviceDisconnected() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_licenseservice_disconnected"); }

                [IconFileNameIdentifier("qualelia_licenseservice_disconnected_border_1px")]
                public static System.Drawing.Icon QualeliaLicenseserviceDisconnectedBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_licenseservice_disconnected_border_1px"); }

                /// <summary>
                /// Licenseservice has no plain server key in this file. Its server keys start with
                /// the disconnected variant, so there is no QualeliaLicenseserviceServer method to
                /// call.
                /// </summary>
                [IconFileNameIdentifier("qualelia_licenseservice_server_disconnected")]
                public static System.Drawing.Icon QualeliaLicenseserviceServerDisconnected() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_licenseservice_server_disconnected"); }

                [IconFileNameIdentifier("qualelia_licenseservice_server_disconnected_border_1px")]
                public static System.Drawing.Icon QualeliaLicenseserviceServerDisconnectedBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_licenseservice_server_disconnected_border_1px"); }

                [IconFileNameIdentifier("qualelia_licenseservice_server_start")]
                public static System.Drawing.Icon QualeliaLicenseserviceServerStart() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_licenseservice_server_start"); }

                [IconFileNameIdentifier("qualelia_licenseservice_server_start_border_1px")]
                public static System.Drawing.Icon QualeliaLicenseserviceServerStartBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_licenseservice_server_start_border_1px"); }

                [IconFileNameIdentifier("qualelia_licenseservice_server_stop")]
                public static System.Drawing.Icon QualeliaLicenseserviceServerStop() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_licenseservice_server_stop"); }

                [IconFileNameIdentifier("qualelia_licenseservice_server_stop_border_1px")]
                public static System.Drawing.Icon QualeliaLicenseserviceServerStopBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_licenseservice_server_stop_border_1px"); }

                /// <summary>
                /// The family-level start and stop keys again follow the server block because of
                /// the ordering by key, matching the layout used for capture and datcoordinator.
                /// </summary>
                [IconFileNameIdentifier("qualelia_licenseservice_start")]
                public static System.Drawing.Icon QualeliaLicenseserviceStart() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_licenseservice_start"); }

                [IconFileNameIdentifier("qualelia_licenseservice_start_border_1px")]
                public static System.Drawing.Icon QualeliaLicenseserviceStartBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_licenseservice_start_border_1px"); }

                [IconFileNameIdentifier("qualelia_licenseservice_stop")]
                public static System.Drawing.Icon QualeliaLicenseserviceStop() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_licenseservice_stop"); }

                [IconFileNameIdentifier("qualelia_licenseservice_stop_border_1px")]
                public static System.Drawing.Icon QualeliaLicenseserviceStopBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_licenseservice_stop_border_1px"); }

                /// <summary>
                /// The logic family has the four base keys plus a disconnected key. It has no
                /// start, stop or server keys here.
                /// </summary>
                [IconFileNameIdentifier("qualelia_logic")]
                public static System.Drawing.Icon QualeliaLogic() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_logic"); }

                [IconFileNameIdentifier("qualelia_logic_border_1px")]
                public static System.Drawing.Icon QualeliaLogicBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_logic_border_1px"); }

                [IconFileNameIdentifier("qualelia_logic_deinstaller")]
                public static System.Drawing.Icon QualeliaLogicDeinstaller() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_logic_deinstaller"); }

                [IconFileNameIdentifier("qualelia_logic_deinstaller_border_1px")]
                public static System.Drawing.Icon QualeliaLogicDeinstallerBorder1px() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_logic_deinstaller_border_1px"); }

                /// <summary>
                /// This disconnected key is the last member of the class. It has no _border_1px
                /// twin in this file, so a caller that expects bordered and plain pairs for every
                /// state must handle its absence.
                /// </summary>
                [IconFileNameIdentifier("qualelia_logic_disconnected")]
                public static System.Drawing.Icon QualeliaLogicDisconnected() { return AssemblyStreamHelper.GetSystemTrayIcon("qualelia_logic_disconnected"); }
            }
        }
    }
}
