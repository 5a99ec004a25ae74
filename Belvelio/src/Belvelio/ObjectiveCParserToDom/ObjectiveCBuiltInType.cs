/*
 * Converts a built-in type keyword into a BuiltInType node whose TypeName is the token text. Its
 * definition is registered through AddBuiltInDefinition under that same name.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.ObjectiveCParserToDom
{
	public class ObjectiveCBuiltInType : ObjectiveCPrimaryExpression, IBuiltInType
	{
		public ObjectiveCBuiltInType(antlr.BaseAST tok)
			: base(tok)
		{
		}
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			BuiltInType graph = new BuiltInType();
			
			return GetGraph(graph,father);
		}
		
		public BuiltInType GetGraph(BuiltInType graph, CSharpGraph father)
		{
			base.GetGraph(graph,father);
			
			graph.TypeName =getText(); 
			
			graph.Definition = AddBuiltInDefinition(graph.TypeName);

			return graph;
		}
	}
}
