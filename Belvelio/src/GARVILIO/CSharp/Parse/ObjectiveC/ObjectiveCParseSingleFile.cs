/*
 * Plugs the Objective-C lexer and parser into the ParseSingleFile pipeline. GetLexer wraps the
 * reader, and GetParser builds the parser on that lexer. The remaining overrides then reach the
 * same parser through a cast: they set the real file name, run the translation_unit rule and read
 * the error flag. Every override except GetLexer expects the object GetParser returned.
 */
using System.IO;

using Belvelio.ParserToDom;

using GARVILIO.CSharp.Parse;
using System.Runtime.CompilerServices;

namespace GARVILIO.CSharp.Parse.ObjectiveC
{
    public class ObjectiveCParseSingleFile : ParseSingleFile
    {
        [MethodImpl( MethodImplOptions.NoInlining )]
        public ObjectiveCParseSingleFile( string fileName, string preProcessedFile )
            : base( fileName, preProcessedFile )
        {
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override antlr.CharScanner GetLexer( TextReader reader )
        {
            return new ObjectiveCLexer( reader );
        }
        
		[MethodImpl( MethodImplOptions.NoInlining )]
        protected override antlr.LLkParser GetParser( antlr.CharScanner lexer )
        {
            // The lexer must be the ObjectiveCLexer made by GetLexer, or the cast throws.
            ObjectiveCParserWrapper retVal = new ObjectiveCParserWrapper( (ObjectiveCLexer)lexer, true );
            
			// The node class and the factory's node type are both set to LinePragmaCommonAST, so
			// every tree node is created as that type.
			retVal.setASTNodeClass( typeof( LinePragmaCommonAST ).FullName );

			LinePragmaASTFactory factory = new LinePragmaASTFactory();
			factory.setASTNodeType( typeof( LinePragmaCommonAST ).FullName );

			retVal.setASTFactory( factory );

			// Lets the generated parser register its own node types on the factory that was just
			// installed.
			ObjectiveCParser.initializeASTFactory( retVal.getASTFactory() );
			
			return retVal;
        }
        
		[MethodImpl( MethodImplOptions.NoInlining )]
		protected override void SetRealFileName( ref antlr.LLkParser parser, string realFileName )
        {
            // This cast and the ones below only hold for parsers created by GetParser.
            ObjectiveCParserWrapper ocParser = (ObjectiveCParserWrapper)parser;
            
			ocParser.RealFileName = realFileName;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override void RunCompilationUnit( ref antlr.LLkParser parser )
        {
            ObjectiveCParserWrapper ocParser = (ObjectiveCParserWrapper)parser;
            
			// translation_unit is the entry rule for a whole source file.
			ocParser.translation_unit();
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override bool ErrorOccured( antlr.LLkParser parser )
        {
            ObjectiveCParserWrapper ocParser = (ObjectiveCParserWrapper)parser;
             
			// The error flag is read from the wrapper, whose value reflects what happened during
			// translation_unit.
			return ocParser.ErrorOccured;
        }
    }
}
