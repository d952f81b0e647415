/*
 * Runs a video export on a separate worker thread and reports its progress and outcome through a
 * callback. Export checks the time range and target path, clears any old file, stops playback and
 * starts ExportThreadRun. The worker reads the camera's stream info from the server, or uses empty
 * info for a file source, then starts the replay sink and export graph through StartExporting. It
 * polls every 200 ms until the graph stops, after which StopExporting releases the sink, client
 * and graph. exportStream, exportingClient, exportGraph and IsExporting are shared between the
 * caller's thread and the worker.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using qualelia.CaptureCAM.Filters.Encoder;
using qualelia.CaptureCAM.Streaming;
using qualelia.CaptureCAM.Utility;
using qualelia.Logging;

namespace qualelia.CaptureCAM.PlayerComponents
{
    ///<summary><para>Export manager for the video export feature in qualelia.CaptureCAM</para>
    ///<para>This class should only be used through CCPlayer</para></summary>
    public partial class ExportManager : IDisposable
    {
        /// <summary>
        /// Supplies server address, source name and login data, and provides the thread that
        /// DestroyExportGraph marshals onto through InvokeRequired and BeginInvoke.
        /// </summary>
        private CCPlayer parent;

        /// <summary>
        /// Assigned in Export just before the worker starts; the worker sends it progress on each
        /// poll and the outcome through Finished.
        /// </summary>
        private ICCExportProgress exportProgressCallback;
        /// <summary>
        /// Set by Export before the worker starts and cleared when Export refuses to start, in the
        /// worker's finally block or by StopExport, so it can drop to false while the worker is
        /// still tearing down.
        /// </summary>
        public bool IsExporting = false;

        /// <summary>
        /// Created only for server sources, when SourceFilePath is empty, so it stays null for file
        /// exports and every use checks for null.
        /// </summary>
        private CReplayStreamSink exportStream;
        /// <summary>
        /// Joined for up to five seconds in ReleaseResources and cleared by StopExporting at the
        /// end of each run.
        /// </summary>
        private Thread exportThread;
        /// <summary>
        /// Created by the worker only for server sources; disposed either in the worker's inner
        /// catch or in StopExporting.
        /// </summary>
        private CCStreamingClient exportingClient;
        /// <summary>
        /// Created once in the constructor and reused by every export; Destroy runs after each run,
        /// while Dispose runs only from ReleaseResources.
        /// </summary>
        private CDSExportGraphManager exportGraph;

        /// <summary>
        /// Raised through parent.FireEvent after the file of a cancelled export has been deleted.
        /// </summary>
        internal EventHandler ExportFileDeleted;

        public ExportManager(CCPlayer player)
        {
            // Every later step dereferences parent, so a null player is rejected before the graph
            // manager is built.
            if (player == null)
                throw new Exception("Unreferenced CCPlayer passed in ExportManager ctor");
            parent = player;
            exportGraph = new CDSExportGraphManager(parent);
        }

        /// <summary>
        /// Starts the exporting of a video file.
        /// </summary>
        public bool Export(VideoExportParams exportParams, ICCExportProgress callback)
        {
            // Set before validation so callers see the export as busy at once; each early return
            // below resets it to false.
            IsExporting = true;

            string strExportFile = exportParams.ExportFilePath;

            // A timestamp of zero counts as invalid in the check below and rejects the export.
            long begintimestamp = CCTimeConverter.ConvertToTimestamp(exportParams.BeginDateTime);
            long endtimestamp = CCTimeConverter.ConvertToTimestamp(exportParams.EndDateTime);

            CCLogger.LogFormat(Level.Info, "Exporting {0} to {1} from {2}\\{3} to {4}", exportParams.BeginDateTime.ToString("dd/MM/yyyy HH:mm:ss.fff"), exportParams.EndDateTime.ToString("dd/MM/yyyy HH:mm:ss.fff"), parent.ServerAddress, parent.SourceName, strExportFile);

            // Only zero timestamps and an empty path are rejected here; an end time at or before
            // the begin time passes and is caught later in the worker.
            if (begintimestamp != 0 && endtimestamp != 0 &&
                !string.IsNullOrEmpty(strExportFile))
            {
                string strDir = Path.GetDirectoryName(strExportFile);
                // GetDirectoryName gives an empty string for a bare file name, so no directory is
                // created and the file is written relative to the current directory.
                if (!string.IsNullOrEmpty(strDir) && !Directory.Exists(strDir))
                {
                    try
                    {
                        Directory.CreateDirectory(strDir);
                    }
                    catch (Exception e)
                    {
                        CCLogger.LogFormat(Level.Exception, "Export failed because directory {0} could not be created: {1}", strDir, e.Message);

                        IsExporting = false;
                        return false;
                    }
                }
                // The old file is removed before the worker starts, so a file that cannot be
                // deleted stops the export here instead of failing inside the graph.
                if (File.Exists(strExportFile))
                {
                    try
                    {
                        File.Delete(strExportFile);
                    }
                    catch (Exception e)
                    {
                        CCLogger.LogFormat(Level.Exception, "Export failed because old file {0} could not be deleted: {1}", strExportFile, e.Message);

                        IsExporting = false;
                        return false;
                    }
                }

                // Playback is stopped before the export begins, and Export does not restart it
                // afterwards.
                parent.Command = CCPlayerCommand.Stop;

                this.exportProgressCallback = callback;

                // A non-null SourceFilePath makes the worker skip the server stream query; null
                // selects the server path.
                if (parent.IsFileSource)
                {
                    exportParams.SourceFilePath = parent.SourceName;
                }
                else
                {
                    exportParams.SourceFilePath = null;
                }

                // ParameterizedThreadStart hands exportParams to the worker as an object;
                // IsBackground is not set, so the thread runs as a foreground thread.
                exportThread = new Thread(new ParameterizedThreadStart(ExportThreadRun));
                exportThread.Name = "qualeliaCapture export thread";
                exportThread.Start(exportParams);

                // True only means the worker was started; success or failure arrives later through
                // the callback's Finished.
                return true;
            }
            else
            {
                CCLogger.LogFormat(Level.Exception, "Export failed because begin and end time or filename is not valid: begin={0} end={1} filename={2}", begintimestamp, endtimestamp, strExportFile);

                IsExporting = false;
                return false;
            }
        }

        /// <summary>
        /// Stops the current video export.
        /// </summary>
        public void StopExport()
        {
            // Stopping the graph ends the worker's polling loop, whose condition is isRunning;
            // IsExporting drops at once, while the worker still runs StopExporting.
            if (exportGraph != null && exportGraph.isRunning())
                exportGraph.Stop();
            IsExporting = false;
        }

        /// <summary>
        /// Thread for controlling the export process.
        /// </summary>
        private void ExportThreadRun(object args)
        {
            try
            {
                CCLogger.DebugFormat("Starting export thread for {0}", parent);

                // Initialises COM for this thread; it is paired with CoUninitialize after
                // StopExporting.
                NativeMethods.CoInitialize(IntPtr.Zero);

                // The cast gives null for any other type; Export always passes a
                // VideoExportParams.
                VideoExportParams exportParams = args as VideoExportParams;

                bool aborted = false;
                DiagnoseRequest diagRequest = null;
                // Holds alternating key and value strings that are joined with ';' at the end, for
                // example "user;;action;finished export;...;result;success;" when the user name is
                // empty.
                List<string> diagnoseExtras = new List<string>();

                try
                {
                    try
                    {
                        CCLogger.DebugFormat("Creating exporting client for {0}", parent);

                        CCStreamingInfo info = null;

                        if (exportParams.SourceFilePath == null)
                        {
                            exportingClient = new CCStreamingClient(parent.ServerAddress);
                            // When the camera reports more than one video format, the info is
                            // fetched again for BeginDateTime so the format matches the exported
                            // range.
                            info = exportingClient.GetCameraStreamInfo(parent.SourceName);

                            // when recording could be switched to a new format, fetch format for good time range
                            if( info.VideoFormatCount > 1 )
                            {
                                StreamInfoParams streamInfoParams = new StreamInfoParams(parent.SourceName, exportParams.BeginDateTime);
                                info = exportingClient.GetCameraStreamInfoV2(streamInfoParams);
                            }

                            exportParams.SourceVideoFormat = info.Status.Format;

                            // Only server sources create this request, so only they send an
                            // access-log entry after the export.
                            diagRequest = new DiagnoseRequest(CCDiagnoseType.AccessLog, -1);

                            string username = string.Empty;
                            if (parent.LoginData != null && !string.IsNullOrEmpty(parent.LoginData.UserName))
                            {
                                username = parent.LoginData.UserName;
                            }
                            diagnoseExtras.Add(Level.Info.Name);
                            diagnoseExtras.Add("Export");
                            diagnoseExtras.Add("user");
                            diagnoseExtras.Add(username);
                            diagnoseExtras.Add("action");
                            diagnoseExtras.Add("finished export");
                            diagnoseExtras.Add("camera");
                            if (info.Status != null)
                                diagnoseExtras.Add(info.Status.Name);
                            diagnoseExtras.Add("start");
                            diagnoseExtras.Add(exportParams.BeginDateTime.ToString("dd/MM/yyyy HH:mm:ss.fff"));
                            diagnoseExtras.Add("stop");
                            diagnoseExtras.Add(exportParams.EndDateTime.ToString("dd/MM/yyyy HH:mm:ss.fff"));
                        }
                        else
                        {
                            // A file source gets an empty format and empty stream info, and
                            // CanServerStream is then evaluated on that empty info.
                            exportParams.SourceVideoFormat = new VideoFormat();
                            info = new CCStreamingInfo();
                        }

                        if (parent.CanServerStream(info))
                        {
                            exportParams.ServerAddress = parent.ServerAddress;
                            exportParams.CameraName = info.Status == null ? "" : info.Status.Name;
                            exportParams.KeyFramesOnlyEnabled = parent.KeyFramesOnly;
                            LoginData secondaryLoginData = parent.SecondaryLoginData;
                            LoginData loginData = parent.LoginData;
                            // The return value is ignored; a failed start leaves the graph not
                            // running, the loop is skipped, pos stays -1, and the user gets
                            // ExportFailedNotStarted.
                            StartExporting(info, loginData, secondaryLoginData, exportParams);

                            double pos = -1;
                            long startTimestamp = CCTimeConverter.ConvertToTimestamp(exportParams.BeginDateTime);
                            long endTimestamp = CCTimeConverter.ConvertToTimestamp(exportParams.EndDateTime);
                            // A duration of zero or less stops the sink and graph so the loop does
                            // not run, which also keeps the division below from using it.
                            long totalDuration = endTimestamp - startTimestamp;
                            if (totalDuration <= 0)
                            {
                                string msg = "Export period length is invalid: " + totalDuration;
                                CCLogger.Log(Level.Exception, msg);
                                if (exportStream != null)
                                {
                                    exportStream.Close();
                                }
                                if (exportGraph.isRunning())
                                    exportGraph.Stop();
                            }
                            // Queried once before the loop; when it is null, progress comes from
                            // the graph's CurrentTimestamp, and otherwise from
                            // encoderStatus.CurrentTimestamp.
                            EncoderStatus encoderStatus = exportGraph.QueryEncoderStatus();
                            long lastTs = long.MinValue;
                            Stopwatch stuckSw = new Stopwatch();
                            while (exportGraph.isRunning())
                            {
                                Thread.Sleep(200);
                                long currentTimestamp = exportGraph.CurrentTimestamp();
                                ulong exportTs = (encoderStatus == null) ? (ulong)currentTimestamp : encoderStatus.CurrentTimestamp;
                                // Example: with start 1000, end 3000 and exportTs 1500, pos is 500
                                // / 2000 = 0.25; a value before the start clamps to 0 and one past
                                // the end clamps to 1.
                                pos = (double)((long)exportTs - startTimestamp) / totalDuration;
                                pos = Math.Max(Math.Min(1.0, pos), 0.0);

                                // Stopping the graph ends the loop at its next check; with pos
                                // below 1 and no abort, the outcome is reported as ExportFailed.
                                if (exportStream != null && !exportStream.IsConnected())
                                {
                                    const string msg = "Connection lost during export";
                                    CCLogger.Log(Level.Exception, msg);

                                    exportStream.Close();
                                    exportGraph.Stop();
                                }

                                // detect stuck transcoder
                                if (lastTs != (long)exportTs)
                                {
                                    // A timestamp that has moved resets the stall timer, so only a
                                    // run of unchanged polls counts toward the limit.
                                    lastTs = (long)exportTs;
                                    if (stuckSw.IsRunning)
                                        stuckSw.Stop();
                                }
                                else
                                {
                                    // The timer starts on the first unchanged poll; at a 200 ms
                                    // poll interval, about fifty unchanged polls pass before the
                                    // forced stop.
                                    if (!stuckSw.IsRunning)
                                        stuckSw.Restart();
                                    if (stuckSw.Elapsed.Seconds >= 10)
                                    {
                                        const string msg = "Export has not progressed for 10 seconds and will be terminated by force";
                                        CCLogger.Log(Level.Exception, msg);

                                        exportStream?.Close();
                                        exportGraph.Stop();
                                    }
                                }

                                bool bContinue;

                                // Callbacks that implement ICCExportProgress2 also get the encoder
                                // status; plain callbacks get only the position and timestamp.
                                if (exportProgressCallback is ICCExportProgress2 progress2)
                                {
                                    ExportStatus exportStatus = new ExportStatus()
                                    {
                                        CurrentTimestamp = (long)exportTs,
                                        EncoderStatus = encoderStatus
                                    };
                                    bContinue = progress2.UpdateProgress(pos, exportStatus);
                                }
                                else
                                {
                                    // call normal progress function
                                    bContinue = exportProgressCallback.UpdateProgress(pos, (long)exportTs);
                                }

                                // A false return means the user aborted; aborted selects the
                                // ExportCancelled message and makes StopExporting delete the
                                // partial file.
                                if (!bContinue)
                                {
                                    const string msg = "Export was aborted by user";
                                    CCLogger.Log(Level.Exception, msg);

                                    if (exportStream != null)
                                    {
                                        exportStream.Close();
                                    }
                                    exportGraph.Stop();
                                    aborted = true;
                                }

                                // The end counts as reached by either the graph timestamp or pos;
                                // with an encoder status, the graph is stopped only once its Code
                                // is Stopped.
                                if (currentTimestamp >= endTimestamp || pos >= 1)
                                {
                                    if (encoderStatus == null || encoderStatus.Code == EncoderStatus.StatusCode.Stopped)
                                    {
                                        const string msg = "End timestamp reached";
                                        CCLogger.Log(Level.Debug, msg);

                                        pos = 1;
                                        if (exportStream != null)
                                        {
                                            exportStream.Close();
                                        }
                                        exportGraph.Stop();
                                    }
                                }
                            }
                            // Success is checked first, then a user abort, then whether any
                            // progress was made at all.
                            if (pos >= 1)
                            {
                                exportProgressCallback.Finished(bSuccess: true, Localizer.GetString("ExportDoneSuccess"));
                                diagnoseExtras.Add("result");
                                diagnoseExtras.Add("success");
                            }
                            else
                            {
                                if (aborted)
                                {
                                    exportProgressCallback.Finished(bSuccess: false, Localizer.GetString("ExportCancelled"));
                                    diagnoseExtras.Add("result");
                                    diagnoseExtras.Add("aborted");
                                }
                                else
                                {
                                    // pos <= 0 covers -1, when the loop never ran, and 0, when
                                    // nothing past the begin time was exported.
                                    if (pos <= 0)
                                        exportProgressCallback.Finished(bSuccess: false, Localizer.GetString("ExportFailedNotStarted"));
                                    else
                                        exportProgressCallback.Finished(bSuccess: false, Localizer.GetString("ExportFailed"));
                                    diagnoseExtras.Add("result");
                                    diagnoseExtras.Add("error");
                                }
                            }
                        }
                        else
                        {
                            exportProgressCallback.Finished(false, info.ErrorMessage);
                            diagnoseExtras.Add("result");
                            diagnoseExtras.Add("error");
                        }
                    }
                    catch (Exception ex)
                    {
                        // This also catches stream-info and StartExporting failures; the client is
                        // disposed here, so StopExporting finds it already null.
                        CCLogger.LogFormat(Level.Exception, "Error retrieving camera stream info for {0} from {1}: {2}", parent.SourceName, parent.ServerAddress, ex.Message);

                        exportProgressCallback.Finished(false, ex.Message);
                        if (exportingClient != null)
                            exportingClient.Dispose();
                        exportingClient = null;
                        diagnoseExtras.Add("result");
                        diagnoseExtras.Add("error");
                    }
                }
                catch (Exception e)
                {
                    // Also catches exceptions thrown inside the inner catch, such as one thrown by
                    // the callback's Finished.
                    CCLogger.LogFormat(Level.Exception, "Unexpected error in export thread for {0}: {1}", parent, e.ToString());

                    exportProgressCallback.Finished(false, e.ToString());
                    diagnoseExtras.Add("result");
                    diagnoseExtras.Add("error");
                }

                // Runs after Finished has been called on each path that reaches here, so any file
                // deletion for an abort happens after the outcome is reported.
                StopExporting(aborted, exportParams.ExportFilePath);

                NativeMethods.CoUninitialize();

                // Each entry is followed by ';', so the Extra string also ends with a separator.
                if (diagRequest != null)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (string s in diagnoseExtras)
                    {
                        sb.Append(s);
                        sb.Append(";");
                    }
                    diagRequest.Extra = sb.ToString();
                    parent.DoDiagnoseRequest(diagRequest);
                }

                CCLogger.DebugFormat("Export thread for {0} is finished", parent);
            }
            finally
            {
                // Runs even if cleanup or the diagnose request throws, so IsExporting cannot stay
                // true after the worker ends.
                IsExporting = false;
            }
        }

        /// <summary>
        /// For server sources, opens the replay sink with both login sets and puts it into export
        /// mode bounded by endTime, builds the graph, and only then seeks the sink to beginTime to
        /// start the data flow. A thrown error is passed to parent.SetError, the sink is closed and
        /// cleared, and false is returned.
        /// </summary>
        private bool StartExporting(CCStreamingInfo info, LoginData ld, LoginData secondaryLoginData, VideoExportParams exportParams)
        {
            long beginTime = CCTimeConverter.ConvertToTimestamp(exportParams.BeginDateTime);
            long endTime = CCTimeConverter.ConvertToTimestamp(exportParams.EndDateTime);

            try
            {
                CCLogger.DebugFormat("Export starting {0}", parent);

                if (string.IsNullOrEmpty(exportParams.SourceFilePath))
                {
                    exportStream = new CReplayStreamSink(parent);
                    exportStream.Start(info, ld, secondaryLoginData, true);
                    exportStream.SetExport(true, endTime);
                }

                // A failure is only logged and the seek below still runs; the worker then sees a
                // graph that is not running.
                if (!CreateExportGraph(info, exportParams))
                {
                    CCLogger.DebugFormat("Error creating export graph");
                }

                // Kick off the export process.
                exportStream?.Goto(beginTime, false, 1.0, false);
            }
            catch (Exception e)
            {
                CCLogger.DebugFormat("Error starting export session: {0}", e.ToString());
                parent.SetError(e.Message, 0);
                exportStream?.Close();
                exportStream = null;

                return false;
            }
            return true;
        }

        /// <summary>
        /// Releases the sink, then the streaming client, then the graph, and forgets the thread;
        /// each field is cleared so a later export starts clean.
        /// </summary>
        private void StopExporting(bool bCancelled, string exportFileName)
        {
            if (exportStream != null)
            {
                exportStream.Close();
                exportStream = null;
            }

            if( exportingClient != null)
            {
                exportingClient.Dispose();
                exportingClient = null;
            }

            DestroyExportGraph(bCancelled, exportFileName);

            exportThread = null;
        }

        private void DestroyExportGraph(bool bCancelled, string exportFileName)
        {
            // Called from the worker, so the teardown is queued on the parent's thread with
            // BeginInvoke and the worker does not wait for it.
            if (parent.InvokeRequired)
            {
                parent.BeginInvoke(new Action<bool, string>(DestroyExportGraph), bCancelled, exportFileName);
                return;
            }

            exportGraph?.Destroy();

            // Only cancelled exports lose their file; failed or stalled exports keep whatever was
            // written.
            if (bCancelled && !string.IsNullOrEmpty(exportFileName))
            {
                try
                {
                    File.Delete(exportFileName);
                    parent.FireEvent(ExportFileDeleted);
                }
                catch (Exception e)
                {
                    CCLogger.DebugFormat("Unexpected error in export thread when deleting file {0}: {1}", exportFileName, e.ToString());
                }
            }
        }

        /// <summary>
        /// Only managed resources are released, so nothing happens when disposing is false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if( disposing )
            {
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

        }
        
        /// <summary>
        /// Waits up to 5000 ms for a running export thread, then disposes the graph whether or not
        /// the thread has finished.
        /// </summary>
        private void ReleaseResources()
        {
            if (exportThread != null)
                exportThread.Join(5000);

            CDSExportGraphManager graph = exportGraph;
            
            if (graph != null)
            {
                graph.Dispose();
                exportGraph = null;
            }

        }
    }
}
