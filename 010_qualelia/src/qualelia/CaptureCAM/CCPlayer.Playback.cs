/*
 * Drives a player's streaming life cycle. A connect thread opens a live or replay network stream,
 * or reads a local file or image source, and CreateGraph builds and runs the rendering graph for
 * it. The loop then applies queued stream commands, which are handed over under streamCmdLock, and
 * keeps the connection alive about once a second. CreateGraph clears pendingCreateGraph on entry,
 * and the loop waits for that before applying a command, because Build would undo it. On a lost
 * connection or a required live-stream switch, streaming is stopped and rebuilt on the next pass,
 * and a replay resumes at its last time code.
 */
using System;
using System.Drawing;
using System.Threading;
using qualelia.Capture.Streaming;
using qualelia.Capture.Utility;
using qualelia.CaptureCAM.PlayerComponents;
using qualelia.CaptureCAM.Streaming;
using qualelia.CaptureCAM.Synchronization;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM;

public partial class CCPlayer
{
	private delegate void ReplayErrorDelegate(StreamingError error, string message);

	protected static readonly Guid MEDIASUBTYPE_YUY2 = new Guid("32595559-0000-0010-8000-00AA00389B71");

	protected static readonly Guid MEDIASUBTYPE_RGB24 = new Guid("e436eb7d-524f-11ce-9f53-0020af0ba770");

	protected static readonly Guid MEDIASUBTYPE_RGB32 = new Guid("e436eb7e-524f-11ce-9f53-0020af0ba770");

	/// <summary>
	/// File and image sources need no streaming info; a network source qualifies only when info
	/// exists, carries no error message and reports a format.
	/// </summary>
	internal bool CanServerStream(CCStreamingInfo info)
	{
		if (IsFileSource || IsImagesSource)
		{
			return true;
		}
		return info != null && string.IsNullOrEmpty(info.ErrorMessage) && info.Status?.Format != null;
	}

	private bool StartNetworkStreaming(ref CCStreamingInfo info)
	{
		if (cmd == CCPlayerCommand.Live)
		{
			int streamId;
			if (liveStreamSelection == CCPlayerLiveStream.Auto)
			{
				// The preparer is created once and then reused, so its ready handler is subscribed
				// only a single time.
				if (liveStreamPreparer == null)
				{
					liveStreamPreparer = new CCAlternativeLiveStreamPreparer(this);
					liveStreamPreparer.StreamReady += OnAlternativeLiveStreamReady;
				}
				streamId = liveStreamPreparer.GetCompatibleAlternativeStream(liveStreamDatas);
				// If readiness checking cannot start for the chosen alternative, the main stream 0
				// is used instead.
				if (!liveStreamPreparer.StartCheckingIfStreamIsReady(streamId))
				{
					streamId = 0;
				}
			}
			else
			{
				// A fixed selection uses its enum value as the stream id, clamped to at least 0.
				streamId = Math.Max(0, (int)liveStreamSelection);
			}
			liveStream = new CLiveStreamSink(this);
			try
			{
				liveStream.Start(info, sourceName, streamId);
			}
			catch (CLiveStreamStartException ex)
			{
				lastLiveStreamErrorCode = ex.ErrorCode;
				bMainstreamAccess = !ex.MainstreamAccessDenied;
				switch (ex.ErrorCode)
				{
				// Credential and access errors set AccessDenied. Without an exception message, the
				// panic case gets its own localized text, and the last SetError argument flags the
				// secondary-account case.
				case CCErrorCodes.UserInvalid:
				case CCErrorCodes.AccessDenied:
				case CCErrorCodes.AccessDeniedPanic:
				case CCErrorCodes.AccessDeniedSecondaryAccount:
					SetStatus(CCPlayerStatus.AccessDenied);
					SetError(ex.Message ?? Localizer.GetString((ex.ErrorCode == CCErrorCodes.AccessDeniedPanic) ? "AccessDeniedPanic" : "AccessDenied"), 1, true, ex.ErrorCode == CCErrorCodes.AccessDeniedSecondaryAccount);
					break;
				default:
					SetError(ex.Message, 0);
					SetStatus(CCPlayerStatus.NotConnected);
					break;
				}
				// The failed sink is closed and cleared so no half-started live stream remains.
				liveStream.Close();
				liveStream = null;
				return false;
			}
			actLiveStreamMode = StreamMode.Tcp;
			return true;
		}
		// Every command other than Live starts a replay stream.
		replayStream = new CReplayStreamSink(this);
		replayStream.Start(info, loginData, secondaryLoginData, false);
		// When newFormat is set, the new stream is sent at once to newFormatBegin with the current
		// direction, speed and key-frame setting.
		if (newFormat != null)
		{
			replayStream.Goto(newFormatBegin, bReversePlay, replaySpeed, ActualKeyFramesOnly);
		}
		return true;
	}

	private unsafe void CreateGraph(CCStreamingInfo info)
	{
		// This is cleared before the early returns, so the connect loop never waits the full 5 s
		// for a graph that will not be built.
		Interlocked.Exchange(ref pendingCreateGraph, 0);
		if (cmd == CCPlayerCommand.Stop || bDisposePrepared)
		{
			return;
		}
		INetworkSink source;
		if (IsImagesSource || IsFileSource)
		{
			LocalSource local = IsImagesSource ? new ImagesSource(sourceName) : new AviFileSource(sourceName);
			source = local;
			format = local.Format;
		}
		else
		{
			source = (cmd == CCPlayerCommand.Replay) ? replayStream : liveStream;
			format = newFormat ?? info.Status.Format;
		}
		// newFormat is used up here, so the next build falls back to the status format unless a
		// new one is set.
		newFormat = null;
		GraphStandIn g = GraphStandIn.From(graph);
		bGraphCreateError = !g.Build(source, format, cmd == CCPlayerCommand.Replay);
		// A failed build reports NoVideo and skips the adjustments, video mode, mask and Run.
		if (bGraphCreateError)
		{
			SetError(Localizer.GetString("NoVideo"), 0);
			SetStatus(CCPlayerStatus.NoVideo);
			return;
		}
		CImageAdjustment adj = ImageAdjustment;
		adj.InitializeRanges();
		// Each of the four properties is re-set to its current value so the new graph receives it.
		foreach (CImageAdjustmentProperty p in new[] { adj.Brightness, adj.Contrast, adj.Hue, adj.Saturation })
		{
			p.SetValue(p.Value, true);
		}
		Module1.VideoMode(graph, Rotation, Flip);
		if (forcedPrivacyMask != null)
		{
			// A copy goes to the graph, so DisposePlayer can dispose forcedPrivacyMask without
			// affecting the graph's bitmap.
			Module1.GraphSetPrivacyMask(graph, new Bitmap(forcedPrivacyMask));
		}
		UpdateSize();
		UpdateGraphWindowPosition();
		g.Run();
	}

	private unsafe void ConnectThreadRun()
	{
		bool needStreaming = true;
		bool restarted = false;
		long lastTimeCode = 0L;
		while (cmd != CCPlayerCommand.Stop && !bDisposePrepared)
		{
			// Each pass waits up to 5 s, and starts at once when evDestroyGraph is signalled.
			evDestroyGraph.WaitOne(5000);
			if (needStreaming)
			{
				if (!CreateStreaming())
				{
					stopEvent.WaitOne(5000);
					continue;
				}
				needStreaming = false;
				// After a reconnect in replay mode, queues a resume at the last recorded time
				// code, or at gotoTimeCode when that is 0.
				if (restarted && cmd == CCPlayerCommand.Replay)
				{
					using (new CLock(streamCmdLock))
					{
						streamCmd = new CStreamCmd((lastTimeCode != 0) ? lastTimeCode : gotoTimeCode, bReversePlay, replaySpeed);
					}
				}
				restarted = false;
			}
			// Every source: a command applied before the graph is built would be undone by Build.
			for (int i = 0; i < 100 && pendingCreateGraph != 0; i++)
			{
				// Waits at most 100 × 50 ms, or 5 s, for CreateGraph to start.
				Thread.Sleep(50);
			}
			CStreamCmd sc;
			// Taking and clearing the command under the lock applies each one once; a command
			// queued meanwhile waits for the next pass.
			using (new CLock(streamCmdLock))
			{
				sc = streamCmd;
				streamCmd = null;
			}
			try
			{
				if (sc != null)
				{
					ApplyStreamCmd(sc);
				}
			}
			catch (Exception ex)
			{
				// A stream lost meanwhile: the KeepAlive below finds it and reconnects.
				CCLogger.DebugFormat("Stream command for {0} failed: {1}", this, ex.Message);
			}
			stopEvent.WaitOne(1000);
			if (cmd == CCPlayerCommand.Stop || bDisposePrepared)
			{
				break;
			}
			try
			{
				// A throw here means the connection is gone; the handler saves CurrentTimeCode so
				// a replay can resume there after the rebuild.
				liveStream?.KeepAlive();
				replayStream?.KeepAlive();
			}
			catch (Exception ex)
			{
				SetStatus(CCPlayerStatus.NotConnected);
				SetError((ex is CNetworkErrorException) ? ex.Message : Localizer.GetString("NoConnection"), 0);
				lastTimeCode = CurrentTimeCode;
				StopStreaming(true);
				needStreaming = restarted = true;
				continue;
			}
			int id = 0;
			CLiveStreamSink live = liveStream;
			// When a preparer exists and reports that another live stream is needed, streaming is
			// torn down and rebuilt on the next pass.
			if (cmd == CCPlayerCommand.Live && liveStreamPreparer != null && live != null && liveStreamPreparer.IsOtherStreamRequired(liveStreamDatas, live.StreamId, ref id))
			{
				StopStreaming(true);
				needStreaming = restarted = true;
			}
		}
		StopStreaming(true);
		SetStatus(CCPlayerStatus.Stopped);
	}

	private unsafe void ApplyStreamCmd(CStreamCmd sc)
	{
		GraphStandIn g = GraphStandIn.From(graph);
		// A jump is an absolute timestamp, a relative frame seek, or both, with frames added on
		// top of the timestamp. For example, SeekFrames = -3 moves t back by 3 × FrameDuration.
		bool jump = (sc.Flags & (StreamCmdFlags.SetTimestamp | StreamCmdFlags.DoSeekFrame)) != 0;
		long t = ((sc.Flags & StreamCmdFlags.SetTimestamp) != 0) ? sc.Timestamp : CurrentTimeCode;
		if ((sc.Flags & StreamCmdFlags.DoSeekFrame) != 0)
		{
			t += sc.SeekFrames * FrameDuration;
		}
		// Checked first, so the command sent below already asks for key frames only when the speed needs it.
		bool keyFramesChanged = (sc.Flags & StreamCmdFlags.SetSpeed) != 0 && CheckIfKeyFramesOnlyIsRequiredForSpeed(sc.Speed);
		CReplayStreamSink replay = replayStream;
		if (replay != null && jump)
		{
			// The flush drops what a command still in flight brings; the goto's own frames come after it.
			replay.BeginFlush();
			replay.EndFlush();
			g?.Flush();
			replay.Goto(t, sc.ReversePlay, sc.Speed, ActualKeyFramesOnly);
		}
		else if (replay != null)
		{
			replay.SetStreamProperties(sc.ReversePlay, sc.Speed, ActualKeyFramesOnly);
		}
		else if (jump && (IsFileSource || IsImagesSource))
		{
			// Local sources seek inside the graph itself; a live network stream gets no seek here.
			g?.Goto(t, sc.ReversePlay, sc.Speed);
		}
		if ((sc.Flags & StreamCmdFlags.SetSpeed) != 0)
		{
			g?.SetSpeed(sc.ReversePlay, sc.Speed);
		}
		if ((sc.Flags & StreamCmdFlags.PauseGraph) != 0)
		{
			// Passes true only when the player's stored replaySpeed is 0, not the speed in the
			// command.
			g?.Pause(replaySpeed == 0.0);
		}
		if (keyFramesChanged)
		{
			FireEvent(keyFramesOnlyChanged);
		}
		if (jump)
		{
			// A stop or a new command ends the wait early; stopEvent is set again so the loop takes it at once.
			if (WaitHandle.WaitAny(new WaitHandle[2] { gotoCompleteEvent, stopEvent }, 10000) == 1)
			{
				stopEvent.Set();
			}
			// Fired even when the wait timed out after 10 s.
			FireEvent(commandCompleted);
		}
	}

	private unsafe void DisposePlayer()
	{
		if (bDisposed)
		{
			return;
		}
		// Both flags are set first, so a second call returns at once and the connect loop sees
		// bDisposePrepared.
		bDisposed = bDisposePrepared = true;
		if (!isInitialized)
		{
			return;
		}
		SyncManager.Instance.Unregister(this);
		// Stop is set before the connect thread is stopped so that its loop condition ends.
		cmd = CCPlayerCommand.Stop;
		StopConnectThread();
		StopStreaming(false);
		exportManager.StopExport();
		exportManager.Dispose();
		debugInfoTimer?.Dispose();
		// Order matters: the graph is stopped and destroyed, the render target drops it, its
		// GraphStandIn is disposed, and only then is the 1144-byte struct freed and the pointer
		// cleared.
		Module1.GraphStop(graph);
		Module1.GraphDestroy(graph);
		pendingDestroyGraph = 0;
		renderTarget.RemoveGraph();
		displayHandler.Dispose();
		GraphStandIn.From(graph)?.Dispose();
		Module1.delete(graph, 1144uL);
		graph = null;
		forcedPrivacyMask?.Dispose();
		forcedPrivacyMask = null;
	}

	internal unsafe void UpdateGraphWindowPosition()
	{
		if (InvokeRequired)
		{
			// The call is queued on the UI thread and this call returns at once.
			BeginInvoke(new Action(UpdateGraphWindowPosition));
			return;
		}
		GraphStandIn.From(graph)?.SetSourceRectangle(CurrentDisplayRectangle);
		renderTarget.Invalidate();
	}

	private unsafe void DebugInfoTimerEvent(object sender, EventArgs e)
	{
		if (!bShowDebugInfo)
		{
			return;
		}
		GraphStandIn g = GraphStandIn.From(graph);
		if (bResetDebugInfoCounters)
		{
			g?.ResetCounters();
			bResetDebugInfoCounters = false;
		}
		Graphics graphics = ImageOverlay.BeginPaint();
		if (graphics == null)
		{
			return;
		}
		graphics.Clear(ImageOverlay.KeyColor);
		// With no graph, the fps and frame-count fields print empty.
		string text = string.Format("{0}\n{1:0.0} fps\n{2} shown / {3} dropped\n{4}\n{5}", format, g?.Fps, g?.FramesShown, g?.FramesDropped, status, CCTimeConverter.ConvertToLocalString(CurrentTimeCode));
		using (Font font = new Font("Courier New", 9f))
		{
			graphics.DrawString(text, font, Brushes.Yellow, 2f, 2f);
		}
		ImageOverlay.EndPaint();
		ImageOverlay.ApplyProperties();
	}

	internal unsafe bool AttachReplaySlave(CCPlayer slave)
	{
		GraphStandIn master = GraphStandIn.From(graph);
		GraphStandIn other = (slave != null) ? GraphStandIn.From(slave.graph) : null;
		// Returns false and changes nothing when either player has no graph.
		if (master == null || other == null)
		{
			return false;
		}
		master.AttachSlave(other);
		return true;
	}
}
