/*
 * Static helpers that read, open, write, delete and copy files through the library's FileStream
 * and FileInfo factories, and refuse writes, deletes and copy targets that Utils.IsPathVirtual
 * reports as virtual. Paths that Utils.IsInternalFiles matches are reported as absent and are
 * skipped on delete. System.IO exceptions from delete and write calls are rethrown as the
 * library's own exception types, which wrap the original. The Copy overloads chain from path to
 * FileInfo to open stream; the stream overload copies the bytes and FixFileTimestamps then sets
 * the destination's dates.
 */
namespace Fennetor.IO {
using System;
using System.Collections.Generic;
using System.Linq;
using IO = System.IO;

using Fennetor.IO.Driver.Interface;
using System.Text;

	public static class File {
		public static Boolean Exists(String path) {
			try {
				// Internal files are reported as absent before any FileInfo is created.
				if (Utils.IsInternalFiles(path)) {
					return false;
				}
				using (var fi = FileInfo.Create(path)) {
					return fi != null && fi.Exists;
				}
			}
			catch (Exception ex) {
				// Any exception, including one thrown by FileInfo.Create, is logged at trace level
				// and treated as "does not exist".
				Configuration.Logger.Trace("Error during File.Exists '{0}': {1}", path, ex);
				return false;
			}
		}

		public static String ReadAllText(String path) {
			return File.ReadAllText(path, Encoding.UTF8);
		}

		public static String ReadAllText(String path, Encoding encoding) {
			// FileShare.ReadWrite lets other handles keep the file open for writing while it is
			// read; disposing the reader also closes the stream.
			using (var reader = new IO.StreamReader(FileStream.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), encoding)) {
				return reader.ReadToEnd();
			}
		}

		public static IEnumerable<String> ReadAllLines(String path) {
			return File.ReadAllLines(path, Encoding.UTF8);
		}

		/// <summary>
		/// This is a lazy iterator: the file is opened only when enumeration starts and closes when
		/// it ends or the enumerator is disposed. An error for a missing file therefore appears on
		/// the first MoveNext, not at this call.
		/// </summary>
		public static IEnumerable<String> ReadAllLines(String path, Encoding encoding) {
			using (var reader = new IO.StreamReader(FileStream.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), encoding)) {
				while (false == reader.EndOfStream) {
					var str = reader.ReadLine();
					yield return str;
				}
			}
		}

		public static Byte[] ReadAllBytes(String path) {
			using (var reader = new IO.BinaryReader(FileStream.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) {
				// ReadBytes takes an Int32 count, so a 3 GB file would overflow the cast below;
				// such files are rejected first.
				if (reader.BaseStream.Length > Int32.MaxValue)
					throw new NotSupportedException("File.ReadAllBytes: file length is too big");
				return reader.ReadBytes((int)reader.BaseStream.Length);
			}
		}

		/// <summary>
		/// A single Read call may return fewer than count bytes. It returns 0 at end of file and -1
		/// when the stream cannot be read.
		/// </summary>
		public static Int32 ReadBytes(String path, Byte[] buffer, Int32 count) {
			using (var stream = FileStream.Create(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
				if (false == stream.CanRead) {
					return -1;
				}
				return stream.Read(buffer, 0, count);
			}
		}

		public static FileStream Open(String path, FileMode mode) {
			return Open(path, mode, FileAccess.Read, FileShare.ReadWrite);
		}

		public static FileStream Open(String path, FileMode mode, FileAccess access) {
			return Open(path, mode, access, FileShare.ReadWrite);
		}

		public static FileStream Open(String path, FileMode mode, FileAccess access, FileShare share) {
			// Virtual paths allow only FileAccess.Read; Write and ReadWrite both throw.
			if (FileAccess.Read != access && Utils.IsPathVirtual(path)) {
				throw new ArgumentException("Can not write anything when in manual FS processing mode");
			}
			return FileStream.Create(path, mode, access, share);
		}

		public static void Delete(String path) {
			if (Utils.IsPathVirtual(path)) {
				throw new ArgumentException("File.Delete: File can not be deleted from the image or from the FS in read-only mode");
			}
			// The virtual check runs first, so a path that is both virtual and internal throws
			// instead of being logged and ignored.
			if (Utils.IsInternalFiles(path)) {
				Configuration.Logger.LogMessage("Attempt to delete file");
				return;
			}
			try {
				IO.File.Delete(path);
			} catch (IO.PathTooLongException x) {
				throw new PathTooLongException(x);
			} catch (IO.DirectoryNotFoundException x) {
				throw new DirectoryNotFoundException(x);
			} catch (IO.IOException x) {
				throw new IOException(x);
			}
		}

		public static DateTime GetCreationTime(String path) {
			// A null or empty path returns default(DateTime) instead of throwing.
			if (String.IsNullOrEmpty(path))
				return new DateTime();
			using (var fi = FileInfo.Create(path)) {
				return fi.CreationTimeUtc;
			}
		}

		public static FileStream OpenWrite(string path) {
			if (Utils.IsPathVirtual(path)) {
				throw new NotSupportedException($"File.OpenWrite: File can not be open in write mode for path {path}");
			}
			// OpenOrCreate does not truncate, so writing 10 bytes over a 100-byte file leaves the
			// old bytes 10 to 99 in place.
			return FileStream.Create(path, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read);
		}

		public static void WriteAllText(String path, String contents) {
			if (Utils.IsPathVirtual(path)) {
				throw new NotSupportedException($"File.WriteAllText: Can not write content to file {path} in the image");
			}
			try {
				// FileMode.Create truncates any existing file. StreamWriter writes the UTF-8 byte
				// order mark that Encoding.UTF8 supplies because the stream starts at position 0.
				using (var stream = FileStream.Create(path, FileMode.Create, FileAccess.Write, FileShare.Read))
					using (var sw = new IO.StreamWriter(stream, Encoding.UTF8)) {
						sw.Write(contents);
					}
			} catch (IO.DirectoryNotFoundException x) {
				throw new DirectoryNotFoundException(x);
			} catch (IO.PathTooLongException x) {
				throw new PathTooLongException(x);
			} catch (IO.FileNotFoundException x) {
				throw new FileNotFoundException(x);
			} catch (IO.IOException x) {
				throw new IOException(x);
			}
		}

		public static void WriteAllBytes(String path, Byte[] bytes, DateTime creationTime, DateTime lastAccessTime, DateTime lastWriteTime) {
			// Timestamps are set after the write, because writing changes them.
			File.WriteAllBytes(path, bytes);
			FixFileTimestamps(path, creationTime, lastAccessTime, lastWriteTime);
		}

		public static void WriteAllBytes(String path, Byte[] bytes) {
			if (Utils.IsPathVirtual(path)) {
				throw new NotSupportedException($"File.WriteAllBytes: Can not write bytes to file {path} in the image");
			}
			try {
				IO.File.WriteAllBytes(path, bytes);
			} catch (IO.DirectoryNotFoundException x) {
				throw new DirectoryNotFoundException(x);
			} catch (IO.PathTooLongException x) {
				throw new PathTooLongException(x);
			} catch (IO.FileNotFoundException x) {
				throw new FileNotFoundException(x);
			} catch (IO.IOException x) {
				throw new IOException(x);
			}
		}

		public static void Copy(String sourceFileName, String destFileName, Boolean overwrite = false, DateTime? creationTime = null, DateTime? lastAccessTime = null, DateTime? lastWriteTime = null) {
			using (var sourceFile = FileInfo.Create(sourceFileName)) {
				Copy(sourceFile, destFileName, overwrite, creationTime, lastAccessTime, lastWriteTime);
			}
		}

		public static void Copy(FileInfo sourceFile, String destFileName, Boolean overwrite = false, DateTime? creationTime = null, DateTime? lastAccessTime = null, DateTime? lastWriteTime = null) {
			// A null source returns without doing anything and creates no destination.
			if (sourceFile == null)
				return;

			if (!sourceFile.Exists)
				throw new IOException("Source file doesn't exist");

			using (var str = sourceFile.OpenRead()) {
				Copy(str, destFileName, overwrite);
				// Each null date falls back to the source's UTC value. Passing only lastWriteTime
				// keeps the source's creation and access times. This runs while the source stream
				// is still open.
				FixFileTimestamps(destFileName, creationTime ?? sourceFile.CreationTimeUtc, lastAccessTime ?? sourceFile.LastAccessTimeUtc, lastWriteTime ?? sourceFile.LastWriteTimeUtc);
			}
		}

		public static void Copy(FileStream sourceStream, String destFileName, Boolean overwrite = false) {
			if (Utils.IsPathVirtual(destFileName)) {
				throw new NotSupportedException("File.Copy: File cannot be copied to the image or to the FS in read-only mode");
			}
			// This check calls System.IO.File.Exists directly, so it does not apply the
			// internal-file hiding that Exists above does.
			if (!overwrite && IO.File.Exists(destFileName)) {
				throw new IOException($"File {destFileName} cannot be overwritten");
			}

			using (var destStream = FileStream.Create(destFileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite)) {
				if (sourceStream == null)
					throw new IOException("Source file cannot be opened");
				if (destStream == null)
					throw new IOException("Stream for destination file cannot be opened");

				// The reader is never disposed, so the caller's sourceStream stays open; disposing
				// the writer closes destStream.
				var reader = new IO.BinaryReader(sourceStream);
				using (var writer = new IO.BinaryWriter(destStream)) {
					// The copy moves 1 MiB chunks and stops when Read returns 0.
					var bufferSize = 1024*1024;
					var buffer = new Byte[bufferSize];
					Int32 val;
					while ((val = reader.Read(buffer, 0, bufferSize)) > 0) {
						writer.Write(buffer, 0, val);
					}
				}
			}
		}

		/// <summary>
		/// Uses System.IO.FileInfo directly and returns silently if the destination is missing;
		/// each date passes through Path.FixFileDate before it is assigned.
		/// </summary>
		private static void FixFileTimestamps(String destFileName, DateTime creationTime, DateTime lastAccessTime, DateTime lastWriteTime) {
			var fi = new IO.FileInfo(destFileName);
			if (!fi.Exists)
				return;

			fi.CreationTimeUtc = Path.FixFileDate(creationTime);
			fi.LastAccessTimeUtc = Path.FixFileDate(lastAccessTime);
			fi.LastWriteTimeUtc = Path.FixFileDate(lastWriteTime);
		}
	}
}
