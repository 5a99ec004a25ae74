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
	/// Summary description for RubyDeclArg.
	/// </summary>
	public class RubyDeclArg : RubyExpression, IDeclArg
	{
		#region Constructors
		/// <summary>
		/// Turns a declared method parameter into a ParamDecl, reading its type, name, splat,
		/// modifiers and attributes from the child tokens.
		/// </summary>
		public RubyDeclArg(antlr.BaseAST tok) : base(tok)
		{}
		#endregion
		
		#region GetGraph

		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			return GetGraph(new ParamDecl(), father);
		}
		
		/// <summary>
		/// Gets The Graph From The Current Token
		/// </summary>
		/// <param name="graph">The Current Graph</param>
		/// <param name="father">The father Node</param>
		/// <returns>the Graph </returns>
		public ParamDecl GetGraph(ParamDecl graph, CSharpGraph father)
		{
			// Fill The Graph
			base.GetGraph(graph, father);

			// Fill The Graph
			RubyAST tok = (RubyAST)getFirstChild();
            
            while (tok != null)
            {
                // A type 35 child is cast to RubyTypeRef, so that token must be built as one.
                if (tok.Type == 35)
                {
                	graph.Type = (TypeRef)((RubyTypeRef)tok).GetGraph(graph);
                }
				else if(tok.getText() == "*")
				{
					// it's an array params
                	RubyAST param = tok.getFirstChild();
	                if(param is RubyIdent)
	                {
	                   graph.Name = param.getText();
	                }
                }
                else if(tok is RubyIdent)
				{
					graph.Name = tok.getText();
				}
				else if (tok.Type == 32)
				{
	                RubyAST next = tok.getFirstChild();
	                if (next != null)
	                {
	                    // A type 32 child whose first child reads "params" marks a params list.
	                    // Otherwise its children are scanned for attributes, which are attached
	                    // with no target.
	                    if (next.getText() == "params")
	                    {
	                        graph.IsParams = true;
	                    }
	                    else
	                    {
	                        while (next != null)
	                        {
	                            if (next is RubyCustomAttribute)
	                            {
	                                CustomAttribute ca = (CustomAttribute)((RubyCustomAttribute)next).GetGraph(graph);
	                                ca.AttributeTarget = AttributeTarget.Empty;
	                                graph.CustomAttributes.Add(ca);
	                            }
	                            next = next.getNextSibling();
	                        }
	                    }
				    }
				}
				else if (tok.Type == 73) 
				{
					// A type 73 token marks the parameter as passed by reference.
					graph.Direction = ParamDirection.Ref;
				}
				tok = (RubyAST)tok.getNextSibling();
			}
			// Registered even when no name or type was found, so Name or Type may be null here.
			this.AddDefinition(graph, graph.Name, graph.Type);

			return graph;
		}
		#endregion
	}
}
