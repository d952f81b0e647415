namespace qualelia
{
    /// <summary>Static class of resources.</summary>
    public static partial class Icons
    {
        /// <summary>
        ///     "Gui" resources
        /// </summary>
        public static partial class Gui
        {
            /// <summary>
            ///     "All" resources
            /// </summary>
            public static partial class All
            {
                /// <summary>
                ///     "Images" resources
                /// </summary>
                public static partial class Images
                {
                    /// <summary>"length_based"</summary>
                    [Attributes.IconFileNameIdentifier("length_based")]
                    public static global::System.Drawing.Image LengthBased(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("length_based", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image LengthBasedDivided(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("length_based_divided", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image LengthBasedDivided(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("length_based_divided", size, scalingMode);
                    }
                    
                    /// <summary>"length_based_divided"</summary>
                    [Attributes.IconFileNameIdentifier("length_based_divided")]
                    public static global::System.Drawing.Image LengthBasedDivided(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("length_based_divided", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image LengthBasedSignalLoaded(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("length_based_signal_loaded", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image LengthBasedSignalLoaded(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("length_based_signal_loaded", size, scalingMode);
                    }
                    
                    /// <summary>"length_based_signal_loaded"</summary>
                    [Attributes.IconFileNameIdentifier("length_based_signal_loaded")]
                    public static global::System.Drawing.Image LengthBasedSignalLoaded(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("length_based_signal_loaded", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image LengthBasedSignalLoadNok(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("length_based_signal_load_nok", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image LengthBasedSignalLoadNok(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("length_based_signal_load_nok", size, scalingMode);
                    }
                    
                    /// <summary>"length_based_signal_load_nok"</summary>
                    [Attributes.IconFileNameIdentifier("length_based_signal_load_nok")]
                    public static global::System.Drawing.Image LengthBasedSignalLoadNok(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("length_based_signal_load_nok", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image LessThan(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("less_than", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image LessThan(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("less_than", size, scalingMode);
                    }
                    
                    /// <summary>"less_than"</summary>
                    [Attributes.IconFileNameIdentifier("less_than")]
                    public static global::System.Drawing.Image LessThan(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("less_than", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image LessThanOrEqual(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("less_than_or_equal", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image LessThanOrEqual(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("less_than_or_equal", size, scalingMode);
                    }
                    
                    /// <summary>"less_than_or_equal"</summary>
                    [Attributes.IconFileNameIdentifier("less_than_or_equal")]
                    public static global::System.Drawing.Image LessThanOrEqual(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("less_than_or_equal", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image LockClosed(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("lock_closed", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image LockClosed(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("lock_closed", size, scalingMode);
                    }
                    
                    /// <summary>"lock_closed"</summary>
                    [Attributes.IconFileNameIdentifier("lock_closed")]
                    public static global::System.Drawing.Image LockClosed(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("lock_closed", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image LockClosedGreen(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("lock_closed_green", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image LockClosedGreen(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("lock_closed_green", size, scalingMode);
                    }
                    
                    /// <summary>"lock_closed_green"</summary>
                    [Attributes.IconFileNameIdentifier("lock_closed_green")]
                    public static global::System.Drawing.Image LockClosedGreen(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("lock_closed_green", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image LockClosedOrange(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("lock_closed_orange", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image LockClosedOrange(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("lock_closed_orange", size, scalingMode);
                    }
                    
                    /// <summary>"lock_closed_orange"</summary>
                    [Attributes.IconFileNameIdentifier("lock_closed_orange")]
                    public static global::System.Drawing.Image LockClosedOrange(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("lock_closed_orange", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image LockOpenOrange(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("lock_open_orange", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image LockOpenOrange(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("lock_open_orange", size, scalingMode);
                    }
                    
                    /// <summary>"lock_open_orange"</summary>
                    [Attributes.IconFileNameIdentifier("lock_open_orange")]
                    public static global::System.Drawing.Image LockOpenOrange(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("lock_open_orange", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image Mail(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("mail", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image Mail(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("mail", size, scalingMode);
                    }
                    
                    /// <summary>"mail"</summary>
                    [Attributes.IconFileNameIdentifier("mail")]
                    public static global::System.Drawing.Image Mail(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("mail", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MailMultiple(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("mail_multiple", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MailMultiple(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("mail_multiple", size, scalingMode);
                    }
                    
                    /// <summary>"mail_multiple"</summary>
                    [Attributes.IconFileNameIdentifier("mail_multiple")]
                    public static global::System.Drawing.Image MailMultiple(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("mail_multiple", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MailSend(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("mail_send", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MailSend(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("mail_send", size, scalingMode);
                    }
                    
                    /// <summary>"mail_send"</summary>
                    [Attributes.IconFileNameIdentifier("mail_send")]
                    public static global::System.Drawing.Image MailSend(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("mail_send", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MapFinishFlag(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_finish_flag", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MapFinishFlag(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_finish_flag", size, scalingMode);
                    }
                    
                    /// <summary>"map_finish_flag"</summary>
                    [Attributes.IconFileNameIdentifier("map_finish_flag")]
                    public static global::System.Drawing.Image MapFinishFlag(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_finish_flag", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MapFinishFlagArrows(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_finish_flag_arrows", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MapFinishFlagArrows(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_finish_flag_arrows", size, scalingMode);
                    }
                    
                    /// <summary>"map_finish_flag_arrows"</summary>
                    [Attributes.IconFileNameIdentifier("map_finish_flag_arrows")]
                    public static global::System.Drawing.Image MapFinishFlagArrows(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_finish_flag_arrows", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MapFinishFlagSearch(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_finish_flag_search", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MapFinishFlagSearch(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_finish_flag_search", size, scalingMode);
                    }
                    
                    /// <summary>"map_finish_flag_search"</summary>
                    [Attributes.IconFileNameIdentifier("map_finish_flag_search")]
                    public static global::System.Drawing.Image MapFinishFlagSearch(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_finish_flag_search", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MapMarker(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_marker", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MapMarker(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_marker", size, scalingMode);
                    }
                    
                    /// <summary>"map_marker"</summary>
                    [Attributes.IconFileNameIdentifier("map_marker")]
                    public static global::System.Drawing.Image MapMarker(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_marker", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MapMarkerArrows(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_marker_arrows", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MapMarkerArrows(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_marker_arrows", size, scalingMode);
                    }
                    
                    /// <summary>"map_marker_arrows"</summary>
                    [Attributes.IconFileNameIdentifier("map_marker_arrows")]
                    public static global::System.Drawing.Image MapMarkerArrows(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_marker_arrows", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MapMarkerSearch(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_marker_search", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MapMarkerSearch(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_marker_search", size, scalingMode);
                    }
                    
                    /// <summary>"map_marker_search"</summary>
                    [Attributes.IconFileNameIdentifier("map_marker_search")]
                    public static global::System.Drawing.Image MapMarkerSearch(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("map_marker_search", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MarkersBase(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("markers_base", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MarkersBase(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("markers_base", size, scalingMode);
                    }
                    
                    /// <summary>"markers_base"</summary>
                    [Attributes.IconFileNameIdentifier("markers_base")]
                    public static global::System.Drawing.Image MarkersBase(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("markers_base", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MarkersBoth(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("markers_both", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MarkersBoth(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("markers_both", size, scalingMode);
                    }
                    
                    /// <summary>"markers_both"</summary>
                    [Attributes.IconFileNameIdentifier("markers_both")]
                    public static global::System.Drawing.Image MarkersBoth(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("markers_both", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MarkersNone(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("markers_none", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MarkersNone(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("markers_none", size, scalingMode);
                    }
                    
                    /// <summary>"markers_none"</summary>
                    [Attributes.IconFileNameIdentifier("markers_none")]
                    public static global::System.Drawing.Image MarkersNone(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("markers_none", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MarkersValue(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("markers_value", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MarkersValue(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("markers_value", size, scalingMode);
                    }
                    
                    /// <summary>"markers_value"</summary>
                    [Attributes.IconFileNameIdentifier("markers_value")]
                    public static global::System.Drawing.Image MarkersValue(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("markers_value", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MarkerComment(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("marker_comment", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MarkerComment(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("marker_comment", size, scalingMode);
                    }
                    
                    /// <summary>"marker_comment"</summary>
                    [Attributes.IconFileNameIdentifier("marker_comment")]
                    public static global::System.Drawing.Image MarkerComment(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("marker_comment", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MarkerCommentRemove(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("marker_comment_remove", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MarkerCommentRemove(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("marker_comment_remove", size, scalingMode);
                    }
                    
                    /// <summary>"marker_comment_remove"</summary>
                    [Attributes.IconFileNameIdentifier("marker_comment_remove")]
                    public static global::System.Drawing.Image MarkerCommentRemove(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("marker_comment_remove", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MarkerMoveRed(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("marker_move_red", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MarkerMoveRed(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("marker_move_red", size, scalingMode);
                    }
                    
                    /// <summary>"marker_move_red"</summary>
                    [Attributes.IconFileNameIdentifier("marker_move_red")]
                    public static global::System.Drawing.Image MarkerMoveRed(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("marker_move_red", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image Merge(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("merge", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image Merge(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("merge", size, scalingMode);
                    }
                    
                    /// <summary>"merge"</summary>
                    [Attributes.IconFileNameIdentifier("merge")]
                    public static global::System.Drawing.Image Merge(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("merge", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MinusGreen(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("minus_green", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MinusGreen(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("minus_green", size, scalingMode);
                    }
                    
                    /// <summary>"minus_green"</summary>
                    [Attributes.IconFileNameIdentifier("minus_green")]
                    public static global::System.Drawing.Image MinusGreen(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("minus_green", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image ModuleDecoderSniffer(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("module_decoder_sniffer", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image ModuleDecoderSniffer(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("module_decoder_sniffer", size, scalingMode);
                    }
                    
                    /// <summary>"module_decoder_sniffer"</summary>
                    [Attributes.IconFileNameIdentifier("module_decoder_sniffer")]
                    public static global::System.Drawing.Image ModuleDecoderSniffer(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("module_decoder_sniffer", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image ModuleSignalMapperConnectionGrey(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("module_signal_mapper_connection_grey", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image ModuleSignalMapperConnectionGrey(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("module_signal_mapper_connection_grey", size, scalingMode);
                    }
                    
                    /// <summary>"module_signal_mapper_connection_grey"</summary>
                    [Attributes.IconFileNameIdentifier("module_signal_mapper_connection_grey")]
                    public static global::System.Drawing.Image ModuleSignalMapperConnectionGrey(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("module_signal_mapper_connection_grey", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image ModuleSniffer(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("module_sniffer", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image ModuleSniffer(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("module_sniffer", size, scalingMode);
                    }
                    
                    /// <summary>"module_sniffer"</summary>
                    [Attributes.IconFileNameIdentifier("module_sniffer")]
                    public static global::System.Drawing.Image ModuleSniffer(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("module_sniffer", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image Monitor(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("monitor", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image Monitor(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("monitor", size, scalingMode);
                    }
                    
                    /// <summary>"monitor"</summary>
                    [Attributes.IconFileNameIdentifier("monitor")]
                    public static global::System.Drawing.Image Monitor(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("monitor", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MonitorFilledBlue(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("monitor_filled_blue", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MonitorFilledBlue(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("monitor_filled_blue", size, scalingMode);
                    }
                    
                    /// <summary>"monitor_filled_blue"</summary>
                    [Attributes.IconFileNameIdentifier("monitor_filled_blue")]
                    public static global::System.Drawing.Image MonitorFilledBlue(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("monitor_filled_blue", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MonitorNumberOneFilledBlue(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("monitor_number_one_filled_blue", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MonitorNumberOneFilledBlue(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("monitor_number_one_filled_blue", size, scalingMode);
                    }
                    
                    /// <summary>"monitor_number_one_filled_blue"</summary>
                    [Attributes.IconFileNameIdentifier("monitor_number_one_filled_blue")]
                    public static global::System.Drawing.Image MonitorNumberOneFilledBlue(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("monitor_number_one_filled_blue", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MonitorSignal(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("monitor_signal", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MonitorSignal(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("monitor_signal", size, scalingMode);
                    }
                    
                    /// <summary>"monitor_signal"</summary>
                    [Attributes.IconFileNameIdentifier("monitor_signal")]
                    public static global::System.Drawing.Image MonitorSignal(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("monitor_signal", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image Movie(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image Movie(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie", size, scalingMode);
                    }
                    
                    /// <summary>"movie"</summary>
                    [Attributes.IconFileNameIdentifier("movie")]
                    public static global::System.Drawing.Image Movie(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MovieCheck(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_check", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MovieCheck(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_check", size, scalingMode);
                    }
                    
                    /// <summary>"movie_check"</summary>
                    [Attributes.IconFileNameIdentifier("movie_check")]
                    public static global::System.Drawing.Image MovieCheck(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_check", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MovieCross(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_cross", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MovieCross(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_cross", size, scalingMode);
                    }
                    
                    /// <summary>"movie_cross"</summary>
                    [Attributes.IconFileNameIdentifier("movie_cross")]
                    public static global::System.Drawing.Image MovieCross(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_cross", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MovieFilledGreenArrowLeft(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_arrow_left", size, MiraToScalingModes.NearestAvailableSize);
                    }
                    
                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the passed scaling mode.</summary>
                    public static global::System.Drawing.Image MovieFilledGreenArrowLeft(int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_arrow_left", size, scalingMode);
                    }
                    
                    /// <summary>"movie_filled_green_arrow_left"</summary>
                    [Attributes.IconFileNameIdentifier("movie_filled_green_arrow_left")]
                    public static global::System.Drawing.Image MovieFilledGreenArrowLeft(MiraToStandardResolutions standardResolution)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_arrow_left", (int)standardResolution, MiraToScalingModes.NearestAvailableSize);
                    }

                    /// <summary>Returns an icon with width and height equal to the passed value.
                    /// If no icon with the exact size is available, the conversion to the desired size uses the <see cref="MiraToScalingModes.NearestAvailableSize"/> method by default.</summary>
                    public static global::System.Drawing.Image MovieFilledGreenArrowRight(int size = 16)
                    {
                        return AssemblyStreamHelper.GetGuiImage("movie_filled_green_arrow_right", size, MiraToScalingModes.NearestAvailableSize);
                    }
                }/* END Images */
            }/* END All */
        }/* END Gui */
    }/* END Icons */
}/* namespace */
