using System;
using System.Text;
using System.Text.RegularExpressions;
using CxGeneral;

namespace ASP
{
	/// <summary>
	/// Keeps the code parts of a page and blanks the rest: every character outside the kept spans becomes a space,
	/// line breaks stay, so the code keeps its line and column.
	/// </summary>
	public abstract class PageCodeExtractor
	{
		protected static string Blank(string text)
		{
			StringBuilder sb = new StringBuilder(text.Length);
			foreach (char c in text)
				sb.Append(c == '\n' || c == '\r' ? c : ' ');
			return sb.ToString();
		}

		/// <summary>The page with only the regex group "code" of each match kept (other text blanked).</summary>
		protected static string Keep(string content, Regex code)
		{
			StringBuilder sb = new StringBuilder(content.Length);
			int last = 0;
			foreach (Match m in code.Matches(content))
			{
				Group g = m.Groups["code"];
				sb.Append(Blank(content.Substring(last, g.Index - last)));
				sb.Append(g.Value);
				last = g.Index + g.Length;
			}
			sb.Append(Blank(content.Substring(last)));
			return sb.ToString();
		}
	}

	/// <summary>
	/// Classic ASP page to VBScript: the server code of "&lt;% ... %&gt;" blocks and of &lt;script runat="server"&gt;
	/// elements; "&lt;%= x %&gt;" becomes the statement Response.Write(x) on the same line. Directives ("&lt;%@ ... %&gt;"),
	/// includes and the HTML are blanked.
	/// </summary>
	public class AspServerConverter : PageCodeExtractor
	{
		private static readonly Regex code = new Regex(
			@"<%(?![@=])(?<code>.*?)%>|<script[^>]*runat\s*=\s*[""']?server[^>]*>(?<code>.*?)</script>",
			RegexOptions.Singleline | RegexOptions.IgnoreCase);
		private static readonly Regex output = new Regex(@"<%=(?<expr>.*?)%>", RegexOptions.Singleline);

		public string Convert(string content, string fileName)
		{
			// The call is a statement of its own (":" separates statements) on the same line; only the columns after
			// it on that line shift.
			content = output.Replace(content, m => "<%:Response.Write(" + m.Groups["expr"].Value + "):%>");
			return Keep(content, code);
		}
	}

	/// <summary>ASP.NET page (aspx, ascx, master) to VB.NET: the members of its &lt;script runat="server"&gt; elements.</summary>
	public class VbNetASPXConverter : PageCodeExtractor
	{
		private static readonly Regex code = new Regex(
			@"<script[^>]*runat\s*=\s*[""']?server[^>]*>(?<code>.*?)</script>", RegexOptions.Singleline | RegexOptions.IgnoreCase);

		public string Convert(string content, string fileName)
		{
			return Keep(content, code);
		}
	}

	/// <summary>XAML to VB.NET: the code of its x:Code elements (inside or outside a CDATA section).</summary>
	public class VbNetXAMLConverter : PageCodeExtractor
	{
		private static readonly Regex code = new Regex(
			@"<x:Code>\s*(<!\[CDATA\[)?(?<code>.*?)(\]\]>)?\s*</x:Code>", RegexOptions.Singleline | RegexOptions.IgnoreCase);

		public string Convert(string content, string fileName)
		{
			return Keep(content, code);
		}
	}

	/// <summary>An XML file (web.config, app.config) to VB.NET: it holds no code, so every line is kept blank.</summary>
	public class VbNetXmlConverter : PageCodeExtractor
	{
		public string Convert(string fileName)
		{
			return Blank(ParsingHelpers.ReadFromFile(fileName, "VbNetXmlConverter"));
		}
	}
}
