/*
 * A user control for choosing a server host, port, store and optional credentials, either by
 * typing them or by picking from two embedded lists: recent/favorite servers on one tab and
 * discovered servers on the other. A selection in either list, or an edit to the host, port or
 * store field, is copied into the other views, with bIgnoreChanges set so the selection events
 * this triggers do not echo back. InitSettings sets up both lists from the logger, profiler and
 * settings and picks the starting tab. InitResultHandler supplies the connect handler; without one
 * the button panel is removed. Connect and disconnect requests go out through that handler
 * carrying the current selection.
 */
using static qualelia.Icons.Gui.All;
using qualelia.Utilities.Discovery;
using qualelia.Utilities.Forms.Properties;
using qualelia.Utilities.Interfaces;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace qualelia.Utilities.Forms.ServerSelection
{
	public partial class ControlServerPicker : UserControl
	{
		/// <summary>
		/// Discovery list hosted in the search tab's group box; protected so derived pickers can
		/// reach it.
		/// </summary>
		protected ControlServerList ctrlServerList;
		protected ControlServerRegistryList ctrlServerRegistryList;
		/// <summary>
		/// Last host text that passed validation; SelectedServer falls back to it while the text
		/// box holds an invalid name.
		/// </summary>
		private string validatedServer;

		private ConnectHandler connectHandler;
		private ConfigureStoresHandler configureStores;
		/// <summary>
		/// Set while this control pushes values into its own fields or into the lists, so the
		/// change and selection handlers that fire as a result return early instead of echoing the
		/// change back.
		/// </summary>
		private bool bIgnoreChanges;
		private PickerSubject subject;
		/// <summary>
		/// Control size right after construction, which InitForm turns into the hosting form's
		/// minimum size.
		/// </summary>
		private System.Drawing.Size minimumSize;

		public ControlServerPicker()
		{
			InitializeComponent();

			validatedServer = string.Empty;

			ctrlServerRegistryList = new ControlServerRegistryList();
			ctrlServerRegistryList.Dock = DockStyle.Fill;
			gbRecentAndFavorites.Controls.Add(ctrlServerRegistryList);

			ctrlServerList = new ControlServerList();
			ctrlServerList.Dock = DockStyle.Fill;
			gbSearch.Controls.Add(ctrlServerList);

			ctrlServerList.SelectionChanged += new EventHandler(CtrlServerList_SelectionChanged);
			ctrlServerList.SelectDoubleClick += new EventHandler(CtrlServerList_SelectDoubleClick);
			ctrlServerRegistryList.SelectionChanged += new EventHandler(CtrlServerRegistryList_SelectionChanged);
			ctrlServerRegistryList.SelectDoubleClick += new EventHandler(CtrlServerRegistryList_SelectDoubleClick);
			ctrlServerRegistryList.FavoritesChanged += new EventHandler(OnFavoritesChanged);

			tabFavorites.Image = Images.StarOrange(16);
			tabSearch.Image = Images.Search(16);

			// Defaults to the favorites tab; InitSettings chooses again based on the registry
			// contents.
			tabControl.SelectedIndex = 0;

			// Hides the configure button until a handler is assigned through the ConfigureStores
			// setter.
			ConfigureStores = null;
			UpdateConfigureButton();
			minimumSize = Size;

			errorProvider1.Icon = Ico.CircleCrossFilledRed();
			errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			// Lets Cancel be clicked while tbServer holds an invalid name, which would otherwise
			// keep focus because tbServer_Validating cancels.
			btnCancel.CausesValidation = false;
		}

		public virtual void InitSettings(ILogger logger, IProfiler profiler, qualeliaSoftware software, DiscoveryMode discoveryMode, int clientVersion, int defaultPort, PickerSubject subject, bool bShowCredentials = true, int minServerVersion = 0)
		{
			// Saves the chosen tab when the control is disposed, so a later InitSettings can
			// restore it.
			Disposed += delegate
			{
				profiler.WriteProfileInt("ServerList", "TabControlSelectedIndex", tabControl.SelectedIndex);
			};
			ctrlServerList.Init(logger, profiler, software, discoveryMode, clientVersion, minServerVersion);
			ctrlServerRegistryList.Init(profiler, software, defaultPort);
			// With no recent or favorite entries the favorites tab would be empty, so the search
			// tab (index 1) is shown instead.
			if (ctrlServerRegistryList.ContainsEverConnectedOrFavorite)
			{
				tabControl.SelectedIndex = profiler.ReadProfileInt("ServerList", "TabControlSelectedIndex", 0);
			}
			else
			{
				tabControl.SelectedIndex = 1;
			}
			this.subject = subject;
			// Archive pickers have no store, so the store row and configure button are hidden and
			// the freed height moves from the host group box to the tab control. For example, if
			// tbStore.Bottom exceeds tbPassword.Bottom by 26, the group box shrinks by 26 and the
			// tab control moves up 26 and grows by 26.
			if (subject == PickerSubject.Archive)
			{
				ctrlServerList.InitFavorites(CanAddToFavorites, AddToFavorites);
				lbStore.Visible = false;
				tbStore.Visible = false;
				btnConfigure.Visible = false;

				int diff = Math.Max(0, tbStore.Bottom - tbPassword.Bottom);
				gbHostAndPort.Height = Math.Max(gbHostAndPort.Height - diff, 0);
				tabControl.Top = Math.Max(0, tabControl.Top - diff);
				tabControl.Height += diff;
			}
			if(!bShowCredentials)
            {
				lbUsername.Visible = false;
				lbPassword.Visible = false;
				tbUsername.Visible = false;
				tbPassword.Visible = false;

				// Hiding two rows frees twice the row spacing, measured as the vertical distance
				// between the user name and password boxes.
				int diff = (tbPassword.Location.Y - tbUsername.Location.Y)*2;
				gbHostAndPort.Height = Math.Max(0, gbHostAndPort.Height - diff);
				tabControl.Top = Math.Max(0, tabControl.Top - diff);
				tabControl.Height += diff;
			}
			// Removes the button panel if no connect handler has been set yet.
			UpdateButtons();
		}

		public void InitResultHandler(ConnectHandler connectHandler, ConnectCaption connectCaption)
		{
			this.connectHandler = connectHandler;
			// Only the OK caption changes the text; otherwise the designer's caption stays.
			if (connectCaption == ConnectCaption.OK)
				btnConnect.Text = Resources.OK;
			UpdateButtons();
		}

		public void InitResultHandler(ConnectHandler connectHandler)
		{
			InitResultHandler(connectHandler, ConnectCaption.Connect);
		}

		public void InitDefaultServer(string server, int port)
		{
			ctrlServerRegistryList.InitDefaultServer(server, port);
		}

		public void InitForm(Form f)
		{
			if (f == null)
				return;
			f.AcceptButton = btnConnect;
			f.CancelButton = btnCancel;

			// Adds the form's border and title size to the control's starting size so the client
			// area cannot shrink below it. For example, form height 400, client height 361 and
			// stored height 300 give a minimum height of 339.
			int heightDiff = f.Height - f.ClientRectangle.Height + minimumSize.Height;
			int widthDiff = f.Width - f.ClientRectangle.Width + minimumSize.Width;

			f.MinimumSize = new System.Drawing.Size(widthDiff, heightDiff);
		}

		/// <summary>
		/// Shows the button panel only while a connect handler exists; the Contains check avoids
		/// adding it twice.
		/// </summary>
		private void UpdateButtons()
		{
			if (connectHandler != null)
			{
				if (!Controls.Contains(panelButtons))
					Controls.Add(panelButtons);
			}
			else
			{
				Controls.Remove(panelButtons);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Restarts the search list each time the control loads, then gives Connect the focus.
			ctrlServerList.Restart();
			btnConnect.Focus();
		}

		public FeatureHandler RetrieveFeatures
		{
			set { ctrlServerList.RetrieveFeatures = value; }
		}

		public StoreHandler RetrieveStores
		{
			set { ctrlServerList.RetrieveStores = value; }
		}

		public UpdateHandler RetrieveAutomaticUpdatePossible
		{
			set { ctrlServerList.RetrieveAutomaticUpdatePossible = value; }
		}

		public ConfigureStoresHandler ConfigureStores
		{
			set
			{
				configureStores = value;
				btnConfigure.Visible = value != null;
			}
		}

		public PickerSubject Subject => subject;

		public string SelectedServer
		{
			get
			{
				// Returns the typed text while it is a valid host name or empty, otherwise the
				// last validated value, so callers never receive an invalid host.
				if (IsHostNameValidOrEmpty(tbServer.Text))
					return tbServer.Text;
				return validatedServer;
			}
			protected set
			{
				// Clears any error on tbServer because the assigned value is stored as validated
				// without being checked.
				errorProvider1.SetError(tbServer, null);
				tbServer.Text = value;
				validatedServer = value;

				UpdateAddToFavoritesButton();
			}
		}

		public string SelectedUserName
		{
			get { return tbUsername.Text; }
			protected set { tbUsername.Text = value; }
		}

		public virtual string SelectedPassword
		{
			get { return tbPassword.Text; }
			protected set { tbPassword.Text = value; }
		}

		public int SelectedPort
		{
			get { return (int)nudPort.Value; }
			protected set
			{
				// Clamps into the port field's range (maximum 65535 from the designer), since
				// assigning an out-of-range Value to a NumericUpDown throws.
				nudPort.Value = Math.Max(Math.Min(value, nudPort.Maximum), nudPort.Minimum);
				UpdateAddToFavoritesButton();
			}
		}

		public virtual string SelectedStore
		{
			get { return tbStore.Text; }
			set
			{
				tbStore.Text = value;
				UpdateAddToFavoritesButton();
			}
		}

		public string SelectedIPAddress
		{
			get
			{
				// A literal IP address is normalized through IPAddress; a host name is resolved by
				// the search list.
				if (System.Net.IPAddress.TryParse(SelectedServer, out var ip))
					return ip.ToString();
				return ctrlServerList.GetIPAddress(SelectedServer);
			}
		}

		private bool CanAddToFavorites(string server, int port)
		{
			return ctrlServerRegistryList.CanAddToFavorites(server, port);
		}

		/// <summary>
		/// Adds the entry, selects it in the registry list and switches to the favorites tab so it
		/// is visible; also handed to the search list for Archive pickers.
		/// </summary>
		private void AddToFavorites(string server, int port)
		{
			ctrlServerRegistryList.AddToFavorites(server, port);
			ctrlServerRegistryList.UpdateSelectedServer(server, port);
			UpdateAddToFavoritesButton();
			tabControl.SelectedIndex = 0;
		}

		private void btnAddToFavorites_Click(object sender, EventArgs e)
		{
			AddToFavorites(SelectedServer, SelectedPort);
		}

		private void OnFavoritesChanged(object sender, EventArgs e)
		{
			UpdateAddToFavoritesButton();
		}

		private void UpdateAddToFavoritesButton()
		{
			btnAddToFavorites.Enabled = ctrlServerRegistryList.CanAddToFavorites(SelectedServer, SelectedPort);
		}

		public void UpdateSelectedServer(string server, int port, string store)
		{
			// The flag is raised before the setters so tbServer_TextChanged and the list handlers
			// ignore these programmatic updates; validation and button updates then run once at
			// the end.
			bIgnoreChanges = true;
			SelectedServer = server ?? string.Empty;
			SelectedPort = port;
			SelectedStore = store ?? string.Empty;

			ctrlServerList.UpdateSelectedServer(SelectedServer, SelectedPort);
			ctrlServerRegistryList.UpdateSelectedServer(SelectedServer, SelectedPort);
			bIgnoreChanges = false;

			// Passing false only shows or clears the error icon; the setter above has already
			// stored validatedServer.
			ValidateServer(false);
			UpdateConfigureButton();
			UpdateAddToFavoritesButton();
		}

		public void UpdateSelectedServer(string server, int port, string store, string userName, string password)
		{
			// Credentials do not affect either list, so they are set before the flag is raised.
			SelectedUserName = userName ?? string.Empty;
			SelectedPassword = password ?? string.Empty;

			UpdateSelectedServer(server, port, store);
		}

		private void CtrlServerRegistryList_SelectionChanged(object sender, EventArgs e)
		{
			// Copies the registry list's host and port into the fields, mirrors them into the
			// search list, then revalidates and refreshes the buttons.
			if (bIgnoreChanges) return;
			bIgnoreChanges = true;
			SelectedServer = ctrlServerRegistryList.SelectedServer;
			SelectedPort = ctrlServerRegistryList.SelectedPort;

			ctrlServerList.UpdateSelectedServer(SelectedServer, SelectedPort);
			bIgnoreChanges = false;

			ValidateServer(false);
			UpdateConfigureButton();
			UpdateAddToFavoritesButton();
		}

		private void CtrlServerList_SelectionChanged(object sender, EventArgs e)
		{
			if (bIgnoreChanges) return;
			bIgnoreChanges = true;
			SelectedServer = ctrlServerList.SelectedServer;
			SelectedPort = ctrlServerList.SelectedPort;

			ctrlServerRegistryList.UpdateSelectedServer(SelectedServer, SelectedPort);
			bIgnoreChanges = false;

			ValidateServer(false);
			UpdateConfigureButton();
			UpdateAddToFavoritesButton();
		}

		private void tbServer_TextChanged(object sender, EventArgs e)
		{
			if (bIgnoreChanges) return;
			ValidateServer(false);
			UpdateConfigureButton();
			UpdateBothServerlists();
			UpdateAddToFavoritesButton();
		}

		/// <summary>
		/// Cancelling keeps focus in tbServer while the name is invalid.
		/// </summary>
		private void tbServer_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!ValidateServer(true))
            {
				e.Cancel = true;
            }
		}

		private bool ValidateServer(bool bUpdateValidatedServer)
		{
			if (IsHostNameValidOrEmpty(tbServer.Text))
			{
				if (bUpdateValidatedServer) validatedServer = tbServer.Text;
				errorProvider1.Clear();
				return true;
			}

			errorProvider1.SetError(tbServer, Resources.ErrorNotValidHostName);
			return false;
		}

		/// <summary>
		/// Empty counts as valid so the field can be cleared; otherwise Uri.CheckHostName must
		/// report a DNS name or an IPv4 or IPv6 address, so text such as "my server" with a space
		/// is rejected.
		/// </summary>
		private static bool IsHostNameValidOrEmpty(string s)
		{
			if (string.IsNullOrEmpty(s))
				return true;
			var r = Uri.CheckHostName(s);
			return r == UriHostNameType.Dns || r == UriHostNameType.IPv4 || r == UriHostNameType.IPv6;
		}

		private void nudPort_ValueChanged(object sender, EventArgs e)
		{
			if (bIgnoreChanges) return;
			UpdateBothServerlists();
			UpdateAddToFavoritesButton();
		}

		protected void tbStore_TextChanged(object sender, EventArgs e)
		{
			if (bIgnoreChanges) return;
			UpdateBothServerlists();
			UpdateAddToFavoritesButton();
		}

		/// <summary>
		/// Pushes the typed host and port into both lists with the flag raised so their
		/// SelectionChanged events do not overwrite the fields being edited.
		/// </summary>
		protected void UpdateBothServerlists()
		{
			bIgnoreChanges = true;
			ctrlServerRegistryList.UpdateSelectedServer(SelectedServer, SelectedPort);
			ctrlServerList.UpdateSelectedServer(SelectedServer, SelectedPort);
			bIgnoreChanges = false;
		}

		private void btnConnect_Click(object sender, EventArgs e)
		{
			FireConnect();
		}

		private void btnDisconnect_Click(object sender, EventArgs e)
		{
			FireDisconnect();
		}

		/// <summary>
		/// Moves Connect into the disconnect button's place so no gap is left.
		/// </summary>
		public void HideDisconnectButton()
		{
			btnDisconnect.Visible = false;
			btnConnect.Location = btnDisconnect.Location;
		}

		private void CtrlServerRegistryList_SelectDoubleClick(object sender, EventArgs e)
		{
			// Copies the double-clicked entry into the fields first so FireConnect sends that
			// entry.
			CtrlServerRegistryList_SelectionChanged(sender, e);
			FireConnect();
		}

		private void CtrlServerList_SelectDoubleClick(object sender, EventArgs e)
		{
			CtrlServerList_SelectionChanged(sender, e);
			FireConnect();
		}

		/// <summary>
		/// Does nothing without a connect handler; SelectedIPAddress may ask the search list to
		/// resolve a host name.
		/// </summary>
		private void FireConnect()
		{
			if (connectHandler != null)
				connectHandler(ConnectTask.Connect, SelectedServer, SelectedIPAddress, SelectedPort, SelectedUserName, SelectedPassword, SelectedStore);
		}

		private void FireDisconnect()
		{
			// A disconnect carries empty strings and port -1 in place of server details.
			if (connectHandler != null)
				connectHandler(ConnectTask.Disconnect, string.Empty, string.Empty, -1, string.Empty, string.Empty, string.Empty);
		}

		public void SetCheckedFeatures(List<Feature> features)
		{
			ctrlServerList.SetCheckedFeatures(features);
		}

		private void btnConfigure_Click(object sender, EventArgs e)
		{
			if (configureStores != null)
				configureStores(SelectedServer, SelectedPort, SelectedStore);
		}

		private void UpdateConfigureButton()
		{
			// Configure is enabled as soon as any host text is present, valid or not.
			btnConfigure.Enabled = tbServer.Text.Length > 0;
		}
	}
}
