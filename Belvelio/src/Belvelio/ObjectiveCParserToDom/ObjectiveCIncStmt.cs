using antlr.collections;
using antlr.collections.impl;
using antlr;
using Belvelio.Dom;
using Belvelio.ObjectiveCParserToDom;


namespace Belvelio.ObjectiveCParserToDom
{
    /// <summary>
    /// Adds no logic of its own; how update statements are read is left entirely to
    /// ObjectiveCStatements.
    /// </summary>
    public class ObjectiveCIncStmt : ObjectiveCStatements, Belvelio.ParserToDom.IIncStmt
    {

        #region IncStmt
        /// <summary>
        /// Constructor for the IncStmt object
        /// </summary>
        /// <param name="tok">The AST node to build the Dom object apon</param>
        public ObjectiveCIncStmt(antlr.BaseAST tok)
            : base(tok)
        {
        }
        #endregion


    }//IncStmt
}
