using System.IO;

using CxGeneral;
using CxOptimizer;

namespace Belvelio.ASPParserToDom
{
    internal class ASPPreprocessor : GARVILIO.CSharp.Parse.PreProcessor
    {
        protected FileInfo sourceFile;


        protected override void PreProcessData()
        {
            sourceFile = new FileInfo(fileName);

            sourceText = "";
            // Reset sourceText first so that a directory path returns with it empty; in that case nothing
            // is written to the temporary file.
            if (Directory.Exists(sourceFile.FullName))
               return;
               
            sourceText = ParsingHelpers.ReadFromFile(this.fileName, "ASPPreprocessor");

            ParsingHelpers.WriteToFile(this.tmpFileName, this.sourceText, false, "ASPPreprocessor");
            this.sourceFile = null;
        }

        private void FixFiElseStatements()
        {

        }
    }
}
