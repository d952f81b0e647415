// Stand-in for a network camera's HTTP CGI interface as 003 calls it: Axis VAPIX (VapixClient: axis-cgi/param.cgi,
// restart.cgi, com/ptz.cgi, com/ptzconfig.cgi, with the view/ and admin/ prefixes of VAPIX 2), Sony SNC
// (SNCSourceConfig: command/inquiry.cgi) and CNB (CNBNetCamSourceConfig: cgi-bin/Param.cgi, cnb-cgi/CNBMaintenance).
// HttpListener on http://127.0.0.1:<--port>/ with HTTP Basic (--user/--password, 401 otherwise). Parameters, presets
// and the PTZ position are kept in memory, seeded from the arguments. Prints `ready`, then one line per
// authenticated request ("GET <url> <status>"); runs until killed.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

internal static class Program
{
    private class Cam { public double Pan, Tilt, Zoom, VPan, VTilt, VZoom; public long Since = DateTime.UtcNow.Ticks; public bool AutoFocus; }

    private const string Usage = "usage: CameraHttp.exe --user <name> --password <pw> [--port 8080] [--model M] [--firmware F] [--vapix 2|3]"
        + " [--formats jpeg,h264] [--resolutions 1920x1080,640x480] [--rotations 0,180] [--sensors N] [--ptz yes|no]"
        + " [--ptz-limits minPan,maxPan,minTilt,maxTilt,minZoom,maxZoom] [--ptz-position pan,tilt,zoom] [--profiles name:videocodec=h264&resolution=WxH&fps=n]..."
        + " [--image-params sensor|video] [--videoloss yes|no] [--snc-model M] [--snc-firmware F] [--snc-stream codec:WxH:fps:iframe]..."
        + " [--param key=value]...";
    private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    // Parameter table (names without "root."), in the order the camera lists them.
    private static readonly OrderedDictionary table = new OrderedDictionary(StringComparer.OrdinalIgnoreCase);
    private static readonly Dictionary<int, Cam> cams = new Dictionary<int, Cam>();
    private static readonly List<string[]> sncStreams = new List<string[]>();
    private static string user, password, sncModel = "", sncFirmware = "";
    private static bool ptz;
    private static int[] limits = { -180, 180, -90, 90, 1, 9999 };
    private static double[] start;

    private static int Main(string[] args)
    {
        int port = 8080, sensors = 1;
        string model = "AXIS stand-in", firmware = "9.80.1", vapix = "3", formats = "jpeg,mjpeg,h264", resolutions = "1920x1080,1280x720,640x480";
        string rotations = "0,180", imageParams = "sensor", videoLoss = null;
        var profiles = new List<string>();
        var pars = new List<string>();
        for (int i = 0; i < args.Length; i += 2)
        {
            string v = i + 1 < args.Length ? args[i + 1] : null;
            switch (v == null ? null : args[i])
            {
                case "--port": port = int.Parse(v); break;
                case "--user": user = v; break;
                case "--password": password = v; break;
                case "--model": model = v; break;
                case "--firmware": firmware = v; break;
                case "--vapix": vapix = v; break;
                case "--formats": formats = v; break;
                case "--resolutions": resolutions = v; break;
                case "--rotations": rotations = v; break;
                case "--sensors": sensors = int.Parse(v); break;
                case "--ptz": ptz = v == "yes"; break;
                case "--ptz-limits": limits = v.Split(',').Select(int.Parse).ToArray(); break;
                case "--ptz-position": start = v.Split(',').Select(x => double.Parse(x, Inv)).ToArray(); break;
                case "--profiles": profiles.Add(v); break;
                case "--image-params": imageParams = v; break;
                case "--videoloss": videoLoss = v; break;
                case "--snc-model": sncModel = v; break;
                case "--snc-firmware": sncFirmware = v; break;
                case "--snc-stream": sncStreams.Add(v.Split(':')); break;
                case "--param": pars.Add(v); break;
                default: Console.Error.WriteLine(Usage); return 2;
            }
        }
        if (user == null || password == null || limits.Length != 6)
        {
            Console.Error.WriteLine(Usage);
            return 2;
        }

        table["Brand.ProdFullName"] = model;
        table["Properties.Firmware.Version"] = firmware;
        table["Properties.API.HTTP.Version"] = vapix;
        table["Properties.Image.Format"] = formats;
        table["Properties.Image.Resolution"] = resolutions;
        table["Properties.Image.Rotation"] = rotations;
        table["Properties.PTZ.PTZ"] = ptz ? "yes" : "no";
        table["Image.NbrOfConfigs"] = sensors.ToString();
        for (int k = 0; k < sensors; k++)
        {
            table[$"Image.I{k}.Enabled"] = "yes";
            table[$"Image.I{k}.Appearance.Rotation"] = "0";
            if (videoLoss != null)
                table[$"Image.I{k}.TriggerData.VideoLossEnabled"] = videoLoss;
        }
        table["Image.TriggerDataEnabled"] = "no";
        table["ImageSource.NbrOfSources"] = sensors.ToString();
        for (int k = 0; k < sensors; k++)
        {
            table[$"ImageSource.I{k}.SourceRotation"] = "no";
            foreach (var name in imageParams == "video" ? new[] { "Video.Brightness", "Video.Contrast", "Video.Saturation" } : new[] { "Sensor.Brightness", "Sensor.Contrast", "Sensor.ColorLevel" })
                table[$"ImageSource.I{k}.{name}"] = "50";
        }
        for (int i = 0; i < profiles.Count; i++)
        {
            int colon = profiles[i].IndexOf(':');
            table[$"StreamProfile.S{i}.Name"] = table[$"StreamProfile.S{i}.Description"] = profiles[i].Substring(0, colon);
            table[$"StreamProfile.S{i}.Parameters"] = profiles[i].Substring(colon + 1);
        }
        foreach (var p in pars)
            table[p.Substring(0, p.IndexOf('='))] = p.Substring(p.IndexOf('=') + 1);

        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        Console.WriteLine("ready");
        Console.Out.Flush();
        while (true)
        {
            var ctx = listener.GetContext();
            try { Handle(ctx); }
            catch (Exception ex) { Console.WriteLine($"{ctx.Request.RawUrl} failed: {ex.Message}"); ctx.Response.Abort(); }
            Console.Out.Flush();
        }
    }

    private static void Handle(HttpListenerContext ctx)
    {
        var q = ctx.Request.QueryString;
        string auth = ctx.Request.Headers["Authorization"], body = null, type = "text/plain; charset=utf-8";
        if (auth == null || !auth.StartsWith("Basic ") || Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))) != user + ":" + password)
        {
            ctx.Response.StatusCode = 401;
            ctx.Response.AddHeader("WWW-Authenticate", "Basic realm=\"camera\"");
        }
        else
        {
            switch (ctx.Request.Url.AbsolutePath.Replace("/axis-cgi/view/", "/axis-cgi/").Replace("/axis-cgi/admin/", "/axis-cgi/"))
            {
                case "/axis-cgi/param.cgi":
                    if (q["action"] == "listdefinitions") { body = Definitions(); type = "text/xml; charset=utf-8"; }
                    else body = Param(q, "root.", true);
                    break;
                // This answers OK and changes nothing, so parameters, presets and PTZ positions
                // stay as they were, whereas a camera that receives this call restarts itself.
                case "/axis-cgi/restart.cgi": body = "OK"; break;
                case "/axis-cgi/com/ptz.cgi": body = ptz ? Ptz(q) : null; break;
                case "/axis-cgi/com/ptzconfig.cgi": body = ptz ? PtzConfig(q) : null; break;
                case "/command/inquiry.cgi": body = Inquiry(q["inq"]); break;
                case "/cgi-bin/Param.cgi": body = Param(q, "", false); break;
                case "/cnb-cgi/CNBMaintenance": body = q["action"] == "restart_system" ? "OK" : null; break;
            }
            ctx.Response.StatusCode = body == null ? 404 : 200;
        }
        if (auth != null)
            Console.WriteLine($"{ctx.Request.HttpMethod} {ctx.Request.RawUrl} {ctx.Response.StatusCode}");
        var bytes = Encoding.UTF8.GetBytes(body ?? "");
        ctx.Response.ContentType = type;
        ctx.Response.ContentLength64 = bytes.Length;
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        ctx.Response.Close();
    }

    // action=list&group=G1,G2 lists prefix + key=value of every key in those groups; action=update stores each pair
    // (Axis: only keys the table has, else "# Error").
    private static string Param(NameValueCollection q, string prefix, bool axis)
    {
        var keys = q.AllKeys.Where(k => k != "action").ToList();
        if (q["action"] == "update")
        {
            var unknown = keys.FirstOrDefault(k => axis && !table.Contains(k));
            if (unknown != null)
                return $"# Error: Error setting '{unknown}' to '{q[unknown]}'!";
            foreach (var k in keys)
                table[k] = q[k];
            return "OK";
        }
        if (q["action"] != "list")
            return null;
        var sb = new StringBuilder();
        foreach (var g in (q["group"] ?? "").Split(','))
            foreach (string k in table.Keys)
                if (g == "" || k.Equals(g, StringComparison.OrdinalIgnoreCase) || k.StartsWith(g + ".", StringComparison.OrdinalIgnoreCase))
                    sb.Append(prefix).Append(k).Append('=').Append(table[k]).Append('\n');
        return sb.Length > 0 || !axis ? sb.ToString() : $"# Error: Error -1 getting param in group '{q["group"]}'\n";
    }

    // The Properties.* parameters as a parameter definitions document, with the model and firmware.
    private static string Definitions()
    {
        const string ns = "http://www.axis.com/ParameterDefinitionsSchema";
        var doc = new XmlDocument();
        var top = doc.AppendChild(doc.CreateElement("parameterDefinitions", ns));
        top.AppendChild(doc.CreateElement("model", ns)).InnerText = (string)table["Brand.ProdFullName"];
        top.AppendChild(doc.CreateElement("firmwareVersion", ns)).InnerText = (string)table["Properties.Firmware.Version"];
        XmlElement Named(XmlNode parent, string tag, string name)
        {
            var e = doc.CreateElement(tag, ns);
            e.SetAttribute("name", name);
            return (XmlElement)parent.AppendChild(e);
        }
        var root = Named(top, "group", "root");
        foreach (string k in table.Keys)
        {
            if (!k.StartsWith("Properties.")) continue;
            var parts = k.Split('.');
            XmlNode g = root;
            for (int i = 0; i < parts.Length - 1; i++)
                g = g.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == "group" && e.GetAttribute("name") == parts[i]) ?? Named(g, "group", parts[i]);
            Named(g, "parameter", parts[parts.Length - 1]).SetAttribute("value", (string)table[k]);
        }
        return doc.OuterXml;
    }

    private static double Clamp(double v, int axis) => Math.Min(limits[2 * axis + 1], Math.Max(limits[2 * axis], v));

    // The camera's state after a continuous move has run since the last request (velocity 100 = 100 units per second).
    private static Cam State(NameValueCollection q)
    {
        int n = int.Parse(q["camera"] ?? "1");
        if (!cams.TryGetValue(n, out var c))
            cams[n] = c = start == null ? new Cam { Zoom = limits[4] } : new Cam { Pan = start[0], Tilt = start[1], Zoom = start[2] };
        double dt = (DateTime.UtcNow.Ticks - c.Since) / 1e7;
        c.Since = DateTime.UtcNow.Ticks;
        c.Pan = Clamp(c.Pan + c.VPan * dt, 0);
        c.Tilt = Clamp(c.Tilt + c.VTilt * dt, 1);
        c.Zoom = Clamp(c.Zoom + c.VZoom * dt, 2);
        return c;
    }

    private static double Arg(NameValueCollection q, string name, double current) => q[name] == null ? current : double.Parse(q[name], Inv);

    private static string Ptz(NameValueCollection q)
    {
        var c = State(q);
        string grp = $"PTZ.Preset.P{int.Parse(q["camera"] ?? "1") - 1}";
        if (q["info"] != null)
            return $"Available commands:\nautofocus={(c.AutoFocus ? "on" : "off")}\nmove={{home|up|down|left|right}}\n";
        if (q["query"] == "position")
            return string.Format(Inv, "pan={0:0.##}\ntilt={1:0.##}\nzoom={2}\n", c.Pan, c.Tilt, (int)Math.Round(c.Zoom));
        if (q["query"] != null && q["query"].StartsWith("limits"))
            return $"MinPan={limits[0]}\nMaxPan={limits[1]}\nMinTilt={limits[2]}\nMaxTilt={limits[3]}\nMinZoom={limits[4]}\nMaxZoom={limits[5]}\n";
        c.Pan = Clamp(Arg(q, "pan", c.Pan) + Arg(q, "rpan", 0), 0);
        c.Tilt = Clamp(Arg(q, "tilt", c.Tilt) + Arg(q, "rtilt", 0), 1);
        c.Zoom = Clamp(Arg(q, "zoom", c.Zoom) + Arg(q, "rzoom", 0), 2);
        if (q["continuouspantiltmove"] != null)
        {
            var v = q["continuouspantiltmove"].Split(',');
            c.VPan = double.Parse(v[0], Inv);
            c.VTilt = double.Parse(v[1], Inv);
        }
        c.VZoom = Arg(q, "continuouszoommove", c.VZoom);
        if (q["autofocus"] != null)
            c.AutoFocus = q["autofocus"] == "on";
        string preset = q["move"] == "home" ? (string)table[grp + ".HomePosition"] : q["gotoserverpresetno"];
        if (q["move"] == "home" && preset == null)
            (c.Pan, c.Tilt, c.Zoom) = (0, 0, limits[4]);
        else if (preset != null && table[$"{grp}.Position.P{preset}.Data"] is string data)
        {
            var d = data.Split(':').Select(p => double.Parse(p.Substring(p.IndexOf('=') + 1), Inv)).ToArray();
            (c.Pan, c.Tilt, c.Zoom) = (d[0], d[1], d[2]);
        }
        return "";
    }

    // Stores the current position as a preset (by number, or by name under the next free number), or removes one.
    private static string PtzConfig(NameValueCollection q)
    {
        var c = State(q);
        string grp = $"PTZ.Preset.P{int.Parse(q["camera"] ?? "1") - 1}";
        var numbers = table.Keys.Cast<string>().Select(k => Regex.Match(k, "^" + Regex.Escape(grp) + @"\.Position\.P(\d+)\.Name$"))
            .Where(m => m.Success).ToDictionary(m => int.Parse(m.Groups[1].Value), m => (string)table[m.Value]);
        if (q["removeserverpresetno"] != null)
        {
            string n = q["removeserverpresetno"];
            table.Remove($"{grp}.Position.P{n}.Name");
            table.Remove($"{grp}.Position.P{n}.Data");
            if ((string)table[grp + ".HomePosition"] == n)
                table.Remove(grp + ".HomePosition");
            return "";
        }
        string name = q["setserverpresetname"];
        int nr = name != null ? numbers.Where(p => p.Value == name).Select(p => p.Key).DefaultIfEmpty(numbers.Keys.DefaultIfEmpty(0).Max() + 1).First()
            : int.Parse(q["setserverpresetno"]);
        table[$"{grp}.Position.P{nr}.Name"] = name ?? (numbers.TryGetValue(nr, out var old) ? old : "Preset " + nr);
        table[$"{grp}.Position.P{nr}.Data"] = string.Format(Inv, "pan={0:0.##}:tilt={1:0.##}:zoom={2}", c.Pan, c.Tilt, (int)Math.Round(c.Zoom));
        if (q["home"] == "yes")
            table[grp + ".HomePosition"] = nr.ToString();
        return "";
    }

    // Sony inquiry: system (model, firmware) and camera (codecs and one block per --snc-stream).
    private static string Inquiry(string inq)
    {
        if (inq == "system")
            return $"ModelName={sncModel}&SoftVersion={sncFirmware}";
        if (inq != "camera")
            return null;
        if (sncStreams.Count == 0)
            return "";
        var s = sncStreams[0];
        var sb = new StringBuilder($"ImageCodec={string.Join("-", sncStreams.Select(x => x[0]))}&ImageSize={s[1].Replace('x', ',')}&M4FrameRate={s[2]}&M4IFrameInterval={s[3]}");
        for (int n = 1; n <= sncStreams.Count; n++)
        {
            s = sncStreams[n - 1];
            sb.Append($"&ImageCodec{n}={s[0]}&ImageSize{n}={s[1].Replace('x', ',')}&FrameRate{n}={s[2]}&IFrameInterval{n}={s[3]}");
        }
        return sb.ToString();
    }
}
