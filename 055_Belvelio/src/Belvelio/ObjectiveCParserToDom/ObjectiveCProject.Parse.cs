using System.Reflection;
using antlr;
using GARVILIO.CSharp.Parse.ObjectiveC;

namespace Belvelio.ObjectiveCParserToDom
{
	// Needs the generated ObjectiveCLexer/ObjectiveCParser (through ObjectiveCParseSingleFile and
	// ObjectiveCParserWrapper), which are not in the repository: left out of the build.
	public partial class ObjectiveCProject
	{
		partial void ParseFile(string filename, ref CommonAST tree)
		{
			ObjectiveCParseSingleFile parsing = new ObjectiveCParseSingleFile(filename, filename);
			ObjectiveCParserWrapper parser = (ObjectiveCParserWrapper)parsing.ParseFile();
			if (parser.ErrorOccured)
			{
				Log.Write(MethodBase.GetCurrentMethod().Name + ": The file '" + filename + "' does not pass compilation.");
				if (!Configuration.PROCESS_UNCOMPILED_FILES)
					return;
			}
			tree = (CommonAST)parser.getAST();
		}
	}
}
