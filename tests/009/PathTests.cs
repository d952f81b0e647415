/*
 * Checks how the path helpers map names onto the AppData, ProgramData, temp and assembly folders,
 * and how they strip signal ids and invalid characters. Each test instance first makes Paths009
 * set its two root overrides, so every expected path is built from Paths009.AppData and
 * Paths009.ProgramData rather than from the machine's own folders.
 */
using System.IO;
using qualelia.CaptureCAM.Utility;
using Xunit;

namespace qualelia.Tests.Utility009
{
    public class PathTests
    {
        public PathTests()
        {
            // Touching Paths009 runs its static constructor before any helper caches a root;
            // Ensure itself does nothing.
            Paths009.Ensure();
        }

        // {A} is the AppData root, {P} the ProgramData root; on Linux the Windows-style parts
        // ("Temp\", the "\" after "Server") stay literal backslashes in the names.
        [Theory]
        [InlineData("cache", PathHelper.Application.Player, true, "{A}/Player/Temp\\cache")]
        [InlineData("\\cache", PathHelper.Application.Player, true, "{A}/Player/Temp\\cache")]
        [InlineData("cache", PathHelper.Application.Server, true, "{P}/Server\\/Temp\\cache")]
        [InlineData("{A}/Player/Temp\\x", PathHelper.Application.Player, true, "{A}/Player/Temp\\x")]
        [InlineData("..\\x", PathHelper.Application.Player, false, "")]
        [InlineData("\\\\host\\share", PathHelper.Application.Player, false, "")]
        [InlineData("\\", PathHelper.Application.Player, false, "")]
        [InlineData("", PathHelper.Application.Player, false, "")]
        [InlineData("/etc/x", PathHelper.Application.Player, false, "")]
        public void TryGetTemporaryPath_StaysInsideTheTempFolders(string path, PathHelper.Application app, bool ok, string expected)
        {
            // Inputs and expected values both pass through this replace, since the real roots are
            // random per process and cannot be written into the InlineData.
            string Fill(string s) => s.Replace("{A}", Paths009.AppData).Replace("{P}", Paths009.ProgramData);
            // result starts as "old" so the assertion shows that a rejected path sets it to an
            // empty string rather than leaving it as it was.
            string result = "old";
            // A leading backslash is dropped, a path already inside the temp folder is kept, and a
            // parent step, a share path, a bare backslash, an empty string or a path outside the
            // roots all return false.
            Assert.Equal(ok, TemporaryPath.TryGetTemporaryPath(Fill(path), ref result, app));
            Assert.Equal(Fill(expected), result);
        }

        [Fact]
        public void DataRoots_FollowTheOverrides()
        {
            Assert.Equal(Path.Combine(Paths009.AppData, "Player", "Log\\"), AppDataPath.GetAbsolutePath("Log\\", PathHelper.Application.Player));
            // ManagerBackup maps to the nested Manager/Backup folder under the AppData root.
            Assert.Equal(Path.Combine(Paths009.AppData, "Manager/Backup", "a.xml"), AppDataPath.GetAbsolutePath("a.xml", PathHelper.Application.ManagerBackup));
            Assert.Equal(Path.Combine(Paths009.ProgramData, "a.xml"), ProgramDataPath.GetAbsolutePath("a.xml", PathHelper.Application.None));
            // A drive-letter path comes back unchanged instead of being joined to the ProgramData
            // root.
            Assert.Equal("C:\\x", ProgramDataPath.GetAbsolutePath("C:\\x", PathHelper.Application.Server));
            var dir = Path.GetDirectoryName(typeof(AssemblyPath).Assembly.Location);
            // The expected value appends a backslash to the assembly folder before the join, and
            // GetRelativePath removes that same prefix to give back "x".
            Assert.Equal(Path.Combine(dir + "\\", "x"), AssemblyPath.GetAbsolutePath("x"));
            Assert.Equal("x", AssemblyPath.GetRelativePath(dir + "\\x"));
        }

        [Theory]
        [InlineData("[a:1] name", "name")]
        [InlineData("[a] name", "[a] name")]
        [InlineData("plain", "plain")]
        public void RemoveSignalId_DropsOnlyAnIdWithColon(string input, string expected)
        {
            // "[a:1] name" loses the bracket and the space after it, while "[a] name", with no
            // colon, is returned whole.
            Assert.Equal(expected, PathHelper.RemoveSignalId(input));
        }

        [Fact]
        public void InvalidCharacters_AreRemoved()
        {
            Assert.Equal("ab", PathHelper.RemoveInvalidFileNameChars("a/b"));
            Assert.Equal("abc", PathHelper.RemoveInvalidDirectoryChars("a?b*c"));
            // For "a:b:c" the colon at index 1, in drive-letter position, is not reported and the
            // one at index 3 is; "C:\\x" has only the drive colon, so -1.
            Assert.Equal(3, PathHelper.FindInvalidCharInDirectoryName("a:b:c", 0));
            Assert.Equal(-1, PathHelper.FindInvalidCharInDirectoryName("C:\\x", 0));
        }
    }
}
