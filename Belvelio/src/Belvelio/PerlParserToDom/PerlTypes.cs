using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PerlParserToDom
{
	/// <summary>
	/// Puts the types of a package (a NAMESPACE node) into a namespace, as PLSqlTypes does for PL/SQL.
	/// </summary>
	public class PerlTypes : PerlAST, ITypes
	{
		public PerlTypes(antlr.BaseAST tok) : base(tok) { }

		/// <summary>
		/// A namespace node stands for the node after its name. With checkEmptyClass, a class with no
		/// name (no identifier, qualified name, "::" or "." among its children) has its members copied
		/// onto the class node and nothing is added; otherwise the class is added to graph.
		/// </summary>
		public static void ParseTypesIntoNamespace(ref PerlAST tok, NamespaceDecl graph, bool checkEmptyClass)
		{
			if (tok == null || graph == null)
				return;
			if (checkEmptyClass)
			{
				if (tok is PerlNamespaceNode)
					tok = tok.getFirstChild().getNextSibling();
				if (tok is PerlClassNode)
				{
					PerlAST c;
					for (c = tok.getFirstChild(); c != null && !(c is PerlIdent) && !(c is PerlQualIdent) && c.getText() != "::" && c.getText() != "."; c = c.getNextSibling()) ;
					if (c == null)
					{
						PerlAST classMembers;
						for (classMembers = tok.getFirstChild(); classMembers != null && !(classMembers is PerlMembers); classMembers = classMembers.getNextSibling()) ;
						if (classMembers is PerlMembers)
						{
							for (PerlAST cs = classMembers.getFirstChild(); cs != null; cs = cs.getNextSibling())
								tok._tok.addChild(new GARVILIO.CSharp.Parse.LinePragmaCommonAST(cs._tok));
							return;
						}
					}
				}
				ParseTypesIntoNamespace(ref tok, graph, false);
			}
			else if (tok.Type == CLASS)
			{
				Log.Trace("Before parsing ClassNode of the file: " + tok.LinePragma.ToString());
				graph.Types.Add((ClassDecl)((PerlClassNode)tok).GetGraph(graph));
				Log.Trace("After parsing ClassNode of the file: " + tok.LinePragma.ToString());
			}
		}
	}
}
