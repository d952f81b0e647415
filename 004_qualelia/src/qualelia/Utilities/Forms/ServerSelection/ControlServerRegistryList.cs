/*
 * Shows a grid of servers built from two persisted lists, favorites and recent history, grouped
 * into a Favorite and a Recent section. Init loads both lists and merges them into one entries
 * list that is itself the grid's data source, so sorting that list and refreshing reorders the
 * rows. Favorite toggling comes from a star-column click, the star button or a context-menu item;
 * each path changes an entry's group, resorts, refreshes while keeping focus, and writes both
 * lists back. Saving uses the profiler and software that only Init sets, so Init must run before
 * any favorite change.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils.Menu;

using qualelia.Utilities.Discovery;
using qualelia.Utilities.Interfaces;
using qualelia.Utilities.Forms.Properties;
using qualelia.Utilities.Forms;

namespace qualelia.Utilities.Forms.ServerSelection
{
    public partial class ControlServerRegistryList : UserControl
    {
        /// <summary>
        /// SortEntries compares these values directly, so Favorite (1) sorts before Recent (2); the
        /// grid's group column also sorts on this Group field.
        /// </summary>
        private enum EntryGroup
        {
            Invalid = 0,
            Favorite,
            Recent,
        }

        /// <summary>
        /// One grid row: a server and port with its group, default flag and last connection time.
        /// Equality looks only at server and port, case-sensitively; the case-insensitive lookups
        /// go through GetEntry instead.
        /// </summary>
        [System.Reflection.Obfuscation]
        private class Entry : IEquatable<Entry>
        {
            public Entry(EntryGroup group, bool bDefault, Int64 lastConnectionTime, string server, bool bLocalHost, int port)
            {
                this.group = group;
                this.lastConnectionTime = lastConnectionTime;
                this.port = port;
                this.server = server;
                this.bLocalHost = bLocalHost;
                this.bDefault = bDefault;

                // A tick count of 0 or less, or above MaxValue.Ticks (for example Int64.MinValue
                // or int.MinValue), becomes DateTime.MinValue, which the date editor's NullDate
                // shows as empty text.
                if (lastConnectionTime > DateTime.MinValue.Ticks && lastConnectionTime <= DateTime.MaxValue.Ticks)
                    this.localLastConnectionTime = new DateTime(lastConnectionTime, DateTimeKind.Utc).ToLocalTime();
                else
                    localLastConnectionTime = DateTime.MinValue;
            }

            /// <summary>
            /// True unless the stored time is exactly Int64.MinValue.
            /// </summary>
            public bool EverConnected => lastConnectionTime != Int64.MinValue;

            public bool Default
            {
                get => this.bDefault;
                set => this.bDefault = value;
            }
            public string Server
            {
                get => this.server;
            }
            public bool LocalHost
            {
                get => this.bLocalHost;
            }
            public int Port
            {
                get => this.port;
            }
            /// <summary>
            /// Example: server "PC1" flagged localhost, port 8080, default set gives "PC1
            /// (localhost):8080 (" + Resources.Default + ")"; a port of 0 or less drops the ":port"
            /// part. This text is also the last sort key.
            /// </summary>
            public string ServerAndPort
            {
                get
                {
                    string s;
                    if (bLocalHost)
                        s = Server + " (localhost)";
                    else
                        s = Server;
                    if (port > 0)
                        s = string.Format("{0}:{1}", s, port);
                    if (bDefault)
                        s = s + " (" + Resources.Default + ")";
                    return s;
                }
            }
            public EntryGroup Group
            {
                get => group;
                set => group = value;
            }
            /// <summary>
            /// Text shown in the group column; an Invalid group shows an empty string.
            /// </summary>
            public string GroupText
            {
                get
                {
                    switch (group)
                    {
                        case EntryGroup.Favorite:
                            return Resources.Favorite;
                        case EntryGroup.Recent:
                            return Resources.Recent;
                    }
                    return string.Empty;
                }
            }
            public bool Favorite
            {
                get => group == EntryGroup.Favorite;
            }

            public Int64 LastConnectionTime
            {
                get => lastConnectionTime;
            }
            public DateTime LastConnection
            {
                get => localLastConnectionTime;
            }

            private string server;
            private int port;
            private EntryGroup group;
            private Int64 lastConnectionTime;
            private DateTime localLastConnectionTime;
            bool bLocalHost;
            private bool bDefault;

            #region IEquatable<Entry> Members

            /// <summary>
            /// Group, times and flags are ignored here, and List.IndexOf and Remove on entries use
            /// this method, so they match the first entry with the same server and port.
            /// </summary>
            public bool Equals(Entry other)
            {
                return server == other.server && port == other.port;
            }

            #endregion
        }

        /// <summary>
        /// Bound directly as gridControl.DataSource; row handles are derived from indexes in this
        /// list via GetRowHandle.
        /// </summary>
        private List<Entry> entries;

        // needed to recognize the default server and to be able to remove it from list
        private string defaultServer = null;
        /// <summary>
        /// -1 means no default has been set yet; IsDefault compares ports against it.
        /// </summary>
        private int defaultPort = -1;

        IProfiler profiler;
        qualeliaSoftware software;


        public event EventHandler SelectionChanged = null;
        public event EventHandler SelectDoubleClick = null;
        public event EventHandler FavoritesChanged = null;

        /// <summary>
        /// Favorites get the star image and other rows a plain symbol. Dates use the current
        /// culture's short date plus long time, and a MinValue date shows as empty text.
        /// </summary>
        public ControlServerRegistryList()
        {
            InitializeComponent();

            repositoryItemButtonEditFavorite.Buttons[0].ImageOptions.Image = qualelia.Icons.Gui.All.Images.StarOrange(12, MiraToScalingModes.NearestAvailableSize);
            repositoryItemButtonEditNotFavorite.Buttons[0].ImageOptions.Image = qualelia.Icons.Gui.All.Images.Symbol(12, MiraToScalingModes.NearestAvailableSize);
            var dtfi = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
            repositoryItemDateEdit1.DisplayFormat.FormatString = dtfi.ShortDatePattern + " " + dtfi.LongTimePattern;
            repositoryItemDateEdit1.DisplayFormat.FormatType = FormatType.Custom;
            repositoryItemDateEdit1.NullDate = DateTime.MinValue;
            repositoryItemDateEdit1.NullText = String.Empty;

            entries = new List<Entry>();
            gridControl.DataSource = entries;
        }

        /// <summary>
        /// The defaultPort argument only goes to ServerRegistryList.Load; the defaultPort field
        /// stays unchanged, so Default flags computed while loading use whatever InitDefaultServer
        /// last set, and a later InitDefaultServer call recomputes them.
        /// </summary>
        public void Init(IProfiler profiler, qualeliaSoftware software, int defaultPort)
        {
            this.profiler = profiler;
            this.software = software;

            var favorites = ServerRegistryList.Load(profiler, software, ServerListType.Favorite, defaultPort);
            var recentHistory = ServerRegistryList.Load(profiler, software, ServerListType.History, defaultPort);
            LoadEntries(favorites, recentHistory);
            gridView.ExpandAllGroups();
        }

        /// <summary>
        /// Default changes the ServerAndPort text, which is the final sort key, so the list is
        /// resorted before the grid refreshes.
        /// </summary>
        public void InitDefaultServer(string server, int port)
        {
            defaultServer = server;
            defaultPort = port;

            foreach (Entry entry in entries)
                entry.Default = IsDefault(entry.Server, entry.Port);

            SortEntries(); // update resorting, because "Default" changes
            gridControl.RefreshDataSource();
            gridView.ExpandAllGroups();
        }

        /// <summary>
        /// Rebuilds both lists from the current order of entries; any non-favorite, including an
        /// Invalid group, goes to history. Port and tick time are stored as strings.
        /// </summary>
        private void SaveEntriesToRegistry()
        {
            var favorites = new List<ServerItem>();
            var history = new List<ServerItem>();

            foreach (Entry entry in entries)
            {
                ServerItem item = new ServerItem(entry.Server, entry.Port.ToString(), entry.LastConnectionTime.ToString());
                if (entry.Favorite)
                    favorites.Add(item);
                else
                    history.Add(item);
            }

            ServerRegistryList.Save(profiler, software, ServerListType.Favorite, favorites);
            ServerRegistryList.Save(profiler, software, ServerListType.History, history);
        }

        /// <summary>
        /// Favorites are added first, so a server in both lists stays a Favorite and its history
        /// copy is skipped. Duplicates are found by display name ignoring case, so "localhost" and
        /// this machine's name collapse into one row.
        /// </summary>
        private void LoadEntries(List<ServerItem> favorites, List<ServerItem> history)
        {
            entries.Clear();

            // first add all favorites
            foreach (ServerItem entry in favorites)
            {
                string displayName = GetDisplayNameOfServer(entry.ServerName);
                var existing = GetEntry(displayName, entry.Port);
                if (existing == null)
                {
                    existing = new Entry(EntryGroup.Favorite, IsDefault(entry), entry.LastUTCTime, displayName, IsLocalHost(entry.ServerName), entry.Port);
                    entries.Add(existing);
                }
            }
            foreach (ServerItem entry in history)
            {
                string displayName = GetDisplayNameOfServer(entry.ServerName);
                var existing = GetEntry(displayName, entry.Port);
                if (existing == null)
                {
                    existing = new Entry(EntryGroup.Recent, IsDefault(entry), entry.LastUTCTime, displayName, IsLocalHost(entry.ServerName), entry.Port);
                    entries.Add(existing);
                }
            }

            SortEntries();
            gridControl.RefreshDataSource();
        }

        private bool IsDefault(ServerItem item)
        {
            return IsDefault(item.ServerName, item.Port);
        }

        /// <summary>
        /// Matching ignores case. Example: default "localhost":5000 and server "PC1":5000 where PC1
        /// is this machine's name: the first test fails, but both sides pass IsLocalHost, so the
        /// result is true.
        /// </summary>
        private bool IsDefault(string server, int port)
        {
            if (server == null) return false;

            if (server.ToUpperInvariant() == this.defaultServer?.ToUpperInvariant() && port == this.defaultPort)
                return true;

            if (port == this.defaultPort && IsLocalHost(server) && IsLocalHost(this.defaultServer))
                return true;

            return false;
        }

        /// <summary>
        /// True for "localhost" or this machine's name, ignoring case; null gives false.
        /// </summary>
        private bool IsLocalHost(string server)
        {
            if (server == null) return false;
            return (server.ToUpperInvariant() == "LOCALHOST" || Environment.MachineName.ToUpperInvariant() == server.ToUpperInvariant());
        }

        /// <summary>
        /// Only the literal "localhost" (any case) is replaced with the machine name; a null server
        /// throws here.
        /// </summary>
        private string GetDisplayNameOfServer(string server)
        {
            if (server.ToUpperInvariant() == "LOCALHOST") 
                return Environment.MachineName;
            else
                return server;
        }

        /// <summary>
        /// Order: group ascending, then newest connection first, then a culture-sensitive
        /// comparison of the ServerAndPort text. Two favorites with equal times therefore fall back
        /// to alphabetical order.
        /// </summary>
        private void SortEntries()
        {
            entries.Sort((Entry x, Entry y) =>
            {
                int nGroupCompare = x.Group.CompareTo(y.Group);
                if (nGroupCompare != 0)
                    return nGroupCompare;

                // All favorites seem to have the same "last connect time". 
                // We like then to be sorted altphabetically 
                nGroupCompare = y.LastConnectionTime.CompareTo(x.LastConnectionTime);
                if (nGroupCompare != 0)
                    return nGroupCompare;

                return x.ServerAndPort.CompareTo(y.ServerAndPort);
            });
        }

        /// <summary>
        /// Focus is restored by looking up focusedEntry's new index after the resort, or cleared if
        /// there is none. The updated entry's row is then scrolled into view; when updatedEntry is
        /// null nothing is scrolled.
        /// </summary>
        private void RefreshGridView(Entry updatedEntry, Entry focusedEntry )
        {
            gridControl.RefreshDataSource();
            if (focusedEntry != null)
                gridView.FocusedRowHandle = gridView.GetRowHandle(entries.IndexOf(focusedEntry));
            else
                gridView.FocusInvalidRow();

            if (updatedEntry != null)
            {
                int selectRow = gridView.GetRowHandle(entries.IndexOf(updatedEntry));
                // very important to keep line order a this
                gridView.LayoutChanged();
                gridView.MakeRowVisible(selectRow);
            }
        }

        /// <summary>
        /// An exact port match wins; otherwise an entry with the same name and a negative port
        /// matches any port. Example: looking up "HOST", 8080 when only "host", -1 exists returns
        /// that entry.
        /// </summary>
        private Entry GetEntry(string server, int port)
        {
            var entry = entries.Find(x => x.Server.ToUpperInvariant() == server.ToUpperInvariant() && x.Port == port);
            if (entry == null)
                entry = entries.Find(x => x.Server.ToUpperInvariant() == server.ToUpperInvariant() && x.Port < 0);
            return entry;
        }

        /// <summary>
        /// Null when no data row is focused.
        /// </summary>
        public string SelectedServer
        {
            get
            {
                Entry entry = gridView.GetFocusedRow() as Entry;
                return entry?.Server;
            }
        }
        /// <summary>
        /// -1 when no data row is focused.
        /// </summary>
        public int SelectedPort
        {
            get
            {
                Entry entry = gridView.GetFocusedRow() as Entry;
                return entry?.Port ?? -1;
            }
        }

        /// <summary>
        /// Takes the raw server name and maps "localhost" before the lookup, so it finds rows
        /// stored under the machine name; with no match the focus is cleared.
        /// </summary>
        public void UpdateSelectedServer(string server, int port)
        {
            Entry entry = GetEntry(GetDisplayNameOfServer(server), port);
            if (entry != null)
            {
                int index = entries.IndexOf(entry);
                int rowHandle = gridView.GetRowHandle(index);
                gridView.FocusedRowHandle = rowHandle;
            }
            else
            {
                gridView.FocusInvalidRow();
            }
        }

        /// <summary>
        /// The hit test uses the current cursor position rather than e.Location. Group rows fail
        /// IsDataRow, and star-column clicks are left to MouseDown, so only a left-button release
        /// on a server cell raises SelectionChanged.
        /// </summary>
        private void gridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            GridHitInfo info = gridView.CalcHitInfo(gridControl.PointToClient(Cursor.Position));
            if (info.InRow && gridView.IsDataRow(info.RowHandle))
            {
                if ((info.Column != colFavorite)
                    && (gridView.GetRow(info.RowHandle) is Entry))
                if (SelectionChanged != null)
                    SelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same hit rules as MouseUp: double clicks on group rows or the star column raise nothing.
        /// </summary>
        private void gridView_DoubleClick( object sender, EventArgs e)
        {
            GridHitInfo info = gridView.CalcHitInfo(gridControl.PointToClient(Cursor.Position));
            if (info.InRow && gridView.IsDataRow(info.RowHandle))
            {
                if ((info.Column != colFavorite)
                    && (gridView.GetRow(info.RowHandle) is Entry))
                    SelectDoubleClick?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool HasFavorites()
        {
            return (entries.Find(x => x.Favorite) != null);
        }

        /// <summary>
        /// True if any entry is a favorite or has a stored time other than Int64.MinValue.
        /// </summary>
        public bool ContainsEverConnectedOrFavorite
        {
            get => entries.Find(x => (x.Favorite || x.EverConnected)) != null;
        }

        /// <summary>
        /// Null or empty names give false; otherwise true when the server is not listed yet or is
        /// listed but not a favorite.
        /// </summary>
        public bool CanAddToFavorites(string server, int port)
        {
            if (String.IsNullOrEmpty(server))
                return false;
            Entry entry = GetEntry(GetDisplayNameOfServer(server), port);
            return (entry == null || !entry.Favorite);
        }
        /// <summary>
        /// The focused entry is captured before the resort so focus follows that entry to its new
        /// row. A new favorite is stored with time int.MinValue, which shows as empty. Unlike
        /// SwitchFavorite, this does not raise FavoritesChanged.
        /// </summary>
        public void AddToFavorites(string server, int port)
        {
            Entry focusedEntry = gridView.GetRow(gridView.FocusedRowHandle) as Entry;

            Entry entry = GetEntry(GetDisplayNameOfServer(server), port);
            if (entry != null)
            {
                if (entry.Favorite) return;  // already a favorite
                UpdateGroup(entry, true);
            }
            else
            {
                entry = new Entry(EntryGroup.Favorite, IsDefault(server, port), int.MinValue, GetDisplayNameOfServer(server), IsLocalHost(server), port);
                entries.Add(entry);
            }
            SortEntries();
            RefreshGridView(entry, focusedEntry);
            SaveEntriesToRegistry();
        }

        private void SwitchFavoriteOfFocusedRow()
        {
            SwitchFavorite(gridView.FocusedRowHandle);
        }

        /// <summary>
        /// A favorite whose time equals int.MinValue, as AddToFavorites creates, is removed from
        /// the list instead of moving to Recent; then entry becomes null so nothing is scrolled,
        /// and focus is dropped if it was on that row. Otherwise the group flips. Both lists are
        /// saved and FavoritesChanged fires.
        /// </summary>
        private void SwitchFavorite(int rowHandle)
        {
            Entry entry = gridView.GetRow(rowHandle) as Entry;
            if (entry == null)
                return;
            Entry focusedEntry = gridView.GetRow(gridView.FocusedRowHandle) as Entry;

            if (entry.Favorite && entry.LastConnectionTime == int.MinValue)
            {
                entries.Remove(entry);
                if (focusedEntry == entry)
                    focusedEntry = null;
                entry = null;
            }
            else
                UpdateGroup(entry, !entry.Favorite);

            SortEntries();
            RefreshGridView(entry, focusedEntry);
            SaveEntriesToRegistry();

            FavoritesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Both star editors share this handler, which acts on the focused row, not necessarily the
        /// clicked one.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            SwitchFavoriteOfFocusedRow();
        }

        private void UpdateGroup(Entry entry, bool bFavorite)
        {
            if (bFavorite)
                entry.Group = EntryGroup.Favorite;
            else
                entry.Group = EntryGroup.Recent;
        }

        /// <summary>
        /// Chooses the editor per row for the star column: the star editor for favorites, the plain
        /// symbol editor for the rest.
        /// </summary>
        private void gridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column != colFavorite)        
                return;

            Entry entry = gridView.GetRow(e.RowHandle) as Entry;
            if (entry == null)
                return;

            if (entry.Favorite)
                e.RepositoryItem = repositoryItemButtonEditFavorite;
            else
                e.RepositoryItem = repositoryItemButtonEditNotFavorite;
        }

        /// <summary>
        /// Toggles on press and marks the event handled so the grid does not process the click
        /// further; the later MouseUp skips this column, so no selection event follows.
        /// </summary>
        private void gridView_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo info = gridView.CalcHitInfo(gridControl.PointToClient(MousePosition));
            if (info.InRowCell && info.Column == colFavorite)
            {
                SwitchFavorite(info.RowHandle);
                (e as DXMouseEventArgs).Handled = true;
            }
        }

        /// <summary>
        /// The lambda captures the hit row handle, so the item toggles the row under the pointer
        /// even if another row is focused; the label and icon depend on the row's current group.
        /// </summary>
        private void gridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            if (e.HitInfo.InRow && e.Menu != null)
            {
                Entry entry = gridView.GetRow(e.HitInfo.RowHandle) as Entry;
                if (entry != null)
                {
                    DXMenuItem item;
                    if (entry.Favorite)
                        item = new DXMenuItem(Resources.RemoveServerToFavorites, new EventHandler((s, a) => SwitchFavorite(e.HitInfo.RowHandle)), Icons.Gui.All.Images.Symbol(16));
                    else
                        item = new DXMenuItem(Resources.AddServerToFavorites, new EventHandler((s, a) => SwitchFavorite(e.HitInfo.RowHandle)), Icons.Gui.All.Images.StarOrange(16));
                    e.Menu.Items.Add(item);

                    // The menu is shown here after the item is added. The item acts on the row
                    // under the pointer.
                    e.Menu.Show(e.Point);
                }
            }
        }

        /// <summary>
        /// The designer turns off the grid's own focused-row appearance, so this paints the focused
        /// row in the system highlight colors instead.
        /// </summary>
        private void gridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (gridView.FocusedRowHandle == e.RowHandle)
            {
                e.Appearance.BackColor = SystemColors.Highlight;
                e.Appearance.ForeColor = SystemColors.HighlightText;
            }
        }
    }
}
