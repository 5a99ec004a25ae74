/*
 * Produces one Declarator from a declarator node and the sibling nodes that follow it. Its name
 * and position come from identifier nodes and its initializer from an assignment node. The
 * initializer is parsed through ApexExpression and normally registered as a root expression. The
 * declarator is registered as a definition under its name before being added to the collection.
 * The single-argument GetGraph always throws, so callers go through the collection overload.
 */
namespace Belvelio.ApexParserToDom
{
    using System;
	using System.Security.Permissions;
    using Belvelio.Dom;
    using Belvelio.ParserToDom;
    using antlr;
    using QWhale.Language.Xml;

    /// <summary> 
    /// The implementation of Declarator.
    /// </summary>
    public class ApexDeclarator : ApexAST, IDeclarator
    {
        public ApexDeclarator(BaseAST tok) : base(tok) { }

        public override IGraph GetGraph( CSharpGraph father ) 
        {
            throw new MethodAccessException("Code should never call GetGraph() on Declarator");
        }

        /// <summary>
        /// Incorporates all the declarators in a <see cref="DeclaratorCollection"/> and continues their AST to GUnit transformation 
        /// while copying line pragma information along the way.
        /// </summary>
        /// <param name="graph">The <see cref="DeclaratorCollection"/>.</param>
        /// <param name="father">The parent AST graph.</param>
        /// <returns>The <see cref="DeclaratorCollection"/> that was passed in as parameter.</returns>
        public DeclaratorCollection GetGraph(DeclaratorCollection graph, CSharpGraph father) 
        {
            base.GetGraph( graph, father );
            Declarator ret = new Declarator();
            ret._father = graph;
            // The walk starts at this node itself and runs over its following siblings, so a later
            // IDENT or ASSIGN among them overrides an earlier one. Exactly one Declarator is added
            // per call.
            for( ApexAST c=this; c != null; c=c.getNextSibling() ) 
            { 
                if ( c.Type == ApexLexer.IDENT || c.Type == ApexTokenTypes.QUAL_IDENT)
                {
                    ret.Name = c.getText();
                    ret.LinePragma = c.LinePragma;
                }
                else if (c.Type == ApexLexer.ASSIGN)
                {
                    ApexAST firstChild = c.getFirstChild();
                    if (firstChild != null)
                    {
                        if (firstChild.Type == ApexLexer.ARRAY_INIT)
                        {
                            // An array initializer is parsed from a new ApexArrayInitExpr built on
                            // the ASSIGN token. Its parent is then reset from the collection to
                            // the declarator.
                            ret.InitExpression = ApexExpression.Parse(new ApexArrayInitExpr(c._tok), graph);
                            ret.InitExpression._father = ret;
                        }
                        else
                        if (firstChild.Type == ApexLexer.EXPRESSION)
                        {
                            // If parsing throws, the exception is dropped and InitExpression keeps
                            // its earlier value, which is null unless an earlier ASSIGN sibling
                            // set it.
                            try
                            {

                                ret.InitExpression = ApexExpression.Parse(new ApexExpression(firstChild._tok), graph);
                                ret.InitExpression._father = ret;
                            }
                            catch (Exception e1)
                            {
                                e1.ToString();
                            }
                        }

                        // Built-in type and object-creation initializers are not registered as
                        // root expressions.
                        if (!( firstChild is ApexBuiltInType || firstChild is ApexObjectCreateExpr))
                        {
                            AddRootExpression(ret.InitExpression, ret.GetType(), "InitExpression");
                        }
                    }
                }
            }

            // Declarations without an initializer, or whose parse failed or returned null, get a
            // NullLiteral, so InitExpression is never null after this method.
            if (ret.InitExpression == null)
            {
                NullLiteral nullLiteral = new NullLiteral();
                ret.InitExpression = nullLiteral;
                ret.InitExpression._father = ret;
            }

            AddDefinition(ret, ret.Name, null);
            graph.Add( ret );
            return graph;
        }
    }
}
