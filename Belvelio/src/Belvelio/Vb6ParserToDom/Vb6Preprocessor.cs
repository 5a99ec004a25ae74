#region

using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using CxGeneral;
using GARVILIO.CSharp.Parse;
using GARVILIO.CSharp.Parse.VB;

#endregion

namespace Belvelio.Vb6ParserToDom
{
    internal class Vb6Preprocessor : PreProcessor
    {
        protected FileInfo sourceFile;

        protected override void  PreProcessData()
        {
            sourceFile = new FileInfo(fileName);

            // a directory (e.g. a project folder) is not preprocessed
            if (Directory.Exists(sourceFile.FullName))
            {
                return;
            }

            string fileContent = ParsingHelpers.ReadFromFile(sourceFile.FullName, "VB6:PreProcessData");

            Regex t2 = new Regex(@"^\s*Set\s", RegexOptions.Multiline);

            Match m = t2.Match(fileContent);

            while (m.Success)
            {
                // Only the matched span is rewritten, and "Set" becomes three spaces, so the text
                // keeps its length and later columns stay where they were. The match is
                // case-sensitive, so it must run before lowercasing. Each pass removes one "Set",
                // so the rescan from the start ends.
                fileContent = fileContent.Substring(0, m.Index) + m.Value.Replace("Set", "   ") + fileContent.Substring(m.Index + m.Length);

                m = t2.Match(fileContent);
            }
            // FixElseIf and FindEndIf look only for lowercase "elseif" and "end if", so this has
            // to run first.
            fileContent = fileContent.ToLower();

            // Fix elseif parsing
            fileContent = FixElseIf(fileContent);

            // Fix french letters
            fileContent = FrenchLetters.Replace(fileContent);

            ParsingHelpers.WriteToFile(tmpFileName, fileContent, false, "PreProcessData");
            // This drops the FileInfo once the temporary file has been written. The directory
            // early return leaves it set.
            sourceFile = null;
        }

        /// <summary>
        /// 1. parser can not handle elseif structure correctly, Fortify TTS says to change it to "else if", so
        ///    we can not just change elseif to else if
        /// 2. Here is a VB6 structure:
        ///		  if (...) 
        ///	        //snip
        ///		  elseif (...) 
        ///	        //snip
        ///	      end if
        ///   3. we need:
        ///		  if (...)
        ///	        //snip
        ///   4. we need to change "elseif (...)" to "else\nif(...)"
        /// </summary>
        /// <param name="fileContent"></param>
        /// <returns></returns>
        private string FixElseIf(string fileContent)
        {
            try
            {
                string[] lines = fileContent.Split('\n');

                for (int i = 0; i < lines.Length; i++)
                {
                    string line = lines[i].TrimEnd('\r');
                    string lineElse = line.TrimEnd(' ');
                    if (lineElse.Contains("elseif"))
                    {
                        int endifPos = FindEndIf(lines, i);
                        // When no "end if" follows, FindEndIf returns -1 and the line is left
                        // untouched.
                        if (endifPos > 0)
                        {
                            // This assumes the elseif is not on the first line. If it is, index -1
                            // throws, the catch below logs it, and the whole file is returned
                            // without any elseif rewriting.
                            lines[i - 1] = lines[i - 1].TrimEnd('\r').TrimEnd(' ') + " else";
                            // "    if" has the same length as "elseif", so the columns on this
                            // line do not shift.
                            lines[i] = lines[i].TrimEnd('\r').TrimEnd(' ').Replace("elseif", "    if");
                            // Each rewritten elseif opens one more nested if, so one extra "end
                            // if" goes before the "end if" that closes its block. Two elseifs in
                            // one chain give "end if end if end if".
                            lines[endifPos] = lines[endifPos].Insert(lines[endifPos].IndexOf("end if"), "end if ");
                        }
                    }
                }

                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < lines.Length;i++)
                {
                    // The output always uses CRLF line endings with trailing spaces trimmed, and
                    // it gains one extra CRLF at the end, because the split piece after the last
                    // '\n' is appended too.
                    sb.Append(lines[i].TrimEnd('\r').TrimEnd(' ') + "\r\n");
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
            return fileContent;
        }

        /// <summary>
        /// find position of "end if"
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        private int FindEndIf(string[] arr, int pos)
        {
            int result = -1;
            try
            {
                // The search starts below the elseif line and takes the first "end if" that
                // closes the same block, skipping those of nested block ifs.
                int depth = 0;
                Regex blockIf = new Regex(@"^\s*if\b.*\bthen\s*$");
                for (int i = pos+1; i < arr.Length; i++)
                {
                    if (blockIf.IsMatch(arr[i]))
                    {
                        depth++;
                        continue;
                    }
                    if (arr[i].Contains("end if"))
                    {
                        if (depth == 0)
                        {
                            result = i;
                            break;
                        }
                        depth--;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
            }
            return result;
        }
    }
}
