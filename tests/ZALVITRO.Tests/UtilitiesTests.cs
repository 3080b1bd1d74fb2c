/*
 * Tests the ZALVITRO.Utilities helpers one fact at a time: task queueing and reruns, stream
 * hashing, image conversion and centering, filename cleanup, word diffs, nullable Guid ordering,
 * flag splitting and truncation. Small local ITask and ITaskId types let the task test count runs
 * atomically while the manager runs them. Most tests also assert what happens on null, empty or
 * out-of-range input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Xunit;
using ZALVITRO.Utilities;

namespace ZALVITRO.Tests
{
    public class UtilitiesTests
    {
        /// <summary>
        /// Ids are equal when their numbers match, so two tasks built with the same number share
        /// one id.
        /// </summary>
        private sealed class Id : ITaskId
        {
            private readonly int _no;
            public Id(int no) { _no = no; }
            public override bool Equals(object obj) { return obj is Id && ((Id)obj)._no == _no; }
            public override int GetHashCode() { return _no; }
        }

        /// <summary>
        /// Run returns true only once Runs reaches RunsWanted. The test expects the manager to run
        /// a task again while Run returns false. For example, RunsWanted 3 gives false, false, true
        /// and ends with Runs at 3.
        /// </summary>
        private sealed class CountingTask : ITask
        {
            public int Runs;
            public int RunsWanted = 1;
            public CountingTask(int id) { Id = new Id(id); }
            public ITaskId Id { get; private set; }
            public bool Run() { return Interlocked.Increment(ref Runs) >= RunsWanted; }
        }

        [Fact]
        public void TaskManagerRunsQueuedTasksOnceByIdAndAgainWhenTheyAskForIt()
        {
            var manager = new TaskManager(2);
            try
            {
                var tasks = Enumerable.Range(0, 5).Select(i => new CountingTask(i)).ToArray();
                tasks[4].RunsWanted = 3;
                foreach (var task in tasks)
                    Assert.True(manager.Add(task));
                // Polls for at most 100 × 50 ms, about 5 s, until every task has reached its
                // wanted count.
                for (var i = 0; i < 100 && tasks.Any(t => t.Runs < t.RunsWanted); i++)
                    Thread.Sleep(50);
                // The extra wait lets any unwanted further run show up in the counts before they
                // are checked.
                Thread.Sleep(200);
                Assert.Equal(new[] { 1, 1, 1, 1, 3 }, tasks.Select(t => t.Runs));
                Assert.False(manager.Add(null));
            }
            finally
            {
                // Stop is called in finally so the manager is stopped even when an assertion
                // fails.
                manager.Stop();
            }
        }

        [Fact]
        public void HashComputerGivesTheSha1OfTheStream()
        {
            var data = Encoding.UTF8.GetBytes("document content");
            using (var sha1 = SHA1.Create())
                Assert.Equal(sha1.ComputeHash(data), HashComputer<SHA1Managed>.ComputeHash(new MemoryStream(data)));
            Assert.Null(HashComputer<SHA1Managed>.ComputeHash(null));
        }

        [Fact]
        public void ImagesRoundTripThroughBytesAndAreCenteredWithTheirAspectRatio()
        {
            using (var image = Color.Red.ToImage(new Size(40, 20)))
            {
                var bytes = image.ToByteArray(ImageFormat.Png);
                using (var copy = bytes.ToImage())
                {
                    Assert.Equal(new Size(40, 20), copy.Size);
                    Assert.Equal(Color.Red.ToArgb(), ((Bitmap)copy).GetPixel(5, 5).ToArgb());
                }
                // Centering 40×20 into 20×20 keeps the 2:1 ratio, giving a 20×10 image. The test
                // expects row 1 to be transparent and the middle pixel to be red.
                using (var centered = (Bitmap)image.ToCenteredImage(new Size(20, 20)))
                {
                    Assert.Equal(new Size(20, 20), centered.Size);
                    Assert.Equal(0, centered.GetPixel(10, 1).A);
                    Assert.Equal(Color.Red.ToArgb(), centered.GetPixel(10, 10).ToArgb());
                }
            }
            // Bytes that do not form an image give null rather than an exception.
            Assert.Null(new byte[3].ToImage());
            Assert.Throws<ArgumentOutOfRangeException>(() => new Bitmap(4, 4).ToCenteredImage(Size.Empty));
        }

        [Fact]
        public void FileNamesAreMadeValidAndKeepTheirExtensionWhenCut()
        {
            // The slash and the NUL character are dropped and the trailing space is trimmed.
            Assert.Equal("abc.txt", "a/b\0c.txt ".ToValidFilename());
            Assert.Null("..".ToValidFilename());
            // 300 x's plus ".pdf" is cut to MaxFilenameLength by shortening the x run, so the
            // extension stays whole.
            var cut = (new string('x', 300) + ".pdf").ToValidFilename();
            Assert.Equal(FileExtensions.MaxFilenameLength, cut.Length);
            Assert.EndsWith("x.pdf", cut);
            // Repeated leading dots collapse to one and the extension is lowercased. "..." has no
            // extension, so it gives null.
            Assert.Equal(".pdf", "..PDF".ConvertFileExtension());
            Assert.Null("...".ConvertFileExtension());
            Assert.Equal(string.Empty, ((string)null).ConvertFileExtension(nullOrEmptyConversion: NullOrEmptyConversion.ToEmpty));
        }

        [Fact]
        public void DiffMarksRemovedAndInsertedWords()
        {
            // The test expects a word-level diff in which the removed word comes just before the
            // word inserted in its place.
            var words = DiffTool.GetDifferences("the old text stays", "the new text stays");
            Assert.Equal(new[] { "the", "old", "new", "text", "stays" }, words.Select(w => w.Value));
            Assert.Equal(new[] { DiffTool.ChangeType.None, DiffTool.ChangeType.Removed, DiffTool.ChangeType.Inserted, DiffTool.ChangeType.None, DiffTool.ChangeType.None },
                         words.Select(w => w.Change).ToArray());
            Assert.All(DiffTool.GetDifferences(null, "added"), w => Assert.Equal(DiffTool.ChangeType.Inserted, w.Change));
        }

        [Fact]
        public void GuidComparerSortsNullFirstAndTreatsTwoNullsAsEqual()
        {
            // The test expects null to sort first and Guid.Empty second, ahead of the random Guid.
            var ids = new Guid?[] { Guid.NewGuid(), null, Guid.Empty };
            Array.Sort(ids, GuidComparer.Instance);
            Assert.Equal(new Guid?[] { null, Guid.Empty }, ids.Take(2));
            Assert.True(GuidComparer.Instance.Equals((Guid?)null, null));
            Assert.False(GuidComparer.Instance.Equals(Guid.Empty, (Guid?)null));
        }

        [Flags]
        private enum Rights { None = 0, Read = 1, Write = 2, ReadWrite = Read | Write, Delete = 4 }

        [Fact]
        public void FlagsAreSplitIntoSingleFlags()
        {
            Assert.Equal(new[] { Rights.Read, Rights.Delete }, (Rights.Read | Rights.Delete).ToFlags());
            // DayOfWeek is not a flags enum, and its value comes back alone.
            Assert.Equal(new[] { DayOfWeek.Friday }, DayOfWeek.Friday.ToFlags());
            Assert.True(EnumExtensions.IsFlagsEnum<Rights>());
            // Changing the returned array must not change what a later call returns.
            var flags = EnumExtensions.Flags<Rights>();
            flags[0] = Rights.None;
            Assert.NotEqual(Rights.None, EnumExtensions.Flags<Rights>()[0]);
        }

        [Fact]
        public void StringsAreTruncatedWithOrWithoutTheAppendedText()
        {
            // The 8-character input stays whole, since cutting to 5 and adding three dots would
            // also give 8 characters.
            Assert.Equal("abcdefgh", "abcdefgh".Truncate(5, "..."));
            Assert.Equal("abcde...", "abcdefghi".Truncate(5, "..."));
            // In ellipsis mode, four characters plus the single "…" give a total length of 5.
            Assert.Equal("abcd…", "abcdefghi".Truncate(5, StringTruncationMode.TruncateAndAddHorizontalEllipsis));
            Assert.Throws<ArgumentOutOfRangeException>(() => "a".Truncate(0, "."));
            Assert.True("/a/b[1]".IsValidXPath());
            Assert.False("/a/[".IsValidXPath());
        }
    }
}
