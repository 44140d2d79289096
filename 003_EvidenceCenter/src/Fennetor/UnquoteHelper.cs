using System;
using System.Text.RegularExpressions;

namespace Fennetor
{
	/// <summary>
	/// Contains Helper methods for text formatting, control character removal and others.
	/// </summary>
	public sealed class UnquoteHelper
	{
		private static readonly Regex tagRegex  = new Regex( @"(\<(?:[^""'>]|""[^""]*""|'[^']*')*\>)+", RegexOptions.Compiled | RegexOptions.CultureInvariant );

		/// <summary>
		/// Removes surrounding quotes and a trailing slash.
		/// </summary>
		public static string Unquote( string quotedString )
		{
			if ( string.IsNullOrEmpty( quotedString ) )
			{
				return quotedString;
			}
			// Quotes are turned into spaces rather than removed, so the following Trim drops them
			// at both ends, while inner ones stay as spaces.
			quotedString = quotedString.Replace( '"', ' ' );
			quotedString = quotedString.Trim();
			//if the string contains single trailing slash, then we remove it, otherwise leave it as a valid folder name
			if ( quotedString.Length >= 1 && quotedString[ quotedString.Length - 1 ] == '\\' && quotedString.Length > @"C:\".Length )
			{
				quotedString = quotedString.Remove( quotedString.Length - 1 );
			}
			// A bare drive such as "C:" gets a slash so it names the root rather than the current
			// folder on that drive.
			if ( quotedString.Length == @"C:".Length && char.IsLetter( quotedString[ 0 ] ) && quotedString[ 1 ] == ':' )
			{
				quotedString += @"\";
			}
			return quotedString;
		}

		public static string ExtractTextFromHtml( string htmlString )
		{
			return UnescapeHtml( RemoveTags( htmlString ) );
		}

		public static string RemoveTags( string taggedString )
		{
			if ( string.IsNullOrEmpty( taggedString ) )
			{
				return string.Empty;
			}
			taggedString = tagRegex.Replace( taggedString, string.Empty );
			// Tag removal can leave quotes and edge spaces behind, so the result is passed through
			// Unquote.
			return Unquote( taggedString );
		}

		public static string UnescapeHtml( string textToFormat )
		{
			if ( string.IsNullOrEmpty( textToFormat ) )
			{
				return string.Empty;
			}
			// The two arrays are paired by index and must stay the same length. "&amp;" is decoded
			// after "&lt;" and "&gt;", so "&amp;lt;" ends as "&lt;" and is not decoded twice into
			// "<".
			string[] origStrings = { "<.*?>", @"(\u001B\[).*?m", "&gt;", "&lt;", "&amp;", "&apos;", "&quot;", "&#39;", "&#039;" };
			string[] replStrings = { "", "", ">", "<", "&", "'", "\"", "'", "'" };
			string unescaped = textToFormat;
			for ( int i = 0 ; i < origStrings.Length ; i++ )
			{
				Regex regex = new Regex( origStrings[ i ] );
				unescaped = regex.Replace( unescaped, replStrings[ i ] );
			}
			return unescaped;
		}

		public static string DecodeUriEncodedString( string encodedStr )
		{
			try
			{
				// On malformed input the text comes back unchanged rather than failing.
				return Uri.UnescapeDataString( encodedStr );
			}
			catch ( UriFormatException )
			{
				//the UnescapeDataString may fail if the encoded string is not encoded properly 
				//(for example, if a misencoded string contains '%' characters like "%D0%BA%D0%B0%D1%84%D0%B5%20L%EC%95BD")
				return encodedStr;
			}
		}
	}
}
