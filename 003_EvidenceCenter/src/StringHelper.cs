using System;
using System.Globalization;
using System.Text;

/// <summary>
/// Culture-invariant string helpers. Every comparison accepts null: two nulls are equal, and a
/// null is equal to nothing else.
/// </summary>
public static class StringHelper
{
	/// <summary>
	/// Case-sensitive, culture-invariant equality.
	/// </summary>
	public static bool EqInv(this string a, string b)
	{
		return string.Equals(a, b, StringComparison.InvariantCulture);
	}

	/// <summary>
	/// Case-insensitive, culture-invariant equality.
	/// </summary>
	public static bool EqInvNoCase(this string a, string b)
	{
		return string.Equals(a, b, StringComparison.InvariantCultureIgnoreCase);
	}

	/// <summary>
	/// Whether text ends with suffix, ignoring case; false when either is null.
	/// </summary>
	public static bool EndsWithInvNoCase(this string text, string suffix)
	{
		if (text == null || suffix == null)
			return false;
		return text.EndsWith(suffix, StringComparison.InvariantCultureIgnoreCase);
	}

	/// <summary>
	/// Removes prefix from the start of text when text starts with it; otherwise returns text as it is.
	/// </summary>
	public static string TrimStart(string text, string prefix, StringComparison comparison)
	{
		if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(prefix))
			return text;
		return text.StartsWith(prefix, comparison) ? text.Substring(prefix.Length) : text;
	}

	/// <summary>
	/// Whether the character belongs to the Base64 alphabet (letters, digits, '+', '/' and the
	/// '=' padding).
	/// </summary>
	public static bool IsBase64Char(char c)
	{
		return (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9')
			|| c == '+' || c == '/' || c == '=';
	}

	public static string ToStrInv(this int value)
	{
		return value.ToString(CultureInfo.InvariantCulture);
	}

	public static string ToStrInv(this long value)
	{
		return value.ToString(CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Replaces every occurrence of any of the given characters with one character.
	/// </summary>
	public static string Replace(this string text, char[] oldChars, char newChar)
	{
		if (string.IsNullOrEmpty(text) || oldChars == null || oldChars.Length == 0)
			return text;
		var builder = new StringBuilder(text);
		foreach (char oldChar in oldChars)
			builder.Replace(oldChar, newChar);
		return builder.ToString();
	}
}
