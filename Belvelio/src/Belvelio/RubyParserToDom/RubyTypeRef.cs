using System;
using System.Collections;
//<-- Auto Generated Code Area -->
using Belvelio.Parser;
using Belvelio.Dom;
using Belvelio.ParserToDom;
//</-- Auto Generated Code Area -->
using GARVILIO.CSharp.SymbolTable.Compilation;



namespace Belvelio.RubyParserToDom
{
	/// <summary>
	/// Summary description for RubyTypeRef.
	/// </summary>
	public class RubyTypeRef : RubyExpression, ITypeRef
	{
		/// <summary>
		/// Wraps a parser token that names a type and turns it into a TypeRef node, falling back to
		/// a built-in type when no type is written.
		/// </summary>
		public RubyTypeRef(antlr.BaseAST tok) : base(tok)
		{}
		
		#region GetGraph
		
		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			return GetGraph(new Belvelio.Dom.TypeRef(), father);
		}
		
		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="graph">The Current Graph</param>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public Belvelio.Dom.TypeRef GetGraph(Belvelio.Dom.TypeRef graph, CSharpGraph father)
		{
			// Fill The Graph
			base.GetGraph(graph, father);

			ArrayList rankExprArray = new ArrayList();

			// Fill The Graph
			
			RubyAST tok;
			// Token type 35 is a wrapper whose children carry the type; any other token is read as
			// the type itself.
			if (Type == 35)
				tok = (RubyAST)getFirstChild();
			else
				tok = this;
			
			if (tok == null)
			{
            	// With no type token, a method gets "Void" unless its sibling of type 8 holds a
            	// child of type 44 or 154, in which case it gets "Object". Any other owner gets
            	// "Object".
            	if(father is MethodDecl)
				{
                	graph.TypeName = "Void";
                	antlr.collections.AST add = this._tok;
					while (add != null && add.Type != 8)
						add = add.getNextSibling();
					if (add != null)
				{
						add = add.getFirstChild();
						while (add != null && (add.Type != 44 && add.Type != 154))
							add = add.getNextSibling();
						if (add != null)
						{
							graph.TypeName = "Object";
						}
					}
				}
				else
					graph.TypeName = "Object";
				
				// Only this no-token branch and the "String" case register a built-in definition;
				// named types resolve through AddSymbol.
				graph.Definition = this.AddBuiltInDefinition(graph.TypeName);
			}
			else if (tok.Type == 21)
			{
				graph.TypeName = "Object";
			}
			else
			{
				// Every sibling is visited, so when several name tokens follow each other the last
				// one wins.
				while (tok != null)
				{
					if (tok.Type == 9)
						graph.TypeName = tok.getText();
					else if (tok.Type == 60 || tok.Type == 31 || tok.Type == 157)
						graph.TypeName = RubyQualIdent.GetFullName(new RubyQualIdent(tok._tok));
					if (tok.getText() == "String")
					{
						// Retypes the token as 20 in the shared tree, so later passes over the
						// same token see it as a built-in.
						tok.setText("String");
						tok.Type = 20;
						
						graph.TypeName = tok.getText();
						graph.Definition = this.AddBuiltInDefinition(graph.TypeName);
					}
					tok = (RubyAST)tok.getNextSibling();
				}
			}
			
			// Called on every path, including the "Object" one, so each TypeRef is recorded as a
			// symbol use.
			this.AddSymbol(graph, graph.TypeName);

			return graph;
		}

		#endregion
	}
}
