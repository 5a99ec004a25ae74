/*
 * Rewrites a VBScript source file into simpler lowercase text and writes the result to
 * tmpFileName. PreProcessData reads the file named by fileName, lowercases it, and passes the text
 * through a fixed chain of string-to-string passes, each taking the previous pass's output.
 * Else-if chains, on error, set, casts, omitted arguments, bare member calls, zeroless decimals,
 * the word default and <% %> blocks are turned into simpler forms. Many passes swap text for text
 * of equal length or keep every newline, which keeps later text on its original line. Order
 * matters: lowercasing must come first, FixIfElseStatements must precede FixElseIf, and a static
 * counter numbers the artificial classes across all files processed.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Belvelio;
using CxGeneral;

namespace GARVILIO.CSharp.Parse.VbScript
{
    /// <summary>
    /// Derives from PreProcessor, whose fileName and tmpFileName supply the input path read and the
    /// output path written by PreProcessData.
    /// </summary>
    internal class VbScriptPreprocessor : PreProcessor
    {
        /// <summary>
        /// Set at the start of PreProcessData and cleared to null at its end; it stays set when the
        /// path turns out to be a directory.
        /// </summary>
        protected FileInfo sourceFile;
        /// <summary>
        /// Static, so the suffix keeps rising across every instance and file in the process and is
        /// never reset; AddArtificialEmptyClasses reads and increments it.
        /// </summary>
        private static long artificialClassNum;

        protected override void PreProcessData()
        {
            sourceFile = new FileInfo(fileName);
            // A path naming a directory ends the run before anything is read or written, so no
            // temporary file is produced for it.
            if (Directory.Exists(sourceFile.FullName))
            {
                return;
            }

            string inStr = CxGeneral.ParsingHelpers.ReadFromFile(sourceFile.FullName, "VbStript:PreProcessData");
            // Lowercasing first lets the later plain Replace calls and case-sensitive regexes,
            // which use lowercase literals such as "end class", "set", "sub" and "property", match
            // whatever the source's casing.
            inStr = inStr.ToLower();
            inStr = FrenchLetters.Replace(inStr);
            // Must run before FixElseIf, because it joins "else if" into the "elseif" that
            // FixElseIf looks for.
            inStr = FixIfElseStatements(inStr);
            inStr = ReplaceProblematicBinaries(inStr);
            inStr = ReplaceOnError(inStr);
            inStr = RemoveSet(inStr);
            // From here the text is rebuilt line by line with each line, the last included, ending
            // in "\r\n", so the text always ends in a newline.
            inStr = AddParenthesesToMethods(inStr);
            inStr = AddArtificialEmptyClasses(inStr);
            inStr = FixElseIf(inStr);
            inStr = FixMissingParameter(inStr);
            inStr = RemoveServerSideCode(inStr);
            inStr = RemoveCasting(inStr);
            inStr = FixZerolessDecimals(inStr);
            inStr = RenameDefault(inStr);

            // Both replacements keep the length: " is " (4 chars) becomes " =  " and "=>" becomes
            // ">=".
            inStr = inStr.Replace(" is ", " =  ");
            inStr = inStr.Replace("=>", ">=");

            CxGeneral.ParsingHelpers.WriteToFile(tmpFileName, inStr, false, "VbStript:PreProcessData");

            sourceFile = null;
        }
        
        private string FixIfElseStatements(string fileContent)
        {
            try
            {
                Regex r = new Regex("(\\s+)(else)([ \\t]+)(if)", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
                Match m = r.Match(fileContent);
                while (m.Success)
                {
                    // Example: "\n  else  if x then" has group 1 "\n  " and group 3 "  " and
                    // becomes "\n  elseif  x then"; the rewrite has the match's length, so the
                    // search can resume at the match's end.
                    fileContent = fileContent.Substring(0, m.Index) + m.Groups[1].Value + "elseif" + m.Groups[3].Value + fileContent.Substring(m.Index + m.Value.Length);
                    m = r.Match(fileContent, m.Index + m.Value.Length);
                }
            }
            catch (Exception ex)
            {
                // On an exception the text rewritten so far is returned and the pipeline goes on.
                Belvelio.Log.Write(ex);
            }

            return fileContent;
        }


        private string RemoveCasting(string fileContent)
        {
            // Builds the alternation "(cbool|cbyte|...|cstr)" in lowercase to match the already
            // lowercased text.
            string type = "(" + "CBool".ToLower() + "|" + "CByte".ToLower() + "|" + "CChar".ToLower() + "|" + "CDate".ToLower() + "|" + "CDbl".ToLower() + "|" + "CDec".ToLower() + "|" + "CInt".ToLower() + "|" + "CLng".ToLower() + "|" + "CObj".ToLower() + "|" + "CShort".ToLower() + "|" + "CSng".ToLower() + "|" + "CStr".ToLower() + ")";
            fileContent = removeCStr(fileContent, type);
            return fileContent;
        }

        private static string removeCStr(string modifiedLine, string type)
        {
            // Group 1 is the cast name with its "(", group 2 the bare name, and group 3 the
            // argument text up to the first ")".
            Regex csrmatch = new Regex("(" + type + @"\()([^\)]*)\)", RegexOptions.CultureInvariant |
                                                                      RegexOptions.IgnorePatternWhitespace |
                                                                      RegexOptions.IgnoreCase | RegexOptions.Compiled);
            Match m = csrmatch.Match(modifiedLine);
            // Each match rewrites every call to that same cast.
            while (m.Success)
            {
                string value = m.Groups[2].Value;
                // For example "cint(a)" becomes "_int(a)": the leading c is swapped for an
                // underscore, keeping the length, and the argument stays in place.
                modifiedLine = modifiedLine.Replace(value + "(", "_" + value.Substring(1) + "(");
                m = m.NextMatch();
            }
            return modifiedLine;
        }

        private string ReplaceProblematicBinaries(string fileContent)
        {
            // Each operator is swapped for a five-character one, so lengths stay the same; only
            // operators with one space on each side are matched.
            fileContent = fileContent.Replace(" xor ", "  or ");
            fileContent = fileContent.Replace(" eqv ", " and ");
            fileContent = fileContent.Replace(" imp ", "  or ");

            return fileContent;
        }

		private string ReplaceOnError(string fileContent)
        {
            int i = 0;
            int length = 0;
            // Matches any leading whitespace, "on error", and up to two following words such as
            // "resume next" or "goto 0".
            Regex oRegex = new Regex(@"(\s)*on\serror(\s)+(\w*\s*\w*)");
            Match m = oRegex.Match(fileContent);

            while (m.Success)
            {
                i = m.Index;
                length = m.Length;
                int lineBreaks = 0;
                // Counting newlines lets the rewrite keep them, so later text stays on its line;
                // other leading whitespace is dropped.
                for (int k = 0; k < m.Value.Length; k++)
                {
                    if (m.Value[k] == '\n')
                    {
                        lineBreaks += 1;
                    }
                }

                // For example, "\non error resume next" becomes "\non_error(\"resume next\")".
                // The PadRight below pads it with spaces to at least the matched length.
                string newOnErrorStatement = "".PadLeft(lineBreaks, '\n') + "on_error(\"" + m.Groups[3].Value + "\")";
                newOnErrorStatement = newOnErrorStatement.PadRight(length);
                // Replace changes every identical occurrence of the matched text at once; the
                // search then resumes past the original match's length.
                fileContent = fileContent.Replace(m.Value, newOnErrorStatement);
                m = oRegex.Match(fileContent, i + length);
            }

            return fileContent;
        }
		
		private string RemoveSet(string fileContent)
        {
            int i = 0;
            int length = 0;
            // Only "set" with whitespace on both sides matches; the keyword becomes three spaces,
            // so "\tset x = y" becomes "\t    x = y" with unchanged length.
            Regex oRegex = new Regex(@"\s(set)\s");
            Match m = oRegex.Match(fileContent);

            while (m.Success)
            {
                i = m.Index;
                length = m.Length;
                string newOnErrorStatement = m.Value.Replace("set", "   ");
                fileContent = fileContent.Replace(m.Value, newOnErrorStatement);
                m = oRegex.Match(fileContent, i + length);
            }

            return fileContent;

        }
		
		private string AddParenthesesToMethods(string fileContent)
        {
            // Splitting on \n and trimming \r and trailing spaces normalises each line before it
            // is written back with "\r\n".
            string[] lines = fileContent.Split('\n');
            StringBuilder sb = new StringBuilder();
            // Matches a line holding only a dotted member chain with an optional semicolon:
            // "obj.close" becomes "obj.close()" and "obj.close;" becomes "obj.close();".
            Regex oLineWithOnlyDot = new Regex(@"^\s*\w+(\.\w+)+\s*\;?\s*$");
            Regex oReadAllRegex = new Regex(@"\.readall(\s+|$)");
            for (int i = 0; i < lines.Length; i++)
            {
                string correctRow = lines[i].TrimEnd('\r');
                string noSpacesRow = correctRow.TrimEnd(' ');
                if (oLineWithOnlyDot.Match(lines[i]).Success)
                {
                    if (noSpacesRow.EndsWith(";"))
                    {
                        noSpacesRow = noSpacesRow.Replace(";", "();");
                    }
                    else
                    {
                        noSpacesRow += "()";
                    }
                }
                else
                {
                    // HandlingCase for: foo=object.readAll
                    if (oReadAllRegex.Match(noSpacesRow).Success)
                    {
                        // Replace adds "()" after every ".readall" on the line once the regex has
                        // matched.
                        noSpacesRow = noSpacesRow.Replace(".readall", ".readall()");
                    }
                }

                sb.Append(noSpacesRow + "\r\n");
            }

            return sb.ToString();


        }

        private string AddArtificialEmptyClasses(string fileContent)
        {
            string[] lines = fileContent.Split('\n');
            StringBuilder sb = new StringBuilder();
            Regex EndClassRegex = new Regex(@"end\s+class");

            for (int i = 0; i < lines.Length; i++)
            {
                string correctRow = lines[i].TrimEnd('\r');
                string noSpacesRow = correctRow.TrimEnd(' ');
                // For example "end class" becomes "end class class cxvbartificialclass0 end
                // class". The regex allows any whitespace between the words, but Replace finds
                // only the single-space form; the counter still advances, since the argument is
                // built before Replace runs.
                if (EndClassRegex.Match(lines[i]).Success)
                {
                    noSpacesRow = noSpacesRow.Replace("end class", "end class class cxvbartificialclass" + artificialClassNum++ + " end class");
                }

                sb.Append(noSpacesRow + "\r\n");
            }

            return sb.ToString();
        }

        private string FixElseIf(string fileContent)
        {
            string[] lines = fileContent.Split('\n');
            // Each elseif becomes else plus a nested if with one extra end if: in "if a then / x /
            // elseif b then / y / end if" the x line becomes "x else", the elseif line "    if b
            // then" and the last line "end if end if".
            for (int i = 0; i < lines.Length; i++)
            {
                string correctRow = lines[i].TrimEnd('\r');
                string noSpacesRow = correctRow.TrimEnd(' ');
                //if it is an else if statement
                if (noSpacesRow.Contains("elseif"))
                {
                    //if there is a matching endif statement
                    int matchingEndIf = FindEndIf(lines, i);
                    // FindEndIf searches from i + 1, so a found index is always positive and -1
                    // leaves the line alone; a later elseif in the same chain finds the same end
                    // line and adds one more "end if".
                    if (matchingEndIf > 0)
                    {
                        //we must change previous line so that there is only "else"
                        lines[i - 1] = lines[i - 1].TrimEnd('\r').TrimEnd(' ') + " else";
                        //change this line
                        lines[i] = lines[i].TrimEnd('\r').TrimEnd(' ').Replace("elseif", "    if");
                        //change end if line
                        lines[matchingEndIf] = lines[matchingEndIf].Insert(lines[matchingEndIf].IndexOf("end if"), "end if ");
                    }
                }

            }

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < lines.Length; i++)
            {
                // Rejoins the changed lines, trimming \r and trailing spaces again and ending each
                // with "\r\n".
                sb.Append(lines[i].TrimEnd('\r').TrimEnd(' ') + "\r\n");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns the index of the first line after pos that contains the matching "end if",
        /// skipping nested block ifs, or -1 if there is none.
        /// </summary>
        private int FindEndIf(string[] arr, int pos)
        {
            int retVal = -1;
            int depth = 0;
            // A block if is a line starting with if and ending in then; a single-line if with a
            // statement after then is not counted, as it has no end if.
            Regex blockIf = new Regex(@"^\s*if\b.*\bthen\s*$");
            for (int i = pos + 1; i < arr.Length; i++)
            {
                if (blockIf.IsMatch(arr[i]))
                {
                    depth++;
                    continue;
                }
                // Each end if line closes one nested level, and the first one found at depth 0 is
                // returned: from pos 2 with "if c then" at index 3 and "end if" at 5 and 6, index
                // 6 is returned.
                if (arr[i].Contains("end if"))
                {
                    if (depth == 0)
                    {
                        retVal = i;
                        break;
                    }
                    depth--;
                }
            }
            return retVal;
        }

        //Fix missing parameters
        private string FixMissingParameter(string fileContent)
        {
            // Each empty argument slot gets a literal 0: "f(a,,b)" becomes "f(a,0,b)", "f(,b)"
            // becomes "f(0,b)", "f(a,)" becomes "f(a,0)", and a comma ending a line gets 0 before
            // the line break.
            fileContent = FixGeneralMissingParameter(fileContent, @",\s*,", ",0,");
            fileContent = FixGeneralMissingParameter(fileContent, @"\(\s*,", "(0,");

            fileContent = FixGeneralMissingParameter(fileContent, @",\s*\)", ",0)");
            fileContent = FixGeneralMissingParameter(fileContent, @",[\t ]*\r", ",0\r");
            fileContent = FixGeneralMissingParameter(fileContent, @",[\t ]*\n", ",0\n");

            // Targets a line, preceded by a character other than "_", whose text has no "(" and
            // ends in a word, whitespace and a comma, as in "foo ,b"; the empty replacement puts 0
            // before that comma, giving "foo 0,b".
            fileContent = FixGeneralMissingParameter(fileContent, @"[^_]\s*[\r\n]+[^\(\r\n]*[a-zA-Z]+\s+,", "");
            return fileContent;
        }

        private string FixGeneralMissingParameter(string fileContent, string regexString, string returnString)
        {
            Regex commaRgx = new Regex(regexString);

            Match m = commaRgx.Match(fileContent);
            while (m.Success)
            {
                string replace = returnString;
                if (m.Value.EndsWith(",") && returnString.Equals(""))
                {
                    replace = m.Value.Substring(0, m.Value.Length - 1) + "0,";
                }

                // Padding fills with spaces up to the match length but never shortens, so ", ,"
                // becomes ",0," with equal length while ",," grows by one.
                replace = replace.PadRight(m.Length);
                fileContent = fileContent.Replace(m.Value, replace);
                // Resuming at Index + 1 lets a comma shared by two empty slots match again, so
                // "a,,,b" becomes "a,0,,b" and then "a,0,0,b".
                m = commaRgx.Match(fileContent, m.Index + 1);
            }

            return fileContent;
        }

        private string RemoveServerSideCode(string fileContent)
        {
            StringBuilder sb = new StringBuilder();
            // Empty or null input yields a single space.
            if (fileContent == null || fileContent == "")
                return " ";

            int lastEnd = 0;
            // Each <% ... %> block becomes "0" plus WriteEmptyLines output; a one-line block such
            // as "<%= x %>" becomes "0" and seven spaces, the same length.
            int start = fileContent.IndexOf("<%");

            if (start < 0)
            {
                sb.Append(fileContent);
                return sb.ToString();
            }

            while (start >= 0)
            {
                sb.Append(fileContent.Substring(lastEnd, start - lastEnd));

                // With no closing "%>" IndexOf gives -1, so lastEnd is 1 and fails the test below;
                // the unclosed block and all after it are then copied unchanged.
                lastEnd = fileContent.IndexOf("%>", start) + "%>".Length;
                if (lastEnd >= start + "%>".Length)
                {
                    // The '0' takes the place of "<", which is why the blanking starts at start +
                    // 1.
                    sb.Append('0' + WriteEmptyLines(fileContent, start + 1, lastEnd));

                    //and Advance if we are done
                    start = fileContent.IndexOf("<%", lastEnd);
                }
                else
                {
                    lastEnd = start;
                    break;
                }
            }
            sb.Append(fileContent.Substring(lastEnd));
            return sb.ToString();
        }

        private string WriteEmptyLines(string inStr, int start, int end)
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder st = new StringBuilder();
            // Keeps each newline in the range and turns the characters after the last one into
            // spaces, dropping those on earlier lines: "% a\nbc %>" gives "\n" plus five spaces,
            // keeping the line count and the column of the next text.
            for (int i = start; i < end; i++)
            {
                if (inStr[i] == '\n')
                {
                    sb.Append(inStr[i]);
                    st = new StringBuilder();
                }
                else
                    st.Append(" ");
            }
            sb.Append(st);
            return sb.ToString();
        }


        private string FixEqualityInIfCondition(string fileContent)
        {
            Regex rgxEqSingle = new Regex("if.+[^=]=[^=].*then");
            Match m = rgxEqSingle.Match(fileContent);
            while (m.Success)
            {
                int i = m.Index;
                int thenIndex = m.Value.IndexOf("then");
                string ifStatement = m.Value.Substring(0, thenIndex);
                fileContent = fileContent.Substring(0, i) + ifStatement.Replace("=", "==") + fileContent.Substring(i + thenIndex);
                m = rgxEqSingle.Match(fileContent, i + thenIndex);
            }
            return fileContent;
        }

        private string FixZerolessDecimals(string fileContent)
        {
            // Matches a non-word character, a dot and a digit, so each match is three characters:
            // "x = .25" becomes "x =0.25", while "(.5" becomes "(0.5" with one character inserted.
            Regex rgxZerolessDecimals = new Regex(@"[^0-9\w]\.[0-9]");
            Match m = rgxZerolessDecimals.Match(fileContent);
            while (m.Success)
            {
                int i = m.Index;
                int compensate = 3; //'.xy'
                string invlidZerolessDecimalsStr = m.Value.Substring(0, compensate);
                string validzerolessDecimals = invlidZerolessDecimalsStr;
                if (validzerolessDecimals.StartsWith(" "))
                {
                    validzerolessDecimals = validzerolessDecimals.Replace(" ", "0");
                }
                else
                {
                    //invalid char besides space
                    validzerolessDecimals = validzerolessDecimals[0] + "0" + validzerolessDecimals.Substring(1);
                }


                fileContent = fileContent.Substring(0, i) + validzerolessDecimals + fileContent.Substring(i + compensate);
                // Resuming at i + 3 passes the rewritten dot; after an insertion it lands on the
                // digit, a word character, which cannot start a match.
                m = rgxZerolessDecimals.Match(fileContent, i + compensate);
            }
            return fileContent;
        }


        private string RenameDefault(string fileContent)
        {
            // The \W on each side keeps "default" a whole word, and both neighbouring characters
            // are part of the match.
            Regex rgxDefault = new Regex(@"\Wdefault\W");
            Match m = rgxDefault.Match(fileContent);
            while (m.Success)
            {
                int i = m.Index;
                int compensate = m.Length; 
                string invlidDefaultStr = m.Value;
                // The word is kept when "property" or "sub" follows later on the same line, as in
                // "public default property get"; otherwise it becomes "defeult", with the same
                // length. The earlier line-based passes end every line with "\r\n", so a newline
                // follows each match.
                if (fileContent.IndexOf("property",i) < 0 || ((fileContent.IndexOf("\n",i) < fileContent.IndexOf("property", i))))
                {
                    if (fileContent.IndexOf("sub", i) < 0 || ((fileContent.IndexOf("\n", i) < fileContent.IndexOf("sub", i))))
                    {
                        fileContent = fileContent.Substring(0, i) + invlidDefaultStr.Replace("default", "defeult") + fileContent.Substring(i + compensate);
                    }
                }


                m = rgxDefault.Match(fileContent, i + compensate);
            }
            return fileContent;
        }
    }

}
