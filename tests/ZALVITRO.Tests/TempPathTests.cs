/*
 * Checks that TempPath makes each new subfolder directly inside the folder its getter returns, and
 * that a getter naming a folder that does not exist is refused when it is set.
 */
using System;
using System.IO;
using Xunit;
using ZALVITRO.TempPathTool;

namespace ZALVITRO.Tests
{
    public class TempPathTests
    {
        [Fact]
        public void NewSubFolderIsCreatedInTheFolderOfTheGetter()
        {
            var root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                TempPath.SetTempPathGetter(() => root);
                var sub = TempPath.GetNewSubFolder();
                Assert.True(Directory.Exists(sub));
                Assert.Equal(root, Path.GetDirectoryName(sub));
            }
            finally
            {
                // The getter is set through a static method, so it is reset before the folder is
                // deleted to keep later tests off this removed path.
                TempPath.SetTempPathGetter(null);
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void GetterOfAMissingFolderIsRefused()
        {
            var missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Assert.Throws<ArgumentException>(() => TempPath.SetTempPathGetter(() => missing));
        }
    }
}
