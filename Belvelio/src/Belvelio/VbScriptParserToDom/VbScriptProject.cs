/*
 * Handles VBScript sources by giving the base pipeline a VbScriptPreprocessor, script-type plugin
 * files and a convertASP that pulls VBScript out of HTML-like pages. GetVBScriptFromHTML parses
 * the page into a tag tree. GetVBScriptFromTag walks it depth-first, appending the bodies of
 * VBScript script blocks and wrapping event-handler attributes in named functions. Blank lines and
 * spaces are added so the extracted code stays near the original lines and columns. When handlers
 * exist, a pseudo-constructor that calls each one in a while(1) loop is appended at the end.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using antlr;
using System.Collections;
using GARVILIO.CSharp.Parse;
using CxGeneral;
using GARVILIO.CSharp.Parse.VbScript;
using ASP;
using ASP.JavaScript;
using Belvelio.Plugin;
using Belvelio.ParserToDom;

namespace Belvelio.VbScriptParserToDom
{
    public class VbScriptProject : Parse2CSProject
    {
        static long _eventCounter;
        /// <summary>
        /// Names of the generated event functions for the current page, reset by each
        /// GetVBScriptFromHTML call; its count also supplies each new function's numeric suffix.
        /// </summary>
        private ArrayList _eventFunctions;

        public VbScriptProject(string filename)
            : base(new string[] { filename })
        {
        }

        public VbScriptProject(string[] filenames)
            : base(filenames)
        {
        }

        protected override bool getErrorOccured(antlr.LLkParser parser)
        {
            return false;
        }

        protected override LLkParser getParsedParser(string originalFilename, LLkParser parser, string preProcessedFile)
        {
            return new LLkParser(0);
        }

        protected override PreProcessor getPreProcessor()
        {
            return new VbScriptPreprocessor();
        }

        protected override List<string> getPlugins()
        {
            // Returns plugin files from the application's startup folder for script solutions; the
            // base constructor calls this.
            return PluginManager.GetPlugins(Application.StartupPath, SolutionType.Script);
        }

        protected override ExtensionType getValidExtensions()
        {
            return ExtensionType.VBScript;
        }

        protected override string convertASPX(string filename)
        {
            return filename;
        }

        protected override string convertXML(string filename)
        {
            return filename;
        }

        protected override string convertXAML(string filename)
        {
            return filename;
        }

        /// <summary>
        /// The returned script text, not the temporary file written here, is what prePreprocess
        /// writes for the parser.
        /// </summary>
        protected override string convertASP(string filename)
        {
            string script = GetVBScriptFromHTML(filename);
            string tempFolder = System.Environment.GetEnvironmentVariable("TEMP");
            string tempFile = tempFolder + "\\" + Path.GetRandomFileName();
            CxGeneral.ParsingHelpers.WriteToFile(tempFile, script, false, "convertASP");
            return script;
        }

        private string GetVBScriptFromHTML(string fileName)
        {
            _eventFunctions = new ArrayList();

            string vbScript = string.Empty;

            string html = CxGeneral.ParsingHelpers.ReadFromFile(fileName, "GetVBScriptFromHTML");
            CSDocument ascxDoc = new CSDocument(html + " ");
            vbScript = GetVBScriptFromTag(ascxDoc, vbScript, fileName);

            if (_eventFunctions.Count > 0)
            {
                // The header is padded with leading spaces to 100 characters, and the leading line
                // break keeps it off the last script line. Example: with handlers onclick___h_0
                // and onload___h_1, the line reads "function
                // CX_PseudoConstructor():while(1):onclick___h_0():onload___h_1():end while end
                // function".
                StringBuilder sb = new StringBuilder("function CX_PseudoConstructor():while(1):".PadLeft(100, ' '));

                foreach (string ev in _eventFunctions)
                {
                    sb.Append(ev + "():");
                }

                sb.Append("end while end function");
                sb.Insert(0, "\r\n");

                vbScript += sb.ToString();
            }

            return vbScript;
        }

        /// <summary>
        /// Each child's subtree is handled before the child itself, so nested scripts are appended
        /// before their parent's. inlineFunctionLineCounter is local, so it restarts at 0 in every
        /// recursive call.
        /// </summary>
        private string GetVBScriptFromTag(Tag tag, string vbScript, string fn)
        {
            int inlineFunctionLineCounter = 0;
            if (tag != null && tag.ChildTags != null)
            {
                foreach (Tag t in tag.ChildTags)
                {
                    vbScript = GetVBScriptFromTag(t, vbScript, fn);
                    // The extension comes from the static CSAST.filename set by the base parsing
                    // thread, not from fn.
                    string fileExtension = System.IO.Path.GetExtension(Belvelio.CSParserToDom.CSAST.filename).ToLower();
                    bool isAsp = CxGeneral.FilesExtensions.isAspExtension(fileExtension) || CxGeneral.FilesExtensions.isAspNetExtension(fileExtension) || CxGeneral.FilesExtensions.isApexExtension(fileExtension);

                    // Handling <SCRIPT></SCRIPT> tags Contents (Example: <script>show_alert("Attacked-1-1");</script>)

                    if (t.Name.ToLower().Contains("script") && !t.Name.ToLower().Contains("noscript") && t.TagType == TagType.OpenTag)
                    {
                        if (t.Attributes.Count > 0)
                        {
                            // A script block is skipped when it has runat, or a language or type
                            // attribute that does not mention vbscript. In ASP-like files it is
                            // also skipped when neither language nor type is given, and a block
                            // with no attributes at all is kept only outside ASP-like files.
                            if (t.Attributes["runat"] != null || (t.Attributes["language"] != null && !t.Attributes["language"].Value.ToLower().Contains("vbscript")) ||
                            (t.Attributes["type"] != null && !t.Attributes["type"].Value.ToLower().Contains("vbscript")))
                            { continue; }
                            if (isAsp && t.Attributes["language"] == null && t.Attributes["type"] == null) continue;
                        }
                        else
                        {
                            if (isAsp) continue;
                        }

                        if (t.FirstChild == null) continue;
                        int numberOfLinesInVbScript = JSPreprocessor.GetNumberOfLines(vbScript);
                        int localLineNumber = t.FirstChild.NameFragment.LineNo;
                        string prefix = "";

                        if (localLineNumber - numberOfLinesInVbScript <= inlineFunctionLineCounter)
                        {
                            inlineFunctionLineCounter -= localLineNumber - numberOfLinesInVbScript;
                        }
                        else
                        {
                            prefix = JSPreprocessor.GetEmptyLines(localLineNumber - numberOfLinesInVbScript - inlineFunctionLineCounter);
                            inlineFunctionLineCounter = 0;
                        }

                        StringBuilder sb = new StringBuilder(prefix);

                        foreach (Tag st in t.ChildTags)
                        {
                            sb.Append(st.Value);
                        }

                        vbScript += sb.ToString();
                    }

                    //Handling Attributes With Events (handling <DIV><A><INPUT> tags events such as onclick="...)

                    AttributeList attributes = t.Attributes;

                    foreach (ASP.Attribute a in attributes)
                    {

                        // Only exact, case-sensitive matches against the listed event names are
                        // turned into functions.
                        if (!a.Key.StartsWith("on"))
                            continue;

                        if (!(a.Key.Equals("onabort")
                                || a.Key.Equals("onblur") || a.Key.Equals("onchange") || a.Key.Equals("onclick")
                                || a.Key.Equals("ondrugdrop") || a.Key.Equals("onerror") || a.Key.Equals("onfocus")
                                || a.Key.Equals("onkeydown") || a.Key.Equals("onkeypress") || a.Key.Equals("onkeyup")
                                || a.Key.Equals("onload") || a.Key.Equals("onmousedown") || a.Key.Equals("onmousemove")
                                || a.Key.Equals("onmouseout") || a.Key.Equals("onmouseover") || a.Key.Equals("onmouseup")
                                || a.Key.Equals("onmove") || a.Key.Equals("onreset") || a.Key.Equals("onresize")
                                || a.Key.Equals("onselect") || a.Key.Equals("onsubmit") || a.Key.Equals("onunload"))
                            )
                            continue;

                        string value = a.Value;

                        // JavaScript handlers are ignored, and so are all handlers in ASP-like
                        // files; a leading "vbscript:" is stripped from the rest.
                        if (value.ToLower().Trim().StartsWith("javascript:") || isAsp) continue;

                        if (value.ToLower().Trim().StartsWith("vbscript:"))
                            value = value.Substring(value.IndexOf(':') + 1);

                        int numberOfLinesInVbScript = JSPreprocessor.GetNumberOfLines(vbScript);
                        int localLineNumber = a.ValueFragment.LineNo;
                        int localColNumber = a.ValueFragment.ColumnNo;
                        string prefix = JSPreprocessor.GetEmptyLines(localLineNumber - numberOfLinesInVbScript);

                        // The file hash keeps handler names unique across files, and the trailing
                        // index keeps them unique within one page.
                        string fileNameSubstr = CxGeneral.FileHelper.GetRelativeFileNameHash(SourceFolder, fn);

                        string eventFunctionName = a.Key + "___" + fileNameSubstr + "_" + _eventFunctions.Count;

                        _eventFunctions.Add(eventFunctionName);

                        // Moves the column left by the generated name's length plus 13, clamped at
                        // 0, so the handler body lands near its original column. Example: column
                        // 40 with a 14-character name leaves 13 spaces.
                        localColNumber -= (13 + eventFunctionName.Length);

                        if (localColNumber < 0)
                            localColNumber = 0;

                        prefix += "".PadLeft(localColNumber, ' '); //we put the spaces according to the place at its global line

                        // Each handler adds one line break, counted in inlineFunctionLineCounter
                        // so the next script block's padding can take it into account.
                        vbScript += prefix + "function " + eventFunctionName + "():" + value + "\nend function";
                        inlineFunctionLineCounter++;
                    }
                }
            }

            return vbScript;
        }
    }
}
