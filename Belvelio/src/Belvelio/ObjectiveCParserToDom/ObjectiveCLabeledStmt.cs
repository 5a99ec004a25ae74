using antlr.collections;
using antlr.collections.impl;
using antlr;
using Belvelio.Dom;
using Belvelio.ObjectiveCParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
    /// <summary>
    /// Builds a LabeledStmt from a node whose children hold the label identifier and the labelled
    /// statement, in either order.
    /// </summary>
    public class ObjectiveCLabeledStmt : ObjectiveCStatement, Belvelio.ParserToDom.ILabeledStmt
    {
        #region LabeledStmt : LABEL_SPECIFIER
        /// <summary>
        /// Constructor for the LabeledStmt object
        /// </summary>
        /// <param name="tok">The AST node to build the Dom object apon</param>
        public ObjectiveCLabeledStmt(antlr.BaseAST tok)
            : base(tok)
        {
        }

        /// <summary>
        /// The standard procedure to get the AST tree and this Dom node is to build it again as the Dom node type. 
        /// This is the standard function to invoke this building process.
        /// </summary>
        /// <param name="father">The father Dom node - the node we are now under</param>
        /// <returns>Return a new Dom node of the current ST node we hold</returns>
        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            LabeledStmt result = new LabeledStmt();
            return GetGraph(result, father); //GetGraph
        }

        /// <summary>
        /// The standard procedure to get the AST tree and this Dom node is to build it again as the Dom node type. 
        /// This is the main function for building the Dom node
        /// </summary>
        /// <param name="graph">the current Dom node we are in the building process in</param>
        /// <param name="father">The father Dom node - the node we are now under</param>
        /// <returns>Return a new Dom node of the current ST node we hold</returns>
        public Belvelio.Dom.LabeledStmt GetGraph(Belvelio.Dom.LabeledStmt graph, CSharpGraph father)
        {
            // The base call fills the shared node data before any child is read, so the label and
            // statement are set on an initialised graph.
            base.GetGraph(graph, father);
            ObjectiveCAST t = getFirstChild();
            while (t != null) {
                // If several identifier or statement children appear, each later one overwrites
                // the earlier, so only the last of each kind is kept.
                if (t is ObjectiveCIdent) {
                    graph.Label = t.getText();
                } else if (t is ObjectiveCStatement) {
                    // The new graph is passed as parent so the inner statement is attached under
                    // the labelled statement, not under the father.
                    graph.Statement = ObjectiveCStatement.ParseStatement((ObjectiveCStatement)t, graph);
                }
                t = t.getNextSibling();
            }
            return graph;
        }//GetGraph
    }//LabeledStmt
    #endregion

}
