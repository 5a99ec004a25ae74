using antlr.collections;
using antlr.collections.impl;
using antlr;
using Belvelio.Dom;
using Belvelio.ObjectiveCParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
    /// <summary>
    /// Adds no logic of its own; how init statements are read is left entirely to
    /// ObjectiveCStatements.
    /// </summary>
    public class ObjectiveCInitStmt : ObjectiveCStatements, Belvelio.ParserToDom.IInitStmt
    {

        #region InitStmt
        /// <summary>
        /// Constructor for the InitStmt object
        /// </summary>
        /// <param name="tok">The AST node to build the Dom object apon</param>
        public ObjectiveCInitStmt(antlr.BaseAST tok)
            : base(tok)
        {
        }

        #endregion

    }//InitStmt
}
