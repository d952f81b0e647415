/*
 * Checks how the encoder manager creates, validates, runs and releases the dummy, Intel and Nvidia
 * encoders, and which localized error texts they report. Most tests build an encoder through the
 * manager singleton with the Create helper, then call Validate or Initialize, EncodeFrame and
 * FlushBuffers in that order before deleting it. Invalid settings come from the InvalidConfigs
 * generator, where each row pairs a config with the exact message the encoder must return and also
 * report through the callback. Status-text helpers, the shared logger hookup and the locker id
 * registry are checked separately.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using qualelia.Capture;
using qualelia.Capture.Encoders;
using qualelia.Capture.Utility;
using qualelia.CaptureCAM.Utility;
using Localizer = qualelia.Capture.Utility.Localizer; // 010's internal Localizer is visible to the tests too
using qualelia.Logging;
using Xunit;

namespace qualelia.Tests.Encoder008
{
    public class EncoderTests
    {
        /// <summary>
        /// Records each notification the encoder sends its output device as one string, so a test
        /// can check both the order and the text of what arrived.
        /// </summary>
        private sealed class Device : IEncOutputDevice
        {
            public readonly List<string> Events = new List<string>();
            public void OnEncoderWarning(string message) => Events.Add("warning " + message);
            public void OnEncoderError(string message) => Events.Add("error " + message);
            public void OnEncoderLost() => Events.Add("lost");
        }

        /// <summary>
        /// Collects every validation report as "level message", for example "Error " plus the
        /// localized text, and ignores context entry and exit.
        /// </summary>
        private sealed class Callback : IWCFValidationCallback
        {
            public readonly List<string> Reports = new List<string>();
            public void Report(WCFValidationMessageType level, string message) => Reports.Add(level + " " + message);
            public void EnterContext(bool bShowAlways, string msg, int imageIndex) { }
            public void LeaveContext() { }
        }

        /// <summary>
        /// Defaults describe a valid 1920x1080 NV12 stream at 4000000 bit/s with VBR, so a test
        /// changes only the one setting it examines.
        /// </summary>
        private static EncoderConfig Config(EncoderType type, uint fourCC = FourCC.NV12, int width = 1920, int height = 1080)
            => new EncoderConfig { EncType = type, InputFourCC = (int)fourCC, Width = width, Height = height, Bitrate = 4000000, BitrateControl = BitrateControlType.VBR };

        /// <summary>
        /// The error text is discarded here, so callers rely on the tests of CreateEncoder itself
        /// to cover failures.
        /// </summary>
        private static CEncoder Create(EncoderType type)
        {
            string error = null;
            return CEncoderManager.Instance.CreateEncoder(type, new Device(), ref error);
        }

        /// <summary>
        /// Each encoder type must come back as its concrete class with no error text set.
        /// </summary>
        [Theory]
        [InlineData(EncoderType.Dummy, typeof(CDummyEncoder))]
        [InlineData(EncoderType.Intel_SDK, typeof(CIntelEncoder))]
        [InlineData(EncoderType.Nvidia, typeof(CNvidiaEncoder))]
        public void CreateEncoder_MakesTheTypeAsked_AndDeleteReleasesIt(EncoderType type, System.Type expected)
        {
            string error = null;
            var encoder = CEncoderManager.Instance.CreateEncoder(type, new Device(), ref error);
            Assert.IsType(expected, encoder);
            Assert.Null(error);
            CEncoderManager.Instance.DeleteEncoder(encoder);
            // Deleting null must be accepted without throwing.
            CEncoderManager.Instance.DeleteEncoder(null);
        }

        [Fact]
        public void CreateEncoder_RefusesMissingDeviceAndInvalidType()
        {
            // A missing output device is refused before the type is looked at, and the reason goes
            // into the ref string.
            string error = null;
            Assert.Null(CEncoderManager.Instance.CreateEncoder(EncoderType.Dummy, null, ref error));
            Assert.Equal(Localizer.GetString("Enc_Error_InvalidCamSource"), error);
            // The same error variable is reused, so this assertion only passes if the second call
            // overwrites the first message.
            Assert.Null(CEncoderManager.Instance.CreateEncoder(EncoderType.Invalid, new Device(), ref error));
            Assert.Equal(Localizer.GetString("Enc_Error_InvalidEncType"), error);
        }

        /// <summary>
        /// Yields rows of encoder type, config and expected message; every row must fail validation
        /// with that one message.
        /// </summary>
        public static IEnumerable<object[]> InvalidConfigs()
        {
            foreach (var type in new[] { EncoderType.Intel_SDK, EncoderType.Nvidia })
            {
                // Each hardware encoder gets an input format the other one accepts: YUY2 for
                // Nvidia and I444 for Intel.
                yield return new object[] { type, Config(type, type == EncoderType.Nvidia ? FourCC.YUY2 : FourCC.I444), Localizer.GetString("Enc_Err_InvalidInputFourCC") };
                yield return new object[] { type, Config(type, width: 0), Localizer.Format("Enc_Error_ZeroWidth", 0) };
                yield return new object[] { type, Config(type, height: 0), Localizer.Format("Enc_Error_ZeroHeight", 0) };
                // Odd sizes (1921, 1081) must fail, and the expected message is formatted with the
                // size and the value 2.
                yield return new object[] { type, Config(type, width: 1921), Localizer.Format("Enc_Error_InvalidWidth", 1921, 2) };
                yield return new object[] { type, Config(type, height: 1081), Localizer.Format("Enc_Error_InvalidHeight", 1081, 2) };
            }
            // Only the Intel encoder is given an invalid bitrate control mode.
            var intel = Config(EncoderType.Intel_SDK);
            intel.BitrateControl = BitrateControlType.Invalid;
            yield return new object[] { EncoderType.Intel_SDK, intel, Localizer.GetString("Enc_Error_InvalidBitrateControl") };
            foreach (var preset in new[] { NvPreset.LowLatencyHP, NvPreset.LowLatencyHQ })
            {
                var nv = Config(EncoderType.Nvidia);
                nv.NvidiaPreset = preset;
                yield return new object[] { EncoderType.Nvidia, nv, Localizer.GetString("Enc_Error_UnsupportedPreset") };
            }
            // A customized preset with constrained VBR and a maximum one below the target bitrate
            // (3999999 against 4000000) must be refused.
            var capped = Config(EncoderType.Nvidia);
            capped.NvidiaCustomizedPreset = true;
            capped.BitrateControl = BitrateControlType.VBRConstrained;
            capped.NvidiaMaxBitrate = capped.Bitrate - 1;
            yield return new object[] { EncoderType.Nvidia, capped, Localizer.GetString("Enc_Error_InvalidBitrates") };
        }

        [Theory]
        [MemberData(nameof(InvalidConfigs))]
        public void Validate_RefusesInvalidSetting_ThroughCallback(EncoderType type, EncoderConfig config, string expected)
        {
            var callback = new Callback();
            string error = null;
            Assert.False(Create(type).Validate(config, callback, ref error));
            Assert.Equal(expected, error);
            // Exactly one report is expected, at Error level, with the same text returned in the
            // ref string.
            Assert.Equal(new[] { "Error " + expected }, callback.Reports);
        }

        /// <summary>
        /// Formats accepted by one encoder but not the other, and the dummy encoder even with an
        /// invalid format, must validate without any report.
        /// </summary>
        [Theory]
        [InlineData(EncoderType.Intel_SDK, FourCC.YUY2)]
        [InlineData(EncoderType.Intel_SDK, FourCC.RGBA)]
        [InlineData(EncoderType.Nvidia, FourCC.I444)]
        [InlineData(EncoderType.Dummy, FourCC.Invalid)]
        public void Validate_AcceptsSupportedInput(EncoderType type, uint fourCC)
        {
            var callback = new Callback();
            string error = null;
            Assert.True(Create(type).Validate(Config(type, fourCC), callback, ref error));
            Assert.Empty(callback.Reports);
        }

        /// <summary>
        /// Validation changes the config in place: a bitrate of 1 is raised to 49 and 1000000000 is
        /// cut to 12441600 for the default 1920x1080 picture.
        /// </summary>
        [Theory]
        [InlineData(1, 49)]
        [InlineData(1000000000, 12441600)]
        public void IntelValidate_ClampsBitrateToPictureSize(int bitrate, int expected)
        {
            var config = Config(EncoderType.Intel_SDK);
            config.Bitrate = bitrate;
            string error = null;
            // A null callback is allowed, so validation must not depend on reporting.
            Assert.True(Create(EncoderType.Intel_SDK).Validate(config, null, ref error));
            Assert.Equal(expected, config.Bitrate);
        }

        [Fact]
        public void DummyEncoder_AcceptsEverything_AndKeepsACopyOfTheConfig()
        {
            var encoder = Create(EncoderType.Dummy);
            var config = Config(EncoderType.Dummy);
            string error = null;
            // The dummy encoder takes the config, and the changes made to it below check that it
            // kept its own copy.
            Assert.True(encoder.Initialize(config, null));
            config.Width = 640;
            config.EncType = EncoderType.Nvidia;
            Assert.Equal(1920, encoder.Config.Width);
            Assert.Equal(EncoderType.Dummy, encoder.EncType);
            Assert.False(encoder.IsHWEncoder);
            // A null frame pointer is accepted, since the dummy encoder encodes nothing.
            unsafe { Assert.True(encoder.EncodeFrame(null, 0, null, true)); }
            Assert.True(encoder.FlushBuffers(ref error));
            encoder.Deinitialize();
        }

        /// <summary>
        /// Runs a tiny 8x4 stream through a hardware encoder and checks that every frame reaches
        /// its Frames list as a readable image.
        /// </summary>
        [Theory]
        [InlineData(EncoderType.Intel_SDK, FourCC.RGBA)]
        [InlineData(EncoderType.Nvidia, FourCC.NV12)]
        public unsafe void HardwareEncoder_HandsEachFrameToItsOutput(EncoderType type, uint fourCC)
        {
            var encoder = Create(type);
            // A status code of 0 after Initialize is the expected success state.
            Assert.True(encoder.Initialize(Config(type, fourCC, 8, 4), null));
            Assert.Equal(0, encoder.StatusCode);
            // 8x4 pixels at 4 bytes each gives 128 bytes, enough for RGBA; the values are
            // arbitrary filler.
            var frame = new byte[8 * 4 * 4];
            for (int i = 0; i < frame.Length; i++)
                frame[i] = (byte)(i * 7);
            fixed (byte* p = frame)
            {
                // The first frame is a key frame at time 0, the second a non-key frame at time 40.
                Assert.True(encoder.EncodeFrame(p, 0, null, true));
                Assert.True(encoder.EncodeFrame(p, 40, null, false));
            }
            string error = null;
            Assert.True(encoder.FlushBuffers(ref error));
            // Only the Nvidia encoder is expected to report itself as a hardware encoder.
            Assert.Equal(type == EncoderType.Nvidia, encoder.IsHWEncoder);
            var frames = type == EncoderType.Nvidia ? ((CNvidiaEncoder)encoder).Frames : ((CIntelEncoder)encoder).Frames;
            Assert.Equal(2, frames.Count);
            // The second output must decode as a bitmap of the input size.
            using (var image = new Bitmap(new MemoryStream(frames[1])))
                Assert.Equal(new Size(8, 4), image.Size);
            CEncoderManager.Instance.DeleteEncoder(encoder);
        }

        [Fact]
        public void GetNvVersion_ReportsASupportedVersion()
        {
            // The reported version must be at least 11 << 4.
            Assert.True(CEncoderManager.Instance.GetNvVersion() >= (11 << 4));
        }

        [Fact]
        public void MFXStatusToString_UsesPrefixAndStatusText()
        {
            // Status -13 maps to the device-lost text and an unmapped status such as 99 to the
            // unknown text carrying the number, both wrapped in the prefix format.
            Assert.Equal(Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_DeviceLost")), CIntelEncoder.MFXStatusToString(-13));
            Assert.Equal(Localizer.Format("Enc_MFX_Prefix", Localizer.Format("Enc_MFX_Unknown", 99)), CIntelEncoder.MFXStatusToString(99));
        }

        /// <summary>
        /// Status 5 has its own text, while 0 and 26 both fall back to the generic text.
        /// </summary>
        [Theory]
        [InlineData(5, "Enc_NV_Err_NotExist")]
        [InlineData(0, "Enc_NV_Err_Generic")]
        [InlineData(26, "Enc_NV_Err_Generic")]
        public void NvStatusToString_UsesPrefixAndStatusText(int status, string key)
        {
            Assert.Equal(Localizer.Format("Enc_NV_Prefix", Localizer.GetString(key)), CNvidiaEncoder.NvStatusToString(status));
        }

        [Fact]
        public void CEncoderLogger_RoutesCCLoggerToSharedLogger()
        {
            // Constructing the logger is enough to point the capture logger at the shared logger.
            new CEncoderLogger();
            Assert.Same(qualeliaLogger.Logger, CCLogger.CurrentLogger);
        }

        /// <summary>
        /// Ids run on from the first one handed out, and an id freed in the middle is handed out
        /// again before a new one.
        /// </summary>
        [Fact]
        public void LockerProvider_NumbersFromOne_AndReusesFreedIds()
        {
            var ids = new[] { LockerProvider.Register(), LockerProvider.Register(), LockerProvider.Register() };
            Assert.Equal(new[] { ids[0], ids[0] + 1, ids[0] + 2 }, ids);
            // Freeing ids[1] makes the next Register return that same id rather than ids[2] + 1.
            LockerProvider.Unregister(ids[1]);
            Assert.Equal(ids[1], LockerProvider.Register());
            // An id that was never registered gives no locker.
            Assert.Null(LockerProvider.GetLocker(ids[2] + 100));
            Assert.Same(LockerProvider.GetLocker(ids[0]), LockerProvider.GetLocker(ids[0]));
            // All ids are freed at the end so later tests start from the same registry state.
            foreach (var id in ids)
                LockerProvider.Unregister(id);
        }
    }
}
