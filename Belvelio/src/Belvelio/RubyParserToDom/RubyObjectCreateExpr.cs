using System;
//<-- Auto Generated Code Area -->
using Belvelio.Parser;
using Belvelio.Dom;
using Belvelio.ParserToDom;
//</-- Auto Generated Code Area -->
using GARVILIO.CSharp.SymbolTable.Compilation;



namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// Summary description for RubyObjectCreateExpr.
	/// </summary>
	public class RubyObjectCreateExpr : RubyPrimaryExpression, IObjectCreateExpr
	{
		/// <summary>
		/// Builds an ObjectCreateExpr from its arguments, create type and an optional anonymous
		/// body.
		/// </summary>
		public RubyObjectCreateExpr(antlr.BaseAST tok) : base(tok)
		{}
		
		#region GetGraph

		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			return GetGraph(new ObjectCreateExpr(), father);
		}
		
		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="graph">The Current Graph</param>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public ObjectCreateExpr GetGraph(ObjectCreateExpr graph, CSharpGraph father)
		{
			// Fill The Graph
			base.GetGraph(graph, father);

			// Fill The Graph
			RubyAST tok = (RubyAST)getFirstChild();

			while (tok != null)
			{
				// A type 28 child is cast to RubyArgs, so that token must be built as one.
				if (tok.Type == 28)
				{
					((RubyArgs)tok).GetGraph(graph.Parameters, graph);
				}
				else if (tok is RubyIdent)
				{
					graph.CreateType = (TypeRef)new RubyTypeRef(tok._tok).GetGraph(graph);
				}

				else if (tok is RubyQualIdent)
				{
					graph.CreateType = (TypeRef)new RubyTypeRef(tok._tok).GetGraph(graph);
				}
				else if (tok is RubyBuiltInType)
				{
					graph.CreateType = (TypeRef)new RubyTypeRef(tok._tok).GetGraph(graph);
				}
				else if (tok is RubyMembers)
				{
					// The body is made from a new RubyMembers wrapper around the same token.
					graph.AnonymousBody = (MemberDeclCollection)new RubyMembers(tok._tok).GetGraph(graph);
				}
				tok = (RubyAST)tok.getNextSibling();
			}

			// Add InitExpression Member
			graph.ConstructorDefinition = new GARVILIO.CSharp.SymbolTable.Definition();
			
			// The constructor definition starts empty. The expression is registered as an
			// "InitExpression" root under its runtime type.
			this.AddRootExpression(graph, graph.GetType(), "InitExpression");
			
			return graph;
		}
		#endregion
	}
}
