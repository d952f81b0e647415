/*
 * Checks the frame pool, the no-records frame, the streaming buffer pool, the tick-based time
 * converter and the timestamp corrector. Frames are handed out by the pool and come back through
 * Release, and the tests check which objects are reused or dropped and what a closed pool hands
 * out. No-records frames are built on one side, copied byte for byte and parsed on the other. The
 * timestamp corrector needs the debug settings instance, so its check runs in the separate entry
 * domain and counts lines in the global log.
 */
using System;
using System.Linq;
using System.Text;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Data;
using qualelia.CaptureCAM.Utility;
using Xunit;

namespace qualelia.Tests.Utility009
{
    public class FrameTests
    {
        [Theory]
        [InlineData(5000, false, 8192)]
        [InlineData(100, false, 128)]
        [InlineData(300000, true, 303104)]
        public void FramePool_HandsOutChunkedFrames_AndReusesReleasedOnes(int size, bool keyFrame, int maxSize)
        {
            // Rows expect a 5000-byte request to report 8192 bytes of capacity, 100 to report 128,
            // and a 300000-byte key frame 303104.
            var pool = new CVideoFramePool(10, 4);
            var frame = pool.Allocate(size, keyFrame);
            Assert.Equal(new[] { size, maxSize }, new[] { frame.DataSize, frame.MaxDataSize });
            // The frame's capacity must fit inside its backing array from its offset on.
            Assert.InRange(frame.DataOffset + maxSize, maxSize, frame.Data.Length);
            if (keyFrame)
                frame.Type = FrameType.I;
            // AddRef followed by Release leaves the frame still held, so the next Allocate must
            // return a different frame.
            frame.AddRef();
            frame.Release();
            Assert.NotSame(frame, pool.Allocate(size, keyFrame));
            // This Release gives the frame back, and the next request of one byte less must reuse
            // that same object with the new size.
            frame.Release();
            Assert.Same(frame, pool.Allocate(size - 1, keyFrame));
            Assert.Equal(size - 1, frame.DataSize);
        }

        [Fact]
        public void FramePool_KeepsAtMostNrFrames_AndGivesNoRecordsWhenClosed()
        {
            // A pool sized 2 is given three frames back; only the first two keep their data, the
            // third is dropped.
            var pool = new CVideoFramePool(2, 4, "cam009");
            var frames = Enumerable.Range(0, 3).Select(_ => pool.Allocate(5000)).ToList();
            frames.ForEach(f => f.Release());
            Assert.Equal(new[] { true, true, false }, frames.Select(f => f.Data != null));
            // A fresh zero-size frame has Unknown type until a caller sets one.
            Assert.Equal(FrameType.Unknown, pool.Allocate(0).Type);
            // After Close, Allocate yields a data-less NoRecords frame and frames kept by the pool
            // lose their data.
            pool.Close();
            var closed = pool.Allocate(100);
            Assert.Equal(FrameType.NoRecords, closed.Type);
            Assert.Null(closed.Data);
            Assert.Null(frames[0].Data);
        }

        [Theory]
        [InlineData(NoRecordsType.NoAccess, "The access requested for the Camera stream could not be established.")]
        [InlineData(NoRecordsType.AccessDeniedPanic, "The Panic-Type you requested does not allow access to the live (unedited) stream.")]
        [InlineData(NoRecordsType.NoPrivacyMaskSupport, "The camera does not support Privacy")]
        [InlineData(NoRecordsType.EndOfStreamReached, null)]
        public void NoRecordsFrame_CarriesReasonAndText_ThroughItsData(NoRecordsType type, string text)
        {
            var sent = new CNoRecordsVideoFrame(0, 0, type);
            Assert.Equal(FrameType.NoRecords, sent.Type);
            Assert.Equal(text, sent.ErrorMessage);
            var received = new CNoRecordsVideoFrame(sent.DataSize);
            Array.Copy(sent.Data, received.Data, sent.DataSize);
            received.ParseData();
            Assert.Equal(type, received.NoRecType);
            Assert.Equal(text, received.ErrorMessage);
        }

        [Fact]
        public void NoRecordsFrame_UsesTheStoredText_OnlyWithoutALocalizedOne()
        {
            var text = Encoding.Unicode.GetBytes("stream ended");
            // Layout built by hand: the reason as an int, the text's byte length as an int, then
            // the UTF-16 text.
            var data = BitConverter.GetBytes((int)NoRecordsType.EndOfStreamReached).Concat(BitConverter.GetBytes(text.Length)).Concat(text).ToArray();
            var frame = new CNoRecordsVideoFrame(data.Length) { Data = data };
            frame.ParseData();
            // EndOfStreamReached has no localized text, so the stored text is used.
            Assert.Equal("stream ended", frame.ErrorMessage);
            // A NoData frame carries no data at all.
            Assert.Null(new CNoRecordsVideoFrame(0, 0, NoRecordsType.NoData).Data);
        }

        [Fact]
        public void BufferPools_ChunkAndRefuseOversizeRequests()
        {
            // Requests are rounded up to 1024-byte chunks taken from shared 65536-byte blocks, so
            // two 1000-byte requests share one array.
            CStreamingBuffers.Create(1024, 65536, 2, "stream009");
            var pool = CStreamingBuffers.Instance;
            var a = pool.Allocate(1000);
            var b = pool.Allocate(1000);
            Assert.Equal(new[] { 1024, 1024 }, new[] { a.Count, b.Count });
            Assert.Same(a.Array, b.Array);
            // 150000 bytes gets its own array of three blocks, and anything over ten blocks
            // throws.
            Assert.Equal(3 * 65536, pool.Allocate(150000).Array.Length);
            Assert.Throws<Exception>(() => pool.Allocate(10 * 65536 + 1));
            pool.Free(a);
            // The chunk freed from a is handed out again for a smaller request.
            Assert.Equal(a.Offset, pool.Allocate(500).Offset);
            pool.Close();
            // Freeing after Close is tolerated, and a closed pool hands out an empty segment with
            // no array.
            pool.Free(b);
            Assert.Null(pool.Allocate(10).Array);
        }

        /// <summary>
        /// 864000000000 ticks of 100 ns is one day, so it maps to the second day of 1970.
        /// </summary>
        [Theory]
        [InlineData(864000000000L, "1970-01-02T00:00:00")]
        [InlineData(0L, "1970-01-01T00:00:00")]
        [InlineData(long.MaxValue - 864000000000L, "1970-01-02T00:00:00")]
        [InlineData(long.MinValue, "0001-01-01T00:00:00")]
        public void TimeConverter_CountsTicksFrom1970(long timestamp, string utc)
        {
            Assert.Equal(utc, CCTimeConverter.ConvertToUtc(timestamp).ToString("s"));
            // Round trips are only checked for values from 0 up to 2^62, so the two extreme rows
            // test the forward conversion alone.
            if (timestamp >= 0 && timestamp < 1L << 62)
            {
                Assert.Equal(timestamp, CCTimeConverter.ConvertToTimestamp(DateTime.Parse(utc + "Z").ToUniversalTime()));
                Assert.Equal(timestamp, CCTimeConverter.ConvertToTimestamp(CCTimeConverter.ConvertToLocal(timestamp)));
            }
        }

        /// <summary>
        /// Test clock whose time the check sets before each frame.
        /// </summary>
        private class Clock : ISystemTimeProvider
        {
            public long Now;
            public long GetCurrentTimeStamp() => Now;
        }

        // It reads ServerDebugSettings.Instance, so it runs where there is an entry assembly.
        [Fact]
        public void TimestampCorrector_MapsCameraTimeOntoTheSystemClock() => EntryDomain.Run(TimestampCorrectorCheck);

        private static void TimestampCorrectorCheck()
        {
            // Frames are 400000 ticks apart and the system clock runs 500000000000 ticks ahead of
            // camera time.
            const long frame = 400000, offset = 500000000000L, cam0 = 1000000;
            // A unique camera name keeps its log lines apart from other runs in the shared log.
            var camera = "cam" + Guid.NewGuid().ToString("N");
            var clock = new Clock { Now = cam0 + offset };
            var corrector = new TimestampCorrector(camera, clock);
            corrector.Reinitialize(frame);
            var results = new System.Collections.Generic.List<string>();
            void Frame(long cam, long sys)
            {
                clock.Now = sys;
                bool changed = corrector.CorrectTimestamp(cam, cam == cam0, out long corrected);
                // Each result is whether the corrector reset plus the corrected time with the
                // offset removed.
                results.Add(changed + " " + (corrected - offset));
            }
            // System clock deviations of 0, +50, +2050 and -700 are expected to give corrected
            // times 0, 50, 1050 and 466 past the camera time.
            Frame(cam0, cam0 + offset);
            Frame(cam0 + frame, cam0 + frame + offset + 50);
            Frame(cam0 + 2 * frame, cam0 + 2 * frame + offset + 2050);
            Frame(cam0 + 3 * frame, cam0 + 3 * frame + offset - 700);
            Assert.Equal(new[] { "True 1000000", "False 1400050", "False 1801050", "False 2200466" }, results);
            Assert.Equal(cam0 + offset, corrector.LastKeyFrameTimeStamp);

            // The clock moves 200000000 ticks on while a frame is skipped; the next frame, one
            // frame later, must not count as a jump.
            clock.Now += 200000000;
            corrector.SkipFrame();
            Frame(cam0 + 4 * frame, clock.Now + frame);
            Assert.StartsWith("False", results.Last());
            // A further 110000000-tick jump ahead and a step one tick back must each reset the
            // corrector.
            Frame(cam0 + 5 * frame, clock.Now + 110000000);
            Frame(cam0 + 6 * frame, clock.Now - 1);
            Assert.Equal(new[] { "True", "True" }, results.Skip(5).Select(r => r.Split(' ')[0]));
            // The first frame counts as a jump too: it is compared with no earlier system time.
            Assert.Equal(3, GlobalLog.Lines(camera + ": System time has been changed. Resetting timers.").Length);
        }
    }
}
