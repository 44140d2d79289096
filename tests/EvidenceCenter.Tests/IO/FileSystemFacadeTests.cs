using System;
using System.Linq;
using System.Security.Cryptography;
using Fennetor.IO.Driver.Interface;
using Xunit;
using FIO = Fennetor.IO;

namespace EvidenceCenter.Tests.IO
{
    /// <summary>Fennetor.IO's File, FileInfo, Directory and Path on ordinary and virtual paths.</summary>
    public class FileSystemFacadeTests : IDisposable
    {
        private readonly string folder = System.IO.Directory.CreateDirectory(
            System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fio-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            System.IO.Directory.Delete(folder, true);
        }

        [Fact]
        public void OrdinaryFilesAreWrittenReadListedAndCopied()
        {
            // EnsureExistence gives back the path it made, which the test then uses.
            string sub = FIO.Directory.EnsureExistence(System.IO.Path.Combine(folder, "sub"));
            string path = System.IO.Path.Combine(sub, "a.txt");
            FIO.File.WriteAllText(path, "hello");

            Assert.True(FIO.File.Exists(path));
            Assert.False(FIO.File.Exists(System.IO.Path.Combine(folder, "missing.txt")));
            Assert.Equal("hello", FIO.File.ReadAllText(path));
            // ThrowsAny also accepts exceptions derived from FileNotFoundException.
            Assert.ThrowsAny<System.IO.FileNotFoundException>(() => FIO.File.ReadAllText(path + ".missing"));
            using (var info = FIO.FileInfo.Create(path))
            {
                Assert.Equal(new System.IO.FileInfo(path).Length, info.Length);
                Assert.Equal(MD5.Create().ComputeHash(System.IO.File.ReadAllBytes(path)), info.GetMd5());
                // The directory's full name has no trailing separator.
                Assert.Equal(sub, info.Directory.FullName);
            }

            using (var root = FIO.DirectoryInfo.Create(folder))
            {
                // Directory names come back as full paths.
                Assert.Equal(new[] { sub }, root.GetDirectoryNames().ToArray());
                // Counts recursively: the only file lies in sub, not in the root.
                Assert.Equal(1, root.TotalNumberOfFiles());
                Assert.Equal(new[] { path }, root.GetFiles("*.txt", FIO.SearchOption.AllDirectories).Select(f => f.FullName).ToArray());
                Assert.Empty(root.GetFiles("*.doc", FIO.SearchOption.AllDirectories));
            }

            string copy = System.IO.Path.Combine(folder, "copy");
            FIO.Directory.Copy(sub, copy, false);
            Assert.Equal("hello", System.IO.File.ReadAllText(System.IO.Path.Combine(copy, "a.txt")));
            Assert.Equal(folder, FIO.Directory.GetParent(copy).FullName);
        }

        [Fact]
        public void VirtualPathsStayAsGivenAndAreReadOnly()
        {
            const string volume = @"image:\12\vol_0";
            char separator = System.IO.Path.DirectorySeparatorChar;
            // A leading slash on the second part does not replace the volume, unlike
            // System.IO.Path.Combine with a rooted second path.
            Assert.Equal(volume + separator + "dir", FIO.Path.Combine(volume, "/dir"));
            Assert.Equal(volume, FIO.Path.GetFullPath(volume));
            // Forward slashes are accepted; the inner path comes back with backslashes and without
            // the image prefix and number.
            Assert.True(Utils.ParseNativeFilepath(@"image:/12/vol_0/dir/f.txt", out int guid, out string inner));
            Assert.Equal(12, guid);
            Assert.Equal(@"vol_0\dir\f.txt", inner);

            var fs = new FileSystem(new DriveFileSystemInfo { name = "vol_0" }) { Guid = 12 };
            // With no drive letter the root is the volume path built from Guid and name; with one
            // it is that drive's root.
            Assert.Equal(volume, fs.RootDirectory);
            // The drive letter of the given path is replaced by the volume path even though the
            // volume has no letter.
            Assert.Equal(volume + separator + "dir", FIO.Path.SubstituteDriveLetterWithRawAccess(@"D:\dir", fs));
            fs.DriveLetter = "x";
            Assert.Equal(@"x:\", fs.RootDirectory);

            // Writing to a volume path throws and leaves no file behind.
            Assert.Throws<NotSupportedException>(() => FIO.File.WriteAllText(volume + @"\f.txt", "x"));
            Assert.False(FIO.File.Exists(volume + @"\f.txt"));
        }

        [Fact]
        public void FileRightUnderTheRootLiesInTheRoot()
        {
            string rooted = System.IO.Path.DirectorySeparatorChar + "image.001";
            // A file right under the root gives the separator itself, not an empty string.
            Assert.Equal(rooted.Substring(0, 1), FIO.Path.GetDirectoryName(rooted));
        }
    }
}
