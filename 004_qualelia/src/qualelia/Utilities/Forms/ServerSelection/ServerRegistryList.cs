using System;
using System.Collections.Generic;
using qualelia.Utilities.Discovery;
using qualelia.Utilities.Interfaces;

namespace qualelia.Utilities.Forms.ServerSelection
{
    /// <summary>
    /// One saved server: name, port and the UTC ticks of the last connection, as read from text.
    /// </summary>
    public class ServerItem
    {
        public ServerItem(string serverName, string port, string lastUtcTicks)
        {
            ServerName = serverName;
            // A port that is not a number becomes -1, a time that is not a number
            // Int64.MinValue (never connected).
            Port = int.TryParse(port, out int p) ? p : -1;
            LastUTCTime = long.TryParse(lastUtcTicks, out long t) ? t : Int64.MinValue;
        }

        public string ServerName { get; }
        public int Port { get; set; }
        public long LastUTCTime { get; }
    }

    /// <summary>
    /// Keeps the favorite and the recent servers per software in the profiler section
    /// ServerList\&lt;software&gt;\Favorites or \History: Count, then Server&lt;i&gt;, Port&lt;i&gt;, LastUTCTime&lt;i&gt;.
    /// </summary>
    public static class ServerRegistryList
    {
        private static string Section(qualeliaSoftware software, ServerListType type)
        {
            return "ServerList\\" + software.ToString() + (type == ServerListType.Favorite ? "\\Favorites" : "\\History");
        }

        public static void Save(IProfiler profiler, qualeliaSoftware software, ServerListType type, List<ServerItem> items)
        {
            string section = Section(software, type);
            profiler.Delete(section);
            profiler.WriteProfileInt(section, "Count", items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                profiler.WriteProfileString(section, "Server" + i, items[i].ServerName);
                profiler.WriteProfileString(section, "Port" + i, items[i].Port.ToString());
                profiler.WriteProfileString(section, "LastUTCTime" + i, items[i].LastUTCTime.ToString());
            }
        }

        /// <summary>
        /// Items without a name are skipped; a port below 0 becomes defaultPort.
        /// </summary>
        public static List<ServerItem> Load(IProfiler profiler, qualeliaSoftware software, ServerListType type, int defaultPort)
        {
            string section = Section(software, type);
            var items = new List<ServerItem>();
            int count = profiler.ReadProfileInt(section, "Count", 0);
            for (int i = 0; i < count; i++)
            {
                var item = new ServerItem(profiler.ReadProfileString(section, "Server" + i, ""),
                    profiler.ReadProfileString(section, "Port" + i, ""),
                    profiler.ReadProfileString(section, "LastUTCTime" + i, ""));
                if (string.IsNullOrEmpty(item.ServerName))
                    continue;
                if (item.Port < 0)
                    item.Port = defaultPort;
                items.Add(item);
            }
            return items;
        }
    }
}
