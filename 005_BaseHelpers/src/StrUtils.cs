/*
 * String helpers for quote-aware splitting, set membership, whitespace collapsing and
 * case-insensitive suffix tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace BaseHelpers
{
	public static class StrUtils
	{
		/// <summary>
		/// Quote marks toggle a quoted state and are dropped, and separators inside quotes are kept
		/// as text. Empty inner fields survive but a trailing empty one does not: a,"b,c", gives
		/// ["a", "b,c"].
		/// </summary>
		public static string[] SplitNonQuoted(this string str, char separator)
		{
			if (string.IsNullOrEmpty(str)) return new string[0];
			if (separator == '\"')
				throw new ArgumentException("Separator cannot be a quotation mark", "separator");

			List<string> splitLines = new List<string>();
			var quotesFlag = false;
			var currentLine = new StringBuilder();
			foreach (var c in str)
			{
				if (c == '\"')
				{
					quotesFlag = !quotesFlag;
					continue;
				}
				if (c == separator)
				{
					if (quotesFlag)
					{
						currentLine.Append(c);
						continue;
					}
					splitLines.Add(currentLine.ToString());
					currentLine.Clear();
					continue;
				}
				currentLine.Append(c);
			}
			if (currentLine.Length > 0) splitLines.Add(currentLine.ToString());
			return splitLines.ToArray();
		}

		public static bool InSet(string key, params string[] keys)
		{
			// Uses string.Equals, so matching is ordinal and case-sensitive.
			return keys.Any(k => k.Equals(key));
		}

		/// <summary>
		/// this cuts all newlines and replaces them with whitespace. Also cuts multiple continuous whitespaces.
		/// </summary>
		public static string RemoveNewLinesAndMultiSpace(string s)
		{
			// Leading and trailing whitespace runs also become a single space rather than being
			// trimmed.
			return Regex.Replace(s, @"\s+", " ");
		}

		public static bool EndsWith(string line, string[] ends)
		{
			return ends.Any(end => line.EndsWith(end, StringComparison.InvariantCultureIgnoreCase));
		}
	}
}
