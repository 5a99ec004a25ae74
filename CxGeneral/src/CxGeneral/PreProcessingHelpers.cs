/*
 * Blanks C-style preprocessor lines out of source text while keeping its line structure. #undef
 * lines, #else and #elif branches up to their matching #endif, and leftover #endif markers are
 * overwritten with spaces and CRLF pairs. #define lines are passed to a MacroSubstitutor, which
 * then rewrites the text. Each public step takes and returns the whole text and can run on its
 * own, and FillNewLine supplies the line-preserving replacement. Every step catches any exception,
 * writes the file name and step to Belvelio.Log, and returns the text as it stood when the failure
 * occurred.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;

namespace CxGeneral
{
    public class PreProcessingHelpers
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string RemoveUndef(string Data, string fileName)
        {
            try
            {
                int startIndex = 0;
                int length = 0;
                // The leading \s* can take in preceding blank lines and line breaks, and the match
                // stops just before the end of the #undef line.
                Regex regex = new Regex("(\\s)*#(\\s)*(undef)(\\s)[^\\r\\n]*");
                Match match = regex.Match(Data);
                while (match.Success)
                {
                    startIndex = match.Index;
                    length = match.Length;
                    // The match is swapped for one CRLF per line feed it covered, padded with
                    // spaces to the match length, so later lines keep their line numbers.
                    Data = Data.Substring(0, Math.Max(startIndex, 0)) + FillNewLine(match.Value).PadRight(match.Length) + Data.Substring(startIndex + length);
                    // Searching resumes right after the replaced region of the rewritten text.
                    match = regex.Match(Data, startIndex + length);
                }
            }
            catch (Exception)
            {
                Belvelio.Log.Write(fileName + " - preprocessor: RemoveUndef");
            }
            return Data;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string ProcessIfDef(string Data, string fileName)
        {
            try
            {
                // Without RegexOptions.Multiline, ^ matches only at the start of the text, so
                // every later directive match begins at the preceding line feed and its index
                // points at that \n.
                Regex directiveRegex = new Regex("(^|\\n)\\s*#(\\s)*[^\\r\\n]*");
                Regex ifRegex = new Regex("(^|\\n)\\s*#(\\s)*(if|ifdef|ifndef|defined|(if(\\s)+defined))(\\s)[^\\r\\n]*");
                Regex elseRegex = new Regex("(^|\\n)\\s*(#(\\s)*(else|elif)(\\s)*)");
                Regex endifRegex = new Regex("(^|\\n)\\s*(#(\\s)*endif(\\s)*)");
                MatchCollection matchCollection = directiveRegex.Matches(Data);
                SortedList directives = new SortedList();
                foreach (Match match in matchCollection)
                {
                    // The checks run in this order, so a line matching the if pattern is never
                    // tagged end or else; #elif counts as else, and other directives are ignored.
                    if (ifRegex.Match(match.Value).Success)
                    {
                        directives.Add(match.Index, "if");
                    }
                    else if (endifRegex.Match(match.Value).Success)
                    {
                        directives.Add(match.Index, "end");
                    }
                    else if (elseRegex.Match(match.Value).Success)
                    {
                        directives.Add(match.Index, "else");
                    }
                }
                SortedList elseSpans = new SortedList();
                ArrayList endifLineEnds = new ArrayList();
                // Walking backwards, each end pushes the end of its #endif line and each if pops
                // the innermost one, so an else pairs with the #endif closing its own block; an if
                // with nothing to pop throws in RemoveAt, which is logged, leaving Data unchanged.
                for (int i = directives.Count - 1; i >= 0; i--)
                {
                    string kind = (string)directives.GetByIndex(i);
                    int position = (int)directives.GetKeyList()[i];
                    if (kind == "end")
                    {
                        // Moves from the leading line feed to the '#', then to the end of the
                        // #endif line, or to the end of the text if none follows.
                        position = Data.IndexOf('#', position);
                        position = Data.IndexOfAny(new char[2]
                        {
                            '\r',
                            '\n'
                        }, position);
                        if (position < 0)
                        {
                            position = Data.Length;
                        }
                        endifLineEnds.Add(position);
                        continue;
                    }
                    if (kind == "if")
                    {
                        endifLineEnds.RemoveAt(endifLineEnds.Count - 1);
                        continue;
                    }
                    if (kind == "else" && endifLineEnds.Count > 0)
                    {
                        // Example: for "#ifdef A\nx\n#else\ny\n#endif", the endif match at 18
                        // gives a line end of 25, and the else match at 10 records the span from
                        // 10 to 25, "\n#else\ny\n#endif".
                        elseSpans.Add(position, endifLineEnds[endifLineEnds.Count - 1]);
                    }
                }
                foreach (int key in elseSpans.GetKeyList())
                {
                    int spanEnd = (int)elseSpans[key];
                    string span = Data.Substring(key, spanEnd - key);
                    if (span.Trim().Length > 0)
                    {
                        // Every occurrence of the span's text is replaced, not only the one at
                        // key; in the example 3 line feeds become six CRLF characters padded to
                        // 15, so the #if branch stays and the else branch is blanked.
                        Data = Data.Replace(span, FillNewLine(span).PadRight(span.Length));
                    }
                }
                // Remaining #endif markers with up to four spaces after the # are overwritten by
                // equally long runs of spaces.
                Data = Data.Replace("#endif", "      ").Replace("# endif", "       ").Replace("#  endif", "        ").Replace("#   endif", "         ")
                    .Replace("#    endif", "          ");
            }
            catch (Exception)
            {
                Belvelio.Log.Write(fileName + " - preprocessor: ProcessIfdef");
            }
            return Data;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string ProcessMacro(string Data, string fileName)
        {
            try
            {
                MacroSubstitutor macroSubstitutor = new MacroSubstitutor();
                Regex regex = new Regex("#(\\s)*define(\\s)*([a-zA-Z0-9_$]+)(\\([^\\)]+\\))?([^\\r\\n]*)");
                for (Match match = regex.Match(Data); match.Success; match = regex.Match(Data, match.Index + match.Length))
                {
                    // Lines ending in a backslash continuation are not passed on.
                    if (!match.Value.TrimEnd().EndsWith("\\"))
                    {
                        int lineStart = match.Index;
                        // Scans back over whitespace other than line feeds before the '#'; the
                        // define is taken only if the scan stops at a line feed or reaches the
                        // start of the text, so a # following other code on the same line is
                        // skipped.
                        for (lineStart--; lineStart > 0 && char.IsWhiteSpace(Data[lineStart]) && Data[lineStart] != '\n'; lineStart--)
                        {
                        }
                        if (lineStart <= 0 || Data[lineStart] == '\n')
                        {
                            macroSubstitutor.ProcessMacroLine(match.Value, match.Index);
                        }
                    }
                }
                // Substitution runs once, over the unmodified text, after all define lines have
                // been collected.
                Data = macroSubstitutor.Substitute(Data);
            }
            catch (Exception)
            {
                Belvelio.Log.Write(fileName + " - preprocessor: ProcessMacro");
            }
            return Data;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string FillNewLine(string data)
        {
            // Counts line feeds only: "a\nb\n" splits into 3 parts, giving 2 and the result
            // "\r\n\r\n", while an empty string gives an empty result.
            int lineBreaks = data.Split('\n').Length - 1;
            StringBuilder stringBuilder = new StringBuilder();
            for (; lineBreaks > 0; lineBreaks--)
            {
                stringBuilder.Append("\r\n");
            }

            return stringBuilder.ToString();
        }
    }
}
