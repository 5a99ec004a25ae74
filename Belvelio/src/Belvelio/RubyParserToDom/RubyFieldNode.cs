/*
 * Converts a field or assignment node into a FieldDecl whose declarators all share one type, taken
 * from a TYPE child or, failing that, built from the field's own token.
 */
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.RubyParserToDom
{
	public class RubyFieldNode : RubyTypeMemberNode, IFieldNode
	{
		public RubyFieldNode(antlr.BaseAST tok)
			: base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			FieldDecl graph = new FieldDecl();
			return GetGraph(graph, father);
		}

        public FieldDecl GetGraph(FieldDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            RubyAST iterator = getFirstChild();
            while (iterator != null)
            {
                if (iterator.Type == RubyTokenTypes.TYPE)
                {
                    graph.Type = (TypeRef)((RubyTypeRef)iterator).GetGraph(graph);
                }
                else if (iterator.Type == RubyTokenTypes.QUAL_IDENT || iterator is RubyIdent || iterator is RubyAssignExpr)
                {
                    // Each qualified name, identifier or assignment expression becomes a
                    // declarator appended to graph.Delcarators.
                    RubyDeclarator decl = new RubyDeclarator(iterator._tok);
                    decl.GetGraph(graph.Delcarators, graph);
                }
                iterator = iterator.getNextSibling();
            }

            // With no TYPE child, for example an EXPR that holds only an assignment, a type
            // reference is made from this node's token so the declarators below still receive a
            // type.
            if (graph.Type == null)
            {
                RubyTypeRef nullType = new RubyTypeRef(_tok);
                graph.Type = (TypeRef)nullType.GetGraph(graph);
            }

            // set the type of the declarators
            foreach (Declarator decl in graph.Delcarators)
            {
                // Done after the scan, so the order of the children doesn't matter.
                decl.Definition.Type = graph.Type;
            }

            return graph;

        }
	}
}
