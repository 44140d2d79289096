/*
 * Collects static file helpers built on the Fennetor.IO wrappers and System.IO. They read whole
 * files or lines, test a file's leading bytes against a signature, and detect and inflate gzip
 * data. They also build paths under the application, executable and temp folders, and pick names
 * that do not collide with existing files or folders. For a missing file, the read helpers return
 * null, false, an empty list or an empty string instead of throwing. The unique-name helpers cut
 * the directory string to a fixed length cap, then try numeric suffixes from 1 upward until
 * System.IO reports neither a file nor a folder at that path. The file variants then create an
 * empty file to claim the name.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Helpers;
using Fennetor.IO;
using FileInfo = Fennetor.IO.FileInfo;
using FileStream = Fennetor.IO.FileStream;
using IOException = Fennetor.IO.IOException;
using MemoryStream = Fennetor.IO.MemoryStream;
using Path = Fennetor.IO.Path;

  public static class FileHelper
  {
    /// <summary>
    /// Length caps: the first is for directory names and the combined case directory path, the
    /// second for unique file names, the third for a case directory on its own.
    /// </summary>
    private const int maxDirPathLen = 247;
    private const int maxFilePathLen = 259;
    private const int maxCaseDirPathLen = 217;

    public static byte[] ReadFile(string filePath)
    {
      using (var file = FileInfo.Create(filePath))
      {
        return ReadFile(file);
      }
    }

    public static byte[] ReadFile(FileInfo file)
    {
      // A null or missing file yields null, not an empty array.
      if (file == null || !file.Exists)
        return null;
          
      using (var inputStream = file.OpenRead())
      {
        // The buffer is sized from file.Length; if the stream ends early, the unread tail stays
        // zero.
        var data = new byte[file.Length];
        // A stream may return fewer bytes than asked, so reading goes on until the buffer is full
        // or the stream ends.
        for (int read = 0, count; read < data.Length && (count = inputStream.Read(data, read, data.Length - read)) > 0; read += count)
        {
        }
        return data;
      }
    }

    /// <summary>
    /// Reads from the stream's current position, which is the start only for a freshly opened
    /// stream; any exception becomes false.
    /// </summary>
    private static bool HasSignatureAtStart(FileStream fileStream, byte[] signature)
    {
        try
        {
            if (fileStream == null)
                return false;

            var data = new byte[signature.Length];
            // A file shorter than the signature gives a short read and so false.
            if (fileStream.Read(data, 0, signature.Length) != signature.Length)
                return false;
            
            return ByteArrayHelper.MemCmp(data, signature, signature.Length) == 0;
        }
        catch
        {
            return false;
        }
    }

    public static bool HasSignatureAtStart(FileInfo file, byte[] signature)
    {
      if (file == null || !file.Exists)
        return false;

      using (var stream = file.OpenRead())
      {
        return HasSignatureAtStart(stream, signature);
      }
    }

    /// <summary>
    /// Failures while creating or opening the FileInfo are caught here too, so every failure path
    /// gives false.
    /// </summary>
    public static bool HasSignatureAtStart(string filePath, byte[] signature)
    {
      try
      {
        using (var file = FileInfo.Create(filePath))
        {
          return HasSignatureAtStart(file, signature);
        }
      }
      catch
      {
        return false;
      }
    }

    public static string GetFileExtension(string filePath)
    {
      return Path.GetExtension(filePath, true);
    }

    /// <summary>
    /// checks if byte array is actually gzip file
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool IsCompressedStream(byte[] data)
    {
      // gzip header is (1f 8b 8 0)
      return data.Length >= 4 && data[0] == 0x1f && data[1] == 0x8b && data[2] == 0x08 && data[3] == 0;
    }

    /// <summary>
    /// Inflates gzip data into a buffer that starts at ten times the compressed size. Each read
    /// asks for up to one chunk of the compressed length. When less than a chunk of room remains,
    /// the buffer grows by one chunk and the bytes read so far are copied over. Example: 100
    /// compressed bytes start a 1000-byte buffer; once 950 bytes are read, 950 + 100 &gt; 1000, so
    /// it grows to 1100.
    /// </summary>
    public static byte[] DecompressData(byte[] data)
    {
      using (var compressedStream = new MemoryStream(data))
      {
        int readBytes = 0;
        byte[] buffer;
        using (var decompressingStream = new GZipStream(compressedStream, CompressionMode.Decompress))
        {
          int chunkSize = data.Length;
          readBytes = 0;
          // The long multiplier makes the size product long.
          buffer = new byte[data.Length * 10L];

          while (true)
          {
            int bytesRead = decompressingStream.Read(buffer, readBytes, chunkSize);
            if (bytesRead == 0) // no more data
              break;
            readBytes += bytesRead;

            if (readBytes + chunkSize > buffer.Length) // reallocate array
            {
              var newBuffer = new byte[buffer.Length + chunkSize];
              Array.Copy(buffer, 0, newBuffer, 0, readBytes);
              buffer = newBuffer;
            }
          }
        }
        // The result is trimmed to exactly the bytes decompressed, dropping the spare buffer
        // space.
        data = new byte[readBytes];
        Array.Copy(buffer, 0, data, 0, readBytes);
        return data;
      }
    }

    public static string GetFileNameInAppFolder(string shortFilename)
    {
      var appFolder = Path.ApplicationFolder;
      return Path.Combine(appFolder, shortFilename);
    }

    public static string GetFileNameInAppFolder(string subFolderName, string shortFilename)
    {
      var appFolder = Path.ApplicationFolder;
      var subFolder = Path.Combine(appFolder, subFolderName);
      return Path.Combine(subFolder, shortFilename);
    }

    /// <summary>
    /// Declared as an extension method, so it can also be called as
    /// name.GetFileNameNearExecutable().
    /// </summary>
    public static string GetFileNameNearExecutable(this string shortFilename)
    {
      var executableFolder = Path.ApplicationExecutableFolder;
      return Path.Combine(executableFolder, shortFilename);
    }

    public static string GetFileNameNearExecutable(string subFolderName, string shortFilename)
    {
      var executableFolder = Path.ApplicationExecutableFolder;
      var subFolder = Path.Combine(executableFolder, subFolderName);
      return Path.Combine(subFolder, shortFilename);
    }

    public static string GetTempFileName(string shortFilename)
    {
      return Path.Combine(Path.GetTempPath(), shortFilename);
    }

    public static string GetTempFileName(string shortFilename, string extension)
    {
      return Path.Combine(Path.GetTempPath(), shortFilename + extension);
    }

    public static string GetTempPath()
    {
      return Path.GetTempPath();
    }
    
    /// <summary>
    /// Reads every line into a list before returning. A converter that returns null drops that
    /// line; with no converter, lines are kept unchanged. A missing file gives an empty list with
    /// nothing logged.
    /// </summary>
    public static System.Collections.Generic.IEnumerable<string> SafeReadLines(string fileName, Func<string, string> converter, ITaskLogger logger)
    {
      var list = new System.Collections.Generic.List<string>();
      try
      {
        using (var fileInfo = FileInfo.Create(fileName))
        {
          if (fileInfo == null || !fileInfo.Exists)
            return list;

          using (var file = fileInfo.OpenRead())
          using (var reader = new Fennetor.IO.StreamReader(file))
          {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
              if (converter != null)
              {
                var convertedLine = converter(line);
                if (convertedLine != null)
                  list.Add(convertedLine);
              }
              else
              {
                list.Add(line);
              }
            }
          }
        }
      }
      catch (IOException ex)
      {
        logger.LogMessage("Failed to open {0}", fileName);
        logger.LogMessage(ex + "");
      }

      return list;
    }

    /// <summary>
    /// Example: parent C:\a and child C:\a\b pass the substring and length tests, and their parents
    /// C:\ and C:\a differ, so the result is true. For child C:\ab both parents are C:\, so it is
    /// false. A parent folder with no parent of its own gives true.
    /// </summary>
    [Obsolete("Must be eliminated because of performance problems on image:\\ style paths")]
    public static bool IsChildFolder(string parentFolder, Fennetor.IO.DirectoryInfo childFolderCandidate)
    {
      String parentFolderName = parentFolder;
      var childFolderName = childFolderCandidate.FullName;

      if (String.IsNullOrEmpty(parentFolderName) || String.IsNullOrEmpty(childFolderName))
        return false;

      if (childFolderName.IndexOf(parentFolderName, 0, StringComparison.InvariantCultureIgnoreCase) == -1)
        return false;

      if (childFolderName.Length == parentFolderName.Length)
        return false;

      using (var candidateParent = Fennetor.IO.Directory.GetParent(parentFolderName))
      using (var childParent = childFolderCandidate.Parent)
      {
        if (childParent == null)
          return false;

        return candidateParent == null || !StringHelper.EqInvNoCase(candidateParent.FullName, childParent.FullName);
      }
    }

    /// <summary>
    /// Example: if D:\out and D:\out_1 exist, this returns D:\out_2. The base is shortened so that
    /// base plus suffix stays within maxDirPathLen. Nothing is created on disk.
    /// </summary>
    public static string GetUniqueDirectoryName(string dir)
    {
      if (dir.Length > maxDirPathLen)
        dir = dir.Substring(0, maxDirPathLen);
      var uniqueDir = dir;
      int postfixIndex = 1;
      while (System.IO.Directory.Exists(uniqueDir) || System.IO.File.Exists(uniqueDir))
      {
        var dirPostfix = string.Format("_{0}", postfixIndex++);

        int correctLength = maxDirPathLen - dirPostfix.Length;
        if (dir.Length > correctLength)
          dir = dir.Substring(0, correctLength);
        uniqueDir = dir + dirPostfix;
      }
      return uniqueDir;
    }

    /// <summary>
    /// The formatted suffix becomes a child of dir, with the index starting at 1; for example, a
    /// format Case_{0} gives dir\Case_1, then dir\Case_2 while earlier ones exist.
    /// </summary>
    public static string GetUniqueDirectoryName(string dir, string suffixDirFormat)
    {
      var postfixIndex = 1;
      string fullPath;
      do
      {
        var dirNameWithSuffix = string.Format(suffixDirFormat, postfixIndex++);
        var correctLength = maxDirPathLen - dirNameWithSuffix.Length - 1; // - 1 for directorySeparatorChar
        if (dir.Length > correctLength)
          dir = dir.Substring(0, correctLength);
        fullPath = Path.Combine(dir, dirNameWithSuffix);
      } while (System.IO.Directory.Exists(fullPath) || System.IO.File.Exists(fullPath));

      return fullPath;
    }

    /// <summary>
    /// Generates unique name by path of temp folder
    /// </summary>
    /// <param name="fileName">file name</param>
    /// <returns>full unique file name</returns>
    public static string GetUniqueTempFile(string fileName)
    {
      return GetUniqueFileName(Path.GetTempPath(), fileName);
    }

    /// <summary>
    /// A free name is created as given; otherwise report.txt turns into the pattern report_{0}.txt
    /// and is tried from report_1.txt upward.
    /// </summary>
    public static string GetUniqueFileName(string destDir, string fileNameWithExtension)
    {
      var destFile = Path.Combine(destDir, fileNameWithExtension);
      if (!System.IO.Directory.Exists(destFile) && !System.IO.File.Exists(destFile))
        return CreateFile(destFile);
      else
      {
        var ext = Path.GetExtension(fileNameWithExtension, true);
        var fileNameWithoutExt = Path.GetFileNameWithoutExtension(fileNameWithExtension);
        return GetUniqueFileName(destDir, fileNameWithoutExt + "_{0}", ext);
      }
    }

    public static string GetUniqueFileName(string dir, string shortFileNameFormat, string extension)
    {
      // dir is cut to leave room for the extension and one separator under maxFilePathLen.
      var correctLength = maxFilePathLen - extension.Length - 1;
      if (dir.Length > correctLength)
        dir = dir.Substring(0, correctLength);

      int postfixIndex;
      string filename;

      return GetNotExistingFileName(dir, shortFileNameFormat + extension, 1, out postfixIndex, out filename);
    }

    /// <summary>
    /// postfixIndex comes back one past the index used, so a caller can pass it in again as
    /// currentPostfixIndex to continue the series; starting at 1 with name_1 free returns
    /// postfixIndex 2.
    /// </summary>
    public static string GetNotExistingFileName(string dir, string shortFilenameFormat, int currentPostfixIndex, out int postfixIndex, out string filename)
    {
      string fullFilename;
      postfixIndex = currentPostfixIndex;
      do
      {
        filename = string.Format(shortFilenameFormat, postfixIndex);
        fullFilename = Path.Combine(dir, filename);
        ++postfixIndex;
      } while (System.IO.Directory.Exists(fullFilename) || System.IO.File.Exists(fullFilename));

      return CreateFile(fullFilename);
    }

    ///<returns>returns created filename</returns>
    private static string CreateFile(string fullFileName)
    {
      var dirName = Path.GetDirectoryName(fullFileName);
      if (!System.IO.Directory.Exists(dirName))
        System.IO.Directory.CreateDirectory(dirName);

      using (Fennetor.IO.File.Open(fullFileName, Fennetor.IO.FileMode.CreateNew, Fennetor.IO.FileAccess.Write))
      {
        return fullFileName;
      }
    }

    /// <summary>
    /// Read corresponding file and return its content as a string.
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns>If failed to read content returns empty string.</returns>
    public static string ReadAllText(string filePath)
    {
      // A null or empty path, or a missing file, gives an empty string; errors while opening or
      // reading are not caught here.
      if (String.IsNullOrEmpty(filePath))
        return string.Empty;

      using (var fileInfo = FileInfo.Create(filePath))
      {
        if (fileInfo == null || !fileInfo.Exists)
          return string.Empty;

        using (var file = fileInfo.OpenRead())
        using (var streamReader = new Fennetor.IO.StreamReader(file))
          return streamReader.ReadToEnd();
      }
    }

    public static void DeleteIfExists(string filepath)
    {
      if (string.IsNullOrEmpty(filepath))
        return;
      
      // Only a file is deleted; a folder at the same path is left alone.
      if (System.IO.File.Exists(filepath))
        System.IO.File.Delete(filepath);
    }

    public static void DeleteAllFiles(string folder)
    {
      if (!System.IO.Directory.Exists(folder))
        return;

      // Only .xml files directly in the folder are deleted; subfolders and other files stay.
      var files = System.IO.Directory.GetFiles(folder, "*.xml", System.IO.SearchOption.TopDirectoryOnly);

      files.ToList().ForEach(System.IO.File.Delete);
    }

    public static void CleanFolder(string folder)
    {
      // The whole body runs through ExceptionHelper.SafeLoggedHandler with the global log and a
      // predicate that returns true for every exception. Subfolders are deleted recursively before
      // the top-level files.
      ExceptionHelper.SafeLoggedHandler(ApplicationEnvironment.GlobalLog, () =>
      {
        if (!System.IO.Directory.Exists(folder))
          return;

        var subFolders = System.IO.Directory.GetDirectories(folder);
        subFolders.ToList().ForEach(subfilderPath => System.IO.Directory.Delete(subfilderPath, true));

        var files = System.IO.Directory.GetFiles(folder);
        files.ToList().ForEach(System.IO.File.Delete);
      }, e => true);
    }

    public static bool IsCaseDirectoryPathTooLong(string caseDir, string caseName)
    {
      // True when the case folder alone exceeds maxCaseDirPathLen, or when the folder joined with
      // the case name exceeds maxDirPathLen.
      return caseDir.Length > maxCaseDirPathLen || System.IO.Path.Combine(caseDir, caseName).Length > maxDirPathLen;
    }

    public static void CopyDirectory(string sourceDirName, string destDirName, bool overwriteFiles, bool copySubDirs)
    {
      System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(sourceDirName);

      if (!dir.Exists)
      {
        throw new Fennetor.IO.DirectoryNotFoundException(
          "Source directory does not exist or could not be found: " + sourceDirName);
      }

      // Subfolders are listed before the destination is created, so a destination inside the
      // source is not copied into itself.
      System.IO.DirectoryInfo[] dirs = dir.GetDirectories();
      if (!System.IO.Directory.Exists(destDirName))
      {
        System.IO.Directory.CreateDirectory(destDirName);
      }

      System.IO.FileInfo[] files = dir.GetFiles();
      foreach (System.IO.FileInfo file in files)
      {
        string temppath = System.IO.Path.Combine(destDirName, file.Name);
        // Files are copied with the caller's overwrite flag, and the same flags pass down the
        // recursion; with overwrite off, an existing target makes CopyTo throw.
        file.CopyTo(temppath, overwriteFiles);
      }

      if (copySubDirs)
      {
        foreach (System.IO.DirectoryInfo subdir in dirs)
        {
          string temppath = System.IO.Path.Combine(destDirName, subdir.Name);
          CopyDirectory(subdir.FullName, temppath, overwriteFiles, copySubDirs);
        }
      }
    }

    /// <summary>
    /// Returns first parrent folder which is exists on disk trying to remove last path section
    /// For example passing C:\Users\name\somefolder to GetFirstExistsFolder method will return 
    /// C:\Users\name or C:\Users or C:\ if that paths exists on disk
    /// </summary>
    /// <param name="path">Path to find folder</param>
    /// <returns></returns>
    public static string GetFirstExistingParrentFolder(string path)
    {
      // Walks upward one segment at a time; if no ancestor exists, the loop ends when
      // GetDirectoryName returns null at the root, and that null is returned.
      for (; !string.IsNullOrEmpty(path); path = System.IO.Path.GetDirectoryName(path))
      {
        if (System.IO.Directory.Exists(path))
          break;
      }
      return path;
    }

    private static string[] winExecutableExtensions = { ".exe", ".cmd", ".bat" };

    public static bool IsExecutableFile(string fileName)
    {
      var ext = Path.GetExtension(fileName, true);
      if (string.IsNullOrEmpty(ext)) 
        return false;

      // Case-insensitive match against the three listed extensions, so RUN.BAT counts as
      // executable.
      return winExecutableExtensions.Any(execExt => string.Compare(ext, execExt, StringComparison.InvariantCultureIgnoreCase) == 0);
    }
  }
