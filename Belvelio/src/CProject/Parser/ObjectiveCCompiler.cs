/*
 * Parses one Objective-C source file into an AST with the ObjectiveC lexer and parser, building
 * every node as a LinePragmaCommonAST through a LinePragmaASTFactory. compileFile reports the
 * outcome in an object array instead of throwing on parse errors. Slot 0 holds the tree or null,
 * and slot 1 holds a one-item list of error text, which is also written to standard error. The
 * flag chosen at construction decides whether stack traces are included in that text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;



using Console = System.Console;

using GARVILIO.CSharp.Parse.ObjectiveC;
using GARVILIO.CSharp.Parse;

namespace CProject.Parser
{
    class ObjectiveCCompiler
    {
        /// <summary>
        /// When true, each error message in compileFile ends with the exception's stack trace;
        /// otherwise it ends with a newline.
        /// </summary>
        private bool stacktrace;

        public ObjectiveCCompiler()
        {
            stacktrace = true;
        }

        public ObjectiveCCompiler(bool stctrc)
        {
            stacktrace = true;
            this.stacktrace = stctrc;
        }
        protected byte[] RemoveGarbageFromString(byte[] array)
        {
            List<byte> list = new List<byte>();
            for (int i = 0; i < array.Length; i++)
            {
                if (i + 1 < (array.Length))
                {
                    if (array[i] != 0x0D && array[i + 1] != 0x0A)
                    {
                        list.Add(array[i]);
                    }
                }
            }
            return list.ToArray();
        }



        public object[] compileFile(string filename)
        {
            // The reader is opened before the try, so a missing or unreadable file throws to the
            // caller instead of being reported in the result array.
            StreamReader input = new StreamReader(filename, Encoding.ASCII);
            // Slot 0 gets the AST on success, slot 1 an error list on failure; slot 2 is not
            // assigned here.
            object[] result = new object[3];
            try
            {
                ObjectiveCLexer lexer = new ObjectiveCLexer(input);
                ObjectiveCParser parser = new ObjectiveCParser(lexer) ;
                // The node class and the factory must agree on LinePragmaCommonAST, because the
                // tree returned below is cast to that type.
                parser.setASTNodeClass(typeof(LinePragmaCommonAST).FullName);
                LinePragmaASTFactory factory = new LinePragmaASTFactory();
                factory.setASTNodeType(typeof(LinePragmaCommonAST).FullName);
                parser.setASTFactory(factory);

                ObjectiveCParser.initializeASTFactory(parser.getASTFactory());

                // translation_unit is the start rule; it consumes the whole file and leaves the
                // resulting tree in the parser.
                parser.translation_unit();
                LinePragmaCommonAST ast = (LinePragmaCommonAST)parser.getAST();

                result[0] = ast;

                
            }
            catch (antlr.MismatchedCharException ex)
            {
                result[0]=null;
                result[1] = new List<string>(){ex.Message + "[ line=" + ex.line + ", col=" + ex.column + "]" + "\n-----------------\n" + (stacktrace ? ex.StackTrace : "\n")};
                Console.Error.WriteLine("MismatchedChar:" + result[1]);
            }
            catch (antlr.MismatchedTokenException ex)
            {
                result[0] = null;
                result[1] = new List<string>() { ex.Message + "[ line=" + ex.line + ", col=" + ex.column + "]" + "\n-----------------\n" + (stacktrace ? ex.StackTrace : "\n") };
                Console.Error.WriteLine("MismatchedToken:" + result[1]);
            }
            catch (antlr.NoViableAltException ex)
            {
                result[0] = null;
                result[1] = new List<string>() { ex.Message + "[ line=" + ex.line + ", col=" + ex.column + "]" + "\n-----------------\n" + (stacktrace ? ex.StackTrace : "\n") };
                Console.Error.WriteLine("NoViableAlternative:" + result[1]);
            }
            catch (antlr.NoViableAltForCharException ex)
            {
                result[0] = null;
                result[1] = new List<string>() { ex.Message + "[ line=" + ex.line + ", col=" + ex.column + "]\n-----------------\n" + (stacktrace ? ex.StackTrace : "\n") };
                Console.Error.WriteLine("NoViableAlternativeForChar:" + result[1]);
            }
            catch (antlr.TokenStreamRecognitionException ex)
            {
                result[0] = null;
                // This exception wraps the lexer's error, so the position is taken from the
                // wrapped exception in recog.
                result[1] = new List<string>() { ex.Message + "[ line=" + ex.recog.line + ", col=" + ex.recog.column + "]" + "\n-----------------\n" + (stacktrace ? ex.StackTrace : "\n") };
                Console.Error.WriteLine("TokenStreamRecognition:" + result[1]);
            }
            catch (antlr.RecognitionException ex)
            {
                result[0] = null;
                // Catches any RecognitionException not matched by the more specific handlers
                // above, which must stay ahead of it.
                result[1] = new List<string>() { ex.Message + "[ line=" + ex.line + ", col=" + ex.column + "]\n-----------------\n" + (stacktrace ? ex.StackTrace : "\n") };
                Console.Error.WriteLine("Recognition:" + result[1]);
            }
            catch (System.Exception ex)
            {
                result[0] = null;
                // Non-parse failures carry no line or column, so only the message and the optional
                // trace are recorded.
                result[1] = new List<string>() { ex.Message + "\n-----------------\n" + (stacktrace ? ex.StackTrace : "\n")};
                Console.Error.WriteLine("Exception:" + result[1]);
            }
            finally
            {
                // The reader is closed on every path, success or failure.
                input.Close();
            }

            return result;
        }
    }
}
