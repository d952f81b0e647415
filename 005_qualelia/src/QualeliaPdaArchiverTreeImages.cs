using System.Drawing;
namespace qualelia
{
    /// <summary>
    /// Icons for GUI purposes
    /// </summary>
    public static partial class Icons
    {
        /// <summary>
        /// Icons for GUI purposes
        /// </summary>
        public static partial class Gui
        {
            /// <summary>
            /// GUI icon strips
            /// </summary>
            public static partial class Strips
            {
                /// <summary>
                /// GUI icons for qualeliaPDA
                /// </summary>
                public static class QualeliaPdaArchiverTreeImages
                {
                    #region Overlays

                    /// <summary>
                    /// Image index for no overlay image
                    /// </summary>
                    public const int OverlayNone = -1;
                    /// <summary>
                    /// Image index for new overlay image
                    /// </summary>
                    public const int OverlayNew = 0;
                    /// <summary>
                    /// Image index for disabled overlay image
                    /// </summary>
                    public const int OverlayInactive = 1;
                    /// <summary>
                    /// Image index for lock overlay image
                    /// </summary>
                    public const int OverlayLocked = 2;
                    /// <summary>
                    /// Image index for warning overlay image
                    /// </summary>
                    public const int OverlayWarning = 3;
                    /// <summary>
                    /// Image index for time overlay image
                    /// </summary>
                    public const int OverlayTime = 4;

                    #endregion

                    #region Images

                    /// <summary>
                    /// Image index for the recorder image
                    /// </summary>
                    public const int RecorderActive = 5;
                    /// <summary>
                    /// Image index for the signal image (when the recorder is off)
                    /// </summary>
                    public const int RecorderLevelSignals = 6;
                    /// <summary>
                    /// Image index for the mode image (when the recorder is off)
                    /// </summary>
                    public const int RecorderLevelMode = 7;
                    /// <summary>
                    /// Image index for the disk folder image (when the recorder is off)
                    /// </summary>
                    public const int RecorderLevelFiles = 8;
                    /// <summary>
                    /// Image index for the profiles image (when the recorder is off)
                    /// </summary>
                    public const int RecorderProfiles = 9;
                    /// <summary>
                    /// Image index for the Technology image (when the recorder is off)
                    /// </summary>
                    public const int RecorderLevelTechno = 10;
                    /// <summary>
                    /// Image index for the recycle bin image (when the recorder is off)
                    /// </summary>
                    public const int RecorderLevelCleanup = 11;
                    /// <summary>
                    /// Image index for the post notify folder image (when the recorder is off)
                    /// </summary>
                    public const int RecorderLevelPostProc = 12;

                    /// <summary>
                    /// Image index for the AddStore image
                    /// </summary>
                    public const int RecorderAdd = 13;
                    /// <summary>
                    /// Image index for the RemoveStore image
                    /// </summary>
                    public const int RecorderRemove = 14;

                    /// <summary>
                    /// Image index for the recorder page image
                    /// </summary>
                    public const int RecorderLevel = 15;
                    /// <summary>
                    /// Image index for the qdr page image
                    /// </summary>
                    public const int RecorderQDRLevel = 16;
                    /// <summary>
                    /// Image index for the mls page image
                    /// </summary>
                    public const int RecorderQDRLevelMLS = 17;
                    /// <summary>
                    /// Image index for the shears page image
                    /// </summary>
                    public const int RecorderQDRLevelShear = 18;
                    /// <summary>
                    /// Image index for the ml page image
                    /// </summary>
                    public const int RecorderQDRLevelML = 19;
                    /// <summary>
                    /// Image index for the multi line page image
                    /// </summary>
                    public const int RecorderQDRLevelAddML = 20;
                    /// <summary>
                    /// Image index for the multi line offset page image
                    /// </summary>
                    public const int RecorderQDRLevelMLOffset = 21;
                    /// <summary>
                    /// Image index for the welder page image
                    /// </summary>
                    public const int RecorderQDRLevelWelder = 22;
                    /// <summary>
                    /// Image index for the pre welder page image
                    /// </summary>
                    public const int RecorderQDRLevelPreWelder = 23;
                    /// <summary>
                    /// Image index for the start detection trigger page image
                    /// </summary>
                    public const int RecorderLevelStartTriggerPool = 24;
                    /// <summary>
                    /// Image index for the stop detection trigger page image
                    /// </summary>
                    public const int RecorderLevelStopTriggerPool = 25;
                    /// <summary>
                    /// Image index for the advanced TimeBased page image
                    /// </summary>
                    public const int RecorderLevelAdvanced = 26;
                    /// <summary>
                    /// Image index for the video page image
                    /// </summary>
                    public const int RecorderLevelVideo = 27;

                    /// <summary>
                    /// Image index for the qualeliaHD TimeBased page image
                    /// </summary>
                    public const int RecorderHDTimeLevel = 28;
                    /// <summary>
                    /// Image index for the qualeliaHD Event based page image
                    /// </summary>
                    public const int RecorderHDEventLevel = 29;
                    /// <summary>
                    /// Image index for an qualeliaHD Events
                    /// </summary>
                    public const int RecorderHDEvents = 30;
                    /// <summary>
                    /// Image index for an qualeliaHD Events
                    /// </summary>
                    public const int RecorderHDEvent = 31;
                    /// <summary>
                    /// Image index for the qualeliaHD Events folder
                    /// </summary>
                    public const int RecorderHDEventFolder = 32;

                    /// <summary>
                    /// Image index for the image preferences
                    /// </summary>
                    public const int RecorderLevelImage = 33;
                    /// <summary>
                    /// Image index for the datastore previlige diagnostic
                    /// </summary>
                    public const int RecorderDiag = 34;
                    /// <summary>
                    /// Image index for the not connected
                    /// </summary>
                    public const int RecorderNotConnected = 35;
                    /// <summary>
                    /// Image index for the ProductFile folder
                    /// </summary>
                    public const int RecorderProductFile = 36;
                    /// <summary>
                    /// Image index for the Analyzer
                    /// </summary>
                    public const int RecorderAnalyzer = 36;
                    /// <summary>
                    /// Image index for the trigger icon
                    /// </summary>
                    public const int RecorderTrigger = 37;
                    /// <summary>
                    /// Image index for the recording icon
                    /// </summary>
                    public const int RecorderRecording = 38;
                    /// <summary>
                    /// Image index for the stopped icon
                    /// </summary>
                    public const int RecorderStopped = 39;
                    /// <summary>
                    /// Image index for the post recording icon
                    /// </summary>
                    public const int RecorderPost = 40;
                    /// <summary>
                    /// Image index for the paused trigger icon
                    /// </summary>
                    public const int RecorderPausedTrigger = 41;
                    /// <summary>
                    /// Image index for the paused icon
                    /// </summary>
                    public const int RecorderPausedRecording = 42;
                    /// <summary>
                    /// Image index for the post paused recording icon
                    /// </summary>
                    public const int RecorderPausedPost = 43;

                    /// <summary>
                    /// Image index for the qualeliaHD LengthBased page image
                    /// </summary>
                    public const int RecorderHDLengthLevel = 44;

                    /// <summary>
                    /// Image index for the qualeliaDB time store page image
                    /// </summary>
                    public const int RecorderDBTimeLevel = 45;

                    /// <summary>
                    /// Image index for performance icon
                    /// </summary>
                    public const int RecorderPerformance = 46;

                    /// <summary>
                    /// Image index for QDR Reversing level
                    /// </summary>
                    public const int RecorderQdrLevelReversing = 47;

                    /// <summary>
                    /// Image index for Kafka time level
                    /// </summary>
                    public const int RecorderKafkaTimeLevel = 48;

                    /// <summary>
                    /// Image index for Mqtt Output Topics
                    /// </summary>
                    public const int RecorderMqttTimeTopics = 49;

                    /// <summary>
                    /// Image index for Mindsphere Output Topics
                    /// </summary>
                    public const int RecorderMindSphereTimeTopics = 49;

                    /// <summary>
                    /// Image index for Kafka Output Topics
                    /// </summary>
                    public const int RecorderKafkaTimeTopics = 49;

                    /// <summary>
                    /// Image index for Mindsphere time level
                    /// </summary>
                    public const int RecorderMindSphereTimeLevel = 50;

                    /// <summary>
                    /// Image index for Mqtt time level
                    /// </summary>
                    public const int RecorderMqttTimeLevel = 52;

                    /// <summary>
                    /// Image index for QDR Dividing level
                    /// </summary>
                    public const int RecorderQDRLevelDividing = 51;

                    /// <summary>
                    /// Image index for Stop prevention (repeated start) level
                    /// </summary>
                    public const int RecorderStopPrevention = 53;

                    /// <summary>
                    /// Image index for Disabled Stop prevention (repeated start) level
                    /// </summary>
                    public const int RecorderStopPreventionDisabled = 54;

                    /// <summary>
                    /// Image index for Info Buffer Level
                    /// </summary>
                    public const int FileBuffer = 55;

                    /// <summary>
                    /// Image index for Certificate icon
                    /// </summary>
                    public const int Certificates = 56;

                    /// <summary>
                    /// Image index for an qualeliaHD dynamic event
                    /// </summary>
                    public const int RecorderHDDynEvent = 57;
 
                    /// <summary>
                    /// Image index for Influx icon
                    /// </summary>
                    public const int RecorderInfluxTimeLevel = 58;

                    /// <summary>
                    /// Image index for the HDTimePeriod page image
                    /// </summary>
                    public const int RecorderHDTimePeriodLevel = 59;

                    /// <summary>
                    /// Image index for qualeliaHD .hdq file
                    /// </summary>
                    public const int RecorderHdqFile = 60;

                    #endregion

                    /// <summary>
                    /// The image of this collection
                    /// </summary>
                    public static Image Image => AssemblyStreamHelper.GetGuiImageStrip("qualelia_pda_archiver_tree_images");
                }
            }
        }
    }
}
