/*
 * Converts a PHP foreach node into a ForEachStmt inside its own block scope. Children are read in
 * order: an optional collection expression, then an optional child of token type 30 describing the
 * loop variable, then the body as a single statement, a statement list or a bare expression. The
 * loop variable becomes a VariableDeclStmt holding one Declarator typed _BaseObjectType. It is
 * added as a definition so references in the body can be matched to it.
 */
using System;
using ASP;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
	/// <summary>
	/// Summary description for PhpForEachStmt.
	/// </summary>
	public class PhpForEachStmt : PhpStatement, IForEachStmt
	{
		public PhpForEachStmt(antlr.BaseAST tok) : base(tok)
		{}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ForEachStmt graph = new ForEachStmt();
			return GetGraph(graph, father);
		}

		public ForEachStmt GetGraph(ForEachStmt graph, CSharpGraph father)
		{
			// Opened before anything else, so the loop variable defined below is added to this
			// block scope rather than the enclosing one; CloseScope at the end balances it.
			OpenBlockScope();
			base.GetGraph(graph, father);
			PhpAST tok = getFirstChild();
			if((tok!=null)&&(tok is PhpExpression)) 
			{
				graph.Collection = PhpExpression.Parse((PhpExpression)tok, graph);
				tok = tok.getNextSibling();
			}
			if((tok!=null)&&(tok.Type==30)) 
			{
				PhpAST exprTok = tok.getFirstChild(); //expression
				// When the variable child has a second child, that second child is used instead of
				// the first.
				if(exprTok.getNextSibling()!=null)
					exprTok = exprTok.getNextSibling();
				TypeRef type = new TypeRef();
				type.TypeName =_BaseObjectType;
				graph.Type = type;
				graph.Type._father = graph;
				graph.Type._no = ++mno;
				// The chosen node is expected to have a child, whose text becomes both the
				// statement's Name and the declarator's Name.
				graph.Name = exprTok.getFirstChild().getText(); //the variable name
				Declarator dec = new Declarator();
				dec.Name = graph.Name;
				dec._no = ++mno;
				VariableDeclStmt varDecStmt = new  VariableDeclStmt();
				dec._father = varDecStmt;
				varDecStmt._no = ++mno;
				varDecStmt.Delcarators.Add(dec);
				varDecStmt.Type = graph.Type;
				varDecStmt._father = graph;
                varDecStmt.LinePragma = new LinePragma(graph.LinePragma);
                // Places the declaration just after the type, e.g. type column 10 and length 6
                // give column 17.
                varDecStmt.LinePragma.Column = graph.Type.LinePragma.Column + graph.Type.LinePragma.Length + 1;
				AddSymbol(graph.Type, graph.Type.TypeName);
				AddDefinition(dec, dec.Name, graph.Type);
				graph.VariableDeclarator = varDecStmt;
				tok = tok.getNextSibling();
			}
			if(tok!=null)
			{
				//Statement section
				if(tok is PhpStatement)
				{
					Statement term =  PhpStatement.ParseStatement((PhpStatement)tok, graph);
					if (term!=null) graph.Statements.Add(term);
				}
				if(tok is PhpStatements)
					((PhpStatements)tok).GetGraph(graph.Statements, graph);
				else if(tok is PhpExpression) //in case it is an expression(new IDE feature)
				{
						ExprStmt term = new ExprStmt();
						PhpExprStmt pclazz = new PhpExprStmt(tok._tok);
						pclazz.GetGraph(term,graph);
						graph.Statements.Add(term);
				}
				
			}
			CloseScope();
			// Done after the scope closes; graph.Collection may be unset here when the first child
			// was not an expression.
			AddRootExpression(graph.Collection, graph.GetType(), "Collection");
			return graph;
		}
	}
}
