/*
 * Plays live or recorded video from a server, or from a file or images source, by driving a native
 * graph manager through a raw pointer. An error presenter and a render target are layered inside
 * the control. The public playback setters first ask SyncManager for a master and forward the
 * change to it. When there is no master, they run the local *Unsync methods. ApplyCommand tears
 * down the graph and connect thread, then starts a new connect thread for Live or Replay. Replay
 * changes are posted as a CStreamCmd under streamCmdLock and then stopEvent is set. Native
 * callbacks update status and error text and marshal onto the UI thread with BeginInvoke.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Cryptography;
using qualelia.CaptureCAM.Data;
using qualelia.CaptureCAM.PlayerComponents;
using qualelia.CaptureCAM.Streaming;
using qualelia.CaptureCAM.Utility;
using qualelia.Logging;
using qualelia.Capture.Streaming;
using qualelia.Capture.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using qualelia.CaptureCAM.Synchronization;

namespace qualelia.CaptureCAM;

public partial class CCPlayer : UserControl
{
	[Obsolete("Is obsolete and always true since Player v6.2.0. Checks for it should be removed.", false)]
	public static bool PlayerInstalled = true;

	/// <summary>
	/// Maps a server address to whether its major version is 4 or higher. InitServer writes it and
	/// UpdateServerIsV4 reads it, both holding ServerVersionCacheLock. The static Initialize
	/// creates it, so it is null until that has run.
	/// </summary>
	public static Dictionary<string, bool> ServerAddressIsV4Cache;

	/// <summary>
	/// Guards ServerAddressIsV4Cache and is also taken by UpdateServerIsV4 around its whole lookup;
	/// created only by the static Initialize.
	/// </summary>
	public static object ServerVersionCacheLock;

	/// <summary>
	/// Hidden control created by the static Initialize on an STA thread when none exists yet, and
	/// disposed again by Uninitialize.
	/// </summary>
	public static Control Invoker;

	/// <summary>
	/// When set, the static Initialize skips crypt key setup, and destroying the window handle
	/// disposes the player.
	/// </summary>
	public static bool IsActiveX;

	/// <summary>
	/// Guid.Empty until the instance Initialize assigns a fresh value, so a player built with
	/// delayed initialization has no id yet.
	/// </summary>
	protected Guid id;

	/// <summary>
	/// Set by PrepareDispose; once true, SetError and CreateStreaming return without doing
	/// anything.
	/// </summary>
	protected bool bDisposePrepared;

	/// <summary>
	/// Checked by the ExportFileDeleted accessors and after the login and password dialogs close,
	/// to avoid touching a disposed player.
	/// </summary>
	protected bool bDisposed;

	/// <summary>
	/// Exists only while debug info is shown; ToggleShowDebugInfo creates it and disposes it.
	/// </summary>
	protected System.Windows.Forms.Timer debugInfoTimer;

	/// <summary>
	/// Native graph manager from CreateGraphManager, shared with the render target and display
	/// handler; it can be null when the native allocation returned null, which several members
	/// check before use.
	/// </summary>
	protected unsafe CDSGraphManager* graph;

	protected CCErrorPresenter errorPresenter;

	/// <summary>
	/// Flag of 0 or 1. CreateStreaming swaps it to 1 before posting CreateGraph, so only one create
	/// is queued. StopConnectThread and DestroyGraph reset it to 0.
	/// </summary>
	protected int pendingCreateGraph;

	protected CCRenderTarget renderTarget;

	protected CReplayStreamSink replayStream;

	/// <summary>
	/// Current command; ApplyCommand writes it while holding cmdLock and sets it to Stop first
	/// during teardown.
	/// </summary>
	protected CCPlayerCommand cmd;

	private string m_sProcessorArchitecture;

	/// <summary>
	/// Starts signalled; reset when DestroyGraph has to post itself to the UI thread, and set again
	/// when the graph has actually been destroyed.
	/// </summary>
	private ManualResetEvent evDestroyGraph;

	private object cmdLock;

	private string serverAddress;

	private string sourceName;

	private LoginData loginData;

	private LoginData secondaryLoginData;

	/// <summary>
	/// 0 means not checked or last check failed, 1 means InitServer is running, 2 means the version
	/// was cached successfully; always changed with Interlocked.Exchange.
	/// </summary>
	private int iServerInitState;

	private bool bGraphCreateError;

	/// <summary>
	/// 1 while a graph destroy is pending; callers swap in 1 and only the one that saw 0 calls
	/// DestroyGraph, which clears it when done.
	/// </summary>
	private int pendingDestroyGraph;

	/// <summary>
	/// The key-frames-only mode the user asked for; ActualKeyFramesOnly combines it with the
	/// speed-forced flag.
	/// </summary>
	private bool bKeyFramesOnly;

	private StreamMode liveStreamMode;

	/// <summary>
	/// Starts as Tcp, while liveStreamMode starts at the enum default.
	/// </summary>
	private StreamMode actLiveStreamMode;

	/// <summary>
	/// A value above zero makes CreateStreaming request an alternate stream id built from the
	/// source name.
	/// </summary>
	private CCPlayerLiveStream liveStreamSelection;

	private bool bMainstreamAccess;

	/// <summary>
	/// Filled from the camera stream info in CreateStreaming and cleared whenever the server
	/// address or source name changes.
	/// </summary>
	private CCLiveStreamData[] liveStreamDatas;

	private CLiveStreamSink liveStream;

	/// <summary>
	/// While set, resizes and its StreamReady event wake the connect thread through stopEvent.
	/// </summary>
	private CCAlternativeLiveStreamPreparer liveStreamPreparer;

	private Thread connectThread;

	/// <summary>
	/// Auto-reset event that wakes the connect thread. It is set after each posted stream command,
	/// on stream loss, on resize during preparation and on stop.
	/// </summary>
	private AutoResetEvent stopEvent;

	private CCStreamingClient streamingClient;

	private bool isInitialized;

	private VideoFormat format;

	private object statusLock;

	private CCPlayerStatus status;

	private EventHandler statusChanged;

	private EventHandler<CCStatusChangedEventArgs> statusChangedEx;

	private EventHandler<CCCommandChangedEventArgs> commandChanged;

	private EventHandler commandCompleted;

	private EventHandler videoFormatChanged;

	private EventHandler synchronizationUpdated;

	private EventHandler speedChanged;

	private EventHandler keyFramesOnlyChanged;

	private EventHandler eosReached;

	/// <summary>
	/// Replay start position, initialised to the current time. CurrentTimeCode also returns it when
	/// there is no graph.
	/// </summary>
	private long gotoTimeCode;

	/// <summary>
	/// Playback rate as a fraction, where 1.0 is normal speed and 0 is paused; ReplaySpeed exposes
	/// it multiplied by 100.
	/// </summary>
	private double replaySpeed;

	private bool bReversePlay;

	/// <summary>
	/// Set by CheckIfKeyFramesOnlyIsRequiredForSpeed when the replay rate is too high to decode
	/// every frame; it only counts while the command is Replay.
	/// </summary>
	private bool bForcedKeyFrameOnlyForSpeed;

	private object streamCmdLock;

	/// <summary>
	/// Pending command for the connect thread, guarded by streamCmdLock. Once it carries
	/// SetTimestamp, seeks and lagging reports adjust or keep it instead of replacing its target
	/// time.
	/// </summary>
	private CStreamCmd streamCmd;

	private bool bGotoCompleteOnError;

	/// <summary>
	/// Starts signalled. It is reset whenever a goto is posted and set by OnGotoComplete once no
	/// timestamp command is pending.
	/// </summary>
	private ManualResetEvent gotoCompleteEvent;

	private EventHandler<CCLoginEventArgs> loginChanged;

	private EventHandler exportFileDeleted;

	private EventHandler redrawOverlay;

	private DisplayHandler displayHandler;

	private ExportManager exportManager;

	private bool bShowDebugInfo;

	private bool bResetDebugInfoCounters;

	/// <summary>
	/// Free-form name/value bag for GetProperty and SetProperty; a missing name reads back as null.
	/// </summary>
	private Hashtable props;

	private int lastLiveStreamErrorCode;

	private ISyncMonitor syncMonitor;

	/// <summary>
	/// Starts true. When false, changing the server or source also fetches the server's default
	/// display settings.
	/// </summary>
	private bool bIgnoreDefaultDisplay;

	private EventHandler defaultDisplayLoaded;

	private object oDefaultDisplayLock;

	/// <summary>
	/// Guarded by oDefaultDisplayLock, so at most one default-display fetch is queued;
	/// GetDefaultDisplaySettings clears it as soon as it starts.
	/// </summary>
	private bool bDefaultDisplayPending;

	/// <summary>
	/// Private copy of the mask given to ForcePrivacyMask; the player owns and disposes it.
	/// </summary>
	private Bitmap forcedPrivacyMask;

	/// <summary>
	/// Format set by SetNewFormat; CreateStreaming writes it over the server-reported format in the
	/// stream info.
	/// </summary>
	private VideoFormat newFormat;

	private long newFormatBegin;

	/// <summary>
	/// Signature of the four-argument SetError, used to re-post it onto the UI thread.
	/// </summary>
	private delegate void SetErrorDelegate(string errorMsg, int imageIndex, [MarshalAs(UnmanagedType.U1)] bool bShowLogin, [MarshalAs(UnmanagedType.U1)] bool isSecondaryLogin);

	public unsafe void Initialize()
	{
		// Runs once; a second call, or a call from the constructor after a delayed one, does
		// nothing.
		if (!isInitialized)
		{
			id = Guid.NewGuid();
			serverAddress = "";
			sourceName = "";
			loginData = new LoginData("admin", "");
			iServerInitState = 0;
			cmd = CCPlayerCommand.Stop;
			cmdLock = new object();
			bShowDebugInfo = false;
			bResetDebugInfoCounters = false;
			props = new Hashtable();
			lastLiveStreamErrorCode = 0;
			loginChanged = null;
			syncMonitor = null;
			bIgnoreDefaultDisplay = true;
			oDefaultDisplayLock = new object();
			bDefaultDisplayPending = false;
			// Runs before the children and the first SetError, which returns early while no window
			// handle exists.
			CreateControl();
			// The same graph pointer goes to the render target and display handler below, so it
			// must exist before they are built.
			graph = CreateGraphManager();
			evDestroyGraph = new ManualResetEvent(true);
			stopEvent = new AutoResetEvent(false);
			connectThread = null;
			streamingClient = null;
			liveStreamMode = default(StreamMode);
			actLiveStreamMode = StreamMode.Tcp;
			liveStreamSelection = CCPlayerLiveStream.Main;
			bMainstreamAccess = true;
			liveStreamDatas = null;
			bForcedKeyFrameOnlyForSpeed = false;
			DateTime now = DateTime.Now;
			gotoTimeCode = CCTimeConverter.ConvertToTimestamp(now);
			replaySpeed = 1.0;
			bReversePlay = false;
			statusLock = new object();
			status = CCPlayerStatus.Stopped;
			format = null;
			streamCmdLock = new object();
			streamCmd = null;
			// Starts signalled so nothing waits on a goto before the first one is posted.
			gotoCompleteEvent = new ManualResetEvent(true);
			// The error presenter fills the control and is added before the render target; both
			// forward their mouse events to this control's own handlers.
			errorPresenter = new CCErrorPresenter();
			errorPresenter.Dock = DockStyle.Fill;
			Controls.Add(errorPresenter);
			errorPresenter.MouseDoubleClick += new MouseEventHandler(OnErrorPresenterMouseDoubleClick);
			errorPresenter.MouseUp += new MouseEventHandler(OnErrorPresenterMouseUp);
			errorPresenter.MouseDown += new MouseEventHandler(OnErrorPresenterMouseDown);
			errorPresenter.MouseMove += new MouseEventHandler(OnErrorPresenterMouseMove);
			errorPresenter.LoginButtonClicked += new EventHandler(OnLoginButtonClicked);
			errorPresenter.SecondaryLoginButtonClicked += new EventHandler(OnSecondaryLoginButtonClicked);
			errorPresenter.ChangePwdButtonClicked += new EventHandler(OnChangePwdButtonClicked);
			renderTarget = new CCRenderTarget(graph);
			renderTarget.Size = Size;
			Controls.Add(renderTarget);
			renderTarget.MouseDoubleClick += new MouseEventHandler(OnRenderTargetMouseDoubleClick);
			renderTarget.MouseUp += new MouseEventHandler(OnRenderTargetMouseUp);
			renderTarget.MouseDown += new MouseEventHandler(OnRenderTargetMouseDown);
			renderTarget.MouseMove += new MouseEventHandler(OnRenderTargetMouseMove);
			displayHandler = new DisplayHandler(this, graph);
			exportManager = new ExportManager(this);
			// A fresh player shows the no-connection message until a command starts streaming.
			SetError(Localizer.GetString("NoConnection"), 0);
			BackColor = Color.Black;
			// Records the processor architecture of the executing assembly, or an empty string
			// when no name is available.
			AssemblyName name = Assembly.GetExecutingAssembly().GetName();
			if (name != null)
			{
				TargetBuildPlatform = name.ProcessorArchitecture.ToString();
			}
			else
			{
				TargetBuildPlatform = string.Empty;
			}
			// The player listens to its own command and status events so the sync monitor hears
			// about every change.
			CommandChanged += new EventHandler<CCCommandChangedEventArgs>(OnCommandChanged);
			StatusChangedEx += new EventHandler<CCStatusChangedEventArgs>(OnStatusChangedEx);
			// Registering makes the public setters below consult SyncManager for a master;
			// PrepareDispose undoes it.
			SyncManager.Instance.Register(this);
			isInitialized = true;
		}
	}

	/// <summary>
	/// Process-wide setup that must run before players look up server versions, since it creates
	/// the version cache and its lock. Calling it again replaces the cache with an empty one. Crypt
	/// keys are set up only outside IsActiveX hosting, the invoker control is created only on an
	/// STA thread, and a failure to open the log is ignored.
	/// </summary>
	public static void Initialize(CCPlayerInitializationSettings settings)
	{
		IsActiveX = settings.IsActiveX;
		if (!IsActiveX)
		{
			InitializeCryptKeys();
		}
		ServerVersionCacheLock = new object();
		ServerAddressIsV4Cache = new Dictionary<string, bool>();
		if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA && Invoker == null)
		{
			Invoker = new Control();
			Invoker.CreateControl();
		}
		try
		{
			CCLogger.Open(settings.LogFilePath, settings.LogFileName, settings.LogLayoutFileName);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Closes the log, then disposes the invoker only when called on an STA thread.
	/// </summary>
	public static void Uninitialize()
	{
		CCLogger.Close();
		if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA && Invoker != null)
		{
			Control invoker = Invoker;
			invoker?.Dispose();
			Invoker = null;
		}
	}

	/// <summary>
	/// Marks the player as disposing so later errors and stream creation are skipped. It leaves the
	/// sync group, then stops through the Command setter.
	/// </summary>
	public void PrepareDispose()
	{
		bDisposePrepared = true;
		SyncManager.Instance.Unregister(this);
		Command = CCPlayerCommand.Stop;
	}

	/// <summary>
	/// Probes by opening an IPv4 TCP connection to port 14809 on address. A successful connect
	/// returns true; any exception, such as an unresolvable name or a refused connection, returns
	/// false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool IsQualeliaServer(string address)
	{
		try
		{
			using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
			{
				socket.Connect(address, 14809);
				socket.Close(1000);
			}
			return true;
		}
		catch (Exception)
		{
			return false;
		}
	}

	/// <summary>
	/// With delayedInitialization true, nothing beyond the field defaults is set up and the caller
	/// must call Initialize before use. If Initialize throws, the finally block disposes the base
	/// control.
	/// </summary>
	public CCPlayer([MarshalAs(UnmanagedType.U1)] bool delayedInitialization)
	{
		id = Guid.Empty;
		newFormat = null;
		newFormatBegin = 0L;
		bool succeeded = false;
		try
		{
			if (delayedInitialization)
			{
				succeeded = true;
				return;
			}
			Initialize();
			succeeded = true;
		}
		finally
		{
			if (!succeeded)
			{
				base.Dispose(true);
			}
		}
	}

	/// <summary>
	/// Always initializes immediately; if Initialize throws, the base control is disposed before
	/// the exception leaves the constructor.
	/// </summary>
	public CCPlayer()
	{
		id = Guid.Empty;
		newFormat = null;
		newFormatBegin = 0L;
		bool succeeded = false;
		try
		{
			Initialize();
			succeeded = true;
		}
		finally
		{
			if (!succeeded)
			{
				base.Dispose(true);
			}
		}
	}

	public Guid Id => id;

	public string TargetBuildPlatform
	{
		get
		{
			return m_sProcessorArchitecture;
		}
		set
		{
			m_sProcessorArchitecture = value;
		}
	}

	public CCPlayerCommand Command
	{
		get
		{
			return cmd;
		}
		set
		{
			// A non-empty master means this player belongs to a sync group. The command then goes
			// to the master, which applies it across the group, instead of being set locally.
			Guid master = SyncManager.Instance.GetMaster(this);
			if (master != Guid.Empty)
			{
				SyncManager.Instance.ExecSynchronizedCommand(master, SynchronizedCommands.SyncSetCommand, new object[1] { value });
				// Keeps this control reachable until the call above returns, so its native graph
				// is not finalized mid-call; the same pattern recurs after most member accesses.
				GC.KeepAlive(this);
			}
			else
			{
				SetCommandUnsync(value);
			}
		}
	}

	public string ServerAddress
	{
		get
		{
			return serverAddress;
		}
		set
		{
			// A new address stops playback first so no stream stays bound to the old server. It
			// clears the stream list, and for server sources queues a version check that can also
			// fetch default display settings.
			if (serverAddress != value)
			{
				Command = CCPlayerCommand.Stop;
				serverAddress = value;
				liveStreamDatas = null;
				if (!string.IsNullOrEmpty(value) && IsServerSource)
				{
					UpdateServerIsV4(!bIgnoreDefaultDisplay);
				}
			}
			else
			{
				GC.KeepAlive(this);
			}
		}
	}

	public string SourceName
	{
		get
		{
			return sourceName;
		}
		set
		{
			// Mirrors ServerAddress. When default display settings are wanted and none are
			// pending, it claims the pending flag and unlocks before queueing the fetch, so only
			// one fetch runs at a time.
			if (sourceName != value)
			{
				Command = CCPlayerCommand.Stop;
				sourceName = value;
				liveStreamDatas = null;
				if (!bIgnoreDefaultDisplay)
				{
					using (CLock cLock = new CLock(oDefaultDisplayLock))
					{
						if (bDefaultDisplayPending)
						{
							return;
						}
						bDefaultDisplayPending = true;
						cLock.Unlock();
						ThreadPool.QueueUserWorkItem(GetDefaultDisplaySettings);
					}
					GC.KeepAlive(this);
				}
			}
			else
			{
				GC.KeepAlive(this);
			}
		}
	}

	public bool KeyFramesOnly
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return bKeyFramesOnly;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			Guid master = SyncManager.Instance.GetMaster(this);
			if (master != Guid.Empty)
			{
				SyncManager.Instance.ExecSynchronizedCommand(master, SynchronizedCommands.SyncSetKeyFramesOnly, new object[1] { value });
				GC.KeepAlive(this);
			}
			else
			{
				SetKeyFramesOnlyUnsync(value);
			}
		}
	}

	public bool ActualKeyFramesOnly
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			// Example: bKeyFramesOnly false, command Replay, speed forced the flag on gives true.
			// The same state under Live gives false, because the forced flag counts only in
			// Replay.
			if (bKeyFramesOnly)
			{
				return true;
			}
			if (Command == CCPlayerCommand.Replay)
			{
				return bForcedKeyFrameOnlyForSpeed;
			}
			return false;
		}
	}

	public bool KeepAspectRatio
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool keepAspectRatio = displayHandler.KeepAspectRatio;
			GC.KeepAlive(this);
			return keepAspectRatio;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			displayHandler.KeepAspectRatio = value;
			GC.KeepAlive(this);
		}
	}

	public Rectangle VideoBounds
	{
		get
		{
			// Fits the known video format into the client area with its aspect ratio kept.
			Rectangle result = displayHandler.MaintainAspectRatio(ClientRectangle, format, true);
			GC.KeepAlive(this);
			return result;
		}
	}

	public long GotoTimeCode
	{
		get
		{
			return gotoTimeCode;
		}
		set
		{
			Guid master = SyncManager.Instance.GetMaster(this);
			if (master != Guid.Empty)
			{
				SyncManager.Instance.ExecSynchronizedCommand(master, SynchronizedCommands.SyncGotoTimeCode, new object[1] { value });
				GC.KeepAlive(this);
			}
			else
			{
				SetGotoTimeCodeUnsync(value);
			}
		}
	}

	public double ReplaySpeed
	{
		get
		{
			// Stored as a fraction and exposed as a percentage: 1.0 reads as 100, and a reverse
			// half speed of -0.5 reads as -50.
			return replaySpeed * 100.0;
		}
		set
		{
			Guid master = SyncManager.Instance.GetMaster(this);
			if (master != Guid.Empty)
			{
				SyncManager.Instance.ExecSynchronizedCommand(master, SynchronizedCommands.SyncSetReplaySpeed, new object[1] { value });
				GC.KeepAlive(this);
			}
			else
			{
				SetReplaySpeedUnsync(value);
			}
		}
	}

	public bool GotoCompleteOnError
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return bGotoCompleteOnError;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			bGotoCompleteOnError = value;
		}
	}

	public string UserName
	{
		get
		{
			string result = loginData?.UserName ?? "";
			GC.KeepAlive(this);
			return result;
		}
	}

	public string Password
	{
		get
		{
			string result = loginData?.Pwd ?? "";
			GC.KeepAlive(this);
			return result;
		}
	}

	public string SecondaryUserName
	{
		get
		{
			string result = secondaryLoginData?.UserName ?? "";
			GC.KeepAlive(this);
			return result;
		}
	}

	public LoginData LoginData => loginData;

	public LoginData SecondaryLoginData => secondaryLoginData;

	public bool ServerIsV4
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			// An empty address is never V4. Otherwise the cache is consulted, which can queue a
			// background check and report true until the real answer is cached.
			if (string.IsNullOrEmpty(serverAddress))
			{
				GC.KeepAlive(this);
				return false;
			}
			return UpdateServerIsV4(false);
		}
	}

	public bool IsServerSource
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			// Any address other than "(file)" or "(images)", compared case-insensitively, counts
			// as a server, including an empty one.
			return !IsFileSource && !IsImagesSource;
		}
	}

	public bool IsExporting
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			ExportManager exportManager = this.exportManager;
			if (exportManager != null)
			{
				// Reads the field once into a local so a concurrent change cannot null it between
				// the check and the call.
				return exportManager.IsExporting;
			}
			return false;
		}
	}

	public void SetLogin(LoginData loginData)
	{
		this.loginData = loginData;
		// Re-applying the current command tears down and reconnects, so the new credentials take
		// effect at once.
		if (Command != CCPlayerCommand.Stop)
		{
			ApplyCommand(Command);
		}
	}

	public void SetLogin(string userName, string password)
	{
		// Any secondary login is dropped. If the same user, compared case-insensitively, with the
		// same password already logged in successfully, it is only marked authenticated and no
		// reconnect happens.
		secondaryLoginData = null;
		LoginData loginData = this.loginData;
		if (loginData != null && loginData.Succeeded && string.Compare(this.loginData.UserName, userName, true) == 0 && this.loginData.Pwd == password)
		{
			this.loginData.IsAuthenticated = true;
			GC.KeepAlive(this);
			return;
		}
		LoginData loginData2 = new LoginData(userName, password);
		this.loginData = loginData2;
		// A new login counts as authenticated only when a password was given; a running command is
		// then re-applied to reconnect.
		loginData2.IsAuthenticated = !string.IsNullOrEmpty(password);
		if (Command != CCPlayerCommand.Stop)
		{
			ApplyCommand(Command);
		}
	}

	public void SetSecondaryLogin(LoginData loginData)
	{
		secondaryLoginData = loginData;
		// Same reconnect rule as SetLogin: only a running command is re-applied.
		if (Command != CCPlayerCommand.Stop)
		{
			ApplyCommand(Command);
		}
	}

	public event EventHandler<CCLoginEventArgs> LoginChanged
	{
		add
		{
			loginChanged = (EventHandler<CCLoginEventArgs>)Delegate.Combine(loginChanged, value);
			GC.KeepAlive(this);
		}
		remove
		{
			loginChanged = (EventHandler<CCLoginEventArgs>)Delegate.Remove(loginChanged, value);
			GC.KeepAlive(this);
		}
	}

	public event EventHandler ExportFileDeleted
	{
		add
		{
			// Handlers are stored on the export manager itself; once disposed, adds and removes
			// are ignored.
			if (!bDisposed)
			{
				EventHandler exportFileDeleted = (EventHandler)Delegate.Combine(this.exportManager.ExportFileDeleted, value);
				this.exportManager.ExportFileDeleted = exportFileDeleted;
			}
			GC.KeepAlive(this);
		}
		remove
		{
			if (!bDisposed)
			{
				EventHandler exportFileDeleted = (EventHandler)Delegate.Remove(this.exportManager.ExportFileDeleted, value);
				this.exportManager.ExportFileDeleted = exportFileDeleted;
			}
			GC.KeepAlive(this);
		}
	}

	public void Seek(int nrFrames)
	{
		Guid master = SyncManager.Instance.GetMaster(this);
		if (master != Guid.Empty)
		{
			SyncManager.Instance.ExecSynchronizedCommand(master, SynchronizedCommands.SyncSeek, new object[1] { nrFrames });
			GC.KeepAlive(this);
		}
		else
		{
			SeekUnsync(nrFrames);
		}
	}

	public Tuple<double, double, double, double> GetZoomRectangle(Rectangle srcRect)
	{
		// An empty source rectangle means the whole client area.
		Tuple<double, double, double, double> result = displayHandler.GetZoomRectangle(srcRect.IsEmpty ? ClientRectangle : srcRect);
		GC.KeepAlive(this);
		return result;
	}

	public Point ZoomCenter
	{
		get
		{
			// Without zoom the centre is the middle of the render target: a 640x480 target gives
			// (320, 240).
			if (displayHandler.IsZoomed)
			{
				Point zoomCenter = displayHandler.ZoomCenter;
				GC.KeepAlive(this);
				return zoomCenter;
			}
			Size clientSize = renderTarget.ClientSize;
			Point result = new Point(clientSize.Width / 2, clientSize.Height / 2);
			GC.KeepAlive(this);
			return result;
		}
	}

	public double ZoomFactorW
	{
		get
		{
			double result = displayHandler.ZoomFactorW;
			GC.KeepAlive(this);
			return result;
		}
	}

	public double ZoomFactorH
	{
		get
		{
			double result = displayHandler.ZoomFactorH;
			GC.KeepAlive(this);
			return result;
		}
	}

	public void SetZoom(Point zoomCenter, double zoomFactorW, double zoomFactorH)
	{
		displayHandler.SetZoom(zoomCenter, zoomFactorW, zoomFactorH);
		GC.KeepAlive(this);
	}

	public VideoFormat Format => format;

	public int ImageWidth
	{
		get
		{
			// Before a format is known, the render target's size stands in for the image size.
			if (format != null)
			{
				return format.Width;
			}
			int width = renderTarget.Width;
			GC.KeepAlive(this);
			return width;
		}
	}

	public int ImageHeight
	{
		get
		{
			if (format != null)
			{
				return format.Height;
			}
			int height = renderTarget.Height;
			GC.KeepAlive(this);
			return height;
		}
	}

	public CImageAdjustment ImageAdjustment
	{
		get
		{
			CImageAdjustment imageAdjustment = displayHandler.ImageAdjustment;
			GC.KeepAlive(this);
			return imageAdjustment;
		}
	}

	public int Rotation
	{
		get
		{
			int rotation = displayHandler.Rotation;
			GC.KeepAlive(this);
			return rotation;
		}
		set
		{
			displayHandler.Rotation = value;
			GC.KeepAlive(this);
		}
	}

	public bool Flip
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool flip = displayHandler.Flip;
			GC.KeepAlive(this);
			return flip;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			displayHandler.Flip = value;
			GC.KeepAlive(this);
		}
	}

	public bool IgnoreDefaultDisplaySettings
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return bIgnoreDefaultDisplay;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			bIgnoreDefaultDisplay = value;
		}
	}

	public event EventHandler DefaultDisplayLoaded
	{
		add
		{
			defaultDisplayLoaded = (EventHandler)Delegate.Combine(defaultDisplayLoaded, value);
			GC.KeepAlive(this);
		}
		remove
		{
			defaultDisplayLoaded = (EventHandler)Delegate.Remove(defaultDisplayLoaded, value);
			GC.KeepAlive(this);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool HasPrivacyMask()
	{
		// With a graph, the graph decides; without one, only a mask forced through
		// ForcePrivacyMask counts.
		CDSGraphManager* ptr = graph;
		if (ptr != null)
		{
			bool result = Module1.GraphHasPrivacyMask(ptr);
			GC.KeepAlive(this);
			return result;
		}
		GC.KeepAlive(this);
		return forcedPrivacyMask != null;
	}

	public unsafe void ForcePrivacyMask(Bitmap mask)
	{
		// The bitmap is copied so the caller keeps ownership of its own. The graph gets the copy
		// before the old copy is disposed; a null mask clears it.
		Bitmap maskCopy = ((mask != null) ? new Bitmap(mask) : null);
		CDSGraphManager* ptr = graph;
		if (ptr != null)
		{
			Module1.GraphSetPrivacyMask(ptr, maskCopy);
		}
		Bitmap bitmap = forcedPrivacyMask;
		bitmap?.Dispose();
		forcedPrivacyMask = maskCopy;
	}

	public object GetProperty(string name)
	{
		object result = props[name];
		GC.KeepAlive(this);
		return result;
	}

	public void SetProperty(string name, object value)
	{
		props[name] = value;
		GC.KeepAlive(this);
	}

	public CImageOverlay ImageOverlay
	{
		get
		{
			CImageOverlay imageOverlay = displayHandler.ImageOverlay;
			GC.KeepAlive(this);
			return imageOverlay;
		}
	}

	public Rectangle DisplayBounds
	{
		get
		{
			Rectangle bounds = renderTarget.Bounds;
			GC.KeepAlive(this);
			return bounds;
		}
	}

	public event EventHandler RedrawOverlay
	{
		add
		{
			redrawOverlay = (EventHandler)Delegate.Combine(redrawOverlay, value);
			GC.KeepAlive(this);
		}
		remove
		{
			redrawOverlay = (EventHandler)Delegate.Remove(redrawOverlay, value);
			GC.KeepAlive(this);
		}
	}

	public unsafe long CurrentTimeCode
	{
		get
		{
			CDSGraphManager* ptr = graph;
			if (ptr != null)
			{
				// Live position from the graph; without a graph the last requested goto time is
				// returned.
				long result = Module1.GraphGetCurrentTimeCode(ptr);
				GC.KeepAlive(this);
				return result;
			}
			GC.KeepAlive(this);
			return gotoTimeCode;
		}
	}

	public long FrameDuration
	{
		get
		{
			if (format != null)
			{
				// Zero until a format is known.
				return format.FrameDuration;
			}
			return 0L;
		}
	}

	public CCPlayerStatus Status => status;

	public event EventHandler StatusChanged
	{
		add
		{
			statusChanged = (EventHandler)Delegate.Combine(statusChanged, value);
			GC.KeepAlive(this);
		}
		remove
		{
			statusChanged = (EventHandler)Delegate.Remove(statusChanged, value);
			GC.KeepAlive(this);
		}
	}

	public event EventHandler<CCStatusChangedEventArgs> StatusChangedEx
	{
		add
		{
			statusChangedEx = (EventHandler<CCStatusChangedEventArgs>)Delegate.Combine(statusChangedEx, value);
			GC.KeepAlive(this);
		}
		remove
		{
			statusChangedEx = (EventHandler<CCStatusChangedEventArgs>)Delegate.Remove(statusChangedEx, value);
			GC.KeepAlive(this);
		}
	}

	public event EventHandler<CCCommandChangedEventArgs> CommandChanged
	{
		add
		{
			commandChanged = (EventHandler<CCCommandChangedEventArgs>)Delegate.Combine(commandChanged, value);
			GC.KeepAlive(this);
		}
		remove
		{
			commandChanged = (EventHandler<CCCommandChangedEventArgs>)Delegate.Remove(commandChanged, value);
			GC.KeepAlive(this);
		}
	}

	public event EventHandler CommandCompleted
	{
		add
		{
			commandCompleted = (EventHandler)Delegate.Combine(commandCompleted, value);
			GC.KeepAlive(this);
		}
		remove
		{
			commandCompleted = (EventHandler)Delegate.Remove(commandCompleted, value);
			GC.KeepAlive(this);
		}
	}

	public event EventHandler EosReached
	{
		add
		{
			eosReached = (EventHandler)Delegate.Combine(eosReached, value);
			GC.KeepAlive(this);
		}
		remove
		{
			eosReached = (EventHandler)Delegate.Remove(eosReached, value);
			GC.KeepAlive(this);
		}
	}

	public event EventHandler VideoFormatChanged
	{
		add
		{
			videoFormatChanged = (EventHandler)Delegate.Combine(videoFormatChanged, value);
			GC.KeepAlive(this);
		}
		remove
		{
			videoFormatChanged = (EventHandler)Delegate.Remove(videoFormatChanged, value);
			GC.KeepAlive(this);
		}
	}

	public event EventHandler SpeedChanged
	{
		add
		{
			speedChanged = (EventHandler)Delegate.Combine(speedChanged, value);
			GC.KeepAlive(this);
		}
		remove
		{
			speedChanged = (EventHandler)Delegate.Remove(speedChanged, value);
			GC.KeepAlive(this);
		}
	}

	public event EventHandler KeyFramesOnlyChanged
	{
		add
		{
			keyFramesOnlyChanged = (EventHandler)Delegate.Combine(keyFramesOnlyChanged, value);
			GC.KeepAlive(this);
		}
		remove
		{
			keyFramesOnlyChanged = (EventHandler)Delegate.Remove(keyFramesOnlyChanged, value);
			GC.KeepAlive(this);
		}
	}

	public void ShowLogFile()
	{
		// Opens the current log with its associated program; any failure to start it is only
		// logged.
		string currentLogFile = CCLogger.CurrentLogFile;
		if (File.Exists(currentLogFile))
		{
			try
			{
				Process.Start(new ProcessStartInfo(currentLogFile));
			}
			catch (Exception ex)
			{
				CCLogger.DebugFormat("CCPlayer::ShowLogFile: {0}", new object[1] { ex.Message });
			}
		}
		GC.KeepAlive(this);
	}

	public override string ToString()
	{
		// Produces "address\source", for example "srv\cam1".
		string result = string.Concat(serverAddress + "\\", sourceName);
		GC.KeepAlive(this);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsExportAllowed()
	{
		CCLogger.DebugFormat("CCPlayer::IsExportAllowed ENTER");
		// Empty addresses and file sources always allow export. Server and images sources ask the
		// server, and any unexpected failure there denies export.
		if (!string.IsNullOrEmpty(serverAddress) && !IsFileSource)
		{
			CCDiagnosticsClient diagnosticsClient = null;
			try
			{
				diagnosticsClient = new CCDiagnosticsClient(serverAddress);
				// For V4 servers the full login data is checked. A secondary login triggers the
				// dual-login check, and a server rejecting these calls falls through to the older
				// check below.
				if (ServerIsV4)
				{
					try
					{
						CCLogger.DebugFormat("CCPlayer::IsExportAllowed Checking {0}, {1}, {2}", loginData.ToString(), loginData.DoWindowsAuth, loginData.IsAuthenticated);
						LoginData secondary = secondaryLoginData;
						if (secondary != null)
						{
							bool result = diagnosticsClient.HasRightV5(loginData, secondary, sourceName, RightId.DoExport);
							GC.KeepAlive(this);
							return result;
						}
						bool result2 = diagnosticsClient.HasRightV4(loginData, sourceName, RightId.DoExport);
						GC.KeepAlive(this);
						return result2;
					}
					catch (ActionNotSupportedException)
					{
						CCLogger.DebugFormat("Server {0} is not allowed V4 methods in IsExportAllowed", serverAddress);
					}
				}
				// The older check sends credentials only when the current login succeeded;
				// otherwise it sends empty user name and password.
				string userName = "";
				string pwd = "";
				LoginData currentLogin = loginData;
				if (currentLogin != null && currentLogin.Succeeded)
				{
					userName = loginData.UserName;
					pwd = loginData.Pwd;
				}
				CCLogger.DebugFormat("CCPlayer::IsExportAllowed Checking pre-V4: <<{0}>>", userName);
				bool result3 = diagnosticsClient.HasRight(userName, pwd, sourceName, RightId.DoExport);
				GC.KeepAlive(this);
				return result3;
			}
			catch (Exception ex)
			{
				CCLogger.DebugFormat("CCPlayer::IsExportAllowed Exception on server {0}: {1}", serverAddress, ex.Message);
			}
			finally
			{
				if (diagnosticsClient != null)
				{
					((IDisposable)diagnosticsClient).Dispose();
				}
			}
			GC.KeepAlive(this);
			return false;
		}
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool Export(VideoExportParams vep, ICCExportProgress callback)
	{
		bool result = exportManager.Export(vep, callback);
		GC.KeepAlive(this);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool Export(string destinationFilePath, long beginTimestamp, long endTimestamp, ICCExportProgress callback)
	{
		// The UTC timestamps are converted to local date times before being handed to the export
		// manager.
		VideoExportParams vep = new VideoExportParams();
		vep.BeginDateTime = CCTimeConverter.ConvertToLocal(beginTimestamp);
		vep.EndDateTime = CCTimeConverter.ConvertToLocal(endTimestamp);
		vep.ExportFilePath = destinationFilePath;
		GC.KeepAlive(this);
		return Export(vep, callback);
	}

	public unsafe Bitmap GetCurrentImage()
	{
		// Stays null unless the player is Playing and has a graph.
		Bitmap image = null;
		if (Status == CCPlayerStatus.Playing)
		{
			CDSGraphManager* ptr = graph;
			if (ptr != null)
			{
				Module1.GraphGetCurrentImage(ptr, ref image);
			}
		}
		GC.KeepAlive(this);
		return image;
	}

	public void GetErrorImageAndText(ref Image errorImage, ref string errorText)
	{
		errorPresenter.GetErrorImageAndText(ref errorImage, ref errorText);
		GC.KeepAlive(this);
	}

	public void ToggleShowDebugInfo()
	{
		System.Windows.Forms.Timer timer;
		// Switching on starts a one-second timer and also calls its handler at once, so the info
		// appears without waiting a tick. It also turns on extra debug logging.
		if (!bShowDebugInfo)
		{
			bShowDebugInfo = true;
			bResetDebugInfoCounters = false;
			debugInfoTimer = new System.Windows.Forms.Timer();
			debugInfoTimer.Interval = 1000;
			debugInfoTimer.Tick += DebugInfoTimerEvent;
			debugInfoTimer.Start();
			timer = debugInfoTimer;
			DebugInfoTimerEvent(timer, EventArgs.Empty);
			CCLogger.LogExtraDebugInfo = true;
		}
		else
		{
			// Switching off disables the overlay, stops and disposes the timer and turns extra
			// logging off again.
			bShowDebugInfo = false;
			bResetDebugInfoCounters = false;
			displayHandler.ImageOverlay.Disable();
			debugInfoTimer.Stop();
			timer = debugInfoTimer;
			timer?.Dispose();
			debugInfoTimer = null;
			CCLogger.LogExtraDebugInfo = false;
		}
		GC.KeepAlive(this);
	}

	public void ResetDebugInfoCounters()
	{
		// Only flags the counters for reset, and only while debug info is shown.
		if (bShowDebugInfo)
		{
			bResetDebugInfoCounters = true;
		}
	}

	public ExportConfig GetExportConfigFromServer()
	{
		try
		{
			// Returns null when the server answers with nothing, a non-string or an empty string;
			// any exception is logged and also gives null.
			List<object> results = DoDiagnoseRequest(new DiagnoseRequest(CCDiagnoseType.ExportConfiguration, -1));
			if (results != null && results.Count != 0 && results[0] != null)
			{
				string exportConfigXml = results[0] as string;
				if (string.IsNullOrEmpty(exportConfigXml))
				{
					return null;
				}
				ExportConfig exportConfig = new ExportConfig();
				exportConfig.FromXmlString(exportConfigXml, true, false);
				// The default profile is inserted first, so the camera filter below applies to it
				// too.
				exportConfig.EncodingProfiles.Insert(0, ExportConfig.CreateDefaultEncodingProfile());
				// Loops over an array copy so removing from the list does not disturb the
				// iteration. Example: SourceName "7" removes each profile whose disabled list
				// contains 7; a non-numeric source name removes none.
				EncodingProfile[] profiles = exportConfig.EncodingProfiles.ToArray();
				int i = 0;
				while (i < profiles.Length)
				{
					EncodingProfile encodingProfile = profiles[i];
					if (int.TryParse(SourceName, out var cameraId) && encodingProfile.DisabledCameraIDs.Contains(cameraId))
					{
						exportConfig.EncodingProfiles.Remove(encodingProfile);
					}
					i++;
				}
				return exportConfig;
			}
			return null;
		}
		catch (Exception ex)
		{
			string message = string.Format("CCPlayer::GetExportConfigFromServer: {0}", ex.ToString());
			CCLogger.Log(Level.Exception, message);
		}
		GC.KeepAlive(this);
		return null;
	}

	public Guid PreferredSynchronizationMaster
	{
		get
		{
			return SyncManager.Instance.GetMaster(this);
		}
		set
		{
			SyncManager.Instance.SetMaster(this, value);
		}
	}

	public bool IsSynchronizationMaster
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return SyncManager.Instance.IsSynchronizationMaster(this);
		}
	}

	public bool CanBeSynchronizationMaster
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			// Only a player that is actually showing video can lead a sync group.
			return status == CCPlayerStatus.Playing;
		}
	}

	public void ForceSynchronizationUpdate()
	{
		SyncManager.Instance.UpdateSynchronization(this);
	}

	public event EventHandler SynchronizationUpdated
	{
		add
		{
			synchronizationUpdated = (EventHandler)Delegate.Combine(synchronizationUpdated, value);
			GC.KeepAlive(this);
		}
		remove
		{
			synchronizationUpdated = (EventHandler)Delegate.Remove(synchronizationUpdated, value);
			GC.KeepAlive(this);
		}
	}

	public StreamMode LiveStreamMode => liveStreamMode;

	public StreamMode ActualLiveStreamMode => actLiveStreamMode;

	public CCPlayerLiveStream LiveStreamSelection
	{
		get
		{
			return liveStreamSelection;
		}
		set
		{
			// Changing the stream while live restarts the live command; this setter calls
			// SetCommandUnsync directly rather than going through the sync master.
			if (liveStreamSelection != value)
			{
				bool wasLive = Command == CCPlayerCommand.Live;
				if (wasLive)
				{
					SetCommandUnsync(CCPlayerCommand.Stop);
				}
				liveStreamSelection = value;
				if (wasLive)
				{
					SetCommandUnsync(CCPlayerCommand.Live);
				}
			}
		}
	}

	public int CurrentLiveStream
	{
		get
		{
			// The open live sink reports the stream it really uses. Otherwise the selection is
			// used, with negative selections clamped to 0.
			CLiveStreamSink liveStreamSink = liveStream;
			if (liveStreamSink != null)
			{
				int streamId = liveStreamSink.StreamId;
				GC.KeepAlive(this);
				return streamId;
			}
			int result = Math.Max(0, (int)liveStreamSelection);
			GC.KeepAlive(this);
			return result;
		}
	}

	public CCLiveStreamData[] LiveStreams => liveStreamDatas;

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsPTZAllowed()
	{
		CCLogger.DebugFormat("CCPlayer::IsPTZAllowed ENTER");
		// Like IsExportAllowed, but anything other than a non-empty server source is refused, and
		// the V4 check never uses a secondary login.
		if (!string.IsNullOrEmpty(serverAddress) && IsServerSource)
		{
			CCDiagnosticsClient diagnosticsClient = null;
			try
			{
				diagnosticsClient = new CCDiagnosticsClient(serverAddress);
				if (ServerIsV4)
				{
					try
					{
						CCLogger.DebugFormat("CCPlayer::IsPTZAllowed Checking {0}, {1}, {2}", loginData.ToString(), loginData.DoWindowsAuth, loginData.IsAuthenticated);
						bool result = diagnosticsClient.HasRightV4(loginData, sourceName, RightId.DoPTZControl);
						GC.KeepAlive(this);
						return result;
					}
					catch (ActionNotSupportedException)
					{
						CCLogger.DebugFormat("Server {0} is not allowed V4 methods in IsPTZAllowed", serverAddress);
					}
				}
				string userName = "";
				string pwd = "";
				LoginData currentLogin = loginData;
				if (currentLogin != null && currentLogin.Succeeded)
				{
					userName = loginData.UserName;
					pwd = loginData.Pwd;
				}
				CCLogger.DebugFormat("CCPlayer::IsPTZAllowed Checking pre-V4: <<{0}>>", userName);
				bool result2 = diagnosticsClient.HasRight(userName, pwd, sourceName, RightId.DoPTZControl);
				GC.KeepAlive(this);
				return result2;
			}
			catch (Exception ex)
			{
				CCLogger.DebugFormat("CCPlayer::IsPTZAllowed Exception for {0} on server {1}: {2}", loginData.ToString(), serverAddress, ex.Message);
			}
			finally
			{
				if (diagnosticsClient != null)
				{
					((IDisposable)diagnosticsClient).Dispose();
				}
			}
			GC.KeepAlive(this);
			return false;
		}
		return false;
	}

	public virtual void SetNewFormat(VideoFormat format, long time)
	{
		// Re-posts itself to the UI thread. It then fully stops streaming, destroying the graph,
		// and rebuilds streaming with the new format; failures are only logged.
		if (InvokeRequired)
		{
			BeginInvoke(new Action<VideoFormat, long>(SetNewFormat), new object[2] { format, time });
			return;
		}
		try
		{
			newFormat = format;
			newFormatBegin = time;
			StopStreaming(true);
			SetStatus(CCPlayerStatus.Stopped);
			CreateStreaming();
		}
		catch (Exception ex)
		{
			CCLogger.DebugFormat("Error restarting the stream '{0}' after a format change:{1}", sourceName, ex.Message);
		}
		GC.KeepAlive(this);
	}

	internal CCStreamingClient StreamingClient => streamingClient;

	internal void OnStreamLost()
	{
		try
		{
			// Wakes the connect thread; an exception from the event, for example after it was
			// closed, is ignored.
			stopEvent?.Set();
		}
		catch (Exception)
		{
		}
		GC.KeepAlive(this);
	}

	internal IntPtr RenderTargetHandle
	{
		get
		{
			// Creates the render target's handle on first request so native code always gets a
			// valid window.
			if (!renderTarget.IsHandleCreated)
			{
				renderTarget.InitializeHandle();
			}
			IntPtr handle = renderTarget.Handle;
			GC.KeepAlive(this);
			return handle;
		}
	}

	internal bool IsImagesSource
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool result = string.Compare(serverAddress, "(images)", true) == 0;
			GC.KeepAlive(this);
			return result;
		}
	}

	internal bool IsFileSource
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			bool result = string.Compare(serverAddress, "(file)", true) == 0;
			GC.KeepAlive(this);
			return result;
		}
	}

	internal void UpdateSize()
	{
		if (InvokeRequired)
		{
			BeginInvoke(new Action(UpdateSize));
			return;
		}
		// With aspect ratio kept, the render target is shrunk to the fitted rectangle; otherwise
		// it fills the client area. The overlay is destroyed, and a pending alternative live
		// stream is woken.
		Rectangle bounds = (displayHandler.KeepAspectRatio ? displayHandler.MaintainAspectRatio(ClientRectangle, format, true) : ClientRectangle);
		renderTarget.Bounds = bounds;
		if (displayHandler.ImageOverlay != null)
		{
			displayHandler.ImageOverlay.Destroy();
		}
		if (liveStreamPreparer != null)
		{
			stopEvent.Set();
		}
		GC.KeepAlive(this);
	}

	internal void OnVideoLost()
	{
		// Ignored once stopped, so a late native report cannot overwrite the stopped state.
		if (cmd != CCPlayerCommand.Stop)
		{
			SetError(Localizer.GetString("NoVideo"), 0);
			SetStatus(CCPlayerStatus.NoVideo);
		}
	}

	internal void OnVideoPlaying()
	{
		if (cmd == CCPlayerCommand.Stop)
		{
			return;
		}
		// Clearing the error also refreshes the graph display. Then, if the status is Playing,
		// VideoFormatChanged fires and the render target is refitted to the format.
		SetError(null, 0);
		SetStatus(CCPlayerStatus.Playing);
		if (status == CCPlayerStatus.Playing)
		{
			if (videoFormatChanged != null)
			{
				FireEvent(videoFormatChanged);
			}
			if (displayHandler.KeepAspectRatio)
			{
				renderTarget.Bounds = ((format != null) ? displayHandler.MaintainAspectRatio(ClientRectangle, format, true) : ClientRectangle);
			}
		}
		GC.KeepAlive(this);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal bool OnVideoNoRecords(NoRecordsType noRecordsType)
	{
		// Uses the default message for the type; an empty message makes the handler below choose a
		// localized one.
		bool result = OnVideoNoRecordsWithMessage(noRecordsType, CNoRecordsVideoFrame.GetErrorMessage(noRecordsType));
		GC.KeepAlive(this);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal bool OnVideoNoRecordsWithMessage(NoRecordsType noRecordsType, string message)
	{
		if (cmd == CCPlayerCommand.Stop)
		{
			return false;
		}
		// End of stream is reported to listeners first and then shown like any other no-records
		// case.
		if (eosReached != null && noRecordsType == NoRecordsType.EndOfStreamReached)
		{
			FireEvent(eosReached);
		}
		string errorText;
		int imageIndex;
		bool showLogin;
		switch (noRecordsType)
		{
		// Access-denied cases show image 1 with a login button. Only the channel variant asks for
		// the secondary login.
		case NoRecordsType.AccessDenied:
		case NoRecordsType.AccessDeniedPanic:
		case NoRecordsType.AccessDeniedChannel:
		{
			errorText = message;
			if (string.IsNullOrEmpty(message))
			{
				string key = ((noRecordsType == NoRecordsType.AccessDeniedPanic) ? "AccessDeniedPanic" : "AccessDenied");
				errorText = Localizer.GetString(key);
			}
			imageIndex = 1;
			showLogin = true;
			SetStatus(CCPlayerStatus.AccessDenied);
			break;
		}
		// All other types show image 2 without a login button, with a special text for missing
		// privacy-mask support.
		default:
		{
			errorText = message;
			if (string.IsNullOrEmpty(message))
			{
				string key2 = ((noRecordsType == NoRecordsType.NoPrivacyMaskSupport) ? "NoPrivacyMaskSupport" : "NoRecords");
				errorText = Localizer.GetString(key2);
			}
			imageIndex = 2;
			showLogin = false;
			SetStatus(CCPlayerStatus.NoRecords);
			break;
		}
		}
		SetError(errorText, imageIndex, showLogin, noRecordsType == NoRecordsType.AccessDeniedChannel);
		// Always returns false, whichever case ran.
		return false;
	}

	internal void OnReplayError(StreamingError error, string message)
	{
		ExportManager exportManager = this.exportManager;
		// Any running export is stopped even when the player is already stopped, before the thread
		// check re-posts the rest to the UI thread.
		exportManager?.StopExport();
		if (cmd == CCPlayerCommand.Stop)
		{
			return;
		}
		if (InvokeRequired)
		{
			BeginInvoke(new ReplayErrorDelegate(OnReplayError), new object[2] { error, message });
			return;
		}
		// An invalid user asks for the primary login, a required second authorization asks for the
		// secondary login, and any other error shows the formatted replay error without a login
		// button.
		if (error == StreamingError.UserInvalid)
		{
			SetStatus(CCPlayerStatus.AccessDenied);
			string errorMsg = message ?? Localizer.GetString("AccessDenied");
			SetError(errorMsg, 1, true, false);
		}
		else if (error == StreamingError.SecondAuthorizationRequired)
		{
			SetStatus(CCPlayerStatus.AccessDenied);
			string errorMsg2 = message ?? Localizer.GetString("AccessDenied");
			SetError(errorMsg2, 1, true, true);
		}
		else
		{
			SetStatus(CCPlayerStatus.ReplayError);
			message = message ?? Localizer.Format("ReplayError", error.ToString());
			SetError(message, 1);
		}
		GC.KeepAlive(this);
	}

	internal void OnGotoComplete()
	{
		CCLogger.DebugFormat("In OnGotoComplete");
		using (CLock cLock = new CLock(streamCmdLock))
		{
			CStreamCmd cStreamCmd = streamCmd;
			// If a newer goto with a timestamp is already pending, the event stays reset until
			// that one completes.
			if (cStreamCmd == null || (cStreamCmd.Flags & StreamCmdFlags.SetTimestamp) == 0)
			{
				CCLogger.DebugFormat("Setting gotoCompleteEvent");
				gotoCompleteEvent.Set();
			}
		}
		GC.KeepAlive(this);
	}

	internal unsafe void OnVideoLagging(long* gotoCode)
	{
		// Takes ownership of the native 8-byte value: it reads the time code and then frees the
		// memory.
		long timeCode = *gotoCode;
		Module1.delete(gotoCode, 8uL);
		using (CLock cLock = new CLock(streamCmdLock))
		{
			CStreamCmd cStreamCmd = streamCmd;
			// A pending user goto wins. Otherwise an internal goto to the reported time, with
			// current direction and speed, is posted and the connect thread is woken.
			if (cStreamCmd != null && (cStreamCmd.Flags & StreamCmdFlags.SetTimestamp) != 0)
			{
				return;
			}
			CStreamCmd cStreamCmd2 = (streamCmd = new CStreamCmd(timeCode, bReversePlay, replaySpeed));
			cStreamCmd2.Flags = cStreamCmd2.Flags | StreamCmdFlags.Internal;
			CCLogger.DebugFormat("CCPlayer::OnVideoLagging setting internal goto command: {0}", streamCmd);
			cLock.Unlock();
			try
			{
				stopEvent?.Set();
			}
			catch (Exception)
			{
			}
		}
		GC.KeepAlive(this);
	}

	internal void OnRedrawOverlay()
	{
		FireEvent(redrawOverlay);
	}

	internal void OnOutOfMemory()
	{
		if (cmd != CCPlayerCommand.Stop)
		{
			SetError(Localizer.GetString("OutOfMemory"), 0);
			SetStatus(CCPlayerStatus.NoVideo);
		}
	}

	internal void OnSynchronizationUpdate()
	{
		if (synchronizationUpdated != null)
		{
			FireEvent(synchronizationUpdated);
		}
	}

	internal void OnImageSizeChanged(int width, int height)
	{
		// Only a real change updates the stored format and repositions the graph window.
		if (format != null && (format.Width != width || format.Height != height))
		{
			format.Width = width;
			format.Height = height;
			UpdateGraphWindowPosition();
		}
	}

	private unsafe void SetError(string errorMsg, int imageIndex, [MarshalAs(UnmanagedType.U1)] bool showLogin, [MarshalAs(UnmanagedType.U1)] bool isSecondaryLogin)
	{
		// Does nothing before the window handle exists or once disposal is prepared.
		if (bDisposePrepared || !IsHandleCreated)
		{
			return;
		}
		if (InvokeRequired)
		{
			BeginInvoke(new SetErrorDelegate(SetError), new object[4] { errorMsg, imageIndex, showLogin, isSecondaryLogin });
			return;
		}
		if (string.IsNullOrEmpty(errorMsg))
		{
			CCLogger.DebugFormat("Clearing error on player {0}", this);
		}
		else
		{
			Image errorImage = null;
			string errorText = null;
			// Logs only when the text differs from what is already shown, so repeated reports of
			// the same error are not logged again.
			errorPresenter.GetErrorImageAndText(ref errorImage, ref errorText);
			if (!errorMsg.Equals(errorText))
			{
				CCLogger.DebugFormat("Setting error on player {0}: {1}", this, errorMsg);
			}
		}
		errorPresenter.SetErrorText(errorMsg, imageIndex, showLogin, isSecondaryLogin);
		// A null or empty message clears the error and asks the graph to repaint its display.
		if (string.IsNullOrEmpty(errorMsg))
		{
			Module1.GraphRefreshDisplay(this.graph, true, true);
		}
		GC.KeepAlive(this);
	}

	internal void SetError(string errorMsg, int imageIndex)
	{
		SetError(errorMsg, imageIndex, false, false);
	}

	private void FireEvent<TEvent>(EventHandler<TEvent> ev, TEvent evArgs) where TEvent : EventArgs
	{
		if (ev == null)
		{
			GC.KeepAlive(this);
			return;
		}
		// Off the UI thread the event is queued with BeginInvoke and returns at once, so handlers
		// run later on the UI thread.
		if (InvokeRequired)
		{
			BeginInvoke(ev, new object[2] { this, evArgs });
			return;
		}
		ev(this, evArgs);
	}

	internal void FireEvent(EventHandler ev)
	{
		if (ev == null)
		{
			GC.KeepAlive(this);
		}
		else if (InvokeRequired)
		{
			BeginInvoke(ev, new object[2] { this, EventArgs.Empty });
		}
		else
		{
			ev.Invoke(this, EventArgs.Empty);
		}
	}

	internal DisplayHandler DisplayManager => displayHandler;

	internal Rectangle CurrentDisplayRectangle
	{
		get
		{
			Rectangle result = displayHandler.GetDisplayRectangle(ClientRectangle);
			GC.KeepAlive(this);
			return result;
		}
	}

	internal List<object> DoDiagnoseRequest(DiagnoseRequest request)
	{
		CCDiagnoseProvider diagnoseProvider = null;
		// Sends exactly one request and turns each byte array in the response into an object.
		// Never returns null: failures are logged and give an empty list.
		try
		{
			List<DiagnoseRequest> requests = new List<DiagnoseRequest>
			{
				request
			};
			diagnoseProvider = new CCDiagnoseProvider(serverAddress);
			List<byte[]> responses = diagnoseProvider.DoRequest(requests);
			List<object> results = new List<object>();
			if (responses != null)
			{
				foreach (byte[] response in responses)
				{
					results.Add(ObjectSerializer.ByteArrayToObject(response));
				}
			}
			return results;
		}
		catch (Exception ex)
		{
			CCLogger.LogFormat(Level.Exception, "CCPlayer DoDiagnoseRequest failed: {0}", ex.Message);
			return new List<object>();
		}
		finally
		{
			if (diagnoseProvider != null)
			{
				((IDisposable)diagnoseProvider).Dispose();
			}
		}
	}

	internal ISyncMonitor SyncMonitor
	{
		set
		{
			syncMonitor = value;
		}
	}

	internal void NotifySyncMonitor(SyncMonitorNotifyArgs e)
	{
		// A null argument or no monitor set means nothing is sent.
		if (e != null)
		{
			syncMonitor?.Notify(this, e);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe bool DetachReplaySlave(CCPlayer slave)
	{
		// Detaches the slave's own graph, not this player's; a null slave returns false.
		if (slave != null)
		{
			Module1.GraphDetachReplaySlave(slave.graph);
			GC.KeepAlive(this);
			return true;
		}
		return false;
	}

	internal unsafe void SeekUnsync(int nrFrames)
	{
		// Only acts while replaying and showing video, no records or access denied, with a running
		// graph, and for a non-zero frame count.
		if (cmd != CCPlayerCommand.Replay || (Status != CCPlayerStatus.NoRecords && Status != CCPlayerStatus.AccessDenied && Status != CCPlayerStatus.Playing))
		{
			return;
		}
		if (!Module1.GraphIsRunning(graph))
		{
			GC.KeepAlive(this);
			return;
		}
		if (nrFrames == 0)
		{
			return;
		}
		// The sign of nrFrames chooses the direction. Example: nrFrames -3 while playing forward
		// flips bReversePlay to true and takes the direction-change path.
		bool directionChanged = bReversePlay != (nrFrames < 0);
		bReversePlay = nrFrames < 0;
		using (CLock cLock = new CLock(streamCmdLock))
		{
			if (directionChanged)
			{
				CStreamCmd cStreamCmd = streamCmd;
				// Without a pending timestamp command, a goto is started at the current position,
				// or at GotoTimeCode when the graph reports 0.
				if (cStreamCmd == null || (cStreamCmd.Flags & StreamCmdFlags.SetTimestamp) == 0)
				{
					long timeCode = CurrentTimeCode;
					if (timeCode == 0L)
					{
						timeCode = GotoTimeCode;
					}
					streamCmd = new CStreamCmd(timeCode, bReversePlay, replaySpeed);
					gotoCompleteEvent.Reset();
				}
				// Example: FrameDuration 400000 and nrFrames -3 moves the target back by
				// 1,200,000. For a single step the graph's own seek time code replaces this when
				// it is non-zero.
				long offset = Format.FrameDuration * nrFrames;
				streamCmd.Timestamp = offset + streamCmd.Timestamp;
				CDSGraphManager* ptr = graph;
				if (ptr != null && (nrFrames == 1 || nrFrames == -1))
				{
					long seekTimeCode = Module1.GraphGetSeekTimeCode(ptr);
					if (seekTimeCode != 0)
					{
						streamCmd.Timestamp = seekTimeCode;
					}
				}
				CCLogger.DebugFormat("Seek to {0}", CCTimeConverter.ConvertToLocalString(streamCmd.Timestamp));
			}
			else
			{
				// Same direction: a plain pending command has its timestamp shifted, a pending
				// timestamp command gets DoSeekFrame with the frame count, and no pending command
				// becomes a frame-seek command.
				CStreamCmd cStreamCmd2 = streamCmd;
				if (cStreamCmd2 != null)
				{
					StreamCmdFlags flags = cStreamCmd2.Flags;
					if ((flags & StreamCmdFlags.SetTimestamp) == 0)
					{
						long offset = Format.FrameDuration * nrFrames;
						streamCmd.Timestamp = offset + streamCmd.Timestamp;
					}
					else
					{
						cStreamCmd2.Flags = flags | StreamCmdFlags.DoSeekFrame;
						streamCmd.SeekFrames = nrFrames;
					}
				}
				else
				{
					streamCmd = new CStreamCmd(nrFrames);
				}
			}
			// The lock is released before waking the connect thread, which takes the same lock to
			// read the command.
			cLock.Unlock();
			stopEvent.Set();
		}
		GC.KeepAlive(this);
	}

	internal void SetCommandUnsync(CCPlayerCommand value)
	{
		// Without both an address and a source, any command becomes Stop.
		if (string.IsNullOrEmpty(serverAddress) || string.IsNullOrEmpty(sourceName))
		{
			value = CCPlayerCommand.Stop;
		}
		bool changed;
		using (CLock cLock = new CLock(cmdLock))
		{
			changed = cmd != value;
		}
		// Equal commands are ignored here, so CommandChanged fires only on a real change;
		// ApplyCommand runs before the event.
		if (changed)
		{
			ApplyCommand(value);
			CCCommandChangedEventArgs e = new CCCommandChangedEventArgs(value);
			FireEvent(commandChanged, e);
		}
	}

	internal void SetGotoTimeCodeUnsync(long value)
	{
		// Always stored. Only in Replay is a new goto posted at once and the connect thread woken.
		gotoTimeCode = value;
		if (Command == CCPlayerCommand.Replay)
		{
			CLock cLock = new CLock(streamCmdLock);
			try
			{
				streamCmd = new CStreamCmd(gotoTimeCode, bReversePlay, replaySpeed);
				gotoCompleteEvent.Reset();
				cLock.Unlock();
				stopEvent.Set();
			}
			finally
			{
				cLock?.Dispose();
			}
		}
		GC.KeepAlive(this);
	}

	internal void SetReplaySpeedUnsync(double value)
	{
		// Converts from percent: 250 becomes 2.5, -50 becomes -0.5 in reverse. Values within 1E-06
		// of zero snap to 0.0 after the sign is taken, so -0.00005 percent pauses while marked
		// reverse.
		value = value / 100.0;
		bool reverse = value < 0.0;
		if (value > -1E-06 && value < 1E-06)
		{
			value = 0.0;
		}
		// Both rate and direction must match for the call to be skipped.
		if (replaySpeed == value && reverse == bReversePlay)
		{
			return;
		}
		bool directionChanged = bReversePlay != reverse;
		bReversePlay = reverse;
		replaySpeed = value;
		if (Command == CCPlayerCommand.Replay)
		{
			CLock cLock = new CLock(streamCmdLock);
			try
			{
				CStreamCmd cStreamCmd = streamCmd;
				// A pending speed command is updated in place; otherwise a new speed-only command
				// replaces whatever was pending.
				if (cStreamCmd != null && (cStreamCmd.Flags & StreamCmdFlags.SetSpeed) != 0)
				{
					cStreamCmd.Speed = replaySpeed;
					streamCmd.ReversePlay = bReversePlay;
				}
				else
				{
					streamCmd = new CStreamCmd(bReversePlay, replaySpeed);
				}
				// Reversing direction without a pending goto turns the command into a goto at the
				// current position, so playback turns around where it is.
				if (directionChanged && (streamCmd.Flags & StreamCmdFlags.SetTimestamp) == 0)
				{
					long timeCode = CurrentTimeCode;
					if (timeCode == 0L)
					{
						timeCode = GotoTimeCode;
					}
					streamCmd = new CStreamCmd(timeCode, bReversePlay, replaySpeed);
					gotoCompleteEvent.Reset();
				}
				CCLogger.DebugFormat("CCPlayer::ReplaySpeed::set command: {0}", streamCmd);
				cLock.Unlock();
				stopEvent.Set();
			}
			finally
			{
				cLock?.Dispose();
			}
		}
		else if (Command == CCPlayerCommand.Live && replaySpeed == 0.0)
		{
			// Speed 0 in live mode pauses the graph through the connect thread.
			CLock cLock = new CLock(streamCmdLock);
			try
			{
				streamCmd = new CStreamCmd(StreamCmdFlags.PauseGraph);
				cLock.Unlock();
				stopEvent.Set();
			}
			finally
			{
				cLock?.Dispose();
			}
		}
		// SpeedChanged fires for every accepted change, whatever the command.
		FireEvent(speedChanged);
	}

	internal void SetKeyFramesOnlyUnsync([MarshalAs(UnmanagedType.U1)] bool value)
	{
		if (bKeyFramesOnly == value)
		{
			return;
		}
		// When the effective mode already matches, for example when speed already forces key
		// frames, only the flag changes and the stream is not touched.
		if (ActualKeyFramesOnly == value)
		{
			bKeyFramesOnly = value;
			FireEvent(keyFramesOnlyChanged);
			return;
		}
		bKeyFramesOnly = value;
		UpdateKeyFrameOnly();
		FireEvent(keyFramesOnlyChanged);
	}

	internal void ForceStatusChange()
	{
		// Re-raises both status events with the current status even though it has not changed.
		CCStatusChangedEventArgs e = new CCStatusChangedEventArgs(status);
		FireEvent(statusChanged);
		FireEvent(statusChangedEx, e);
	}

	internal bool IsReversePlay
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return bReversePlay;
		}
	}

	internal Bitmap ForcedPrivacyMask => forcedPrivacyMask;

	private void DisposeInternal()
	{
		DisposePlayer();
	}

	protected override void OnHandleDestroyed(EventArgs e)
	{
		// In IsActiveX hosting, losing the window handle disposes the player once.
		if (IsActiveX && !bDisposed)
		{
			CCLogger.DebugFormat("Handle destroyed of Active-X");
			DisposePlayer();
		}
		base.OnHandleDestroyed(e);
	}

	protected virtual unsafe CDSGraphManager* CreateGraphManager()
	{
		// Allocates 1144 bytes natively and constructs the graph manager in place. A null
		// allocation returns null, and if construction throws the raw memory is freed.
		CDSGraphManager* ptr = (CDSGraphManager*)Module1.@new(1144uL);
		bool succeeded = false;
		CDSGraphManager* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.GraphManagerConstruct(ptr, this);
				succeeded = true;
				return result;
			}
			result = null;
			succeeded = true;
			return result;
		}
		finally
		{
			if (!succeeded)
			{
				Module1.delete(ptr, 1144uL);
			}
		}
	}

	protected override void OnSizeChanged(EventArgs e)
	{
		// Every size change refits the render target through UpdateSize.
		UpdateSize();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void InitializeCryptKeys()
	{
		CryptInitializer.Initialize();
	}

	private void InitServer(object state)
	{
		// The state is the address plus whether default display settings should be loaded
		// afterwards.
		Tuple<string, bool> serverState = (Tuple<string, bool>)state;
		string address = serverState.Item1;
		bool requestDefaultDisplay = serverState.Item2;
		// Exchange returns 1 when another check is already running. This call then skips the
		// version query but still queues any requested display fetch.
		if (string.IsNullOrEmpty(address) || Interlocked.Exchange(ref iServerInitState, 1) == 1)
		{
			if (requestDefaultDisplay)
			{
				ThreadPool.QueueUserWorkItem(GetDefaultDisplaySettings);
			}
			GC.KeepAlive(this);
			return;
		}
		bool succeeded = false;
		try
		{
			using (CCCommandClient commandClient = new CCCommandClient(address))
			{
				int serverVersion = commandClient.GetServerVersion();
				// The major version is the top byte: 0x04020000 shifts to 4 and counts as V4,
				// while 0x03050000 gives 3.
				int majorVersion = (int)((uint)serverVersion >> 24);
				bool isV4 = majorVersion >= 4;
				CLock cLock = new CLock(ServerVersionCacheLock);
				try
				{
					ServerAddressIsV4Cache[address] = isV4;
				}
				finally
				{
					cLock?.Dispose();
				}
				succeeded = true;
			}
		}
		catch (Exception ex)
		{
			string message = CCLogger.GetErrorMethodName() + ex.Message;
			CCLogger.Log(Level.Exception, message);
		}
		finally
		{
			// Failure resets the state to 0 so a later UpdateServerIsV4 retries; success leaves 2.
			int newValue = (succeeded ? 2 : 0);
			Interlocked.Exchange(ref iServerInitState, newValue);
		}
		if (requestDefaultDisplay)
		{
			GetDefaultDisplaySettings(null);
		}
	}

	private void ApplyCommand(CCPlayerCommand value)
	{
		// Teardown always runs, even when the same command is re-applied, which is how the login
		// methods force a reconnect. Command is held at Stop while the connect thread is stopped
		// and the graph destroyed.
		using (CLock cLock = new CLock(cmdLock))
		{
			cmd = CCPlayerCommand.Stop;
			StopConnectThread();
			if (Interlocked.Exchange(ref pendingDestroyGraph, 1) == 0)
			{
				DestroyGraph();
			}
			CCLogger.LogFormat(Level.Info, "Setting command {0} for {1}\\{2}", value, serverAddress, sourceName);
			cmd = value;
			if (value == CCPlayerCommand.Live)
			{
				// File and images sources cannot go live: the command stays Live but nothing
				// starts.
				if (IsFileSource || IsImagesSource)
				{
					return;
				}
				// Live always plays at normal speed; SpeedChanged fires only if the speed really
				// changed.
				bool speedReset = replaySpeed != 1.0;
				replaySpeed = 1.0;
				StartConnectThread();
				if (speedReset)
				{
					FireEvent(speedChanged);
				}
			}
			else if (value == CCPlayerCommand.Replay)
			{
				using (CLock streamCmdCLock = new CLock(streamCmdLock))
				{
					// Replay starts with a goto to gotoTimeCode using the current direction and
					// speed, and resets gotoCompleteEvent until it completes.
					streamCmd = new CStreamCmd(gotoTimeCode, bReversePlay, replaySpeed);
					gotoCompleteEvent.Reset();
					streamCmdCLock.Unlock();
					StartConnectThread();
				}
			}
			else
			{
				// For Stop the command lock is released before showing the no-connection message.
				cLock.Unlock();
				SetError(Localizer.GetString("NoConnection"), 0);
			}
		}
	}

	private unsafe void DestroyGraph()
	{
		if (pendingDestroyGraph == 0)
		{
			return;
		}
		// Off the UI thread it cancels any pending create, marks the destroy as in progress and
		// re-posts itself. The graph is stopped, its overlay destroyed and the graph destroyed
		// only on the UI thread.
		if (InvokeRequired)
		{
			pendingCreateGraph = 0;
			evDestroyGraph.Reset();
			BeginInvoke(new MethodInvoker(DestroyGraph));
			return;
		}
		Module1.GraphStop(graph);
		displayHandler.ImageOverlay.Destroy();
		Module1.GraphDestroy(graph);
		pendingDestroyGraph = 0;
		evDestroyGraph.Set();
	}

	private void StopStreaming([MarshalAs(UnmanagedType.U1)] bool bDestroyGraph)
	{
		// Sinks and client are closed in a set order: preparer first, then the live sink, the
		// replay sink and finally the streaming client. Each field is read once into a local.
		CCAlternativeLiveStreamPreparer preparer = liveStreamPreparer;
		if (preparer != null)
		{
			preparer.StreamReady -= OnAlternativeLiveStreamReady;
			liveStreamPreparer.Close();
			liveStreamPreparer = null;
		}
		CLiveStreamSink liveStreamSink = liveStream;
		if (liveStreamSink != null)
		{
			liveStreamSink.Close();
			liveStream = null;
		}
		CReplayStreamSink replayStreamSink = replayStream;
		if (replayStreamSink != null)
		{
			replayStream = null;
			replayStreamSink.Close();
		}
		CCStreamingClient client = streamingClient;
		if (client != null)
		{
			((IDisposable)client).Dispose();
			streamingClient = null;
		}
		// The format is forgotten; with bDestroyGraph the graph is also destroyed unless a destroy
		// is already pending.
		format = null;
		if (bDestroyGraph && Interlocked.Exchange(ref pendingDestroyGraph, 1) == 0)
		{
			DestroyGraph();
		}
		bMainstreamAccess = true;
	}

	private void OnAlternativeLiveStreamReady(object sender, EventArgs e)
	{
		if (liveStreamPreparer != null)
		{
			stopEvent.Set();
		}
		GC.KeepAlive(this);
	}

	private void StartConnectThread()
	{
		// Each Live or Replay command gets a fresh connect thread; StopConnectThread must run
		// first, as ApplyCommand does.
		connectThread = new Thread(ConnectThreadRun);
		connectThread.Name = "qualeliaCapture connect thread";
		connectThread.Start();
		GC.KeepAlive(this);
	}

	private void StopConnectThread()
	{
		if (connectThread != null)
		{
			// Cancels any pending graph create and wakes the thread. Open or connect calls in
			// progress are aborted so it is not left blocked.
			pendingCreateGraph = 0;
			stopEvent.Set();
			try
			{
				streamingClient?.AbortOpen();
				liveStream?.AbortConnect();
			}
			catch (Exception)
			{
			}
			// Waits at most 30 seconds, then drops the reference whether or not the thread has
			// ended.
			connectThread.Join(30000);
			connectThread = null;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private bool CreateStreaming()
	{
		if (bDisposePrepared)
		{
			return false;
		}
		bool result = false;
		try
		{
			if (!IsFileSource && !IsImagesSource)
			{
				// A faulted channel is discarded so a new client is created below.
				if (streamingClient != null && streamingClient.State == CommunicationState.Faulted)
				{
					CCLogger.DebugFormat("Stopping streaming for {0} because WCF channel is faulted", this);
					SetStatus(CCPlayerStatus.NotConnected);
					StopStreaming(false);
				}
				if (streamingClient == null)
				{
					CCLogger.DebugFormat("Creating streaming client for {0}", this);
					CCStreamingClient newClient = (streamingClient = new CCStreamingClient(serverAddress));
					// A client that cannot open within the timeout is disposed and streaming
					// creation returns false.
					if (!newClient.Open(10000))
					{
						CCStreamingClient client = streamingClient;
						if (client != null)
						{
							((IDisposable)client).Dispose();
						}
						streamingClient = null;
						return false;
					}
				}
				string streamId = sourceName;
				// Only live mode uses the alternate stream id, and only for a selection above
				// zero.
				if (cmd == CCPlayerCommand.Live)
				{
					CCPlayerLiveStream selection = liveStreamSelection;
					if ((int)selection > 0)
					{
						streamId = CCLiveStreamData.CreateStreamId(streamId, (int)selection);
					}
				}
				CCStreamingInfo streamingInfo = streamingClient.GetCameraStreamInfo(streamId);
				liveStreamDatas = streamingInfo?.LiveStreams;
				// A format set by SetNewFormat overrides the format the server reported.
				VideoFormat pendingFormat = newFormat;
				if (pendingFormat != null && streamingInfo != null)
				{
					streamingInfo.Status.Format = pendingFormat;
				}
				if (CanServerStream(streamingInfo))
				{
					if (StartNetworkStreaming(ref streamingInfo))
					{
						// CreateGraph runs on the UI thread, and the swap ensures at most one is
						// queued.
						if (Interlocked.Exchange(ref pendingCreateGraph, 1) == 0)
						{
							BeginInvoke(new Action<CCStreamingInfo>(CreateGraph), streamingInfo);
						}
						result = true;
					}
				}
				else
				{
					// If the server cannot stream, its error message is shown, or no-connection
					// when there is no info. The client is then dropped and the status becomes
					// NotConnected.
					if (streamingInfo != null)
					{
						SetError(streamingInfo.ErrorMessage, 0);
					}
					else
					{
						SetError(Localizer.GetString("NoConnection"), 0);
					}
					CCStreamingClient client = streamingClient;
					if (client != null)
					{
						((IDisposable)client).Dispose();
					}
					streamingClient = null;
					SetStatus(CCPlayerStatus.NotConnected);
				}
			}
			else
			{
				// File and images sources need no server: an empty info object goes straight to
				// CreateGraph.
				CCStreamingInfo streamingInfo = new CCStreamingInfo();
				if (Interlocked.Exchange(ref pendingCreateGraph, 1) == 0)
				{
					BeginInvoke(new Action<CCStreamingInfo>(CreateGraph), streamingInfo);
				}
				result = true;
			}
		}
		catch (Exception ex)
		{
			CCLogger.DebugFormat("Error retrieving camera stream info for {0} from {1}: {2}", sourceName, serverAddress, ex.Message);
			CCStreamingClient client = streamingClient;
			if (client != null)
			{
				((IDisposable)client).Dispose();
				streamingClient = null;
			}
			SetError(Localizer.GetString("NoConnection"), 0);
			SetStatus(CCPlayerStatus.NotConnected);
		}
		return result;
	}

	private void SetStatus(CCPlayerStatus newStatus)
	{
		// Returns early when unchanged. Both status events are raised while statusLock is held,
		// though off the UI thread they are only queued.
		if (status == newStatus)
		{
			return;
		}
		CLock cLock = new CLock(statusLock);
		try
		{
			status = newStatus;
			CCStatusChangedEventArgs e = new CCStatusChangedEventArgs(newStatus);
			FireEvent(statusChanged);
			FireEvent(statusChangedEx, e);
		}
		finally
		{
			cLock?.Dispose();
		}
	}

	private void OnStatusChangedEx(object sender, CCStatusChangedEventArgs e)
	{
		NotifySyncMonitor(new SyncMonitorNotifyArgs(NotifyAction.Update));
	}

	private void OnCommandChanged(object sender, CCCommandChangedEventArgs e)
	{
		NotifySyncMonitor(new SyncMonitorNotifyArgs(NotifyAction.Update));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private bool CheckIfKeyFramesOnlyIsRequiredForSpeed(double speed)
	{
		// Remembers the effective mode so the return value says whether it changed.
		bool previous = ActualKeyFramesOnly;
		double absSpeed = Math.Abs(speed);
		VideoFormat currentFormat = format;
		if (Command == CCPlayerCommand.Replay && absSpeed > 1.0 && currentFormat != null)
		{
			// Units follow 1.0E+07 per second. A duration of 400000 gives 25 fps and a limit of
			// 100/25 = 4.0, so speed 5 forces key frames and speed 3 does not. A zero or negative
			// duration is treated as 400000.
			long frameDuration = currentFormat.FrameDuration;
			if (frameDuration <= 0)
			{
				frameDuration = 400000L;
			}
			double frameRate = 1.0E+07 / (double)frameDuration;
			double speedLimit = 100.0 / frameRate;
			bForcedKeyFrameOnlyForSpeed = absSpeed >= speedLimit;
			if (bForcedKeyFrameOnlyForSpeed)
			{
				CCLogger.DebugFormat("FORCE KEYFRAMES ONLY: Framerate = {0} fps, speed = {1}, speedlimit = {2}", frameRate, speed, speedLimit);
			}
		}
		else
		{
			// Outside Replay, at normal speed or slower, or before a format is known, nothing is
			// forced.
			bForcedKeyFrameOnlyForSpeed = false;
		}
		return previous != ActualKeyFramesOnly;
	}

	private void UpdateKeyFrameOnly()
	{
		if (Command == CCPlayerCommand.Replay)
		{
			CLock cLock = new CLock(streamCmdLock);
			try
			{
				// In Replay, unless a goto is already pending, a goto to the current position is
				// posted so the new key-frame mode takes effect from there. Live only wakes the
				// connect thread.
				if (streamCmd == null)
				{
					streamCmd = new CStreamCmd(bReversePlay, replaySpeed);
				}
				if ((streamCmd.Flags & StreamCmdFlags.SetTimestamp) == 0)
				{
					long timeCode = CurrentTimeCode;
					if (timeCode == 0L)
					{
						timeCode = GotoTimeCode;
					}
					streamCmd = new CStreamCmd(timeCode, bReversePlay, replaySpeed);
					gotoCompleteEvent.Reset();
				}
				cLock.Unlock();
				stopEvent.Set();
			}
			finally
			{
				cLock?.Dispose();
			}
		}
		else if (Command == CCPlayerCommand.Live)
		{
			stopEvent.Set();
		}
		GC.KeepAlive(this);
	}

	private void OnRenderTargetMouseDoubleClick(object sender, MouseEventArgs e)
	{
		// Coordinates are shifted by the render target's position so handlers see control
		// coordinates: a click at X 10 on a target at Left 40 arrives as X 50.
		MouseEventArgs e2 = new MouseEventArgs(e.Button, e.Clicks, renderTarget.Left + e.X, renderTarget.Top + e.Y, e.Delta);
		OnMouseDoubleClick(e2);
	}

	private void OnRenderTargetMouseUp(object sender, MouseEventArgs e)
	{
		MouseEventArgs e2 = new MouseEventArgs(e.Button, e.Clicks, renderTarget.Left + e.X, renderTarget.Top + e.Y, e.Delta);
		OnMouseUp(e2);
	}

	private void OnRenderTargetMouseDown(object sender, MouseEventArgs e)
	{
		// A double-click with Shift toggles debug info, and with Control resets its counters; the
		// event is forwarded either way.
		if (e.Clicks >= 2 && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
		{
			ToggleShowDebugInfo();
		}
		if (e.Clicks >= 2 && (Control.ModifierKeys & Keys.Control) == Keys.Control)
		{
			ResetDebugInfoCounters();
		}
		MouseEventArgs e2 = new MouseEventArgs(e.Button, e.Clicks, renderTarget.Left + e.X, renderTarget.Top + e.Y, e.Delta);
		OnMouseDown(e2);
	}

	private void OnRenderTargetMouseMove(object sender, MouseEventArgs e)
	{
		MouseEventArgs e2 = new MouseEventArgs(e.Button, e.Clicks, renderTarget.Left + e.X, renderTarget.Top + e.Y, e.Delta);
		OnMouseMove(e2);
	}

	private void OnErrorPresenterMouseDoubleClick(object sender, MouseEventArgs e)
	{
		OnMouseDoubleClick(e);
	}

	private void OnErrorPresenterMouseUp(object sender, MouseEventArgs e)
	{
		OnMouseUp(e);
	}

	private void OnErrorPresenterMouseDown(object sender, MouseEventArgs e)
	{
		// Double-clicking the error presenter opens the log file before the event is forwarded.
		if (e.Clicks >= 2)
		{
			ShowLogFile();
		}
		OnMouseDown(e);
	}

	private void OnErrorPresenterMouseMove(object sender, MouseEventArgs e)
	{
		OnMouseMove(e);
	}

	private void OnLoginButtonClicked(object sender, EventArgs e)
	{
		DoLogin(isSecondaryLogin: false);
	}

	private void OnSecondaryLoginButtonClicked(object sender, EventArgs e)
	{
		DoLogin(isSecondaryLogin: true);
	}

	private unsafe void DoLogin([MarshalAs(UnmanagedType.U1)] bool isSecondaryLogin)
	{
		// Centres the dialog over the error presenter: a 400-pixel presenter and a 300-pixel
		// dialog give an X offset of 50.
		LoginForm loginForm = new LoginForm(ServerAddress, default(ApplicationToLogIn));
		loginForm.UserName = UserName;
		loginForm.StartPosition = FormStartPosition.Manual;
		Point startPoint = errorPresenter.PointToScreen(new Point(0, 0));
		int xOffset = (errorPresenter.Width - loginForm.Width) / 2;
		startPoint.X += xOffset;
		int yOffset = (errorPresenter.Height - loginForm.Height) / 2;
		startPoint.Y += yOffset;
		loginForm.Location = startPoint;
		bool loginOk = loginForm.ShowDialog(errorPresenter) == DialogResult.OK;
		// Results are read before the form is disposed.
		LoginData newLoginData = loginForm.LoginData;
		string userName = loginForm.UserName;
		loginForm.Dispose();
		// If the player was disposed while the dialog was open, a successful login is only
		// reported as failed.
		if (bDisposed)
		{
			if (loginOk)
			{
				string caption = Localizer.GetString("LoginFailed");
				MessageBox.Show(Localizer.GetString("PlayerDisposed"), caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			GC.KeepAlive(this);
			return;
		}
		if (loginOk)
		{
			CCLogger.DebugFormat("CCPlayer::DoLogin: {0} @ {1}", userName, ServerAddress);
			if (isSecondaryLogin)
			{
				secondaryLoginData = newLoginData;
			}
			else
			{
				this.loginData = newLoginData;
				// Domain accounts are refused on servers not reported as V4, so authentication is
				// cleared and a message is shown.
				if (newLoginData.IsDomainAccount && this.loginData.IsAuthenticated && !ServerIsV4)
				{
					this.loginData.IsAuthenticated = false;
					string caption2 = Localizer.GetString("ServerVersionError");
					MessageBox.Show(Localizer.GetString("AdNotSupported"), caption2, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				if (loginChanged != null)
				{
					CCLoginEventArgs loginEventArgs = new CCLoginEventArgs(ServerAddress, this.loginData);
					FireEvent(loginChanged, loginEventArgs);
				}
			}
			// Every successful login, primary or secondary, reconnects by re-applying the current
			// command.
			ApplyCommand(Command);
		}
		if (IsActiveX)
		{
			IntPtr handle = Handle;
			// The value 2 is GA_ROOT, so focus goes back to the host's top-level window.
			HWND__* ancestor = Module1.GetAncestor((HWND__*)handle.ToPointer(), 2u);
			if (ancestor != null)
			{
				Module1.SetFocus(ancestor);
			}
		}
		GC.KeepAlive(this);
	}

	private unsafe void OnChangePwdButtonClicked(object sender, EventArgs e)
	{
		ChangePwdForm changePwdForm = new ChangePwdForm(ServerAddress, default(ApplicationToLogIn));
		changePwdForm.StartPosition = FormStartPosition.Manual;
		Point startPoint = errorPresenter.PointToScreen(new Point(0, 0));
		int xOffset = (errorPresenter.Width - changePwdForm.Width) / 2;
		startPoint.X += xOffset;
		int yOffset = (errorPresenter.Height - changePwdForm.Height) / 2;
		startPoint.Y += yOffset;
		changePwdForm.Location = startPoint;
		changePwdForm.ShowDialog(errorPresenter);
		changePwdForm.Dispose();
		// After the dialog, focus handling is skipped if the player was disposed meanwhile.
		if (!bDisposed)
		{
			if (IsActiveX)
			{
				IntPtr handle = Handle;
				HWND__* ancestor = Module1.GetAncestor((HWND__*)handle.ToPointer(), 2u);
				if (ancestor != null)
				{
					Module1.SetFocus(ancestor);
				}
			}
			GC.KeepAlive(this);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private bool UpdateServerIsV4([MarshalAs(UnmanagedType.U1)] bool requestDefaultDisplay)
	{
		using (CLock cLock = new CLock(ServerVersionCacheLock))
		{
			bool value = false;
			// Empty addresses and non-server sources are never V4 and never trigger a check.
			if (string.IsNullOrEmpty(serverAddress) || !IsServerSource)
			{
				return value;
			}
			if (requestDefaultDisplay)
			{
				// A display fetch is claimed through bDefaultDisplayPending; if one is already
				// pending, this request is dropped.
				using (CLock displayCLock = new CLock(oDefaultDisplayLock))
				{
					if (bDefaultDisplayPending)
					{
						requestDefaultDisplay = false;
					}
					else
					{
						bDefaultDisplayPending = true;
					}
					displayCLock.Unlock();
				}
			}
			// Until the check has succeeded and the address is cached, a background InitServer is
			// queued, carrying the display request, and true is returned for the time being.
			if (iServerInitState != 2 || !ServerAddressIsV4Cache.TryGetValue(serverAddress, out value))
			{
				Tuple<string, bool> state = Tuple.Create(serverAddress, requestDefaultDisplay);
				ThreadPool.QueueUserWorkItem(InitServer, state);
				GC.KeepAlive(this);
				return true;
			}
			if (requestDefaultDisplay)
			{
				// With a cached answer, the display fetch is queued directly.
				ThreadPool.QueueUserWorkItem(GetDefaultDisplaySettings);
			}
			GC.KeepAlive(this);
			return value;
		}
	}

	private void ResetDisplaySettingsToDefault()
	{
		// Applies a freshly constructed CameraDisplayConfig on a pool thread.
		ThreadPool.QueueUserWorkItem(SetDefaultDisplaySettings);
		GC.KeepAlive(this);
	}

	private void GetDefaultDisplaySettings(object state)
	{
		using (CLock cLock = new CLock(oDefaultDisplayLock))
		{
			// Clears the pending flag first, so a source change during the fetch can queue
			// another.
			bDefaultDisplayPending = false;
			cLock.Unlock();
			try
			{
				DiagnoseRequest request = new DiagnoseRequest(CCDiagnoseType.GetDefaultDisplaySettings, -1)
				{
					CameraId = sourceName
				};
				List<object> results = DoDiagnoseRequest(request);
				// Returns quietly on an empty answer, a non-string, or XML without a
				// DefaultDisplaySettings root; any other failure is swallowed too.
				if (results.Count == 0)
				{
					GC.KeepAlive(this);
					return;
				}
				string xml = results[0] as string;
				if (string.IsNullOrEmpty(xml))
				{
					GC.KeepAlive(this);
					return;
				}
				XmlDocument document = new XmlDocument();
				// A null resolver stops the XML loader from fetching external resources named in
				// the document.
				document.XmlResolver = null;
				document.LoadXml(xml);
				XmlNode xmlNode = document["DefaultDisplaySettings"];
				if (xmlNode == null)
				{
					GC.KeepAlive(this);
					return;
				}
				CameraDisplayConfig cameraDisplayConfig = new CameraDisplayConfig();
				cameraDisplayConfig.LoadFromXml(xmlNode, true, false);
				LoadDisplaySettings(cameraDisplayConfig);
			}
			catch (Exception)
			{
			}
		}
	}

	private void SetDefaultDisplaySettings(object state)
	{
		LoadDisplaySettings(new CameraDisplayConfig());
	}

	private void LoadDisplaySettings(CameraDisplayConfig config)
	{
		// Nothing is applied once the control is disposing or disposed; otherwise the work is
		// re-posted to the UI thread.
		if (Disposing || IsDisposed)
		{
			return;
		}
		if (InvokeRequired)
		{
			BeginInvoke(new Action<CameraDisplayConfig>(LoadDisplaySettings), new object[1] { config });
			return;
		}
		try
		{
			CImageAdjustmentProperty brightness = ImageAdjustment.Brightness;
			float value = (float)config.Brightness;
			brightness.SetValue(value, true);
			CImageAdjustmentProperty contrast = ImageAdjustment.Contrast;
			float value2 = (float)config.Contrast;
			contrast.SetValue(value2, true);
			CImageAdjustmentProperty saturation = ImageAdjustment.Saturation;
			float value3 = (float)config.Saturation;
			saturation.SetValue(value3, true);
			CImageAdjustmentProperty hue = ImageAdjustment.Hue;
			float value4 = (float)config.Hue;
			hue.SetValue(value4, true);
			displayHandler.Rotation = config.Rotation;
			displayHandler.Flip = config.Flip;
			// The config's ZoomFactor is passed as the width factor next to ZoomFactorH.
			// DefaultDisplayLoaded is raised directly, since this code already runs on the UI
			// thread.
			double zoomFactorH = config.ZoomFactorH;
			double zoomFactor = config.ZoomFactor;
			displayHandler.SetRelativeZoom(config.ZoomCenter, zoomFactor, zoomFactorH);
			this.defaultDisplayLoaded?.Invoke(this, EventArgs.Empty);
		}
		catch (Exception)
		{
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				DisposeInternal();
			}
			finally
			{
				base.Dispose(true);
			}
			return;
		}
		base.Dispose(false);
	}
}
