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
			if (this.fileName.EndsWith(".cgi", StringComparison.OrdinalIgnoreCase) && !this.rightCgi(this.fileName))
			{
				// A CGI file whose shebang names another interpreter is reduced to one line break,
				// so the temporary file is still written but holds no code.
				this.sourceText = "\r\n";
			}
			else
			{
				// Order matters: the later steps scan the CRLF text built here, and the
				// here-document step inserts '\r' on that basis.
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
			// Only the first "#!" line is checked. A file without one counts as Perl.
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
			if (!eYO1TM7iGlKLL86lCw.empvh6dZSo5pSUG8BZ.e2bNFjie4(11288))
			{
				return;
			}
			try
			{
				// A bare shift followed by ';', ',' or ')' becomes @_. Other uses of shift are
				// left as they are.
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
				// Every '}' first gets a ';' before it. The loop then removes that ';' when only
				// whitespace lies between it and the last '{'. For example, "x=1}" becomes
				// "x=1;}", while "{ }" returns to "{ }".
				this.sourceText = this.sourceText.Replace("}", ";}");
				bool flag = false;
				for (int i = 0; i < this.sourceText.Length; i++)
				{
					if (this.sourceText[i] == '{')
					{
						flag = true;
					}
					else if (this.sourceText[i] == ';' && i < this.sourceText.Length - 1 && this.sourceText[i + 1] == '}' && flag != false)
					{
						// After the removal, index i holds the '}', which the loop increment steps
						// past.
						this.sourceText = this.sourceText.Remove(i, 1);
					}
					else if (flag && this.sourceText[i] != ' ' && this.sourceText[i] != '\t' && this.sourceText[i] != '\r' && this.sourceText[i] != '\n')
					{
						flag = false;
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
				string[] array = this.sourceText.Split(new char[]
				{
					'\n'
				});
				// The lines are stored before '\r' is trimmed, so they match the source as read.
				Belvelio.PerlParserToDom.PerlAST.fileLines = array;
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < array.Length; i++)
				{
					// AppendLine uses Environment.NewLine and also adds a trailing line break
					// after the last line.
					stringBuilder.AppendLine(array[i].Trim(new char[]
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
				// plus one following character, which line 180 strips.
				Regex regex = new Regex("[^<\"]<<[\\s-]?(\\w+\\W|(\\\"[^\"]*\\\"|\\'[^']*\\'|`[^`]*`).)");
				Match match = regex.Match(this.sourceText);
				while (match.Success)
				{
					string text = match.Groups[1].Value;
					text = text.Substring(0, text.Length - 1);
					string text2 = text.Substring(0, 1);
					if (text2 != "'" && text2 != "`" && text2 != "\"")
					{
						text2 = "\"";
					}
					string text3 = text.Trim(new char[]
					{
						'\'',
						'"',
						'`'
					});
					int num = this.sourceText.Substring(0, match.Index).LastIndexOf('\n');
					if (num < 0)
					{
						num = match.Index;
					}
					string text4 = this.sourceText.Substring(num, match.Index - num + 1);
					// The match is skipped when a '#' appears earlier on the line, unless the
					// first '#' starts "#{".
					if (!text4.Contains("#") || (text4.Contains("#") && text4.IndexOf("#{") == text4.IndexOf("#")))
					{
						string text5 = "";
						int num2 = 0;
						int num3 = 0;
						string text6 = "";
						string[] array = null;
						int num4 = 0;
						do
						{
							// The search continues until the terminator starts its own trimmed
							// line, or until the text ends on a line break.
							num3 = this.sourceText.IndexOf(text3, match.Index + match.Length + num4 - text.Length);
							if (num3 >= 0)
							{
								num2 = match.Index + 1;
								text6 = this.sourceText.Substring(num2, text3.Length + num3 - num2);
								array = text6.Split(new char[]
								{
									'\n'
								});
								text5 = array[array.Length - 1].Trim();
								num4 = text6.Length;
							}
						}
						while (num3 >= 0 && (text5 != "" && !text5.StartsWith(text3)));
						if (num3 >= 0)
						{
							num2 = match.Groups[1].Index + text.Length;
							string text7 = this.sourceText.Substring(num2, num3 - num2);
							int num5 = text7.IndexOf('\n');
							if (num5 < 0)
							{
								num5 = 0;
							}
							string oldValue = text7.Substring(0, num5);
							oldValue = oldValue.TrimEnd(new char[]
							{
								'\r'
							});
							// For example, "print <<EOT;\r\nhi\r\nEOT" becomes "print
							// \"\r\nhi\r\n\";". The body becomes a quoted string, and the rest of
							// the opening line (";") moves after the closing quote.
							text7 = '\r' + text7.Substring(num5);
							string arg = this.sourceText.Substring(0, match.Index + 1) + text2;
							string arg2 = text2 + oldValue + this.sourceText.Substring(num3 + text3.Length);
							this.sourceText = arg + text7 + arg2;
							// The search resumes past the inserted body, so text that was just
							// quoted is never matched again.
							match = regex.Match(this.sourceText, match.Index + text7.Length + 3);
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
