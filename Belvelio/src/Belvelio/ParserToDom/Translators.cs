using System;
using antlr;

namespace Belvelio.ParserToDom
{
	/// <summary>
	/// Turns one preprocessed source file into the C#-shaped tree that CSCompileUnit walks (Parse2CSProject.GetCompileUnit).
	/// </summary>
	public interface ITranslator
	{
		bool ParserIsNull();
		CommonAST getAST();
	}
}

namespace VbAst2CsAst
{
	/// <summary>
	/// VB.NET / VBScript / VB6 source to the C#-shaped tree. It runs the generated VB lexer and parser, which are not
	/// in the repository (no grammar either), so every file fails here and Parse2CSProject logs it as not compiled.
	/// </summary>
	public class Translator : Belvelio.ParserToDom.ITranslator
	{
		public string isAST;

		public Translator(string fileName, string preProcessedFile, object projectType, string sourceFolder)
		{
			throw new NotSupportedException("No VB parser in this build: '" + fileName + "' cannot be translated.");
		}

		public bool ParserIsNull() { return true; }
		public CommonAST getAST() { return null; }
	}
}

namespace JSAst2CsAst
{
	/// <summary>
	/// JScript source to the C#-shaped tree. It runs the generated JScript lexer and parser, which are not in the
	/// repository (no grammar either), so every file fails here and Parse2CSProject logs it as not compiled.
	/// </summary>
	public class Translator : Belvelio.ParserToDom.ITranslator
	{
		public Translator(string fileName, string preProcessedFile, object projectType, string sourceFolder)
		{
			throw new NotSupportedException("No JScript parser in this build: '" + fileName + "' cannot be translated.");
		}

		public bool ParserIsNull() { return true; }
		public CommonAST getAST() { return null; }
	}
}
