/*
 * Adapts the generic Parse2CSProject pipeline to classic ASP pages. It selects the VBScript
 * preprocessor, the ASP extension filter and the ASP plugins. Only convertASP changes its input:
 * it runs the file's text through AspServerConverter, while the ASPX, XML and XAML hooks return
 * the filename unchanged. The error-check and parsed-parser hooks ignore their arguments,
 * returning false and a new LLkParser(0).
 */
using System;
using System.Collections.Generic;
using antlr;
using GARVILIO.CSharp.Parse;
using GARVILIO.CSharp.Parse.VbScript;
using Belvelio.ParserToDom;
using Belvelio.Plugin;
using ASP;
using System.Windows.Forms;
using Belvelio.Dom;
using Belvelio.CSParserToDom;
using CxGeneral;

namespace Belvelio.ASPParserToDom
{
    public class ASPProject : Parse2CSProject
    {
        public ASPProject(string filename)
            : base(filename)
        {
        }

        public ASPProject(string[] filenames)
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
            // Plugins are looked up in the running application's startup directory and filtered to
            // the ASP solution type.
            return PluginManager.GetPlugins(System.Windows.Forms.Application.StartupPath, SolutionType.ASP);
        }
        protected override CxGeneral.ExtensionType getValidExtensions()
        {
            return CxGeneral.ExtensionType.ASP;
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

        protected override string convertASP(string filename)
        {
            string result;
            AspServerConverter converter = new AspServerConverter();

            // The converter works on file contents, so the text is read first; the filename is
            // passed along as well.
            string tempFile = ParsingHelpers.ReadFromFile(filename, "convertAST");

            result = converter.Convert(tempFile, filename);
            return result;
        }
    }
}
