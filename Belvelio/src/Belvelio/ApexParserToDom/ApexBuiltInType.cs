/*
 * Maps a built-in type keyword node to a Dom.BuiltInType. Its type name is the node text, and its
 * definition comes from AddBuiltInDefinition for that name.
 */
using Belvelio.ApexParserToDom;
using Belvelio.Parser.Apex;

namespace Belvelio.ApexParserToDom
{	
	public class ApexBuiltInType : ApexPrimaryExpression,Belvelio.ParserToDom.IBuiltInType
	{
		public ApexBuiltInType(antlr.BaseAST tok) : base(tok)
		{
		}

		public override Dom.IGraph GetGraph(Dom.CSharpGraph father)
		{
			Belvelio.Dom.BuiltInType graph = new Belvelio.Dom.BuiltInType();
			return GetGraph(graph, father);
		}

		public Belvelio.Dom.BuiltInType GetGraph(Belvelio.Dom.BuiltInType graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			graph.TypeName = this.getText();
			// AddBuiltInDefinition is given the name stored on the line before, so TypeName must
			// be set first.
			graph.Definition = AddBuiltInDefinition(graph.TypeName);

			return graph;
		}		
	}
}
