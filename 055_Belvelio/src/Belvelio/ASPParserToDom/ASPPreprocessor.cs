using System.IO;

using CxGeneral;
using CxOptimizer;

namespace Belvelio.ASPParserToDom
{
    internal class ASPPreprocessor : GARVILIO.CSharp.Parse.PreProcessor
    {
        protected FileInfo f;


        protected override void PreProcessData()
        {
            f = new FileInfo(fileName);

            sourceText = "";
            // Reset sourceText first so that a directory path returns with it empty; in that case nothing
            // is written to the temporary file.
            if (Directory.Exists(f.FullName))
               return;
               
            sourceText = ParsingHelpers.ReadFromFile(this.fileName, "ASPPreprocessor");

            ParsingHelpers.WriteToFile(this.tmpFileName, this.sourceText, false, "ASPPreprocessor");
            this.f = null;
        }

        private void FixFiElseStatements()
        {

        }
    }
}
