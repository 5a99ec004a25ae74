using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.VBParserToDom
{
	/// <summary>Puts the type declarations of a file or namespace body into a namespace.</summary>
	public class VBTypes : VBAST, ITypes
	{
		public VBTypes(antlr.BaseAST tok) : base(tok) { }

		/// <summary>
		/// Adds the type declared by tok (class, structure, interface, enum, delegate) to graph. With
		/// checkEmptyClass, a namespace node stands for the nodes of its body, each added in turn.
		/// </summary>
		public static void ParseTypesIntoNamespace(ref VBAST tok, NamespaceDecl graph, bool checkEmptyClass)
		{
			if (tok == null || graph == null)
				return;
			if (checkEmptyClass && tok is VBNamespaceNode)
			{
				for (VBAST t = tok.getFirstChild(); t != null; t = t.getNextSibling())
				{
					VBAST member = t;
					ParseTypesIntoNamespace(ref member, graph, false);
				}
				return;
			}
			if (tok is VBTypeNode)
			{
				Log.Trace("Before parsing TypeNode of the file: " + tok.LinePragma.ToString());
				graph.Types.Add((TypeDecl)tok.GetGraph(graph));
				Log.Trace("After parsing TypeNode of the file: " + tok.LinePragma.ToString());
			}
		}
	}
}
