using System.Collections.Generic;
using qualelia.Utilities.Interfaces.Discovery;

namespace qualelia.Utilities.Forms.ServerSelection
{
    /// <summary>
    /// A feature that a server may offer: a tag and version to compare, and the text shown in the
    /// server list's tooltip.
    /// </summary>
    public class Feature
    {
        public Feature(string tag, string version, string text)
        {
            Tag = tag;
            Version = version;
            Text = text;
        }

        public string Tag { get; set; }
        public string Version { get; set; }
        public string Text { get; set; }
    }

    public delegate List<Feature> FeatureHandler(IQualeliaDiscoveryResponse response);
    public delegate List<string> StoreHandler(IQualeliaDiscoveryResponse response);
    public delegate bool UpdateHandler(int minClientVersion);
    public delegate void ConfigureStoresHandler(string server, int port, string store);
    public delegate void ConnectHandler(ConnectTask task, string server, string ip, int port, string user, string password, string store);

    public enum ConnectTask { Connect, Disconnect }

    public enum ConnectCaption { Connect, OK }

    /// <summary>
    /// Archive hides the picker's store row; Server keeps it.
    /// </summary>
    public enum PickerSubject { Server, Archive }

    public enum ServerListType { Favorite, History }
}
