using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using antlr;

namespace GARVILIO.CSharp.Parse
{
    /// <summary>
    /// Subclasses supply the lexer, parser and entry rule for one language. This class drives the
    /// retry loop over temporary copies of the file.
    /// </summary>
    public abstract class ParseSingleFile
    {
        #region Consts
        /// <summary>
        /// Both limits are read from configuration once per instance.
        /// </summary>
        private int Max_Bad_Lines = Belvelio.Configuration.MAX_BAD_LINES;
        private int Max_Lines_In_A_Row = Belvelio.Configuration.MAX_LINES_IN_A_ROW;
        #endregion

        #region Class Members
        private string m_FileName;
        private string m_PreProcessedFile;
        private int m_MaxDeletedLinedBeforeFailure = 0;
        private int m_NumDeletedLinesInFile = 0;
        private int m_NumDeletedLinesInARow = 0;
        /// <summary>
        /// secondTry is instance state shared between RemovingLineOperation and removeOneLine. It
        /// is cleared whenever a different line is removed, and it persists across calls to
        /// ParseFile.
        /// </summary>
        private bool secondTry = false;
        #endregion

        #region Constructor
        public ParseSingleFile(string fileName, string preProcessedFile)
        {
            m_FileName = fileName;
            m_PreProcessedFile = preProcessedFile;
        }
        #endregion

        #region Pubic Methods
        public string GetPreProcessedFilename()
        {
            return m_PreProcessedFile;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The maximum number of deleted lines before file is considered too damaged to be indexed.
        /// </summary>
        public int MaxDeletedLinedBeforeFailure
        {
            get { return m_MaxDeletedLinedBeforeFailure; }
            set { m_MaxDeletedLinedBeforeFailure = value; }
        }
        /// <summary>
        /// The number of Deleted lines in the file.
        /// </summary>
        public int NumDeletedLinesInFile
        {
            get { return m_NumDeletedLinesInFile; }
        }
        /// <summary>
        /// The number of Deleted lines in a row (consecutive).
        /// </summary>
        public int NumDeletedLinesInARow
        {
            get { return m_NumDeletedLinesInARow; }
        }
        #endregion

        /// <summary>
        /// Whether temporary copies are deleted follows the configuration.
        /// </summary>
        public LLkParser ParseFile()
        {
            return ParseFile(Belvelio.Configuration.DELETE_PREPROCESSING_TEMPORARY_FILES);
        }

        public LLkParser ParseFile(bool deletePreProcessedFile)
        {
            LLkParser parser = null;
            Belvelio.Log.Trace("Before parsing file: " + m_FileName);
            bool doneParsing = false;
            int numDeletedLinesInFile = 0;
            int numDeletedLinesInARow = 0;
            int lastRemovedLine = -1;
            SortedList ignoredLines = new SortedList();
            
            // Each pass reopens m_PreProcessedFile, which RemovingLineOperation may have swapped
            // for a new copy. The lexer and parser are rebuilt every time, so no state carries
            // over from a failed pass.
            while (!doneParsing)
            {
                CharScanner lexer = null;

                FileStream fileStream = new FileStream(m_PreProcessedFile, FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(fileStream, Belvelio.Configuration.CxEncoding);
                lexer = GetLexer(reader);
                // The lexer reports the real file name, while the parser holds the path of the
                // temporary copy. WriteLineRemovalException swaps that path back to m_FileName in
                // the log.
                lexer.setFilename(m_FileName);

                parser = GetParser(lexer);

                SetRealFileName(ref parser, m_FileName);
                parser.setFilename(m_PreProcessedFile);
                try
                {
                    RunCompilationUnit(ref parser);
                    doneParsing = true;
                    fileStream.Close();
                    if (numDeletedLinesInFile > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        foreach (int i in ignoredLines.Keys)
                        {
                            sb.Append(i + ", ");
                        }
                        // This runs only when at least one line was removed, so the builder holds
                        // at least ", " and removing two characters is in range.
                        sb.Remove(sb.Length - 2, 2);
                        Belvelio.Log.Write(m_FileName + ": tested " + numDeletedLinesInFile + " line(s):\n" + sb.ToString() + ".");
                    }
                }
                catch (ANTLRException rle)
                {
                    int lineNumber = WriteLineRemovalException(rle);
                    // A true result means a line was neutralised and the loop retries with the new
                    // file. A false result ends parsing by rethrowing the original exception once
                    // the temporary copy is cleaned up.
                    if (!RemovingLineOperation(m_FileName, ref m_PreProcessedFile, ref numDeletedLinesInFile, ref numDeletedLinesInARow, ref lastRemovedLine, ignoredLines, fileStream,
                        lineNumber))
                    {
                        fileStream.Close();
                        // Delete preProcessed Files only if they are temporary pre-processed files
                        try
                        {
                            // The copy is deleted only when it differs from the source file and
                            // deletePreProcessedFile is set.
                            if (!m_PreProcessedFile.Equals(m_FileName))
                            {
                                // Delete file from temporary directory.
                                if (deletePreProcessedFile)
                                {
                                    System.IO.File.Delete(m_PreProcessedFile);

                                }
                            }
                        }
                        catch (Exception e) { Belvelio.Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e); }

                        // throw without an operand keeps the original stack trace of the parse
                        // error.
                        throw;
                    }
                }
                catch (Exception ex)
                {
                    fileStream.Close();

                    // Delete preProcessed Files only if they are temporary pre-processed files
                    try
                    {
                        if (!m_PreProcessedFile.Equals(m_FileName))
                        {
                            // Delete file from temporary directory.
                            if (deletePreProcessedFile)
                            {
                                System.IO.File.Delete(m_PreProcessedFile);
                            }
                        }
                    }
                    catch (Exception e) { Belvelio.Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e); }
                    
                    throw;
                }
            }
            // Delete the temporary file from the parser.
            try
            {
                if (!m_PreProcessedFile.Equals(m_FileName))
                {
                    // Delete file from temporary directory.
                    if (deletePreProcessedFile)
                    {
                        System.IO.File.Delete(m_PreProcessedFile);
                    }
                }
            }
            catch (Exception e) { Belvelio.Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e); }
            
            // The counters are stored only after a successful parse. On a throw, the properties
            // keep their earlier values.
            m_NumDeletedLinesInFile = numDeletedLinesInFile;
            m_NumDeletedLinesInARow = numDeletedLinesInARow;
            Belvelio.Log.Trace("After parsing file: " + m_FileName);
            return parser;
        }

        /// <summary>
        /// This function writes the exception info on the log.
        /// </summary>
        /// <param name="ex">The thrown exception.</param>
        /// <returns>The line number in which the exception occured.</returns>
        private int WriteLineRemovalException(ANTLRException ex)
        {
            // lineNo stays 0 for other ANTLRException types. Line 0 never matches a line in
            // removeOneLine, so such a pass only rewrites the file unchanged.
            int lineNo = 0;
            string output = "";
            string exceptionFileName = "";
            string exceptionMessage = "";

            if (ex is TokenStreamRecognitionException)
            {
                TokenStreamRecognitionException trsre = (TokenStreamRecognitionException)ex;
                lineNo = trsre.recog.getLine();
                exceptionFileName = trsre.recog.getFilename();
                exceptionMessage = trsre.ToString();
            }
            else if (ex is RecognitionException)
            {

                RecognitionException rle = (RecognitionException)ex;
                lineNo = rle.getLine();
                exceptionFileName = rle.getFilename();
                exceptionMessage = rle.ToString();
            }
            // Without a file name in the exception, the real name is put in front of the message.
            // Otherwise the temporary path inside the message is replaced by the real name.
            if (exceptionFileName == null)
            {
                output = m_FileName + ": " + exceptionMessage;
            }
            else
            {
                output = exceptionMessage.Replace(exceptionFileName, m_FileName);
            }
            Belvelio.Log.Write(output);
            return lineNo;
        }

        /// <summary>
        /// This function removes a line from a preprocessed file.
        /// </summary>
        /// <param name="originalFileName">The original file name.</param>
        /// <param name="preProcessedFile">The preprocessed file.</param>
        /// <param name="badLinesCounter">Counts the removed lines.</param>
        /// <param name="linesInARowCounter">Counts removed lines in a row (consecutive lines).</param>
        /// <param name="lastRemovedLine">The number of the last removed line.</param>
        /// <param name="ignoredLines">Collection of removed lines</param>
        /// <param name="preprocessedFileStream">The Preprocessed file stream.</param>
        /// <param name="exceptionLine">The number of the line that caused the exception.</param>
        /// <returns>True, if removed, false otherwise.</returns>
        private bool RemovingLineOperation(string originalFileName, ref string preProcessedFile, ref int badLinesCounter, ref int linesInARowCounter, ref int lastRemovedLine,
            SortedList ignoredLines, FileStream preprocessedFileStream, int exceptionLine)
        {
            // The stream has to be closed before removeOneLine reads the file and may delete it.
            preprocessedFileStream.Close();

            // If the lines removed exceeds the MAX_BAD_LINES value.
            if (++badLinesCounter > Max_Bad_Lines)
            {
                Belvelio.Log.Write(originalFileName + ": Many lines tested, checking file.");
                return false;
            }

            // This line was already tried once.
            if (lastRemovedLine == exceptionLine)
            {
                // The same line failed again right after being replaced. One more pass is allowed
                // with secondTry set, so removeOneLine writes the opposite replacement: ";" where
                // it wrote nothing, and nothing where it wrote braces, ";" or "case 0:". A third
                // failure on that line stops the retries.
                if (!secondTry)
                {
                    // Giving another try with certainty that meaningless content to be removed.
                    secondTry = true;
                    preProcessedFile = removeOneLine(preProcessedFile, exceptionLine);
                    lastRemovedLine = exceptionLine;
                    ignoredLines[exceptionLine] = exceptionLine;
                    return true;
                }
                else
                {
                    // Setting the counter above the limit means the next removal attempt fails at
                    // the first check, whatever the exception line is. Example: with Max_Bad_Lines
                    // = 10, it becomes 21, so ++ makes 22 > 10.
                    badLinesCounter = 2 * Max_Bad_Lines + 1;    // no more tries
                    Belvelio.Log.Write(originalFileName + ": Cannot test line " + lastRemovedLine + ".");
                    secondTry = false;
                }
                return false ;
            }

            // A run counts only when each failing line directly follows the last one removed.
            // Example: removals at 40, 41, 42 give linesInARowCounter 1 then 2; a failure at 50
            // resets it to 0.
            if (lastRemovedLine == (exceptionLine - 1)) // Remove continuous lines
            {
                secondTry = false;
                if (++linesInARowCounter > Max_Lines_In_A_Row)
                {
                    badLinesCounter = 2 * Max_Bad_Lines + 1;    // no more tries
                    Belvelio.Log.Write(originalFileName + ": Testing too many lines in a row - " + linesInARowCounter + ".");
                    return false;
                }
            }
            else    // reset consecutive lines counter.
            {
                linesInARowCounter = 0;
                secondTry = false;
            }
            // Remove line
            preProcessedFile = removeOneLine(preProcessedFile, exceptionLine);
            lastRemovedLine = exceptionLine;
            ignoredLines[exceptionLine] = exceptionLine;
            return true;
        }

        /// <summary>
        /// This function removes one line from a file.
        /// </summary>
        /// <param name="preProcessedFile"></param>
        /// <param name="lineNumber"></param>
        private string removeOneLine(string preProcessedFile, int lineNumber)
        {
            // The new copy goes into the TEMP directory under a random name. Each removal
            // therefore makes a new file, and the caller's path is replaced by the returned one.
            string rootPath = System.Environment.GetEnvironmentVariable("TEMP");
            // get a temporary file name
            string otherTempFile = rootPath + @"\" + Path.GetRandomFileName();
            
            string line;
            int currentLine = 0;

            try
            {
                // Use Stream Reader && Stream Writer for not changing encodings.
                using (StreamReader reader = new StreamReader(preProcessedFile, Belvelio.Configuration.CxEncoding))
                {
                    using (StreamWriter writer = new StreamWriter(otherTempFile, false, Belvelio.Configuration.CxEncoding))
                    {
                        while (!reader.EndOfStream)
                        {
                            line = reader.ReadLine();
                            currentLine++;
                            // If line should be removed.
                            if (currentLine == lineNumber)
                            {
                                // Braces on the removed line are kept so that block nesting stays
                                // balanced for the parser. Each "}" becomes ";};", which ends any
                                // open statement before closing the block. Example: "} else {"
                                // becomes ";};{".
                                char[] bracs = { '{', '}' };
                                string replacement = "";
                                int index = -1;
                                do
                                {
                                    index = line.IndexOfAny(bracs, index + 1);
                                    if (index >= 0)
                                    {
                                        if (line[index] == '}')
                                        {
                                            replacement += ";};";
                                        }
                                        else
                                        {
                                            replacement += "{";
                                        }
                                    }
                                } while (index >= 0);

                                // A line ending in ";" keeps a bare ";" so the statement count
                                // stays the same. Otherwise a "case ...:" line becomes "case 0:",
                                // which drops any braces gathered above so the switch label stays
                                // valid.
                                if (line.Trim().EndsWith(";"))
                                {
                                    replacement += ";";
                                }

                                //Removing also part of a Case statement if exist
                                else if (line.Contains("case") && line.Contains(":"))
                                {
                                    replacement = "case 0:";
                                }

                                if (secondTry)
                                {
                                    if (replacement == "")
                                    {
                                        replacement = ";";
                                    }
                                    else
                                    {
                                        replacement = "";
                                    }
                                }
                                line = replacement;
                            }
                            // The replacement is always written as its own line, even when empty.
                            // This keeps every later line number unchanged, so error lines still
                            // match the source and ignoredLines.
                            writer.WriteLine(line);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Belvelio.Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
            }
            finally
            {
                // Okay to delete the original tmp file, as we read it
                // then wrote it to a second temporary file
                if (!preProcessedFile.Equals(m_FileName) && Belvelio.Configuration.DELETE_PREPROCESSING_TEMPORARY_FILES)
                {
                    try
                    {
                        System.IO.File.Delete(preProcessedFile);
                    }
                    catch
                    {
                        Belvelio.Log.Write("removeOneLine: Couldn't delete preprocessed file");
                    }
                }
            }
            // The new path is returned even if reading or writing threw, since that exception is
            // only logged.
            return otherTempFile;
        }
        /**
         *  Abstract methods
         */

        /// <summary>
        /// Gets a Lexer for the specidied TextReader.
        /// </summary>
        /// <param name="reader">A reader to read the text from.</param>
        /// <returns>A Lexer that will read the text from the reader.</returns>
        protected abstract CharScanner GetLexer(System.IO.TextReader reader);
        /// <summary>
        /// Gets a Parser according to the specified Lexer.
        /// </summary>
        /// <param name="lexer">The lexer to set in the Parser.</param>
        /// <returns>A parser with the specified lexer.</returns>
        protected abstract LLkParser GetParser(CharScanner lexer);
        /// <summary>
        /// Changes the file name in the specified parser.
        /// </summary>
        /// <param name="parser">The Parser to change.</param>
        /// <param name="realFileName">The new file name</param>
        protected abstract void SetRealFileName(ref LLkParser parser, string realFileName);
        /// <summary>
        /// Used to call the parser to start parsing.
        /// </summary>
        /// <param name="parser">The parser to call.</param>
        protected abstract void RunCompilationUnit(ref LLkParser parser);
        /// <summary>
        /// Checks whether an error occured in the specified  parser while parsing occured.
        /// </summary>
        /// <param name="parser">The parser to check.</param>
        /// <returns>True, if an error occured, False otherwise.</returns>
        protected abstract bool ErrorOccured(LLkParser parser);
    }
}
