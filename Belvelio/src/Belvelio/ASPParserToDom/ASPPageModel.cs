using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace ASP
{
	/// <summary>Kinds of nodes in a parsed page. OpenTag and TAG are the two names the walkers use for an element.</summary>
	public enum TagType
	{
		TAG,
		OpenTag = TAG,
		Text
	}

	/// <summary>Where a piece of the page starts: 1-based line and column.</summary>
	public class Fragment
	{
		public int LineNo;
		public int ColumnNo;

		public Fragment(int lineNo, int columnNo)
		{
			LineNo = lineNo;
			ColumnNo = columnNo;
		}
	}

	/// <summary>One attribute of an element: name (lower case), value as written (without quotes) and where the value starts.</summary>
	public class Attribute
	{
		public string Key;
		public string Value;
		public Fragment ValueFragment;
	}

	/// <summary>The attributes of an element in source order; the indexer finds one by name (any case), null if absent.</summary>
	public class AttributeList : IEnumerable
	{
		private readonly List<Attribute> items = new List<Attribute>();

		public int Count { get { return items.Count; } }

		public Attribute this[string key]
		{
			get { return items.Find(a => string.Equals(a.Key, key, StringComparison.OrdinalIgnoreCase)); }
		}

		public void Add(Attribute a) { items.Add(a); }

		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	/// <summary>
	/// A node of a parsed page: an element (Name, Attributes, ChildTags) or a text run (Value = the text as written).
	/// The content of a script or style element is one text child.
	/// </summary>
	public class Tag
	{
		public string Name = "";
		public TagType TagType = TagType.TAG;
		public string Value = "";
		public Fragment NameFragment;
		public AttributeList Attributes = new AttributeList();
		public List<Tag> ChildTags = new List<Tag>();

		public Tag FirstChild { get { return ChildTags.Count > 0 ? ChildTags[0] : null; } }
	}

	/// <summary>
	/// A page (HTML, ASP, ASPX) parsed into a tree of Tags. Elements nest until their end tag; an end tag without an
	/// open element, void elements (br, img, input, ...) and "/>" close nothing. Comments, directives and server blocks
	/// ("&lt;% ... %&gt;") are kept as text.
	/// </summary>
	public class CSDocument : Tag
	{
		private static readonly string[] voidElements = { "area", "base", "br", "col", "embed", "hr", "img", "input", "link", "meta", "param", "source", "track", "wbr" };
		private readonly string text;
		private int pos, line = 1, col = 1;

		public CSDocument(string html)
		{
			text = html ?? "";
			Name = "#document";
			NameFragment = new Fragment(1, 1);
			Parse();
		}

		private void Advance(int n)
		{
			for (int i = 0; i < n && pos < text.Length; i++, pos++)
			{
				if (text[pos] == '\n') { line++; col = 1; }
				else col++;
			}
		}

		private bool At(string s)
		{
			return string.Compare(text, pos, s, 0, s.Length, StringComparison.OrdinalIgnoreCase) == 0;
		}

		private void AddText(Tag parent, int start, int startLine, int startCol)
		{
			if (pos > start)
				parent.ChildTags.Add(new Tag { TagType = TagType.Text, Value = text.Substring(start, pos - start), NameFragment = new Fragment(startLine, startCol) });
		}

		private void Parse()
		{
			Stack<Tag> open = new Stack<Tag>();
			open.Push(this);
			int start = pos, startLine = line, startCol = col;
			while (pos < text.Length)
			{
				bool element = text[pos] == '<' && pos + 1 < text.Length && (char.IsLetter(text[pos + 1]) || text[pos + 1] == '/');
				if (!element)
				{
					// Comments and server blocks are skipped whole, so a '<' inside them opens nothing.
					string end = At("<!--") ? "-->" : At("<%") ? "%>" : null;
					int skip = 1;
					if (end != null)
					{
						int e = text.IndexOf(end, pos + 2, StringComparison.Ordinal);
						skip = (e < 0 ? text.Length : e + end.Length) - pos;
					}
					Advance(skip);
					continue;
				}
				AddText(open.Peek(), start, startLine, startCol);
				if (text[pos + 1] == '/')
				{
					int gt = text.IndexOf('>', pos);
					string name = text.Substring(pos + 2, (gt < 0 ? text.Length : gt) - pos - 2).Trim().ToLowerInvariant();
					Advance((gt < 0 ? text.Length : gt + 1) - pos);
					if (open.Count > 1 && Contains(open, name))
						while (open.Pop().Name.ToLowerInvariant() != name) { }
				}
				else
				{
					Tag tag = ParseElement(out bool selfClosing);
					open.Peek().ChildTags.Add(tag);
					string lower = tag.Name.ToLowerInvariant();
					if (lower == "script" || lower == "style")
					{
						// The content is raw text up to the end tag.
						int s = pos, sl = line, sc = col;
						int e = text.IndexOf("</" + lower, pos, StringComparison.OrdinalIgnoreCase);
						Advance((e < 0 ? text.Length : e) - pos);
						AddText(tag, s, sl, sc);
					}
					else if (!selfClosing && Array.IndexOf(voidElements, lower) < 0)
					{
						open.Push(tag);
					}
				}
				start = pos; startLine = line; startCol = col;
			}
			AddText(open.Peek(), start, startLine, startCol);
		}

		private static bool Contains(Stack<Tag> open, string name)
		{
			foreach (Tag t in open)
				if (t.Name.ToLowerInvariant() == name)
					return true;
			return false;
		}

		/// <summary>Reads "&lt;name attr=value ...&gt;" at pos.</summary>
		private Tag ParseElement(out bool selfClosing)
		{
			Tag tag = new Tag { NameFragment = new Fragment(line, col) };
			Advance(1);
			int s = pos;
			while (pos < text.Length && !char.IsWhiteSpace(text[pos]) && text[pos] != '>' && text[pos] != '/')
				Advance(1);
			tag.Name = text.Substring(s, pos - s);
			selfClosing = false;
			while (pos < text.Length && text[pos] != '>')
			{
				if (char.IsWhiteSpace(text[pos])) { Advance(1); continue; }
				if (text[pos] == '/') { selfClosing = true; Advance(1); continue; }
				selfClosing = false;
				s = pos;
				while (pos < text.Length && !char.IsWhiteSpace(text[pos]) && text[pos] != '=' && text[pos] != '>' && !(text[pos] == '/' && pos + 1 < text.Length && text[pos + 1] == '>'))
					Advance(1);
				Attribute a = new Attribute { Key = text.Substring(s, pos - s).ToLowerInvariant(), Value = "" };
				while (pos < text.Length && char.IsWhiteSpace(text[pos])) Advance(1);
				if (pos < text.Length && text[pos] == '=')
				{
					Advance(1);
					while (pos < text.Length && char.IsWhiteSpace(text[pos])) Advance(1);
					char q = pos < text.Length ? text[pos] : ' ';
					if (q == '"' || q == '\'')
					{
						Advance(1);
						a.ValueFragment = new Fragment(line, col);
						int e = text.IndexOf(q, pos);
						if (e < 0) e = text.Length;
						a.Value = text.Substring(pos, e - pos);
						Advance(e + 1 - pos);
					}
					else
					{
						a.ValueFragment = new Fragment(line, col);
						s = pos;
						while (pos < text.Length && !char.IsWhiteSpace(text[pos]) && text[pos] != '>') Advance(1);
						a.Value = text.Substring(s, pos - s);
					}
				}
				else
				{
					a.ValueFragment = new Fragment(line, col);
				}
				if (a.Key.Length > 0)
					tag.Attributes.Add(a);
			}
			Advance(1);
			return tag;
		}
	}
}

namespace ASP.JavaScript
{
	/// <summary>Line bookkeeping for script extracted from pages, so extracted code keeps its source lines.</summary>
	public static class JSPreprocessor
	{
		/// <summary>The lines the text spans: one more than its line breaks (an empty text is one line).</summary>
		public static int GetNumberOfLines(string text)
		{
			int n = 1;
			foreach (char c in text ?? "")
				if (c == '\n')
					n++;
			return n;
		}

		/// <summary>count line breaks; none for a count of zero or less.</summary>
		public static string GetEmptyLines(int count)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < count; i++)
				sb.Append("\r\n");
			return sb.ToString();
		}
	}
}
