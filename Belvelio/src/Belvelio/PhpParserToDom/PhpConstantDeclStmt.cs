/*
 * Converts a PHP constant declaration node into a ConstantDeclStmt. The node's own token is handed
 * to PhpDeclarator to fill the declarators. Then a single TypeRef named _BaseObjectType is
 * created, registered as a symbol, and assigned to every declarator's definition.
 */
using System;
using ASP;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Summary description for PhpConstantDeclStmt.
	/// </summary>
	public class PhpConstantDeclStmt : PhpStatement, IConstantDeclStmt
	{
		public PhpConstantDeclStmt(antlr.BaseAST tok) : base(tok)
		{}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ConstantDeclStmt graph = new ConstantDeclStmt();
			return GetGraph(graph, father);
		}

		public ConstantDeclStmt GetGraph(ConstantDeclStmt graph, CSharpGraph father)
		{
			base.GetGraph(graph,father);
			PhpAST tok = this;
			if(tok!=null)
			{
				PhpDeclarator dec = new PhpDeclarator(tok._tok);
				dec.GetGraph(graph.Delcarators, graph);
			}
			graph.Type = new TypeRef();
			graph.Type._no=++mno;
			graph.Type.TypeName = _BaseObjectType;
			AddSymbol(graph.Type, _BaseObjectType);
			graph.Type._father=graph;
			// Runs only after graph.Type exists, so each definition points at the same TypeRef
			// object rather than a copy per declarator.
			foreach(Declarator dec in graph.Delcarators)
			{
				dec.Definition.Type = graph.Type;
			}
			return graph;
		}
	}
}
