/*
 * Reads a Perl source file, rewrites its text in several passes and writes the result to a
 * temporary file. PreProcessData loads the shared sourceText field, then either blanks it (a .cgi
 * file whose "#!" line lacks "perl") or runs four passes in a fixed order, each reading and
 * replacing sourceText. Those passes normalize line breaks, drop a ';' before '}' that follows '{'
 * with only whitespace between, turn "shift" into "@_" and turn heredocs into quoted strings. Each
 * pass catches and logs its own exceptions, keeping whatever text it had produced, so later passes
 * still run.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using Belvelio;

namespace GARVILIO.CSharp.Parse.Perl
{
	public class PerlPreProcessor : PreProcessor
	{
		public static long dynamicCounter;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PerlPreProcessor()
		{
			eJnHnFFEpEmlCQmkVB.eWK97ZHZd8El3E8K9m.xkXdluPz0hPYB();
			base.languageName = "Perl";
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void PreProcessData()
		{
			this.sourceText = CxGeneral.ParsingHelpers.ReadFromFile(this.fileName, "PerlPreprocessor");
			// rightCgi inspects sourceText rather than its argument, so it must run after the file
			// is loaded above.
			if (this.fileName.EndsWith(".cgi", StringComparison.OrdinalIgnoreCase) && !this.rightCgi(this.fileName))
			{
				// The temporary file is still written, holding only a line break.
				this.sourceText = "\r\n";
			}
			else
			{
				// Line breaks are normalized first, and RemoveHeredoc runs last. Its body
				// extraction assumes every line ends in '\n' and rebuilds "\r\n" endings.
				this.AddEnterAtTheEndOfLines();
				this.FixLastStatementWOTerminator();
				this.ReplaceShiftWithActualParam();
				this.RemoveHeredoc();
			}
			CxGeneral.ParsingHelpers.WriteToFile(this.tmpFileName, this.sourceText, false, "Perl:PreprocessData");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool rightCgi(string fileName)
		{
			// Takes the first "#!" anywhere in the text up to the line end. "#!/usr/bin/perl -w"
			// gives true and "#!/bin/sh" gives false. A file with no "#!" at all is also accepted.
			Regex regex = new Regex("#!\\s*[^\\n\\r]*");
			Match match = regex.Match(this.sourceText);
			if (match.Success)
			{
				if (match.Value.ToLower().Contains("perl"))
				{
					return true;
				}
				return false;
			}
			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ReplaceShiftWithActualParam()
		{
			// Unlike the other passes, this one runs only when the call returns true.
			if (!eYO1TM7iGlKLL86lCw.empvh6dZSo5pSUG8BZ.e2bNFjie4(11288))
			{
				return;
			}
			try
			{
				// "my $x = shift;" becomes "my $x =  @_   ;". Only a shift directly followed,
				// after optional whitespace, by ';', ',' or ')' is replaced.
				this.sourceText = Regex.Replace(this.sourceText, "shift[\\s]*;", " @_   ;");
				this.sourceText = Regex.Replace(this.sourceText, "shift[\\s]*,", " @_   ,");
				this.sourceText = Regex.Replace(this.sourceText, "shift[\\s]*\\)", " @_   )");
			}
			catch (Exception ex)
			{
				Log.Write(string.Concat(new object[]
				{
					System.Reflection.MethodBase.GetCurrentMethod().Module,
					"->",
					System.Reflection.MethodBase.GetCurrentMethod().Name,
					" at ",
					this.fileName,
					": ",
					ex.ToString()
				}));
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void FixLastStatementWOTerminator()
		{
			if (eYO1TM7iGlKLL86lCw.empvh6dZSo5pSUG8BZ.e2bNFjie4(11292))
			{
				return;
			}
			try
			{
				// Every '}' first gets a ';' before it, so "{ print 1 }" becomes "{ print 1 ;}".
				// The loop then removes that ';' again where only whitespace lies between '{' and
				// it, so "{ }" ends as "{ }".
				this.sourceText = this.sourceText.Replace("}", ";}");
				bool afterOpeningBrace = false;
				for (int i = 0; i < this.sourceText.Length; i++)
				{
					if (this.sourceText[i] == '{')
					{
						afterOpeningBrace = true;
					}
					else if (this.sourceText[i] == ';' && i < this.sourceText.Length - 1 && this.sourceText[i + 1] == '}' && afterOpeningBrace != false)
					{
						this.sourceText = this.sourceText.Remove(i, 1);
					}
					else if (afterOpeningBrace && this.sourceText[i] != ' ' && this.sourceText[i] != '\t' && this.sourceText[i] != '\r' && this.sourceText[i] != '\n')
					{
						afterOpeningBrace = false;
					}
				}
			}
			catch (Exception ex)
			{
				Log.Write(string.Concat(new object[]
				{
					System.Reflection.MethodBase.GetCurrentMethod().Module,
					"->",
					System.Reflection.MethodBase.GetCurrentMethod().Name,
					" at ",
					this.fileName,
					": ",
					ex.ToString()
				}));
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AddEnterAtTheEndOfLines()
		{
			if (eYO1TM7iGlKLL86lCw.empvh6dZSo5pSUG8BZ.e2bNFjie4(11296))
			{
				return;
			}
			try
			{
				string[] lines = this.sourceText.Split(new char[]
				{
					'\n'
				});
				// The published lines are split on '\n' only, so they still carry any trailing
				// '\r'.
				Belvelio.PerlParserToDom.PerlAST.fileLines = lines;
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < lines.Length; i++)
				{
					// Trimming '\r' and re-appending with AppendLine makes every line end in
					// Environment.NewLine, including the last. "a\r\nb" becomes "a", a newline,
					// "b" and a newline.
					stringBuilder.AppendLine(lines[i].Trim(new char[]
					{
						'\r'
					}));
				}
				this.sourceText = stringBuilder.ToString();
			}
			catch (Exception ex)
			{
				Log.Write(string.Concat(new object[]
				{
					System.Reflection.MethodBase.GetCurrentMethod().Module,
					"->",
					System.Reflection.MethodBase.GetCurrentMethod().Name,
					" at ",
					this.fileName,
					": ",
					ex.ToString()
				}));
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RemoveHeredoc()
		{
			if (eYO1TM7iGlKLL86lCw.empvh6dZSo5pSUG8BZ.e2bNFjie4(11300))
			{
				return;
			}
			try
			{
				// The character before "<<" must not be '<' or '"'. Group 1 holds the terminator
				// plus one following character, which is stripped below.
				Regex regex = new Regex("[^<\"]<<[\\s-]?(\\w+\\W|(\\\"[^\"]*\\\"|\\'[^']*\\'|`[^`]*`).)");
				// For ' print <<"EOT";', the match starts at the space before "<<" and group 1 is
				// "\"EOT\";". A bare "<<EOT;" yields "EOT" and is given double quotes below.
				Match match = regex.Match(this.sourceText);
				while (match.Success)
				{
					string quotedTerminator = match.Groups[1].Value;
					quotedTerminator = quotedTerminator.Substring(0, quotedTerminator.Length - 1);
					string quote = quotedTerminator.Substring(0, 1);
					if (quote != "'" && quote != "`" && quote != "\"")
					{
						quote = "\"";
					}
					string terminator = quotedTerminator.Trim(new char[]
					{
						'\'',
						'"',
						'`'
					});
					int lineStartIndex = this.sourceText.Substring(0, match.Index).LastIndexOf('\n');
					if (lineStartIndex < 0)
					{
						lineStartIndex = match.Index;
					}
					string linePrefix = this.sourceText.Substring(lineStartIndex, match.Index - lineStartIndex + 1);
					// A '#' earlier on the line marks the "<<" as commented out, unless that first
					// '#' begins "#{".
					if (!linePrefix.Contains("#") || (linePrefix.Contains("#") && linePrefix.IndexOf("#{") == linePrefix.IndexOf("#")))
					{
						string lastLine = "";
						int bodyStart = 0;
						int terminatorIndex = 0;
						string searchedText = "";
						string[] searchedLines = null;
						int searchedLength = 0;
						do
						{
							// The first hit is usually the terminator in the opening line itself,
							// whose last line starts with "<<" and fails the test. The search then
							// resumes past the text already examined until a line starting with
							// the terminator is found.
							terminatorIndex = this.sourceText.IndexOf(terminator, match.Index + match.Length + searchedLength - quotedTerminator.Length);
							if (terminatorIndex >= 0)
							{
								bodyStart = match.Index + 1;
								searchedText = this.sourceText.Substring(bodyStart, terminator.Length + terminatorIndex - bodyStart);
								searchedLines = searchedText.Split(new char[]
								{
									'\n'
								});
								lastLine = searchedLines[searchedLines.Length - 1].Trim();
								searchedLength = searchedText.Length;
							}
						}
						while (terminatorIndex >= 0 && (lastLine != "" && !lastLine.StartsWith(terminator)));
						if (terminatorIndex >= 0)
						{
							bodyStart = match.Groups[1].Index + quotedTerminator.Length;
							// For ' print <<"EOT";\r\nHi\r\nEOT', the body is ";\r\nHi\r\n". Its
							// text up to the first '\n' (";") is moved after the closing quote,
							// giving ' print "\r\nHi\r\n";'.
							string body = this.sourceText.Substring(bodyStart, terminatorIndex - bodyStart);
							int firstLineBreak = body.IndexOf('\n');
							if (firstLineBreak < 0)
							{
								firstLineBreak = 0;
							}
							string restOfOpeningLine = body.Substring(0, firstLineBreak);
							restOfOpeningLine = restOfOpeningLine.TrimEnd(new char[]
							{
								'\r'
							});
							// The '\r' is needed because Substring starts at the '\n' itself, so
							// the first line break stays "\r\n".
							body = '\r' + body.Substring(firstLineBreak);
							string before = this.sourceText.Substring(0, match.Index + 1) + quote;
							string after = quote + restOfOpeningLine + this.sourceText.Substring(terminatorIndex + terminator.Length);
							this.sourceText = before + body + after;
							// Index + 2 + body.Length is the closing quote, so scanning resumes
							// just after the new string and never rescans its contents.
							match = regex.Match(this.sourceText, match.Index + body.Length + 3);
						}
						else
						{
							match = regex.Match(this.sourceText, match.Index + match.Length);
						}
					}
					else
					{
						match = regex.Match(this.sourceText, match.Index + match.Length);
					}
				}
			}
			catch (Exception ex)
			{
				Log.Write(string.Concat(new object[]
				{
					System.Reflection.MethodBase.GetCurrentMethod().Module,
					"->",
					System.Reflection.MethodBase.GetCurrentMethod().Name,
					" at ",
					this.fileName,
					": ",
					ex.ToString()
				}));
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static PerlPreProcessor()
		{
			eJnHnFFEpEmlCQmkVB.eWK97ZHZd8El3E8K9m.xkXdluPz0hPYB();
		}
	}
}
