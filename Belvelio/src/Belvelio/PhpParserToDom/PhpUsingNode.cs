using Belvelio.Dom;
using Belvelio.CommonTokens;
using Belvelio.Parser.ParserUtils;
using Belvelio.ParserToDom;
using antlr;
using Belvelio.Parser.ParserInfrastructure;

namespace Belvelio.PhpParserToDom
{
    /// <summary>
    /// AST node for a PHP import declaration, converted into an Import graph node.
    /// </summary>
    public class PhpUsingNode : PhpAST, IUsingNode
    {
        public PhpUsingNode(BaseAST tok)
            : base(tok)
        { }

        #region IDomNode Members

        /// <summary>
        /// Matches the current AST node to a graph node in the dom.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            Import graph = new Import();
            // Returns the result of the typed overload, which fills and returns this same Import.
            return GetGraph(graph, father);
        }

        /// <summary>
        /// this.GetGraph is same as this.GetGraph(new Graph(),father);
        /// </summary>
        public Import GetGraph(Import graph, CSharpGraph father)
        {
            // Common fields are set by the base class on the supplied graph.
            base.GetGraph(graph, father);

            PhpAST exp = this.getFirstChild();
            return graph;
        }
        #endregion
    }
}
