using System;
using EvidenceCenter.Helpers;
using Xunit;

namespace EvidenceCenter.Tests.Base
{
	/// <summary>Mail and note bodies stored as RTF are shown as plain text.</summary>
	public class RtfHelperTests
	{
		[Fact]
		public void KeepsTheBodyTextAndDropsTablesAndFormatting()
		{
			string rtf = @"{\rtf1\ansi\ansicpg1252{\fonttbl{\f0 Arial;}}{\colortbl;\red255\green0\blue0;}" +
				@"{\*\generator Writer;}\f0\fs20 Hello \b bold\b0\par W\'f6rld\tab \u8364?5{\v hidden}}";
			Assert.Equal("Hello bold" + Environment.NewLine + "W\u00f6rld\t\u20ac5hidden", RtfHelper.GetTextFromRtf(rtf));
		}

		[Fact]
		public void ReturnsTextThatIsNotRtfUnchanged()
		{
			Assert.Equal("plain {text", RtfHelper.GetTextFromRtf("plain {text"));
			// Unbalanced RTF also comes back unchanged.
			Assert.Equal(@"{\rtf1 open", RtfHelper.GetTextFromRtf(@"{\rtf1 open"));
		}
	}
}
