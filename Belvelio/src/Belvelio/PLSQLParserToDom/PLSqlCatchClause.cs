/*
 * Builds a Catch graph from a catch-clause parse node. A STATEMENTS child fills the catch body. A
 * VARIABLE_DECLARATION child supplies the caught exception's local name and type, and that name is
 * then registered as a definition.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.PLSQLParserToDom
{
	public class PLSqlCatchClause : PLSqlStatement, ICatchClause
	{
		public PLSqlCatchClause(antlr.BaseAST tok) : base(tok) {}
        public override IGraph GetGraph(CSharpGraph father)
        {
			Catch graph = new Catch();
			return GetGraph(graph, father);
        }
        public Catch GetGraph(Catch graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            PLSqlAST child = getFirstChild();
            while (child != null)
            {
                if (child.Type == STATEMENTS)
                {
                    ((PLSqlStatements)child).GetGraph(graph.Statements, graph);
                }
                else if(child.Type == PLSqlAST.VARIABLE_DECLARATION)
                {
                	PLSqlAST id = child.getFirstChild();
                    while (id != null)
                    {
                        if (id.Type == PLSqlAST.ID)
                            graph.LocalName = id.getText();
                        else if(id.Type == PLSqlAST.TYPE_REF)
                            graph.CatchExceptionType  = (TypeRef)((PLSqlTypeRef)id).GetGraph(graph);
						
						id = id.getNextSibling();
                    }
					// Runs once per VARIABLE_DECLARATION after all its children are read, so the
					// name registered is the last ID seen. PLSqlTryCatchFinallyStmt opens a block
					// scope around this whole call, so the definition stays local to this catch
					// clause.
					AddDefinition(graph, graph.LocalName, null);
                }
                child = child.getNextSibling();
            }
            return graph;
        }
	}
}
