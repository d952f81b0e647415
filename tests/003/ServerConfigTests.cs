/*
 * Unit tests for the configuration classes, run in process without a server. The constructor seeds
 * Crypt with fresh random keys before every test, so encrypted save and load round trip within one
 * test. Write runs a class's save method into an XML string, and Node parses that string back into
 * an element for the matching load. Most tests therefore save, reload and compare, either with
 * IsSame or with the serialized text. The tests cover login data, the whole server configuration
 * with its sections and versions, each camera source type, storage, SNMP and export settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using qualelia.Capture.Encoders;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.HMI;
using qualelia.CaptureCAM.Utility;
using qualelia.CaptureCAM.Utility.AD;
using Xunit;

namespace qualelia.Tests.CaptureCAM003
{
    /// <summary>Server and per-camera configuration documents, login data and export settings of part 003.</summary>
    public class ServerConfigTests
    {
        private static byte[] Random(int n)
        {
            var bytes = new byte[n];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return bytes;
        }

        // The product's keys are not in the repo: the test, as host, hands in fresh random ones.
        public ServerConfigTests() => Crypt.InitializeKeys(new Crypt.Keys
        {
            KeyAes256 = Random(32),
            KeyRijndael = Convert.ToBase64String(Random(16)),
            SaltRijndael = Random(16),
            KeyXor = Random(16),
            KeyXorCameraView = Random(16),
        });

        /// <summary>Runs a save call into a fresh writer, inside a Root element unless root is null.</summary>
        internal static string Write(Action<XmlWriter> save, string root = "Root")
        {
            var sb = new StringBuilder();
            // No XML declaration and fragment conformance, so the result holds only the written
            // elements and a save that writes its own root can run with root null.
            using (var w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment }))
            {
                // The wrapper element gives savers that write only child elements the single root
                // Node needs to parse.
                if (root != null) w.WriteStartElement(root);
                save(w);
                if (root != null) w.WriteEndElement();
            }
            return sb.ToString();
        }

        internal static XmlElement Node(string xml)
        {
            var doc = new XmlDocument();
            // LoadXml throws on malformed text, so a broken save fails the test here.
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LoginData_SaveLoad_KeepsUserDomainPasswordAndGroups(bool aes)
        {
            byte[] sid = null;
            // TryGetSidBytes fills sid from the SID string and must succeed so the group list
            // below has an entry.
            Assert.True(ADHelper.TryGetSidBytes("S-1-5-32-544", ref sid));
            var data = new LoginData(@"CORP\jdoe", "pw") { SavePwd = true, MappedAdGroupSids = new List<byte[]> { sid } };
            // With root null, Save writes its own element, which becomes the document element for
            // Load.
            var xml = Write(w => data.Save(w, aes), null);
            // The password never appears as plain element text.
            Assert.DoesNotContain(">pw<", xml);
            // With AES the user name is encrypted too; without AES the name is stored readable.
            Assert.Equal(aes, !xml.Contains("jdoe"));

            var loaded = new LoginData();
            loaded.Load(Node(xml), aes);
            // The name is split at the backslash into domain and account name, and the saved
            // password comes back.
            Assert.Equal((@"CORP\jdoe", "CORP", "jdoe", "pw"), (loaded.UserName, loaded.Domain, loaded.DomainUserName, loaded.Pwd));
            Assert.Equal(@"CORP\jdoe", loaded.ToString());
            // A saved password makes the loaded data count as authenticated, with domain
            // authentication marked to be redone.
            Assert.True(loaded.IsAuthenticated && loaded.RedoDomainAuthentication);
            Assert.Equal(sid, loaded.MappedAdGroupSids.Single());
        }

        [Theory]
        [InlineData(true, true, true)]    // Windows login with saved password: authenticated again without a password
        [InlineData(true, false, false)]  // Windows login not saved: nothing to redo
        [InlineData(false, false, false)] // local account, password not saved
        public void LoginData_Load_DecidesWhetherToReauthenticate(bool windowsAuth, bool savePwd, bool authenticated)
        {
            var data = new LoginData(@"CORP\jdoe", "pw") { DoWindowsAuth = windowsAuth, SavePwd = savePwd };
            var loaded = new LoginData();
            loaded.Load(Node(Write(w => data.Save(w, true), null)), true);
            Assert.Equal(authenticated, loaded.IsAuthenticated);
            Assert.Equal(authenticated, loaded.RedoDomainAuthentication);
            // Windows login survives the load only when the password was saved as well.
            Assert.Equal(windowsAuth && savePwd, loaded.DoWindowsAuth);
            // In all three cases the loaded password is empty.
            Assert.Equal("", loaded.Pwd);
            loaded.RevokeAuthentication();
            // RevokeAuthentication clears all three flags, whichever case was loaded.
            Assert.False(loaded.IsAuthenticated || loaded.SavePwd || loaded.RedoDomainAuthentication);
        }

        private static VideoServerConfiguration ConfigWithCamera()
        {
            var config = VideoServerConfiguration.CreateDefaultConfiguration(true);
            // Camera 1 carries a filled source from Sample; camera 2 keeps the source its
            // constructor made.
            config.Cameras.Add(new CameraConfig(CameraType.OnvifCam, true) { Id = "1", Name = "Gate", Source = Sample(typeof(OnvifSourceConfig)) });
            config.Cameras.Add(new CameraConfig(CameraType.PicoloAnalog, true) { Id = "2", Name = "Hall" });
            // Loaded once, as the server hands it out: the load gives each camera its stream port
            // and PDA signal, so later loads compare equal.
            return VideoServerConfiguration.Clone(config);
        }

        /// <summary>
        /// Each flag is negated and compared with eight false values, so on failure the index shows
        /// which section differs.
        /// </summary>
        private static void AssertSame(VideoServerConfiguration a, VideoServerConfiguration b) => Assert.Equal(new bool[8], new[]
        {
            a.IsSameGeneralSettingsConfig(b), a.IsSamePdaConfig(b), a.IsSameSnmpConfig(b), a.IsSameLiveViewPrioritiesConfig(b),
            a.IsSamePTPConfig(b), a.IsSameGlobalCameraSettingsConfig(b), a.IsSameExportSettingsConfig(b), a.IsSameRtspServerConfig(b),
        }.Select(same => !same));

        [Fact]
        public void ServerConfiguration_CloneAndFileRoundTrip_KeepEverySection()
        {
            var empty = VideoServerConfiguration.CreateDefaultConfiguration(true);
            var emptyClone = VideoServerConfiguration.Clone(empty);
            AssertSame(empty, emptyClone);
            Assert.False(empty.IsSame(emptyClone)); // a configuration without cameras never counts as the same

            var config = ConfigWithCamera();
            // A non-default SNMP setting that the clone and the file round trip must carry.
            config.Snmp.Enabled = true;
            var clone = VideoServerConfiguration.Clone(config);
            AssertSame(config, clone);
            Assert.True(config.IsSame(clone));

            // The folder is not created here, so SaveToFile is expected to create it.
            var file = Path.Combine(Path.GetTempPath(), "q003-" + Guid.NewGuid().ToString("N"), "server.xml");
            config.SaveToFile(file);
            // The file is written as UTF-16, so it is read back with Encoding.Unicode.
            var text = File.ReadAllText(file, Encoding.Unicode);
            Assert.DoesNotContain("<Username>public</Username>", text); // AES in files
            var loaded = VideoServerConfiguration.CreateDefaultConfiguration(true);
            loaded.LoadFromFile(file, true);
            Assert.False(loaded.ReadOnly);
            AssertSame(config, loaded);
            Assert.True(config.IsSame(loaded));
            // Beyond IsSame, the full serialized XML must match.
            Assert.Equal(config.SerializeToXml(true), loaded.SerializeToXml(true));

            // One changed camera name breaks IsSame, which shows that cameras are compared too.
            loaded.Cameras[1].Name = "Yard";
            Assert.False(config.IsSame(loaded));
            Directory.Delete(Path.GetDirectoryName(file), true);
        }

        [Fact]
        public void ServerConfiguration_OtherVersion_LoadsReadOnlyAndIsWrittenBackUnchanged()
        {
            var dir = Path.Combine(Path.GetTempPath(), "q003-" + Guid.NewGuid().ToString("N"));
            var file = Path.Combine(dir, "v4.xml");
            ConfigWithCamera().SaveToFile(file);
            var text = File.ReadAllText(file, Encoding.Unicode);
            int at = text.IndexOf("<Version>5</Version>", StringComparison.Ordinal);
            // 20 is the length of "<Version>5</Version>" (9 + 1 + 10), so the text after the
            // element is kept whole.
            File.WriteAllText(file, text.Substring(0, at) + "<Version>4</Version>" + text.Substring(at + 20), Encoding.Unicode);

            var loaded = VideoServerConfiguration.CreateDefaultConfiguration(true);
            loaded.LoadFromFile(file, true);
            // A file of another version loads read-only.
            Assert.True(loaded.ReadOnly);
            Assert.Equal(new[] { "Gate", "Hall" }, loaded.Cameras.Select(c => c.Name));
            // A change to a read-only configuration is not written: the saved copy deep-equals the
            // file it was loaded from.
            loaded.Cameras[0].Name = "ignored";
            loaded.SaveToFile(Path.Combine(dir, "out.xml"));
            Assert.True(XNode.DeepEquals(XDocument.Load(file).Root, XDocument.Load(Path.Combine(dir, "out.xml")).Root));

            // A file without a Version element counts as the first version.
            File.WriteAllText(file, text.Substring(0, at) + text.Substring(at + 20), Encoding.Unicode);
            var first = VideoServerConfiguration.CreateDefaultConfiguration(true);
            first.LoadFromFile(file, true);
            // Without the element the configuration is read-only too.
            Assert.True(first.ReadOnly);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Builds a source of the given type, with non-default values for the types matched below,
        /// so round trips compare more than defaults.
        /// </summary>
        private static CameraSourceConfig Sample(Type type)
        {
            switch (Activator.CreateInstance(type))
            {
                case OnvifSourceConfig onvif:
                    onvif.AddressScheme = "http"; onvif.IPAddress = "127.0.0.1"; onvif.CameraName = "Gate";
                    onvif.LoginName = "admin"; onvif.Password = "pw"; onvif.ProfileToken = "p1"; onvif.ProfileName = "main";
                    onvif.ProfileVideoSource = "vs"; onvif.VideoSourceToken = "vs1"; onvif.VideoEncoderToken = "ve1";
                    return onvif;
                case PanasonicSourceConfig panasonic:
                    panasonic.VideoResolutionIndex = 1;
                    return panasonic;
                case SNCSourceConfig snc:
                    snc.Port = 40000; // above Int16
                    return snc;
                case HMICameraConfig hmi:
                    hmi.Password = "pw";
                    return hmi;
                default:
                    // Other types get a new default instance; the one created for the switch is
                    // dropped.
                    return (CameraSourceConfig)Activator.CreateInstance(type);
            }
        }

        [Theory]
        [InlineData(typeof(OnvifSourceConfig))]
        [InlineData(typeof(PanasonicSourceConfig))]
        [InlineData(typeof(PicoloDiligentSourceConfig))]
        [InlineData(typeof(UxH264SourceConfig))]
        [InlineData(typeof(SNCSourceConfig))]
        [InlineData(typeof(LandThermalConfig))]
        [InlineData(typeof(OptrisThermalConfig))]
        [InlineData(typeof(HMICameraConfig))]
        public void SourceConfig_SaveLoad_IsSame(Type type)
        {
            var source = Sample(type);
            var copy = (CameraSourceConfig)Activator.CreateInstance(type);
            // The same AES flag goes to save and load, and the second load argument is false here.
            copy.LoadFromXml(Node(Write(w => source.SaveToXml(w, true))), false, true);
            // Loaded with false as the second argument, the copy stays editable.
            Assert.False(copy.ReadOnly);
            Assert.True(source.IsSame(copy));
        }

        [Theory]
        [InlineData(typeof(OnvifSourceConfig), false)]
        [InlineData(typeof(PicoloDiligentSourceConfig), false)]
        [InlineData(typeof(UxH264SourceConfig), false)]
        [InlineData(typeof(OptrisThermalConfig), false)]
        [InlineData(typeof(LandThermalConfig), false)]
        [InlineData(typeof(HMICameraConfig), false)]
        [InlineData(typeof(OnvifSourceConfig), true)]
        [InlineData(typeof(PicoloDiligentSourceConfig), true)]
        [InlineData(typeof(UxH264SourceConfig), true)]
        [InlineData(typeof(LandThermalConfig), true)]
        [InlineData(typeof(OptrisThermalConfig), true)]
        [InlineData(typeof(HMICameraConfig), true)]
        public void SourceConfig_ReadOnlyOrUnknownVersion_WritesRawXmlBack(Type type, bool unknownVersion)
        {
            var node = Node(Write(w => Sample(type).SaveToXml(w, true)));
            if (unknownVersion)
            {
                // Some types write no Version element, so one is added before its value is set.
                if (node["Version"] == null)
                    node.PrependChild(node.OwnerDocument.CreateElement("Version"));
                node["Version"].InnerText = "99";
            }
            var loaded = (CameraSourceConfig)Activator.CreateInstance(type);
            // For a known version, true as the second argument makes the copy read-only; for
            // version 99, false is passed, and the unknown version alone must make it read-only.
            loaded.LoadFromXml(node, !unknownVersion, true);
            Assert.True(loaded.ReadOnly);
            // A read-only source writes back exactly the XML it was loaded from.
            Assert.Equal(XmlHelper.Serialize(node), Write(w => loaded.SaveToXml(w, true), null));
        }

        [Fact]
        public void OptrisConfig_KeepsLargeSerial_AndUpgradesV1Address()
        {
            // A 19-digit serial and an address, both of which must survive a save without AES.
            var source = new OptrisThermalConfig { SerialNumber = 1234567890123456789UL, CameraAddress = "127.0.0.2" };
            var copy = new OptrisThermalConfig();
            copy.LoadFromXml(Node(Write(w => source.SaveToXml(w, false))), false, false);
            Assert.Equal(1234567890123456789UL, copy.SerialNumber);
            // The address read through INetworkCameraConfig equals CameraAddress.
            Assert.Equal("127.0.0.2", ((INetworkCameraConfig)copy).Address);

            var v1 = new OptrisThermalConfig();
            // Version 1 layout: no Version element, and the older element names Address, PortNr
            // and DeviceSerial.
            v1.LoadFromXml(Node("<Source><Address>127.0.0.9</Address><PortNr>5000</PortNr><DeviceSerial>42</DeviceSerial></Source>"), false, false);
            // Unlike the server file, an old source version loads editable.
            Assert.False(v1.ReadOnly);
            Assert.Equal(("127.0.0.9", 5000, 42UL), (v1.CameraAddress, v1.PortNr, v1.SerialNumber));
            // Saving writes the current version, 2.
            Assert.Contains("<Version>2</Version>", Write(w => v1.SaveToXml(w, false)));
        }

        [Fact]
        public void AnalogSources_InitSource_TakeLowestFreeConnector()
        {
            // An analog camera with its source connector set; the constructor already made a
            // source of the matching type, so the cast holds.
            CameraConfig Picolo(int connector)
            {
                var cam = new CameraConfig(CameraType.PicoloAnalog, false);
                ((PicoloDiligentSourceConfig)cam.Source).Connector = connector;
                return cam;
            }
            var picolo = new PicoloDiligentSourceConfig();
            // Connectors 1 and 2 are taken, so 3 is the lowest free one.
            picolo.InitSource(new List<CameraConfig> { Picolo(2), Picolo(1) });
            Assert.Equal(3, picolo.Connector);

            CameraConfig Ux(int board, int connector)
            {
                var cam = new CameraConfig(CameraType.UxH264Analog, false);
                ((UxH264SourceConfig)cam.Source).Board = board;
                ((UxH264SourceConfig)cam.Source).Connector = connector;
                return cam;
            }
            var ux = new UxH264SourceConfig();
            // Board 1 with connectors 1 and 2 taken gives board 1, connector 3.
            ux.InitSource(new List<CameraConfig> { Ux(1, 2), Ux(1, 1) });
            Assert.Equal((1, 3), (ux.Board, ux.Connector));
            // With all eight connectors of board 1 taken, the choice moves on to board 2,
            // connector 1.
            ux.InitSource(Enumerable.Range(1, 8).Select(c => Ux(1, c)).ToList());
            Assert.Equal((2, 1), (ux.Board, ux.Connector));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)] // disabled: Directory reads empty, still the same after save/load
        public void StorageConfig_SaveLoad_IsSame_AndGivesBytes(bool enabled)
        {
            var storage = new CameraStorageConfigV4 { Directory = "/data/cam1", Enabled = enabled };
            // 2 GB with GB as 1024³ bytes: 2 × 1073741824 = 2147483648.
            storage.SetVolume(2, StorageDataUnit.GB);
            var copy = new CameraStorageConfigV4();
            copy.LoadFromXml(Node(Write(w => storage.SaveToXml(w, false))), false, false);
            Assert.True(storage.IsSame(copy));
            // With true, the volume comes out in bytes.
            Assert.True(copy.TryGetStorageBytes(true, out var bytes, out var error));
            Assert.Equal((2147483648UL, StorageErrorCodes.None), (bytes, error));
            // With false, the call fails with UsePercentage.
            Assert.False(copy.TryGetStorageBytes(false, out _, out error));
            Assert.Equal(StorageErrorCodes.UsePercentage, error);
            // The older storage class cannot give bytes and reports PreV4Version.
            Assert.False(new CameraStorageConfig().TryGetStorageBytes(true, out _, out error));
            Assert.Equal(StorageErrorCodes.PreV4Version, error);
        }

        [Theory]
        [InlineData(100, 100)]
        [InlineData(0, 0)]
        [InlineData(150, 1)]
        public void StorageConfigV4_FromLegacy_KeepsValidPercentages(int pct, double expected)
        {
            // Built from a legacy config with both percentages equal to pct.
            var v4 = new CameraStorageConfigV4(new CameraStorageConfig { VolumePercentage = pct, ProtectedPercentage = pct });
            // 0 and 100 are kept, while 150 is out of range and becomes 1; the protected share
            // follows the same rule.
            Assert.Equal(expected, v4.GetVolume(out var unit));
            Assert.Equal(StorageDataUnit.Pct, unit);
            Assert.Equal(expected, v4.GetProtected(out _));
        }

        [Fact]
        public void SnmpConfig_AesRoundTrip_AndCompareWithoutUser()
        {
            var snmp = new SNMPConfig { Enabled = true, PortNr = 1700 };
            // Saved and loaded with AES on; root is null because SaveToXml writes its own element.
            var loaded = SNMPConfig.LoadFromXml(Node(Write(w => SNMPConfig.SaveToXml(w, true, snmp), null)), false, true);
            Assert.True(snmp.IsSame(loaded));
            // The default V3 user name and password come back after decryption.
            Assert.Equal(("public", "12345678"), (loaded.V3_User.Username, loaded.V3_User.Password));

            // A minimal version 1 element with no V3 user, which two separate loads must still
            // report as the same.
            var bare = Node("<SNMPConfig><Version>1</Version><Enabled>true</Enabled></SNMPConfig>");
            Assert.True(SNMPConfig.LoadFromXml(bare, false, false).IsSame(SNMPConfig.LoadFromXml(bare, false, false)));
        }

        [Fact]
        public void ExportConfig_StandardProfiles_CloneIsSame_AndDefaultProfileText()
        {
            var export = new ExportConfig();
            // A new ExportConfig starts with three H264 profiles, from large to small.
            Assert.Equal(new[] { "Large H264", "Medium H264", "Small H264" }, export.EncodingProfiles.Select(p => p.Name));
            Assert.All(export.EncodingProfiles, p => Assert.Equal(Codec.H264, p.Codec));
            var clone = (ExportConfig)export.Clone(false);
            Assert.True(export.IsSame(clone));
            // Changing a profile of the clone breaks IsSame, so the clone does not share profile
            // objects with the original.
            clone.EncodingProfiles[2].Bitrate = 256;
            Assert.False(export.IsSame(clone));

            // In the default profile's string list, entries 1 and 2 give the original-resolution
            // text and entries 4 and 5 the automatic one.
            var texts = ExportConfig.CreateDefaultEncodingProfile().ToStringList();
            const string original = "Use original resolution for exports", auto = "Use automatic resolution/framerate sizes for exports";
            Assert.Equal(new[] { original, original, auto, auto }, new[] { texts[1], texts[2], texts[4], texts[5] });
        }

        [Fact]
        public void VideoExportParams_XmlStringRoundTrip()
        {
            var job = new VideoExportParams
            {
                BeginDateTime = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc),
                EndDateTime = new DateTime(2026, 1, 2, 4, 4, 5, DateTimeKind.Utc),
                CameraName = "Gate", ServerAddress = "127.0.0.1", ExportFilePath = "/tmp/gate.mp4",
                TranscodingEnabled = true, KeyFramesOnlyEnabled = true,
            };
            // A non-default bitrate to follow through the round trip.
            job.EncodingProfile.Bitrate = 777;
            var xml = job.ToXmlString();
            var back = new VideoExportParams().FromXmlString(xml, false, false);
            Assert.Equal((job.BeginDateTime, "Gate", true, 777), (back.BeginDateTime, back.CameraName, back.KeyFramesOnlyEnabled, back.EncodingProfile.Bitrate));
            // Serializing the reloaded job gives the same string.
            Assert.Equal(xml, back.ToXmlString());
        }
    }
}
