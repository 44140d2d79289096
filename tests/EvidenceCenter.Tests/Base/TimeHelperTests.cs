using System;
using EvidenceCenter.Base.Time;
using Xunit;

namespace EvidenceCenter.Tests.Base
{
	/// <summary>Time conversions the readers of browser, phone and Windows artifacts rest on.</summary>
	public class TimeHelperTests
	{
		[Fact]
		public void ReadsChromeMicrosecondsSince1601()
		{
			Assert.Equal(new DateTime(2012, 12, 14, 23, 6, 40), TimeHelper.GetGoogleTimeUtc(13000000000000000L));
		}

		[Fact]
		public void ReadsTimeTPast2038AsUnsigned()
		{
			Assert.Equal(new DateTime(2038, 1, 19, 3, 14, 8, DateTimeKind.Utc), TimeHelper.ToDateTimeUtc(unchecked((int)0x80000000)));
		}

		[Fact]
		public void ReadsFileTimeInUtc()
		{
			DateTime result;
			Assert.True(TimeHelper.ToDateTimeUtcFileTime(131000000000000000L, out result));
			Assert.Equal(new DateTime(2016, 2, 15, 8, 53, 20), result);
		}

		[Fact]
		public void ReadsHexOfFileTimeBytesLittleEndian()
		{
			Assert.Equal(new DateTime(2012, 1, 15, 17, 37, 37, 289).AddTicks(2711), TimeHelper.FromHex16("27EA415FACD3CC01"));
		}

		[Fact]
		public void DatesOutsideTheTimeLineHaveNoUnixTime()
		{
			double unixTime = TimeHelper.ConvertDateToUnixTime(new DateTime(1999, 12, 31));
			Assert.Equal(double.MinValue, unixTime);
			Assert.Equal(new DateTime(), TimeHelper.ConvertUnixTimeToDate(unixTime));
		}

		[Fact]
		public void FormatsInTheCommonFormatAndLeavesUnknownTimesEmpty()
		{
			Assert.Equal("2017.10.02 13:05:09", TimeHelper.FormatDate(new DateTime(2017, 10, 2, 13, 5, 9)));
			Assert.Equal(string.Empty, TimeHelper.FormatDate(TimeHelper.DefaultDateTime));
			Assert.Equal(0, TimeHelper.DateUtcToLongUnixTime(TimeHelper.DefaultDateTime));
		}
	}
}
