/*
 * Plugs VB.NET handling into the shared Parse2CSProject pipeline by overriding its hooks. The
 * VB.NET preprocessor, plugin lookup and file-extension filter are supplied here, as are
 * converters that turn ASPX, XAML and XML files into text for the base class. The parse-error
 * check and the parser-building hook do not depend on their inputs: one always reports no error
 * and the other always returns a fresh empty parser.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using antlr;

using ASP;
using CxGeneral;
using Belvelio.Plugin;
using Belvelio.CSParserToDom;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.Parse.VbNet;
using GARVILIO.CSharp.Parse;

namespace Belvelio.VbNetParserToDom
{
	public class VbNetProject : Parse2CSProject
	{
        public VbNetProject(String filename) :base(filename){}
        public VbNetProject(String[] filenames) : base(filenames){}

        /// <summary>
        /// Always returns false, whatever the parser's state, so the base class never sees a VB.NET
        /// parse as failed through this hook.
        /// </summary>
        protected override  bool getErrorOccured(LLkParser parser)
        {
            return false;
        }

        /// <summary>
        /// Ignores the file name, the given parser and the preprocessed text, and builds a new
        /// LLkParser with an argument of 0.
        /// </summary>
        protected override LLkParser getParsedParser(string originalFilename,
                                                              LLkParser parser,
                                                              string preProcessedFile)
        {
            return new LLkParser(0);
        }
        protected override  PreProcessor getPreProcessor()
		{
			return new VbNetPreprocessor();
		}

		protected override List<string> getPlugins()
		{
			// Plugins are looked up in the application's startup folder and filtered to those
			// registered for VB.NET solutions.
			return PluginManager.GetPlugins(Application.StartupPath, SolutionType.VbNet);
		}

        protected override ExtensionType getValidExtensions()
        {
            return ExtensionType.VbNet;
        }

        protected override String convertASPX(String filename)
        {
            VbNetASPXConverter aspxConverter = new VbNetASPXConverter();
            // The second argument is a label tied to this converter, passed to ReadFromFile along
            // with the path. The ASPX converter then gets the file's text together with the
            // original path.
            String aspContent = ParsingHelpers.ReadFromFile( filename, "VbNet:convertASPX");

            return aspxConverter.Convert(aspContent, filename);
        }

        protected override String convertXAML(String filename)
        {
            VbNetXAMLConverter aspxConverter = new VbNetXAMLConverter();
            String aspContent = ParsingHelpers.ReadFromFile(filename, "VbNet:convertXAML");

            return aspxConverter.Convert(aspContent, filename);
        }

        protected override String convertXML(String filename)
        {
            VbNetXmlConverter xmlConverter = new VbNetXmlConverter();

            // Unlike the ASPX and XAML converters, this one is given the path rather than the
            // file's content and does its own reading.
            return xmlConverter.Convert(filename);
        }        

        protected override String convertASP(String filename)
        {
            // Classic ASP files are not converted; the path itself is returned as the result.
            return filename;
        }
    }
}
