using System.Drawing;
using System.Linq;
using qualelia.Attributes;

namespace qualelia {
    public static partial class Icons {
        /// <summary>
        /// Contains optimized icons for the system tray. These icons can have a transparent background which does not affect compatibility with other themes, since the system try has a default gray background fallback.
        /// </summary>
        public static partial class SystemTray {
            public static partial class Images {
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaHdserverDisconnectedBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    // This name has no overload taking only a size, so a bare call with no
                    // arguments does not compile here, unlike its siblings. A call with only a
                    // size, such as 32, binds to this method and uses NearestAvailableSize.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_disconnected_border_1px", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaHdserverDisconnectedBorder1px(int, MiraToScalingModes)" />
                [IconFileNameIdentifier("qualelia_hdserver_disconnected_border_1px")]
                public static Image QualeliaHdserverDisconnectedBorder1px(MiraToStandardResolutions standardResolution) {
                    // The enum value is cast straight to a pixel count. For example, a member
                    // whose underlying value is 32 requests a 32-pixel image, so every member of
                    // MiraToStandardResolutions must carry its pixel size as its value. The
                    // scaling mode is fixed to NearestAvailableSize here, and a caller who needs a
                    // different mode must use the size overload.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_disconnected_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaHdserverStart(int size = 16) {
                    // A call with only a size, such as QualeliaHdserverStart(32), binds to this
                    // overload. That is because C# prefers the candidate that fills no optional
                    // parameter from its default, so the two-parameter overload is never chosen in
                    // that case. Calling with no arguments also lands here and requests 16 pixels.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_start", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaHdserverStart(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    // This overload is reached only when a scaling mode is passed explicitly,
                    // since a size alone binds to the single-parameter overload above. If you
                    // remove that overload, calls with a size alone move here and behave the same.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_start", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaHdserverStart(int)" />
                [IconFileNameIdentifier("qualelia_hdserver_start")]
                public static Image QualeliaHdserverStart(MiraToStandardResolutions standardResolution) {
                    // The attribute is placed only on the standard-resolution overload, so each
                    // icon name appears once among the attributes in this class. Keep that
                    // one-to-one pairing when adding icons.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_start", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and running state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaHdserverStartBorder1px(int size = 16) {
                    // The default of 16 applies only when no size is given. The size and
                    // scaling-mode overload has no default size, so both overloads are needed to
                    // support a call with no arguments and a call with a mode.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_start_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and running state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaHdserverStartBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    // The resource name here must be written exactly as in the other two overloads
                    // of this icon. Each overload passes its own literal, so a typo in one affects
                    // only that call path.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_start_border_1px", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaHdserverStartBorder1px(int)" />
                [IconFileNameIdentifier("qualelia_hdserver_start_border_1px")]
                public static Image QualeliaHdserverStartBorder1px(MiraToStandardResolutions standardResolution) {
                    // Like every standard-resolution overload in this class, this one ignores any
                    // scaling preference and always asks for the nearest available size.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_start_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaHdserverStop(int size = 16) {
                    // Stop and start icons follow the same three-overload pattern. Only the
                    // resource name differs between these methods.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_stop", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaHdserverStop(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_stop", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaHdserverStop(int)" />
                [IconFileNameIdentifier("qualelia_hdserver_stop")]
                public static Image QualeliaHdserverStop(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_stop", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and stopped state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaHdserverStopBorder1px(int size = 16) {
                    // A size that is zero or negative is passed on unchanged, because none of
                    // these wrappers checks its argument. Whatever GetSystemTrayImage does with
                    // such a value applies here too.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_stop_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and stopped state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaHdserverStopBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_stop_border_1px", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaHdserverStopBorder1px(int)" />
                [IconFileNameIdentifier("qualelia_hdserver_stop_border_1px")]
                public static Image QualeliaHdserverStopBorder1px(MiraToStandardResolutions standardResolution) {
                    // The Border1px variants use separate resource names that end in _border_1px.
                    // They are not derived from the plain icon, so each one needs its own embedded
                    // image.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_hdserver_stop_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseservice(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseservice(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLicenseservice(int)" />
                [IconFileNameIdentifier("qualelia_licenseservice")]
                public static Image QualeliaLicenseservice(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and running state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and running state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_border_1px", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLicenseserviceBorder1px(int)" />
                [IconFileNameIdentifier("qualelia_licenseservice_border_1px")]
                public static Image QualeliaLicenseserviceBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceDeinstaller(int size = 16) {
                    // The deinstaller icon is one of the fixed names passed to GetSystemTrayImage.
                    // Any state shown to the user comes from choosing this method, not from a
                    // parameter.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_deinstaller", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceDeinstaller(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_deinstaller", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLicenseserviceDeinstaller(int)" />
                [IconFileNameIdentifier("qualelia_licenseservice_deinstaller")]
                public static Image QualeliaLicenseserviceDeinstaller(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_deinstaller", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// No indication of running or stopped.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceDeinstallerBorder1px(int size = 16) {
                    // The summary's note that this icon shows no running or stopped state applies
                    // to the _border_1px deinstaller variant. The plain deinstaller method above
                    // carries no such note.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_deinstaller_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// No indication of running or stopped.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceDeinstallerBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_deinstaller_border_1px", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLicenseserviceDeinstallerBorder1px(int)" />
                [IconFileNameIdentifier("qualelia_licenseservice_deinstaller_border_1px")]
                public static Image QualeliaLicenseserviceDeinstallerBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_deinstaller_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceDisconnected(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_disconnected", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceDisconnected(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_disconnected", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLicenseserviceDisconnected(int)" />
                [IconFileNameIdentifier("qualelia_licenseservice_disconnected")]
                public static Image QualeliaLicenseserviceDisconnected(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_disconnected", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on only disconnected and are not disconnected from a known parent
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceDisconnectedBorder1px(int size = 16) {
                    // The disconnected and server_disconnected variants are separate resources
                    // with separate methods. A caller picks between them by method name, since no
                    // parameter here carries that choice.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_disconnected_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on only disconnected and are not disconnected from a known parent
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceDisconnectedBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_disconnected_border_1px", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLicenseserviceDisconnectedBorder1px(int)" />
                [IconFileNameIdentifier("qualelia_licenseservice_disconnected_border_1px")]
                public static Image QualeliaLicenseserviceDisconnectedBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_disconnected_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceServerDisconnected(int size = 16) {
                    // This name adds _server_ between the service and the state. Its resource name
                    // follows that order, and it must stay in that order to match the embedded
                    // image.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_disconnected", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceServerDisconnected(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_disconnected", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLicenseserviceServerDisconnected(int)" />
                [IconFileNameIdentifier("qualelia_licenseservice_server_disconnected")]
                public static Image QualeliaLicenseserviceServerDisconnected(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_disconnected", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on only disconnected and are not disconnected from a known parent
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceServerDisconnectedBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_disconnected_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on only disconnected and are not disconnected from a known parent
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceServerDisconnectedBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_disconnected_border_1px", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLicenseserviceServerDisconnectedBorder1px(int)" />
                [IconFileNameIdentifier("qualelia_licenseservice_server_disconnected_border_1px")]
                public static Image QualeliaLicenseserviceServerDisconnectedBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_disconnected_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceServerStart(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_start", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceServerStart(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_start", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLicenseserviceServerStart(int)" />
                [IconFileNameIdentifier("qualelia_licenseservice_server_start")]
                public static Image QualeliaLicenseserviceServerStart(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_start", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and running state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceServerStartBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_start_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and running state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceServerStartBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_start_border_1px", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLicenseserviceServerStartBorder1px(int)" />
                [IconFileNameIdentifier("qualelia_licenseservice_server_start_border_1px")]
                public static Image QualeliaLicenseserviceServerStartBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_start_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceServerStop(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_stop", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceServerStop(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_stop", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLicenseserviceServerStop(int)" />
                [IconFileNameIdentifier("qualelia_licenseservice_server_stop")]
                public static Image QualeliaLicenseserviceServerStop(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_stop", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and stopped state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceServerStopBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_stop_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and stopped state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceServerStopBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_stop_border_1px", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLicenseserviceServerStopBorder1px(int)" />
                [IconFileNameIdentifier("qualelia_licenseservice_server_stop_border_1px")]
                public static Image QualeliaLicenseserviceServerStopBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_server_stop_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceStart(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_start", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceStart(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_start", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLicenseserviceStart(int)" />
                [IconFileNameIdentifier("qualelia_licenseservice_start")]
                public static Image QualeliaLicenseserviceStart(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_start", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceStartBorder1px(int size = 16) {
                    // Unlike the other start Border1px methods, this one has no summary. Its
                    // behaviour is otherwise identical and depends only on the resource name.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_start_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceStartBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_start_border_1px", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLicenseserviceStartBorder1px(int)" />
                [IconFileNameIdentifier("qualelia_licenseservice_start_border_1px")]
                public static Image QualeliaLicenseserviceStartBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_start_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceStop(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_stop", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceStop(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_stop", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLicenseserviceStop(int)" />
                [IconFileNameIdentifier("qualelia_licenseservice_stop")]
                public static Image QualeliaLicenseserviceStop(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_stop", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and stopped state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceStopBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_stop_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and stopped state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLicenseserviceStopBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_stop_border_1px", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLicenseserviceStopBorder1px(int)" />
                [IconFileNameIdentifier("qualelia_licenseservice_stop_border_1px")]
                public static Image QualeliaLicenseserviceStopBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_licenseservice_stop_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogic(int size = 16) {
                    // The logic icons repeat the license service pattern with a different name
                    // prefix. New icons should copy all three overloads and the attribute so that
                    // they behave the same as the rest.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogic(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLogic(int)" />
                [IconFileNameIdentifier("qualelia_logic")]
                public static Image QualeliaLogic(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and running state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and running state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_border_1px", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLogicBorder1px(int)" />
                [IconFileNameIdentifier("qualelia_logic_border_1px")]
                public static Image QualeliaLogicBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicDeinstaller(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_deinstaller", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicDeinstaller(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_deinstaller", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLogicDeinstaller(int)" />
                [IconFileNameIdentifier("qualelia_logic_deinstaller")]
                public static Image QualeliaLogicDeinstaller(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_deinstaller", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// No indication of running or stopped.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicDeinstallerBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_deinstaller_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// No indication of running or stopped.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicDeinstallerBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_deinstaller_border_1px", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLogicDeinstallerBorder1px(int)" />
                [IconFileNameIdentifier("qualelia_logic_deinstaller_border_1px")]
                public static Image QualeliaLogicDeinstallerBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_deinstaller_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicDisconnected(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_disconnected", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicDisconnected(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_disconnected", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLogicDisconnected(int)" />
                [IconFileNameIdentifier("qualelia_logic_disconnected")]
                public static Image QualeliaLogicDisconnected(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_disconnected", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on only disconnected and are not disconnected from a known parent
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicDisconnectedBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_disconnected_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on only disconnected and are not disconnected from a known parent
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicDisconnectedBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_disconnected_border_1px", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLogicDisconnectedBorder1px(int)" />
                [IconFileNameIdentifier("qualelia_logic_disconnected_border_1px")]
                public static Image QualeliaLogicDisconnectedBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_disconnected_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicServerDisconnected(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_disconnected", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicServerDisconnected(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_disconnected", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLogicServerDisconnected(int)" />
                [IconFileNameIdentifier("qualelia_logic_server_disconnected")]
                public static Image QualeliaLogicServerDisconnected(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_disconnected", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on only disconnected and are not disconnected from a known parent
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicServerDisconnectedBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_disconnected_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on only disconnected and are not disconnected from a known parent
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicServerDisconnectedBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_disconnected_border_1px", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLogicServerDisconnectedBorder1px(int)" />
                [IconFileNameIdentifier("qualelia_logic_server_disconnected_border_1px")]
                public static Image QualeliaLogicServerDisconnectedBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_disconnected_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicServerStart(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_start", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicServerStart(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_start", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLogicServerStart(int)" />
                [IconFileNameIdentifier("qualelia_logic_server_start")]
                public static Image QualeliaLogicServerStart(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_start", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and running state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicServerStartBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_start_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and running state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicServerStartBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_start_border_1px", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLogicServerStartBorder1px(int)" />
                [IconFileNameIdentifier("qualelia_logic_server_start_border_1px")]
                public static Image QualeliaLogicServerStartBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_start_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicServerStop(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_stop", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicServerStop(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_stop", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLogicServerStop(int)" />
                [IconFileNameIdentifier("qualelia_logic_server_stop")]
                public static Image QualeliaLogicServerStop(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_stop", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and stopped state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicServerStopBorder1px(int size = 16) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_stop_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <summary>
                /// Used on connected and stopped state.
                /// </summary>
                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicServerStopBorder1px(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_stop_border_1px", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLogicServerStopBorder1px(int)" />
                [IconFileNameIdentifier("qualelia_logic_server_stop_border_1px")]
                public static Image QualeliaLogicServerStopBorder1px(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_server_stop_border_1px", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicStart(int size = 16) {
                    // With a size alone or no arguments, this overload is chosen over the one that
                    // takes a scaling mode, and both paths request NearestAvailableSize.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_start", size, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicStart(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_start", size, scalingMode);
                }

                /// <inheritdoc cref="QualeliaLogicStart(int)" />
                [IconFileNameIdentifier("qualelia_logic_start")]
                public static Image QualeliaLogicStart(MiraToStandardResolutions standardResolution) {
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_start", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                }

                /// <param name="size">The pixel-size (x and y dimensions) of the returned icon. If the size is not directly supported by this icon, the nearest available size will be used.</param>
                public static Image QualeliaLogicStartBorder1px(int size = 16) {
                    // This icon has only the size overload shown here, with no scaling-mode or
                    // standard-resolution overload and no IconFileNameIdentifier attribute. A call
                    // passing a scaling mode or a MiraToStandardResolutions value does not
                    // compile for this name, and anything that collects icon names from the
                    // attribute will not list it.
                    return AssemblyStreamHelper.GetSystemTrayImage("qualelia_logic_start_border_1px", size, MiraToScalingModes.NearestAvailableSize);
                }
            }
        }
    }
}
