/*
 * Shows the discovered servers in a DevExpress grid, lets the user pick one by host name and port,
 * and colors each row by how well it suits this client, with a tooltip of per-feature results.
 * Restart, which the search button also runs, replaces the discovery service, clears the list and
 * starts a progress bar. The service then calls QualeliaDiscoveryResponse, which moves to the UI
 * thread and adds or replaces an Entry by host name. The chosen server is kept in desiredServer
 * and desiredPort. Focus changes, clicks and UpdateSelectedServer all set it, and SelectDesired
 * applies it again after each list change. Init supplies the profiler, logger, product, discovery
 * mode and version limits that this work uses.
 */
namespace qualelia.Utilities.Forms.ServerSelection
{
    using Interfaces.Discovery;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using qualelia.Utilities.Discovery;
    using qualelia.Utilities.Forms.Properties;
    using qualelia.Utilities.Interfaces;
    using Microsoft.Extensions.Logging;
    public partial class ControlServerList : UserControl, IQualeliaDiscoveryResponseHandler
    {

        /// <summary>
        /// Raised by SelectDesired, and only when the desired server and port match a listed entry
        /// and that row has just been focused.
        /// </summary>
        public event EventHandler SelectionChanged;
        /// <summary>
        /// Raised when a double-click lands on a data row, so the host can accept the current
        /// choice.
        /// </summary>
        public event EventHandler SelectDoubleClick;


        /// <summary>
        /// One discovered server, shown as one grid row. The grid columns bind by field name to its
        /// Server, IpAddress, Port and Version properties.
        /// </summary>
        [Obfuscation]
        class Entry : IEquatable<Entry>
        {
            string server;
            string ipAddress;
            string version;
            int port;
            /// <summary>
            /// Client version range that the server accepts. QualeliaDiscoveryResponse stores -1
            /// and Int32.MaxValue when the response does not give a bound.
            /// </summary>
            int minClientVersion;
            int maxClientVersion;
            List<Feature> features;
            List<String> stores;

            public Entry(string server, int port, string ipAddress, string version, int minClientVersion, int maxClientVersion, List<Feature> features, List<String> stores)
            {
                this.port = port;
                this.server = server;
                this.ipAddress = ipAddress;
                this.version = version;
                this.minClientVersion = minClientVersion;
                this.maxClientVersion = maxClientVersion;
                this.features = features;
                this.stores = stores;
            }

            public string Server { get { return server; } }
            public int Port { get { return port; } }
            public string IpAddress { get { return ipAddress; } }
            public int MinClientVersion { get { return minClientVersion; } }
            public int MaxClientVersion { get { return maxClientVersion; } }
            public string Version
            {
                get
                {
                    return version;
                }
            }
            /// <summary>
            /// Packs the first three version parts into one number, 1000 per step, so it can be
            /// compared with minServerVersion. For example, "2.10.4-beta" splits into 2, 10, 4 and
            /// beta, giving 2*1000000 + 10*1000 + 4 = 2010004. A part that is not numeric adds 0,
            /// and fewer than three parts give 0.
            /// </summary>
            public int VersionInt
            {
                get
                {
                    if (String.IsNullOrEmpty(version))
                        return 0;
                    string[] parts = version.Split(new[] { '.', ' ', '-' });
                    if (parts.Length < 3)
                        return 0;

                    int value = 0;
                    for (int i = 0; i < 3; i++)
                    {
                        value *= 1000;
                        int part;
                        if (Int32.TryParse(parts[i], out part))
                        {
                            value += part;
                        }
                    }
                    return value;
                }
            }
            public List<Feature> Features { get { return features; } }
            public List<string> Stores { get { return stores; } }

            /// <summary>
            /// Compares name, port, version and IP only. Features, stores and the client range are
            /// not part of equality.
            /// </summary>
            public bool Equals(Entry other)
            {
                return this.server == other.server && this.port == other.port && this.version == other.version && this.ipAddress == other.ipAddress;
            }
        }

        /// <summary>
        /// Bound as the grid's DataSource in the constructor. Entries stay in arrival order, while
        /// the grid sorts and filters its rows, so list indexes go through GetRowHandle before they
        /// are used as row handles.
        /// </summary>
        List<Entry> entries;

        /// <summary>
        /// The selection itself. It stays set even when no listed entry matches, so after Restart
        /// or a late discovery reply, SelectDesired can refocus that server once it appears.
        /// </summary>
        string desiredServer;
        int desiredPort;

        /// <summary>
        /// Row handle whose tooltip was last built, or -1 for none. MouseMove rebuilds the tooltip
        /// only when the hovered row differs from this one.
        /// </summary>
        int toolTipRow;
        /// <summary>
        /// Per checked feature, a state (0 missing, 1 version mismatch, 2 match) and the feature's
        /// text. BuildTooltip fills it, and toolTip_Draw reads it.
        /// </summary>
        List<KeyValuePair<int, string>> toolTipData;

        Image infoImage;
        Image checkmarkImageSmall;
        Image errorImageSmall;
        Image warningImageSmall;

        QualeliaProductDiscoveryService locator;
        Timer progressTimer;
        long progressStartTime;

        qualeliaSoftware software = qualeliaSoftware.Unknown;
        IProfiler profiler;
        DiscoveryMode discoveryMode;
        int clientVersion;
        int minServerVersion;

        /// <summary>
        /// Set while a new row is added, so a focus change caused by RefreshData does not overwrite
        /// desiredServer and desiredPort.
        /// </summary>
        bool bIgnoreServerChanges;

        ILogger logger;

        public ControlServerList()
        {
            InitializeComponent();
            
            Disposed += OnDisposed;

            desiredServer = "";
            // An empty name with port -1 starts with nothing selected.
            desiredPort = -1;

            entries = new List<Entry>();
            // A plain List raises no change notifications, so every edit to entries below is
            // followed by RefreshData or RefreshRow.
            gridControl.DataSource = entries;

            allCheckedFeatures = new List<Feature>();

            bIgnoreServerChanges = false;

            progressBar.Visible = false;
            progressTimer = new Timer();
            // Ticks every 100 ms. Each tick sets the bar from elapsed wall time rather than
            // counting ticks.
            progressTimer.Interval = 100;
            progressTimer.Tick += ProgressTimer_Tick;

            infoImage = Icons.Gui.Standard.Images.Info(16);

            InitTooltip();
        }

        /// <summary>
        /// Stores the discovery and version settings that Restart and gridView_RowStyle use. It
        /// then restores the grid filter saved under ServerList/Filter through the given profiler,
        /// which therefore has to be non-null here.
        /// </summary>
        public void Init(ILogger logger, IProfiler profiler, qualeliaSoftware software, DiscoveryMode discoveryMode, int clientVersion, int minServerVersion = 0)
        {
            this.logger = logger;
            this.profiler = profiler;
            this.software = software;
            this.discoveryMode = discoveryMode;
            this.clientVersion = clientVersion;
            this.minServerVersion = minServerVersion;
            GridViewLoadFilter();
        }

        /// <summary>
        /// Both callbacks must be set for gridView_PopupMenuShowing to offer the add-to-favorites
        /// item.
        /// </summary>
        public void InitFavorites(Func<string, int, bool> canAddToFavorites, Action<string, int> addToFavorites)
        {
            this.canAddToFavorites = canAddToFavorites;
            this.addToFavorites = addToFavorites;
        }

        void InitTooltip()
        {
            // -1 means no tooltip row, so the first hover over an info icon builds one.
            toolTipRow = -1;
            toolTipData = new List<KeyValuePair<int, string>>();
            int size = 12;
            errorImageSmall = Icons.Gui.Standard.Images.Error(size, MiraToScalingModes.ScaleToRequestedSize);
            checkmarkImageSmall = Icons.Gui.All.Images.CheckmarkGreen(size, MiraToScalingModes.ScaleToRequestedSize);
            warningImageSmall = Icons.Gui.Standard.Images.Warning(size, MiraToScalingModes.ScaleToRequestedSize);
        }

        void OnDisposed(object sender, EventArgs e)
        {
            // The discovery service is stopped before it is disposed, so no more replies are
            // started from it.
            Disposed -= OnDisposed;

            locator?.StopLocate();
            locator?.Dispose();

            progressTimer?.Dispose();

            infoImage?.Dispose();
            checkmarkImageSmall?.Dispose();
            errorImageSmall?.Dispose();
            warningImageSmall?.Dispose();

            // The filter is saved on dispose, through the profiler that Init supplied, if any.
            GridViewSaveFilter();
        }


        #region Serverlist

        void GridViewLoadFilter()
        {
            // An empty string is the default when nothing is stored, which leaves the grid
            // unfiltered.
            this.gridView.ActiveFilterString = this.profiler.ReadProfileString("ServerList", "Filter", "");
        }

        void GridViewSaveFilter()
        {
            this.profiler?.WriteProfileString("ServerList", "Filter", this.gridView.ActiveFilterString);
        }

        //Access to the IPAdress even if not visible in the GridControl
        public string GetIPAddress(string server)
        {
            // Matches the host name exactly, with case. Returns an empty string when no entry has
            // that name.
            return entries.Find((x) => x.Server == server)?.IpAddress ?? string.Empty;
        }

        #endregion

        #region Select

        /// <summary>
        /// Finds the entry whose host name matches, ignoring case, and whose port equals
        /// desiredPort. It focuses that entry's row, mapped through GetRowHandle for the current
        /// sort and filter, and raises SelectionChanged. Refreshing the focused row in every case
        /// repaints its highlight, which gridView_RowStyle derives from desiredServer.
        /// </summary>
        void SelectDesired ()
        {
            // Both sides are upper-cased, so "host" and "HOST" select the same entry, but the port
            // must match exactly.
            int index = entries.FindIndex((Entry e) => e.Server.ToUpperInvariant() == desiredServer.ToUpperInvariant() && e.Port == desiredPort);
            if (index >= 0)
            {
                gridView.FocusedRowHandle = gridView.GetRowHandle(index);
                if (SelectionChanged != null)
                    SelectionChanged(this, EventArgs.Empty);
            }
            gridView.RefreshRow(gridView.FocusedRowHandle);
        }

        bool IsDesired (Entry entry)
        {
            // A null entry, for example from a group or invalid row handle, is never the desired
            // one.
            return entry != null && entry.Server.ToUpperInvariant() == desiredServer.ToUpperInvariant() && entry.Port == desiredPort;
        }

        public void UpdateSelectedServer (string server, int port)
        {
            // A null name is stored as empty, so the ToUpperInvariant calls on desiredServer never
            // see null.
            this.desiredServer = server ?? "";
            this.desiredPort = port;
            SelectDesired();
        }

        public string SelectedServer { get { return desiredServer; } }
        public int SelectedPort { get { return desiredPort; } }

        public string SelectedIPAddress
        {
            get
            {
                // Gives the IP only when the focused row is the desired server. Otherwise it
                // returns an empty string, for example while the chosen server has not been
                // discovered yet.
                Entry entry = gridView.GetRow(gridView.FocusedRowHandle) as Entry;
                if (IsDesired(entry))
                    return entry.IpAddress;
                return "";
            }
        }

        void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs args)
        {
            // Skipped while QualeliaDiscoveryResponse adds a row, because that refresh may move
            // the focus on its own.
            if (bIgnoreServerChanges)
                return;

            // Int32.MinValue is the grid's invalid row handle, which is used when no row is
            // focused.
            if (args.FocusedRowHandle != Int32.MinValue)
            {
                Entry entry = gridView.GetRow(args.FocusedRowHandle) as Entry;
                // When the focus lands on the row that is already desired, nothing happens, so
                // SelectionChanged is not raised twice.
                if (entry != null && !IsDesired(entry))
                {
                    this.desiredServer = entry.Server ?? "";
                    this.desiredPort = entry.Port;
                    this.SelectDesired();
                }
            }
        }
        void gridView_Click(object sender, EventArgs e)
        {
            // Focus change alone can miss a click on a row that is already focused but not
            // desired, for example after UpdateSelectedServer named another server. Hit-testing
            // the click makes that row the selection.
            GridHitInfo info = gridView.CalcHitInfo(gridControl.PointToClient(Cursor.Position));
            if (info.InRow)
            {
                Entry entry = gridView.GetRow(info.RowHandle) as Entry;
                if (entry != null && !IsDesired(entry))
                {
                    this.desiredServer = entry.Server ?? "";
                    this.desiredPort = entry.Port;
                    this.SelectDesired();
                }
            }
        }
        void gridView_DoubleClick(object sender, EventArgs e)
        {
            Point localPointRelativeToGrid = gridControl.PointToClient(Cursor.Position);

            GridHitInfo info = gridView.CalcHitInfo(localPointRelativeToGrid);

            // A double-click on a header, the filter row or empty space raises nothing.
            if ( info.InRow)
                if (this.SelectedServer != null && SelectDoubleClick != null)
                        this.SelectDoubleClick(this, EventArgs.Empty);
        }

        #endregion

        #region Features

        //Feature Handler to retrieve features for the Features stuff
        public FeatureHandler RetrieveFeatures { get; set; }
        //Store handler to retrieve stores for the Stores stuff
        public StoreHandler RetrieveStores { get; set; }
        //update handler to retreive if an automatic update is possible
        public UpdateHandler RetrieveAutomaticUpdatePossible { get; set; }

        protected List<Feature> allCheckedFeatures;

        /// <summary>
        /// Copies the items into the existing list rather than keeping the caller's list.
        /// RefreshData then repaints so gridView_RowStyle and the info icons use the new set.
        /// </summary>
        public void SetCheckedFeatures (List<Feature> features)
        {
            allCheckedFeatures.Clear();
            foreach (var feature in features)
            {
                allCheckedFeatures.Add(feature);
            }
            gridView.RefreshData();
        }

        #endregion

        #region Discovery related code

        /// <summary>
        /// Starts a fresh search. The old service is stopped and disposed, and the list is cleared,
        /// so replies to earlier searches no longer reach the grid. Calling SelectDesired on the
        /// empty list only repaints, and the desired server itself is kept. Exceptions here are
        /// caught and discarded.
        /// </summary>
        public void Restart()
        {
            try
            {
                locator?.StopLocate();
                locator?.Dispose();

                //Clear the list
                entries.Clear();
                gridView.RefreshData();
                this.SelectDesired();

                //Find all the servers
                locator = new QualeliaProductDiscoveryService(software, discoveryMode, logger);
                // Passed to the discovery service before StartLocate. Its meaning is defined
                // there.
                locator.TTL = 5;
                // Pass the responsehandler ourself (this)
                locator.StartLocate(this, false);

                //Start progress bar
                progressStartTime = DateTime.UtcNow.Ticks;
                progressBar.Value = 0;
                // The elapsed time measured in ProgressTimer_Tick is compared with this maximum. A
                // Timeout of 300 or less gives a maximum of 0.
                progressBar.Maximum = Math.Max(0, locator.Timeout - 300);
                progressBar.Visible = true;
                progressTimer.Start();
            }
            catch
            {
            }
        }

        void ProgressTimer_Tick(object sender, EventArgs e)
        {
            // A tick already queued when QualeliaDiscoveryLocateDone stopped the timer is ignored,
            // so the hidden bar is not moved.
            if (!progressTimer.Enabled)
                return;
            // calculate progress bar value based on elapsed time
            int value = (int)((DateTime.UtcNow.Ticks - progressStartTime) / 10000);
            // DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds. For example, 2.5
            // s is 25000000 ticks, giving 2500, which is then clamped into the bar's range.
            progressBar.Value = Math.Min(Math.Max(progressBar.Minimum, value), progressBar.Maximum);
        }

        void btnSearch_Click(object sender, EventArgs e)
        {
            this.Restart();
        }

        /// <summary>
        /// The discovery service calls this for each reply. A reply from a host name that is
        /// already listed replaces that entry in place. A new host is appended, and the desired
        /// server is focused again.
        /// </summary>
        public void QualeliaDiscoveryResponse(IQualeliaDiscoveryResponse response)
        {
            // InvokeRequired required compares the thread ID of the 
            // calling thread to the thread ID of the creating thread. 
            // If these threads are different, it returns true. 
            try
            {
                // Replies can still arrive while or after the control is disposed. They are
                // dropped here, before BeginInvoke would be called on a disposed control.
                if (this.IsDisposed) return;

                //Check before invoke on GUI thread, so we don't add too much overhead en unnecessary Invoke calls
                if (this.InvokeRequired)
                {
                    // Runs this method again on the UI thread with the same reply, where the
                    // second call goes past this check.
                    this.BeginInvoke(new MethodInvoker(() => QualeliaDiscoveryResponse(response)));
                    return;
                }

                #region Handle this DiscoveryResponse on the GUI thread
                //Let's log some debug info
                logger?.LogDebug("ControlServerList: Received DiscoveryReponse on the GUI thread for server " + response.QualeliaDiscoveryResponseData.HostName);

                int port = response.QualeliaDiscoveryResponseData.Port;
                string server = response.QualeliaDiscoveryResponseData.HostName;
                string version = response.QualeliaDiscoveryResponseData.Version;
                string ip = response.IPAddress.ToString();
                // Without the host-supplied handlers, the row gets empty feature and store lists,
                // so IsCompatible fails for any checked feature.
                List<Feature> features = this.RetrieveFeatures?.Invoke(response) ?? new List<Feature>();
                List<String> stores = this.RetrieveStores?.Invoke(response) ?? new List<String>();
                if (!response.TryGetValue("MinimumClientVersion", out int minClientVersion))
                    minClientVersion = -1;
                if (!response.TryGetValue("MaximumClientVersion", out int maxClientVersion))
                    maxClientVersion = Int32.MaxValue;
                logger?.LogDebug("ControlServerList: We parsed the features, stores and min/max client version");

                Entry entry = new Entry(server, port, ip, version, minClientVersion, maxClientVersion, features, stores);

                // Replies are matched by exact host name only. A second reply for the same host on
                // another port replaces the first entry rather than adding a row.
                int index = entries.FindIndex((Entry x) => x.Server == server);
                if (index >= 0)
                {
                    logger?.LogDebug("ControlServerList: The received server already exists in the list, we replace it");
                    entries[index] = entry;
                    int row = gridView.GetRowHandle(index);
                    // Only the replaced row repaints. The row count is unchanged, so the focus
                    // stays where it is.
                    gridView.RefreshRow(row);
                }
                else
                {
                    logger?.LogDebug("ControlServerList: The received server did not exists yet in the list, we add it");
                    entries.Add(entry);
                    bIgnoreServerChanges = true;
                    gridView.RefreshData();
                    bIgnoreServerChanges = false;
                    // Focuses the desired server again, which may be the entry just added.
                    SelectDesired();
                }
                #endregion
            }
            catch (Exception ex)
            {
                logger?.LogDebug("ControlServerList: Exception during handling the DiscoveryReponse: " + ex.Message);
            }
            logger?.LogDebug("ControlServerList: The received DiscoveryReponse was handled, the callback is finished.");
        }

        /// <summary>
        /// Called by the discovery service when the search ends, possibly off the UI thread. It is
        /// marshalled like replies and hides the progress bar.
        /// </summary>
        public void QualeliaDiscoveryLocateDone()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(this.QualeliaDiscoveryLocateDone));
                return;
            }

            progressBar.Visible = false;
            progressTimer.Stop();
        }

        #endregion


        #region Multi-version custom sorting

        /// <summary>
        /// Used for the columns whose sort mode is custom. A value that is not a string becomes
        /// null before StringNumericComparer compares it.
        /// </summary>
        void gridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            string value1 = e.Value1 as string;
            string value2 = e.Value2 as string;

            // Sort non localized, this sorts on version which is considered a kind of internal string
            e.Result = StringNumericComparer.Compare(value1, value2);
            // Without Handled the grid would ignore Result and use its own comparison.
            e.Handled = true;
        }

        #endregion


        #region Grid Display

        /// <summary>
        /// Text color reports the first failing check, in this order: server version below
        /// minServerVersion, client above the server's maximum, client below its minimum, then a
        /// feature mismatch. For example, clientVersion 5 against a minimum of 7 is blue if
        /// RetrieveAutomaticUpdatePossible(7) returns true, and red otherwise. The selected row
        /// then overrides both colors with the system highlight.
        /// </summary>
        void gridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            Entry entry = gridView.GetRow(e.RowHandle) as Entry;
            if (entry != null)
            {
                int minClientVersion = entry.MinClientVersion;
                int maxClientVersion = entry.MaxClientVersion;
                if (entry.VersionInt < this.minServerVersion)
                    e.Appearance.ForeColor = Color.Red;
                else if (clientVersion > maxClientVersion)
                    e.Appearance.ForeColor = Color.Red;
                else if (clientVersion < minClientVersion)
                {
                    //If settings updates allowed and if possible:
                    if (RetrieveAutomaticUpdatePossible?.Invoke(minClientVersion) ?? false)
                        e.Appearance.ForeColor = Color.Blue;
                    else
                        e.Appearance.ForeColor = Color.Red;
                }
                else if (!IsCompatible(entry.Features, allCheckedFeatures))
                {
                    //orange if one feature failed of marged version, red if one feature failed of single version
                    if (allCheckedFeatures.Count == 1)
                        e.Appearance.ForeColor = Color.Red;
                    else
                        e.Appearance.ForeColor = Color.DarkOrange;
                }
                // Uses the same case-insensitive test as IsDesired, so the highlight follows the
                // stored selection even when the grid focus is elsewhere.
                if (entry.Server.ToUpperInvariant() == desiredServer.ToUpperInvariant() && entry.Port == desiredPort)
                {
                    e.Appearance.BackColor = SystemColors.Highlight;
                    e.Appearance.ForeColor = SystemColors.HighlightText;
                }
            }
        }

        /// <summary>
        /// Returns true only when every checked feature exists in the entry with the same Tag and
        /// Version. An empty checked list gives true. The loop runs to the end rather than stopping
        /// at the first failure.
        /// </summary>
        static bool IsCompatible(List<Feature> entryFeatures, List<Feature> checkedFeatures)
        {
            //set ok
            bool ok = true;
            //loop over checked feature
            foreach (var checkFeature in checkedFeatures)
            {
                //find feature in entry
                var feature = entryFeatures.Find((Feature f) => f.Tag == checkFeature.Tag);
                if (feature == null || feature.Version != checkFeature.Version)
                    ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Draws the background and text itself so it can add the info icon. Setting Handled skips
        /// the grid's default drawing for data rows.
        /// </summary>
        void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            Entry entry = gridView.GetRow(e.RowHandle) as Entry;
            if (e.RowHandle >= 0 && entry != null)
            {
                e.Appearance.DrawBackground(e.Cache, e.Bounds);
                e.Appearance.DrawString(e.Cache, e.DisplayText, e.Bounds);
                //special case: paint small icon on the right bottom if there's a tooltip for this cell
                if (e.Column == colVersion && allCheckedFeatures.Count > 0 && entry.Features.Count > 0)
                {
                    //size of the image should be at most as high as the row height
                    int height = Math.Min(e.Bounds.Height, infoImage.Height);
                    // The icon is kept square and no taller than the row. For example, with a 14
                    // px row and a 16 px image it draws 14 by 14 at the right edge, and y is Top
                    // plus (14-16)/2, which is Top minus 1.
                    int width = height;
                    int x = e.Bounds.Right - width;
                    int y = e.Bounds.Top + (e.Bounds.Height - infoImage.Height) / 2;
                    Rectangle rectBounds = new Rectangle(x, y, width, height);
                    e.Graphics.DrawImage(infoImage, rectBounds);
                }
                e.Handled = true;
            }
        }

        void gridView_MouseMove(object sender, MouseEventArgs e)
        {
            //Use mouse move instead of CostumToolTip because only row is given there, not cell
            GridHitInfo info = gridView.CalcHitInfo(e.Location);
            // Only the version column carries the info icon, so hovering other cells leaves the
            // tooltip state unchanged.
            if (info.InRow && info.Column==colVersion)
            {
                //check if the mouse hovers the info symbol exactly
                GridCellInfo cellInfo = ((GridViewInfo)((GridView)gridView).GetViewInfo()).GetGridCellInfo(info.RowHandle, info.Column);
                // Rebuilds the icon area at full image size, right-aligned and vertically
                // centered, so only hovering the icon itself opens the tooltip.
                Rectangle imageBounds = new Rectangle(cellInfo.Bounds.Right - infoImage.Width, cellInfo.Bounds.Top + (cellInfo.Bounds.Height - infoImage.Height) / 2, infoImage.Width, infoImage.Height);
                if (imageBounds.Contains(e.Location))
                {
                    if (info.RowHandle != toolTipRow)
                    {
                        toolTipRow = info.RowHandle;
                        toolTipData.Clear();
                        Entry entry = gridView.GetRow(info.RowHandle) as Entry;
                        if (entry != null)
                        {
                            this.BuildTooltip(entry.Features, this.allCheckedFeatures);
                            //only show tooltip when there is data
                            if (toolTipData.Count > 0)
                            {
                                StringBuilder sb = new StringBuilder();
                                foreach (KeyValuePair<int, string> string_bool in toolTipData)
                                {
                                    // The prefix widens each line of the text that sizes the
                                    // owner-drawn tooltip. toolTip_Draw prints only the feature
                                    // text after the icon, so the prefix leaves room for that
                                    // icon.
                                    sb.AppendLine("____" + string_bool.Value);
                                }
                                Point controlLocation = gridControl.PointToClient(Cursor.Position);
                                toolTip.Show(sb.ToString(), gridControl, controlLocation.X + 16, controlLocation.Y);
                            }
                        }
                    }
                }
                else
                {
                    // Leaving the icon resets the row, so returning to the same icon shows the
                    // tooltip again.
                    toolTipRow = -1;
                    toolTip.Hide(gridControl);
                }
            }
        }

        /// <summary>
        /// Appends one state and text per checked feature, in checked order, to toolTipData. The
        /// caller clears that list first.
        /// </summary>
        void BuildTooltip(List<Feature> entryFeatures, List<Feature> checkedFeatures)
        {
            //loop over checked feature
            foreach (var checkFeature in checkedFeatures)
            {
                //find feature in entry: 0: no compatible feature available, 1: version mismatch, 2: ok
                var feature = entryFeatures.Find((Feature f) => f.Tag == checkFeature.Tag);
                int ok = feature == null ? 0 : feature.Version != checkFeature.Version ? 1 : 2;
                this.toolTipData.Add(new KeyValuePair<int, string>(ok, checkFeature.Text));
            }
        }

        void toolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            //Small symbol for each feature in tooltip
            if (toolTipData.Count > 0)
            {
                float ypos = e.Bounds.Y;
                float width;
                Image image;
                const int padding = 4;
                int xpos = e.Bounds.X + padding;
                // Splits the tooltip height evenly between lines, using integer division. For
                // example, 45 px over 3 features gives 15 px per line.
                float lineheight = e.Bounds.Height / toolTipData.Count;
                using (Brush brush = new SolidBrush(SystemColors.InfoText))
                {
                    for (int i = 0; i < toolTipData.Count; i++)
                    {
                        if (toolTipData[i].Key == 0)
                            image = errorImageSmall;
                        else if (toolTipData[i].Key == 1)
                            image = warningImageSmall;
                        else
                            image = checkmarkImageSmall;
                        // Moves the icon down by about two thirds of the gap between font height
                        // and image height. For example, a 15 px font with a 12 px icon gives 3 *
                        // 0.66 = 1.98, which is cast down to 1 px.
                        width = e.Font.Height - image.Height;
                        width *= 0.66f;
                        e.Graphics.DrawImageUnscaled(image, xpos, (int)(ypos + width));
                        e.Graphics.DrawString(toolTipData[i].Value, e.Font, brush, xpos + image.Width + padding, ypos);
                        ypos += lineheight;
                    }
                }
            }
        }

        /// <summary>
        /// The hover state resets when the pointer leaves the grid, so a later hover rebuilds the
        /// tooltip.
        /// </summary>
        void gridControl_MouseLeave(object sender, EventArgs e)
        {
            toolTipRow = -1;
            toolTip.Hide(gridControl);
        }

        Func<string, int, bool> canAddToFavorites;
        Action<string, int> addToFavorites;

        /// <summary>
        /// Adds an add-to-favorites item for the right-clicked row and shows the menu. The item is
        /// greyed out when canAddToFavorites rejects that server and port. Without both callbacks,
        /// or outside a data row, nothing is added.
        /// </summary>
        void gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (this.canAddToFavorites == null || this.addToFavorites == null)
                return;

            if (e.HitInfo.InRow)
            {
                Entry entry = gridView.GetRow(e.HitInfo.RowHandle) as Entry;
                if (entry == null)
                    return;

                // The click action captures this row's entry, so it adds that server even if the
                // list changes before the click.
                DXMenuItem item = new DXMenuItem(Resources.AddServerToFavorites, (s, a) => addToFavorites(entry.Server, entry.Port), Icons.Gui.All.Images.StarOrange(16));
                item.Enabled = canAddToFavorites(entry.Server, entry.Port);
                e.Menu.Items.Add(item);

                e.Menu.Show(e.Point);
            }
        }

        #endregion
    }
}
