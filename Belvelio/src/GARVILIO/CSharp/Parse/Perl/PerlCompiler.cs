/*
 * Parses one Perl file into a LinePragmaCommonAST tree. compileFile first passes the file through
 * processSemiInjection, which rewrites the source into memory. It then runs the lexer and parser
 * on that rewritten text. Parse failures do not escape; they are returned as text in a result
 * array.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using CxGeneral.Constants;

using System.Runtime.CompilerServices;

namespace GARVILIO.CSharp.Parse.Perl
{	
	/// <summary>
	/// This class is the outside interface of the PERL compiler
	/// Right now, it initiates the parsing process
	/// </summary>
	internal class PerlCompiler 
	{
		/// <summary>
		/// Controls whether error messages include the exception stack trace; the parameterless
		/// constructor leaves it true.
		/// </summary>
		private bool stacktrace = true;

        [MethodImpl( MethodImplOptions.NoInlining )]
        public PerlCompiler()
		{		
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		public PerlCompiler(bool stctrc)
		{		
            this.stacktrace = true;

            // The stored value is always the argument; the earlier assignment to true is
            // overwritten.
            this.stacktrace = stctrc;
		}
	
        /// <summary>
        /// This method inserts a ';' before every '}' and appends a final ';'
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private StreamReader processSemiInjection( StreamReader content )
        {
            string line;

            MemoryStream lineStream = new MemoryStream();
            StreamWriter streamWriter = new StreamWriter( lineStream );

            while ( ( line = content.ReadLine() ) != null )
            {
                // Example: "sub f { return 1 }" becomes "sub f { return 1 ;}", which ends the last
                // statement before the block closes.
                line = line.Replace( "}", ";}" );

                streamWriter.WriteLine( line );
                streamWriter.Flush();
            }

            // Written after the last line with no newline, so the rewritten text ends in ";" even
            // when the file is empty.
            streamWriter.Write( ";" );
            streamWriter.Flush();
            // Rewinds the stream so the returned reader starts at the beginning of the rewritten
            // text.
            lineStream.Position = 0;

            return new StreamReader( lineStream );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public object[] compileFile( string filename )
        {
            // Opened outside the try, so a missing or unreadable file throws to the caller instead
            // of producing an error entry.
            StreamReader file = new StreamReader( filename );

            PerlLexer lexer = null;
            PerlParser parser = null;

            LinePragmaCommonAST Result = null;

            // Index 0 holds the tree on success, or null on failure. Index 1 holds a one-element
            // list with the error text. Index 2 is never set here.
            object[] retval = new object[3];

            StreamReader sr;
            // The original file is fully read and then closed before parsing begins; only the
            // in-memory copy is parsed.
            using ( file )
                sr = processSemiInjection( file );

            try
            {
                lexer = new PerlLexer( sr );
                parser = new PerlParser( lexer );
                parser.setASTNodeClass( typeof( LinePragmaCommonAST ).FullName );

				LinePragmaASTFactory factory = new LinePragmaASTFactory();
				factory.setASTNodeType( typeof( LinePragmaCommonAST ).FullName );

				parser.setASTFactory( factory );

				// Registers the parser's own node types on the factory that was just installed.
				PerlParserBase.initializeASTFactory( parser.getASTFactory() );

				// program is the entry rule; the parser builds its tree while this rule runs.
				parser.program();

				Result = (LinePragmaCommonAST)parser.getAST();

                retval[0] = Result;
            }
            catch ( antlr.MismatchedCharException mce )
            {
                retval[0] = null;
                // Example text: "unexpected char[ line=3, col=7]", then a dashed separator line,
                // then the stack trace, or a newline if stacktrace is false.
                retval[1] = new List<string>() { ( mce.Message + "[ line=" + mce.line + ", col=" + mce.column + "]\n-----------------\n" + ( stacktrace ? mce.StackTrace : "\n" ) ) };

                Console.Error.WriteLine( "MismatchedChar:" + retval[1] );
            }
            catch ( antlr.MismatchedTokenException mte )
            {
                retval[0] = null;
                retval[1] = new List<string>() { ( mte.Message + "[ line=" + mte.line + ", col=" + mte.column + "]\n-----------------\n" + ( stacktrace ? mte.StackTrace : "\n" ) ) };

                Console.Error.WriteLine( "MismatchedToken:" + retval[1] );
            }
            catch ( antlr.NoViableAltException nve )
            {
                retval[0] = null;
                retval[1] = new List<string>() { ( nve.Message + "[ line=" + nve.line + ", col=" + nve.column + "]\n-----------------\n" + ( stacktrace ? nve.StackTrace : "\n" ) ) };

                Console.Error.WriteLine( "NoViableAlternative:" + retval[1] );
            }
            catch ( antlr.NoViableAltForCharException nvac )
            {
                retval[0] = null;
                retval[1] = new List<string>() { ( nvac.Message + "[ line=" + nvac.line + ", col=" + nvac.column + "]\n-----------------\n" + ( stacktrace ? nvac.StackTrace : "\n" ) ) };

                Console.Error.WriteLine( "NoViableAlternativeForChar:" + retval[1] );
            }
            catch ( antlr.TokenStreamRecognitionException tsre )
            {
                retval[0] = null;
                // This exception type has no position of its own, so line and column come from the
                // recognition exception it wraps.
                retval[1] = new List<string>() { ( tsre.Message + "[ line=" + tsre.recog.line + ", col=" + tsre.recog.column + "]\n-----------------\n" + ( stacktrace ? tsre.StackTrace : "\n" ) ) };

                Console.Error.WriteLine( "TokenStreamRecognition:" + retval[1] );
            }
            catch ( antlr.RecognitionException re )
            {
                retval[0] = null;
                retval[1] = new List<string>() { ( re.Message + "[ line=" + re.line + ", col=" + re.column + "]\n-----------------\n" + ( stacktrace ? re.StackTrace : "\n" ) ) };

                Console.Error.WriteLine( "Recognition:" + retval[1] );
            }
            catch ( Exception exp )
            {
                retval[0] = null;
                retval[1] = new List<string>() { ( exp.Message + "\n-----------------\n" + ( stacktrace ? exp.StackTrace : "\n" ) ) };

                Console.Error.WriteLine( "Exception:" + retval[1] );
            }
            finally
            {
                // Runs on success and on every caught error, releasing the in-memory reader.
                sr.Dispose();
            }

            return retval;
        }
	}
}
