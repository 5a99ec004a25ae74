using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;

namespace CxGeneral
{
    /// <summary>
    /// Each method returns the text as it stood when an exception was caught and logged, so a
    /// failure may leave earlier edits in place.
    /// </summary>
    public class PreProcessingHelpers
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string RemoveUndef(string Data, string fileName)
        {
            try
            {
                int startIndex = 0;
                int length = 0;
                Regex regex = new Regex("(\\s)*#(\\s)*(undef)(\\s)[^\\r\\n]*");
                Match match = regex.Match(Data);
                while (match.Success)
                {
                    startIndex = match.Index;
                    length = match.Length;
                    // Keeps the same number of line breaks and pads with spaces to the match
                    // length, so offsets of all later text stay unchanged.
                    Data = Data.Substring(0, Math.Max(startIndex, 0)) + FillNewLine(match.Value).PadRight(match.Length) + Data.Substring(startIndex + length);
                    // Resumes after the replaced span; the replacement has the same length, so
                    // positions do not shift.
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
                Regex regex = new Regex("(^|\\n)\\s*#(\\s)*[^\\r\\n]*");
                Regex regex2 = new Regex("(^|\\n)\\s*#(\\s)*(if|ifdef|ifndef|defined|(if(\\s)+defined))(\\s)[^\\r\\n]*");
                Regex regex3 = new Regex("(^|\\n)\\s*(#(\\s)*(else|elif)(\\s)*)");
                Regex regex4 = new Regex("(^|\\n)\\s*(#(\\s)*endif(\\s)*)");
                MatchCollection matchCollection = regex.Matches(Data);
                SortedList sortedList = new SortedList();
                foreach (Match match in matchCollection)
                {
                    if (regex2.Match(match.Value).Success)
                    {
                        sortedList.Add(match.Index, "if");
                    }
                    else if (regex4.Match(match.Value).Success)
                    {
                        sortedList.Add(match.Index, "end");
                    }
                    else if (regex3.Match(match.Value).Success)
                    {
                        sortedList.Add(match.Index, "else");
                    }
                }
                SortedList sortedList2 = new SortedList();
                ArrayList arrayList = new ArrayList();
                // Walks directives from last to first, so each #endif end position is pushed
                // before its matching #if is reached; an #if pops the innermost pending #endif.
                for (int num = sortedList.Count - 1; num >= 0; num--)
                {
                    string text = (string)sortedList.GetByIndex(num);
                    int num2 = (int)sortedList.GetKeyList()[num];
                    if (text == "end")
                    {
                        // Moves from the match start, which may be a preceding newline, to the
                        // '#', then to the first line break after the directive; that break marks
                        // where blanking stops.
                        num2 = Data.IndexOf('#', num2);
                        num2 = Data.IndexOfAny(new char[2]
                        {
                            '\r',
                            '\n'
                        }, num2);
                        if (num2 < 0)
                        {
                            num2 = Data.Length;
                        }
                        arrayList.Add(num2);
                        continue;
                    }
                    if (text == "if")
                    {
                        arrayList.RemoveAt(arrayList.Count - 1);
                        continue;
                    }
                    if (text == "else" && arrayList.Count > 0)
                    {
                        // Maps the #else/#elif start to the end of the #endif line that closes its
                        // block, so the whole alternate branch through that #endif line is one
                        // span.
                        sortedList2.Add(num2, arrayList[arrayList.Count - 1]);
                    }
                }
                foreach (int key in sortedList2.GetKeyList())
                {
                    int num3 = (int)sortedList2[key];
                    string text2 = Data.Substring(key, num3 - key);
                    if (text2.Trim().Length > 0)
                    {
                        // Replace swaps every occurrence of this text in the file, not only the
                        // span at key, so identical text elsewhere is blanked as well.
                        Data = Data.Replace(text2, FillNewLine(text2).PadRight(text2.Length));
                    }
                }
                // Only spacings of zero to four between '#' and "endif" are blanked; each
                // replacement has the same length as the text it replaces.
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
                    // Definitions continued with a trailing backslash are skipped.
                    if (!match.Value.TrimEnd().EndsWith("\\"))
                    {
                        int num = match.Index;
                        // Steps back over spaces and tabs to check that the '#' is the first
                        // non-blank character on its line.
                        for (num--; num > 0 && char.IsWhiteSpace(Data[num]) && Data[num] != '\n'; num--)
                        {
                        }
                        if (num <= 0 || Data[num] == '\n')
                        {
                            macroSubstitutor.ProcessMacroLine(match.Value, match.Index);
                        }
                    }
                }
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
            // Counts '\n' characters, for example "a\nb\n" gives 2, and returns that many "\r\n"
            // pairs, dropping all other text.
            int num = data.Split('\n').Length - 1;
            StringBuilder stringBuilder = new StringBuilder();
            for (; num > 0; num--)
            {
                stringBuilder.Append("\r\n");
            }

            return stringBuilder.ToString();
        }
    }
}
