/*
 * Rewrites JScript source text before parsing and writes the result to the temporary file.
 * PreProcessData reads the file, applies plain text replacements and a set of regex rewrites, then
 * saves the text to tmpFileName. Each rewrite is a private method that takes the whole text and
 * returns the changed text. The order matters: postfix operators are rewritten while $ is still
 * present, and anonymous functions are capitalised before FixFunctionNames, which only matches a
 * lowercase function after a colon. Each regex helper logs any exception and returns the text as
 * rewritten up to that point.
 */
namespace GARVILIO.CSharp.Parse.JScript
{
    using System;
    using System.Runtime.CompilerServices;
    using System.IO;
    using System.Text.RegularExpressions;

    using antlr;

    using Belvelio;

    using CxGeneral;

    internal class JScriptPreprocessor : PreProcessor
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public JScriptPreprocessor() : base() { languageName = "JScript"; }

        protected FileInfo sourceFile;
        private static long artificialClassNum = 0;

        #region PreProcessData

        [MethodImplAttribute(MethodImplOptions.NoInlining)]  
        protected override void PreProcessData()
        {
            sourceFile = new FileInfo(fileName);
            // A path naming a directory ends the step early, so no temporary file is written for
            // it.
            if (Directory.Exists(sourceFile.FullName))
                return;

            sourceText = ParsingHelpers.ReadFromFile(sourceFile.FullName, "JStript:PreProcessData");
            sourceText = Belvelio.FrenchLetters.Replace(sourceText);

            // delete all var keywords, as they are treated uniformly
            sourceText = sourceText.Replace("var ", "    ");

            // Both spellings become the same six-character name, so offsets within each line do
            // not shift; like every Replace here, it also changes matches inside strings, comments
            // and longer identifiers.
            sourceText = sourceText.Replace("object", "CxObjt");
            sourceText = sourceText.Replace("Object", "CxObjt");

            // Runs before $ is renamed, because the pattern in ReplacePostfix counts $ as part of
            // an identifier.
            sourceText = ReplacePostfix(sourceText);
            sourceText = FixAnonymousFunctions(sourceText);

            // Sees only colon-preceded functions still in lowercase, since FixAnonymousFunctions
            // left those alone.
            sourceText = FixFunctionNames(sourceText);

            sourceText = FixAnonymousBlock(sourceText);

            // converting $ symbol
            sourceText = sourceText.Replace("$", "JQ_ry");
            // The parser handles only the loose forms, so strict inequality is written as "!="
            // before parsing.
            sourceText = sourceText.Replace("!==", "!=");

            ParsingHelpers.WriteToFile(tmpFileName, sourceText, false, "JStript:PreProcessData");
            sourceFile = null;
        }

        #endregion

        #region ReplacePostfix

        // Replaces js postfix (x++) with prefix (++x).
        [MethodImplAttribute(MethodImplOptions.NoInlining)]  
        private string ReplacePostfix(string data)
        {
            try
            {
                // increment
                Regex regEx = new Regex(@"[$a-zA-Z]+\+\+");
                Match m = regEx.Match(data);
                while (m.Success)
                {
                    // Replace rewrites every copy of the matched text, not only this one; for
                    // example "i++; j=i++;" becomes "++i; j=++i;" in the first pass.
                    data = data.Replace(m.Value, "++" + m.Value.Substring(0, m.Value.Length - 2));
                    // The search resumes three characters after the match start, which for a
                    // one-letter name such as "++i" is just past the rewritten text.
                    m = regEx.Match(data, m.Index + 3);
                }

                // decrement
                regEx = new Regex(@"[$a-zA-Z]+\-\-");
                m = regEx.Match(data);
                while (m.Success)
                {
                    data = data.Replace(m.Value, "--" + m.Value.Substring(0, m.Value.Length - 2));
                    m = regEx.Match(data, m.Index + 3);
                }
            }
            catch (Exception e)
            {
                Log.Write(e);
            }
            return data;
        }

        #endregion

        // Anonymous functions get a capital F.
        [MethodImplAttribute(MethodImplOptions.NoInlining)]  
        private string FixAnonymousFunctions(string data)
        {
            try
            {
                // Matches a character that is neither space nor colon, optional whitespace, then
                // function and "("; in "x = function(" the match is "= function(" and becomes "=
                // Function(", while "key: function(" is left for FixFunctionNames.
                Regex regEx = new Regex(@"[^\:\s](\s)*function(\s)*\(");
                Match m = regEx.Match(data);
                while (m.Success)
                {
                    string s = m.Value.Replace("function", "Function");
                    data = data.Substring(0, m.Index) + s + data.Substring(m.Index + m.Length);
                    m = regEx.Match(data, m.Index + 11);
                }
            }
            catch (Exception e)
            {
                Log.Write(e);
            }

            return data;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]  
        private string FixAnonymousBlock(string data)
        {
            try
            {
                Regex regEx = new Regex(@",\s*\{");
                Match m = regEx.Match(data);
                while (m.Success)
                {
                    // Inserts the marker text directly before a brace that follows a comma, so
                    // "f(a, {" becomes "f(a, Lordavio{".
                    string s = m.Value.Replace("{", "Lordavio{");
                    data = data.Substring(0, m.Index) + s + data.Substring(m.Index + m.Length);
                    m = regEx.Match(data, m.Index + 6);
                }
            }
            catch (Exception e)
            {
                Log.Write(e);
            }

            return data;
        }

        #region FixFunctionNames

        [MethodImplAttribute(MethodImplOptions.NoInlining)]  
        private string FixFunctionNames(string data)
        {
            try
            {
                // Group 1 is the leading whitespace, group 2 the name and group 5 the word
                // function; "\n  init : function (" becomes "\n  function init(", so an object
                // member reads as a named function.
                Regex regEx = new Regex(@"([\s\n\r\t]*)([a-zA-Z0-6$_]+)(\s)*\:(\s)*(function)(\s)*\(");
                Match m = regEx.Match(data);

                while (m.Success)
                {
                    string s = m.Groups[1].ToString() + m.Groups[5] + " " + m.Groups[2] + "(";
                    data = data.Substring(0, m.Index) + s + data.Substring(m.Index + m.Length);
                    m = regEx.Match(data, m.Index + 12);
                }
            }
            catch (Exception e)
            {
                Log.Write(e);
            }

            return data;
        }

        #endregion
    }
}
