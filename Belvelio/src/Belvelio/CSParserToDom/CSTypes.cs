using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// The type declarations of a namespace (token 65), or a single type declaration met directly under the compile
	/// unit: each class, struct, interface, enum or delegate node becomes a TypeDecl of the namespace.
	/// </summary>
	public class CSTypes : CSAST, ITypes
	{
		public CSTypes(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			return GetGraph(new TypeDeclCollection(), father);
		}

		public TypeDeclCollection GetGraph(TypeDeclCollection graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (CSAST t = getFirstChild(); t != null; t = t.getNextSibling())
			{
				if (t is CSTypeNode)
					graph.Add((TypeDecl)t.GetGraph(father));
			}
			return graph;
		}

		/// <summary>Adds the type declaration(s) tok stands for to the namespace; other nodes are skipped.</summary>
		public static void ParseTypesIntoNamespace(CSAST tok, NamespaceDecl graph)
		{
			if (tok == null || graph == null)
				return;
			if (tok is CSTypes)
				((CSTypes)tok).GetGraph(graph.Types, graph);
			else if (tok is CSTypeNode)
				graph.Types.Add((TypeDecl)tok.GetGraph(graph));
		}
	}
}
