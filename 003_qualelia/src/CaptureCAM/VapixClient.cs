/*
 * Builds CGI request URLs for a network camera, sends them as HTTP GET requests and turns the
 * replies into login results, capability data, stream profiles, streaming URLs and pan/tilt/zoom
 * (PTZ) commands. Every request is built by GetUrl from the address, an API version number and the
 * selected camera channel, and is then sent by VapixRequest, which waits for the response and
 * reads the body on a separate thread into text, an XML document or a result holder. The instance
 * keeps state that later calls rely on: the detected API version, the 1-based camera index, the
 * PTZ limits and flags, and the cached home preset. CheckLogin or the VapixVersion setter decides
 * the version, and LoadDefaultValues fills the camera count, rotation mode, PTZ flags, limits and
 * presets. PTZ methods convert between normalized coordinates and camera units using those limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Configuration;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Globalization;
using System.Text.RegularExpressions;

namespace qualelia.CaptureCAM
{
    public class VapixClient
    {
        /// <summary>
        /// Static, so it is shared by every instance in the process; it becomes true only after the
        /// reflection in SetUnsafeHeaderParsing has succeeded, so a failed attempt is repeated on
        /// the next request.
        /// </summary>
        private static bool bUnsafeHeaderParsingSettingIsSet = false;
        private const string PresetPosNoPrefix = "presetposno";
        /// <summary>
        /// Parameter group that the PTZCamsAmount query asks for, inserted by GetUrl as
        /// "?action=list&amp;group=PTZ.NbrOfCameras".
        /// </summary>
        private const string PtzCamsAmountParName = "PTZ.NbrOfCameras";

        // private vars.....
        private VapixBitrateMode bitrateMode;
        /// <summary>
        /// bitrateMode decides which bitrate fields AppendBitRateMode writes into a streaming URL:
        /// VBR uses bitRate, variableBitrate and videoBitratePriority; MBR uses mbrMaxBitrate and
        /// mbrBitratePriority; ABR uses the three abr fields.
        /// </summary>
        private int mbrMaxBitrate;
        private string mbrBitratePriority;
        private int abrTargetBitrate;
        private int abrMaxBitrate;
        private int abrRetentionTime;

        private int bitRate;
        private bool variableBitrate;
        private int compression;
        private int rotation;
        private string resolution;
        /// <summary>
        /// 1-based channel number: URLs send it as-is in "camera=" parameters and as camera - 1 in
        /// the zero-based Image.I, ImageSource.I and PTZ.Preset.P group names, so camera 2
        /// addresses Image.I1. LoadDefaultValues resets it to 1 when it exceeds the detected camera
        /// count.
        /// </summary>
        private int camera;
        private int fps;
        private bool bShowTimeStamp;
        private bool bShowDate;
        private bool bShowText;
        private string strCameraText;
        private int brightness;
        private int contrast;
        private int saturation;
        /// <summary>
        /// Its Number selects URL layouts: 2 uses the view/ and admin/ paths and a channel segment
        /// in the stream path, 3 or more uses plain param.cgi and enables every PTZ method.
        /// GetVapixVersion replaces the object, CheckLogin overwrites the number and
        /// FirmwareVersionAccepted can raise it to 3.
        /// </summary>
        private CVapixVersion vapixVersion;
        private string videoBitratePriority;
        /// <summary>
        /// 10000 ms; the default wait for a response, the request timeouts for XML replies and the
        /// per-request wait that the login worker thread always uses.
        /// </summary>
        private const int DefaultHttpWebRequestGetResponseTimeout = 10000;
        /// <summary>
        /// Both flags are set by LoadDefaultValues; together with version 3 or higher they make
        /// PtzSupported true.
        /// </summary>
        private bool bPTZAvailable;
        private bool bPTZEnabledOnChannel;
        /// <summary>
        /// Case-insensitive: any character, "s", one or more digits, any character. In
        /// "root.StreamProfile.S2.Name=Quality" it matches ".S2." at index 18 with length 4, which
        /// GetStreamProfiles uses to cut out the index 2.
        /// </summary>
        private const string StreamProfileIndexPattern = @"(?i).s[0-9]{1,}.";

        // As of now if the hardware supports it, enabling and disabling of
        // per stream rotation is always enabled.
        public bool HasPerStreamRotationControl { get; private set; } = true;

        /// <summary>
        /// Filled by LoadDefaultValues (autofocus and home support) and by LoadCameraLimits
        /// (normalized ranges); PtzCapabilities hands it out only for version 3 or higher.
        /// </summary>
        private readonly PTZCapabilities caps = new PTZCapabilities();
        /// <summary>
        /// Camera-unit ranges that every PTZ conversion maps to and from; the defaults apply until
        /// LoadCameraLimits replaces the absolute pan, tilt and zoom limits with values reported by
        /// the camera.
        /// </summary>
        private readonly PtzLimits ptz_limits = new PtzLimits();

        // Returns url prefix depending on the address
        private string GetUrl(string address, UrlType type)
        {
            // Uses the version currently stored on the instance; CheckLogin calls the other
            // overload with an explicit version while it is still probing.
            return GetUrl(address, vapixVersion.Number, type);
        }

        // Returns url prefix depending on the address
        private string GetUrl(string address, int vapixVersion, UrlType type)
        {
            // The URL is assembled in a fixed order: scheme, "/axis-cgi/", a version-dependent
            // directory, the script, the query start and finally channel parameters. The order
            // matters because the last stage adds "&" parameters to a query that an earlier stage
            // started.
            StringBuilder sb = new StringBuilder();

            if (address.Contains(Uri.SchemeDelimiter) == false)
            {
                sb.Append(Uri.UriSchemeHttp);
                sb.Append(Uri.SchemeDelimiter);
            }
            sb.Append(address);

            sb.Append("/axis-cgi/");

            // Version 2 puts the list queries under "view/param.cgi" here; the script switch below
            // then adds nothing more for them at version 2.
            switch (type)
            {
                case UrlType.ListDefinitions:
                case UrlType.ListImageAndImageSource:
                case UrlType.ListTriggerData:
                case UrlType.ListStreamProfiles:
                    if (vapixVersion == 2)
                        sb.Append(@"view/param.cgi");
                    break;
                // For a restart the URL ends as "axis-cgi/admin/restart.cgi" at version 2 and as
                // "axis-cgi/restart.cgi" otherwise, because the script name is added by the query
                // switch further down.
                case UrlType.Restart:
                    if (vapixVersion == 2)
                        sb.Append(@"admin/");
                    break;
            }

            // Chooses the CGI script. Parameter updates use "admin/param.cgi" at version 2 and
            // "param.cgi" from 3 on. The PTZ scripts are added only from version 3 on, so each PTZ
            // caller checks the version before it builds a URL.
            switch (type)
            {
                case UrlType.ParameterUpdate:
                case UrlType.ParameterUpdateTriggerDataEnable:
                case UrlType.ParameterUpdateVideoLoss:
                    if (vapixVersion >= 3)
                        sb.Append("param.cgi");
                    else if(vapixVersion == 2)
                        sb.Append(@"admin/param.cgi");
                    break;
                case UrlType.ListDefinitions:
                case UrlType.ListImageAndImageSource:
                case UrlType.ListTriggerData:
                case UrlType.PTZAvailable:
                case UrlType.PTZPropertiesListPresets:
                case UrlType.PTZCamsAmount:
                case UrlType.ListStreamProfiles:
                    if (vapixVersion >= 3)
                        sb.Append("param.cgi");
                    break;
                // The version query gets "param.cgi" at every version number so that it works
                // before the real version is known.
                case UrlType.VapixVersion:
                    sb.Append("param.cgi");
                    break;
                case UrlType.PTZAbsoluteMove:
                case UrlType.PTZContinuousMove:
                case UrlType.PTZEnabledOnChannel:
                case UrlType.PTZGetPresets:
                case UrlType.PTZGotoHome:
                case UrlType.PTZGotoPreset:
                case UrlType.PTZRelativeMove:
                case UrlType.PTZPosition:
                case UrlType.PTZStop:
                case UrlType.SetAutoFocus:
                case UrlType.PTZLimitsCam:
                    if (vapixVersion >= 3)
                        sb.Append("com/ptz.cgi");
                    break;
                case UrlType.PTZSetPreset:
                case UrlType.PTZSetPresetNew:
                case UrlType.PTZRemovePreset:
                    if (vapixVersion >= 3)
                        sb.Append("com/ptzconfig.cgi");
                    break;
            }

            // Starts the query string for the parameter, restart and listing requests at every
            // version number.
            switch (type)
            {
                case UrlType.ListDefinitions:
                    sb.Append("?action=listdefinitions&listformat=xmlschema&group=Properties");
                    break;
                case UrlType.Restart:
                    sb.Append("restart.cgi");
                    break;
                case UrlType.ListImageAndImageSource:
                    sb.Append("?action=list&group=Image,ImageSource");
                    break;
                case UrlType.ListTriggerData:
                    sb.Append("?action=list"); // at least version 5.20 of the firmware does not support the group=Image.I1.TriggerData.
                    break;
                // NOTE: this changed back from Image.I1 trigger data because VAPIX version 4 cameras
                //       and multisource cameras do not support the Image.I1 group and will return an
                //       error response.
                case UrlType.ParameterUpdate:
                    sb.Append("?action=update");
                    break;
                case UrlType.ParameterUpdateVideoLoss:
                    sb.Append("?action=update");
                    break;
                case UrlType.ParameterUpdateTriggerDataEnable:
                    sb.Append("?action=update&Image.TriggerDataEnabled=yes");
                    break;
                case UrlType.VapixVersion:
                    sb.Append("?action=list&group=Properties.API.HTTP.Version");
                    break;
                case UrlType.ListStreamProfiles:
                    sb.Append("?action=list&group=streamprofile");
                    break;
            }
            // PTZ queries exist only from version 3 on. Several of them contain composite-format
            // placeholders such as {0:0.0}; Append copies them literally, and callers fill them
            // with string.Format after GetUrl returns. For example, PTZAbsoluteMove yields
            // "...com/ptz.cgi?pan={0:0.0}&tilt={1:0.0}&zoom={2}&camera=1".
            if (vapixVersion >= 3)
            {
                switch (type)
                {
                    case UrlType.PTZAvailable:
                        sb.Append("?action=list&group=Properties.PTZ.PTZ");
                        break;
                    case UrlType.PTZEnabledOnChannel:
                        sb.Append("?info=1");
                        break;
                    case UrlType.PTZGetPresets:
                        sb.Append("?query=presetposcam");
                        break;

                    case UrlType.PTZLimitsCam:
                        sb.Append("?query=limits,presetposcam");
                        break;
                    case UrlType.PTZCamsAmount:
                        sb.AppendFormat("?action=list&group={0}", PtzCamsAmountParName);
                        break;
                    case UrlType.PTZAbsoluteMove:
                        sb.Append("?pan={0:0.0}&tilt={1:0.0}&zoom={2}");
                        break;
                    case UrlType.PTZContinuousMove:
                        sb.Append("?continuouspantiltmove={0},{1}&continuouszoommove={2}");
                        break;
                    case UrlType.PTZStop:
                        sb.Append("?continuouspantiltmove=0,0&continuouszoommove=0");
                        break;
                    case UrlType.PTZGotoHome:
                        sb.Append("?move=home");
                        break;
                    case UrlType.PTZRelativeMove:
                        sb.Append("?rpan={0:0.0}&rtilt={1:0.0}&rzoom={2}");
                        break;
                    case UrlType.SetAutoFocus:
                        sb.Append("?autofocus={0}");
                        break;
                    case UrlType.PTZGotoPreset:
                        sb.Append("?gotoserverpresetno={0}");
                        break;
                    case UrlType.PTZSetPreset:
                        sb.Append("?setserverpresetno={0}");
                        break;
                    case UrlType.PTZSetPresetNew:
                        sb.Append("?setserverpresetname={0}");
                        break;
                    case UrlType.PTZPosition:
                        sb.Append("?query=position");
                        break;
                    case UrlType.PTZRemovePreset:
                        sb.Append("?removeserverpresetno={0}");
                        break;

                    case UrlType.PTZPropertiesListPresets:
                        // PtzPresetGroup depends on the channel: with camera 2 the query becomes
                        // "?action=list&group=PTZ.Preset.P1".
                        sb.AppendFormat("?action=list&group={0}", PtzPresetGroup);
                        break;
                    default:
                        {
                            break;
                        }
                }
            }

            // Adds channel parameters after the query. For camera 1 the trigger listing becomes
            // "?action=list&group=Image.I0.TriggerData" and the video-loss update becomes
            // "?action=update&Image.I0.TriggerData.VideoLossEnabled=yes".
            switch (type)
            {
                case UrlType.ListTriggerData:
                    sb.AppendFormat("&group=Image.I{0}.TriggerData", camera - 1);
                    break;
                case UrlType.ParameterUpdateVideoLoss:
                    sb.AppendFormat("&Image.I{0}.TriggerData.VideoLossEnabled=yes", camera - 1);
                    break;
                case UrlType.PTZAbsoluteMove:
                case UrlType.PTZContinuousMove:
                case UrlType.PTZEnabledOnChannel:
                case UrlType.PTZGetPresets:
                case UrlType.PTZGotoHome:
                case UrlType.PTZGotoPreset:
                case UrlType.PTZRelativeMove:
                case UrlType.PTZSetPreset:
                case UrlType.PTZSetPresetNew:
                case UrlType.PTZPosition:
                case UrlType.PTZRemovePreset:
                case UrlType.PTZStop:
                case UrlType.SetAutoFocus:
                    // The camera number is written literally after any placeholders, so the
                    // string.Format done later by the caller only touches {0}..{2}. PTZAvailable,
                    // PTZLimitsCam, PTZCamsAmount and the preset listing get no camera parameter
                    // here.
                    if (vapixVersion >= 3)
                        sb.AppendFormat("&camera={0}", camera);
                    break;
            }

            return sb.ToString();
        }

        public VapixClient()
        {
            // Defaults for the stream settings. camera starts at 1, and vapixVersion starts from
            // CVapixVersion's parameterless constructor until a login check or the VapixVersion
            // setter changes it.
            resolution = "640x480";
            bitRate = 0;
            variableBitrate = true;
            compression = 30;
            rotation = 0;
            camera = 1;
            fps = 25;
            bShowDate = false;
            bShowText = false;
            bShowTimeStamp = false;
            strCameraText = String.Empty;
            brightness = 50;
            contrast = 50;
            saturation = 50;
            videoBitratePriority = "none";
            vapixVersion = new CVapixVersion();
            bitrateMode = VapixBitrateMode.VBR;
            mbrBitratePriority = "none";
            mbrMaxBitrate = 0;
            abrTargetBitrate = 0;
            abrMaxBitrate = 0;
            abrRetentionTime = 7;
        }
    
        /// <param name="timeoutMsecs">negative value for infinite wait time </param>
        /// <exception cref="Exception"></exception>
        /// <exception cref="TimeoutException" />
        /// <exception cref="OperationCanceledException"/>
        private HttpWebResponse HttpWebRequestGetResponse(HttpWebRequest webReq, int timeoutMsecs, CancellationToken ct)
        {
            // Starts the request asynchronously and waits in one of two ways. With a cancellation
            // token it polls every 100 ms so that a cancel is noticed; without one it does a
            // single blocking wait. On timeout it aborts the request and throws TimeoutException,
            // and HTTP error statuses come out of EndGetResponse as WebException.
            if (webReq == null)
                throw new Exception("Unreferenced HttpWebRequest passed");

            int waitMsTime = 100; // time to wait in ms between CT.Cancel requests

            IAsyncResult asynRes = webReq.BeginGetResponse(null, null);

            //if a cancellation token is passed, we continously check while we are waiting for the timeout expired
            if (ct != CancellationToken.None)
            {
                // The product is measured in DateTime ticks: a tick is 100 ns, so there are 10000
                // ticks per millisecond, which equals the constant. A 10000 ms timeout therefore
                // allows 100,000,000 ticks, which is 10 s.
                int totalTimeMs = timeoutMsecs < 0 
                    ? -1 
                    : timeoutMsecs * DefaultHttpWebRequestGetResponseTimeout;

                long stopTime = DateTime.Now.Ticks;

                // With a negative timeout the loop continues until a response arrives or the token
                // is cancelled.
                while (timeoutMsecs < 0 || DateTime.Now.Ticks - stopTime < totalTimeMs)
                {
                    // A request given up on is aborted, so its connection is not held.
                    if (ct.IsCancellationRequested)
                        webReq.Abort();
                    ct.ThrowIfCancellationRequested();

                    // Returns as soon as the response has arrived; otherwise the loop checks the
                    // token and the elapsed time again after each 100 ms slice.
                    if (asynRes.AsyncWaitHandle.WaitOne(waitMsTime))
                    {
                        return webReq.EndGetResponse(asynRes) as HttpWebResponse;
                    }
                }
                webReq.Abort();
                throw new TimeoutException("Timeout when connecting to the camera!");
            }
            else
            {
                // A timeout of -1 waits indefinitely. After a timed-out wait the request is
                // aborted so that it does not keep its connection.
                if (asynRes.AsyncWaitHandle.WaitOne(timeoutMsecs, true))
                {
                    return webReq.EndGetResponse(asynRes) as HttpWebResponse;
                }
                webReq.Abort();
                throw new TimeoutException("Timeout when connecting to the camera!");
            }            
        }

        /// <param name="timeout">time in ms</param>
        public VapixLoginResult CheckLoginWithTimeout(string address, string username, string password, int timeout)
        {
            // Same as the cancellable overload, with a token that can never be cancelled.
            return CheckLoginWithTimeout(address, username, password, timeout, CancellationToken.None);
        }


        /// <param name="timeout">time in ms</param>
        public VapixLoginResult CheckLoginWithTimeout(string address, string username, string password, int timeout, CancellationToken ct)
        {
            // Runs CheckLogin on a dedicated thread and waits at most timeout ms for it to finish.
            // The worker uses its own 10000 ms wait per request whatever timeout is, so the outer
            // limit is the one that bounds how long the caller waits.
            CheckLoginParameter pars = new CheckLoginParameter();
            pars.address = address;
            pars.username = username;
            pars.password = password;
            pars.CancellationToken = ct;
            pars.waitEvent = new AutoResetEvent(false);            
            Thread readThread = new Thread(CheckLoginRunWithTimeout);
            readThread.Name = "Checking login on Axis camera";            
            readThread.Start(pars);

            // If the wait expires, the worker thread keeps running and its later result is not
            // read; the caller receives the all-false result below instead.
            if (pars.waitEvent.WaitOne(timeout))
            {
                pars.waitEvent.Dispose();
                return pars.Result;
            }
            return new VapixLoginResult() { LoginFailed = false, IsCancelled = false, InvalidTls = false, Success = false };
        }

        /// <summary>
        /// Carries the inputs to the worker thread and the Result back to the caller. No code in
        /// this class changes WebRequestTimeOut, so the worker always waits the default 10000 ms
        /// per request.
        /// </summary>
        private class CheckLoginParameter
        {
            public int WebRequestTimeOut { get; set; } = DefaultHttpWebRequestGetResponseTimeout;
            public CancellationToken CancellationToken
            {
                get { return _ct; }
                set { _ct = value; }
            }

            public string address;
            public string username;
            public string password;
            public AutoResetEvent waitEvent;
            public VapixLoginResult Result;

            private CancellationToken _ct = CancellationToken.None;
        }

        private void CheckLoginRunWithTimeout(object state)
        {
            CheckLoginParameter pars = (CheckLoginParameter)state;

            // Result is stored before the event is set, so the waiting thread reads a complete
            // result. CheckLogin catches its own exceptions, so the Set call is reached.
            pars.Result = CheckLogin(pars.address, pars.username, pars.password, pars.WebRequestTimeOut, pars.CancellationToken);
            pars.waitEvent.Set();
        }

        public VapixLoginResult CheckLogin(string address, string username, string password)
        {
            // Uses the default 10000 ms wait per request and no cancellation.
            return CheckLogin(address, username, password, DefaultHttpWebRequestGetResponseTimeout, CancellationToken.None);
        }

        /// <summary>
        /// Attempts to login to the supplied address and returns the login result.
        /// </summary>
        /// <param name="address">Supplied address can be domain/ip address with port.</param>
        /// <param name="username">Username which is used for login.</param>
        /// <param name="password">Password which is used for login.</param>
        /// <param name="webRequestTimeout">Timeout value for web request</param>
        /// <param name="ct">Cancellation token to cancel the operation</param>
        /// <exception cref="TimeoutException" />
        /// <exception cref="OperationCanceledException"/>
        public VapixLoginResult CheckLogin(string address, string username, string password, int webRequestTimeout, CancellationToken ct)
        {
            // The first request asks for the API version. GetVapixVersion throws when that fails,
            // and the outer catch then decides the flags from the error text. If the version query
            // succeeds, the parameter-definitions listing is requested, and its outcome decides
            // Success or LoginFailed and ends the method.
            var checkLoginResult = new VapixLoginResult();

            Logging.qualeliaLogger.DebugFormat("CheckLogin() @ '{0}' for '{1}'", address, username);

            /* A bug exists in the camera versions below 8.x.x: when a client sends a web request that is vapix v3 compatible,
             * it fails, while v2 requests are working fine. Also, specifying Expect100Continue to false, allows us to send a request which is v3 compatible
             * in the meantime, but switches off another bug which causes instabilities in the ML server if Expect100continue hasn't been switched to true before
             * it exits. To work around this, the CheckLogin is performed twice, so that we can freely switch back to Expect100Continue = true after we use it. 
             * This is done automatically at the end of the first for loop.
             */
            try
            {
                for (int iteration = 0; iteration < 2; iteration++)
                {
                    // A default token compares equal to CancellationToken.None, so calls without a
                    // token skip every cancellation check.
                    if (ct != CancellationToken.None)
                        ct.ThrowIfCancellationRequested();

                    //check API on the camera using non version API: iteration == 0
                    vapixVersion = GetVapixVersion(address, username, password, webRequestTimeout, ct);

                    Logging.qualeliaLogger.DebugFormat("100-Continue behavior used by ServicePointManager: {0}", ServicePointManager.Expect100Continue);

                    // The inner loop starts with the reported version and, after a failed attempt
                    // that does not return, switches between 2 and 3 for the second attempt.
                    int version = vapixVersion.Number;
                    for (int i = 0; i < 2; ++i) //1) in v2 API, 2) in v3 API (if first call was unsuccessful)
                    {
                        bool bAnotherOneRequired = false;
                        if (ct != CancellationToken.None)
                            ct.ThrowIfCancellationRequested();

                        try
                        {
                            // VapixRequest catches request failures itself and then returns an
                            // empty document, so a rejected login or a timed-out listing reaches
                            // the DocumentElement check below and ends as LoginFailed; Success
                            // needs a parsed root element.
                            XmlDocument actionNode = VapixRequest(address, username, password, version, UrlType.ListDefinitions, VapixResponse.XmlDocument, webRequestTimeout, ct) as XmlDocument;
                        
                            // The tried number is stored before the reply is checked, so the
                            // version used for this attempt remains on the instance even when the
                            // attempt reports a failed login.
                            vapixVersion.Number = version;
                            if (actionNode.DocumentElement == null)
                            {
                                checkLoginResult.LoginFailed = true;
                                return checkLoginResult;
                            }
                            checkLoginResult.Success = true;
                            return checkLoginResult;
                        }
                        catch (WebException webEx)
                        {
                            LogWebException(webEx, "CheckLogin()");

                            if (webEx.Message.Contains("401"))
                            {
                                // login failed -> no need to check another vapix request
                                checkLoginResult.LoginFailed = true;
                                return checkLoginResult;
                            }
                            else
                            {
                                bAnotherOneRequired = true;
                                
                            }
                            
                        }
                        catch(OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception ex)
                        {

                            //when timeout, we check for other APIs, independent of the firmware version                        
                            if (ex.Message.Contains("Timeout"))
                            {
                                //Here we try to ping the server, to see if the camera is unavailable or is it just a case of an unresponsive webservice
                                bool bCameraPingable = false;
                                Logging.qualeliaLogger.DebugFormat("Trying to ping '{0}'", address);
                                try
                                {
                                    System.Net.NetworkInformation.Ping p = new System.Net.NetworkInformation.Ping();
                                    var reply = p.Send(address);
                                    Logging.qualeliaLogger.DebugFormat("Ping result: '{0}'", reply.Status);
                                    if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                                        bCameraPingable = true;
                                }
                                catch (Exception)
                                {
                                    //nothing to do here, this is irrelevant, if ping fails, then certainly the camera is not existing, or firewall blocks the request.
                                }

                                if (!bCameraPingable)
                                {
                                    //we do not care about the firmware version if the camera cannot be pinged, this isn't going to work
                                    return checkLoginResult;
                                }

                                Logging.qualeliaLogger.DebugFormat("Timeout while CheckLogin().{0}{1}", Environment.NewLine, ex.Message);                            
                                if (i > 0)
                                    i = i - 1; // second loop will run again
                            }
                            else
                            {
                                Logging.qualeliaLogger.DebugFormat("Exception occured while CheckLogin(). {1}{0}{2}", Environment.NewLine, ex.Message, ex.StackTrace);
                                bAnotherOneRequired = true;
                            }
                        }
                        
                        if (bAnotherOneRequired)
                        {
                            // try another version
                            if (version == 2)
                                version = 3;
                            else
                                version = 2;
                        }
                    }
                    // Reached only when both inner attempts end without returning. It flips the
                    // process-wide 100-continue setting of ServicePointManager, so two such passes
                    // bring it back to the value it started with.
                    if (ServicePointManager.Expect100Continue)
                        ServicePointManager.Expect100Continue = false;
                    else
                        ServicePointManager.Expect100Continue = true;
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation at any stage ends the check with IsCancelled set and no other flag
                // changed.
                checkLoginResult.IsCancelled = true;
                Logging.qualeliaLogger.DebugFormat("CheckLogin() was cancelled by the user");                
            }
            catch (Exception ex)
            {   
                //when timeout, satisfy invoker..
                if (ex.Message.Contains("Timeout"))
                {                    
                    Logging.qualeliaLogger.DebugFormat("Timeout while CheckLogin().{0}{1}", Environment.NewLine, ex.Message);                    
                }
                else if (ex.Message.Contains("SSL/TLS"))
                {                    
                    checkLoginResult.InvalidTls = true;
                }
                else if (ex.Message.Contains("401"))
                    checkLoginResult.LoginFailed = true;
            }
            return checkLoginResult;
        }

        void LogWebException(WebException webEx, string methodName)
        {
            // Builds one multi-line entry containing the message, the status, the error body (for
            // protocol errors only) and the stack trace.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("WebException occured while {0}: {1}", methodName, webEx.Message);
            sb.AppendFormat("\t{0}{1}", Environment.NewLine, webEx.Status);
            // For an HTTP error status, the server's reply body is read and included. Errors while
            // reading it are dropped, so the rest of the entry is still logged.
            if (webEx.Status == WebExceptionStatus.ProtocolError)
            {
                try
                {
                    using (Stream s = webEx.Response.GetResponseStream())
                    {
                        using (StreamReader sr = new StreamReader(s))
                        {
                            sb.AppendFormat("\t{0}{1}", Environment.NewLine, sr.ReadToEnd());
                        }
                        s.Close();
                    }
                    webEx.Response.Close();
                }
                catch (Exception)
                { }            
            }
            sb.AppendFormat("\t{0}{1}", Environment.NewLine, webEx.StackTrace);
            Logging.qualeliaLogger.Log(sb.ToString());
        }

        object VapixRequest(string RequestUrl, string username, string password, VapixResponse getResponseType, int timeout, CancellationToken ct)
        {
            // One holder per request; it collects the document, the text, error messages and the
            // OK status, and it is also what the Pars response type returns.
            ReadThreadPars readPars = new ReadThreadPars();

            try
            {
                HttpWebRequest request;

                request = (HttpWebRequest)HttpWebRequest.Create(RequestUrl);
                // XML replies get the longer 10000 ms timeouts, including ReadWriteTimeout, which
                // limits each read from the response stream.
                request.Timeout = 5000;

                if (getResponseType == VapixResponse.XmlDocument)
                {
                    request.Timeout = DefaultHttpWebRequestGetResponseTimeout;
                    request.ReadWriteTimeout = DefaultHttpWebRequestGetResponseTimeout;
                    request.ContentType = "text/xml";
                }

                request.Method = "GET";
                
                // Called before every request; after the first success the static flag makes it
                // return at once.
                SetUnsafeHeaderParsing();

                // Set up what kind of credentials the web client uses
                if (!string.IsNullOrEmpty(username))
                {
                    request.Credentials = new NetworkCredential(username, password);
                }
                // only create credentials if username is given!
                // NOTE: I removed the preauthentication since it resulted in
                //       some problems with performance in the Axis camera's.
                //       it looks like the Axis server will close the connection
                //       after responding to the authenticated request. Resulting
                //       in some extra time delay.

                using (HttpWebResponse response = HttpWebRequestGetResponse(request, timeout, ct))
                {
                    // With VapixResponse.None the body is never read; the response is only
                    // disposed, so PTZ commands ignore what the camera replies.
                    if (getResponseType != VapixResponse.None)
                    {
                        if (ct != CancellationToken.None)
                            ct.ThrowIfCancellationRequested();
                        // Only status 200 counts as OK. Error statuses normally throw in
                        // HttpWebRequestGetResponse before this line, which leaves the flag false.
                        readPars.HttpResponseIsOk = response.StatusCode == HttpStatusCode.OK;
                        using (Stream s = response.GetResponseStream())
                        {
                            if (ct != CancellationToken.None)
                                ct.ThrowIfCancellationRequested();
                            // The response is read on a seperate waitable thread:
                            // When a send is aborted from a seperate thread, the writethread gets
                            // DISPOSED! Preventing any kind of regular send after aborting.
                            // By using a seperate thread to read we circumvent this behaviour,
                            // but the send gets aborted anyways since it timeouts. So this is
                            // faster, but does not solve the back-off from events bug.

                            Thread readThread = new Thread(ReadVapixRequest);
                            readPars.ResponseType = getResponseType;
                            readPars.ResponseStream = s;
                            readPars.HttpResponse = response;
                            // ReadVapixRequest always sets WaitHandle in its finally block, so
                            // this loop ends when reading ends. It checks the token every 100 ms;
                            // a cancel leaves both using blocks, which closes the stream under the
                            // reader, and the reader's exception is caught and logged there.
                            readThread.Start(readPars);
                            do
                            {
                                if (ct != CancellationToken.None)
                                    ct.ThrowIfCancellationRequested();
                            } while (!readPars.WaitHandle.WaitOne(100));
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                // Web and other errors are not rethrown: their messages go into MessageBuilder, so
                // String callers get the error text instead of a body and XML callers get an empty
                // document. Only OperationCanceledException reaches the caller.
                Logging.qualeliaLogger.LogFormat(Logging.Level.Exception, "VapixRequest WebException occurred (url: {0})", RequestUrl);
                LogWebException(ex, "VapixRequest()");
                readPars.MessageBuilder.AppendLine(ex.Message);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                readPars.MessageBuilder.AppendLine(ex.Message);
                Logging.qualeliaLogger.LogFormat(Logging.Level.Exception, "VapixRequest Exception occurred (url: {0}): {1}", RequestUrl, ex);
            }

            // Return type depends on the requested kind: XmlDocument returns the document (empty
            // on failure), Pars returns the holder, and String or None return the collected text,
            // which for None holds only error messages.
            if(getResponseType == VapixResponse.XmlDocument)
                return readPars.Doc;
            if (getResponseType == VapixResponse.Pars)
                return readPars;
            return readPars.MessageBuilder.ToString();
        }
        
        void ReadVapixRequest(object state)
        {
            // Runs on its own thread and fills either Doc or MessageBuilder from the response
            // stream, using the response's character set for text replies.
            ReadThreadPars readPars = (ReadThreadPars)state;
            try
            {
                if (readPars.ResponseType == VapixResponse.XmlDocument)
                {
                    readPars.Doc.Load(readPars.ResponseStream);
                }
                else if (readPars.ResponseType == VapixResponse.String)
                {
                    // A character-set name that Encoding.GetEncoding does not know throws; the
                    // generic catch logs it and the text stays empty.
                    Encoding encoding = Encoding.GetEncoding(readPars.HttpResponse.CharacterSet);
                    using (StreamReader reader = new StreamReader(readPars.ResponseStream, encoding))
                        readPars.MessageBuilder.AppendLine(reader.ReadToEnd());
                }
            }
            catch (ThreadAbortException)
            {
                Logging.qualeliaLogger.Log(Logging.Level.Info, "VapixRequest readthread cancelled by a user action");
            }
            catch (IOException)
            {
                Logging.qualeliaLogger.Log(Logging.Level.Info, "VapixRequest readthread IOException due to cancellation by a user action");
            }
            catch (Exception ex)
            {
                Logging.qualeliaLogger.Log(ex, "VapixRequest readthread");                
            }
            finally
            {
                // Signalled in every case, including failures, so the polling loop in VapixRequest
                // cannot wait for ever on a reader that has stopped.
                readPars.WaitHandle.Set();
            }
        }

        object VapixRequest(string RequestUrl, string username, string password, VapixResponse getResponseType)
        {
            // Default 10000 ms wait and no cancellation for requests whose URL is already
            // complete.
            return VapixRequest(RequestUrl, username, password, getResponseType, DefaultHttpWebRequestGetResponseTimeout, CancellationToken.None);
        }

        object VapixRequest(string address, string username, string password, UrlType urlType, VapixResponse getResponseType)
        {
            // These overloads build the URL with the stored version; the ones with an explicit
            // version let CheckLogin probe a version before keeping it.
            return VapixRequest(address, username, password, vapixVersion.Number, urlType, getResponseType);
        }

        object VapixRequest(string address, string username, string password, UrlType urlType, VapixResponse getResponseType, int timeout, CancellationToken ct)
        {
            return VapixRequest(address, username, password, vapixVersion.Number, urlType, getResponseType, timeout, ct);
        }
        
        object VapixRequest(string address, string username, string password, int vapixVersion, UrlType urlType, VapixResponse getResponseType)
        {
            return VapixRequest(GetUrl(address, vapixVersion, urlType), username, password, getResponseType);
        }

        object VapixRequest(string address, string username, string password, int vapixVersion, UrlType urlType, VapixResponse getResponseType, int timeout, CancellationToken ct)
        {
            return VapixRequest(GetUrl(address, vapixVersion, urlType), username, password, getResponseType, timeout, ct);
        }

        /// <summary>
        /// Loads capabilities in three stages: the parameter definitions (model, firmware, formats,
        /// resolutions, rotations, MBR/ABR support), the Image/ImageSource listing (camera count
        /// and rotation mode), and, from version 3 on, PTZ availability with limits and presets.
        /// Request failures arrive as empty results rather than exceptions, so bVapixSucceeded
        /// becomes false only when processing a reply throws.
        /// </summary>
        public void LoadDefaultValues(string address, string username, string password, ref AxisCameraCapabilities capabilities, bool bDoNotLoadPTZ, out bool bVapixSucceeded)
        {
            bVapixSucceeded = true;
            try
            {
                XmlDocument actionNode = VapixRequest(address, username, password, UrlType.ListDefinitions, VapixResponse.XmlDocument) as XmlDocument;

                if (actionNode.DocumentElement != null)
                {
                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(actionNode.NameTable);
                    // All XPath queries below use this prefix, bound to the schema namespace that
                    // the definitions document declares; without the binding no node is found.
                    nsmgr.AddNamespace("ibaaxis", "http://www.axis.com/ParameterDefinitionsSchema");

                    XmlNode modelNode = actionNode.DocumentElement.SelectSingleNode("descendant::ibaaxis:model", nsmgr);
                    if (modelNode != null)
                        capabilities.CameraModel = modelNode.InnerText;

                    XmlNode firmwareNode = actionNode.DocumentElement.SelectSingleNode("descendant::ibaaxis:firmwareVersion", nsmgr);
                    if (firmwareNode != null)
                    {
                        capabilities.CameraFirmwareString = firmwareNode.InnerText;
                    }

                    // The path is root, then Properties, then Image. Each step is optional, so a
                    // missing group leaves the matching capabilities as the caller passed them.
                    XmlNode rootNode = actionNode.DocumentElement.SelectSingleNode("descendant::ibaaxis:group[@name='root']", nsmgr);
                    if (rootNode != null)
                    {
                        XmlNode paramsNode = rootNode.SelectSingleNode("descendant::ibaaxis:group[@name='Properties']", nsmgr);

                        if (paramsNode != null)
                        {
                            XmlNode subNode = paramsNode.SelectSingleNode("descendant::ibaaxis:group[@name='Image']", nsmgr);

                            if (subNode != null)
                            {
                                // GetParameterValueAttributeValue returns the value attribute of
                                // the named parameter, or an empty string when it is missing.
                                capabilities.AvailableCodingFormats = GetParameterValueAttributeValue(subNode, nsmgr, "Format");
                                capabilities.SetAvailableResolutions(GetParameterValueAttributeValue(subNode, nsmgr, "Resolution"));
                                capabilities.AvailableRotations = GetParameterValueAttributeValue(subNode, nsmgr, "Rotation");

                                var rateControlNode = subNode.SelectSingleNode("descendant::ibaaxis:group[@name='RateControl']", nsmgr);
                                if (rateControlNode != null)
                                {
                                    // MBR needs a RateControl Version of at least 1.1: "1.1" and
                                    // "2.0" pass, while "1.0" fails the comparison and "1" fails
                                    // Version.TryParse, which needs at least two components.
                                    capabilities.SupportsMBR = System.Version.TryParse(GetParameterValueAttributeValue(rateControlNode, nsmgr, "Version"), out Version rateControlVersion) && rateControlVersion >= new Version(1, 1);
                                    var abrNode = rateControlNode.SelectSingleNode("descendant::ibaaxis:group[@name='ABR']", nsmgr);
                                    if (abrNode != null)
                                    {
                                        capabilities.SupportsABR = GetParameterValueAttributeValue(abrNode, nsmgr, "ABR") == "yes";
                                    }
                                }
                            }

                            var apiNode = paramsNode.SelectSingleNode("descendant::ibaaxis:group[@name='API']", nsmgr);
                            if (apiNode != null)
                            {
                                var abrNode = apiNode.SelectSingleNode("descendant::ibaaxis:group[@name='ABR']", nsmgr);
                                if (abrNode != null)
                                {
                                    // ABR support can come from either the Image rate-control
                                    // group or the API group; |= keeps a "yes" from the first, so
                                    // either source is enough.
                                    capabilities.SupportsABR |= GetParameterValueAttributeValue(abrNode, nsmgr, "ABR") == "yes";
                                }
                            }
                        }
                    }
                }

                // determine the number of cameras based upon the sensor resolutions
                string imagenSourceResponse = VapixRequest(address, username, password, UrlType.ListImageAndImageSource, VapixResponse.String) as string;
                // Reads "key=value" lines, for example NbrOfConfigs=4 followed by
                // Image.I0.Enabled=yes, I1=no, I2=yes, I3=no, which counts 2 enabled sensors and
                // stops at I3 (index N-1). Enabled lines that come before the NbrOfConfigs line
                // are not counted. While nothing has been counted, the value of a line ending in
                // NbrOfSources is remembered and becomes the count if no sensor is found enabled.
                if (!string.IsNullOrEmpty(imagenSourceResponse))
                {
                    Int32 nbrOfConfigs = 0;
                    Int32 nbrOfSources = 0;
                    Int32 nbrOfEnabledSensors = 0;

                    Regex regexImageEnabled = new Regex(@"Image\.I\d+\.Enabled$", RegexOptions.Compiled);
                    Regex regexNumber = new Regex(@"\d+", RegexOptions.Compiled);

                    bool bBreak = false;
                    using (StringReader reader = new StringReader(imagenSourceResponse))
                    {
                        string line = reader.ReadLine();
                        
                        while (line != null && bBreak == false)
                        {
                            // Lines whose value contains another "=" split into more than two
                            // parts and are ignored.
                            string[] parts = line.Split('=');
                            if (parts.Length == 2)
                            {
                                if (parts[0].EndsWith("nbrofconfigs", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // make note of the "ImageConfigurations"
                                    Int32.TryParse(parts[1], out nbrOfConfigs);
                                }
                                else if (nbrOfConfigs > 0)
                                {
                                    Match m = regexImageEnabled.Match(parts[0]);

                                    if (m.Success)
                                    {
                                        if (parts[1] == "yes")
                                            ++nbrOfEnabledSensors;

                                        // Takes the digits of the matched key, so
                                        // "Image.I3.Enabled" gives 3 and is compared with the last
                                        // configuration index.
                                        m = regexNumber.Match(m.Value);
                                        Int32 i;
                                        Int32.TryParse(m.Value, out i);
                                        if (i == nbrOfConfigs - 1)
                                        {
                                            if (nbrOfEnabledSensors > 0)
                                                bBreak = true;
                                        }
                                    }
                                }

                                if (nbrOfEnabledSensors == 0)
                                {
                                    if (parts[0].EndsWith("nbrofsources", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        Int32.TryParse(parts[1], out nbrOfSources);
                                    }
                                }
                            }
                            line = reader.ReadLine();
                        }

                        // Looks at the current channel only. "no" gives per-stream rotation
                        // control, "yes" turns it off so that LoadCameraFormat reads the rotation
                        // from the image settings, and a missing entry leaves the property
                        // unchanged.
                        Match match = Regex.Match(imagenSourceResponse, string.Format(@"ImageSource\.I{0}\.SourceRotation=(yes|no)", camera - 1), RegexOptions.IgnoreCase);
                        if (match.Success && match.Groups.Count > 0 && !string.IsNullOrEmpty(match.Groups[1].Value))
                        {
                            HasPerStreamRotationControl = match.Groups[1].Value.Equals("no", StringComparison.OrdinalIgnoreCase);
                        }
                        if (nbrOfEnabledSensors == 0)
                        {
                            nbrOfEnabledSensors = nbrOfSources;
                        }
                        capabilities.CamerasAvailable = nbrOfEnabledSensors;
                    }
                }

                // Also runs when the listing was empty; the comparison then uses whatever camera
                // count capabilities already held.
                if (camera > capabilities.CamerasAvailable)
                    camera = 1;
            }
            catch (System.Net.WebException ex)
            {
                LogWebException(ex, "LoadDefaultValues()");
                bVapixSucceeded = false;
            }
            catch (Exception ex)
            {
                Logging.qualeliaLogger.DebugFormat("Axis LoadDefaultParameters failed for {0}: {1}", address, ex.ToString());
                bVapixSucceeded = false;
            }

            // Cleared before the PTZ probe, so PTZ support is reported only when the probe below
            // confirms that the current channel has PTZ enabled.
            capabilities.SupportsPTZ = false;

            if (vapixVersion.Number >= 3)
            {
                // Check if camera has PTZ available
                try
                {
                    string response = VapixRequest(address, username, password, UrlType.PTZAvailable, VapixResponse.String) as string;
                    if (!string.IsNullOrEmpty(response))
                    {
                        // Any "=yes" in the reply, in any letter case, counts as available, for
                        // example a line ending in "PTZ.PTZ=yes".
                        if (response.AsSpan().Contains("=yes".AsSpan(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            bPTZAvailable = true;
                        }
                        else
                        {
                            bPTZAvailable = false;
                        }
                    }
                    else
                    {
                        bPTZAvailable = false;
                    }

                    if (bPTZAvailable)
                    {
                        // Check if camera has enabled PTZ on specific channel (or all channels are enabled)
                        string response2 = VapixRequest(address, username, password, UrlType.PTZEnabledOnChannel, VapixResponse.String) as string;
                        // The info reply for the channel must begin with "available commands" for
                        // PTZ to count as enabled. The lines after it are scanned up to the first
                        // empty line for an autofocus state and for a move list that contains
                        // "home".
                        if (!string.IsNullOrEmpty(response2))
                        {
                            using (StringReader reader = new StringReader(response2))
                            {
                                string line = reader.ReadLine();

                                // Check if channel enabled
                                if (line.StartsWith("available commands", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    bPTZEnabledOnChannel = true;
                                    capabilities.SupportsPTZ = true;
                                }
                                else
                                    bPTZEnabledOnChannel = false;

                                // Load other info is required
                                if (bDoNotLoadPTZ)
                                    return;

                                while (!string.IsNullOrEmpty(line))
                                {
                                    line = reader.ReadLine();
                                    if (line == null)
                                        break;

                                    string[] parts = line.Split('=');

                                    if (parts.Length == 2)
                                    {
                                        if (parts[0].ToLower() == "autofocus")
                                        {
                                            caps.AutoFocusSupported = true;
                                            caps.AutoFocusOn = (parts[1].ToLower() == "on");
                                        }

                                        if (parts[0].ToLower() == "move")
                                        {
                                            char[] chars = { ' ', '{', '}' };
                                            char[] sep = { ' ', '|' };
                                            // Braces and spaces are trimmed and the list is split
                                            // on spaces and "|", so a value such as "{ home | up
                                            // }" yields "home" and "up" and sets HomeSupported.
                                            string[] moves = parts[1].Trim(chars).Split(sep, StringSplitOptions.RemoveEmptyEntries);
                                            if (moves.Length > 0)
                                            {
                                                foreach (string move in moves)
                                                {
                                                    if (move.ToLower() == "home")
                                                        caps.HomeSupported = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                            bPTZEnabledOnChannel = false;

                        if (bPTZEnabledOnChannel)
                        {
                            // Limits are loaded before the presets because PtzGetPresets
                            // normalizes preset positions with the absolute limits.
                            LoadCameraLimits(address, username, password);
                            PtzGetPresets(address, username, password);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logging.qualeliaLogger.DebugFormat("Axis LoadDefaultParameters (check PTZ) failed for {0}: {1}",
                                                  address, ex.ToString());

                    // Any PTZ failure marks PTZ as unavailable and makes the whole load report
                    // failure, even if the first stages succeeded.
                    bPTZAvailable = false;
                    bPTZEnabledOnChannel = false;
                    bVapixSucceeded = false;
                }
            }
        }    

        string GetParameterValueAttributeValue(XmlNode groupNode, XmlNamespaceManager nsmgr, string NameAttribValue)
        {
            string returnValue = String.Empty;

            // Searches all descendants of the group, so the first parameter with that name at any
            // depth wins. Callers compare the result with "yes", so a missing parameter counts as
            // "no".
            XmlNode subNode = groupNode.SelectSingleNode("descendant::ibaaxis:parameter[@name='" + NameAttribValue + "']", nsmgr);
            if (subNode != null)
            {
                if (subNode.Attributes["value"] != null)
                    returnValue = subNode.Attributes["value"].InnerText;
            }
            return returnValue;
        }

        public string RestartCameraServer(string address, string username, string password)
        {
            // Returns the reply body or, on failure, the error text collected by VapixRequest.
            return VapixRequest(address, username, password, UrlType.Restart, VapixResponse.String) as string;
        }

        public bool TryRestartCameraServer(string address, string username, string password, out string error)
        {
            // Uses the Pars result so that the HTTP status decides success instead of the body
            // text; on failure error holds the collected exception messages.
            ReadThreadPars pars = (ReadThreadPars)VapixRequest(address, username, password, UrlType.Restart, VapixResponse.Pars);
            if(pars.HttpResponseIsOk)
            {
                error = null;
                return true;
            }
            error = pars.MessageBuilder.ToString();
            return false;
        }

        bool CheckSupportVideoLossEnabled(string address, string username, string password)
        {
            // True as soon as any listed key's last dot-separated segment is exactly
            // "VideoLossEnabled", whatever its value, so
            // "root.Image.I0.TriggerData.VideoLossEnabled=no" also counts. The scan stops at the
            // first empty line, and error text usually contains no such key.
            bool bResult = false;

            string response = VapixRequest(address, username, password, UrlType.ListTriggerData, VapixResponse.String) as string;
            if (!string.IsNullOrEmpty(response))
            {
                using (StringReader reader = new StringReader(response))
                {
                    string line = reader.ReadLine();
                    while (!string.IsNullOrEmpty(line))
                    {
                        string[] parts = line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                        if (parts.Length == 2)
                        {
                            string[] start = parts[0].Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                            if (start.Length != 0 && start[start.Length - 1] == "VideoLossEnabled")
                                bResult = true;
                        }
                        line = reader.ReadLine();
                    }
                }
            }                

            return bResult;
        }

        /// <summary>
        /// Retrieves the actual format of the camera
        /// </summary>
        /// <returns>human readable string with state changes</returns>
        /// <exception cref="Exception" />
        public string LoadCameraFormat(string address, string username, string password)
        {
            // Returns null only when the reply is empty. A failed request returns error text,
            // which then gives an empty string because nothing matches; an empty string also means
            // the rotation is unchanged.
            string response = VapixRequest(address, username, password, UrlType.ListImageAndImageSource, VapixResponse.String) as string;
            if (String.IsNullOrEmpty(response))
                return null;

            StringBuilder sb = new StringBuilder();
            if (!HasPerStreamRotationControl)
            {
                // Only without per-stream rotation control is the rotation taken from the
                // channel's image settings; for example "root.Image.I0.Appearance.Rotation=180"
                // with a stored 0 reports the change and stores 180.
                Match match = Regex.Match(response, string.Format(@"root.Image.I{0}.Appearance.Rotation=(\d+)", camera - 1));
                Int32 rotation;
                if (match.Success && match.Groups.Count > 0 && Int32.TryParse(match.Groups[1].Value, out rotation) && this.rotation != rotation)
                {
                    sb.AppendLine(string.Format("Rotation changed from '{0}' to '{1}'", this.rotation, rotation));
                    this.rotation = rotation;
                }
            }
            return sb.ToString();
        }

        public string UpdateCameraParameters(string address, string username, string password, long FrameDuration)
        {
            // Sends the video-loss update first and then the trigger-data update, and collects
            // both replies; cameras without the parameter get the resource message and no update
            // request at all.
            StringBuilder sb = new StringBuilder();

            //Check if we support VideoLossEnabled parameter and if it's availabe.            
            if (CheckSupportVideoLossEnabled(address, username, password))
            {
                //If he supports it and it is not set 'enable it'
                sb.AppendLine(VapixRequest(address, username, password, UrlType.ParameterUpdateVideoLoss, VapixResponse.String) as string);

                // notification server needs to be able to get trigger data without actually
                // using pulse and trigger mode, so always enable the generation of this data
                sb.AppendLine(VapixRequest(address, username, password, UrlType.ParameterUpdateTriggerDataEnable, VapixResponse.String) as string);
            }
            else
            {
                sb.AppendLine(Properties.Resources.VideoLossEnabledNotSupported);             
            }
            return sb.ToString();
        }

        public string UpdateImageAdjustment(string address, string username, string password)
        {
            StringBuilder sb = new StringBuilder();

            // Every request is "...param.cgi?action=update" followed by one parameter, for example
            // "&ImageSource.I0.Sensor.Brightness=50" for camera 1.
            string url = GetUrl(address, UrlType.ParameterUpdate);
            string request;

            int channelIndex = camera - 1;
            string brightnessParameter = "Sensor";
            string saturationParameter = "ColorLevel";

            // It is possible that the Brightness & Saturation parameters are under different 'head'. 
            // So, will try it for that possibility
            request = string.Format("{0}&ImageSource.I{1}.{2}.Brightness={3}",
                                    url,
                                    channelIndex,
                                    brightnessParameter,
                                    brightness);

            string brightnessResponse = VapixRequest(request, username, password, VapixResponse.String) as string;

            // Failed requests return error text, which never starts with "OK", so any failure also
            // switches to the second naming scheme. The chosen pair is then used for contrast and
            // saturation: Sensor with ColorLevel, or Video with Saturation.
            if (!brightnessResponse.StartsWith("OK"))
            {
                brightnessParameter = "Video";
                saturationParameter = "Saturation";

                request = string.Format("{0}&ImageSource.I{1}.{2}.Brightness={3}",
                                        url,
                                        channelIndex,
                                        brightnessParameter,
                                        brightness);

                brightnessResponse = VapixRequest(request, username, password, VapixResponse.String) as string;
            }

            sb.AppendLine(brightnessResponse);

            request = string.Format("{0}&ImageSource.I{1}.{2}.Contrast={3}",
                                    url,
                                    channelIndex,
                                    brightnessParameter,
                                    contrast);

            sb.AppendLine(VapixRequest(request, username, password, VapixResponse.String) as string);

            request = string.Format("{0}&ImageSource.I{1}.{2}.{3}={4}",
                                    url,
                                    channelIndex,
                                    brightnessParameter,
                                    saturationParameter,
                                    saturation);

            sb.AppendLine(VapixRequest(request, username, password, VapixResponse.String) as string);

            return sb.ToString();
        }
 
        public bool FirmwareVersionAccepted(Version cameraFirmware, Version checkedVersion)
        {
            // Returns false for a null firmware version and otherwise compares with
            // checkedVersion.
            bool result = false;

            if (cameraFirmware != null)
            {
                if (cameraFirmware >= checkedVersion)
                    result = true;

                // Side effect independent of the result: firmware with major version 5 or higher
                // raises a stored version below 3 to 3, even when the comparison above returned
                // false.
                if (cameraFirmware.Major >= 5 && vapixVersion.Number < 3)
                    vapixVersion.Number = 3;
            }

            return result;
        }

        private string BitRateModeToString(VapixBitrateMode mode)
        {
            switch (mode)
            {
                case VapixBitrateMode.VBR:
                    return "vbr";
                case VapixBitrateMode.ABR:
                    return "abr";
                case VapixBitrateMode.MBR:
                    return "mbr";
            }
            // Any value other than the three named modes gives an empty mode name.
            return string.Empty;
        }

        void AppendBitRateMode(StringBuilder sb)
        {
            // VBR writes "&videobitrate=0" when variableBitrate is set, otherwise the fixed rate
            // and priority, for example "&videobitrate=2000&videobitratepriority=none". ABR writes
            // "&videobitratemode=abr" plus target, maximum and retention time (7 by default); MBR
            // writes "&videobitratemode=mbr" plus maximum and priority.
            if (bitrateMode == VapixBitrateMode.VBR)
            {
                if (variableBitrate)
                    sb.Append("&videobitrate=0");
                else
                    sb.Append(string.Format("&videobitrate={0}&videobitratepriority={1}", bitRate, videoBitratePriority));
            }
            else
            {
                // MBR or ABR
                sb.Append("&videobitratemode=" + BitRateModeToString(bitrateMode));
                switch (bitrateMode)
                {
                    case VapixBitrateMode.ABR:
                        sb.Append(string.Format("&videoabrtargetbitrate={0}&videoabrmaxbitrate={1}&videoabrretentiontime={2}", 
                            abrTargetBitrate, abrMaxBitrate, abrRetentionTime));
                        break;
                    case VapixBitrateMode.MBR:
                        sb.Append(string.Format("&videomaxbitrate={0}&videobitratepriority={1}", 
                            mbrMaxBitrate, mbrBitratePriority));
                        break;
                }
            }
        }

        public string StreamingUrl(string protocol, string address, string coding, int GopSize)
        {
            StringBuilder sb = new StringBuilder();

            // remove port numbers
            string noPortAddress = address;
            // Cuts the address at its first colon, so "host:8080" becomes "host" for rtsp. The
            // port is kept only for the axrtsphttp and axrtsphttps protocols.
            int colonIndex = noPortAddress.IndexOf(':');
            if (colonIndex != -1 && protocol != "axrtsphttp" && protocol != "axrtsphttps")
                noPortAddress = noPortAddress.Substring(0, colonIndex);

            if (vapixVersion.Number == 2)
            {
                sb.AppendFormat("{0}{1}{2}/mpeg4/{3}/media.amp",
                                protocol,
                                Uri.SchemeDelimiter,
                                noPortAddress,
                                camera);
            }
            else
            {
                sb.AppendFormat("{0}{1}{2}/axis-media/media.amp",
                                protocol,
                                Uri.SchemeDelimiter,
                                noPortAddress);
            }

            // parameters apply to both versions
            sb.AppendFormat("?videocodec={0}", coding);
            sb.Append("&audio=0");

            // THIS WOULD BE NEEDED IF OPERATING ON MULTICHANNEL SOURCES LIKE AXIS P73 .. 
            sb.AppendFormat("&camera={0}", camera);
            // Resolution is kept in normalized form by the setter and converted back here into the
            // camera's form.
            sb.AppendFormat("&resolution={0}", AxisCameraCapabilities.DenormalizeResolution(resolution));
            sb.AppendFormat("&rotation={0}", rotation);
            sb.AppendFormat("&compression={0}", compression);

            sb.AppendFormat("&fps={0}", fps);
            sb.AppendFormat("&videokeyframeinterval={0}", GopSize);

            AppendBitRateMode(sb);

            sb.AppendFormat("&clock={0}", bShowTimeStamp ? 1 : 0);
            sb.AppendFormat("&date={0}", bShowDate ? 1 : 0);
            sb.AppendFormat("&text={0}", bShowText ? 1 : 0);
            // Overlay text is sent only when ShowText is set, escaped with Uri.EscapeDataString so
            // that spaces and "&" cannot break the query.
            if (bShowText)
                sb.AppendFormat("&textstring={0}", Uri.EscapeDataString(strCameraText));

            return sb.ToString();
        }


        // PROPERTIES --
        public qualelia.CaptureCAM.VapixBitrateMode BitrateMode
        {
            get { return bitrateMode; }
            set { bitrateMode = value; }
        }

        public Int32 MbrMaxBitrate
        {
            get { return mbrMaxBitrate; }
            set { mbrMaxBitrate = value; }
        }

        public String MbrBitratePriority
        {
            get { return mbrBitratePriority; }
            set { mbrBitratePriority = value; }
        }

        public Int32 AbrTargetBitrate
        {
            get { return abrTargetBitrate; }
            set { abrTargetBitrate = value; }
        }

        public Int32 AbrMaxBitrate
        {
            get { return abrMaxBitrate; }
            set { abrMaxBitrate = value; }
        }

        public Int32 AbrRetentionTime
        {
            get { return abrRetentionTime; }
            set { abrRetentionTime = value; }
        }

        public int BitRate
        {
            get { return bitRate; }
            set { bitRate = value; }
        }

        public bool VariableBitrate
        {
            get { return variableBitrate; }
            set { variableBitrate = value; }
        }

        public string VideoBitratePriority
        {
            get { return videoBitratePriority; }
            set { videoBitratePriority = value; }
        }

        public int Compression
        {
            get { return compression; }
            set { compression = value; }
        }

        public int Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public string Resolution
        {
            get { return resolution; }
            // Normalized on the way in; StreamingUrl converts the value back with
            // DenormalizeResolution.
            set { resolution = AxisCameraCapabilities.NormalizeResolution(value); }
        }

        public int Camera
        {
            get { return camera; }
            set { camera = value; }
        }

       

        public bool ShowTimestamp
        {
            get { return bShowTimeStamp; }
            set { bShowTimeStamp = value; }
        }

        public bool ShowDate
        {
            get { return bShowDate; }
            set { bShowDate = value; }
        }


        public bool ShowText
        {
            get { return bShowText; }
            set { bShowText = value; }
        }

        public string CameraText
        {
            get { return strCameraText; }
            set { strCameraText = value; }
        }
    

        public int Brightness
        {
            get { return brightness; }
            set { brightness = value; }
        }

        public int Contrast
        {
            get { return contrast; }
            set { contrast = value; }
        }

        public int Saturation
        {
            get { return saturation; }
            set { saturation = value; }
        }

        public int FramesPerSec
        {
            get { return fps; }
            // Math.Max also lifts negative values, so both 0 and -5 are stored as 1.
            set
            {
                // can't allow 0 -> will crash!
                fps = Math.Max(1, value);
            }
        }

        public int VapixVersion
        {
            get { return vapixVersion.Number; }
            set
            {
                // Writes into the current version object, which GetVapixVersion may later replace
                // with a new one.
                vapixVersion.Number = value;
            }
        }

        
        private CVapixVersion GetVapixVersion(string address, string username, string password, int timeout, CancellationToken ct)
        {
            // A successful reply has exactly one "=", for example
            // "root.Properties.API.HTTP.Version=3" followed by a line break, which Int32.TryParse
            // accepts because trailing white space is allowed, giving 3. Error text rarely has
            // exactly one "=", so a failed request is thrown on with its message, which CheckLogin
            // then classifies.
            string response = VapixRequest(address, username, password, UrlType.VapixVersion, VapixResponse.String, timeout, ct) as string;
            if (!String.IsNullOrEmpty(response))
            {
                string[] parts = response.Split(new char[] { '=' });
                if (parts.Length == 2)
                {
                    int versionNumber;
                    // A two-part reply whose key does not end in "version", or whose value is not
                    // an integer, keeps the stored version unchanged.
                    if (parts[0].EndsWith("version", StringComparison.InvariantCultureIgnoreCase) && Int32.TryParse(parts[1], out versionNumber))
                    {
                        // it's a number, determine VAPIX version
                        Logging.qualeliaLogger.DebugFormat("The camera's VAPIX version: {0}", versionNumber);
                        vapixVersion = new CVapixVersion(versionNumber);

                        // Firmware is determined in LoadDefaultValues()...
                    }
                }
                else 
                {
                    throw new TimeoutException(response); //no connection => exception
                }
            }
            return vapixVersion;
        }

        /// <summary>
        /// Groups lines by profile index. Name, description and the parameter string are taken, and
        /// other properties are ignored. A reply that is empty or no parameter listing, or any
        /// exception, gives false and null.
        /// </summary>
        public bool GetStreamProfiles(string address, string username, string password, out List<StreamProfile> streamProfiles)
        {            
            try
            {
                string response = VapixRequest(address, username, password, UrlType.ListStreamProfiles, VapixResponse.String) as string;
                // A reply that is not a "root." parameter listing is the error text of a failed
                // request or the camera's "# Error" line.
                if (string.IsNullOrEmpty(response) || !response.StartsWith("root."))
                {
                    throw new Exception(string.Format("GetStreamProfiles failed for address <<{0}>>, username <<{1}>>", address, username));
                }

                // Keyed by profile index so that the Name, Description and Parameters lines of one
                // profile merge into a single object; the result follows the dictionary's value
                // order, not the index order.
                var dictionary = new Dictionary<int, StreamProfile>();

                using (StringReader reader = new StringReader(response))
                {
                    string line = string.Empty;

                    Regex indexRegex = new Regex(StreamProfileIndexPattern);

                    // Reading stops at the first empty line, so anything after a blank line is
                    // ignored.
                    while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                    {                                                                      
                        Match indexMatch = indexRegex.Match(line);
                        int index;
                        // Index must be above 0, so the match cannot start the line. The digits
                        // sit between the first two and the last character of the match: ".S2."
                        // gives Substring(index + 2, 1) = "2".
                        if (indexMatch != null && indexMatch.Length > 0 &&
                            indexMatch.Index > 0 &&
                            int.TryParse(line.Substring(indexMatch.Index + 2, indexMatch.Length - 3), out index))
                        {
                            StreamProfile profile;
                            if (!dictionary.TryGetValue(index, out profile))
                            {
                                profile = new StreamProfile();
                                profile.Index = index;
                                dictionary.Add(index, profile);
                            }

                            int startPos = indexMatch.Index + indexMatch.Length;

                            int equalSignPos = line.IndexOf('=', startPos - 1); //minus one is needed, because the match regex len is 5 in reality it is 4 
                            // Lines with no "=" after the index, or with "=" directly after it as
                            // in "root.s1=x", are skipped. For
                            // "root.StreamProfile.S2.Name=Quality", startPos is 22, "=" is at 26
                            // and the property is "name".
                            if (equalSignPos <= startPos)
                                continue; //invalid string => ignored

                            string propertyId = line.Substring(startPos, equalSignPos - startPos).Trim().ToLower();
                            startPos = equalSignPos + 1;
                            if (startPos >= line.Length)
                                continue; //value is missing => invalid string
                            string value = line.Substring(startPos); // whole rest is needed 

                            // Only the property name is lowercased; values keep their case, and
                            // unknown properties are ignored.
                            switch (propertyId)
                            {
                                case "name":
                                    profile.Name = value;
                                    break;
                                case "description":
                                    profile.Description = value;
                                    break;
                                case "parameters":
                                    ParseStreamProfileParameters(profile, value);
                                    break;
                            }
                        }
                    }
                }
                streamProfiles = dictionary.Values.ToList();
                return true;
            }
            catch (Exception ex)
            {
                Logging.qualeliaLogger.Log(ex, "VapixClient GetStreamProfiles");
                streamProfiles = null;
                return false;
            } 
        }

        private bool ParseStreamProfileParameters(StreamProfile profile, string parameters)
        {
            if (profile == null || string.IsNullOrEmpty(parameters))
                return false;

            // Lowercases the whole parameter string, so keys compare case-insensitively and values
            // such as the codec are stored in lower case;
            // "resolution=1920x1080&fps=30&videocodec=h264" sets 1920x1080, 30 fps and "h264".
            string[] splittedParams =  parameters.Trim().ToLower().Split('&');
            if (splittedParams == null || splittedParams.Length == 0)
                return false;

            foreach (string param in splittedParams)
            {
                string trimed = param.Trim();
                if (string.IsNullOrEmpty(trimed))
                    continue;

                int equalSignPos = trimed.IndexOf('=');
                if (equalSignPos <= 0)
                    continue; //invalid string => ignored

                string paramId = trimed.Substring(0, equalSignPos).Trim();
                equalSignPos++;
                if (string.IsNullOrEmpty(paramId) || equalSignPos >= trimed.Length)
                    continue; //invalid string => ignored

                string value = trimed.Substring(equalSignPos).Trim();
                int res;
                switch (paramId)
                {
                    case "resolution":
                        //can be resolution=640x480 or resolution=ww=640&hh=480
                        int xpos = value.IndexOf('x');
                            int width;
                            int height;
                            if (xpos > 0 && xpos + 1 < value.Length &&
                                int.TryParse(value.Substring(0, xpos), out width) &&
                                int.TryParse(value.Substring(xpos + 1), out height) &&
                                width > 0 && height > 0 )
                            {
                                profile.Resolution = new StreamProfileResolution();
                                profile.Resolution.Width = width;
                                profile.Resolution.Height = height;
                                continue;
                            }
                        continue;
                    case "compression":
                        // A non-numeric value skips only this parameter; the ones already parsed
                        // remain set.
                        if (!int.TryParse(value, out res))
                            continue;
                        profile.Compression = res;
                        break;
                    case "fps":
                        if (!int.TryParse(value, out res))
                            continue;
                        profile.Framerate = res;
                        break;
                    case "videokeyframeinterval":
                        if (!int.TryParse(value, out res))
                            continue;
                        profile.GOP = res;
                        break;
                    case "videocodec":
                        profile.VideoCodec = value;
                        break;
                }
            }

            return true;
        }
        
        private string MakeSpeedParameter(float speed_x, float speed_y)
        {
            // Combines pan and tilt speed as a root mean square, clamped to 0..1 and mapped onto
            // speedMin..speedMax. With the defaults, x=1 and y=0 give sqrt(0.5)=0.707, then
            // (int)(0.707*99)+1 = 71; x=y=1 gives 100. Signs are lost by squaring.
            int speed = PtzConvertCoordinateToInt((float)System.Math.Sqrt((Math.Pow(speed_x, 2) + Math.Pow(speed_y, 2)) / 2),
                0F, 1F,
                ptz_limits.speedMin, ptz_limits.speedMax);
            return string.Format("&speed={0}", speed);
        }

        public void PtzAbsoluteMove(string address, string username, string password, float position_x, float position_y, float position_z, float speed_x, float speed_y, float speed_z)
        {
            if (vapixVersion.Number < 3)
                return;

            // Normalized -1..1 pan and tilt and 0..1 zoom become camera units; with the default
            // limits x=0.5 gives pan 90 and z=0.5 gives zoom (int)(0.5*9998)+1 = 5000.
            float pan = PtzConvertCoordinateToFloat(position_x, -1, 1, ptz_limits.absPanMin, ptz_limits.absPanMax);
            float tilt = PtzConvertCoordinateToFloat(position_y, -1, 1, ptz_limits.absTiltMin, ptz_limits.absTiltMax);
            int zoom = PtzConvertCoordinateToInt(position_z, 0, 1, ptz_limits.absZoomMin, ptz_limits.absZoomMax);

            // InvariantCulture keeps "." as the decimal separator in the "0.0" placeholders, so
            // the query reads "pan=90.0&tilt=0.0&zoom=5000" on any system locale.
            string url = string.Format(CultureInfo.InvariantCulture, GetUrl(address, UrlType.PTZAbsoluteMove), pan, tilt, zoom);
            // The speed parameter is added only when the pan or tilt speed is non-zero; speed_z is
            // never used.
            if (speed_x != 0 || speed_y != 0)
                url += MakeSpeedParameter(speed_x, speed_y);
            VapixRequest(url, username, password, VapixResponse.None);
        }

        public void PtzActualizeData(string address, string username, string password)
        {
        }

        public PTZCapabilities PtzCapabilities
        {
            get
            {
                // Null below version 3 tells callers that no PTZ capabilities exist.
                if (vapixVersion.Number < 3)
                    return null;
                return caps;
            }
        }
        
        class PtzLimits
        {
            /// <summary>
            /// Camera-unit ranges used by the PTZ conversions. ParseRawLimit can replace only the
            /// six absolute values; the continuous, relative and speed ranges always keep these
            /// defaults.
            /// </summary>
            public float absPanMin = -180F;
            public float absPanMax = 180F;
            public float absTiltMin = -180F;
            public float absTiltMax = 180F;
            public int absZoomMin = 1;
            public int absZoomMax = 9999;

            public int contPanMin = -100;
            public int contPanMax = 100;
            public int contTiltMin = -100;
            public int contTiltMax = 100;
            public int contZoomMin = -100;
            public int contZoomMax = 100;

            public float relPanMin = -360F;
            public float relPanMax = 360F;
            public float relTiltMin = -360F;
            public float relTiltMax = 360F;
            public int relZoomMin = -9999;
            public int relZoomMax = 9999;

            public int speedMin = 1;
            public int speedMax = 100;

            public void ParseRawLimit(string rawLimit)
            {
                // Accepts one "key=integer" line and assigns it by key suffix, ignoring case:
                // "MinPan=-170" sets absPanMin to -170. Decimal values such as "-169.5" fail
                // Int32.TryParse, and keys without a matching suffix are ignored.
                if (string.IsNullOrEmpty(rawLimit))
                    return;

                string[] parts = rawLimit.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                int value;
                if (parts.Length != 2 || !Int32.TryParse(parts[1], out value))
                    return;

                if (parts[0].EndsWith("MinPan", StringComparison.OrdinalIgnoreCase))
                    absPanMin = value;
                else if (parts[0].EndsWith("MaxPan", StringComparison.OrdinalIgnoreCase))
                    absPanMax = value;
                else if (parts[0].EndsWith("MinTilt", StringComparison.OrdinalIgnoreCase))
                    absTiltMin = value;
                else if (parts[0].EndsWith("MaxTilt", StringComparison.OrdinalIgnoreCase))
                    absTiltMax = value;
                else if (parts[0].EndsWith("MinZoom", StringComparison.OrdinalIgnoreCase))
                    absZoomMin = value;
                else if (parts[0].EndsWith("MaxZoom", StringComparison.OrdinalIgnoreCase))
                    absZoomMax = value;
            }

            public System.Collections.Generic.Dictionary<int, string> Presets { get; } = new System.Collections.Generic.Dictionary<int, string>();

            public void Clear()
            {
                // Clears only the Presets dictionary; the parsed limits stay, so values that a
                // later limits reply omits keep their earlier settings.
                Presets.Clear();
            }
        }

        void LoadCameraLimits(string address, string username, string password)
        {
            if (vapixVersion.Number < 3)
                return;
            // Nothing below runs below version 3, so the normalized ranges in caps stay unset for
            // such cameras.
            ptz_limits.Clear();
            {
                // The reply also contains preset lines because of "presetposcam"; ParseRawLimit
                // ignores them unless their key ends in one of its six suffixes. Reading stops at
                // the first empty line.
                string limitsText = VapixRequest(address, username, password, UrlType.PTZLimitsCam, VapixResponse.String).ToString();
                if (!string.IsNullOrEmpty(limitsText))
                {
                    using (StringReader reader = new StringReader(limitsText))
                    {
                        string line;
                        while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                        {
                            ptz_limits.ParseRawLimit(line);
                        }
                    }
                }
            }

            // Ranges that callers should use: -1..1 for absolute pan and tilt, 0..1 for absolute
            // zoom and speed, -1..1 for continuous and relative moves. They match the input ranges
            // of the conversions in the move methods.
            caps.AbsolutePTZPositionSpace.xRange.min = -1;
            caps.AbsolutePTZPositionSpace.xRange.max = 1;
            caps.AbsolutePTZPositionSpace.yRange.min = -1;
            caps.AbsolutePTZPositionSpace.yRange.max = 1;
            caps.AbsolutePTZPositionSpace.zRange.min = 0;
            caps.AbsolutePTZPositionSpace.zRange.max = 1;
            caps.ContinuousPTZVelocitySpace.xRange.min = -1;
            caps.ContinuousPTZVelocitySpace.xRange.max = 1;
            caps.ContinuousPTZVelocitySpace.yRange.min = -1;
            caps.ContinuousPTZVelocitySpace.yRange.max = 1;
            caps.ContinuousPTZVelocitySpace.zRange.min = -1;
            caps.ContinuousPTZVelocitySpace.zRange.max = 1;
            caps.RelativePTZTranslationSpace.xRange.min = -1;
            caps.RelativePTZTranslationSpace.xRange.max = 1;
            caps.RelativePTZTranslationSpace.yRange.min = -1;
            caps.RelativePTZTranslationSpace.yRange.max = 1;
            caps.RelativePTZTranslationSpace.zRange.min = -1;
            caps.RelativePTZTranslationSpace.zRange.max = 1;
            caps.PTZSpeedSpace.xRange.min = 0;
            caps.PTZSpeedSpace.xRange.max = 1;
            caps.PTZSpeedSpace.yRange.min = 0;
            caps.PTZSpeedSpace.yRange.max = 1;
            caps.PTZSpeedSpace.zRange.min = 0;
            caps.PTZSpeedSpace.zRange.max = 1;
        }

        public void PtzContinuousMove(string address, string username, string password, float velocity_x, float velocity_y, float velocity_z)
        {
            if (vapixVersion.Number < 3)
                return;

            // With the default -100..100 ranges, 0.5 gives (int)(1.5*200/2) - 100 = 50 and -1
            // gives -100, so the query reads "continuouspantiltmove=50,0&continuouszoommove=0" for
            // x=0.5 and no tilt or zoom.
            int pan = PtzConvertCoordinateToInt(velocity_x, -1, 1, ptz_limits.contPanMin, ptz_limits.contPanMax);
            int tilt = PtzConvertCoordinateToInt(velocity_y, -1, 1, ptz_limits.contTiltMin, ptz_limits.contTiltMax);
            int zoom = PtzConvertCoordinateToInt(velocity_z, -1, 1, ptz_limits.contZoomMin, ptz_limits.contZoomMax);

            string url = string.Format(GetUrl(address, UrlType.PTZContinuousMove), pan, tilt, zoom);
            VapixRequest(url, username, password, VapixResponse.None);
        }

        /// <summary>
        /// For camera 1 these are "PTZ.Preset.P0", "PTZ.Preset.P0.Position" and
        /// "PTZ.Preset.P0.HomePosition"; they change with the Camera property.
        /// </summary>
        private string PtzPresetGroup => string.Format("PTZ.Preset.P{0}", camera - 1);
        private string PtzPresetPositionGroup => string.Format("PTZ.Preset.P{0}.Position", camera - 1);
        private string PtzHomePosition => string.Format("PTZ.Preset.P{0}.HomePosition", camera - 1);

        /// <summary>
        /// Set by PtzGetPresets when a listed preset's number equals the reported home position. A
        /// later load without a match keeps the old value.
        /// </summary>
        PTZPreset homePresetToken = null;

        public PTZPreset GetHomePreset(string address, string username, string password)
        {
            // Only the first call without a cached home preset queries the camera; after that the
            // cached preset is returned, and null means no home was found.
            if (homePresetToken != null)
                return homePresetToken;

            PtzGetPresets(address, username, password);
            return homePresetToken;
        }

        public PTZPreset[] PtzGetPresets(string address, string username, string password)
        {
            PTZPreset[] presetsArray = null;
            try
            {
                // Every failure, including this version check and an empty reply, returns null.
                // Error text from a failed request is not empty, so it is parsed, matches no line,
                // and gives an empty array.
                if (vapixVersion.Number < 3)
                    throw new Exception(string.Format("Vapix version is {0} while minimum version 3 is expected", vapixVersion.Number));

                List<PTZPreset> presetsList = new List<PTZPreset>(ptz_limits.Presets != null? ptz_limits.Presets.Count : 0); 
                string propertiesText = VapixRequest(address, username, password, UrlType.PTZPropertiesListPresets, VapixResponse.String).ToString();
                
                if (string.IsNullOrEmpty(propertiesText))
                    throw new Exception("No response");

                string presetPosGroup = PtzPresetPositionGroup;
                string homeGroup = PtzHomePosition;
                int homeToken = -1;  //invalid value
                using (StringReader reader = new StringReader(propertiesText))
                {                                       
                    string line;
                    while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                    {
                        {
                            // A HomePosition line sets the home preset number; the single
                            // character after the group name is skipped, so
                            // "...PTZ.Preset.P0.HomePosition=1" gives 1 and an unparsable value
                            // gives -1.
                            int homeStartPos = line.IndexOf(homeGroup);
                            if (homeStartPos >= 0)
                            {
                                int remLen = line.Length;
                                int textStartPos = homeStartPos + (homeGroup.Length + 1); //+1 for the dot delimiter
                                if(remLen > textStartPos && !int.TryParse(line.Substring(textStartPos), out homeToken))
                                {
                                    homeToken = -1;
                                }
                                continue;
                            }
                        }
                        int startPos = line.IndexOf(presetPosGroup, StringComparison.OrdinalIgnoreCase);

                        
                        // startPos is moved past the group name and its dot inside the condition;
                        // a line with nothing after that point is skipped.
                        if (startPos < 0 || line.Length <= (startPos += (presetPosGroup.Length + 1))) //+1 for the dot delimiter
                        {
                            Logging.qualeliaLogger.DebugFormat("VapixClient skip line <<{0}>> because of <<{1}>> not present or no chars after it", line, presetPosGroup);
                            continue;
                        }

                        //P1.Name=home2
                        //P1.Data=P1.Data.pan=-7.2:P1.Data.tilt=-2.2:P1.Data.zoom=1

                        //preset number and their characteristic is separated by an equal sign and by a dot
                        int presetEndPos = line.IndexOf('=', startPos);
                        if (presetEndPos < 0 || line.Length <= (presetEndPos += 1))
                        {
                            Logging.qualeliaLogger.DebugFormat("VapixClient skip line <<{0}>> because of = char not found or no chars after it ", line);
                            continue;
                        }
                        
                        int groupNameEndPos = line.IndexOf('.', startPos);
                        if (groupNameEndPos < 0 || (groupNameEndPos += 1) >= presetEndPos)
                        {
                            Logging.qualeliaLogger.DebugFormat("VapixClient skip line <<{0}>> because of . char not found before = char", line);
                            continue;
                        }

                        string presetNrToken = line.Substring(startPos, groupNameEndPos - startPos - 1);
                        int presetNr;
                        // The token must be a single leading character followed by digits: "P1"
                        // gives preset 1, while "P" or "Px" are skipped.
                        if(presetNrToken.Length < 2 || !Int32.TryParse(presetNrToken.Substring(1), out presetNr))
                        {
                            Logging.qualeliaLogger.DebugFormat("VapixClient skip line <<{0}>> because token <<{1}>> not valid", line, presetNrToken);
                            continue;
                        }

                        string childGroupName = line.Substring(groupNameEndPos, presetEndPos - groupNameEndPos - 1);
                        bool bName = string.Equals(childGroupName, "Name", StringComparison.OrdinalIgnoreCase);
                        if (!bName && !string.Equals(childGroupName, "Data", StringComparison.OrdinalIgnoreCase))
                        {
                            Logging.qualeliaLogger.DebugFormat("VapixClient skip line <<{0}>> because subgroup parameter is unknown", line);
                            continue;
                        }

                        //get and create the preset
                        PTZPreset ptzPreset = presetsList.Find(pr => pr.Number == presetNr);
                        if (ptzPreset == null)
                        {
                            ptzPreset = new PTZPreset();                            
                            ptzPreset.Number = presetNr;
                            ptzPreset.token = presetNrToken;                            
                            presetsList.Add(ptzPreset);
                        }

                        if(bName)
                        {
                            ptzPreset.Name = line.Substring(presetEndPos);
                            continue;
                        }

                        //parsing of position data pairs
                        //example: position=x1=123.4:x2=234.5:x3=345.6

                        int pairStartPos = presetEndPos;
                        // The Data value is split at each ":" and the last piece runs to the end
                        // of the line; a piece that does not parse is logged and skipped while the
                        // others are still applied. For "P3.Data=pan=90:tilt=0:zoom=5000", the
                        // default limits give a position of 0.5, 0 and 0.5.
                        bool bBreakLoop = false;
                        while(!bBreakLoop)
                        {
                            //determine endpos
                            int pairEndPos = line.IndexOf(':', pairStartPos);
                            if(pairEndPos < 0)
                            {
                                bBreakLoop = true;
                                pairEndPos = line.Length;
                            }

                            if(!ParsePtzPresetData(line, pairStartPos, pairEndPos, ptzPreset))
                            {
                                Logging.qualeliaLogger.DebugFormat("VapixClient skip line <<{0}>> because no PTZ data between pos {1} and {2}", line, pairStartPos, pairEndPos);
                            }

                            pairStartPos = pairEndPos + 1;
                        }
                    }
                }
                // convert the parsing result into an array
                int presetsCount = presetsList.Count;
                presetsArray = new PTZPreset[presetsCount];

                for(int itr = 0; itr < presetsCount; ++itr)
                {
                    PTZPreset preset = presetsList[itr];
                    presetsArray[itr] = preset;
                    // The home number is matched only after all lines are read, so the
                    // HomePosition line may come before or after the preset lines.
                    if (homeToken > -1 && preset.Number == homeToken)
                        homePresetToken = preset;
                }
            }
            catch (Exception ex)
            {
                Logging.qualeliaLogger.DebugFormat("Axis PtzGetPresets failed for {0}: {1}", address, ex.ToString());
                presetsArray = null;
            }
            return presetsArray;
        }

        /// <summary>
        /// Assigns one "pan|tilt|zoom=value" pair between begin and end to the preset, normalized
        /// to -1..1 (zoom 0..1) with the current absolute limits. Returns false for an unknown name, a missing
        /// value or an unparsable number. Throws on invalid positions.
        /// </summary>
        private bool ParsePtzPresetData(string input, int begin, int end, PTZPreset preset)
        {
            if (string.IsNullOrEmpty(input))
                throw new Exception("VapixClient ParsePtzPresetData Invalid input");

            if (preset == null)
                throw new Exception("VapixClient ParsePtzPresetData Unreferenced PTZPreset");

            if (begin < 0 || end < 0 || begin > end || end > input.Length)
                throw new Exception("VapixClient ParsePtzPresetData Invalid positions");

            // The piece must hold "=" before end with at least one character after it; the key is
            // the whole text between begin and "=", so only exactly "pan", "tilt" or "zoom" in any
            // letter case is accepted.
            int valueBeginPos = input.IndexOf('=', begin);
            if (valueBeginPos < 0 || (valueBeginPos += 1) >= end)
                return false;
            
            string token = input.Substring(begin, valueBeginPos - begin - 1);
            Action<PTZPreset, float> assignFunction;
            if (string.Equals(token, "pan", StringComparison.OrdinalIgnoreCase))
                assignFunction = (PTZPreset pr, float val) =>
                {
                    // This is the reverse of the move conversions: camera units are clamped to the
                    // absolute limits and mapped to -1..1 (zoom to 0..1), so pan 90 with the
                    // default -180..180 gives 0.5.
                    pr.position.x = PtzConvertCoordinateToFloat(val, ptz_limits.absPanMin, ptz_limits.absPanMax, -1, 1);
                };
            else if (string.Equals(token, "tilt", StringComparison.OrdinalIgnoreCase))
                assignFunction = (PTZPreset pr, float val) =>
                {
                    pr.position.y = PtzConvertCoordinateToFloat(val, ptz_limits.absTiltMin, ptz_limits.absTiltMax, -1, 1);
                };
            else if (string.Equals(token, "zoom", StringComparison.OrdinalIgnoreCase))
                assignFunction = (PTZPreset pr, float val) =>
                {
                    pr.position.z = PtzConvertCoordinateToFloat(val, ptz_limits.absZoomMin, ptz_limits.absZoomMax, 0, 1);
                };
            else
                return false;

            float value;
            // InvariantCulture accepts "-7.2" whatever the system's decimal separator is.
            if (!float.TryParse(input.Substring(valueBeginPos, end - valueBeginPos), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return false;

            assignFunction(preset, value);
            return true;
        }

        public void PtzGotoHomePosition(string address, string username, string password, float speed_x, float speed_y, float speed_z)
        {
            if (vapixVersion.Number < 3)
                return;
            // The result is "?move=home&camera=N", plus a speed when pan or tilt speed is
            // non-zero.
            string url = GetUrl(address, UrlType.PTZGotoHome);
            if (speed_x != 0 || speed_y != 0)
                url += MakeSpeedParameter(speed_x, speed_y);
            VapixRequest(url, username, password, VapixResponse.None);
        }

        public void PtzGotoPreset(string address, string username, string password, string presetToken, float speed_x, float speed_y, float speed_z)
        {
            if (vapixVersion.Number < 3)
                return;

            Regex regex = new Regex(@"\d+");
            // The first run of digits in the token is the preset number, so "P3" selects preset 3;
            // a token without digits sends no request.
            Match match = regex.Match(presetToken);

            if (match.Success)
            {
                string url = string.Format(GetUrl(address, UrlType.PTZGotoPreset), match.Value);
                if (speed_x != 0 || speed_y != 0)
                    url += MakeSpeedParameter(speed_x, speed_y);
                VapixRequest(url, username, password, VapixResponse.None);
            }
        }

        private float PtzConvertCoordinateToFloat(float value, float value_min, float value_max, float out_min, float out_max)
        {
            // Clamps to the input range and then maps linearly: for -1..1 onto -180..180, value
            // 0.5 gives 1.5 * 360 / 2 - 180 = 90. Equal limits make the float division 0/0, which
            // gives NaN rather than throwing.
            value = Math.Min(value_max, Math.Max(value_min, value));
            return (value - value_min) * (out_max - out_min) / (value_max - value_min) + out_min;
        }

        private int PtzConvertCoordinateToInt(float value, float value_min, float value_max, int out_min, int out_max)
        {
            // Same mapping, but the product is truncated before out_min is added: 0.333 from -1..1
            // onto -100..100 gives (int)133.3 - 100 = 33, and -0.505 gives (int)49.5 - 100 = -51.
            value = Math.Min(value_max, Math.Max(value_min, value));
            return (int)((value - value_min) * (out_max - out_min) / (value_max - value_min)) + out_min;
        }

        public void PtzRelativeMove(string address, string username, string password, float translation_x, float translation_y,
            float translation_z, float speed_x, float speed_y, float speed_z)
        {
            if (vapixVersion.Number < 3)
                return;

            // Relative moves use -360..360 for pan and tilt and -9999..9999 for zoom: x=0.25 gives
            // rpan 90.0, and zero zoom gives (int)(1*19998/2) - 9999 = 0.
            float pan = PtzConvertCoordinateToFloat(translation_x, -1, 1, ptz_limits.relPanMin, ptz_limits.relPanMax);
            float tilt = PtzConvertCoordinateToFloat(translation_y, -1, 1, ptz_limits.relTiltMin, ptz_limits.relTiltMax);
            int zoom = PtzConvertCoordinateToInt(translation_z, -1, 1, ptz_limits.relZoomMin, ptz_limits.relZoomMax);

            string url = string.Format(CultureInfo.InvariantCulture, GetUrl(address, UrlType.PTZRelativeMove), pan, tilt, zoom);
            if (speed_x != 0 || speed_y != 0)
                url += MakeSpeedParameter(speed_x, speed_y);
            VapixRequest(url, username, password, VapixResponse.None);
        }

        public void PtzRemovePreset(string address, string username, string password, string presetToken)
        {
            if (vapixVersion.Number < 3)
                return;

            // Like PtzGotoPreset, only the first run of digits is sent, and a token without digits
            // sends no request.
            Regex regex = new Regex(@"\d+");
            Match match = regex.Match(presetToken);

            if (match.Success)
            {
                string url = string.Format(GetUrl(address, UrlType.PTZRemovePreset), match.Value);
                VapixRequest(url, username, password, VapixResponse.None);
            }
        }

        public void PtzSetAutoFocus(string address, string username, string password, bool on)
        {
            if (vapixVersion.Number < 3)
                return;

            // The autofocus placeholder receives "on" or "off".
            string url = string.Format(GetUrl(address, UrlType.SetAutoFocus), on ? "on" : "off");
            VapixRequest(url, username, password, VapixResponse.None);
        }

        public void PtzSetHomePosition(string address, string username, string password)
        {
            // Only a home preset already found by PtzGetPresets or GetHomePreset is saved again
            // with home=yes; without one, nothing is sent.
            if (homePresetToken != null)
            {
                PtzSetPosition(address, username, password, null, homePresetToken.token, true);
            }
        }

        public void PtzSetPosition(string address, string username, string password, string presetName, string presetToken, bool home)
        {
            if (vapixVersion.Number < 3)
                return;

            // The name is cleaned before use: the characters " < > ~ : are removed, the result is
            // trimmed and cut to 31 characters, so "Gate: North" becomes "Gate North".
            if (!string.IsNullOrEmpty(presetName))
            {
                // remove all disallowed characters
                presetName = Regex.Replace(presetName, "[\"<>~:]+", string.Empty, RegexOptions.Compiled);
                // remove spaces leading and trailing, 
                presetName = presetName.Trim();
                // trim to 31 characters
                if (presetName.Length > 31)
                    presetName = presetName.Substring(0, 31);
            }
            string url;
            // If the name is empty, or becomes empty after cleaning, the first digit run of the
            // token selects the preset to overwrite; presetToken must not be null on this path,
            // because Regex.Match rejects null.
            if (string.IsNullOrEmpty(presetName))
            {
                // also use this if only home is to be set
                Regex regex = new Regex(@"\d+");
                Match match = regex.Match(presetToken);

                if (match.Success)
                {
                    url = string.Format(GetUrl(address, UrlType.PTZSetPreset), match.Value);
                }
                else
                    return;
            }
            else
            {
                // A non-empty name creates or saves a preset by name, escaped with
                // Uri.EscapeDataString for the query.
                url = string.Format(GetUrl(address, UrlType.PTZSetPresetNew), Uri.EscapeDataString(presetName));
            }
            // Appended after the camera parameter that GetUrl added, which still gives a valid
            // query because it starts with "&".
            if (home)
                url += "&home=yes";

            VapixRequest(url, username, password, VapixResponse.None);
        }

        public void PtzSetPreset(string address, string username, string password, string presetName, string presetToken)
        {
            PtzSetPosition(address, username, password, presetName, presetToken, false);
        }

        public PTZStatus PtzGetStatus(string address, string username, string password)
        {
            // Only the position comes from the camera; the move status is a new, unfilled object
            // and the time is this computer's clock in UTC. Below version 3 the result is null.
            if (vapixVersion.Number >= 3)
            {
                PTZStatus status = new PTZStatus();

                status.position = FillPositionStatus(address, username, password);
                status.move_status = FillMoveStatus(address, username, password);
                status.utc_time = FillCameraUTCTime(address, username, password);
                return status;
            }
            return null;
        }

        private DateTime FillCameraUTCTime(string address, string username, string password)
        {            
            return DateTime.Now.ToUniversalTime();//ptz move is too fast to parse this.
        }

        private PTZMoveStatus FillMoveStatus(string address, string username, string password)
        {
            //ptz move is too fast to parse this.
            PTZMoveStatus moveStatus = new PTZMoveStatus();
            return moveStatus;
        }

      

        private PanTiltZoomVector FillPositionStatus(string address, string username, string password)
        {
            PanTiltZoomVector vec = new PanTiltZoomVector();

            // Reads "key=value" lines up to the first empty line; keys must be exactly "pan",
            // "tilt" or "zoom" in lower case. Tilt -45 with the default limits becomes -0.25, and
            // missing or unparsable values leave that component as the new vector had it.
            string response = VapixRequest(address, username, password, UrlType.PTZPosition, VapixResponse.String) as string;
            if (!String.IsNullOrEmpty(response))
            {

                using (StringReader reader = new StringReader(response))
                {
                    string line;
                    while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                    {
                        string[] parts = line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                        if (parts.Length == 2)
                        {
                            switch (parts[0])
                            {
                                case "pan":
                                    {
                                        float pan;
                                        if (!float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out pan))
                                            continue;
                                        vec.x = PtzConvertCoordinateToFloat(pan, ptz_limits.absPanMin, ptz_limits.absPanMax, -1, 1);
                                    }
                                    break;

                                case "tilt":
                                    {
                                        float tilt;
                                        if (!float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out tilt))
                                            continue;
                                        vec.y = PtzConvertCoordinateToFloat(tilt, ptz_limits.absTiltMin, ptz_limits.absTiltMax, -1, 1);
                                    }
                                    break;

                                case "zoom":
                                    {
                                        float zoom;
                                        if (!float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out zoom))
                                            continue;
                                        vec.z = PtzConvertCoordinateToFloat(zoom, ptz_limits.absZoomMin, ptz_limits.absZoomMax, 0, 1);
                                        break;
                                    }
                            }
                        }
                    }
                }
            }

            return vec;
        }

        public void PtzStop(string address, string username, string password, bool bSpeed, bool bZoom)
        {
            // Sends when either flag is set, and the stop URL always zeroes both pan/tilt and
            // zoom, so bSpeed and bZoom only decide whether a stop is sent.
            if (vapixVersion.Number >= 3 && (bSpeed | bZoom))
                VapixRequest(address, username, password, UrlType.PTZStop, VapixResponse.None);
        }

        public bool PtzSupported
        {
            get
            {
                // True only after LoadDefaultValues found PTZ available and enabled on the channel
                // and the version is at least 3.
                if (vapixVersion.Number >= 3 && bPTZAvailable && bPTZEnabledOnChannel)
                    return true;
                return false;
            }
        }

        // enables unsafe header parsing for the camera responses
        private static void SetUnsafeHeaderParsing()
        {
            // set only once .. 
            if (bUnsafeHeaderParsingSettingIsSet)
                return;

            // Sets, through reflection on the framework's internal settings, the same process-wide
            // switch that the useUnsafeHeaderParsing configuration setting controls, so it affects
            // every HttpWebRequest in the process. Any missing type, property or field leaves the
            // flag false, so the attempt is repeated before later requests.
            try
            {
                // Get the assembly that contains the internal class
                Assembly asm = Assembly.GetAssembly(typeof(SettingsSection));
                if (asm != null)
                {

                    // Use the assembly in order to get the internal type for the internal class
                    Type settingsSectionType = asm.GetType("System.Net.Configuration.SettingsSectionInternal");
                    if (settingsSectionType != null)
                    {

                        // Use the internal static property to get an instance of the internal settings class.
                        // If the static instance isn't created already it invokes the constructor and creates it.
                        object anInstance = settingsSectionType.InvokeMember("Section",
                                                                              BindingFlags.Static | BindingFlags.GetProperty | BindingFlags.NonPublic, null, null, new object[] { });

                        if (anInstance != null)
                        {

                            // Locate the private field on the instance that controls this behaviour.
                            // It's called useUnsafeHeaderParsing.
                            FieldInfo fi = settingsSectionType.GetField("useUnsafeHeaderParsing", BindingFlags.NonPublic | BindingFlags.Instance);

                            if (fi != null)
                            {

                                // Change the flag's value
                                fi.SetValue(anInstance, true);
                                bUnsafeHeaderParsingSettingIsSet = true;
                            }
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                // Failures are only logged, so requests still go out with the default header
                // parsing.
                Logging.qualeliaLogger.Log(exc, "VapixClient SetUnsafeHeaderParsing");
            }
        }

        #region ReadThreadPars
        /// <summary>
        /// One instance per request, shared between VapixRequest and its reader thread. WaitHandle
        /// is set exactly once by the reader, and HttpResponseIsOk stays false unless a response
        /// with status 200 was received.
        /// </summary>
        class ReadThreadPars
        {
            public VapixResponse ResponseType { get; set; }
            public Stream ResponseStream { get; set; }
            public XmlDocument Doc { get; set; }
            public StringBuilder MessageBuilder { get; set; }
            public ManualResetEvent WaitHandle { get; set; }
            public HttpWebResponse HttpResponse { get; set; }
            public bool HttpResponseIsOk { get; set; }
            public ReadThreadPars()
            {
                Doc = new XmlDocument();
                // A null resolver stops XmlDocument.Load from fetching external resources, such as
                // a referenced DTD, named in a camera reply.
                Doc.XmlResolver = null;
                MessageBuilder = new StringBuilder();
                WaitHandle = new ManualResetEvent(false);
            }
        }
        #endregion

        /// <summary>
        /// Each value selects fragments in GetUrl's switches; a value that none of them handles
        /// yields a URL that ends at "/axis-cgi/".
        /// </summary>
        enum UrlType
        {
            ListDefinitions,
            Restart,
            ListImageAndImageSource,
            ListTriggerData,
            ParameterUpdate,
            ParameterUpdateTriggerDataEnable,
            ParameterUpdateVideoLoss,
            VapixVersion,
            PTZAbsoluteMove,
            PTZAvailable,
            PTZContinuousMove,
            PTZEnabledOnChannel,
            PTZGetPresets,
            PTZGotoHome,
            PTZGotoPreset,
            PTZRelativeMove,
            PTZSetPreset,
            PTZSetPresetNew,
            PTZPosition,
            PTZRemovePreset,
            PTZStop,
            PTZPropertiesListPresets,
            SetAutoFocus,
            PTZLimitsCam,
            PTZCamsAmount,
            ListStreamProfiles

        }

        /// <summary>
        /// None skips reading the body, String returns the text, XmlDocument returns the parsed
        /// document and Pars returns the whole ReadThreadPars holder.
        /// </summary>
        enum VapixResponse
        {
            None,
            String,
            XmlDocument,
            Pars
        }
    }
}
