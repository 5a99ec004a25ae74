using System.Reflection;
using antlr;
using GARVILIO.CSharp.Parse.Java;

namespace Belvelio.JavaParserToDom
{
	// Needs the generated JavaLexer/JavaRecognizer (through JavaParseSingleFile), which are not in the repository:
	// left out of the build.
	public partial class JavaProject
	{
		partial void ParseFile(string filename, ref CommonAST tree)
		{
			LLkParser parser = new JavaParseSingleFile(filename, filename).ParseFile();
			if (((JavaRecognizer)parser).ErrorOccured)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": The file '" + filename + "' does not pass compilation.");
				if (!Configuration.PROCESS_UNCOMPILED_FILES)
					return;
			}
			tree = (CommonAST)parser.getAST();
		}
	}
}
