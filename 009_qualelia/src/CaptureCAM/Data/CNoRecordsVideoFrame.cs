/*
 * A video frame that marks a span without recordings and carries the reason in its data. The
 * recording constructor encodes the reason as a 4-byte integer. When a localized message exists,
 * the constructor appends a 4-byte byte count and the UTF-16 message. The load constructor sizes
 * an empty buffer for the caller to fill before calling ParseData, which decodes the same layout
 * back.
 */
using System;
using System.IO;
using System.Text;

namespace qualelia.CaptureCAM.Data
{
    public class CNoRecordsVideoFrame : CVideoFrame
    {
        public NoRecordsType NoRecType;
        public string ErrorMessage;

        public CNoRecordsVideoFrame(Int64 begin, Int64 end, NoRecordsType noRecordsType) :
            base(begin, end, FrameType.NoRecords)
        {
            NoRecType = noRecordsType;
            // NoData frames carry no reason code, so Data stays null unless a message is appended
            // below.
            if (noRecordsType != NoRecordsType.NoData)
            {
                DataSize = 4;
                MaxDataSize = 4;
                DataOffset = 0;
                Data = BitConverter.GetBytes((int)noRecordsType);
            }

            ErrorMessage = GetErrorMessage(noRecordsType);
            if (!string.IsNullOrEmpty(ErrorMessage))
            {
                byte[] msgBuffer = Encoding.Unicode.GetBytes(ErrorMessage);
                // The capacity is the exact final size: a reason code with a 10-character message
                // needs 4 + 4 + 20 = 28 bytes.
                using (MemoryStream ms = new MemoryStream(DataSize + 4 + msgBuffer.Length))
                {
                    using (var writer = new BinaryWriter(ms, Encoding.Unicode))
                    {
                        if (Data != null)
                            writer.Write(Data);
                        writer.Write(msgBuffer.Length);
                        writer.Write(msgBuffer);
                        writer.Flush();
                        // GetBuffer returns the stream's backing array, so MaxDataSize takes its
                        // full length while DataSize counts only the written bytes.
                        Data = ms.GetBuffer();
                        DataSize = (int)ms.Length;
                        MaxDataSize = Data.Length;
                    }
                }
            }
        }

        public CNoRecordsVideoFrame(int dataSize)//for load
            : base(dataSize)
        {
            Type = FrameType.NoRecords;
            NoRecType = NoRecordsType.NoData;
            ErrorMessage = null;
        }

        /// <summary>
        /// Checks lengths against Data.Length, not DataSize, and stops at the first field that does
        /// not fit, keeping whatever it has decoded so far.
        /// </summary>
        public void ParseData()
        {
            if (Data == null) return;
            if (Data.Length < 4) return;
            NoRecType = (NoRecordsType)BitConverter.ToInt32(Data, 0);
            ErrorMessage = GetErrorMessage(NoRecType);

            if (Data.Length < 8) return;
            var messageLen = BitConverter.ToInt32(Data, 4);
            if (Data.Length < 8 + messageLen) return;

            // The stored message is used only when the resource lookup for the code gives nothing.
            if (string.IsNullOrEmpty(ErrorMessage) && messageLen > 0)
            {
                try
                {
                    ErrorMessage = Encoding.Unicode.GetString(Data, 8, messageLen);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Returns null for any reason not listed, which leaves the frame without a stored message.
        /// </summary>
        public static string GetErrorMessage(NoRecordsType noRecordsType)
        {
            switch (noRecordsType)
            {
                case NoRecordsType.NoAccess:
                    return Utility.Properties.Resources.NoRecordType_NoAccess;

                case NoRecordsType.NoAccessPanic:
                    return Utility.Properties.Resources.NoRecordType_NoAccessPanic;

                case NoRecordsType.NoPrivacyMaskSupport:
                    return Utility.Properties.Resources.NoRecordType_NoPrivacyMaskSupport;

                case NoRecordsType.NoAccessSecondaryAccount:
                    return Utility.Properties.Resources.NoRecordType_NoAccessSecondaryAccount;

                default:
                    return null;
            }
        }
    }
}
