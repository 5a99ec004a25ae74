/*
 * Builds an Import from a require, load or other import call. Its argument may be a qualified
 * name, identifier, string literal or a + of identifiers and strings. SetNamespace adds it to the
 * require list for require and load, and otherwise stores it as the import's Namespace.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.RubyParserToDom
{
	public class RubyUsingNode : RubyAST, IUsingNode
	{
		public RubyUsingNode(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			Import imp = new Import();
			return GetGraph(imp, father);
		}

		public Import GetGraph(Import graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			RubyAST iterator = getFirstChild();

			bool getFiles = false;
            // Lowercased, so Require and LOAD also count as file loads.
            string functionName = getText().ToLower();
            if (functionName == "require" || functionName == "load")
            {
                getFiles = true;
            }


			if (iterator != null)
			{
				if (iterator.Type == RubyTokenTypes.QUAL_IDENT || iterator.Type == RubyTokenTypes.CONST || iterator.Type == RubyTokenTypes.SCOPE)
				{
					string fullName = RubyQualIdent.GetFullName((RubyQualIdent)iterator);
					int lastDot = fullName.LastIndexOf('.');
					// Drops the last segment, so A.B.C becomes A.B; a name with no dot, or whose
					// only dot is at index 0, is kept whole.
					if (lastDot > 0) fullName = fullName.Substring(0, lastDot);
					SetNamespace(graph, father, fullName, getFiles);
				}
				else if (iterator is RubyIdent)
				{
					SetNamespace(graph, father, RubyIdent.GetName((RubyIdent)iterator), getFiles);
				}
				else if (iterator is RubyStringLiteral)
				{
					SetNamespace(graph, father, ((RubyStringLiteral)iterator).getText(), getFiles);
				}
				else if (iterator is RubyBinaryExpr && iterator.getText() == "+")
				{
					// Each identifier or string operand is passed on; when not loading files, each
					// call overwrites Namespace, so the last operand wins.
					for (RubyAST element = iterator.getFirstChild(); element != null; element = element.getNextSibling())
					{
						if (element is RubyIdent)
						{
							SetNamespace(graph, father, RubyIdent.GetName((RubyIdent)element), getFiles);
						}
						else if (element is RubyStringLiteral)
						{
							SetNamespace(graph, father, ((RubyStringLiteral)element).getText(), getFiles);
						}
					}
				}
			}

			// FullName is copied only when a non-empty Namespace is present; the require and load
			// path does not set one here.
			if (graph.Namespace != "" && graph.Namespace != null)
			{
				graph.FullName = graph.Namespace;
			}

			return graph;
		}

		private void SetNamespace(Import importGraph, CSharpGraph father, string namespaceName, bool getFileName)
		{
			if (getFileName)
			{
				// Returns straight after, so file loads leave Namespace untouched.
				AddToRequireList(importGraph, father, namespaceName);
				return;
			}
			importGraph.Namespace = namespaceName;
		}

	}
}
