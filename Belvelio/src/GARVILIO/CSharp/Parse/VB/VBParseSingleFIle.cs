/*
 * Adapts the shared single-file parse flow to VB source. The overridden hooks build a VbLexer set
 * to the VB6 or VB dialect from LanguageType, wrap it in a parser whose LinePragmaASTFactory
 * creates CstNodeImpl nodes, and start parsing at translation_unit.
 */
using System.IO;
using Belvelio.Dom;
using antlr;

namespace GARVILIO.CSharp.Parse.VB
{
	public class VBParseSingleFile:ParseSingleFile
	{
		private Belvelio.Dom.ProjectType language_type;

		public Belvelio.Dom.ProjectType LanguageType
		{
			get { return language_type; }
			set{language_type = value;}
		}
		

		public VBParseSingleFile(string fileName, string preProcessedFile)
			:base( fileName,  preProcessedFile)
		{

		}
		
		protected  override CharScanner GetLexer(TextReader reader)
		{
			VbLexer lexer = new VbLexer( reader );
			// LanguageType is read here, when the lexer is built; any value other than VB6 selects
			// the VB dialect.
			if( this.language_type == Belvelio.Dom.ProjectType.VB6)
			{
				lexer.setVBType(VbLexer.VBType.VB6);
			}
			else
			{
				lexer.setVBType(VbLexer.VBType.VB);
			}
			return lexer;
		}

		protected  override LLkParser GetParser(CharScanner lexer)
		{
			// The cast relies on the lexer having come from GetLexer.
			VBParserWrapper parser = new VBParserWrapper((VbLexer)lexer,true);
			parser.setASTNodeClass(typeof(CstNodeImpl).FullName);

			// init ASTfactory                        
			LinePragmaASTFactory factory = new LinePragmaASTFactory();        
			factory.setASTNodeType(typeof(CstNodeImpl).FullName);  
			parser.setASTFactory(factory);

			// This runs after setASTFactory, so it initializes the factory just installed.
			VbParser.initializeASTFactory(parser.getASTFactory());
			return parser;
		}

		protected  override void SetRealFileName(ref LLkParser parser, string realFileName)
		{
		}

		/// <summary>
		/// The cast relies on the parser having come from GetParser.
		/// </summary>
		protected override void RunCompilationUnit(ref LLkParser parser)
		{
			((VBParserWrapper)parser).translation_unit();
		}

		protected override bool ErrorOccured(LLkParser parser)
		{                        
			return false;
		}                
	}
}
