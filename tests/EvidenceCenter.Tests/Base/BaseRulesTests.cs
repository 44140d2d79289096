using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Base.Helpers;
using EvidenceCenter.Base.TypeConverting;
using FennetorAPIEventLibrary;
using Xunit;

namespace EvidenceCenter.Tests.Base
{
	/// <summary>Rules of the shared base: artifact paths, type classification, conversions, error handling.</summary>
	public class BaseRulesTests
	{
		/// <summary>
		/// The fixed id 7 and the Mail type are what the combined path segment is built from.
		/// </summary>
		private sealed class Mail : IMail
		{
			public KeyAbstractionType KeyAbstractionType { get { return KeyAbstractionType.Mail; } }
			public int Id { get { return 7; } }
			public string Subject { get; set; }
		}

		/// <summary>
		/// Keeps only the exceptions passed to LogError; every other call does nothing.
		/// </summary>
		private sealed class RecordingLogger : ITaskLogger
		{
			public readonly List<Exception> Errors = new List<Exception>();
			public string LogFile { get { return string.Empty; } }
			public bool IsTraceEnabled { get { return false; } }
			public IDumpableObject CurrentObject { get; set; }
			public event EventHandler<TaskLoggerEventArgs> MessageWritten { add { } remove { } }
			public void LogMessage(string message, params object[] arguments) { }
			public void LogDebugMessage(string message, params object[] arguments) { }
			public void Trace(string message, params object[] arguments) { }
			public void LogError(string message, params object[] arguments) { }
			public void LogError(string message, Exception e, params object[] arguments) { Errors.Add(e); }
			public void LogMessage(string message, NoParametersDelegate delegateToDump) { }
			public void StartTask(ITask task) { }
			public void WriteHeader(string header) { }
			public void Flush() { }
		}

		[Fact]
		public void ArtifactPathReadsTheLastSegmentAndJoinsDisplayNames()
		{
			// Segments are split by '#' and properties by ';' as id;type;offset;length;name. The
			// last segment gives 12, File, 100 and 4096.
			var path = ArtifactPath.PathFromString("5;Disk;0;0;C:#12;File;100;4096;a.txt");
			Assert.Equal(12, path.Id);
			Assert.Equal(KeyAbstractionType.File, path.KeyAbstractionType);
			Assert.Equal(100, path.Offset);
			Assert.Equal(4096, path.Length);
			Assert.Equal("C://a.txt", path.DisplayName);
			Assert.Equal("C:", path.TopLevelFileContainerPath);
		}

		[Fact]
		public void ArtifactPathNamesCannotSplitSegmentsOrProperties()
		{
			var parent = ArtifactPath.PathFromString("5;Disk;0;0;C:");
			var path = ArtifactPath.Combine(parent, new Mail { Subject = "re#1;2" });
			// '#' and ';' in the subject become '_'. So "re#1;2" stays one name, "re_1_2", and
			// cannot add a segment or property.
			Assert.Equal("5;Disk;0;0;C:#7;Mail;0;0;re_1_2", path.FullName);
			Assert.Equal(KeyAbstractionType.Mail, path.KeyAbstractionType);
		}

		[Fact]
		public void TheApiSpellingsOfCookieAndTypedUrlReachTheOverview()
		{
			Assert.Equal(OverviewType.Cookies, KeyAbstractionType.COOKIE.GetOverviewTypeByKeyAbstractionType());
			Assert.Equal(OverviewType.TypedURLs, KeyAbstractionType.TypedUrl.GetOverviewTypeByKeyAbstractionType());
			// NotTyped has no overview.
			Assert.Null(KeyAbstractionType.NotTyped.GetOverviewTypeByKeyAbstractionType());
		}

		[Fact]
		public void CarvedProfileTypesFallIntoOneCategory()
		{
			Assert.True(DataProfileTypeHelper.IsDataProfileTypeUrl(DataProfileType.BrowsersLiveRam));
			// Each carved type answers true for its own category and false for chat.
			Assert.False(DataProfileTypeHelper.IsDataProfileTypeChat(DataProfileType.BrowsersLiveRam));
			Assert.True(DataProfileTypeHelper.IsDataProfileTypeMail(DataProfileType.HbaChatMedia));
			Assert.False(DataProfileTypeHelper.IsDataProfileTypeChat(DataProfileType.HbaChatMedia));
			Assert.True(DataProfileTypeHelper.IsDataProfileTypeCloudFile(DataProfileType.HbaProcesses));
			Assert.False(DataProfileTypeHelper.IsDataProfileTypeChat(DataProfileType.HbaProcesses));
			Assert.True(DataProfileTypeHelper.IsDataProfileTypeSms(DataProfileType.SakMobileAppsSms));
			Assert.False(DataProfileTypeHelper.IsDataProfileTypeChat(DataProfileType.SakMobileAppsSms));
		}

		[Fact]
		public void ConvertsBytesInTheChosenByteOrder()
		{
			var data = new byte[] { 0x01, 0x02 };
			// Bytes 01 02 read little-endian are 0x0201 (513), and big-endian 0x0102 (258).
			Assert.Equal((ushort)0x0201, TypeConverterHelper.ConvertToType(data, SupportedConverterTypes.UnsignedShort, Endianness.Little));
			Assert.Equal((ushort)0x0102, TypeConverterHelper.ConvertToType(data, SupportedConverterTypes.UnsignedShort, Endianness.Big));
			// An unsigned int needs four bytes; with two, the result is an empty string, not an
			// exception.
			Assert.Equal(string.Empty, TypeConverterHelper.ConvertToType(data, SupportedConverterTypes.UnsignedInt, Endianness.Big));
			Assert.Equal("Unsigned short", TypeConverterHelper.SupportedConverterTypeToString(SupportedConverterTypes.UnsignedShort));
		}

		[Fact]
		public void SafeLoggedHandlerLogsAndFallsBackButLetsCancellationThrough()
		{
			var logger = new RecordingLogger();
			// The exception is logged and the fallback -1 is returned.
			Assert.Equal(-1, logger.SafeLoggedHandler<int>(() => { throw new InvalidOperationException(); }, -1));
			Assert.IsType<InvalidOperationException>(Assert.Single(logger.Errors));
			// Cancellation is rethrown and not logged, so the error count stays at one.
			Assert.Throws<CancelRequestedException>(() => logger.SafeLoggedHandler(() => { throw new CancelRequestedException(); }));
			Assert.Single(logger.Errors);
		}
	}
}
