/*
 * Checks model types that need no server: parsing and saving the users file with per-camera
 * rights, licence limits and comparisons, server and camera status, version-upgrade XML, video
 * formats, live stream ids, resolution scores and ordering, and the kinds of rights. Every test
 * builds its objects in memory or from literal XML and shares no state with the others.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using qualelia.Capture.Encoders;
using qualelia.CaptureCAM;
using Xunit;

namespace qualelia.Tests.CaptureCAM003
{
    [Collection("003")]
    public class ModelTests
    {
        // A users file written by hand, as the server keeps it.
        private const string UsersXml =
            "<users version=\"2\">" +
            "<user admin=\"False\" type=\"0\"><name>op</name><pass>p</pass><rights>" +
            "<right type=\"65536\" all=\"False\"><camera>1</camera></right>" +
            "<right type=\"1\" all=\"True\" />" +
            "</rights></user>" +
            "<user admin=\"False\" type=\"0\"><name>du</name><upn>du@corp</upn><scope type=\"1\">corp</scope></user>" +
            "<user admin=\"False\" type=\"1\"><name>dg</name><scope type=\"1\">corp</scope></user>" +
            "</users>";

        [Fact]
        public void Users_LoadRightsPerCamera_SaveLoadUnchanged_CleanDropsGoneCameras()
        {
            var manager = CCSecurityManager.LoadFromXml(UsersXml);
            // The name matches regardless of case ("OP") while the password must match exactly
            // ("P" is refused).
            var op = manager.GetLocalUser("OP", "p");
            Assert.NotNull(op);
            Assert.Null(manager.GetLocalUser("op", "P"));
            // The per-camera right lists camera 1 only, so DoExport holds there and not on camera
            // 2.
            Assert.True(op.IsAllowed("1", RightId.DoExport));
            Assert.False(op.IsAllowed("2", RightId.DoExport));
            // The old "normal view" right (0x01) is split into live and recorded view on load.
            Assert.DoesNotContain(op.UserRights, r => r.RightID == RightId.ViewNormal_deprecated);
            Assert.True(op.IsAllowed("2", RightId.ViewLive) && op.IsAllowed("2", RightId.ViewRecorded));
            // Rights not in the file come from the defaults: CanChangePassword yes, DoPTZControl no.
            Assert.True(op.IsAllowed(RightId.CanChangePassword));
            Assert.False(op.IsAllowed("1", RightId.DoPTZControl));

            // A save and reload with GetChangedUsers empty shows that saving loses nothing the
            // comparison looks at.
            var reloaded = CCSecurityManager.LoadFromXml(manager.SaveToXml(false));
            Assert.Empty(manager.GetChangedUsers(reloaded));

            // Camera 1 is not in the list passed to Clean, so it leaves op's camera list, DoExport
            // then applies to no camera, and op alone differs from the reloaded copy.
            manager.Clean(new List<string> { "2" });
            Assert.Equal(CCUserCamerasRights.CameraRightsApply.None, op.GetRight(RightId.DoExport).CamRightAppliesTo);
            Assert.Equal(new[] { "op" }, manager.GetChangedUsers(reloaded));

            // Comments are skipped, and the split live and recorded rights keep lists of their own.
            var viewers = CCSecurityManager.LoadFromXml("<users version=\"2\"><!-- note --><user admin=\"False\" type=\"0\"><name>v</name><pass>p</pass>" +
                "<rights><!-- note --><right type=\"1\" all=\"False\"><camera>1</camera><camera>2</camera></right></rights></user></users>");
            var viewer = viewers.GetLocalUser("v", "p");
            // Camera 2 is dropped from the listed cameras 1 and 2; camera 1 stays allowed for both
            // live and recorded view.
            viewers.Clean(new List<string> { "1" });
            Assert.True(viewer.IsAllowed("1", RightId.ViewLive) && viewer.IsAllowed("1", RightId.ViewRecorded));

            var admin = manager.CreateAdminUser("a");
            // The admin is allowed PTZ even on camera "9", which no configuration mentions.
            Assert.True(admin.IsAllowed("9", RightId.DoPTZControl));
            Assert.Same(admin, manager.GetAdmin());
            // The flag on SaveToXml decides whether the admin entry, saved under the name admin,
            // is written.
            Assert.DoesNotContain("<name>admin</name>", manager.SaveToXml(false));
            Assert.Contains("<name>admin</name>", manager.SaveToXml(true));

            // On Linux the domain lookup fails; the error is logged and nothing is registered.
            Assert.False(manager.InitAdMembership(out var groups));
            // On failure the out list is null, not empty.
            Assert.Null(groups);
        }

        [Theory]
        [InlineData("")]
        [InlineData("<users><user>")]
        public void Users_EmptyOrBrokenXml_GivesNull(string xml) => Assert.Null(CCSecurityManager.LoadFromXml(xml));

        [Fact]
        public void Licence_WibuOptionsGiveLimits_OldDongleComparesNullOptionsAsEmpty()
        {
            var wibu = new LicenseInfo { DongleType = "WIBU", WibuOptions = new List<LicenseOption> { new LicenseOption(0) { Quantity = 4 }, new LicenseOption(1) { Quantity = 2 }, new LicenseOption(17) { Quantity = 1 }, new LicenseOption(3) { Quantity = 25 } } };
            // Of the quantities 4, 2, 1 and 25, only 4, 2 and 1 add up to the expected 7; 25 is
            // the frame-rate limit, and no option in the list gives live streams, hence 0.
            Assert.Equal(7, wibu.GetRecordingCameraLimit());
            Assert.Equal(25, wibu.GetFrameRateLimit());
            Assert.Equal(0, wibu.GetLiveStreamLimit());
            // GetOption returns an option with the requested id even though id 6 is not in the
            // list.
            Assert.Equal(6, wibu.GetOption(6).Id);

#pragma warning disable CS0612, CS0618
            var a = new LicenseInfo { Options = null };
            var b = new LicenseInfo { Options = new byte[0] };
            // Null and empty Options compare as equal; once b has one byte they differ, and option
            // 0 reads its quantity 3 from that byte.
            Assert.True(a.IsEqualWith(b, false));
            b.Options = new byte[] { 3 };
            Assert.False(a.IsEqualWith(b, false));
            Assert.Equal(3, b.GetOption(0).Quantity);
#pragma warning restore CS0612, CS0618
            Assert.False(a.IsEqualWith(wibu, false));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Status_RunStateIsCheckedPerServerVersion(bool v4)
        {
            var status = new CCStatus();
            // A fresh status is not alive; it becomes alive after a licence state and the Running
            // state are set.
            Assert.False(status.IsAlive());
            status.SetLicenseStatusV4(CCServerStateV4.Licensed);
            // The same v4 flag is passed to set and to check, for both server versions in the
            // theory.
            status.SetRunStatus(ServerRunState.Running, v4);
            Assert.True(status.CheckRunStatus(ServerRunState.Running, v4));
            Assert.False(status.CheckRunStatus(ServerRunState.Stopping, v4));
            Assert.True(status.IsAlive());
            // The mask keeps only the licence bits of the V4 state.
            Assert.Equal(CCServerStateV4.Licensed, status.ServerStateV4 & CCServerStateV4.LicensedMask);
            // The copy constructor carries the state over, so the copy is alive too.
            Assert.True(new CCStatus(status).IsAlive());
        }

        [Fact]
        public void CameraStatus_TravelsWithStateAndType()
        {
            var cam = new CameraStatus { Id = "1", Name = "c", Tags = new List<string>(), State = CameraState.RecordingDisabled, Type = CameraType.Axis };
            // The copy for the wire shows RecordingError for a RecordingDisabled camera, while the
            // serialized copy reads back as RecordingDisabled with its type and name.
            var wire = cam.Clone(true);
            Assert.Equal(CameraState.RecordingError, wire.State);
            var ser = new DataContractSerializer(typeof(CameraStatus));
            using (var ms = new MemoryStream())
            {
                ser.WriteObject(ms, wire);
                ms.Position = 0;
                var back = (CameraStatus)ser.ReadObject(ms);
                Assert.Equal((CameraState.RecordingDisabled, CameraType.Axis, "c"), (back.State, back.Type, back.Name));
            }
            // The copy is made for the wire, so a camera's state is mapped as above.
            var status = new CCStatus { Cameras = new[] { cam } };
            // While the camera is RecordingDisabled, the status differs from its copy; set to
            // Recording, the two compare equal.
            Assert.False(status.IsEqualWith(new CCStatus(status), true));
            cam.State = CameraState.Recording;
            Assert.True(status.IsEqualWith(new CCStatus(status), true));
        }

        [Fact]
        public void VersionUpgrade_SavesToXml()
        {
            var sb = new System.Text.StringBuilder();
            var upgrade = new CCVersionUpgrade { TotalFrameRate = 50, LiveStreams = new List<CCConnectedStream> { new CCConnectedStream { RemoteHost = "h", RemotePort = 7 } } };
            // Fragment conformance lets SaveToXml write its element without a document wrapper;
            // the text is then parsed to inspect it.
            using (var w = System.Xml.XmlWriter.Create(sb, new System.Xml.XmlWriterSettings { ConformanceLevel = System.Xml.ConformanceLevel.Fragment }))
                upgrade.SaveToXml(w);
            var doc = new System.Xml.XmlDocument();
            doc.LoadXml(sb.ToString());
            var root = doc.DocumentElement;
            // Totals: 50 fps, one live stream counted from the list, no replay streams; the
            // ReplayStreams element is still written, just empty.
            Assert.Equal(("50", "1", "0"), (root["TotalFPS"].InnerText, root["TotalLiveStreams"].InnerText, root["TotalReplayStreams"].InnerText));
            Assert.Equal(1, root["LiveStreams"].ChildNodes.Count);
            Assert.NotNull(root["ReplayStreams"]);
        }

        [Theory]
        [InlineData(FourCC.AVC1, "H.264")]
        [InlineData(FourCC.H265, "H.265")]
        [InlineData(FourCC.HMI1, "HMI (16-bit)")]
        [InlineData(0u, "??")]
        public void VideoFormat_NamesItsCodec(uint fourCC, string codec) => Assert.Equal(codec, new VideoFormat { ColorFormat = fourCC }.GetCodec());

        [Fact]
        public void VideoFormat_CompatibilityAndByteRoundTrip()
        {
            var vf = new VideoFormat { Width = 640, Height = 480, FrameDuration = 400000, ColorFormat = FourCC.AVC1, GopSize = 25 };
            // A format survives a trip through its byte form, while two bytes are too short to
            // parse and give null.
            Assert.Equal(vf, VideoFormat.FromByteArray(vf.ToByteArray()));
            Assert.Null(VideoFormat.FromByteArray(new byte[] { 1, 2 }));
            Assert.Equal(vf, vf.Clone());
            Assert.Contains("Resolution: 640x480", vf.ToString());
            Assert.Contains("FourCC:     AVC1", vf.ToString());
            // H.264 in its two FourCCs is one format; other sizes or codecs are not.
            Assert.True(vf.IsCompatibleWith(new VideoFormat { Width = 640, Height = 480, ColorFormat = 0x34363248 }));
            Assert.False(vf.IsCompatibleWith(new VideoFormat { Width = 640, Height = 480, ColorFormat = FourCC.H265 }));
            Assert.False(vf.IsCompatibleWith(new VideoFormat { Width = 320, Height = 480, ColorFormat = FourCC.AVC1 }));
        }

        [Fact]
        public void LiveStreams_IdsResolutionFitAndPriorityOrder()
        {
            // The stream id joins camera and index with a tab; index 0 gives the bare camera name.
            Assert.Equal("cam\t2", CCLiveStreamData.CreateStreamId("cam", 2));
            Assert.Equal("cam", CCLiveStreamData.CreateStreamId("cam", 0));
            Assert.True(CCLiveStreamData.ParseStreamId("cam\t2", out var cam, out var id));
            Assert.Equal(("cam", 2), (cam, id));
            // A non-numeric index still parses, with index 0; an empty id does not.
            Assert.True(CCLiveStreamData.ParseStreamId("cam\tx", out cam, out id) && id == 0);
            Assert.False(CCLiveStreamData.ParseStreamId("", out _, out _));

            var stream = new CCLiveStreamData { Width = 1280, Height = 720 };
            // A 1280x720 stream fits a 640x480 request; the score is 0 for an exact match and
            // uint.MaxValue for a zero width, and it grows as the request moves further from the
            // stream's size.
            Assert.True(stream.FitResolution(640, 480));
            Assert.Equal(0u, stream.ScoreResolutionFit(1280, 720));
            Assert.Equal(uint.MaxValue, stream.ScoreResolutionFit(0, 720));
            Assert.True(stream.ScoreResolutionFit(1920, 1080) < stream.ScoreResolutionFit(3840, 2160));
            Assert.True(stream.ScoreResolutionFit(1280, 721) < stream.ScoreResolutionFit(1280, 1000));

            var list = new List<CCLiveStreamInfo> { new CCLiveStreamInfo { Priority = 2, SessionId = 1 }, null, new CCLiveStreamInfo { Priority = 1, SessionId = 1 }, new CCLiveStreamInfo { Priority = 1, SessionId = 5 } };
            list.Sort(new LiveStreamAscendingPriorityComparer());
            // Ascending priority first; among equal priorities the higher session id comes first
            // (5 before 1), and null sorts last.
            Assert.Equal(new[] { "1/5", "1/1", "2/1", "-" }, list.Select(s => s == null ? "-" : $"{s.Priority}/{s.SessionId}"));
        }

        [Theory]
        [InlineData(RightId.DoPanic, RightKind.ApplyAllCameras)]
        [InlineData(RightId.ViewLive, RightKind.ViewRights)]
        [InlineData(RightId.DoExport, RightKind.ActionRights)]
        [InlineData(RightId.ViewLive | RightId.DoExport, RightKind.None)]
        public void RightKind_FollowsTheMasks(uint right, RightKind kind) => Assert.Equal(kind, RightId.GetRightKind(right));
    }
}
