/*
 * Builds a MethodDecl from a method parse node inside its own symbol scope. Parameters, return
 * type, name and body are read from the children in order, and the method is then registered
 * through AddDefinition before the scope is closed.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;
using antlr;

namespace Belvelio.CSParserToDom
{
	/// <summary>
	/// Summary description for CSMethodNode.
	/// </summary>
	public class CSMethodNode : CSTypeMemberNode, IMethodNode
	{
		public CSMethodNode(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father){
			MethodDecl graph = new MethodDecl();
			return GetGraph(graph, father);
		}

		public MethodDecl GetGraph(MethodDecl graph, CSharpGraph father){
			// The scope is opened before the base setup and the child walk, so parameters and body
			// declarations are defined within it. CloseScope at the end pairs with this call.
			OpenScope(graph);
			base.GetGraph(graph, father);
            // Shared static counter, incremented once for every method node converted, including
            // InitializeComponent.
            CSCompileUnit.num_of_methods++;
			for (CSAST child = getFirstChild();
			child != null;
			child = child.getNextSibling())
			{
				if (child.Type == 74)
				{
					((CSDeclArgs)child).GetGraph(graph.Parameters, graph);
				}
                else if (child.Type == CSharpParserTokenTypes.TYPE_REF)
				{
					graph.ReturnType = (TypeRef)((CSTypeRef)child).GetGraph(graph);
				}
                else if (child.Type == CSharpTokenTypes.QUALIFIED_IDENT)
				{
                    graph.Name = CSQualIdent.GetFullName((CSQualIdent)child);
				}
                else if (child.Type == CSharpTokenTypes.IDENT)
				{
					// The STATEMENT_BLOCK test compares graph.Name as set at that moment, so a
					// body is skipped only when its InitializeComponent name child comes before
					// the block.
					graph.Name = child.getText();
				}
				else if (child.Type == CSharpParserTokenTypes.STATEMENT_BLOCK && graph.Name != "InitializeComponent")
				{
					((CSStatements)child).GetGraph(graph.Statements, graph);
				}
			}
			AddDefinition(graph, graph.Name, graph.ReturnType);
			CloseScope();
			return graph;
		}
	}

}
