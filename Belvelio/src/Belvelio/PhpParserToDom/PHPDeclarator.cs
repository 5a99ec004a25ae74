/*
 * Turns a PHP declarator subtree into one Declarator with a name, an initial value and a symbol
 * definition, and appends it to a DeclaratorCollection. The single-argument GetGraph always
 * throws, so the collection overload is the only way in.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
    public class PhpDeclarator : PhpAST, IDeclarator
    {
        public PhpDeclarator(antlr.BaseAST tok) : base(tok) { }

        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on Declarator");
        }

        public DeclaratorCollection GetGraph(DeclaratorCollection graph, CSharpGraph father)
        {
	        base.GetGraph(graph, father);

	        Declarator decl = new Declarator();
	        // The pre-increment stores the counter's new value, not its old one.
	        decl._no = ++mno;
	        decl._father = graph;
	        decl.LinePragma = father.LinePragma;

   	        // The walk starts at a node that Factory makes from this node's own token, then
   	        // follows its siblings. If several expression siblings appear, each one overwrites
   	        // Name and InitExpression, so the last one wins.
   	        for(PhpAST t = Factory(_tok); t!=null; t = t.getNextSibling())
	        {

                if (t is PhpExpression)
                {

                    if (t is PhpAssignExpr)
                    {
                        AssignExpr assign;

                        try
                        {
                            assign = (AssignExpr)((PhpAssignExpr)t).GetGraph(father);
                        }
                        catch (Exception exc)
                        {
                            throw exc;
                        }

                        antlr.BaseAST ident = _tok;

                        for (PhpAST tident = t.getFirstChild(); tident != null; tident = tident.getFirstChild())
                        {
                            ident = tident._tok;
                        }

                        // For "$x = 5" the second child, the right-hand side, becomes the initial
                        // value, while the name comes from the assignment's Left. After parsing,
                        // the parent is moved from graph to decl.
                        decl.InitExpression = PhpExpression.Parse((PhpExpression)t.getFirstChild().getNextSibling(), graph);
                        decl.InitExpression._father = decl;

                        decl.Name = assign.Left.ShortName;

                    }
                    else
                    {
                        // A bare variable such as "$x" gets no initial value here and falls
                        // through to the null literal below; any other expression is itself the
                        // initial value.
                        if (!(t is PhpVariable))
                        {
                            decl.InitExpression = PhpExpression.Parse((PhpExpression)t, graph);
                            decl.InitExpression._father = decl;
                        }
                        // The name is the text of the deepest node reached by following first
                        // children only.
                        PhpAST tident = t;
                        while (tident.getFirstChild() != null)
                        {
                            tident = tident.getFirstChild();
                        }

                        decl.Name = tident.getText();

                    }
                  }
	        }

            if (decl.InitExpression == null)
            {
                // null exists only in PHP the 'x' in "private $x;" the null is implicit e.g it becomes "private $x = null;"
                NullLiteral literal = new NullLiteral();
                decl.InitExpression = literal;
                decl.InitExpression._father = decl;
            }

            // The name is registered with no type.
            AddDefinition(decl, decl.Name, null);

            graph.Add(decl);
            return graph;
        }
    }
}
