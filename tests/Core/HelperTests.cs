/*
 * Checks the small shared helpers by calling each one directly and comparing its result. It covers
 * hash combining, string, number and date helpers, typed parsing, casting and directory copying.
 * The directory fact builds one tree under a unique temp folder and another, relative one in the
 * current working directory. Its finally block deletes both trees whether or not an assertion
 * failed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Selrodex.Core;
using Xunit;

namespace Tests.Core
{
    /// <summary>Hash combining and the string, number, date, parsing and directory helpers.</summary>
    public class HelperTests
    {
        [Fact]
        public void CombinedHashCodesCountEveryItemOnce()
        {
            // Changing only the last item, and then only the first, must change the result, so
            // both ends of the argument list feed the hash.
            Assert.NotEqual(Utilities.CombineDynamicHashCodes(1, 2, 3), Utilities.CombineDynamicHashCodes(1, 2, 4));
            Assert.NotEqual(Utilities.CombineDynamicHashCodes(1, 2, 3), Utilities.CombineDynamicHashCodes(5, 2, 3));
            // Nine items (1..9), so the final-item check also covers an input longer than the
            // short cases above.
            var nine = Enumerable.Range(1, 9).ToArray();
            // ToArray copies the array, so setting index 8 from 9 to 10 leaves nine untouched.
            var changedLast = nine.ToArray();
            changedLast[8] = 10;
            Assert.NotEqual(Utilities.CombineDynamicHashCodes(nine), Utilities.CombineDynamicHashCodes(changedLast));
            Assert.NotEqual(Utilities.CombineObjectHashCodes("a", "b", "c"), Utilities.CombineObjectHashCodes("a", "b", "d"));
            // Equal inputs must combine to equal codes within one run.
            Assert.Equal(Utilities.CombineObjectHashCodes("a", "b"), Utilities.CombineObjectHashCodes("a", "b"));
        }

        [Fact]
        public void StringNumberDateAndParsingHelpers()
        {
            // An empty string and null count as equal.
            Assert.True("".CompareWithEmptyNullEqual(null));
            Assert.False("a".CompareWithEmptyNullEqual("b"));
            Assert.Equal("key", "key=value".GetUntilOrEmpty("="));
            // The separator is at index 0, so the text before it, and the result, is empty.
            Assert.Equal("", "=value".GetUntilOrEmpty("="));
            // Splitting 10 into 4 equal steps of 2.5 gives 5 boundary points, both ends included.
            Assert.Equal(new[] { 0, 2.5, 5, 7.5, 10 }, 10.0.Split(4));
            // The difference is 0.05, which lies within the tolerance of 0.1.
            Assert.True(DoubleUtilities.AboutEqual(1.0, 1.05, 0.1));
            // 2024 is a leap year, so this date exists and is returned as built.
            Assert.Equal(new DateTime(2024, 2, 29), DateTimeUtilities.CreateOrDefault(2024, 2, 29));
            // 2023 has no such date, so the helper returns default(DateTime) instead of throwing.
            Assert.Equal(default(DateTime), DateTimeUtilities.CreateOrDefault(2023, 2, 29));

            Assert.True(ParsingUtilities.TryParse("1.5", NumberFormatInfo.InvariantInfo, typeof(double), out var number));
            Assert.Equal(1.5, number);
            // The out value is boxed as the requested type, so it equals a short and not an int.
            Assert.True(ParsingUtilities.TryParse("-12", NumberFormatInfo.InvariantInfo, typeof(short), out number));
            Assert.Equal((short)-12, number);
            // 300 is outside the byte range 0..255, so the parse fails.
            Assert.False(ParsingUtilities.TryParse("300", NumberFormatInfo.InvariantInfo, typeof(byte), out number));
            // TryParse returns false for decimal even though the text "1" is well formed.
            Assert.False(ParsingUtilities.TryParse("1", NumberFormatInfo.InvariantInfo, typeof(decimal), out number));
            // A failed cast yields default(int), which is 0, instead of throwing.
            Assert.Equal(0, CastingHelper.DynamicCast<int>("x"));
            Assert.True(CastingHelper.DynamicCast<string>("x", out var text) && text == "x");
        }

        [Fact]
        public void DirectoryHelpersCopyTreesAndFindAnExistingParent()
        {
            // A GUID-named root keeps concurrent runs from sharing a folder.
            var root = Path.Combine(Path.GetTempPath(), "dirs-" + Guid.NewGuid().ToString("N"));
            var source = Path.Combine(root, "source");
            var target = Path.Combine(root, "target");
            // The relative name resolves against the current working directory, not the temp root.
            var relative = "copy-" + Guid.NewGuid().ToString("N");
            IDirectory directory = new DirectoryWrapper();
            try
            {
                directory.CreateDirectory(Path.Combine(source, "sub"));
                File.WriteAllText(Path.Combine(source, "sub", "a.txt"), "new");
                directory.CreateDirectory(Path.Combine(target, "sub"));
                File.WriteAllText(Path.Combine(target, "sub", "a.txt"), "old");

                // With overwrite false, the file that already exists in the target keeps its old
                // text.
                DirectoryOperation.CopyDirectory(source, target, false);
                Assert.Equal("old", File.ReadAllText(Path.Combine(target, "sub", "a.txt")));
                DirectoryOperation.CopyDirectory(source, target, true);
                Assert.Equal("new", File.ReadAllText(Path.Combine(target, "sub", "a.txt")));
                // Exactly one .txt in the whole target shows the copy merged into the existing sub
                // folder instead of nesting a second one.
                Assert.Single(directory.GetFiles(target, "*.txt", SearchOption.AllDirectories));
                // A relative source whose name recurs inside it keeps the inner name.
                directory.CreateDirectory(Path.Combine(relative, relative));
                File.WriteAllText(Path.Combine(relative, relative, "b.txt"), "b");
                DirectoryOperation.CopyDirectory(relative, Path.Combine(root, "copy"), false);
                Assert.True(File.Exists(Path.Combine(root, "copy", relative, "b.txt")));

                // The lookup climbs from source/missing/deeper past the two missing levels to
                // source, the nearest folder that exists.
                Assert.Equal(source, Utilities.GetValidDirectory(Path.Combine(source, "missing", "deeper")));
                Assert.Equal(new[] { "sub" }, new DirectoryInfo(target).GetValidDirectories().Select(_d => _d.Name));
                // Both missing levels are created in one call.
                DirectoryOperation.CreateDirectoryIfNotExist(Path.Combine(root, "own", "deeper"), false);
                Assert.True(Directory.Exists(Path.Combine(root, "own", "deeper")));
            }
            finally
            {
                directory.Delete(root, true);
                // The relative tree lies outside root, so it needs its own delete.
                directory.Delete(relative, true);
            }
        }
    }
}
