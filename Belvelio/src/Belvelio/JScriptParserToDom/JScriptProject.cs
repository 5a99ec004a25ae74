using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Belvelio.ParserToDom;
using ASP;
using ASP.JavaScript;
using CxGeneral;
using CxGeneral.TCallGraphNS;
using CxGeneral.CxCalc;
using GARVILIO.CSharp.Parse;
using GARVILIO.CSharp.Parse.JScript;
using Belvelio.Plugin;
using System.Collections;

namespace Belvelio.JScriptParserToDom
{
    public class JScriptProject : Parse2CSProject
    {


        private static long _eventCounter = 0;

        private ArrayList _eventFunctions;    

        public JScriptProject (string filename): base(filename)
        {

        }

        public JScriptProject(string[] filenames): base(filenames)
        {

        }

        protected override bool getErrorOccured(antlr.LLkParser parser)
        {
            return false;
        }

        protected override antlr.LLkParser getParsedParser(string originalFilename, antlr.LLkParser parser, string preProcessedFile)
        {
            return new antlr.LLkParser(0);
        }

        protected override PreProcessor getPreProcessor()
        {
            return new JScriptPreprocessor();
        } 

        protected override System.Collections.Generic.List<string> getPlugins()
        {
            return PluginManager.GetPlugins(Application.StartupPath, SolutionType.JScript);
        }


        protected override ExtensionType getValidExtensions()
        {
            return ExtensionType.ValidJScriptExtensions;
        }

        /// <summary>
        /// Convert one ASPX File into real C# code. File is the original filename
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        protected override string convertASPX(string filename)
        {
            return filename;
        }

        /// <summary>
        /// Convert XML File into real JScript code. File is the original filename
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        protected override string convertXML(string filename)
        {
            return filename;
        }        

        /// <summary>
        /// Convert one XAML File into real JScript code. File is the original filename
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        protected override string convertXAML(string filename)
        {
            return filename;
        }

        /// <summary>
        /// Convert one ASP File into real JScript code. File is the original filename
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        protected override string convertASP(string filename)
        {
            return GetJScriptFromHTML(filename);
        }

        //this function extracts the JScript code from each HTML tag 
        private string GetJScriptFromHTML(string fileName)
        {
            _eventFunctions = new ArrayList();
            string JScript = string.Empty;
            string content = ParsingHelpers.ReadFromFile(fileName, "GetJScriptFromHTML");

            //Blank out every tag that is not a script tag
            try
            {
                Regex normalTagRegex = new Regex(@"(</?\w[^>\n]*>)|(</?\w+\:\w+[^<]*>)");
                Match normalTagMatch = normalTagRegex.Match(content);
                while (normalTagMatch.Success)
                {
                    string tagContent = normalTagMatch.Value;
                    if (!tagContent.ToLower().Contains("script"))
                    {
                        // Replaces the tag with zeros of the same length plus its own newlines, so
                        // every later character keeps its line and column for error positions.
                        string tagContentReplace = "0".PadRight(normalTagMatch.Length, '0') + PreProcessingHelpers.FillNewLine(tagContent);
                        // Replace swaps every identical copy of the tag at once, so the later
                        // copies are already blanked when the search reaches them.
                        content = content.Replace(tagContent, tagContentReplace);
                    }
                    // Searching again from one past the match end skips the character right after
                    // each tag; a tag that starts on that character is never blanked.
                    int nextMatchIndex = normalTagMatch.Index + normalTagMatch.Length + 1; // the +1 is here because sometimes no new line is caught between tags
                    // Stops at the end of the text, because Match with a start index beyond the
                    // length would throw.
                    if (nextMatchIndex >= content.Length) break;
                    normalTagMatch = normalTagRegex.Match(content, nextMatchIndex);
                }
            }
            catch (Exception)
            {
                Log.Write("tested cleaning tags in JS code");
            }

            //Create csDocument with an extra space at the end.
            CSDocument csDocument = new CSDocument(content + " ");
            // Script blocks and handler wrappers are appended in document order, and each one is
            // padded with blank lines so it lands on its source line.
            JScript = GetJScriptFromTag(csDocument, JScript, fileName);

            //Creates the DRIVER for the events defined using html tag attributes
            if (_eventFunctions.Count > 0)
            {
                // The driver is padded on the left to 100 characters and called from an endless
                // loop, so every handler counts as reachable during analysis.
                StringBuilder eventFunctionBuilder = new StringBuilder("function CX_PseudoConstructor():while(1):".PadLeft(100, ' '));
                
                foreach (string str in _eventFunctions)
                {
                    eventFunctionBuilder.Append(str + "():");
                }

                eventFunctionBuilder.Append("end while end function");
                // Starts the driver on a new line so it never joins the last extracted line.
                eventFunctionBuilder.Insert(0, "\r\n");
                JScript = JScript + eventFunctionBuilder;
            }
            return JScript;
        }

        //this function runs recursively over all the HTML tags and extracts the JScript code
        private string GetJScriptFromTag(Tag tag, string JScript, string fn)
        {
            // Counts lines that the handler wrappers added beyond their source lines; a later
            // script block uses up this surplus before it gets any padding.
            int preciseCount = 0;
            if (tag != null && tag.ChildTags != null)
            {
                foreach (Tag tg in tag.ChildTags)
                {
                    //To extract the content within script tags
                    JScript = GetJScriptFromTag(tg, JScript, fn);
                    // Always false here, so both nostripFound branches are skipped and handler
                    // attributes are wrapped unless they start with "javascript:".
                    bool nostripFound = false;

                    if ((tg.Name.ToLower().Contains("script")) && !(tg.Name.ToLower().Contains("noscript")) && tg.TagType == TagType.TAG)
                    {
                        if (tg.Attributes.Count > 0)
                        {
                            // Server-side blocks and VBScript blocks are skipped, so only client
                            // JScript or JavaScript is collected.
                            if (tg.Attributes["runat"] != null ||
                                (tg.Attributes["language"] != null && tg.Attributes["language"].Value.ToLower().Contains("vbscript")) ||
                                (tg.Attributes["type"] != null && tg.Attributes["type"].Value.ToLower().Contains("vbscript")))
                            {
                                //Only JScript and JavaScript are supported
                                continue;
                            }
                            else if (nostripFound && tg.Attributes["language"] == null && tg.Attributes["type"] == null)
                            {
                                //If no strip was found make sure to get the current type and language from internal script
                                continue;
                            }
                        }
                        else
                        {
                            if (nostripFound)
                                continue;
                        }

                        // A script tag without content is skipped: it made parsing the script of ASP files fail
                        if (tg.FirstChild == null)
                        {
                            continue;
                        }

                        // When the output is already at or past the block's first line, no padding
                        // is added and the remaining surplus goes down, possibly below zero.
                        int lineCurrentlyHandled = JSPreprocessor.GetNumberOfLines(JScript);
                        int codeToInsertLine = tg.FirstChild.NameFragment.LineNo;
                        string emptyLines = "";

                        if (codeToInsertLine - lineCurrentlyHandled <= preciseCount)
                        {
                            preciseCount -= (codeToInsertLine - lineCurrentlyHandled);
                        }
                        else
                        {
                            // Example: output at line 10, block at line 15, surplus 2 gives 3
                            // blank lines, and the surplus goes back to 0.
                            emptyLines = JSPreprocessor.GetEmptyLines(codeToInsertLine - lineCurrentlyHandled - preciseCount);
                            preciseCount = 0;
                        }

                        StringBuilder builder = new StringBuilder(emptyLines);

                        foreach (Tag inTg in tg.ChildTags)
                        {
                            // Child values are appended without changes so that columns and line
                            // breaks inside the block match the source.
                            builder.Append(inTg.Value /* as is */);
                        }
                        JScript += builder.ToString();
                    }

                    AttributeList listattr = tg.Attributes;

                    foreach (ASP.Attribute att in listattr)
                    {
                        if (att.Key.StartsWith("on"))
                        {
                            /* All Events from "Content Events" Category from "Event Handlers" article (in MSDN Online) - http://msdn.microsoft.com/en-us/library/ms536913.aspx
                             */
                            if (att.Key.Equals("onabort") || att.Key.Equals("onblur") || att.Key.Equals("onchange") ||
                                att.Key.Equals("onclick") || att.Key.Equals("ondrugdrop") || att.Key.Equals("onerror") ||
                                att.Key.Equals("onfocus") || att.Key.Equals("onkeydown") || att.Key.Equals("onkeypress") ||
                                att.Key.Equals("onkeyup") || att.Key.Equals("onload") || att.Key.Equals("onmousedown") ||
                                att.Key.Equals("onmousemove") || att.Key.Equals("onmouseout") || att.Key.Equals("onmouseover") ||
                                att.Key.Equals("onmouseup") || att.Key.Equals("onmove") || att.Key.Equals("onreset") ||
                                att.Key.Equals("onresize") || att.Key.Equals("onselect") || att.Key.Equals("onsubmit") ||
                                att.Key.Equals("onunload"))
                            {
                                string attributeText = att.Value;
                                // Handlers with a "javascript:" prefix are skipped; a "jscript:"
                                // prefix is removed so only the code is wrapped.
                                if (!attributeText.ToLower().Trim().StartsWith("javascript:") && !nostripFound) //Don't duplicate javascript: handlers
                                {
                                    if (attributeText.ToLower().Trim().StartsWith("jscript:"))
                                    {
                                        attributeText = attributeText.Substring(attributeText.IndexOf(':') + 1);
                                    }

                                    int lineCurrentlyHandled = JSPreprocessor.GetNumberOfLines(JScript);
                                    int codeToInsertLine = att.ValueFragment.LineNo;
                                    int numCharsAdvancedInLine = att.ValueFragment.ColumnNo;
                                    // A negative gap is not clamped here, so what happens when the
                                    // output is already past the attribute line depends on
                                    // GetEmptyLines.
                                    string emptyLines = JSPreprocessor.GetEmptyLines(codeToInsertLine - lineCurrentlyHandled);
                                    // The name is built from the event, the file's relative
                                    // path hash and the handler's number in this file, so two
                                    // handlers for the same event get distinct names.
                                    string relativePath = FileHelper.GetRelativeFileNameHash(SourceFolder, fn);
                                    string driverFunctionName = att.Key + "___" + relativePath + "_" + _eventFunctions.Count;
                                    (_eventFunctions).Add(driverFunctionName);
                                    // Moves the wrapper start to the left by the length of
                                    // "function " plus "():" (13 characters) and the name, so the
                                    // handler code starts near its source column. Example: column
                                    // 40 with a 20-character name leaves 7 spaces.
                                    numCharsAdvancedInLine -= 13 + driverFunctionName.Length;
                                    if (numCharsAdvancedInLine < 0)
                                        numCharsAdvancedInLine = 0;

                                    emptyLines += "".PadLeft(numCharsAdvancedInLine, ' ');

                                    // The wrapper ends with a newline that is not in the source,
                                    // so the next line counter is one line ahead.
                                    JScript += emptyLines + "function " + driverFunctionName + "():" + attributeText + "\nend function";
                                    // Records that extra line so the next script block gets one
                                    // fewer blank line of padding.
                                    preciseCount = preciseCount + 1;
                                }
                            }
                        }
                    }
                }
            }
            return JScript;
        }
    }
}
