/*
 * Provides a WCF client for a remote server-browse service, together with the data contracts its
 * calls return. The service lists drives, directories and files and reports storage figures.
 * CCServerBrowseClient shares one static binding and endpoint template across instances and passes
 * each interface call straight to the channel. Dispose closes the client through SafeClose.
 * ServerDriveInfo snapshots a DriveInfo on the server side, ServerFileInfo adds display text for
 * size and date, and StorageUtils supplies unit choices and fallback defaults for storage
 * settings.
 */
using System;
using System.IO;
using System.Text;
using System.ServiceModel;
using System.Xml;
using qualelia.Logging;
using System.Collections.Generic;

namespace qualelia.CaptureCAM
{
    public class CCServerBrowseClient : System.ServiceModel.ClientBase<ICCServerBrowse>, ICCServerBrowse, System.IDisposable
    {
        public static NetTcpBinding binding;
        public static string endpoint;
        static CCServerBrowseClient()
        {
            binding = new NetTcpBinding(SecurityMode.None, false);
            binding.OpenTimeout = TimeSpan.FromSeconds(5.0);
            binding.CloseTimeout = TimeSpan.FromSeconds(5.0);
            // Replies must arrive within 60 s, but a send may take 600 s. Transfer mode is left at
            // the buffered default, where WCF requires MaxBufferSize to equal
            // MaxReceivedMessageSize, so both are set to 20 MB.
            binding.ReceiveTimeout = TimeSpan.FromSeconds(60.0);
            binding.SendTimeout = TimeSpan.FromSeconds(600.0);
            binding.MaxReceivedMessageSize = 20 * 1024 * 1024;//20mb
            binding.MaxBufferSize = 20 * 1024 * 1024;//20mb
            binding.MaxBufferPoolSize = 4 * 1024 * 1024;
            binding.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
            binding.MaxConnections = 100;
            // {0} is replaced by the host given to the address constructor, which defaults to
            // localhost.
            endpoint = "net.tcp://{0}:14809/CCServerBrowse";
        }

        public CCServerBrowseClient()
            :this("localhost")
        { }

        public CCServerBrowseClient(string address)
            :base(binding, new EndpointAddress(string.Format(endpoint, address)))
        { }

        public void SafeClose()
        {
            try
            {
                // Faulted channels are aborted instead of closed, and a failing Close also ends in
                // Abort. Only unexpected exception types are logged.
                if (InnerChannel.State != CommunicationState.Faulted)
                    InnerChannel.Close();
                else
                    InnerChannel.Abort();
            }
            catch (CommunicationException) 
            {
                InnerChannel.Abort();
            }
            catch (TimeoutException)
            {
                InnerChannel.Abort();
            }
            catch (Exception ex)
            {
                InnerChannel.Abort();
                qualeliaLogger.DebugFormat("Unexpected exception in CCServerBrowseClient::SafeClose: {0}", ex);
            }
        }

        #region Dispose
        public void Dispose()
        {
            SafeClose();
        }
        #endregion

        #region ICCServerBrowse Members

        /// <summary>
        /// Each member hands its arguments straight to the proxy channel, so service and transport
        /// exceptions reach the caller unchanged.
        /// </summary>
        public List<ServerDriveInfo> GetDrives()
        {
            return Channel.GetDrives();
        }

        public List<string> GetDirectories(string path)
        {
            return Channel.GetDirectories(path);
        }

        public List<ServerFileInfo> GetFilesInFolder(string path, string searchPattern)
        {
            return Channel.GetFilesInFolder(path,  searchPattern);
        }

        public bool DirExists(string path)
        {
            return Channel.DirExists(path);
        }

        public ServerStorageInfo GetStorageInfo(string location)
        {
            return Channel.GetStorageInfo(location);
        }

        public VideoStorageInfo GetVideoStorageInfo(string location)
        {
            return Channel.GetVideoStorageInfo(location);
        }

        #endregion
    }

    /// <summary>
    /// DataContractSerializer fills members through their private setters and does not run the
    /// constructor on deserialization, so clients receive exactly the values the server captured.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class ServerDriveInfo
    {
        [System.Runtime.Serialization.DataMember]
        public System.IO.DriveType Type { get; private set; }
        [System.Runtime.Serialization.DataMember]
        public bool IsReady { get; private set; }
        [System.Runtime.Serialization.DataMember]
        public string Name { get; private set; }
        [System.Runtime.Serialization.DataMember]
        public string Root { get; private set; }
        [System.Runtime.Serialization.DataMember]
        public string VolumeLabel { get; private set; }
        [System.Runtime.Serialization.DataMember]
        public long TotalFreeSpace { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long TotalSize { get; set; }

        public ServerDriveInfo(DriveInfo inf)
        {
            // A null drive yields a record that is Unknown and not ready, with null strings and
            // zero sizes.
            if (inf == null)
            {
                Type = DriveType.Unknown;
                IsReady = false;
                return;
            }

            try
            {
                IsReady = inf.IsReady;
                Type = inf.DriveType;
                Name = inf.Name;
                var root = inf.RootDirectory;
                if (root != null)
                    Root = root.FullName;
                // Size, free space and label are read only for ready drives, because DriveInfo
                // throws an IOException for these on a drive that is not ready.
                if (IsReady)
                {
                    TotalSize = inf.TotalSize;
                    TotalFreeSpace = inf.TotalFreeSpace;
                    VolumeLabel = inf.VolumeLabel;
                }
            }
            catch (Exception tmp)
            {
                IsReady = false;
                qualeliaLogger.Log(tmp, "ServerDriveInfo ctor");
            }
        }

        public override string ToString()
        {

            var sb = new StringBuilder();
            sb.AppendFormat("IsReady = {0}\r\n", IsReady ? "YES": "NO");
            sb.AppendFormat("Type = {0}\r\n", Type.ToString());
            sb.AppendFormat("Name = <<{0}>>\r\n", Name);
            sb.AppendFormat("Root = <<{0}>>\r\n", Root);
            sb.AppendFormat("VolumeLabel = <<{0}>>\r\n", VolumeLabel);
            sb.AppendFormat("TotalFreeSpace = {0}\r\n", TotalFreeSpace);
            sb.AppendFormat("TotalSize = {0}\r\n", TotalSize);
            return sb.ToString();

        }
    }

    [System.Runtime.Serialization.DataContract]
    public class ServerFileInfo
    {
        [System.Runtime.Serialization.DataMember]
        public string FileName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string FilePath { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime LastModifiedDateUtc { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long FileSize { get; set; }
        [System.Runtime.Serialization.DataMember]
        public byte[] FileIcon { get; set; }

        /// <summary>
        /// Divides by 1024 while the value exceeds 1024, truncating at each step. For example,
        /// 5,000,000 bytes becomes 4882 and then 4, shown as "4 Mb". Exactly 1024 stays "1024
        /// bytes" because the test is strictly greater.
        /// </summary>
        public string FileSizeText
        {
            get
            {
                long fileSizeFormat = FileSize;
                int index = 0;

                string[] fileSizeNames = new string[] { "bytes", "Kb", "Mb", "Gb", "Tb" };

                while (index < fileSizeNames.Length && fileSizeFormat > 1024)
                {
                    fileSizeFormat /= 1024;
                    ++index;
                }

                // Clamps the unit name to Tb if the loop advanced through all five names.
                string fileSize = (index >= fileSizeNames.Length) ? fileSizeNames[fileSizeNames.Length - 1]
                            : fileSizeNames[index];

                return string.Format("{0} {1}", fileSizeFormat, fileSize);
            }
        }

        public string LastModifiedDate
        {
            get
            {
                return Utility.Formats.FormatDateUtc(LastModifiedDateUtc);
            }
        }
    }

    [System.Runtime.Serialization.DataContract]
    public class ServerStorageInfo
    {
        /// <summary>
        /// Explicit names and Order fix the wire element names and their sequence regardless of how
        /// the properties are declared.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "FreeBytesAvailable", Order = 0)]
        public UInt64 FreeBytesAvailable { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "TotalBytesAvailable", Order = 1)]
        public UInt64 TotalBytesAvailable { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "TotalFreeBytes", Order = 2)]
        public UInt64 TotalFreeBytes { get; set; }
    }
    [System.Runtime.Serialization.DataContract]
    public class VideoStorageInfo
    {
        [System.Runtime.Serialization.DataMember(Name = "VideoStorageBytes", Order = 0)]
        public UInt64 VideoStorageBytes { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "VideoStorageFiles", Order = 1)]
        public UInt64 VideoStorageFiles { get; set; }
    }

    public static class StorageUtils
    {
        /// <summary>
        /// V4 devices may choose percent, MB or GB, while any other device is limited to percent.
        /// Each call builds a new dictionary, so callers can modify the result without affecting
        /// other callers.
        /// </summary>
        public static Dictionary<StorageDataUnit, string> GetUnits(bool isV4)
        {
            if (isV4)
                return new Dictionary<StorageDataUnit, string>(){
                    { StorageDataUnit.Pct, "%" },
                    { StorageDataUnit.MB, "MB"},
                    { StorageDataUnit.GB, "GB"}};

            return new Dictionary<StorageDataUnit, string>(){
                    { StorageDataUnit.Pct, "%" }};
		}

		/// <summary>
		/// Both fallback pairs use percent, the only unit GetUnits offers for non-V4 devices, so
		/// the fallbacks are valid either way.
		/// </summary>
		public static readonly double DefaultVolumeSizeFallback = 1;
		public static readonly StorageDataUnit DefaultVolumeUnitFallback = StorageDataUnit.Pct;

		public static readonly double DefaultProtectedSizeFallback = 75;
		public static readonly StorageDataUnit DefaultProtectedUnitFallback = StorageDataUnit.Pct;
	}
}
