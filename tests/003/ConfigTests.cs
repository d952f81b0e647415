/*
 * Checks that the capture configuration classes save to XML, load back and compare as the same. It
 * covers whole camera configs, a server configuration, thermal camera settings, Optris modes,
 * encoder settings and GigE sources. Save runs a writer callback into a fragment string and Parse
 * returns the root of a one-root string. Most tests save, parse, call LoadFromXml on a fresh
 * object, then check IsSame or compare the saved text. AxisCamera builds the fully set Axis camera
 * that the camera tests share. The constructor installs random Crypt keys before any password is
 * saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using qualelia.Capture;
using qualelia.Capture.Configs.ThermalCameras.Land;
using qualelia.Capture.Configs.ThermalCameras.Optris;
using qualelia.Capture.Encoders;
using qualelia.Capture.MachineVision;
using qualelia.Capture.Utility.ThermalCameras;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Utility;
using Xunit;

namespace qualelia.Tests.CaptureCAM003
{
    [Collection("003")]
    public class ConfigTests
    {
        private static byte[] Random(int n)
        {
            var bytes = new byte[n];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return bytes;
        }

        // The product's keys are not in the repo: the test, as host, hands in fresh random ones.
        public ConfigTests() => Crypt.InitializeKeys(new Crypt.Keys
        {
            KeyAes256 = Random(32),
            KeyRijndael = Convert.ToBase64String(Random(16)),
            SaltRijndael = Random(16),
            KeyXor = Random(16),
            KeyXorCameraView = Random(16),
        });

        /// <summary>
        /// With ConformanceLevel.Fragment the callback may write several top-level elements; the
        /// thermal test relies on this when it compares five sibling elements.
        /// </summary>
        private static string Save(Action<XmlWriter> save)
        {
            var sb = new StringBuilder();
            using (var w = XmlWriter.Create(sb, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
                save(w);
            return sb.ToString();
        }

        /// <summary>
        /// LoadXml accepts exactly one root element, so fragment output must be wrapped first,
        /// either in Wrapped, in a Source element or in a literal root.
        /// </summary>
        private static XmlElement Parse(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        /// <summary>
        /// Writes the item's elements inside an element named by its own XmlNodeName, giving Parse
        /// one root and LoadFromXml the node it expects.
        /// </summary>
        private static string Wrapped(IXmlSerializable item) => Save(w => { w.WriteStartElement(item.XmlNodeName); item.SaveToXml(w, false); w.WriteEndElement(); });

        /// <summary>
        /// The name has surrounding spaces, and after loading it reads "cam1"; the tags, rule
        /// group, contrast and alternative source give IsSame and the saved text more to compare.
        /// </summary>
        private static CameraConfig AxisCamera()
        {
            // As VideoServerConfiguration does, a V4 camera is also marked ServerIsV4 (Clone builds its storage type from it).
            var cfg = new CameraConfig(CameraType.Axis, true) { ServerIsV4 = true, Id = "1", Name = " cam1 ", CamRecordingMode = CameraRecordingMode.Never };
            cfg.Tags.AddRange(new[] { "a", "b" });
            cfg.TwoUserRuleGroups.Add("g");
            var axis = (AxisSourceConfig)cfg.Source;
            axis.Address = "127.0.0.1";
            axis.UserName = "root";
            axis.Password = "pw1";
            cfg.DisplaySettings.Contrast = 0.5;
            // A new camera's storage directory is null and loads back as "", and its live port
            // -25950 loads as -25950 - Id; both are set as a configured camera has them.
            ((CameraStorageConfig)cfg.Storage).Directory = "/rec";
            cfg.Stream.LiveStreamPortNr = 26000;
            // The alternative live source reuses cfg.Source with Id 1; the loaded config must have
            // exactly one.
            cfg.AlternativeLiveSources = new List<AlternativeLiveSourceConfig> { new AlternativeLiveSourceConfig(CameraType.Axis, cfg.Source) { Id = 1 } };
            return cfg;
        }

        [Fact]
        public void CameraConfig_SaveLoadCompareClone()
        {
            var cfg = AxisCamera();
            // Saving with true must not put the plain password "pw1" into the text, yet loading
            // returns "pw1" below.
            string xml = Save(w => cfg.SaveToXml(w, true));
            Assert.DoesNotContain("pw1", xml);
            // The target is also marked ServerIsV4 so it is built like cfg before loading.
            var loaded = new CameraConfig(CameraType.Axis, true) { ServerIsV4 = true };
            loaded.LoadFromXml(Parse(xml), false, true);
            Assert.False(loaded.ReadOnly);
            Assert.True(loaded.IsSame(cfg));
            Assert.Equal(("cam1", "pw1", 1), (loaded.Name, ((AxisSourceConfig)loaded.Source).Password, loaded.AlternativeLiveSources.Count));
            // Both configs saved with false must give the same text, so the load neither lost nor
            // reordered any element.
            Assert.Equal(Save(w => cfg.SaveToXml(w, false)), Save(w => loaded.SaveToXml(w, false)));

            Assert.True(cfg.Clone(out var clone));
            Assert.True(clone.IsSame(cfg));
            // Clone must give a separate Source object, so a change to the clone's source leaves
            // cfg's untouched.
            Assert.NotSame(cfg.Source, clone.Source);

            // Tags compare as sets; other changes make the configs differ.
            clone.Tags = new List<string> { "b", "a", "a" };
            // "b", "a", "a" still equals cfg's "a", "b": duplicates and order are ignored.
            Assert.True(clone.IsSame(cfg));
            clone.TwoUserRuleGroups.Clear();
            Assert.False(clone.IsSame(cfg));
            // With EnforceValidation set, IsSame is expected to be false even when the config is
            // compared with itself.
            loaded.EnforceValidation = true;
            Assert.False(loaded.IsSame(loaded));

            // A new camera type brings a fresh source of that type; a type without one keeps it.
            loaded.CamType = CameraType.CNBNetCam;
            Assert.IsType<CNBNetCamSourceConfig>(loaded.Source);
            loaded.CamType = CameraType.Unknown;
            Assert.IsType<CNBNetCamSourceConfig>(loaded.Source);
            // A camera of unknown type has no source at all.
            Assert.True(new CameraConfig(CameraType.Unknown, true).IsSame(new CameraConfig(CameraType.Unknown, true)));
            // The same comparison is false once one side has a source.
            Assert.False(new CameraConfig(CameraType.Unknown, true).IsSame(new CameraConfig(CameraType.Unknown, true) { Source = new AxisSourceConfig() }));
        }

        [Fact]
        public void ServerConfiguration_WithCvbGigEAndEmbeddedVisionCameras_LoadsAndSavesBackTheSame()
        {
            // The default configuration plus two cameras whose sources are the CVB GigE and
            // embedded vision types.
            var config = VideoServerConfiguration.CreateDefaultConfiguration(true);
            config.Cameras.Add(new CameraConfig(CameraType.GigE_CVB, true) { ServerIsV4 = true, Id = "1", Name = "cvb" });
            config.Cameras.Add(new CameraConfig(CameraType.EmbeddedVisionCam, true) { ServerIsV4 = true, Id = "2", Name = "embedded" });
            // Loaded once, as the server hands it out (the load gives each camera its stream port and PDA signal).
            string xml = VideoServerConfiguration.Clone(config).SerializeToXml();
            var loaded = VideoServerConfiguration.DeserializeFromXml(xml, true);
            // Each loaded camera's source has the type that matches its camera type, in the order
            // added.
            Assert.Equal(new[] { typeof(CCvbGigECamSourceConfig), typeof(EmbeddedVisionConfig) }, loaded.Cameras.Select(c => c.Source.GetType()));
            // A second save must give the same text as the first, so the loaded form is stable.
            Assert.Equal(xml, loaded.SerializeToXml());
        }

        [Fact]
        public void CameraConfig_OtherVersionIsReadOnly_AndWrittenBackAsLoaded()
        {
            // Only the camera's own Version (the first one) is changed.
            string xml = new System.Text.RegularExpressions.Regex("<Version>3</Version>").Replace(Save(w => AxisCamera().SaveToXml(w, false)), "<Version>2</Version>", 1);
            var old = new CameraConfig(CameraType.Axis, false);
            // The text now carries Version 2 instead of 3, so the loaded config must be marked
            // read-only.
            old.LoadFromXml(Parse(xml), false, false);
            Assert.True(old.ReadOnly);
            old.Name = "changed";
            // While read-only the Name change is not saved; parsing both strings and comparing
            // OuterXml checks the output element by element against the input.
            Assert.Equal(Parse(xml).OuterXml, Parse(Save(w => old.SaveToXml(w, false))).OuterXml);
            // The clone keeps the read-only state.
            Assert.True(old.Clone(out var clone) && clone.ReadOnly);

            // After EnableEditing the earlier Name change is saved, so it was kept in memory while
            // read-only.
            old.EnableEditing();
            Assert.Contains("<Name>changed</Name>", Save(w => old.SaveToXml(w, false)));
            // A Camera element with Version 3 and no other content must throw ArgumentException.
            Assert.Throws<ArgumentException>(() => new CameraConfig(CameraType.Axis, false).LoadFromXml(Parse("<Camera Type=\"1\"><Version>3</Version></Camera>"), false, false));
        }

        [Fact]
        public void ThermalSettings_WrittenInAttributeOrder_AndRoundTrip()
        {
            var model = new GeneralThermalSettingsModel { IsDrawTemperatureScaleEnabled = true, TemperatureUnit = TemperatureUnit.Kelvin };
            string xml = Save(w => model.SaveToXml(w, false));
            // The expected text fixes the element order, writes booleans as 1 and 0, uses 64 as
            // the default TemperatureScaleAlignment and writes Kelvin as 2.
            Assert.Equal("<IsDrawTemperatureScaleEnabled>1</IsDrawTemperatureScaleEnabled><TemperatureScaleAlignment>64</TemperatureScaleAlignment>" +
                "<IsShowGlobalHotSpotEnabled>0</IsShowGlobalHotSpotEnabled><IsShowGlobalColdSpotEnabled>0</IsShowGlobalColdSpotEnabled><TemperatureUnit>2</TemperatureUnit>", xml);
            var back = new GeneralThermalSettingsModel();
            // The saved text has five top-level elements, so it is wrapped in <m> to give Parse
            // one root.
            back.LoadFromXml(Parse("<m>" + xml + "</m>"), false, false);
            Assert.Equal((true, 64, TemperatureUnit.Kelvin), (back.IsDrawTemperatureScaleEnabled, back.TemperatureScaleAlignment, back.TemperatureUnit));

            var optris = new OptrisConnectionInfo { IPAddress = "10.1.1.2", TargetIPAddress = "10.1.1.3", Port = 50101, SerialNumber = 7 };
            string optrisXml = Wrapped(optris);
            // The element names are spelled IpAddress and TargetIpAddress, unlike the IPAddress
            // and TargetIPAddress properties.
            Assert.Contains("<IpAddress>10.1.1.2</IpAddress>", optrisXml);
            Assert.Contains("<TargetIpAddress>10.1.1.3</TargetIpAddress>", optrisXml);
            var optrisBack = new OptrisConnectionInfo();
            optrisBack.LoadFromXml(Parse(optrisXml), false, false);
            // Assert.Equal uses the type's equality, so all four set values must survive the round
            // trip.
            Assert.Equal(optris, optrisBack);

            // IPMode and Imager are ints set from enum values, and they must load back as the same
            // ints.
            var land = new LandConnectionInfo { IPAddress = "10.0.0.9", Port = 80, IPMode = (int)IPMode.Dhcp, Imager = (int)ImagerType.Visible };
            var landBack = new LandConnectionInfo();
            landBack.LoadFromXml(Parse(Wrapped(land)), false, false);
            Assert.Equal(land, landBack);
        }

        [Fact]
        public void OptrisModes_KeepSelectionAndItems()
        {
            var mode = new OptrisOperationMode { Index = 0, FieldOfView = 30, TemperatureLowerLimit = -20, TemperatureUpperLimit = 100, FrameWidth = 382, FrameHeight = 288, Framerate = 27 };
            // The text shows field of view, temperature range and frame size with rate, in that
            // order.
            Assert.Equal("FoV: 30°, Range: -20 ... 100°C, Video: 382x288@27Hz", mode.ToString());
            // The second mode sets only Index and FieldOfView; SelectedIndex 1 points at it.
            var modes = new OptrisOperationModeCollection(new List<OptrisOperationMode> { mode, new OptrisOperationMode { Index = 1, FieldOfView = 60 } }) { SelectedIndex = 1 };
            var back = new OptrisOperationModeCollection();
            back.LoadFromXml(Parse(Wrapped(modes)), false, false);
            // The selection, the count, every field of the first mode (through ToString) and the
            // second mode's field of view must all be restored.
            Assert.Equal((1, 2, mode.ToString(), 60), (back.SelectedIndex, back.Count, back[0].ToString(), back[1].FieldOfView));
        }

        [Theory]
        [InlineData(Codec.H264, FourCC.AVC1)]
        [InlineData(Codec.HEVC, FourCC.H265)]
        public void EmbeddedVision_ColorFormatIsAFourCC(Codec codec, uint fourCC)
        {
            // Each codec gives its FourCC as the color format, and the nested
            // MachineVisionSourceConfig reports the same value.
            var ev = new EmbeddedVisionConfig { Codec = codec };
            Assert.Equal(fourCC, ev.GetColorFormat());
            Assert.Equal(ev.MachineVisionSourceConfig.GetColorFormat(), ev.GetColorFormat());
        }

        [Fact]
        public void EncoderConfig_RoundTripKeepsEveryElement()
        {
            var enc = new EncoderConfig { BitrateControl = BitrateControlType.VBRConstrained, Width = 1920, Height = 1080, Bitrate = 4000, GOPSize = 50, Framerate = 29.97, Color = true, NvidiaDeviceId = "gpu1", NvidiaMaxBitrate = 9000, VideoCodec = Codec.HEVC };
            // EncoderConfig's SaveToXml and LoadFromXml take no flags, unlike the camera source
            // configs.
            string xml = Save(w => { w.WriteStartElement("Encoder"); enc.SaveToXml(w); w.WriteEndElement(); });
            var back = new EncoderConfig();
            back.LoadFromXml(Parse(xml));
            Assert.True(back.IsSame(enc));
            // Saving the loaded copy must give the same text, so every element is written back.
            Assert.Equal(xml, Save(w => { w.WriteStartElement("Encoder"); back.SaveToXml(w); w.WriteEndElement(); }));
            // The copy constructor must copy every compared field; changing Bitrate alone then
            // makes IsSame false.
            Assert.True(new EncoderConfig(enc).IsSame(enc));
            back.Bitrate = 1;
            Assert.False(back.IsSame(enc));
        }

        [Fact]
        public void BitrateControl_EveryDescribedMethodHasALocalizedText()
            => Assert.Equal(new[] { "Constant", "Variable", "Constant quality" },
                new[] { BitrateControlType.CBR, BitrateControlType.VBR, BitrateControlType.CQP }.Select(m => EnumLocalizedDescriptionConverter.EnumToString(m)));

        [Theory]
        [InlineData(4, true)]
        [InlineData(5, false)]
        public void GigE_LegacySourceWithoutEncoder_TakesKnownRateControl(int method, bool known)
        {
            var gige = new CGigECamSourceConfig();
            // expected is worked out before the load: method 4 maps to its enum value, while 5
            // keeps the BitrateControl a fresh config's EncConfig already has.
            var expected = known ? (BitrateControlType)method : gige.EncConfig.BitrateControl;
            // A FrameDuration of 400000 gives FrameRate 25.0 (10,000,000 / 400,000), and BitRate
            // 3000 moves into EncConfig.
            gige.LoadFromXml(Parse($"<Source><Width>640</Width><Height>480</Height><FrameDuration>400000</FrameDuration><BitRate>3000</BitRate><RateControlMethod>{method}</RateControlMethod></Source>"), false, false);
            Assert.Equal((expected, 3000, 25.0), (gige.EncConfig.BitrateControl, gige.EncConfig.Bitrate, gige.FrameRate));
        }

        [Fact]
        public void GigE_SaveLoad_AndDescriptionFileContentIsCompared()
        {
            // Dataformat names this temp file, and its bytes are rewritten in place so only the
            // file content changes between the two comparisons.
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
                var gige = new CGigECamSourceConfig { CameraName = "g", CameraMAC = 0x0011223344, MulticastIPAddress = "239.1.1.1", MulticastPort = 5000, Dataformat = file };
                string xml = Save(w => { w.WriteStartElement("Source"); gige.SaveToXml(w, false); w.WriteEndElement(); });
                var loaded = new CGigECamSourceConfig();
                loaded.LoadFromXml(Parse(xml), false, false);
                Assert.True(loaded.IsSame(gige));
                // Same path and same bytes count as unchanged; after one byte changes, the same
                // path counts as changed, so the content is compared and not only the path.
                Assert.False(loaded.SettingsContentChanged(new CGigECamSourceConfig { Dataformat = file }));
                File.WriteAllBytes(file, new byte[] { 1, 2, 4 });
                Assert.True(loaded.SettingsContentChanged(new CGigECamSourceConfig { Dataformat = file }));
                // The first update reports a change and an immediate second one does not, so the
                // first call left nothing pending.
                Assert.True(loaded.UpdateDigitizerConfiguration());
                Assert.False(loaded.UpdateDigitizerConfiguration());
            }
            finally
            {
                File.Delete(file);
            }
            // The CVB runtime is expected to be absent where these tests run.
            Assert.False(CCvbGigECamSourceConfig.IsCVBInstalled());
        }
    }
}
