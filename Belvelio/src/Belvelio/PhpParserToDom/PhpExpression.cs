/*
 * Converts a PHP expression subtree from the ANTLR parser into a Belvelio.Dom Expression by
 * testing the node's runtime class and, for invocations, its token type. Most branches hand off to
 * the node's own GetGraph or to helpers such as ParseInvoke, ParseIndexerExpr, ParsePrimaryExpr
 * and ParseFollow, passing in a target expression that was already built. Parse calls itself on
 * child nodes to build those targets. Each result is linked upward through _father, and branches
 * that reach the end of Parse also take the token's LinePragma. Variable parsing records names
 * against PhpAssignExpr.s_lastObjectTypeName in static dictionaries, so what they hold depends on
 * the order in which expressions are parsed.
 */
using System;
using System.Collections.Generic;
using Belvelio.Dom;
using antlr;
using antlr.collections;

using Belvelio.ParserToDom;

namespace Belvelio.PhpParserToDom
{
    /// <summary>
    /// Base for expression nodes; the one-argument GetGraph throws, so callers convert expressions
    /// through the static Parse instead.
    /// </summary>
    public class PhpExpression : PhpAST, Belvelio.ParserToDom.IExpression
    {
        /// <summary>
        /// Set by the two-argument GetGraph when a subclass runs its common setup.
        /// </summary>
        public CSharpGraph _father = null;

        public PhpExpression(antlr.BaseAST tok)
          : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new System.MethodAccessException("Code should never call GetGraph() on Expression");
        }

        /// <summary>
        /// Subclasses call this to run the PhpAST setup and record the father; it returns null, so
        /// the subclass returns the graph it built itself.
        /// </summary>
        public virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            this._father = father;
            return null;
        }


        public static Expression Parse(PhpExpression tok, CSharpGraph father)
        {
            // A null token or a token of Type -1 yields null, and callers must handle that result.
            if ((tok == null) || (tok.Type == -1))
            {
                return null;
            }

            Expression child = null;
            if (tok is PhpVariable)
            {
                // Variable results are returned directly at the end of this branch, so they skip
                // the final _father and LinePragma assignment below.
                child = (Expression)((PhpVariable)tok).GetGraph(father);

                // A "$" variable with a child that resolves to an UnknownReference is recorded
                // under its short name with the last object type name. A name that is already
                // present is overwritten only when the new type differs from _BaseObjectType, so
                // the base object type never replaces an entry.
                if (tok.getText() == "$" && tok.getFirstChild() != null && child != null && !string.IsNullOrEmpty(child.ShortName) && child is UnknownReference)
                {
                    if (!s_MethodUnknownReferenceNames.ContainsKey(child.ShortName))
                    {
                        s_MethodUnknownReferenceNames.Add(child.ShortName, new KeyValuePair<string, bool>(PhpAssignExpr.s_lastObjectTypeName, false));
                    }
                    else if (PhpAssignExpr.s_lastObjectTypeName != _BaseObjectType)
                    {
                        s_MethodUnknownReferenceNames[child.ShortName] = (new KeyValuePair<string, bool>(PhpAssignExpr.s_lastObjectTypeName, false));
                    }
                }
                else if (tok.getText() == "$" && tok.getFirstChild() != null && tok.getFirstChild().getText() == "this" && tok.getNextSibling() != null && tok.getNextSibling() is PhpVariable && child != null && child is ThisRef)
                {
                    // For "$this" followed by a variable sibling, the sibling's text is stored in
                    // the class-level map, overwriting any earlier entry.
                    s_ClassUnknownReferenceNames[tok.getNextSibling().getText()] = new KeyValuePair<string, bool>(PhpAssignExpr.s_lastObjectTypeName, false);
                }

                return child;
            }

			else if (tok is PhpIntegerLiteral)
            {
				return (Expression)((PhpIntegerLiteral)tok).GetGraph(father);
            }

			else if (tok is PhpIndexerExpr)
			{
				if (tok.getFirstChild() != null)
				{
					// The first child is parsed as the indexer target. With no child, child stays
					// null and the branch yields null.
					child = ((PhpIndexerExpr)tok).ParseIndexerExpr(PhpExpression.Parse((PhpExpression)tok.getFirstChild(), father));
					child._father = father;
				}
			}
			else if (tok is PhpAssignExpr)
			{
				child = (Expression)((PhpAssignExpr)tok).GetGraph(father);
			}
			else if (tok is PhpUnaryExpr)
			{
				child = (UnaryExpr)((PhpUnaryExpr)tok).GetGraph(father);
			}

			else if (tok is PhpBinaryExpr)
			{
				child = (BinaryExpr)((PhpBinaryExpr)tok).GetGraph(father);
			}

			else if (tok is PhpTernaryExpr)
			{
                child = (TernaryExpr)((PhpTernaryExpr)tok).GetGraph(father);
			}

			else if (tok is PhpCastExpr)
			{
				child = (CastExpr)((PhpCastExpr)tok).GetGraph(father);
			}

			else if(tok is PhpSubExpr)
			{
				child = (SubExpr)((PhpSubExpr)tok).GetGraph(father);
			}

			else if(tok is PhpPostfixExpr)
			{
				child = (PostfixExpr)((PhpPostfixExpr)tok).GetGraph(father);
			}

			else if (tok is PhpPrimaryExpression)
			{
				child = PhpPrimaryExpression.ParsePrimaryExpr(tok, father);
			}

			else if (tok is PhpInvokeExpr)
			{
				// How the callee target is built depends on the token type. Each case hands
				// ParseInvoke the target expression and, for synthetic targets, the name used for
				// it.
				if (tok.getType() == PhpParser.INVOKE)
				{
					PhpExpression p_child = tok.getFirstChild() as PhpExpression;
					if (p_child != null)
					{
						// A plain identifier callee is parsed normally and then wrapped by
						// ParseInvoke.
						if (p_child._tok.Type == PhpParser.IDENTIFIER)
						{
							child = PhpExpression.Parse(p_child, father);
							child = ((PhpInvokeExpr)tok).ParseInvoke(child);
						}
						else
						{
							// For any other callee shape, a synthetic IDENTIFIER variable named
							// "$_Function" is built and used as the target instead of the first
							// child.
							ASTFactory factory = PhpAST.staticAntlrAstFactory;

							// Synthetic variable nodes are built with token type IDENTIFIER, the same type
							// the callee check above looks for.
							AST ast = factory.create(0, "");

                            ast.setType(PhpParser.IDENTIFIER);
							ast.setText("$_Function");
                            Expression expr = ((Expression)new PhpVariable((antlr.BaseAST)ast).GetGraph(father));
                            expr._father = father;
							child = ((PhpInvokeExpr)tok).ParseInvoke(expr, "$_Function");
						}
					}
				}

				else if (tok.getType() == 101)
				{
					// The invoke token itself is rewrapped as a PhpVariable to form the target,
					// and the name "@" goes to ParseInvoke.
					child = PhpExpression.Parse( new PhpVariable(tok._tok), father);
					child = ((PhpInvokeExpr)tok).ParseInvoke(child, "@");
				}

				else if (tok.getType() == 58)
				{
					ASTFactory factory = PhpAST.staticAntlrAstFactory;

					AST ast = factory.create(0, "");
                    ast.setType(PhpParser.IDENTIFIER);
					ast.setText("$_Variable");
                    Expression expr = ((Expression)new PhpVariable((antlr.BaseAST)ast).GetGraph(father));
                    expr._father = father;
					child = ((PhpInvokeExpr)tok).ParseInvoke(expr, "$_Variable");
				}

				else if( (tok.Type == PhpParser.DOUBLE_QUOTED_STRING) || (tok.Type == PhpParser.HERE_DOC) || (tok.Type == PhpParser.BACKQUOTED_EXPR) )
				{
					ASTFactory factory = PhpAST.staticAntlrAstFactory;
					AST ast = factory.create(0, "");
                    ast.setType(PhpParser.IDENTIFIER);
					// The synthetic name is "$_" followed by the token text, so the string's text
					// becomes part of the target's name.
					ast.setText("$_" + tok.getText() );
                    Expression expr = ((Expression)new PhpVariable((antlr.BaseAST)ast).GetGraph(father));
                    expr._father = father;
                    child = ((PhpInvokeExpr)tok).ParseInvoke(expr, "$_" + tok.getText());
				}

				else if ((tok.Type == PhpParser.ARRAY_INIT) || (tok.Type == PhpParser.LLIST))
				{
					ASTFactory factory = PhpAST.staticAntlrAstFactory;
					AST ast = factory.create(0, "");
                    ast.setType(PhpParser.IDENTIFIER);
					ast.setText(tok.getText());
                    // The position is captured before ParseInvoke runs. Afterward, both the invoke
                    // and its target are given new LinePragma objects built from that captured
                    // value.
                    LinePragma currentLinePragma = new LinePragma(tok.LinePragma);
                    Expression expr = (Expression)new PhpVariable((antlr.BaseAST)ast).GetGraph(father);

                    expr._father = father;
                    child = ((PhpInvokeExpr)tok).ParseInvoke(expr, tok.getText());

                    child.LinePragma = new LinePragma(currentLinePragma);
                    expr.LinePragma = new LinePragma(currentLinePragma);

				}
                else
                {
					ASTFactory factory = PhpAST.staticAntlrAstFactory;
					AST ast = factory.create(0, "");
                    ast.setType(PhpParser.IDENTIFIER);
					// A token whose text is "=" gets a target named "echo", but ParseInvoke still
					// receives "=" as the name.
					if( tok.getText() == "=" )
						ast.setText("echo");
					else
						ast.setText(tok.getText());
					PhpVariable pv = new PhpVariable((antlr.BaseAST)ast);
					Expression expr = (Expression)pv.GetGraph(father);
					expr._father = father;
					child = ((PhpInvokeExpr)tok).ParseInvoke(expr, tok.getText());
					// The target reuses the LinePragma object that ParseInvoke set on the invoke.
					expr.LinePragma = child.LinePragma;
                }

			}

			else if (tok is PhpQualIdent)
			{
                // The first child is the qualifier and is parsed first. The second child then
                // decides the result: a this-reference or base-reference is parsed with the
                // qualifier as its father, object creation is built on its own, and anything else
                // is treated as a follow chain on the qualifier.
                PhpAST lhs = tok.getFirstChild();

				//load expression name
				child = PhpExpression.Parse((PhpExpression)lhs, father);

				//move pointer to next element in tree
                PhpAST rhs = lhs.getNextSibling();

                if (rhs is PhpThisRefExpr)
				{
                    child = PhpExpression.Parse((PhpThisRefExpr)rhs, child);
				}

                else if (rhs is PhpBaseRefExpr)
                {
                    child = PhpExpression.Parse((PhpBaseRefExpr)rhs, child);
                }

				else if (rhs is PhpObjectCreateExpr)
				{
                    child = (ObjectCreateExpr)((PhpObjectCreateExpr)rhs).GetGraph(father);
				}

				else
				{
                    child = PhpPrimaryFollowExpression.ParseFollow((PhpPrimaryFollowExpression)rhs, child);
				}
            }

            else if (tok is PhpTypeRef)
            {
                child = ((PhpTypeRef)tok).GetGraph(father) as Expression;
			}
			else if( tok is PhpMemberAccessExpr )
			{
                // Both MemberAccess nodes are allocated up front, and each takes the next number
                // from the shared PhpAST.mno counter. child is used when the chain ends in a plain
                // name, and mb when a follow expression comes first.
                child = new MemberAccess();
                child._no = ++PhpAST.mno;

                MemberAccess mb = new MemberAccess();
                mb._no = ++PhpAST.mno;

					// A member access needs both a target child and a member child; otherwise null
					// is returned.
					if ((tok.getFirstChild() == null) || (tok.getFirstChild().getNextSibling() == null))
						return null;

                    PhpAST n = tok.getFirstChild();
					PhpAST next = n.getNextSibling();

                    Expression lhe = null;
                    // The target is parsed with a null father, and its _father is reassigned once
                    // the enclosing node exists.
                    lhe = PhpExpression.Parse((PhpExpression)n, lhe);

                    // A plain member name, as in a->b, finishes the access in one step.
                    if (!(next is PhpPrimaryFollowExpression))
                    {
                        ((MemberAccess)child).MemberName = next.getText();
                        ((MemberAccess)child).Target = lhe; lhe._father = (Expression)child;
                        tok.AddSymbol((MemberAccess)child, ((MemberAccess)child).MemberName);
                        child.LinePragma = tok.LinePragma;
                        // The position is narrowed to the member name: Column moves forward by one
                        // and Length becomes the name's length, so member "count" gets Length 5.
                        if (child != null &&
                            child.LinePragma != null &&
                            ((MemberAccess)child).MemberName != null &&
                            ((MemberAccess)child).MemberName.Length > 0
                           )
                        {
                            ((MemberAccess)child).LinePragma.Column += 1;
                            ((MemberAccess)child).LinePragma.Length =
                                ((MemberAccess)child).MemberName.Length;
                        }
                        child._father = father;
                        return child;
                    }
                    else
                    {
                        // The member name comes from the follow's first child, or from that
                        // child's own child when there is one. A "$" whose child text is
                        // "PageLoad" becomes "$PageLoad".
                        if (next.getFirstChild() != null)
                        {
                            mb.MemberName = next.getFirstChild().getText();

                            if (next.getFirstChild().getFirstChild() != null)
                            {
                                mb.MemberName = next.getFirstChild().getFirstChild().getText();
                                if (next.getFirstChild().getFirstChild().getText().Equals("$") &&
                                    next.getFirstChild().getFirstChild().getFirstChild().getText().Equals("PageLoad")
                                   )
                                {
                                    mb.MemberName += next.getFirstChild().getFirstChild().getFirstChild().getText();
                                }
                            }
                            mb.Target = lhe; mb.Target._father = mb;
                            tok.AddSymbol(mb, mb.MemberName);
                            mb.LinePragma = tok.LinePragma;

                            if (mb != null &&
                                mb.LinePragma != null &&
                                mb.MemberName != null &&
                                mb.MemberName.Length > 0
                               )
                            {
                                mb.LinePragma.Column += 1;
                                mb.LinePragma.Length =
                                    mb.MemberName.Length;
                            }
                        }
                        else
                        {
                            // A follow expression without children cannot name a member, so the
                            // whole access yields null.
                            return null;
                        }

                        // Walks the rest of the chain. lhe is the expression built so far, and
                        // each step wraps it as the target of the next invoke, indexer or member.
                        PhpAST m = next;
                        lhe = mb;
                        while (m != null)
                        {
                            if (m is PhpMemberAccessExpr)
                            {
                                // Each nested member-access node holds an optional invoke or
                                // indexer as its first child, applied to lhe, and the next member
                                // as its second child.
                                next = m.getFirstChild().getNextSibling();
                                n = m.getFirstChild();

                                if (n is PhpInvokeExpr)
                                {
                                    // A call is modelled as a MethodInvokeExpr whose Target is a
                                    // MethodRef pointing at lhe, with the _father links set to
                                    // match.
                                    Expression ie = ((PhpInvokeExpr)n).ParseInvoke(lhe);
                                    MethodRef mref = new MethodRef();
                                    lhe._father = mref;
                                    mref._father = ie;
                                    mref.Target = lhe;
                                    ((MethodInvokeExpr)ie).Target = mref;
                                    lhe = ie;
                                }

                                if (n is PhpIndexerExpr)
                                {
                                    IndexerRef ir = ((PhpIndexerExpr)n).ParseIndexerExpr(lhe);
                                    lhe._father = ir;
                                    ir.Target = lhe;
                                    ir.LinePragma = n.LinePragma;
                                    lhe = ir;
                                }


                                MemberAccess lmb = new MemberAccess();
                                lmb._no = ++PhpAST.mno;

                                // A plain name ends the chain here, and the new MemberAccess is
                                // returned at once.
                                if (!(next is PhpPrimaryFollowExpression))
                                {
                                    lmb.MemberName = next.getText();
                                    lmb.Target = lhe; lhe._father = father;
                                    next.AddSymbol(lmb, lmb.MemberName);
                                    lmb.LinePragma = next.LinePragma;
                                    if (lmb != null &&
                                        lmb.LinePragma != null &&
                                        lmb.MemberName != null &&
                                        lmb.MemberName.Length > 0
                                       )
                                    {
                                        lmb.LinePragma.Column += 1;
                                        lmb.LinePragma.Length =
                                            lmb.MemberName.Length;
                                    }

                                    lmb._father = father;
                                    return lmb;
                                }
                                else
                                {
                                    // When the follow's first child is an invoke or indexer, the
                                    // name is taken one level deeper, from its own first child.
                                    if (next.getFirstChild() != null)
                                    {
                                        if (next.getFirstChild() is PhpInvokeExpr || next.getFirstChild() is PhpIndexerExpr)
                                        {
                                            lmb.MemberName = next.getFirstChild().getFirstChild().getText();
                                        }
                                        else
                                        {
                                            lmb.MemberName = next.getFirstChild().getText();
                                        }

                                        lmb.Target = lhe; lmb.Target._father = father; lhe._father = lmb;
                                        next.AddSymbol(lmb, lmb.MemberName);
                                        lmb.LinePragma = next.LinePragma;

                                        if (lmb != null &&
                                            lmb.LinePragma != null &&
                                            lmb.MemberName != null &&
                                            lmb.MemberName.Length > 0
                                           )
                                        {
                                            lmb.LinePragma.Column += 1;
                                            lmb.LinePragma.Length =
                                                lmb.MemberName.Length;
                                        }
                                    }
                                }
                                // The new member becomes the target of the next step, and the walk
                                // continues with the second child.
                                lhe = lmb;
                                m = next;
                            }
                            else
                            {
                                // Reaching a node that is not a member-access ends the walk. An
                                // invoke or indexer wraps lhe; anything else names the
                                // MemberAccess allocated up front.
                                if (m is PhpInvokeExpr)
                                {
                                    child = ((PhpInvokeExpr)m).ParseInvoke(lhe);
                                    child._father = father;
                                    ((MethodInvokeExpr)child).Target._father = child;
                                    m = null;
                                }
                                else
                                {
                                    if (m is PhpIndexerExpr)
                                    {
                                        child = ((PhpIndexerExpr)m).ParseIndexerExpr(lhe);
                                        child._father = father;
                                        ((IndexerRef)child).Target._father = child;
                                        child.LinePragma = m.LinePragma;
                                        m = null;
                                    }
                                    else
                                    {
                                        ((MemberAccess)child).MemberName = m.getText();
                                        ((MemberAccess)child).Target = lhe; lhe._father = child;
                                        child._father = father;
                                        m.AddSymbol((MemberAccess)child, ((MemberAccess)child).MemberName);

                                        // A LinePragma with Column 0 and Length 0 is treated as
                                        // unset and replaced with the position of m.
                                        if (child.LinePragma.Column == 0 && child.LinePragma.Length == 0)
                                        {
                                            child.LinePragma = m.LinePragma;
                                        }

                                        if (child != null &&
                                            child.LinePragma != null &&
                                            ((MemberAccess)child).MemberName != null &&
                                            ((MemberAccess)child).MemberName.Length > 0
                                           )
                                        {
                                            ((MemberAccess)child).LinePragma.Column += 1;
                                            ((MemberAccess)child).LinePragma.Length =
                                                ((MemberAccess)child).MemberName.Length;
                                        }
                                        m = null;
                                    }
                                }
                            }
                        }
                    }
                return child;
			}

			else if (tok is PhpPrimaryFollowExpression)
			{
                // The first child is the base expression. Its sibling is either a further follow
                // chain or the name of a member accessed on the base.
                PhpAST n = tok.getFirstChild();
					if (n is PhpExpression)
					{
						child = PhpExpression.Parse((PhpExpression)n, father);
                        if (child != null)
                            child._father = father;
                        PhpAST nn = n.getNextSibling();

						if (nn is PhpPrimaryFollowExpression)
						{
							child = PhpPrimaryFollowExpression.ParseFollow((PhpPrimaryFollowExpression) nn, child);
						}
                        else
					    {
                            // Any exception while building the member access is logged. child then
                            // keeps whatever it held when the exception was thrown.
                            try
                            {
						        MemberAccess ma = new MemberAccess();
                                ma._no = ++PhpAST.mno;

                                ma.MemberName = nn.getText();
                                // For "$" or "(", the real member name is the text of the first
                                // child.
                                if ((ma.MemberName == "$") || (ma.MemberName == "("))
                                    ma.MemberName = nn.getFirstChild().getText(); 
						        // put class member into symboltable..
                                    ma.Target = child;

                                    child._father = ma; 
							        tok.AddSymbol(ma, ma.MemberName);

						        ma.LinePragma = nn.LinePragma;

                                child = ma;
                            }
                            catch (Exception e)
                            {
                                Log.Write(e.ToString());
                            }
					    }
					}

                    if (child != null)
                    {
                        // The token takes the child's position, and the child gets that same
                        // position back. The LinePragma assignment at the end of Parse therefore
                        // leaves the child's own position in place.
                        tok.LinePragma = child.LinePragma;
                        child._father = father;
                        child.LinePragma = tok.LinePragma;
                    }
			}

            else 
            {

                // For other node classes, Parse moves on to the first child. A child that is not a
                // PhpExpression fails the cast, and the result is null.
                PhpAST leftHandExpr = tok.getFirstChild();

                if (leftHandExpr != null)
                {
                    try
                    {
                        PhpExpression lookSwitch = (PhpExpression)leftHandExpr;
                        return PhpExpression.Parse(lookSwitch, father);
                    }
                    catch (Exception) { }
                }
			}

            // Branches that did not return early end here. They link the result to the caller's
            // father and override its LinePragma with the token's.
            if (child != null)
            {
                child._father = father;
                child.LinePragma = tok.LinePragma;
            }

            return child;
		}
	}
}
