/*
 * Converts the Objective-C parser's ANTLR expression nodes into Belvelio.Dom expression graph
 * nodes. The static Parse method is the entry point. It checks the runtime class of a node, hands
 * the construct to that class's GetGraph builder or to a helper, and then links the result to its
 * parent graph and copies the source position. Each builder creates its Dom node and calls the
 * base two-argument GetGraph. It then calls Parse on its child nodes, passing the new node as
 * father, so the Dom tree is built top-down with parent links set as it grows. Type references,
 * qualified names, declared parameters and call arguments have their own builders, which also pass
 * names to AddSymbol or AddDefinition.
 */
#region Usings

using System;

using antlr;
using antlr.debug;

using Belvelio.ParserToDom;
using Belvelio.Dom;

#endregion

namespace Belvelio.ObjectiveCParserToDom
{
    /// <summary>
    /// Shared base for expression nodes. Instances are ANTLR AST nodes, so children and siblings
    /// are read through getFirstChild and getNextSibling. Those return ObjectiveCAST, so the code
    /// casts them to ObjectiveCExpression where an expression is expected.
    /// </summary>
    public class ObjectiveCExpression : ObjectiveCAST, Belvelio.ParserToDom.IExpression
    {
        /// <summary>
        /// Parent graph recorded by the two-argument GetGraph. Dom results of Parse carry their own
        /// _father, which is set separately.
        /// </summary>
        public CSharpGraph _father;
        #region Constructors
		
        public ObjectiveCExpression(antlr.BaseAST tok)
            : base(tok)
        {
        }
		
        #endregion
		
        #region IGraphBuilder Members
		
        /// <summary>
        /// A plain expression node cannot build a graph on its own. Callers must go through Parse
        /// or a subclass override, and reaching this overload throws MethodAccessException.
        /// </summary>
        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            throw new MethodAccessException("Code should never call GetGraph() on Expression");
        }
		
        public virtual Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.IGraph graph, CSharpGraph father)
        {
            // Runs the shared base-class setup for the given graph, then records the father. The
            // derived builders call this first, ignore its null return and return their own typed
            // graph.
            base.GetGraph(graph, father);
            _father = father;
            return null;
        }
		
        #endregion

        /// <summary>
        /// Returns null for a null node and for node shapes that no branch builds. Otherwise the
        /// result normally leaves with _father set to father and LinePragma copied from the
        /// matching node.
        /// </summary>
        public static Expression Parse(ObjectiveCExpression tok, CSharpGraph father)
        {
            if (tok == null)
                return null;
            Expression result = null;

            // Checked and unchecked wrappers are dropped, so the Dom receives only the wrapped
            // expression from the first child.
            if (tok is ObjectiveCUncheckedExpr)
            {
                result = Parse((ObjectiveCExpression)tok.getFirstChild(), father);
            }
            else if (tok is ObjectiveCCheckedExpr)
            {
                result = Parse((ObjectiveCExpression)tok.getFirstChild(), father);
            }
            else if (tok is ObjectiveCAssignExpr)
            {
                // Each typed node builds its own Dom node through GetGraph(father). The cast
                // states the expected Dom type and throws if the builder returns something else.
                result = (Expression)((ObjectiveCAssignExpr)tok).GetGraph(father);
            }
            else if (tok is ObjectiveCUnaryExpr)
            {
                result = (UnaryExpr)((ObjectiveCUnaryExpr)tok).GetGraph(father);
            }
            else if (tok is ObjectiveCBinaryExpr)
            {
                result = (BinaryExpr)((ObjectiveCBinaryExpr)tok).GetGraph(father);
            }
            else if (tok is ObjectiveCTernaryExpr)
            {
                result = (TernaryExpr)((ObjectiveCTernaryExpr)tok).GetGraph(father);
            }
            else if (tok is ObjectiveCCastExpr)
            {
                result = (CastExpr)((ObjectiveCCastExpr)tok).GetGraph(father);
            }
            else if (tok is ObjectiveCSubExpr)
            {
                result = (SubExpr)((ObjectiveCSubExpr)tok).GetGraph(father);
            }
            else if (tok is ObjectiveCPostfixExpr)
            {
                result = (PostfixExpr)((ObjectiveCPostfixExpr)tok).GetGraph(father);
            }
            else if (tok is ObjectiveCPrimaryExpression)
            {
                result = ObjectiveCPrimaryExpression.ParsePrimaryExpr(tok, father);
            }
            else if (tok is ObjectiveCInvokeExpr)
            {
                // An invocation is built only when its callee, the first child, is a plain name or
                // a qualified identifier; any other callee leaves result null. The callee is
                // parsed first and then passed to ParseInvoke, which builds the call around it.
                ObjectiveCExpression expr = (tok.getFirstChild() as ObjectiveCExpression);
                if (expr != null)
                {
                    if (expr.Type == ObjectiveCTokenTypes.String)
                    {
                        result = Parse(expr, father);
                        result = ((ObjectiveCInvokeExpr)tok).ParseInvoke(result);
                    }
                    else if (expr.Type == ObjectiveCTokenTypes.PrimaryExpressionQualIdent)
                    {
                        result = Parse(expr, father);
                        result = ((ObjectiveCInvokeExpr)tok).ParseInvoke(result);
                    }
                }
            }
            else if (tok is ObjectiveCQualIdent)
            {
                // The first child of a qualified identifier is the target. When that child is an
                // AtThis node, the target becomes that node's own first child, and the follow is
                // the AtThis node's next sibling. In every other case, the follow is the next
                // sibling of the first child.
                ObjectiveCAST child = tok.getFirstChild(), follow = null;
                if (child.Type == ObjectiveCTokenTypes.AtThis)
                {
                    follow = child.getNextSibling();
                    child = child.getFirstChild();
                    result = Parse((ObjectiveCExpression)child, father);
                }
                else
                {
                    result = Parse((ObjectiveCExpression)child, father);
                    follow = child.getNextSibling();
                }

                // Inside this branch tok is always an ObjectiveCQualIdent, so the inner condition
                // holds. A plain-name follow is therefore always rewrapped as a member access
                // built on the same token.
                if (follow != null && follow.Type == ObjectiveCTokenTypes.String)
                {
                    if (tok.Type == ObjectiveCTokenTypes.String ||
                        tok is ObjectiveCQualIdent ||
                        tok is ObjectiveCThisRefExpr ||
                        tok is ObjectiveCBaseRefExpr ||
                        tok is ObjectiveCInvokeExpr)
                    {
                        follow = new ObjectiveCMemberAccessExpr(follow._tok);
                    }
                }

                // The follow decides the final shape. This and base references go to Parse
                // overloads that take the target, and object creation replaces the target
                // entirely. Anything else is cast to a follow expression and chained onto the
                // target.
                if (follow is ObjectiveCThisRefExpr)
                {
                    result = Parse((ObjectiveCThisRefExpr)follow, result);
                }
                else if (follow is ObjectiveCBaseRefExpr)
                {
                    result = Parse((ObjectiveCBaseRefExpr)follow, result);
                }
                else if (follow is ObjectiveCObjectCreateExpr)
                {
                    result = (ObjectCreateExpr)((ObjectiveCObjectCreateExpr)follow).GetGraph(father);
                }
                else
                {
                    result = ObjectiveCPrimaryFollowExpression.ParseFollow((ObjectiveCPrimaryFollowExpression)follow, result);
                }
            }
            else if (tok is ObjectiveCIndexerExpr)
            {
                // Indexer nodes are parsed here with no prior target, so the father link is set
                // directly afterwards.
                result = ((ObjectiveCIndexerExpr)tok).ParseIndexerExpr(null);
                result._father = father;
            }
            else if (!(tok is ObjectiveCPrimaryFollowExpression))
            {
                // Any other non-follow node is treated as a wrapper: its first child is parsed in
                // its place and returned at once. If the cast or that recursive parse throws, the
                // exception is swallowed and processing continues with result still null.
                ObjectiveCAST child = tok.getFirstChild();
                if (child != null)
                {
                    try
                    {
                        ObjectiveCExpression expr = (ObjectiveCExpression)child;
                        return Parse(expr, father);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // A member-style follow that sits next to tok is chained onto the result built so far.
            // Invocation and indexer siblings are excluded from this chaining.
            ObjectiveCAST follow1 = tok.getNextSibling();
            if (follow1 != null && follow1 is ObjectiveCPrimaryFollowExpression &&
                !(follow1 is ObjectiveCInvokeExpr) && !(follow1 is ObjectiveCIndexerExpr))
            {
                result = ObjectiveCPrimaryFollowExpression.ParseFollow((ObjectiveCPrimaryFollowExpression)follow1, result);
                if (result != null)
                {
                    result._father = father;
                    // The chained node takes tok's position rather than the follow's position.
                    result.LinePragma = tok.LinePragma;
                }

                // example: getCode().getChars()++
                ObjectiveCAST postfix = follow1.getNextSibling();
                // A following increment or decrement wraps the member access, as in
                // getCode().getChars()++. The member access is then parented to the postfix node,
                // the postfix node to father, and the method returns early.
                if (postfix != null && (postfix.Type == ObjectiveCTokenTypes.UnaryExpression ||
                    postfix.Type == ObjectiveCTokenTypes.UnaryExpression_Pre) && result is MemberAccess)
                {
                    // The member access is kept so that its father can be reset to the new postfix
                    // node once that node exists.
                    MemberAccess member = (MemberAccess)result;
                    ObjectiveCPostfixExpr pfe = new ObjectiveCPostfixExpr(postfix._tok);
                    result = pfe.ParsePostfixExpr(result);
                    result._father = father;
                    member._father = result;
                    result.LinePragma = postfix.LinePragma;
                    return result;
                }
            }

            // Final link-up for every branch that reaches this point, including the chained
            // follow. The result points at the caller's father, not at any nested builder it
            // passed through.
            if (result != null)
            {
                result._father = father;
                result.LinePragma = tok.LinePragma;
            }
            return result;
        }
    }
	
    /// <summary>
    /// Builds an AssignExpr. The operator comes from the node's own text, the left operand from the
    /// first child and the right operand from that child's next sibling.
    /// </summary>
    public class ObjectiveCAssignExpr : ObjectiveCExpression, IAssignExpr
    {
        public ObjectiveCAssignExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }
		
        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            Belvelio.Dom.AssignExpr graph = new Belvelio.Dom.AssignExpr();
            return GetGraph(graph, father);
        }
		
        public Belvelio.Dom.AssignExpr GetGraph(Belvelio.Dom.AssignExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // The node's own text is the operator spelling, which OperatorFromString maps to the
            // Dom operator value.
            graph.Operator = Belvelio.Dom.AssignExpr.OperatorFromString(this.getText());
			
            //left  side of assignment expression
            ObjectiveCAST child = this.getFirstChild();
            if (child is ObjectiveCExpression)
            {
                // Operands are parsed with the new graph as father, so their _father points at
                // this assignment node.
                graph.Left = ObjectiveCExpression.Parse((ObjectiveCExpression)child, graph);
            }
			
            //right side of assignment expression
            child = child.getNextSibling();
            // If there is no second expression child, Right is left unset and no error is raised.
            if (child != null && child is ObjectiveCExpression)
            {
                graph.Right = ObjectiveCExpression.Parse((ObjectiveCExpression)child, graph);
            }
            return graph;
        }
    }
	
    public class ObjectiveCUnaryExpr : ObjectiveCExpression, IUnaryExpr
    {
        public ObjectiveCUnaryExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }
		
        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            Belvelio.Dom.UnaryExpr graph = new Belvelio.Dom.UnaryExpr();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Keeps one operand, stored in Right: the first expression child. Non-expression children
        /// before it are skipped, and any children after it are ignored.
        /// </summary>
        public Belvelio.Dom.UnaryExpr GetGraph(Belvelio.Dom.UnaryExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // As with assignment, the operator spelling is the node's own text.
            graph.Operator = Belvelio.Dom.UnaryExpr.OperatorFromString(getText());
			
            for (ObjectiveCAST child = this.getFirstChild(); child != null; child = child.getNextSibling())
            {
                if (child is ObjectiveCExpression)
                {
                    graph.Right = ObjectiveCExpression.Parse((ObjectiveCExpression)child, graph);
                    break;
                }
            }
            return graph;
        }
    }
	
    public class ObjectiveCBinaryExpr : ObjectiveCExpression, IBinaryExpr
    {
        public ObjectiveCBinaryExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }
		
        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            Belvelio.Dom.BinaryExpr graph = new Belvelio.Dom.BinaryExpr();
            return GetGraph(graph, father);
        }
		
        /// <summary>
        /// Follows the same pattern as the assignment builder: first child to Left, next sibling to
        /// Right, operator from the node text.
        /// </summary>
        public Belvelio.Dom.BinaryExpr GetGraph(Belvelio.Dom.BinaryExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            graph.Operator = Belvelio.Dom.BinaryExpr.OperatorFromString(getText());
			
            ObjectiveCAST child = this.getFirstChild();
            if (child is ObjectiveCExpression)
            {
                graph.Left = ObjectiveCExpression.Parse((ObjectiveCExpression)child, graph);
            }
			
            child = child.getNextSibling();
            if (child != null && child is ObjectiveCExpression)
            {
                graph.Right = ObjectiveCExpression.Parse((ObjectiveCExpression)child, graph);
            }
            return graph;
        }
    }
	
    public class ObjectiveCTernaryExpr : ObjectiveCExpression, ITernaryExpr
    {
        public ObjectiveCTernaryExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }
		
        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            Belvelio.Dom.TernaryExpr graph = new Belvelio.Dom.TernaryExpr();
            return GetGraph(graph, father);
        }
		
        /// <summary>
        /// Reads the children in order as test, true branch and false branch. Each later part is
        /// read only if the part before it was an expression, so a missing part leaves all later
        /// parts unset.
        /// </summary>
        public Belvelio.Dom.TernaryExpr GetGraph(Belvelio.Dom.TernaryExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            ObjectiveCAST child = this.getFirstChild();
            if (child != null)
            {
                if (child is ObjectiveCExpression)
                {
                    graph.Test = ObjectiveCExpression.Parse((ObjectiveCExpression)child, graph);
                    child = child.getNextSibling();
                    if (child != null && child is ObjectiveCExpression)
                    {
                        graph.True = ObjectiveCExpression.Parse((ObjectiveCExpression)child, graph);
                        child = child.getNextSibling();
                        if (child != null && child is ObjectiveCExpression)
                            graph.False = ObjectiveCExpression.Parse((ObjectiveCExpression)child, graph);
                    }
                }
                child = child.getNextSibling();
            }
            return graph;
        }
    }
	
    public class ObjectiveCCastExpr : ObjectiveCExpression, ICastExpr
    {
        public ObjectiveCCastExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }
		
        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            Belvelio.Dom.CastExpr graph = new Belvelio.Dom.CastExpr();
            return GetGraph(graph, father);
        }
		
        /// <summary>
        /// Scans children until an operand is found. A Type child sets the target type and the scan
        /// goes on. A SubExpr contributes its inner first child, so the parentheses are dropped,
        /// and the scan goes on. A member access that follows an operand is chained onto it and
        /// ends the scan, and any other expression becomes the operand and ends the scan.
        /// </summary>
        public Belvelio.Dom.CastExpr GetGraph(Belvelio.Dom.CastExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
			
            ObjectiveCAST child = this.getFirstChild();
            while (child != null)
            {
                if (child.Type == ObjectiveCTokenTypes.Type)
                {
                    graph.TargetType = (TypeRef)((ObjectiveCTypeRef)child).GetGraph(graph);
                }
                else if (child is ObjectiveCSubExpr) //subexpr in a cast expr
                {
                    graph.Expression = ObjectiveCExpression.Parse((ObjectiveCExpression)child.getFirstChild(), graph);
                }
                else if (graph.Expression != null && child is ObjectiveCMemberAccessExpr)
                {
                    // For a parenthesized operand followed by a member access, the cast's
                    // expression becomes that access on the operand. Its father is set here
                    // because ParseMemberAccess is given no father.
                    graph.Expression = ((ObjectiveCMemberAccessExpr)child).ParseMemberAccess(graph.Expression);
                    graph.Expression._father = graph;
                    break;
                }
                else if (child is ObjectiveCExpression)
                {
                    graph.Expression = ObjectiveCExpression.Parse((ObjectiveCExpression)child, graph);
                    break;
                }
                child = child.getNextSibling();
            }
            return graph;
        }
    }

    public class ObjectiveCSubExpr : ObjectiveCExpression, ISubExpr
    {
        public ObjectiveCSubExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            Belvelio.Dom.SubExpr graph = new Belvelio.Dom.SubExpr();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Only the first child is used, and it becomes the expression held inside the SubExpr.
        /// </summary>
        public Belvelio.Dom.SubExpr GetGraph(Belvelio.Dom.SubExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            ObjectiveCAST child = this.getFirstChild();
            if (child is ObjectiveCExpression)
            {
                graph.Expression = ObjectiveCExpression.Parse((ObjectiveCExpression)child, graph);
            }
            return graph;
        }
    }
	
    public class ObjectiveCTypeRef : ObjectiveCExpression, ITypeRef
    {
        public ObjectiveCTypeRef(antlr.BaseAST tok)
            : base(tok)
        {
        }
		
        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            Belvelio.Dom.TypeRef graph = new Belvelio.Dom.TypeRef();
            return GetGraph(graph, father);
        }
		
        public Belvelio.Dom.TypeRef GetGraph(Belvelio.Dom.TypeRef graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            ObjectiveCAST child = null;
            // A Type node holds the name parts as its children. Any other node is itself the first
            // part, and the scan then continues through its later siblings.
            if (this.Type == ObjectiveCTokenTypes.Type)
                child = this.getFirstChild();
            else
                child = this;

            while (child != null)
            {
                // A plain name sets TypeName from its text, and a qualified identifier sets it to
                // the dotted name from GetFullName. A later part overwrites an earlier one.
                if (child.Type == ObjectiveCTokenTypes.String)
                {
                    graph.TypeName = child.getText();
                }
                else if (child.Type == ObjectiveCTokenTypes.PrimaryExpressionQualIdent)
                {
                    graph.TypeName = ObjectiveCQualIdent.GetFullName(new ObjectiveCQualIdent(child._tok));
                }

                if (child.getText() == "String")
                {
                    child.setText("String");
                    child.Type = ObjectiveCTokenTypes.LITERAL_String;
                }
                if (child.getText() == "int")
                {
                    child.setText("int");
                    child.Type = ObjectiveCTokenTypes.LITERAL_int;
                }
				
				
                // Alternative boolean and character spellings are rewritten in place on the AST
                // token, both text and token type, to bool and char. This lets the built-in check
                // below recognize them, and later readers of this token see the rewritten form.
                if (child.getText() == "boolean" || child.getText() == "BOOL" || child.getText() == "_Bool" || child.getText() == "_bool")
                {
                    child.setText("bool");
                    child.Type = ObjectiveCTokenTypes.LITERAL_bool;
                }
                if (child.getText() == "character")
                {
                    child.setText("char");
                    child.Type = ObjectiveCTokenTypes.LITERAL_char;
                }
                // Built-in types, including a plain name spelled "string", take their name from
                // the possibly rewritten text. AddBuiltInDefinition supplies the definition for
                // them.
                if (child.Type == ObjectiveCTokenTypes.LITERAL_String || child.Type == 110 ||
                    child.Type == ObjectiveCTokenTypes.LITERAL_bool || child.Type == ObjectiveCTokenTypes.LITERAL_byte ||
                    child.Type == ObjectiveCTokenTypes.LITERAL_sbyte || child.Type == 112 ||
                    child.Type == ObjectiveCTokenTypes.LITERAL_int || child.Type == ObjectiveCTokenTypes.LITERAL_long ||
                    child.Type == ObjectiveCTokenTypes.LITERAL_char || child.Type == ObjectiveCTokenTypes.LITERAL_short ||
                    child.Type == ObjectiveCTokenTypes.LITERAL_ushort ||
                    (child.Type == ObjectiveCTokenTypes.String && child.getText() == "string"))
                {
                    graph.TypeName = child.getText();
                    graph.Definition = AddBuiltInDefinition(graph.TypeName);
                }
				
                else if (child.Type == ObjectiveCTokenTypes.STAR) //array
                {
                    // Each STAR adds a one-dimensional rank and then descends into the star's
                    // first child instead of its sibling. A star whose first child is another star
                    // therefore adds two ranks.
                    RankSpecifier rank = new RankSpecifier();
                    rank.Dimensions = 1;
                    rank._father = graph;
                    graph.ArrayRanks.Add(rank);
                    child = child.getFirstChild(); //skip staring
                    continue;
                }
                child = child.getNextSibling();
            }

            // Whatever TypeName holds after the scan is passed to AddSymbol together with the
            // graph.
            AddSymbol(graph, graph.TypeName);
            return graph;
        }
    }
	
    public class ObjectiveCQualIdent : ObjectiveCExpression, IQualIdent
    {
        public ObjectiveCQualIdent(antlr.BaseAST tok)
            : base(tok)
        {
        }
		
        /// <summary>
        /// Joins the name parts found in a pre-order walk that starts at the first child: each
        /// node, then its children, then its later siblings. For a first child a followed by
        /// siblings b and c, all plain names, the result is a.b.c.
        /// </summary>
        public static string GetFullName(ObjectiveCQualIdent qiTok)
        {
            return ConcatName(qiTok.getFirstChild(), "");
        }

        private static string ConcatName(ObjectiveCAST token, string name)
        {
            string sep = ".";
            if (token == null)
                return name;

            // Only plain names and one other numbered token type contribute text; all other nodes
            // are walked through but add nothing. The separator is added only once name is
            // non-empty, so the first part gets no leading dot.
            if (token.Type == ObjectiveCTokenTypes.String ||
                token.Type == 67)
            {
                if (name != string.Empty)
                    name += sep;
                name += token.getText();
            }

            name = ConcatName(token.getFirstChild(), name);
            name = ConcatName(token.getNextSibling(), name);

            return name;
        }
    }
	
    public class ObjectiveCDeclArg : ObjectiveCExpression, IDeclArg
    {
        public ObjectiveCDeclArg(antlr.BaseAST tok)
            : base(tok)
        {
        }
		
        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            Belvelio.Dom.ParamDecl graph = new Belvelio.Dom.ParamDecl();
            return GetGraph(graph, father);
        }
		
        /// <summary>
        /// Each child sets one property of the parameter: a Type child the type, a plain name the
        /// name, ref or out the direction. A modifier list sets either params or the custom
        /// attributes.
        /// </summary>
        public Belvelio.Dom.ParamDecl GetGraph(Belvelio.Dom.ParamDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            ObjectiveCAST child = this.getFirstChild();
			
            while (child != null)
            {
                if (child.Type == ObjectiveCTokenTypes.Type)
                {
                    graph.Type = (TypeRef)((ObjectiveCTypeRef)child).GetGraph(graph);
                }
                else if (child.Type == ObjectiveCTokenTypes.String)
                {
                    graph.Name = child.getText();
                }
                else if (child.Type == ObjectiveCTokenTypes.ArgDeclModifierList)
                {
                    ObjectiveCAST tok = child.getFirstChild();
                    // params is checked only as the first modifier. When it is present, no
                    // attributes are collected from the same list.
                    if (tok != null && tok.getText() == "params")
                        graph.IsParams = true;
                    else
                    {
                        while (tok != null)
                        {
                            if (tok is ObjectiveCCustomAttribute)
                            {
                                CustomAttribute ca = (CustomAttribute)((ObjectiveCCustomAttribute)tok).GetGraph(graph);
                                // Attributes collected on a parameter are given the Empty target.
                                ca.AttributeTarget = AttributeTarget.Empty;
                                graph.CustomAttributes.Add(ca);
                            }
                            tok = tok.getNextSibling();
                        }
                    }
                }
                else if (child.Type == ObjectiveCTokenTypes.LITERAL_ref)
                {
                    graph.Direction = ParamDirection.Ref;
                }
                else if (child.Type == ObjectiveCTokenTypes.LITERAL_out)
                {
                    graph.Direction = ParamDirection.Out;
                }
                child = child.getNextSibling();
            }
            // AddDefinition receives the name and type after all children have been read, so it
            // gets the last values seen.
            AddDefinition(graph, graph.Name, graph.Type);
            return graph;
        }
    }
	
    public class ObjectiveCArg : ObjectiveCExpression, IArg
    {
        public ObjectiveCArg(antlr.BaseAST tok)
            : base(tok)
        {
        }
		
        public override Belvelio.Dom.IGraph GetGraph(CSharpGraph father)
        {
            Belvelio.Dom.Param graph = new Belvelio.Dom.Param();
            return GetGraph(graph, father);
        }
		
        /// <summary>
        /// Only the first expression child becomes the argument's value; later expression children
        /// are ignored.
        /// </summary>
        public Belvelio.Dom.Param GetGraph(Belvelio.Dom.Param graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

		
            ObjectiveCAST child = this.getFirstChild();
            while (child != null)
            {
                if (child.Type == ObjectiveCTokenTypes.LITERAL_ref ||
                    child.Type == ObjectiveCTokenTypes.AtThis)
                {
                    // A ref or AtThis node spelled "&" or "*" marks the argument as passed by
                    // reference. The scan then moves into that node's first child, which is
                    // checked as the value in the same loop pass.
                    if (child.getText() == "&" || child.getText() == "*")
                    {
                        graph.Direction = ParamDirection.Ref;
                        child = child.getFirstChild(); //skip ref or out keyword - we have that inforation
                    }
                }
                if (child is ObjectiveCExpression && graph.Value == null)
                {
                    graph.Value = ObjectiveCExpression.Parse((ObjectiveCExpression)child, graph);
                }
                child = child.getNextSibling();
            }
            // An argument that ends with no value is logged with the invocation's full name and
            // position. This path requires father to be a MethodInvokeExpr, because the cast
            // throws otherwise.
            if (graph.Value == null)
            {
                Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": Testing method variable ("+
                    ((Belvelio.Dom.MethodInvokeExpr)father).FullName + ", " + graph.LinePragma + ").");

            }
                 
            return graph;
        }
    }
}
