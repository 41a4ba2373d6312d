/*
 * Checks data and concurrency helpers of Selrodex.Core: MultipleLock over monitors and
 * reader/writer locks, chunked arrays and a chunked byte stream with binary save, load and seek,
 * KeyedList, Range, BitMask, named error formatting, Result, Either and Return, and
 * DebugValueAverage. OnOtherThread runs a probe on a new thread and joins it, since monitors are
 * re-entrant and a probe on the test thread would succeed on locks that thread already holds.
 */
using System;
using System.IO;
using System.Threading;
using Selrodex.Core;
using Xunit;

namespace Tests.Core
{
    /// <summary>Locks, chunked arrays, small value types, Result/Either/Return and debug statistics.</summary>
    public class DataTests
    {
        /// <summary>
        /// Join waits for the thread to finish, so result holds the probe's value when it is
        /// returned.
        /// </summary>
        static bool OnOtherThread(Func<bool> _function)
        {
            var result = false;
            var thread = new Thread(() => result = _function());
            thread.Start();
            thread.Join();
            return result;
        }

        [Fact]
        public void MultipleLockTakesAllOrNothing()
        {
            object a = new object(), b = new object();
            using (var heldB = new ManualResetEventSlim())
            using (var release = new ManualResetEventSlim())
            {
                // The holder thread takes b and keeps it until release is set; heldB tells the
                // test that b is really held.
                var holder = new Thread(() => { lock (b) { heldB.Set(); release.Wait(); } });
                holder.Start();
                heldB.Wait();
                var both = new MultipleLock(a, b, MultipleLockType.MonitorLock, false);
                // b is held elsewhere, so the attempt fails; the next line then shows a was not
                // left locked, so the lock takes all or nothing.
                Assert.False(both.TryLock(100));
                Assert.True(OnOtherThread(() => { var free = Monitor.TryEnter(a); if (free) Monitor.Exit(a); return free; }));
                release.Set();
                holder.Join();

                // With b freed, Lock takes both, and locking the same instance again throws
                // InvalidOperationException.
                both.Lock();
                Assert.True(Monitor.IsEntered(a) && Monitor.IsEntered(b));
                Assert.Throws<InvalidOperationException>(() => both.Lock());
                // Detach hands the held locks to a cookie, which the static Unlock releases.
                var cookie = both.Detach();
                MultipleLock.Unlock(ref cookie);
                Assert.False(Monitor.IsEntered(a) || Monitor.IsEntered(b));
            }
        }

        [Fact]
        public void ReaderWriterLockSharesReadersAndExcludesWriters()
        {
            var rw = new StandardReaderWriterLock();
            // Each probe tries a lock of the given type with a timeout of 50 from another thread
            // and releases it if taken.
            Func<MultipleLockType, bool> tryOnOtherThread = _type => OnOtherThread(() =>
            {
                var cookie = MultipleLock.TryLock(new MultipleLockParameters(rw, _type, 50));
                var taken = cookie.IsActive;
                if (taken) MultipleLock.Unlock(ref cookie);
                return taken;
            });

            // While a read lock is held, another reader gets in and a writer does not; after
            // release a writer gets in, and while the writer holds it a reader is refused.
            rw.AcquireReaderLock();
            Assert.True(rw.IsReadLockHeld);
            Assert.True(tryOnOtherThread(MultipleLockType.ReaderLock));
            Assert.False(tryOnOtherThread(MultipleLockType.WriterLock));
            rw.ReleaseReaderLock();
            Assert.True(tryOnOtherThread(MultipleLockType.WriterLock));
            rw.AcquireWriterLock(100);
            Assert.False(tryOnOtherThread(MultipleLockType.ReaderLock));
            rw.ReleaseWriterLock();
        }

        [Fact]
        public void FragmentedArraysSaveAndLoadAcrossChunks()
        {
            // Values at index 16384 and at the last index, 39999, must survive a save and load.
            var ints = new FragmentedArray1D(40000);
            ints[16384] = 7;
            ints[39999] = -3;
            // 16385 by 20 bits; the corner bit [16384, 19] is set and its neighbour [16384, 18]
            // must come back false.
            var bits = new FragmentedBitArray(16385, 20);
            bits[16384, 19] = true;
            // Both arrays share one stream and are loaded in the same order, so each Load must
            // read exactly what its Save wrote.
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            ints.Save(writer);
            bits.Save(writer);
            stream.Position = 0;
            var reader = new BinaryReader(stream);
            var intsBack = FragmentedArray1D.Load(reader);
            var bitsBack = FragmentedBitArray.Load(reader);
            Assert.Equal(7, intsBack[16384]);
            Assert.Equal(-3, intsBack[39999]);
            Assert.True(bitsBack[16384, 19]);
            Assert.False(bitsBack[16384, 18]);
            bitsBack.SetAll(true);
            Assert.True(bitsBack[0, 0]);
        }

        [Fact]
        public void FragmentedByteStreamReadsWritesAndSeeks()
        {
            // 70000 zero bytes; seeking 4 before the end gives 69996.
            var stream = new FragmentedByteArray1DStream(new byte[70000]);
            stream.Seek(-4, SeekOrigin.End);
            Assert.Equal(69996, stream.Position);
            stream.Seek(65532, SeekOrigin.Begin);
            // The eight bytes go to 65532..65539 little-endian, so offset 65535 holds 0x05 and
            // 65536 holds 0x04, which the read below checks across offset 65536.
            stream.WriteInt64(0x0102030405060708);
            stream.Seek(-8, SeekOrigin.Current);
            Assert.Equal(0x0102030405060708, stream.ReadInt64());
            stream.Position = 65535;
            var buffer = new byte[2];
            Assert.Equal(2, stream.Read(buffer, 0, 2));
            Assert.Equal(new byte[] { 0x05, 0x04 }, buffer);
            stream.Seek(-1, SeekOrigin.End);
            // One byte remains at 69999, so a 4-byte read returns 1.
            Assert.Equal(1, stream.Read(new byte[4], 0, 4));
            // The position is now the end, 70000, and a 2-byte write there throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => stream.Write(new byte[2], 0, 2));
        }

        [Fact]
        public void SmallValueTypesFollowTheirRules()
        {
            // Items are keyed by Version.ToString, so Version(3, 4) is found as "3.4".
            var list = new KeyedList<string, Version>(_v => _v.ToString()) { new Version(1, 2), new Version(3, 4) };
            Assert.Equal(new Version(3, 4), list["3.4"]);
            Assert.True(list.Contains("1.2"));
            Assert.False(list.Contains("9.9"));

            // Start and end given as 5 and 2 come out as Start 2, and 5 itself counts as in range;
            // setting Start to 7, past the end of 5, leaves Start at 5.
            var range = new Range<int>(5, 2);
            Assert.Equal(2, range.Start);
            Assert.True(range.IsInRange(5));
            Assert.True(range.IsIntersecting(new Range<int>(3, 4)));
            Assert.False(range.IsIntersecting(new Range<int>(6, 9)));
            range.Start = 7;
            Assert.Equal(5, range.Start);

            var mask = new BitMask(0x0F0, 4);
            // Apply shifts left by 4 then masks: 0x15 becomes 0x150, and 0x150 & 0x0F0 is 0x050;
            // Extract masks then shifts right: 0x357 & 0x0F0 is 0x050, shifted to 0x5.
            Assert.Equal(0x050, mask.Apply(0x15));
            Assert.Equal(0x5, mask.Extract(0x357));

            var errors = new ChannelConfigGeneratorErrorList();
            var error = errors.Add("Channel {0:channel} gain {0:gain+0:F1}");
            error["channel"] = 3;
            error["gain"] = 2.5;
            // Under the invariant culture each named key formats to its value, gain as 2.5, and
            // the key never set gives empty text, hence the trailing space.
            Assert.Equal("Channel 3 gain 2.5 ", string.Format(System.Globalization.CultureInfo.InvariantCulture, "Channel {0:channel} gain {0:gain+0:F1} {0:missing}", error));
            Assert.Single(errors.ChannelConfigGeneratorErrors);
        }

        [Fact]
        public void ResultEitherAndReturnMatchTheirSide()
        {
            Result<int> ok = Result.Success(4);
            Result<int> failed = Result.Error<int>("E1", "broken");
            // Match calls the first function for success and the second for an error: 4 gives 8,
            // the error gives its Id "E1".
            Assert.Equal(8, ok.Match(_v => _v * 2, _e => -1));
            Assert.Equal("E1", failed.Match(_v => "", _e => _e.Id));
            // A result equals a ResultError with the same Id even though the messages differ.
            Assert.True(failed == new ResultError("E1", "other text"));
            Assert.Throws<InvalidOperationException>(() => failed.Value);
            Assert.Equal("{ \"Id\": \"E1\", \"Message\": \"broken\" }", failed.Error.ToString());
            // A non-string Id is turned into text, so 7 prints as "7".
            Assert.Equal("{ \"Id\": \"7\", \"Message\": \"m\" }", ResultError.Create(7, "m").ToString());
            Result<int, DayOfWeek> typed = ResultError.Create(DayOfWeek.Monday, "closed");
            Assert.Equal(DayOfWeek.Monday, typed.Error.Id);

            // Implicit conversions put an int on the Right and a string on the Left; Match takes
            // the right-side function first.
            Either<string, int> right = 3;
            Either<string, int> left = "x";
            Assert.Equal(EitherStatus.Right, right.State);
            Assert.Equal("x!", left.Match(_r => "", _l => _l + "!"));
            Assert.Throws<InvalidOperationException>(() => left.Right);
            // A default Either is in neither state: Case is null and Match throws BottomException.
            Assert.Null(default(Either<string, int>).Case);
            Assert.Throws<BottomException>(() => default(Either<string, int>).Match(_r => 0, _l => 1));

            int done = 0;
            // Return.Do runs the action once and gives Return.Default, which lets a void call be
            // used as a value.
            Assert.Equal(Return.Default, Return.Do(() => done++));
            Assert.Equal(1, done);
        }

        [Fact]
        public void ResultsHoldingNullCompareAndHash()
        {
            // Successes holding null are equal to each other, and both they and empty results hash
            // to 0.
            Assert.True(Result.Success<string>(null) == Result.Success<string>(null));
            Assert.False(Result.Success<string>(null) == "x");
            Assert.Equal(0, Result.Success<string>(null).GetHashCode());
            Assert.Equal(0, Result.Empty<string>().GetHashCode());
            Assert.True(Result.Success<string, string>(null) == Result.Success<string, string>(null));
            Assert.Equal(0, Result.Empty<int, string>().GetHashCode());
            // A result of another type is not equal through object.Equals even when the error
            // sides would match.
            Assert.False(Result.Success<int, DayOfWeek>(1).Equals((object)Result.Error<int>("E1", "broken")));
        }

        [Fact]
        public void MultipleLockReleasesTakenLocksWhenALaterOneThrows()
        {
            object a = new object();
            // The second entry asks for a reader lock on a plain object, which throws
            // InvalidCastException; a, taken first, must be released again.
            var parameters = new MultipleLockParameters(new MultipleLockObjectEntry(a, MultipleLockType.MonitorLock), new MultipleLockObjectEntry(new object(), MultipleLockType.ReaderLock), 100);
            Assert.Throws<InvalidCastException>(() => MultipleLock.TryLock(parameters));
            Assert.False(Monitor.IsEntered(a));
        }

        [Fact]
        public void DebugValueAverageAveragesSamplesThatSumToZero()
        {
            // Before any sample the average is NaN; -1 and 1 give average 0, squared average 1 and
            // standard deviation 1.
            var average = new DebugValueAverage("offset", "mm", 3);
            Assert.True(double.IsNaN(average.Average));
            average.Add(-1);
            average.Add(1);
            Assert.Equal(0, average.Average);
            Assert.Equal(1, average.SquaredAverage);
            Assert.Equal(1, average.StandardDeviation);
            average.Add(5);
            average.Add(5);
            // After 5 and 5 the average is (1 + 5 + 5) / 3 = 11/3, so only the last three samples
            // count, while Min still reports -1.
            Assert.Equal(11.0 / 3, average.Average, 9);
            Assert.Equal(-1, average.Min);
        }
    }
}
