// Stand-in for the qualeliaCapture server (see Program.cs): file retrieval below --files, file-system
// browsing, the certificate store and PTZ, kept in memory per camera id.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using qualelia.CaptureCAM;
using qualelia.CertificateStore;

namespace CaptureServer
{
    public partial class CaptureService
    {
        #region ICCFileRetrieve
        public Stream RetrieveFile(string path)
        {
            string full = store.Files == null ? null : Path.GetFullPath(Path.Combine(store.Files, path ?? ""));
            store.Log("RetrieveFile " + path);
            if (full == null || !full.StartsWith(store.Files.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar) || !File.Exists(full))
                throw new FaultException("File not available: " + path);
            return File.OpenRead(full);
        }
        #endregion

        #region ICCServerBrowse
        public List<ServerDriveInfo> GetDrives() => DriveInfo.GetDrives().Select(d => new ServerDriveInfo(d)).ToList();

        public List<string> GetDirectories(string path) => Directory.GetDirectories(path).OrderBy(d => d).ToList();

        public List<ServerFileInfo> GetFilesInFolder(string path, string searchPattern) =>
            new DirectoryInfo(path).GetFiles(string.IsNullOrEmpty(searchPattern) ? "*" : searchPattern).OrderBy(f => f.Name)
                .Select(f => new ServerFileInfo { FileName = f.Name, FilePath = f.FullName, LastModifiedDateUtc = f.LastWriteTimeUtc, FileSize = f.Length }).ToList();

        public bool DirExists(string path) => Directory.Exists(path) || File.Exists(path);

        // The drive whose root is the longest start of the location; -1 (all bits) when there is none.
        public ServerStorageInfo GetStorageInfo(string location)
        {
            string full = string.IsNullOrEmpty(location) ? null : Path.GetFullPath(location).TrimEnd('/') + "/";
            var drive = full == null ? null : DriveInfo.GetDrives().Where(d => d.IsReady && full.StartsWith(d.RootDirectory.FullName.TrimEnd('/') + "/"))
                .OrderByDescending(d => d.RootDirectory.FullName.Length).FirstOrDefault();
            if (drive == null)
                return new ServerStorageInfo { FreeBytesAvailable = ulong.MaxValue, TotalBytesAvailable = ulong.MaxValue, TotalFreeBytes = ulong.MaxValue };
            return new ServerStorageInfo { FreeBytesAvailable = (ulong)drive.AvailableFreeSpace, TotalBytesAvailable = (ulong)drive.TotalSize, TotalFreeBytes = (ulong)drive.TotalFreeSpace };
        }

        public VideoStorageInfo GetVideoStorageInfo(string location)
        {
            if (string.IsNullOrEmpty(location) || !Directory.Exists(location))
                return new VideoStorageInfo { VideoStorageBytes = ulong.MaxValue, VideoStorageFiles = ulong.MaxValue };
            var files = new DirectoryInfo(location).GetFiles("*", SearchOption.AllDirectories);
            return new VideoStorageInfo { VideoStorageBytes = (ulong)files.Sum(f => f.Length), VideoStorageFiles = (ulong)files.Length };
        }
        #endregion

        #region ICCCertificateStore
        public bool UploadCertificateFile(byte[] certificate, string fileName)
        {
            X509Certificate2 cert;
            try { cert = new X509Certificate2(certificate); }
            catch (Exception) { store.Log("UploadCertificateFile " + fileName + " refused"); return false; }
            lock (store.Lock)
            {
                store.Certificates[cert.Thumbprint] = cert;
                store.LastCertificateFile = certificate;
                store.LastCertificateChange = DateTime.Now;
            }
            store.Log("UploadCertificateFile " + fileName + " " + cert.Thumbprint);
            return true;
        }

        public string[] GetCertificates()
        {
            lock (store.Lock)
                return store.Certificates.Values.Select(c => $"{{\"Thumbprint\":\"{c.Thumbprint}\",\"Subject\":\"{c.Subject.Replace("\\", "\\\\").Replace("\"", "\\\"")}\"," +
                    $"\"NotBefore\":\"{c.NotBefore.ToUniversalTime():o}\",\"NotAfter\":\"{c.NotAfter.ToUniversalTime():o}\"}}").ToArray();
        }

        public HashSet<string> GetValidThumprints()
        {
            lock (store.Lock)
                return new HashSet<string>(store.Certificates.Values.Where(c => c.NotBefore <= DateTime.Now && DateTime.Now <= c.NotAfter).Select(c => c.Thumbprint));
        }

        public bool RemoveCertificate(string thumbprint)
        {
            lock (store.Lock)
            {
                bool removed = thumbprint != null && store.Certificates.Remove(thumbprint);
                if (removed) store.LastCertificateChange = DateTime.Now;
                store.Log("RemoveCertificate " + thumbprint + " " + removed);
                return removed;
            }
        }

        public string GetCertificateUsage(string thumbprint) => "";

        public DateTime GetLastChangeTime() => store.LastCertificateChange;

        public byte[] DownloadToClientTempFile(bool includePrivateKey) { lock (store.Lock) return store.LastCertificateFile; }

        // The JSON argument formats of these are not known: they answer the failure form of their contract.
        public string AddCertificate(string addCertificateArgs) => "Adding certificates is not supported";

        public CertificateExportState? ExportCertificate(string exportCertificateArgs) => null;

        public bool EditCertificate(string cEditCertificateArgs) => false;

        public string GenerateCertificate(string cGenerateCertificateArgs) => "";
        #endregion

        #region ICCPTZ
        public class PtzState
        {
            public PanTiltZoomVector Position = new PanTiltZoomVector();
            public string MoveStatus = "IDLE", Home;
            public readonly List<PTZPreset> Presets = new List<PTZPreset>();
            public bool AutoFocus;
            public int Commands;
        }

        private static PanTiltZoomVector Copy(PanTiltZoomVector v) => new PanTiltZoomVector { x = v.x, y = v.y, z = v.z };

        private static PtzState Ptz(string cameraId)
        {
            if (!store.Ptz.TryGetValue(cameraId ?? "", out var ptz))
                store.Ptz[cameraId ?? ""] = ptz = new PtzState();
            return ptz;
        }

        // Runs a command on the camera's PTZ state when the user may control PTZ there.
        private static T Command<T>(string cameraId, CCUser user, bool known, string name, Func<PtzState, T> command)
        {
            if (!known || !Allowed(user, cameraId, RightId.DoPTZControl))
            {
                store.Log($"PTZ {name} camera {cameraId} refused");
                throw new FaultException($"No PTZ control right on camera {cameraId}");
            }
            lock (store.Lock)
            {
                var ptz = Ptz(cameraId);
                ptz.Commands++;
                store.Log($"PTZ {name} camera {cameraId}");
                return command(ptz);
            }
        }

        private static void Command(string cameraId, string user, string pwd, string name, Action<PtzState> command)
        {
            var u = FindUser(user, pwd);
            Command(cameraId, u, Known(u), name, p => { command(p); return 0; });
        }

        private static void Command(string cameraId, LoginData ld, string name, Action<PtzState> command)
        {
            var u = FindUser(ld);
            Command(cameraId, u, Known(u), name, p => { command(p); return 0; });
        }

        private static string SavePreset(PtzState ptz, string presetName, string presetToken, bool home)
        {
            string token = !string.IsNullOrEmpty(presetToken) ? presetToken : !string.IsNullOrEmpty(presetName) ? presetName : "preset" + (ptz.Presets.Count + 1);
            ptz.Presets.RemoveAll(p => p.token == token);
            ptz.Presets.Add(new PTZPreset { Name = presetName ?? token, token = token, position = Copy(ptz.Position), Number = ptz.Presets.Count });
            if (home) ptz.Home = token;
            return token;
        }

        private static void GotoToken(PtzState ptz, string token)
        {
            var preset = ptz.Presets.FirstOrDefault(p => p.token == token) ?? throw new FaultException("Unknown preset " + token);
            ptz.Position = Copy(preset.position);
        }

        private static void GotoIndex(PtzState ptz, int index)
        {
            if (index < 0 || index >= ptz.Presets.Count) throw new FaultException("Unknown preset index " + index);
            ptz.Position = Copy(ptz.Presets[index].position);
        }

        private static void Relative(PtzState p, PanTiltZoomVector t) => p.Position = new PanTiltZoomVector { x = p.Position.x + t.x, y = p.Position.y + t.y, z = p.Position.z + t.z };

        /// <summary>
        /// The speed argument is ignored, and the stored position jumps straight to the target,
        /// whereas a PTZ camera travels there at the requested speed.
        /// </summary>
        public void AbsoluteMove(string cameraId, PanTiltZoomVector position, PanTiltZoomVector speed, string username, string password) =>
            Command(cameraId, username, password, "AbsoluteMove", p => p.Position = Copy(position));

        /// <summary>
        /// The velocity is ignored: only MoveStatus becomes MOVING and the stored position never
        /// changes, whereas a continuous move on a PTZ camera keeps changing its position until it
        /// is stopped. ContinuousMoveV4 below behaves the same way.
        /// </summary>
        public void ContinuousMove(string cameraId, PanTiltZoomVector velocity, string username, string password) =>
            Command(cameraId, username, password, "ContinuousMove", p => p.MoveStatus = "MOVING");

        public string SetHomePreset(string cameraId, string presetName, string presetToken, string username, string password)
        {
            var u = FindUser(username, password);
            return Command(cameraId, u, Known(u), "SetHomePreset", p => SavePreset(p, presetName, presetToken, true));
        }

        public void Goto(string cameraId, string presetToken, PanTiltZoomVector speed, string username, string password) =>
            Command(cameraId, username, password, "Goto", p => GotoToken(p, presetToken));

        public void GotoPreset(string cameraId, int preset_index, PanTiltZoomVector speed, string username, string password) =>
            Command(cameraId, username, password, "GotoPreset", p => GotoIndex(p, preset_index));

        public void RelativeMove(string cameraId, PanTiltZoomVector translation, PanTiltZoomVector speed, string username, string password) =>
            Command(cameraId, username, password, "RelativeMove", p => Relative(p, translation));

        public void RemovePreset(string cameraId, string presetToken, string username, string password) =>
            Command(cameraId, username, password, "RemovePreset", p => p.Presets.RemoveAll(x => x.token == presetToken));

        public void SetAutoFocus(string cameraId, bool on, string username, string password) =>
            Command(cameraId, username, password, "SetAutoFocus", p => p.AutoFocus = on);

        public string SetPreset(string cameraId, string presetName, string presetToken, string username, string password)
        {
            var u = FindUser(username, password);
            return Command(cameraId, u, Known(u), "SetPreset", p => SavePreset(p, presetName, presetToken, false));
        }

        public void Stop(string cameraId, string username, string password) =>
            Command(cameraId, username, password, "Stop", p => p.MoveStatus = "IDLE");

        public void AbsoluteMoveV4(string cameraId, PanTiltZoomVector position, PanTiltZoomVector speed, LoginData logindata) =>
            Command(cameraId, logindata, "AbsoluteMove", p => p.Position = Copy(position));

        public void ContinuousMoveV4(string cameraId, PanTiltZoomVector velocity, LoginData logindata) =>
            Command(cameraId, logindata, "ContinuousMove", p => p.MoveStatus = "MOVING");

        public string SetHomePresetV4(string cameraId, string presetName, string presetToken, LoginData logindata)
        {
            var u = FindUser(logindata);
            return Command(cameraId, u, Known(u), "SetHomePreset", p => SavePreset(p, presetName, presetToken, true));
        }

        public void GotoV4(string cameraId, string presetToken, PanTiltZoomVector speed, LoginData logindata) =>
            Command(cameraId, logindata, "Goto", p => GotoToken(p, presetToken));

        public void GotoPresetV4(string cameraId, int presetIndex, PanTiltZoomVector speed, LoginData logindata) =>
            Command(cameraId, logindata, "GotoPreset", p => GotoIndex(p, presetIndex));

        public void RelativeMoveV4(string cameraId, PanTiltZoomVector translation, PanTiltZoomVector speed, LoginData logindata) =>
            Command(cameraId, logindata, "RelativeMove", p => Relative(p, translation));

        public void RemovePresetV4(string cameraId, string presetToken, LoginData logindata) =>
            Command(cameraId, logindata, "RemovePreset", p => p.Presets.RemoveAll(x => x.token == presetToken));

        public void SetAutoFocusV4(string cameraId, bool on, LoginData logindata) =>
            Command(cameraId, logindata, "SetAutoFocus", p => p.AutoFocus = on);

        public string SetPresetV4(string cameraId, string presetName, string presetToken, LoginData logindata)
        {
            var u = FindUser(logindata);
            return Command(cameraId, u, Known(u), "SetPreset", p => SavePreset(p, presetName, presetToken, false));
        }

        public void StopV4(string cameraId, LoginData logindata) =>
            Command(cameraId, logindata, "Stop", p => p.MoveStatus = "IDLE");

        public PTZCapabilities GetCapabilities(string cameraId)
        {
            var caps = new PTZCapabilities { HomeSupported = true, AutoFocusSupported = true };
            foreach (var space in new[] { caps.AbsolutePTZPositionSpace, caps.RelativePTZTranslationSpace, caps.ContinuousPTZVelocitySpace, caps.PTZSpeedSpace })
            {
                space.xRange = new PTZRange { min = -1, max = 1 };
                space.yRange = new PTZRange { min = -1, max = 1 };
                space.zRange = new PTZRange { min = 0, max = 1 };
            }
            lock (store.Lock) caps.AutoFocusOn = Ptz(cameraId).AutoFocus;
            return caps;
        }

        public PTZPreset[] GetPresets(string cameraId) { lock (store.Lock) return Ptz(cameraId).Presets.ToArray(); }

        public PTZStatus GetStatus(string cameraId)
        {
            lock (store.Lock)
            {
                var ptz = Ptz(cameraId);
                return new PTZStatus
                {
                    position = Copy(ptz.Position), move_status = new PTZMoveStatus { PanTilt = ptz.MoveStatus, Zoom = ptz.MoveStatus },
                    utc_time = DateTime.UtcNow, NrOfCommands = ptz.Commands, error = "",
                };
            }
        }

        public PTZPreset GetHomePreset(string cameraId) { lock (store.Lock) return Ptz(cameraId).Presets.FirstOrDefault(p => p.token == Ptz(cameraId).Home); }
        #endregion
    }
}
