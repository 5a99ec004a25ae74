/*
 * Converts Java parse-tree nodes for expressions and type references into the Belvelio Dom
 * expression graph. JavaExpression.Parse is the dispatcher: it picks a handler by the node's
 * runtime class, and each typed node's GetGraph builds a Dom object and parses its children with
 * that new object as father, so the graph is rebuilt top-down with _father links. After the main
 * node is built, Parse applies a follow expression found in the next sibling (member access and
 * the like) and a trailing ++ or -- on a member access. JavaTypeRef maps type nodes to TypeRef,
 * including built-in type names and array ranks, and JavaQualIdent flattens dotted names into one
 * string.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

namespace Belvelio.JavaParserToDom
{
	/// <summary>
	/// Container node only; it is never converted itself, so GetGraph(father) throws.
	/// </summary>
	public class JavaExpressions : JavaAST, IExpressions
	{
		public JavaExpressions( antlr.BaseAST tok) : base( tok)
		{
			
		}

		#region IGraph member

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException( "Code should never call GetGraph() on Expressions");			
		}
		#endregion

	}

	/// <summary>
	/// Base for every expression node; the typed subclasses override GetGraph(father) and first
	/// call the two-argument GetGraph below.
	/// </summary>
	public class JavaExpression : JavaAST, Belvelio.ParserToDom.IExpression
	{
		/// <summary>
		/// Set by GetGraph(graph, father) to the Dom parent passed in.
		/// </summary>
		public CSharpGraph _father;

        public JavaExpression(antlr.BaseAST tok) : base(tok) { }

        #region IGraph member

        /// <summary>
        /// Plain JavaExpression nodes are converted through Parse, not directly, so this overload
        /// throws.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            throw new MethodAccessException("Code should never call GetGraph() on Expression");
        }
        #endregion

        /// <summary>
        /// Each subclass calls this first with its freshly created Dom object. It returns null, so
        /// callers keep and return their own graph object instead of this result.
        /// </summary>
        public virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            _father = father;
            return null;
        }

        /// <summary>
        /// Returns null for a null node. The branches are tested in order and the first match wins.
        /// Most branches leave g as the built node, and the shared tail below then attaches follow
        /// expressions and sets father and line information.
        /// </summary>
        public static Expression Parse(JavaExpression tok, CSharpGraph father)
        {
            if (tok == null)
                return null;
            Expression g = null;
            
            // Unchecked and checked wrappers add no Dom node: their single child is parsed in
            // their place with the same father.
            if (tok is JavaUncheckedExpr)
                g = Parse((JavaExpression)tok.getFirstChild(), father);
            else if (tok is JavaCheckedExpr)
                g = Parse((JavaExpression)tok.getFirstChild(), father);
            else if (tok is JavaAssignExpr)
                g = (AssignExpr)((JavaAssignExpr)tok).GetGraph(father);
            else if (tok is JavaUnaryExpr)
                g = (UnaryExpr)((JavaUnaryExpr)tok).GetGraph(father);
            else if (tok is JavaBinaryExpr)
                g = (BinaryExpr)((JavaBinaryExpr)tok).GetGraph(father);
            else if (tok is JavaTernaryExpr)
                g = (TernaryExpr)((JavaTernaryExpr)tok).GetGraph(father);
            else if (tok is JavaCastExpr)
                g = (CastExpr)((JavaCastExpr)tok).GetGraph(father);
            else if (tok is JavaSubExpr)
                g = (SubExpr)((JavaSubExpr)tok).GetGraph(father);
            else if (tok is JavaPostfixExpr)
                g = (PostfixExpr)((JavaPostfixExpr)tok).GetGraph(father);
            else if (tok is JavaPrimaryExpression)
                g = JavaPrimaryExpression.ParsePrimaryExpr((JavaPrimaryExpression)tok, father);
            else if (tok is JavaInvokeExpr)
            {
                // The first child of an invoke is the invoked target. Only IDENT or DOT targets
                // are handled; for any other target g stays null. The target is parsed first and
                // ParseInvoke then wraps it as the callee.
                JavaExpression prevJavaExpr = tok.getFirstChild() as JavaExpression;
                if (prevJavaExpr != null)
                {
                    if (prevJavaExpr.Type == JavaAstTypes.IDENT)
                    {
                        g = Parse(prevJavaExpr, father);
                        g = ((JavaInvokeExpr)tok).ParseInvoke(g);
                    }
                    else if (prevJavaExpr.Type == JavaAstTypes.DOT)
                    {
                        g = Parse(prevJavaExpr, father);
                        g = ((JavaInvokeExpr)tok).ParseInvoke(g);
                    }
                }
            }
            else if (tok is JavaQualIdent)
            {
                // QualIdent has == 2 childs
                JavaExpression child1 = (JavaExpression)tok.getFirstChild();
                // The left side is parsed first, so g already holds it when the second child is
                // applied to it below.
                g = Parse(child1, father);
                JavaAST child2 = child1.getNextSibling() as JavaAST;
                if (child2 != null)
                {
                    if (child2.Type == JavaAstTypes.IDENT)
                    {
                        // This branch is only reached when tok is a JavaQualIdent, so the
                        // condition holds every time and any IDENT second child is rewrapped as a
                        // member access.
                        if (tok.Type == JavaAstTypes.IDENT ||
                            tok is JavaQualIdent ||
                            tok is JavaThisRefExpr ||
                            tok is JavaBaseRefExpr ||
                            tok is JavaInvokeExpr)
                        {   // NOTE!! invoke will contain a parameter list - use the next value - '('
                            // The new node wraps the same underlying token, so its text and type
                            // match the original IDENT.
                            child2 = new JavaMemberAccessExpr(child2._tok);
                        }
                    }
                }
                // The left side g built above is passed in the father position so this-ref,
                // base-ref or follow nodes apply to it; object creation is built on its own with
                // the outer father.
                if (child2 is JavaThisRefExpr)
                    g = Parse((JavaThisRefExpr)child2, g);
                else if (child2 is JavaBaseRefExpr)
                    g = Parse((JavaBaseRefExpr)child2, g);
                else if (child2 is JavaObjectCreateExpr)
                    g = (ObjectCreateExpr)((JavaObjectCreateExpr)child2).GetGraph(father);
                else	// should be a JavaPrimaryFollowExpression like: invoke, indexer, member access...
                    g = JavaPrimaryFollowExpression.ParseFollow((JavaPrimaryFollowExpression)child2, g);
            }
            else if (tok is JavaIndexerExpr)
            {	// some cases this expression doesn't have a "father", at least JavaPrimaryExpression in any case
                // The indexer is parsed without a father, and the father is then assigned directly
                // on the result.
                g = ((JavaIndexerExpr)tok).ParseIndexerExpr(null);
                g._father = father;
            }
            else if (!(tok is JavaPrimaryFollowExpression))	// never parse this expression alone - wait for the complete
            {
                // Unmatched non-follow nodes act as wrappers: the first child is parsed and
                // returned directly, so the sibling follow handling below is skipped. If that
                // child is not a JavaExpression the cast throws, the exception is swallowed and g
                // stays null. A follow expression reached alone also leaves g null, because it is
                // applied only from its predecessor.
                JavaAST firstChild = tok.getFirstChild() as JavaAST;
                // go to child & find closer expression? perhaps: ( AssignExpr )
                if (firstChild != null)
                {
                    try
                    {
                        JavaExpression expression = (JavaExpression)firstChild;
                        return Parse(expression, father);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // make the follow expression access: obj.member[indx] or obj.method()
            JavaAST nextSibling = tok.getNextSibling() as JavaAST;
            // Invoke and indexer siblings are left out here because their own branches above reach
            // their target. Example: for obj.member the node obj has a member-access sibling, and
            // ParseFollow wraps the obj graph in it.
            if (nextSibling != null 
                && nextSibling is JavaPrimaryFollowExpression 
                && !(nextSibling is JavaInvokeExpr) 
                && !(nextSibling is JavaIndexerExpr))
            {
                g = JavaPrimaryFollowExpression.ParseFollow((JavaPrimaryFollowExpression)nextSibling, g);

                // The wrapper takes father and line information from tok, the start of the chain.
                if (g != null)
                {
                    g._father = father;
                    g.LinePragma = tok.LinePragma;
                }

                // CHECK for POSTFIX operator?!
                JavaAST nextNextSibling = nextSibling.getNextSibling();
                // Handles a.b++ and a.b--: when the node after the follow is INC or DEC and g is a
                // MemberAccess, a postfix node built from that operator token wraps the access.
                // The access is reparented to the postfix node, which takes the operator's line
                // and is returned at once.
                if (nextNextSibling != null
                    && (nextNextSibling.Type == JavaAstTypes.INC || nextNextSibling.Type == JavaAstTypes.DEC)
                    && g is MemberAccess)
                {
                    MemberAccess membAcc = (MemberAccess)g; 
                    g = new JavaPostfixExpr( nextNextSibling._tok).ParsePostfixExpr(g);
                    membAcc._father = g;
                    g._father = father;
                    g.LinePragma = nextNextSibling.LinePragma;
                    return g;
                }
            }

            // Father and line are set last so they also cover results from the type-specific
            // GetGraph branches.
            if (g != null)
            {
                g._father = father;
                g.LinePragma = tok.LinePragma;
            }

            return g;
        }
	}

    //- ASSIGN
    public class JavaAssignExpr : JavaExpression, IAssignExpr
    {
        public JavaAssignExpr(antlr.BaseAST tok) : base(tok) { }

        #region IGraph member

        /// <summary>
        /// Creates the Dom node and fills it through the overload below.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            AssignExpr graph = new AssignExpr();
            return GetGraph(graph, father);
        }

        public AssignExpr GetGraph(AssignExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // The operator comes from the node's own text, for example "=" or "+=".
            graph.Operator = AssignExpr.OperatorFromString(getText());

            // The first child is the left operand and its next sibling is the right. Each is
            // parsed with the assignment as father.
            JavaAST leftExpr = getFirstChild() as JavaAST;
            if (leftExpr is JavaExpression)
            {
                graph.Left = JavaExpression.Parse((JavaExpression)leftExpr, graph);
            }

            JavaAST rightExpr = leftExpr.getNextSibling() as JavaAST;
            if (rightExpr != null && rightExpr is JavaExpression)
            {
                graph.Right = JavaExpression.Parse((JavaExpression)rightExpr, graph);
            }
            return graph;
        }
        #endregion

    }
    //- UNARY
    public class JavaUnaryExpr : JavaExpression, IUnaryExpr
    {
        public JavaUnaryExpr(antlr.BaseAST tok) : base(tok) { }

        #region IGraph member

        /// <summary>
        /// Creates the Dom node and fills it through the overload below.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            UnaryExpr graph = new UnaryExpr();
            return GetGraph(graph, father);
        }

        public UnaryExpr GetGraph(UnaryExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            graph.Operator = UnaryExpr.OperatorFromString( getText());
            // Children are scanned until the first JavaExpression, which becomes the single
            // operand. Any other children are skipped, and if there is no expression child, Right
            // stays unset.
            JavaAST temp = this.getFirstChild() as JavaAST;
            while(temp != null)
            {	// find an associated Expression
                if (temp is JavaExpression)
                {
                    JavaExpression javaExprTmp = temp as JavaExpression;
                    graph.Right = JavaExpression.Parse(javaExprTmp, graph);
                    break;
                }
                temp = temp.getNextSibling() as JavaAST;
            }
            return graph;
        }
        #endregion
    }
    //- BINARY
    public class JavaBinaryExpr : JavaExpression, IBinaryExpr
    {
        public JavaBinaryExpr(antlr.BaseAST tok) : base(tok) { }

        #region IGraph member

        /// <summary>
        /// Creates the Dom node and fills it through the overload below.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            BinaryExpr graph = new BinaryExpr();
            return GetGraph(graph, father);
        }

        public BinaryExpr GetGraph(BinaryExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // The operator is taken from the node text; the operands are the first child and its
            // next sibling, the same layout as an assignment.
            graph.Operator = BinaryExpr.OperatorFromString(getText());

            JavaAST leftExpr = this.getFirstChild() as JavaAST;
            if (leftExpr is JavaExpression)
            {
                graph.Left = JavaExpression.Parse((JavaExpression)leftExpr, graph);
            }

            JavaAST rightExpr = leftExpr.getNextSibling() as JavaAST;
            if (rightExpr != null && rightExpr is JavaExpression)
            {
                graph.Right = JavaExpression.Parse((JavaExpression)rightExpr, graph);
            }
            return graph;
        }
        #endregion
    }
    //- TERNARY
    public class JavaTernaryExpr : JavaExpression, ITernaryExpr
    {
        public JavaTernaryExpr(antlr.BaseAST tok) : base(tok) { }

        #region IGraph member

        public override IGraph GetGraph(CSharpGraph father)
        {
            TernaryExpr graph = new TernaryExpr();
            return GetGraph(graph, father);
        }

        /// <summary>
        /// Fills the node in place and returns the same object.
        /// </summary>
        public TernaryExpr GetGraph(TernaryExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // The first expression child is the test and its next two siblings are the true and
            // false branches. If the sibling after the test is not an expression, both branches
            // stay unset. The loop stops after the first expression child either way.
            JavaAST test = this.getFirstChild() as JavaAST;    
            while (test != null)
            {	// find an associated Expression
                if (test is JavaExpression)
                {
                    JavaExpression javaExprTmp = test as JavaExpression;
                    graph.Test = JavaExpression.Parse(javaExprTmp, graph);
                    
                    JavaAST trueValue = test.getNextSibling() as JavaAST;
                    if (trueValue != null && trueValue is JavaExpression)
                    {
                        JavaExpression javaExprTmp2 = trueValue as JavaExpression;
                        graph.True = JavaExpression.Parse(javaExprTmp2, graph);

                        JavaAST falseValue = trueValue.getNextSibling() as JavaAST;
                        if (falseValue != null && falseValue is JavaExpression)
                        {
                            JavaExpression javaExprTmp3 = falseValue as JavaExpression;
                            graph.False = JavaExpression.Parse(javaExprTmp3, graph);
                        }

                    }
                    break;
                }
                test = test.getNextSibling() as JavaAST;
            }
            return graph;
        }
        #endregion
    }
    
    //- CastExpression
    public class JavaCastExpr : JavaExpression, ICastExpr
    {
        public JavaCastExpr(antlr.BaseAST tok) : base(tok) { }

        #region IGraph member

        /// <summary>
        /// Creates the Dom node and fills it through the overload below.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            CastExpr graph = new CastExpr();
            return GetGraph(graph, father);
        }

        public CastExpr GetGraph(CastExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // A TYPE child sets the target type. A sub-expression child supplies the operand from
            // its inner first child, without a SubExpr node. A member access after an operand
            // wraps that operand, so (Foo)(x).y ends with a MemberAccess over x. Any other
            // expression child becomes the operand and ends the scan.
            JavaAST temp = getFirstChild() as JavaAST;  
            while (temp != null)
            {
                if (temp.Type == JavaAstTypes.TYPE)
                {
                    graph.TargetType = (TypeRef)((JavaTypeRef)temp).GetGraph(graph);
                    temp = temp.getNextSibling() as JavaAST;  
                    continue;
                }
                else if (temp is JavaSubExpr)
                {
                    graph.Expression = JavaExpression.Parse((JavaExpression)temp.getFirstChild(), graph);
                    temp = temp.getNextSibling() as JavaAST;  
                    continue;
                }
                else if ((graph.Expression != null) && (temp is JavaMemberAccessExpr))
                {
                    // ParseMemberAccess leaves the father of the new wrapper to the caller, so it
                    // is set to the cast on the next line.
                    graph.Expression = ((JavaMemberAccessExpr)temp).ParseMemberAccess(graph.Expression);
                    graph.Expression._father = graph;
                }
                else if (temp is JavaExpression)
                {
                    graph.Expression = JavaExpression.Parse((JavaExpression)temp, graph);
                    break;
                }

                temp = temp.getNextSibling() as JavaAST;  
            }
            return graph;
        }
        #endregion
    }
    //- SubExpression
    public class JavaSubExpr : JavaExpression, ISubExpr
    {
        public JavaSubExpr(antlr.BaseAST tok) : base(tok) { }

        #region IGraph member

        /// <summary>
        /// Creates the Dom node and fills it through the overload below.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            SubExpr graph = new SubExpr();
            return GetGraph(graph, father);
        }

        public SubExpr GetGraph(SubExpr graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // The parenthesised node is kept as a SubExpr and its first child is parsed as the
            // inner expression.
            JavaAST expr = getFirstChild() as JavaAST;  
            if (expr is JavaExpression)
            {
                graph.Expression = JavaExpression.Parse((JavaExpression)expr, graph);
            }

            return graph;
        }
        #endregion
    }

	public class JavaTypeRef : JavaExpression, ITypeRef
	{
        public JavaTypeRef(antlr.BaseAST tok) : base(tok) { }

        #region IGraph member

        /// <summary>
        /// Creates the Dom node and fills it through the overload below.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            TypeRef graph = new TypeRef();
            return GetGraph(graph, father);
        }

        public TypeRef GetGraph(TypeRef graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // With no children, the node itself is the type, a leaf, and the step at the end of
            // the loop stops after it. With children, the first child and all its siblings are
            // scanned.
            JavaAST typeDefinition = getFirstChild() as JavaAST;  
            if (typeDefinition == null)
            {
                typeDefinition = this;
            }
            
            while (typeDefinition!= null)
            {
                // Siblings of the first child are scanned too, so a later identifier or dotted
                // name overwrites TypeName; a leaf type node is scanned alone.
                if (typeDefinition.Type == JavaAstTypes.IDENT)
                {
                    //- the TypeName for a non-primitive type is: dont care about its 
                    // "declaration space" - normal, annonymous
                    graph.TypeName = typeDefinition.getText();
                }
                // per example: System.xml.Whatever a, b;
                else if (typeDefinition.Type == JavaAstTypes.DOT)
                {
                    // A dotted type name is flattened by wrapping the same token as a qualified
                    // identifier, for example System.xml.Whatever.
                    graph.TypeName = JavaQualIdent.GetFullName(new JavaQualIdent( typeDefinition._tok) );
                }

                //Types workaround
                if (typeDefinition.getText() == "String")
                {
                    // Renames common Java type words and retags the parse node itself with the
                    // matching LITERAL type, so later passes over the same node see the change.
                    // Only boolean and character get new text, becoming bool and char; String, int
                    // and byte keep their text and change only their type.
                    typeDefinition.setText("String");
                    typeDefinition.Type = JavaAstTypes.LITERAL_String;
                }
                if (typeDefinition.getText() == "int")
                {
                    typeDefinition.setText("int");
                    typeDefinition.Type = JavaAstTypes.LITERAL_int;
                }
                if (typeDefinition.getText() == "boolean")
                {
                    typeDefinition.setText("bool");
                    typeDefinition.Type = JavaAstTypes.LITERAL_boolean;
                }
                if (typeDefinition.getText() == "character")
                {
                    typeDefinition.setText("char");
                    typeDefinition.Type = JavaAstTypes.LITERAL_char;
                }
                if (typeDefinition.getText() == "byte")
                {
                    typeDefinition.setText("byte");
                    typeDefinition.Type = JavaAstTypes.LITERAL_byte;
                }

                // Built in value types are treated as System.Value[]
                if (typeDefinition.Type == JavaAstTypes.LITERAL_String ||
                    typeDefinition.Type == JavaAstTypes.LITERAL_bool ||
                    typeDefinition.Type == JavaAstTypes.LITERAL_boolean ||
                    typeDefinition.Type == JavaAstTypes.LITERAL_byte ||
                    typeDefinition.Type == JavaAstTypes.LITERAL_char ||
                    typeDefinition.Type == JavaAstTypes.LITERAL_double ||
                    typeDefinition.Type == JavaAstTypes.LITERAL_float ||
                    typeDefinition.Type == JavaAstTypes.LITERAL_int ||
                    typeDefinition.Type == JavaAstTypes.LITERAL_long ||
                    typeDefinition.Type == JavaAstTypes.LITERAL_short ||
                    ((typeDefinition.Type == JavaAstTypes.IDENT)
                        && typeDefinition.getText() == "string"))
                {
                    // clean qualified- if we have a primitive type it can't be a qualified named type
                    graph.TypeName = typeDefinition.getText();

                    // add the built in type entrance to the "rootScope"
                    graph.Definition = AddBuiltInDefinition(graph.TypeName);

                }
                else if (typeDefinition.Type == JavaAstTypes.ARRAY_DECLARATOR)
                {
                    // Every array declarator adds one rank of one dimension, so int[][] written as
                    // nested declarators adds two ranks. The scan then descends into the
                    // declarator's first child instead of moving to its sibling.
                    RankSpecifier rs = new RankSpecifier();
                    //2.2.04 - all array declaration are treated as single dimension arrays object[]
                    rs.Dimensions = 1;
                    rs._father = graph;
                    graph.ArrayRanks.Add(rs);

                    typeDefinition = typeDefinition.getFirstChild() as JavaAST;  
                    continue;
                }


                // The leaf case compares against this so the scan stops instead of walking the
                // node's own siblings.
                typeDefinition = (typeDefinition == this) ? null : typeDefinition.getNextSibling() as JavaAST;
            }

            // Use the current Scope to add a reference to the Type into the current scope
            AddSymbol(graph, graph.TypeName);

            // AddSymbol above receives the final TypeName, after any built-in renaming.
            return graph;
        }
        #endregion
    }



	public class JavaQualIdent : JavaExpression, IQualIdent
	{
        public JavaQualIdent(antlr.BaseAST tok) : base(tok) { }

        /// <summary>
        /// Starts from the first child with an empty name, so the root node's own text is never
        /// included.
        /// </summary>
        public static string GetFullName(JavaQualIdent qiTok)
		{
			return ConcatName(qiTok.getFirstChild(), "");
		}

        /// <summary>
        /// Walks the tree depth-first: the node first, then its children, then its siblings. It
        /// appends IDENT and STRING_LITERAL texts joined by dots, while other nodes such as DOT add
        /// nothing but are still walked through. Example: a root whose first child is DOT(System,
        /// xml) followed by the sibling Whatever yields System, then xml, then Whatever, giving
        /// System.xml.Whatever.
        /// </summary>
        private static string ConcatName(JavaAST token, string name)
        {
            string sep = ".";

            if (token == null)
                return name;

            if (token.Type == JavaAstTypes.IDENT ||
                token.Type == JavaAstTypes.STRING_LITERAL)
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

    /// <summary>
    /// Node type numbers produced by the Java grammar.
    /// </summary>
    internal static class JavaAstTypes
    {
        /// <summary>
        /// Compared against JavaAST.Type throughout both converters; each value must equal the
        /// number the grammar gives that node kind, or the branches testing it stop matching.
        /// </summary>
        public const int COMMENT = 0;
        public const int SLIST = 7;
        public const int TYPE = 13;
        public const int ARRAY_DECLARATOR = 17;
        public const int PARAMETER_DEF = 21;
        public const int IDENT = 68;
        public const int DOT = 69;
        public const int LITERAL_bool = 78;
        public const int LITERAL_boolean = 79;
        public const int LITERAL_byte = 80;
        public const int LITERAL_char = 81;
        public const int LITERAL_short = 82;
        public const int LITERAL_int = 83;
        public const int LITERAL_float = 84;
        public const int LITERAL_long = 85;
        public const int LITERAL_double = 86;
        public const int STRING_LITERAL = 87;
        public const int LITERAL_finally = 125;
        public const int LITERAL_catch = 126;
        public const int INC = 152;
        public const int DEC = 153;
        /// <summary>
        /// JavaTypeRef assigns this to String type nodes so they take the built-in type path.
        /// </summary>
        public const int LITERAL_String = 162;
    }
}
