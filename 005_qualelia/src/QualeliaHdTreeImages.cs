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
                /// GUI icons for the qualeliaHD tree
                /// </summary>
                public static class QualeliaHdTreeImages
                {
                    #region Images

                    /// <summary>
                    /// Image index for TimeBased Store
                    /// </summary>
  	                public const int StoreTime            =  0;
                    /// <summary>
                    /// Image index for tEventBased Store
                    /// </summary>
  	                public const int StoreEvent           =  1;
                    /// <summary>
                    /// Image index for LengthBased Store
                    /// </summary>
  	                public const int StoreLength          =  2;
                    /// <summary>
                    /// Image index for EventAndTimeBased Store
                    /// </summary>
  	                public const int StoreAlarmEvent      =  3;
                    /// <summary>
                    /// Image index for Diagnostic Store
                    /// </summary>
  	                public const int Diagnostic           =  4;
                    /// <summary>
                    /// Image index for an analog signal node
                    /// </summary>
  	                public const int Analog               =  5;
                    /// <summary>
                    /// Image index for a digital signal node
                    /// </summary>
  	                public const int Digital              =  6;
                    /// <summary>
                    /// Image index for a text signal node
                    /// </summary>
  	                public const int Text                 =  7;
                    /// <summary>
                    /// Image index for an event signal node
                    /// </summary>
  	                public const int Event                =  8;
                    /// <summary>
                    /// Image index for an Camera signal node
                    /// </summary>
  	                public const int Camera               =  9;
                    /// <summary>
                    /// Image index for an EventAnnotation signal node
                    /// </summary>
  	                public const int EventAnnotation      = 10;
                    /// <summary>
                    /// Image index for an Annotation signal node
                    /// </summary>
  	                public const int Annotation           = 11;
                    /// <summary>
                    /// Image index for a module node
                    /// </summary>
  	                public const int Module               = 12;
                    /// <summary>
                    /// Image index for a Vector2D signal node
                    /// </summary>
                    public const int Vector2D             = 13;
                    /// <summary>
                    /// Image index for a generic folder node
                    /// </summary>
                    public const int Folder               = 14;
                    /// <summary>
                    /// Image index for a Location folder node
                    /// </summary>
                    public const int Location             = 15;
                    /// <summary>
                    /// Image index for a Group folder node
                    /// </summary>
                    public const int Group                = 18;
                    /// <summary>
                    /// Image index for a backup TimeBased Store
                    /// </summary>
  	                public const int BackupStoreTime      = 19;
                    /// <summary>
                    /// Image index for a backup LengthBased Store
                    /// </summary>
  	                public const int BackupStoreLength    = 21;
                    /// <summary>
                    /// Image index for the start of a scheduled backup
                    /// </summary>
  	                public const int BackupStart          = 23;
                    /// <summary>
                    /// Image index for the end of a scheduled backup
                    /// </summary>
  	                public const int BackupStop           = 24;
                    /// <summary>
                    /// Image index for a dat file
                    /// </summary>
  	                public const int DatFile              = 25;
                    /// <summary>
                    /// Image index for a key-value header file
                    /// </summary>
  	                public const int InfoHeader           = 26;
                    /// <summary>
                    /// Image index for a key-value field file
                    /// </summary>
  	                public const int InfoField            = 27;
                    /// <summary>
                    /// Image index for an asterisk icon
                    /// </summary>
                    public const int Asterisk             = 28;
                    /// <summary>
                    /// Image index for a disabled TimeBased store
                    /// </summary>
  	                public const int DisabledStoreTime    = 29;
                    /// <summary>
                    /// Image index for a disable Event Based store
                    /// </summary>
  	                public const int DisabledStoreEvent   = 30;
                    /// <summary>
                    /// Image index for a disabled Length Based store
                    /// </summary>
  	                public const int DisabledStoreLength  = 31;
                    /// <summary>
                    /// Image index for a disabled Event Time Based store
                    /// </summary>
  	                public const int DisabledStoreAlarmEvent = 32;
                    /// <summary>
                    /// Image index for an inactive event signal
                    /// </summary>
                    public const int EventSignalInactive  = 33;
                    /// <summary>
                    /// Image index for a store being in an unknown state
                    /// </summary>
  	                public const int StoreUnknown         = 34;
                    /// <summary>
                    /// Image index for an alarm signal node
                    /// </summary>
                    public const int AlarmSignal          = 35;
                    /// <summary>
                    /// Image index for an TimePeriod substore
                    /// </summary>
                    public const int SubstoreTimePeriod   = 36;
                    #endregion

                    /// <summary>
                    /// The image of this collection
                    /// </summary>
                    public static Image Image => AssemblyStreamHelper.GetGuiImageStrip("qualelia_hd_tree_images");
                }
            }
        }
    }
}
