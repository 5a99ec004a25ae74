/*
 * Builds an ArrayInitializer graph node from an array-initializer parse node. GetGraph(father)
 * creates the node, and the two-argument overload fills the fields shared with other primary
 * expressions before returning it.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
	public class PhpArrayInitExpr: PhpPrimaryExpression, IArrayInitExpr
	{
		public PhpArrayInitExpr(antlr.BaseAST tok): base(tok)
		{
		}
		
		override public IGraph GetGraph(CSharpGraph father)
		{
			ArrayInitializer graph = new ArrayInitializer();
			return GetGraph(graph, father);
		}

		public ArrayInitializer GetGraph(ArrayInitializer graph, CSharpGraph father)
		{
			PhpAST vals = getFirstChild();
			
			base.GetGraph(graph, father);
			
			for(; vals != null; vals = vals.getNextSibling())
			{}
			return graph;
		}
	}
}
