using Belvelio.Dom;
using Belvelio.CommonTokens;
using Belvelio.Parser.ParserUtils;
using Belvelio.ExceptionUtils;
using antlr;
using Belvelio.Parser.ParserInfrastructure;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
    /// <summary>
    /// AST node for a PHP namespace declaration, converted into a NamespaceDecl graph node of the
    /// shared code model.
    /// </summary>
    public class PhpNamespaceNode : PhpAST, INamespaceNode
    {
        public PhpNamespaceNode(BaseAST tok)
            : base(tok)
        { }

        #region IDomNode Members

        /// <summary>
        /// Matches the current AST node to a graph node in the dom.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            NamespaceDecl graph = new NamespaceDecl();
            // Delegates to the typed overload so that callers holding an existing NamespaceDecl
            // can fill it instead.
            return GetGraph(graph, father);
        }

        /// <summary>
        /// this.GetGraph is same as this.GetGraph(new Graph(),father);
        /// </summary>
        public NamespaceDecl GetGraph(NamespaceDecl graph, CSharpGraph father)
        {
            // The base class fills the common fields before this node's children are visited.
            base.GetGraph(graph, father);

            for (PhpAST sonIter = getFirstChild(); sonIter != null; sonIter = sonIter.getNextSibling())
            {
            }
            return graph;
        }
        #endregion
    }
}
