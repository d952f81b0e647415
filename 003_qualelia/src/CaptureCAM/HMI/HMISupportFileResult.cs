/*
 * Serializable result of a support file request, carrying status, file, size, error and status
 * text, progress and request ID.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace qualelia.CaptureCAM.HMI
{
    [Obfuscation]
    [Serializable]
    public class HMISupportFileResult
    {
        /// <summary>
        /// Defaults are Status Error, RequestId -1, FileSize and Progress 0, and empty strings.
        /// </summary>
        public HMISupportFileResult()
        {
            Status = HMISupportFileStatus.Error;
            File = string.Empty;
            FileSize = 0;
            ErrorMessage = string.Empty;
            StatusMessage = string.Empty;
            Progress = 0;
            RequestId = -1;
        }

        public int status;
        public HMISupportFileStatus Status
        {
            get => (HMISupportFileStatus) status;
            set => status = (int)value;
        }
        public string File;

        /// <summary>
        /// OptionalField lets serialized data that lacks this field still deserialize.
        /// </summary>
        [OptionalField]
        public long FileSize;

        public string ErrorMessage;

        [OptionalField]
        public int RequestId;

        [OptionalField]
        public string StatusMessage;

        [OptionalField]
        public int Progress;

        /// <summary>
        /// The constructor does not run during deserialization, so this supplies the same defaults
        /// for any optional fields that are absent.
        /// </summary>
        [OnDeserializing]
        internal void OnDeserializingMethod(StreamingContext context)
        {
            FileSize = 0;
            RequestId = -1;
            StatusMessage = string.Empty;
            Progress = 0;
        }
    }
}
