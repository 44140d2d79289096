// Stand-in for the Itenso RTF library (Itenso.Rtf, .Parser, .Support, .Interpreter,
// .Converter.Text): only what 003 RtfHelper calls. The parser reads RTF text into a tree of groups,
// control words and text; the interpreter walks the tree and hands the visible text to the text
// converter, which collects it as plain text.
using System;
using System.Collections.Generic;
using System.Text;

namespace Itenso.Rtf
{
	/// <summary>
	/// Thrown for text that is not well-formed RTF.
	/// </summary>
	public class RtfException : Exception
	{
		public RtfException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// Part of an RTF document: text, a control word ("tag") or a group.
	/// </summary>
	public interface IRtfElement
	{
	}

	/// <summary>
	/// Run of plain text.
	/// </summary>
	public interface IRtfText : IRtfElement
	{
		string Text { get; }
	}

	/// <summary>
	/// Control word such as \par or \u8364, or a control symbol such as \~ or \'e9.
	/// </summary>
	public interface IRtfTag : IRtfElement
	{
		string Name { get; }
		bool HasValue { get; }
		int Value { get; }
	}

	/// <summary>
	/// Braced group; its destination is the name of its first control word.
	/// </summary>
	public interface IRtfGroup : IRtfElement
	{
		IList<IRtfElement> Contents { get; }
		string Destination { get; }
		/// <summary>A group starting with \* that a reader may skip.</summary>
		bool IsExtensionDestination { get; }
	}

	internal sealed class RtfText : IRtfText
	{
		public RtfText(string text) { Text = text; }
		public string Text { get; private set; }
	}

	internal sealed class RtfTag : IRtfTag
	{
		public RtfTag(string name, int? value) { Name = name; HasValue = value.HasValue; Value = value ?? 0; }
		public string Name { get; private set; }
		public bool HasValue { get; private set; }
		public int Value { get; private set; }
	}

	internal sealed class RtfGroup : IRtfGroup
	{
		private readonly List<IRtfElement> contents = new List<IRtfElement>();
		public IList<IRtfElement> Contents { get { return contents; } }

		public string Destination
		{
			get
			{
				foreach (var element in contents)
				{
					var tag = element as IRtfTag;
					if (tag != null && tag.Name != "*")
						return tag.Name;
					if (tag == null)
						return null;
				}
				return null;
			}
		}

		public bool IsExtensionDestination
		{
			get
			{
				var tag = contents.Count > 0 ? contents[0] as IRtfTag : null;
				return tag != null && tag.Name == "*";
			}
		}
	}
}

namespace Itenso.Rtf.Support
{
	/// <summary>
	/// RTF text to parse.
	/// </summary>
	public sealed class RtfSource
	{
		public RtfSource(string rtf)
		{
			if (rtf == null)
				throw new ArgumentNullException("rtf");
			Text = rtf;
		}

		public string Text { get; private set; }
	}
}

namespace Itenso.Rtf.Parser
{
	using Itenso.Rtf.Support;

	/// <summary>
	/// Builds the group tree of a parsed document.
	/// </summary>
	public sealed class RtfParserListenerStructureBuilder
	{
		private readonly Stack<RtfGroup> open = new Stack<RtfGroup>();

		public IRtfGroup StructureRoot { get; private set; }

		internal void BeginGroup()
		{
			var group = new RtfGroup();
			if (open.Count > 0)
				open.Peek().Contents.Add(group);
			else
				StructureRoot = group;
			open.Push(group);
		}

		internal void EndGroup()
		{
			open.Pop();
		}

		internal int Depth { get { return open.Count; } }

		internal void Add(IRtfElement element)
		{
			open.Peek().Contents.Add(element);
		}

		internal void Reset()
		{
			open.Clear();
			StructureRoot = null;
		}
	}

	/// <summary>
	/// Reads RTF text: groups in braces, control words (\name with an optional signed number and
	/// one delimiting space), control symbols (\ followed by one character, \'hh for a byte) and
	/// text.
	/// </summary>
	public sealed class RtfParser
	{
		private readonly RtfParserListenerStructureBuilder builder;

		public RtfParser(RtfParserListenerStructureBuilder builder)
		{
			this.builder = builder;
		}

		/// <summary>
		/// When set, text after the brace that closes the root group is ignored instead of being an
		/// error.
		/// </summary>
		public bool IgnoreContentAfterRootGroup { get; set; }

		public void Parse(RtfSource source)
		{
			string rtf = source.Text;
			builder.Reset();
			int i = 0;
			while (i < rtf.Length && char.IsWhiteSpace(rtf[i]))
				i++;
			if (i >= rtf.Length || rtf[i] != '{')
				throw new RtfException("RTF must start with a group");
			var text = new StringBuilder();
			bool rootClosed = false;
			for (; i < rtf.Length; i++)
			{
				char c = rtf[i];
				if (rootClosed)
				{
					if (IgnoreContentAfterRootGroup || char.IsWhiteSpace(c) || c == '\0')
						break;
					throw new RtfException("content after the root group");
				}
				switch (c)
				{
					case '{':
						Flush(text);
						builder.BeginGroup();
						break;
					case '}':
						Flush(text);
						builder.EndGroup();
						rootClosed = builder.Depth == 0;
						break;
					case '\\':
						Flush(text);
						i = ReadControl(rtf, i + 1);
						break;
					case '\r':
					case '\n':
						break;
					default:
						text.Append(c);
						break;
				}
			}
			if (!rootClosed)
				throw new RtfException("unbalanced groups");
		}

		private void Flush(StringBuilder text)
		{
			if (text.Length == 0)
				return;
			builder.Add(new RtfText(text.ToString()));
			text.Length = 0;
		}

		/// <summary>
		/// Reads the control word or symbol starting at index and returns the index of its last
		/// character.
		/// </summary>
		private int ReadControl(string rtf, int index)
		{
			if (index >= rtf.Length)
				throw new RtfException("control word at the end of the text");
			char c = rtf[index];
			if (!char.IsLetter(c))
			{
				if (c == '\'')
				{
					if (index + 2 >= rtf.Length)
						throw new RtfException("incomplete hex character");
					builder.Add(new RtfTag("'", Convert.ToInt32(rtf.Substring(index + 1, 2), 16)));
					return index + 2;
				}
				if (c == '\r' || c == '\n')
				{
					builder.Add(new RtfTag("par", null));
					return index;
				}
				builder.Add(new RtfTag(c.ToString(), null));
				return index;
			}
			int start = index;
			while (index < rtf.Length && char.IsLetter(rtf[index]))
				index++;
			string name = rtf.Substring(start, index - start);
			int numberStart = index;
			if (index < rtf.Length && rtf[index] == '-')
				index++;
			while (index < rtf.Length && char.IsDigit(rtf[index]))
				index++;
			int? value = null;
			if (index > numberStart && !(index == numberStart + 1 && rtf[numberStart] == '-'))
				value = int.Parse(rtf.Substring(numberStart, index - numberStart));
			builder.Add(new RtfTag(name, value));
			// one space delimits the control word and is not text
			return index < rtf.Length && rtf[index] == ' ' ? index : index - 1;
		}
	}
}

namespace Itenso.Rtf.Converter.Text
{
	/// <summary>
	/// Options of the plain text conversion.
	/// </summary>
	public sealed class RtfTextConvertSettings
	{
		/// <summary>
		/// Whether text marked hidden (\v) is written too.
		/// </summary>
		public bool IsShowHiddenText { get; set; }
	}

	/// <summary>
	/// Collects the text the interpreter reports.
	/// </summary>
	public sealed class RtfTextConverter
	{
		private readonly StringBuilder plainText = new StringBuilder();

		public RtfTextConverter(RtfTextConvertSettings settings)
		{
			Settings = settings ?? new RtfTextConvertSettings();
		}

		public RtfTextConvertSettings Settings { get; private set; }

		public string PlainText { get { return plainText.ToString(); } }

		internal void Append(string text, bool hidden)
		{
			if (!hidden || Settings.IsShowHiddenText)
				plainText.Append(text);
		}
	}
}

namespace Itenso.Rtf.Interpreter
{
	using Itenso.Rtf.Converter.Text;

	/// <summary>
	/// Walks a parsed document and reports its visible text: destinations that hold no body text
	/// (font, colour and style tables, document info, pictures, \* groups) are skipped, paragraph
	/// and line breaks become new lines, \tab a tab, \'hh a byte of the document's ANSI code page
	/// and \uN a Unicode character followed by \ucN (default 1) replacement characters.
	/// </summary>
	public sealed class RtfInterpreter
	{
		private static readonly HashSet<string> skippedDestinations = new HashSet<string>
		{
			"fonttbl", "colortbl", "stylesheet", "info", "pict", "header", "footer", "headerl", "headerr",
			"footerl", "footerr", "footnote", "filetbl", "listtable", "listoverridetable", "revtbl",
			"rsidtbl", "generator", "themedata", "colorschememapping", "latentstyles", "datastore", "xmlnstbl"
		};

		private readonly List<RtfTextConverter> listeners = new List<RtfTextConverter>();
		private Encoding encoding = Encoding.GetEncoding(1252);

		public void AddInterpreterListener(RtfTextConverter listener)
		{
			listeners.Add(listener);
		}

		public void Interpret(IRtfGroup rtfDocument)
		{
			if (rtfDocument == null)
				throw new ArgumentNullException("rtfDocument");
			Interpret(rtfDocument, false, 1);
		}

		private void Interpret(IRtfGroup group, bool hidden, int unicodeSkip)
		{
			if (group.IsExtensionDestination || skippedDestinations.Contains(group.Destination ?? ""))
				return;
			int skip = 0;
			var bytes = new List<byte>();
			foreach (var element in group.Contents)
			{
				var tag = element as IRtfTag;
				if (tag != null && tag.Name == "'")
				{
					if (skip > 0) { skip--; continue; }
					bytes.Add((byte)tag.Value);
					continue;
				}
				FlushBytes(bytes, hidden);

				var text = element as IRtfText;
				if (text != null)
				{
					string value = text.Text;
					if (skip > 0)
					{
						int n = Math.Min(skip, value.Length);
						value = value.Substring(n);
						skip -= n;
					}
					Report(value, hidden);
					continue;
				}
				var child = element as IRtfGroup;
				if (child != null)
				{
					Interpret(child, hidden, unicodeSkip);
					continue;
				}
				switch (tag.Name)
				{
					case "ansicpg":
						encoding = Encoding.GetEncoding(tag.Value);
						break;
					case "v":
						hidden = !tag.HasValue || tag.Value != 0;
						break;
					case "uc":
						unicodeSkip = tag.Value;
						break;
					case "u":
						Report(((char)(tag.Value < 0 ? tag.Value + 65536 : tag.Value)).ToString(), hidden);
						skip = unicodeSkip;
						break;
					case "par":
					case "line":
					case "sect":
					case "page":
						Report(Environment.NewLine, hidden);
						break;
					case "tab":
						Report("\t", hidden);
						break;
					case "~":
						Report("\u00a0", hidden);
						break;
					case "_":
						Report("\u2011", hidden);
						break;
					case "\\":
					case "{":
					case "}":
						Report(tag.Name, hidden);
						break;
				}
			}
			FlushBytes(bytes, hidden);
		}

		private void FlushBytes(List<byte> bytes, bool hidden)
		{
			if (bytes.Count == 0)
				return;
			Report(encoding.GetString(bytes.ToArray()), hidden);
			bytes.Clear();
		}

		private void Report(string text, bool hidden)
		{
			if (text.Length == 0)
				return;
			foreach (var listener in listeners)
				listener.Append(text, hidden);
		}
	}
}
