using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace GARVILIO.CSharp.Parse
{
    /// <summary>
    /// Base of the per-language preprocessors. PreprocessCU names a new temporary file, lets the
    /// language's PreProcessData rewrite the source text into it and returns its path, which is
    /// what the parser then reads.
    /// </summary>
    public abstract class PreProcessor
    {
        /// <summary>The source file being preprocessed.</summary>
        protected string fileName;
        /// <summary>The temporary file PreProcessData writes the rewritten text to.</summary>
        protected string tmpFileName;
        /// <summary>Project folder of the file, when the caller gives one.</summary>
        protected string projectPath;
        /// <summary>The text being rewritten.</summary>
        protected string sourceText;
        public string languageName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PreProcessor()
        {
        }

        protected abstract void PreProcessData();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string PreprocessCU(string fileName)
        {
            this.fileName = fileName;
            this.tmpFileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Belvelio.Log.Trace("Before preprocessing " + languageName + " file: " + fileName);
            PreProcessData();
            return tmpFileName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string PreprocessCU(string fileName, string projectPath)
        {
            this.projectPath = projectPath;
            return PreprocessCU(fileName);
        }
    }
}
