/*
 * Converts a foreach parse node into a ForEachStmt graph inside its own block scope. The header
 * child yields the loop variable's name and type, which become a built VariableDeclStmt registered
 * as a definition, and it also yields the collection expression. STATEMENTS children fill the
 * body. Bare expression children are wrapped as ExprStmts and appended to the body. After the
 * scope closes, the collection is recorded as a root expression.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;
namespace Belvelio.PLSQLParserToDom
{
	public class PLSqlForEachStmt : PLSqlStatement, IForEachStmt
	{
		private const int ForEachHeaderType = 373;
		private const int ExpressionType = 4;

		public PLSqlForEachStmt(antlr.BaseAST tok) : base(tok) {}
        public override IGraph GetGraph(CSharpGraph father)
        {
			ForEachStmt graph = new ForEachStmt();
			return GetGraph(graph, father);
        }
        public ForEachStmt GetGraph(ForEachStmt graph, CSharpGraph father)
        {
			OpenBlockScope();
			base.GetGraph(graph, father);

			PLSqlAST child = getFirstChild();
			while (child != null)
			{
                if (child.Type == ForEachHeaderType)
                {
                    PLSqlAST descendant = child.getFirstChild();

                    while (descendant != null)
                    {
                        if (descendant.Type == VARIABLE_DECLARATION)
                        {
                            PLSqlAST id = descendant.getFirstChild();
                            while (id != null)
                            {
                                if (id.Type == ID)
                                    graph.Name = id.getText();
                                else if (id.Type == TYPE_REF)
                                    graph.Type = (TypeRef)((PLSqlTypeRef)id).GetGraph(graph);

                                id = id.getNextSibling();
                            }
                            // The loop variable gets a VariableDeclStmt holding one Declarator, so
                            // it looks like an ordinary local declaration. Its _father links run
                            // from dec to stmt to the foreach graph.
                            Belvelio.Dom.Declarator dec = new Belvelio.Dom.Declarator();
                            dec.Name = graph.Name;
                            Belvelio.Dom.VariableDeclStmt stmt = new Belvelio.Dom.VariableDeclStmt();
                            dec._father = stmt;
                            stmt.Delcarators.Add(dec);
                            stmt.Type = graph.Type;
                            stmt._father = graph;
                            stmt.LinePragma = new LinePragma(graph.LinePragma);
                            // Places the declaration just after the type text. For a type at
                            // column 10 with length 3, Column becomes 14. This relies on a
                            // TYPE_REF child having set graph.Type.
                            stmt.LinePragma.Column = graph.Type.LinePragma.Column + graph.Type.LinePragma.Length + 1;

                            // The type symbol and the variable definition go into the scope opened
                            // at the start, so the loop variable is visible only inside this
                            // foreach.
                            AddSymbol(graph.Type, graph.Type.TypeName);
                            AddDefinition(dec, dec.Name, graph.Type);
                            graph.VariableDeclarator = stmt;
                        }
                        else if (descendant.Type == ExpressionType)
                        {
                            graph.Collection = PLSqlExpression.Parse((PLSqlExpression)descendant, graph);
                        }

                        descendant = descendant.getNextSibling();
                    }
                }
				else if (child.Type == PLSqlAST.STATEMENTS)
				{
					PLSqlStatements statements = (PLSqlStatements)child;
					statements.GetGraph(graph.Statements, graph);
				}
				else if (child.Type == ExpressionType)
				{
					Belvelio.Dom.ExprStmt exprStmt = new Belvelio.Dom.ExprStmt();
					// Builds a new PLSqlExprStmt from the child's token instead of casting the
					// child, then appends the converted ExprStmt to the body.
					PLSqlExprStmt plsqlExprStmt = new PLSqlExprStmt(child._tok);
					plsqlExprStmt.GetGraph(exprStmt, graph);
					graph.Statements.Add(exprStmt);
				}
				child = child.getNextSibling();
			}
			CloseScope();

            AddRootExpression(graph.Collection, graph.GetType(), "Collection");
			return graph;
		}
	}
}
