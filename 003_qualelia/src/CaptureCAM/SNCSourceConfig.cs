/*
 * Configures an HTTP network camera source: address, credentials, port, frame rate, and a codec
 * choice that also sets the color format. It supports XML save and load, plus an inquiry that
 * reads the camera's model, firmware and per-stream image parameters. CheckCameraAndLoadDefaults
 * sends a system inquiry and a camera inquiry, joins their key=value replies, and has
 * ProcessCGIInqResult turn them into a list of stream parameter sets. Setting VideoCodec
 * afterwards picks the first matching stream and copies its image size, frame rate and GOP. Before
 * any inquiry the list is empty, so only the codec and color format change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using qualelia.CaptureCAM.Utility;
using qualelia.Logging;

namespace qualelia.CaptureCAM
{
    public class SNCSourceConfig : CameraSourceConfig
    {
        /// <summary>
        /// Set only by ProcessCGIInqResult or LoadFromXml, since ModelName has no setter.
        /// </summary>
        private string model_name;
        /// <summary>
        /// Set only by ProcessCGIInqResult and not saved to XML.
        /// </summary>
        private string firmware;

        private string address;
        private string loginname;
        private string password;
        private ushort port_nr;
        /// <summary>
        /// The FPS setter keeps this and FrameDuration in step; LoadFromXml assigns the field
        /// directly, so FrameDuration is not recomputed there.
        /// </summary>
        private int fps;
        
        private ImageCodec imageCodec;

        /// <summary>
        /// One stream's settings as raw strings from the inquiry reply, parsed only when VideoCodec
        /// applies them.
        /// </summary>
        private struct IMAGE_PARAMETERS
        {
            public string codec;
            public string imagesize;
            public string framerate;
            public string iframeinterval;
        }

        private string[] availableCodecs;
        /// <summary>
        /// Filled by ProcessCGIInqResult; the VideoCodec setter searches it in order.
        /// </summary>
        private List<IMAGE_PARAMETERS> alImageParameters;

        private enum ProtocolType { Http = 0 } //only http implemented
        private ProtocolType protocol;

        /// <summary>
        /// The joined inquiry reply split on '&amp;' into key=value items.
        /// </summary>
        private string[] strCGIReqResult;
        private enum ImageCodec { Mpeg4 = 0, H264 = 1 }

        /// <summary>
        /// Follows imageCodec whenever VideoCodec is set, and is also saved and loaded on its own.
        /// </summary>
        private uint colorformat = qualelia.Capture.Encoders.FourCC.MPEG4;


        /// <summary>
        /// Defaults are 640×480 at 15 fps, so FrameDuration = 10,000,000 / 15 = 666,666 after
        /// integer division.
        /// </summary>
        public SNCSourceConfig()
        {
            Width = 640;
            Height = 480;
            fps = 15;
            FrameDuration = 10 * 1000 * 1000 / fps;
            GopSize = 25;

            protocol = ProtocolType.Http;
            model_name = String.Empty;
            firmware = String.Empty;

            address = string.Empty;
            loginname = string.Empty;
            password = string.Empty;

            port_nr = 80;
            imageCodec = ImageCodec.Mpeg4;
            alImageParameters = new List<IMAGE_PARAMETERS>();
        }
        public override uint GetColorFormat()
        {
            return colorformat;
        }

        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        public string LoginName
        {
            get { return loginname; }
            set { loginname = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public ushort Port
        {
            get { return port_nr; }
            set { port_nr = value; }
        }

        public int Protocol
        {
            get { return (int)protocol; }
            set { protocol = (ProtocolType)value; }
        }

        public int FPS
        {
            get { return fps; }
            set
            {
                fps = value;
                // For example, 25 fps gives 400,000; an fps of zero throws DivideByZeroException.
                FrameDuration = 10 * 1000 * 1000 / fps;
            }
        }

        public string ModelName
        {
            get { return model_name; }
        }

        public string FirmWare
        {
            get { return firmware; }
        }

        public uint ColorFormat
        {
            get { return colorformat; }
        }

        public string[] AvailableVideoCodecs // when connected, filled in by CheckCameraAndLoadDefaults and ProcessCGIInqResult
        {
            get { return availableCodecs; }
        }

        public string VideoCodec
        {
            // Only H264 reads back as h264; every other stored codec reads back as mpeg4.
            get { return imageCodec == ImageCodec.H264 ? "h264" : "mpeg4"; }

            set
            {
                // A null value falls back to the first inquired stream's codec; with no inquiry
                // data it stays null and is treated as MPEG4 below.
                if (value == null && alImageParameters.Count > 0)
                    value = alImageParameters[0].codec;

                // set color format
                if (value == "h264")
                {
                    imageCodec = ImageCodec.H264;
                    colorformat = qualelia.Capture.Encoders.FourCC.AVC1;
                }
                else
                {
                    // "mpeg4" and "jpeg" codecs are assumed to be MPEG4 compression
                    imageCodec = ImageCodec.Mpeg4;
                    colorformat = qualelia.Capture.Encoders.FourCC.MPEG4;
                }

                for (int i = 0; i < alImageParameters.Count; i++)
                {
                    var param = alImageParameters[i];
                    // A stream matches when its codec equals the value or contains it. For
                    // example, h264 matches a master-stream codec of mpeg4-h264, which keeps the
                    // whole hyphen list. Only the first match is applied.
                    if (param.codec != value && !param.codec.Contains(value)) continue;
                    SetWidthHeight(param.imagesize);
                    SetFPS(param.framerate);
                    // Runs after SetFPS because it multiplies the interval by the fps just set.
                    SetGOPSize(param.iframeinterval);
                    break;
                }
            }
        }

        private void SetWidthHeight(string value)
        {
            // Expects width,height; input that does not split into exactly two parts leaves the
            // size unchanged, and a part that fails to parse leaves that dimension as it was.
            string[] ms = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (ms.Length == 2)
            {
                int w = Width;
                if (int.TryParse(ms[0], out w))
                    Width = w;
                int h = Height;
                if (int.TryParse(ms[1], out h))
                {
                    // A height of 20 or less is replaced by Width / 4 * 3 in integer arithmetic;
                    // for example a width of 640 gives 480, and 642 also gives 480.
                    if (h > 20) //only width was changed
                        Height = h;
                    else
                        Height = Width / 4 * 3;
                }
            }
        }
        private void SetFPS(string value)
        {
            int fps_ = fps;
            // Text that does not parse leaves fps unchanged; a parsed value goes through FPS so
            // FrameDuration follows.
            if (int.TryParse(value, out fps_))
                FPS = fps_;
        }
        private void SetGOPSize(string value)
        {
            int interval;
            // GopSize becomes fps times the parsed interval, for example interval 2 at 15 fps
            // gives 30; text that does not parse leaves it unchanged.
            if (int.TryParse(value, out interval))
                GopSize = fps * interval;
        }

        /// <summary>
        /// Save to the current XML format
        /// </summary>
        /// <param name="writer"></param>
        public override void SaveToXml(XmlWriter writer, bool useAesEncryption)
        {
            // Base settings are written first, in the same order LoadFromXml reads them back.
            base.SaveToXml(writer, useAesEncryption);

            XmlHelper.AddElement(writer, "Address", address);
            // Login and password use different ciphers, both chosen by the flag, and LoadFromXml
            // must pick the same pair.
            XmlExtensions.AddElementEncryptedString(writer, "Login", loginname, Cipher.GetAesOrNoOpCipher(useAesEncryption));
            XmlExtensions.AddElementEncryptedString(writer, "Password", password, Cipher.GetXorAndAesCipher(useAesEncryption));
            XmlHelper.AddElement(writer, "Port", port_nr);
            XmlHelper.AddElement(writer, "ProtocolType", (int)protocol);
            XmlHelper.AddElement(writer, "FPS", fps);
            XmlHelper.AddElement(writer, "ModelName", model_name);
            XmlHelper.AddElement(writer, "ColorFormat", colorformat);
            // The codec is stored as the enum number next to ColorFormat, so loading restores both
            // without running the VideoCodec setter or its stream lookup.
            XmlHelper.AddElement(writer, "VideoCodec", (int)imageCodec);
        }

        /// <summary>
        /// Load from the current XML format
        /// </summary>
        /// <param name="root"></param>
        /// <param name="bIsReadOnly"></param>
        public override void LoadFromXml(XmlNode root, bool bIsReadOnly, bool useAesDecryption)
        {
            base.LoadFromXml(root, bIsReadOnly, useAesDecryption);
            
            address = XmlHelper.LoadElementString(root, "Address", address);
            // The fallback for Login and Password is an empty string, not the current value.
            loginname = XmlExtensions.LoadElementEncryptedString(root, "Login", Cipher.GetAesOrNoOpCipher(useAesDecryption), "");
            password = XmlExtensions.LoadElementEncryptedString(root, "Password", Cipher.GetXorAndAesCipher(useAesDecryption), "");
            port_nr = XmlHelper.LoadElementUInt16(root, "Port", port_nr);
            protocol = (ProtocolType) XmlHelper.LoadElementInt(root, "ProtocolType", (int)protocol);
            fps = XmlHelper.LoadElementInt(root, "FPS", fps);
            model_name = XmlHelper.LoadElementString(root, "ModelName", model_name);
            colorformat = XmlHelper.LoadElementUInt32(root, "ColorFormat", colorformat);
            imageCodec = (ImageCodec) XmlHelper.LoadElementInt(root, "VideoCodec", (int)imageCodec);
        }

        /// <summary>
        /// A failed system request is only logged; the return value and whether the reply is parsed
        /// depend on the camera request alone.
        /// </summary>
        public bool CheckCameraAndLoadDefaults()
        {
            string request_result;
            bool request_success = CGIRequest(address, port_nr, loginname, password, "system", out request_result);
            if(!request_success)
                qualeliaLogger.DebugFormat("CGI request to '{0}' failed: {1}", address, request_result);

            // add 'camera' info
            string request_result_camera;
            request_success = CGIRequest(address, port_nr, loginname, password, "camera", out request_result_camera);
            if(request_success)
            {
                // Both replies are joined with '&' and split on it, so keys from both inquiries
                // land in one list; for example ModelName=X&ImageCodec=h264 gives two items.
                request_result += "&" + request_result_camera;
                char[] sep = { '&' };
                strCGIReqResult = request_result.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                ProcessCGIInqResult();
            }
            else
                qualeliaLogger.DebugFormat("CGI request to '{0}' failed: {1}", address, request_result_camera);


            return request_success;
        }

        /// <summary>
        /// Builds alImageParameters from strCGIReqResult, clearing it first so each call replaces
        /// earlier results. It yields either one master stream from the plain and M4-prefixed keys,
        /// or one entry per numbered mpeg4 or h264 stream when several codecs or an ImageSize1 key
        /// appear.
        /// </summary>
        private void ProcessCGIInqResult()
        {
            if (strCGIReqResult == null) return;

            alImageParameters.Clear();
            var master_stream = new IMAGE_PARAMETERS();
            char[] equal_mark = { '=' };
            char[] minus_mark = { '-' };
            bool more_stream = false;
            int stream_num = 0;
            for (int i = 0; i < strCGIReqResult.Length; i++)
            {
                string[] strparse = strCGIReqResult[i].Split(equal_mark, StringSplitOptions.RemoveEmptyEntries);
                // Items without exactly one non-empty key and one non-empty value are skipped; for
                // example a=b=c gives three parts and a= gives one.
                if (strparse.Length != 2) continue;

                // jpeg is removed from every value and hyphens trimmed at both ends, so jpeg-h264
                // becomes h264; hyphens inside the value stay.
                strparse[1] = strparse[1].Replace("jpeg", "").Trim(minus_mark);

                switch (strparse[0].Trim())
                {
                    case "ModelName": model_name = strparse[1].Trim(); break;
                    case "SoftVersion": firmware = strparse[1].Trim(); break;
                    case "ImageCodec":
                        {
                            // The count of hyphen-separated codecs sets how many numbered streams
                            // are searched later; for example h264-mpeg4 gives 2.
                            stream_num = strparse[1].Split(minus_mark, StringSplitOptions.RemoveEmptyEntries).Length;
                            availableCodecs = strparse[1].Split(minus_mark, StringSplitOptions.RemoveEmptyEntries);
                            master_stream.codec = strparse[1].Trim();
                        }; break;
                    // Both keys fill the master stream size, and whichever appears later in the
                    // reply wins.
                    case "M4ImageSize" /*for usual cameras*/:
                    case "ImageSize": master_stream.imagesize = strparse[1].Trim(); break;
                    case "ImageSize1": more_stream = true; break;// more than one streams (this camera type can stream h264 and mjpeg)
                    case "M4FrameRate": master_stream.framerate = strparse[1].Trim(); break;
                    case "M4IFrameInterval": { master_stream.iframeinterval = strparse[1].Trim(); } break;
                }
            }

            // load other stream parameters, if any
            if (availableCodecs?.Length > 1 | more_stream) // stream codec is more than 1 or ImageSize1 parameter was found
            {
                // Streams are numbered from 1 to the codec count. If only ImageSize1 triggered
                // this branch and no ImageCodec key was seen, stream_num is 0 and nothing is
                // added. A null availableCodecs compares false above.
                for (int num = 1; num <= stream_num; num++)
                {
                    var stream = new IMAGE_PARAMETERS();
                    for (int i = 0; i < strCGIReqResult.Length; i++)
                    {
                        string[] strparse = strCGIReqResult[i].Split(equal_mark, StringSplitOptions.RemoveEmptyEntries);
                        if (strparse.Length != 2) continue;

                        // Each numbered key, such as ImageSize2 for stream 2, must match exactly;
                        // keys for other numbers are ignored.
                        if (("ImageSize" + num.ToString()) == strparse[0].Trim()) { stream.imagesize = strparse[1].Trim(); }
                        if (("ImageCodec" + num.ToString()) == strparse[0].Trim()) { stream.codec = strparse[1].Trim(); }
                        if (("FrameRate" + num.ToString()) == strparse[0].Trim()) { stream.framerate = strparse[1].Trim(); }
                        if (("IFrameInterval" + num.ToString()) == strparse[0].Trim()) { stream.iframeinterval = strparse[1].Trim(); }

                    }

                    // A stream whose codec was only jpeg has an empty codec after the replacement
                    // above, so it is dropped here.
                    if (stream.codec == "mpeg4" || stream.codec == "h264")
                        alImageParameters.Add(stream);
                }
            }
            else
                alImageParameters.Add(master_stream);
        }

        private bool CGIRequest(string camera_address, ushort port, string login_name, string pass_word, string category, out string request_result)
        {
            bool rc = false;

            StringBuilder request = new StringBuilder();
            request.AppendFormat("http://{0}:{1}/command/inquiry.cgi?inq={2}", camera_address, port, category);
            try
            {

                // ServicePointManager is process-wide, so this also affects other HTTP requests
                // made in the process.
                if (ServicePointManager.Expect100Continue)
                    ServicePointManager.Expect100Continue = false; //Expect100 conflict solution
                HttpWebRequest web_req = (HttpWebRequest)WebRequest.Create(request.ToString());
                web_req.Timeout = 3 * 1000; // 3 seconds
                // Credentials are attached only when a login name is given.
                if (!string.IsNullOrEmpty(login_name))
                {
                    NetworkCredential login_info = new NetworkCredential(login_name, pass_word);
                    web_req.Credentials = login_info;
                }
                using (HttpWebResponse web_response = (HttpWebResponse)web_req.GetResponse())
                {                    
                    using (Stream stream_result = web_response.GetResponseStream())
                    {
                        Encoding encode = Encoding.GetEncoding("utf-8");
                        StreamReader reader = new StreamReader(stream_result, encode);

                        request_result = reader.ReadToEnd();

                        reader.Close();
                        stream_result.Close();
                    }

                    web_response.Close();
                }

                rc = true;
            }
            catch (Exception e)
            {
                request_result = e.Message;
                rc = false;
            }

            return rc;
        }

        /// <summary>
        /// Beyond base.IsSame, compares only address, credentials, port, protocol and codec name.
        /// </summary>
        public override bool IsSame(CameraSourceConfig newConfig)
        {
            SNCSourceConfig newCamConfig = newConfig as SNCSourceConfig;
            if (newCamConfig == null)
                return false;

            if (!base.IsSame(newConfig))
                return false;

            if (address != newCamConfig.Address)
                return false;
            if (loginname != newCamConfig.LoginName)
                return false;
            if (password != newCamConfig.Password)
                return false;
            if (port_nr != newCamConfig.Port)
                return false;
            if ((int)protocol != newCamConfig.Protocol)
                return false;
            // Compared through the getter, so any non-H264 codec counts as mpeg4.
            if(VideoCodec != newCamConfig.VideoCodec)
                return false;

            return true;
        }
    }
}
