using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace CxGeneral
{
    /// <summary>
    /// Whole-file text reads and writes of the preprocessors. The tag names the caller in the log
    /// line written when the file cannot be read or written; the error is then passed on.
    /// </summary>
    public class ParsingHelpers
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string ReadFromFile(string fileName, string tag)
        {
            try
            {
                return File.ReadAllText(fileName);
            }
            catch (Exception e)
            {
                Belvelio.Log.Write(tag + ": cannot read " + fileName + ": " + e.Message);
                throw;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void WriteToFile(string fileName, string text, bool append, string tag)
        {
            try
            {
                if (append)
                    File.AppendAllText(fileName, text);
                else
                    File.WriteAllText(fileName, text);
            }
            catch (Exception e)
            {
                Belvelio.Log.Write(tag + ": cannot write " + fileName + ": " + e.Message);
                throw;
            }
        }
    }
}
