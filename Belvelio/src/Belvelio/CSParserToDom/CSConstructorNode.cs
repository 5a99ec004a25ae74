using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// A constructor (token 85): name, parameters, body, and the "base(...)" or "this(...)" call it starts with.
	/// </summary>
	public class CSConstructorNode : CSTypeMemberNode, IMethodNode
	{
		public CSConstructorNode(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ConstructorDecl graph = new ConstructorDecl();
			return GetGraph(graph, father);
		}

		public ConstructorDecl GetGraph(ConstructorDecl graph, CSharpGraph father)
		{
			// As for methods, the parameters and the body are defined inside the constructor's own scope.
			OpenScope(graph);
			base.GetGraph(graph, father);
			CSCompileUnit.num_of_methods++;
			for (CSAST child = getFirstChild(); child != null; child = child.getNextSibling())
			{
				if (child.Type == 74)
					((CSDeclArgs)child).GetGraph(graph.Parameters, graph);
				else if (child.Type == CSharpTokenTypes.IDENT)
					graph.Name = child.getText();
				else if (child.Type == CSharpParserTokenTypes.STATEMENT_BLOCK)
					((CSStatements)child).GetGraph(graph.Statements, graph);
				else if (child.Type == 178 || child.Type == 177)
				{
					// base(...) or this(...): the arguments hang under the keyword.
					bool isBase = child.Type == 178;
					graph.InvokeBase = isBase;
					graph.InvokeChain = !isBase;
					for (CSAST arg = child.getFirstChild(); arg != null; arg = arg.getNextSibling())
					{
						if (arg is CSArgs)
							((CSArgs)arg).GetGraph(isBase ? graph.BaseParameters : graph.ChainParameters, graph);
					}
				}
			}
			// Entered under the class name, so the class's Constructors finds the overloads.
			AddDefinition(graph, graph.Name, null);
			CloseScope();
			return graph;
		}
	}
}
