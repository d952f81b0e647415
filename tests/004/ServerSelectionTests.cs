/*
 * Tests three server-selection controls. The picker hands a chosen server to a connect handler,
 * the registry list keeps favorite and recent servers through a Profiler, and the discovery list
 * shows and colours the servers it finds. The Grids helper reads the grid rows as displayed,
 * records row colours by painting into a bitmap and simulates mouse presses on cells, so the tests
 * see what a user would. Each test gets a uniquely named profile that Dispose deletes. The
 * multicast search runs in a child process in its own network namespace, which calls
 * Grids.PublishAndSearch and prints lines that the parent test checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using qualelia.Utilities;
using qualelia.Utilities.Discovery;
using qualelia.Utilities.Forms.ServerSelection;
using Xunit;

namespace qualelia.Tests.Forms004
{
    /// <summary>Reads and clicks the grids of the server lists the way they are shown.</summary>
    public static class Grids
    {
        /// <summary>
        /// The grid control's only DataGridView child is what is painted and what receives the
        /// mouse, so reads and clicks go to it.
        /// </summary>
        public static DataGridView Grid(Control list) => Ui.Field<GridControl>(list, "gridControl").Controls.OfType<DataGridView>().Single();

        /// <summary>
        /// The main view carries the row styles, the cell layout and the filter string.
        /// </summary>
        public static GridView View(Control list) => (GridView)Ui.Field<GridControl>(list, "gridControl").MainView;

        /// <summary>The shown rows, their cells joined by " | " (only the first cell when firstCellOnly).</summary>
        public static string[] Rows(Control list, bool firstCellOnly = false) => Grid(list).Rows.Cast<DataGridViewRow>()
            .Select(r => string.Join(" | ", r.Cells.Cast<DataGridViewCell>().Take(firstCellOnly ? 1 : 99).Select(c => c.Value))).ToArray();

        /// <summary>Paints the grid and returns the fore colour its rows were given, by row handle.</summary>
        public static Dictionary<int, Color> RowColours(Control list)
        {
            var colours = new Dictionary<int, Color>();
            // RowStyle is raised as each row is painted; a later paint of the same handle
            // overwrites the earlier colour.
            RowStyleEventHandler record = (s, e) => colours[e.RowHandle] = e.Appearance.ForeColor;
            // The handler is attached only around this one drawing, so other paints cannot add
            // entries.
            View(list).RowStyle += record;
            var grid = Grid(list);
            // DrawToBitmap forces a full paint of the grid at its current size, which raises
            // RowStyle for the rows drawn.
            using (var bitmap = new Bitmap(grid.Width, grid.Height))
                grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
            View(list).RowStyle -= record;
            return colours;
        }

        /// <summary>A left or right press and release on a cell, with the pointer moved there first.</summary>
        public static void ClickCell(Control list, int rowHandle, string column, MouseButtons button = MouseButtons.Left)
        {
            // The cell bounds from the view info are shifted by the grid's own offset to get a
            // point in the grid's coordinates, here the centre of the cell.
            var bounds = View(list).GetViewInfo().GetGridCellInfo(rowHandle, Ui.Field<GridColumn>(list, column)).Bounds;
            var grid = Grid(list);
            var point = new Point(bounds.X + bounds.Width / 2 - grid.Left, bounds.Y + bounds.Height / 2 - grid.Top);
            // The real pointer is moved too, for code that reads the screen position rather than
            // the event arguments.
            Cursor.Position = grid.PointToScreen(point);
            var args = new MouseEventArgs(button, 1, point.X, point.Y, 0);
            // Mouse down, then mouse up, in the order of a real click.
            foreach (string method in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(DataGridView).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { args });
        }

        /// <summary>
        /// Run by the child process of ServerList_FindsServersPublishedOnLoopback inside a network
        /// namespace of its own: publishes a server older than the list accepts, searches and prints the rows and their colours.
        /// </summary>
        public static void PublishAndSearch()
        {
            // A unique profile name keeps this child's settings apart; the profile is deleted once
            // the form is gone.
            var profiler = new Profiler("test-004-" + Guid.NewGuid().ToString("N"), true);
            using (var publisher = new QualeliaProductDiscoveryService(qualeliaSoftware.qualeliaTest, DiscoveryMode.V2IPV4))
            using (var form = new Form())
            {
                var list = new ControlServerList { Dock = DockStyle.Fill };
                // The published server is named old, listens on 4711 and reports version 1.2.3,
                // below the minimum of 2000000 given to the list, so its row should come out red.
                publisher.StartPublish(new Hashtable(), "old", 4711, "1.2.3");
                list.Init(null, profiler, qualeliaSoftware.qualeliaTest, DiscoveryMode.V2IPV4, 1, 2000000);
                form.Controls.Add(list);
                form.Show();
                Ui.Field<Button>(list, "btnSearch").PerformClick();
                var progress = Ui.Field<ProgressBar>(list, "progressBar");
                // The progress bar shows while the search runs, so True here means the search
                // started.
                Console.WriteLine("searching: " + progress.Visible);
                // Pumps the message loop every 20 ms until the progress bar hides or 15 seconds
                // pass, so the list's UI-thread work can run while this thread waits.
                for (var until = DateTime.UtcNow.AddSeconds(15); progress.Visible && DateTime.UtcNow < until; Thread.Sleep(20))
                    Application.DoEvents();
                var colours = RowColours(list);
                foreach (string row in Rows(list))
                    Console.WriteLine(row + " " + colours[0].Name);
                // True means the search ended before the time limit.
                Console.WriteLine("done: " + !progress.Visible);
            }
            profiler.Delete("");
        }
    }

    [Collection("004")]
    public class ServerSelectionTests : IDisposable
    {
        private const qualeliaSoftware Test = qualeliaSoftware.qualeliaTest;
        /// <summary>
        /// The profile section where the registry list keeps this product's favorites; it is read
        /// back below to check what was saved.
        /// </summary>
        private const string Favorites = @"ServerList\qualeliaTest\Favorites";
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own profile name, and
        /// Dispose deletes that profile.
        /// </summary>
        private readonly Profiler profiler = new Profiler("test-004-" + Guid.NewGuid().ToString("N"), true);

        public void Dispose() => profiler.Delete("");

        private ControlServerPicker NewPicker(PickerSubject subject = PickerSubject.Server, bool credentials = true)
        {
            var picker = new ControlServerPicker();
            // Defaults to the server subject with credentials; the default port is 4711.
            picker.InitSettings(null, profiler, Test, DiscoveryMode.V2IPV4, 1, 4711, subject, credentials);
            return picker;
        }

        // The picker is never shown here: showing it starts a network search (see the namespace test).
        [Fact]
        public void Picker_HandsTheSelectedServerToTheConnectHandler_AndKeepsItsTab()
        {
            var calls = new List<string>();
            using (var form = new Form())
            {
                var picker = NewPicker();
                var panelButtons = Ui.Field<Panel>(picker, "panelButtons");
                // The button panel is only added once a result handler is installed.
                Assert.DoesNotContain(panelButtons, picker.Controls.Cast<Control>());
                // Records every argument the picker passes as one comma-joined string, in the
                // handler's order: task, server, ip, port, user, password, store.
                picker.InitResultHandler((task, server, ip, port, user, password, store) => calls.Add(string.Join(",", task, server, ip, port, user, password, store)), ConnectCaption.OK);
                Assert.Contains(panelButtons, picker.Controls.Cast<Control>());
                var btnConnect = Ui.Field<Button>(picker, "btnConnect");
                Assert.Equal(Ui.Res("OK"), btnConnect.Text);

                // Sets host h, port 1234, store s, user u and password p; the ip stays empty.
                picker.UpdateSelectedServer("h", 1234, "s", "u", "p");
                Ui.Click(btnConnect);
                Ui.Click(Ui.Field<Button>(picker, "btnDisconnect"));
                // Disconnect passes no server, ip, credentials or store, and port -1.
                Assert.Equal(new[] { "Connect,h,,1234,u,p,s", "Disconnect,,,-1,,," }, calls);

                // The expected minimum form size is the picker's size plus the form's borders and
                // caption, measured before InitForm changes anything.
                var minimum = new Size(form.Width - form.ClientSize.Width + picker.Width, form.Height - form.ClientSize.Height + picker.Height);
                picker.InitForm(form);
                Assert.Equal((minimum, btnConnect), (form.MinimumSize, form.AcceptButton));

                // With no favorite or recent server the search tab (1) is shown, and kept on dispose.
                Assert.Equal(1, Ui.Field<TabControl>(picker, "tabControl").SelectedIndex);
                picker.Dispose();
                // Disposing the picker writes its tab index to the ServerList section.
                Assert.Equal(1, profiler.ReadProfileInt("ServerList", "TabControlSelectedIndex", -1));
            }
        }

        [Theory]
        [InlineData("bad host!", false)]
        [InlineData("server-1.example", true)]
        [InlineData("127.0.0.1", true)]
        [InlineData("::1", true)]
        [InlineData("", true)]
        public void Picker_ShowsAnErrorForABadHostName_AndKeepsTheLastGoodOne(string host, bool valid)
        {
            using (var picker = NewPicker())
            {
                picker.UpdateSelectedServer("h", 1, "");
                var tbServer = Ui.Field<TextBox>(picker, "tbServer");
                // h is the last good host. An invalid entry sets the error and leaves
                // SelectedServer on h, while a valid name, IPv4 address, IPv6 address or empty
                // entry clears the error and is taken.
                tbServer.Text = host;
                Assert.Equal(valid ? "" : Ui.Res("ErrorNotValidHostName"), Ui.Field<ErrorProvider>(picker, "errorProvider1").GetError(tbServer));
                Assert.Equal(valid ? host : "h", picker.SelectedServer);
            }
        }

        [Theory]
        [InlineData(PickerSubject.Server, true)]
        [InlineData(PickerSubject.Archive, true)]
        [InlineData(PickerSubject.Server, false)]
        [InlineData(PickerSubject.Archive, false)]
        public void Picker_HidesTheStoreForArchives_AndTheCredentials_MovingTheTabsUp(PickerSubject subject, bool credentials)
        {
            // Built without InitSettings so that the designer positions can be measured first;
            // ConfigureStores is set to a handler that does nothing.
            var picker = new ControlServerPicker { ConfigureStores = (server, port, store) => { } };
            using (picker)
            {
                Control F(string name) => Ui.Field<Control>(picker, name);
                var tabs = F("tabControl");
                int top = tabs.Top, height = F("gbHostAndPort").Height;
                // The store row's height is the gap between the bottoms of tbStore and tbPassword,
                // and the two credential rows take twice the pitch between the username and
                // password boxes. Both amounts add up when an archive has no credentials.
                int shift = (subject == PickerSubject.Archive ? F("tbStore").Bottom - F("tbPassword").Bottom : 0)
                    + (credentials ? 0 : 2 * (F("tbPassword").Top - F("tbUsername").Top));
                picker.InitSettings(null, profiler, Test, DiscoveryMode.V2IPV4, 1, 4711, subject, credentials);
                // The shift is positive exactly when something is hidden, so the check below
                // cannot pass by moving nothing.
                Assert.True(shift > 0 == (subject == PickerSubject.Archive || !credentials));
                // The tabs move up by the shift, and the host group shrinks by the same amount.
                Assert.Equal((top - shift, height - shift), (tabs.Top, F("gbHostAndPort").Height));
                Assert.All(new[] { "lbStore", "tbStore", "btnConfigure" }, n => Assert.Equal(subject == PickerSubject.Server, F(n).Visible));
                Assert.All(new[] { "lbUsername", "tbUsername", "lbPassword", "tbPassword" }, n => Assert.Equal(credentials, F(n).Visible));
            }
        }

        [Fact]
        public void Favorites_AreKeptThroughTheProfiler_AcrossANewControl_TheStarRemovesThem()
        {
            // This list is never shown; its saved favorite is read from the profile once the list
            // is disposed.
            using (var list = new ControlServerRegistryList())
            {
                list.Init(profiler, Test, 4711);
                Assert.True(list.CanAddToFavorites("h", 1234));
                list.AddToFavorites("h", 1234);
            }
            // The profile holds a count and numbered Server and Port entries.
            Assert.Equal((1, "h", "1234"), (profiler.ReadProfileInt(Favorites, "Count", 0), profiler.ReadProfileString(Favorites, "Server0", ""), profiler.ReadProfileString(Favorites, "Port0", "")));

            using (var form = new Form())
            {
                var list = new ControlServerRegistryList { Dock = DockStyle.Fill };
                form.Controls.Add(list);
                list.Init(profiler, Test, 4711);
                form.Show();
                // With first cells only, the group header Favorite comes before its one row.
                Assert.Equal(new[] { Ui.Res("Favorite"), "h:1234" }, Grids.Rows(list, true));
                Assert.True(list.HasFavorites() && list.ContainsEverConnectedOrFavorite);
                // The host is compared without regard to case, so H:1234 counts as already listed.
                Assert.False(list.CanAddToFavorites("H", 1234));

                // A favorite added by hand was never connected: its star takes it off the list.
                int changed = 0;
                list.FavoritesChanged += (s, e) => changed++;
                // Row handle 0 is the first data row, and its star is pressed.
                Grids.ClickCell(list, 0, "colFavorite");
                Assert.Equal(1, changed);
                Assert.Empty(Grids.Rows(list));
                // Removing the favorite also rewrites the profile.
                Assert.Equal(0, profiler.ReadProfileInt(Favorites, "Count", -1));
            }
        }

        [Fact]
        public void RecentServers_ComeNewestFirst_AndMoveBetweenRecentAndFavorites()
        {
            // A fixed instant makes the stored times exact; old is one tick older than localhost.
            long ticks = new DateTime(2024, 5, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;
            // The favorite's time is int.MinValue, older than any history entry here.
            ServerRegistryList.Save(profiler, Test, ServerListType.Favorite, new List<ServerItem> { new ServerItem("h", "1234", int.MinValue.ToString()) });
            // The history includes a blank host, which is not listed, and a port and a time that
            // are not numbers. The port none falls back to the default 4711, and the unreadable
            // time sorts last.
            ServerRegistryList.Save(profiler, Test, ServerListType.History, new List<ServerItem>
            {
                new ServerItem("old", "1", (ticks - 1).ToString()),
                new ServerItem("", "5", ticks.ToString()),
                new ServerItem("never", "none", "never"),
                new ServerItem("localhost", "2", ticks.ToString()),
            });
            using (var form = new Form())
            {
                var list = new ControlServerRegistryList { Dock = DockStyle.Fill };
                form.Controls.Add(list);
                list.Init(profiler, Test, 4711);
                // The default server is the favorite h:1234, which gets the Default suffix.
                list.InitDefaultServer("h", 1234);
                form.Show();
                // localhost is shown under the machine name, with localhost in brackets.
                string favorite = Ui.Res("Favorite"), recent = Ui.Res("Recent"), local = Environment.MachineName + " (localhost):2";
                // Recent rows come newest first: localhost at ticks, then old at ticks-1, then
                // never last.
                Assert.Equal(new[] { favorite, $"h:1234 ({Ui.Res("Default")})", recent, local, "old:1", "never:4711" }, Grids.Rows(list, true));

                list.UpdateSelectedServer("localhost", 2);
                // Selecting localhost reports the machine name.
                Assert.Equal((Environment.MachineName, 2), (list.SelectedServer, list.SelectedPort));

                // A server that was connected once moves to the favorites and back, keeping its time.
                Grids.ClickCell(list, 2, "colFavorite");
                Assert.Equal(new[] { favorite, "old:1", $"h:1234 ({Ui.Res("Default")})", recent, local, "never:4711" }, Grids.Rows(list, true));
                // Both favorites are saved, with old first and its history time kept as
                // LastUTCTime0.
                Assert.Equal((2, (ticks - 1).ToString()), (profiler.ReadProfileInt(Favorites, "Count", 0), profiler.ReadProfileString(Favorites, "LastUTCTime0", "")));
                // Handle 0 is now old:1, and starring it sends it back to Recent in its earlier
                // place.
                Grids.ClickCell(list, 0, "colFavorite");
                Assert.Equal(new[] { favorite, $"h:1234 ({Ui.Res("Default")})", recent, local, "old:1", "never:4711" }, Grids.Rows(list, true));
                // The local machine under its localhost name is the row already listed.
                list.AddToFavorites("localhost", 2);
                // The local row moves to the top of the favorites, ahead of h:1234.
                Assert.Equal(new[] { favorite, local, $"h:1234 ({Ui.Res("Default")})", recent, "old:1", "never:4711" }, Grids.Rows(list, true));
                Assert.False(list.CanAddToFavorites("localhost", 2));
            }
        }

        // Discovery sends multicast, so the search runs in a child process inside a network
        // namespace of its own with lo up and a multicast route on lo (apt: util-linux, iproute2);
        // the child (Mono's csharp shell) runs Grids.PublishAndSearch from this assembly.
        [Fact]
        public void ServerList_FindsServersPublishedOnLoopback_InOwnNetworkNamespace_TooOldIsRed()
        {
            // The test assembly's folder is handed to sh as $0, which gives both MONO_PATH and the
            // path of qualelia.Tests.dll.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            var start = new ProcessStartInfo("unshare", "-n sh -c 'ip link set lo up && ip route add 224.0.0.0/4 dev lo && MONO_PATH=\"$0\" exec csharp -r:\"$0/qualelia.Tests.dll\" -e \"qualelia.Tests.Forms004.Grids.PublishAndSearch();\"' \"" + bin + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(start))
            {
                // Both streams are read asynchronously from the start, so the child cannot block
                // on a full pipe while the parent waits for it to exit.
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                // Mono now and then hangs at exit while the publisher's thread sits in a receive;
                // the child's lines are all written by then, so a hung child is ended and judged by them.
                if (!process.WaitForExit(60000))
                    process.Kill();
                // After a kill, the child must still exit and both streams must reach their end,
                // each within ten seconds.
                Assert.True(process.WaitForExit(10000) && output.Wait(10000) && error.Wait(10000));
                // On failure, the message shows both outputs.
                Assert.True(output.Result.Contains("done:"), output.Result + error.Result);
                Assert.Equal(new[]
                {
                    "searching: True",
                    "old | 127.0.0.1 | 4711 | 1.2.3 Red",
                    "done: True",
                }, output.Result.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')));
            }
        }

        [Theory]
        [InlineData("1.2.3", 2000000, "", false, "", "Red")]                          // server older than the minimum
        [InlineData("2.0", 1, "", false, "", "Red")]                                  // fewer than three parts count as 0
        [InlineData("1.2.3", 0, "\"MaximumClientVersion\":0", false, "", "Red")]      // client too new
        [InlineData("1.2.3", 0, "\"MinimumClientVersion\":5", false, "", "Red")]      // client too old
        [InlineData("1.2.3", 0, "\"MinimumClientVersion\":5", true, "", "Blue")]      // ... but it can update
        [InlineData("1.2.3", 0, "", false, "b", "Red")]                               // the one checked feature is missing
        [InlineData("1.2.3", 0, "", false, "a b", "DarkOrange")]                      // one of several is missing
        [InlineData("1.2.3", 0, "\"MinimumClientVersion\":1", false, "a", "ControlText")]
        public void ServerList_ColoursServersItCannotUse(string version, int minServerVersion, string properties, bool canUpdate, string checkedTags, string colour)
        {
            using (var form = new Form())
            {
                var list = new ControlServerList { Dock = DockStyle.Fill };
                form.Controls.Add(list);
                // The last argument is the minimum server version the list accepts.
                list.Init(null, profiler, Test, DiscoveryMode.V2IPV4, 1, minServerVersion);
                // Every server reports one feature, a, at version 1.
                list.RetrieveFeatures = r => new List<Feature> { new Feature("a", "1", "Feature a") };
                list.RetrieveAutomaticUpdatePossible = v => canUpdate;
                // The checked features are built from the tags, each at version 1.
                list.SetCheckedFeatures(checkedTags.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(t => new Feature(t, "1", t)).ToList());
                form.Show();
                // The JSON carries the case's endpoint properties, so the client-version limits
                // reach the list as they would in a real response.
                var data = QualeliaDiscoveryResponseData.FromJson($"{{\"Port\":4711,\"HostName\":\"srv\",\"Version\":\"{version}\",\"EndpointProperties\":{{{properties}}}}}");
                list.QualeliaDiscoveryResponse(new QualeliaDiscoveryResponse(IPAddress.Loopback, data.EndpointProperties, 2, Guid.Empty, data));
                Assert.Equal(new[] { $"srv | 127.0.0.1 | 4711 | {version}" }, Grids.Rows(list));
                // ControlText is the normal colour; Red, Blue and DarkOrange are the states
                // described in the cases above.
                Assert.Equal(colour, Grids.RowColours(list)[0].Name);

                // The selected server is shown in the highlight colours whatever its state.
                list.UpdateSelectedServer("SRV", 4711);
                Assert.Equal(("127.0.0.1", SystemColors.HighlightText), (list.SelectedIPAddress, Grids.RowColours(list)[0]));
            }
        }

        [Fact]
        public void ServerList_InfoIconTooltip_KeepsTheServersFeatureLinesWhileThePointerRests()
        {
            using (var form = new Form())
            {
                var list = new ControlServerList { Dock = DockStyle.Fill };
                form.Controls.Add(list);
                list.Init(null, profiler, Test, DiscoveryMode.V2IPV4, 1);
                // The server has a at version 1 and b at version 2; the checked list wants a, b
                // and c, each at version 1.
                list.RetrieveFeatures = r => new List<Feature> { new Feature("a", "1", "A"), new Feature("b", "2", "B") };
                list.SetCheckedFeatures(new List<Feature> { new Feature("a", "1", "A"), new Feature("b", "1", "B"), new Feature("c", "1", "C") });
                form.Show();
                var data = QualeliaDiscoveryResponseData.FromJson("{\"Port\":4711,\"HostName\":\"srv\",\"Version\":\"1.2.3\",\"EndpointProperties\":{}}");
                list.QualeliaDiscoveryResponse(new QualeliaDiscoveryResponse(IPAddress.Loopback, data.EndpointProperties, 2, Guid.Empty, data));

                // The pointer on the version cell's info icon: the move that shows the tooltip, then the one that follows it.
                var bounds = Grids.View(list).GetViewInfo().GetGridCellInfo(0, Ui.Field<GridColumn>(list, "colVersion")).Bounds;
                var grid = Grids.Grid(list);
                // Eight pixels left of the cell's right edge and halfway down, where the info icon
                // is.
                var point = new Point(bounds.Right - 8 - grid.Left, bounds.Y + bounds.Height / 2 - grid.Top);
                Cursor.Position = grid.PointToScreen(point);
                // Two moves with no button pressed: the first shows the tooltip, and the second
                // checks that it is kept.
                for (int i = 0; i < 2; i++)
                    typeof(DataGridView).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, 0) });
                // In this data, a, which matches in name and version, gets 2; b, present at
                // another version, gets 1; and c, absent, gets 0. The lines keep the checked
                // order.
                Assert.Equal(new[] { (2, "A"), (1, "B"), (0, "C") }, Ui.Field<List<KeyValuePair<int, string>>>(list, "toolTipData").Select(line => (line.Key, line.Value)));
            }
        }

        [Fact]
        public void ServerList_RightClickOffersFavorites_AndKeepsItsFilter()
        {
            // A filter saved before Init is restored onto the view.
            profiler.WriteProfileString("ServerList", "Filter", "[Port] = 4711");
            using (var form = new Form())
            {
                var list = new ControlServerList { Dock = DockStyle.Fill };
                form.Controls.Add(list);
                list.Init(null, profiler, Test, DiscoveryMode.V2IPV4, 1);
                Assert.Equal("[Port] = 4711", Grids.View(list).ActiveFilterString);
                var added = new List<string>();
                // srv may not be added to favorites; the second handler records whatever is added.
                list.InitFavorites((server, port) => server != "srv", (server, port) => added.Add(server + ":" + port));
                form.Show();
                foreach (string host in new[] { "srv", "other" })
                {
                    var data = QualeliaDiscoveryResponseData.FromJson($"{{\"Port\":4711,\"HostName\":\"{host}\",\"Version\":\"1.0.0\",\"EndpointProperties\":{{}}}}");
                    list.QualeliaDiscoveryResponse(new QualeliaDiscoveryResponse(IPAddress.Loopback, data.EndpointProperties, 2, Guid.Empty, data));
                }
                var offered = new List<DXMenuItem>();
                // Collects every item of each context menu shown, one menu per right-click.
                Grids.View(list).PopupMenuShowing += (s, e) => offered.AddRange(e.Menu.Items);
                Grids.ClickCell(list, 0, "colServer", MouseButtons.Right);
                Grids.ClickCell(list, 1, "colServer", MouseButtons.Right);
                // srv's item is offered disabled and other's enabled.
                Assert.Equal(new[] { (Ui.Res("AddServerToFavorites"), false), (Ui.Res("AddServerToFavorites"), true) }, offered.Select(i => (i.Caption, i.Enabled)));
                // The item adds the right-clicked server.
                list.UpdateSelectedServer("other", 4711);
                // The menu that was shown is read from DXPopupMenu's static strip field.
                var menu = (ContextMenuStrip)typeof(DXPopupMenu).GetField("strip", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                // Clicks its first item, the one that adds the server to favorites.
                menu.Items[0].PerformClick();
                menu.Close();
                Assert.Equal(new[] { "other:4711" }, added);
                // Changing the filter and then disposing the list saves the new filter to the
                // profile.
                Grids.View(list).ActiveFilterString = "[Port] = 1";
                list.Dispose();
            }
            Assert.Equal("[Port] = 1", profiler.ReadProfileString("ServerList", "Filter", ""));
            // A list closed before Init has no profiler to save to.
            new ControlServerList().Dispose();
        }
    }
}
