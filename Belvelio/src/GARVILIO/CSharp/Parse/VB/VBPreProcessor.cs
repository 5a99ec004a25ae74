/*
 * Reads the VB source named by fileName, replaces tabs with spaces, lowercases it, runs it through
 * Belvelio.FrenchLetters.Replace, appends a newline and writes the result to tmpFileName.
 */
using System;
using System.IO;
using CxGeneral;
using Belvelio;

namespace GARVILIO.CSharp.Parse.VB
{
    /// <summary>
    /// This class takes the source code and changes some definitions that may cause
    /// the parser to hang up
    /// </summary>
    public class VBPreProcessor : PreProcessor
    {
        protected string Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }
        protected FileInfo sourceFile;
        private static long artificialClassNum = 0;
        private string data;
        public static long dynamicCounter;

        public VBPreProcessor() : base()
        {}

        protected override void PreProcessData()
        {
            this.sourceFile = new FileInfo(fileName);

            // A path that names a directory returns here, so nothing is written to tmpFileName.
            if (Directory.Exists(sourceFile.FullName))
                return;

            string buff = ParsingHelpers.ReadFromFile(sourceFile.FullName, "newVbStript:PreProcessData");
            buff = buff.Replace('\t', ' ');
            // ToLower uses the current culture.
            buff = buff.ToLower();
            buff = Belvelio.FrenchLetters.Replace(buff);
            // This makes sure the last line of the written text ends with a newline.
            buff += '\n';
            ParsingHelpers.WriteToFile(tmpFileName, buff, false, "VbStript:PreProcessData");

            // sourceFile holds a value only while this method runs.
            this.sourceFile = null;
        }
    }
}
