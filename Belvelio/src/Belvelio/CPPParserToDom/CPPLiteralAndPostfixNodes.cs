/*
 * Converts parsed C++ AST nodes for object creation, typeof, literals and postfix chains into
 * Belvelio.Dom expression objects. Most node classes override GetGraph(father) to create an empty
 * Dom node and hand it to a typed GetGraph overload. That overload runs base.GetGraph(graph,
 * father), fills fields from the token text or child nodes and, for literals, sets ResultType
 * through AddBuiltInDefinition. Postfix steps (member access, call, increment/decrement, indexing)
 * are built instead through ParseFollow. Each step wraps the expression built so far and passes
 * its result to the next sibling step. The checked, unchecked, primitive-base and array-rank
 * classes only pass their token to the base constructor.
 */
using System;
using System.Collections;
using System.Globalization;
using Belvelio.ParserToDom;
using System.CodeDom;

namespace Belvelio.CPPParserToDom
{
    /// <summary>
    /// ObjectCreateExpr ¬
    ///     : {_tokenSet_3.member(LA(1))}?
    ///     ( nonArrayType (lbTok:LBRACK^ RBRACK)+ ( arrayInitializer )?
    ///     |
    ///     nonArrayType ( lpTok:LPAREN^ argList RPAREN ) ( classBlock )?
    ///     {#objectCreateExpr.SetType(tLPAREN); #objectCreateExpr.setEndLine(getLine()); #objectCreateExpr.setEndColumn(getColumn());}
    ///     )
    ///     | (lb4Tok:LBRACK^ ( nonArrayType )? (LBRACK^ expression RBRACK!)+ (LBRACK^ RBRACK!)* RBRACK!)
    ///
    /// ;
    /// </summary>

    public class CPPObjectCreateExpr : CPPPrimaryExpression, IObjectCreateExpr
    {
        public CPPObjectCreateExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            // Builds into a fresh ObjectCreateExpr; the typed overload below can also fill a Dom
            // node the caller already holds.
            return GetGraph(new Belvelio.Dom.ObjectCreateExpr(), father);
        }

        /// <summary>
        /// Walks the children in order: an argument node fills Parameters, any identifier, type,
        /// qualified name or built-in type node sets CreateType, and a member block sets
        /// AnonymousBody. When several type-like children occur, each one overwrites CreateType, so
        /// the last wins.
        /// </summary>
        public Belvelio.Dom.ObjectCreateExpr GetGraph(Belvelio.Dom.ObjectCreateExpr graph, Belvelio.Dom.CSharpGraph father)
        {
            CPPAST n = null;
            // Base setup is applied to graph before any child-specific field is written.
            base.GetGraph(graph, father);
            for (n = getFirstChild(); n != null; n = n.getNextSibling())
            {

                // A TOK_ARGUMENTS child is cast to CPPArgs, so a node of any other class with that
                // type throws InvalidCastException.
                if (n.Type == TokenTypes.TOK_ARGUMENTS)
                {
                    ((CPPArgs)n).GetGraph(graph.Parameters, graph);
                }
                else if (n.Type == CppTokenTypes.IDENT || n is CPPTypeRef)
                {
                    // The child is not cast; its token is wrapped in a new CPPTypeRef, so a bare
                    // IDENT node is handled the same way as a real type reference.
                    graph.CreateType = (Belvelio.Dom.TypeRef)new CPPTypeRef(n._tok).GetGraph(graph);
                }
                else if (n is CPPQualIdent)
                {
                    ///These are for constructors e.g 
                    ///Person lPerson = new Person();
                    ///numbers.addAll(new ArrayList<int>());
                    graph.CreateType = (Belvelio.Dom.TypeRef)new CPPTypeRef(n._tok).GetGraph(graph);
                }
                else if(n is CPPBuiltInType){
                    // Built-in types such as int go through the same token-wrapping path as named
                    // types.
                    graph.CreateType = (Belvelio.Dom.TypeRef)new CPPTypeRef(n._tok).GetGraph(graph);
                }
                else if (n is CPPMembers)
                {
                    // A class body after the constructor call becomes the anonymous body, again
                    // rebuilt from the child's token.
                    graph.AnonymousBody = (Belvelio.Dom.MemberDeclCollection)new CPPMembers(n._tok).GetGraph(graph);
                }
            }
            // ConstructorDefinition gets a new, empty Definition; nothing in this method resolves
            // which constructor is called.
            graph.ConstructorDefinition = new GARVILIO.CSharp.SymbolTable.Definition();
            // Runs only after every child has been read, passing the finished node, its runtime
            // type and the name "InitExpression".
            AddRootExpression(graph, graph.GetType(), "InitExpression");
            return graph;
        }
    }

    public class CPPTypeOfExpr : CPPPrimaryExpression, ITypeOfExpr
    {
        public CPPTypeOfExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            // Builds into a fresh TypeOfExpr via the typed overload.
            return GetGraph(new Belvelio.Dom.TypeOfExpr(), father);
        }

        /// <summary>
        /// Only TOK_TYPE_NAME children count, and each is cast to CPPTypeRef; with no such child
        /// Type keeps whatever the new TypeOfExpr holds.
        /// </summary>
        public Belvelio.Dom.TypeOfExpr GetGraph(Belvelio.Dom.TypeOfExpr graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (CPPAST n = getFirstChild(); n != null; n = n.getNextSibling())
            {
                if (n.Type == TokenTypes.TOK_TYPE_NAME)
                {
                    graph.Type = (Belvelio.Dom.TypeRef)((CPPTypeRef)n).GetGraph(graph);
                }
            }
            return graph;
        }
    }

    public class CPPCheckedExpr : CPPPrimaryExpression, ICheckedExpr
    {

        /// <summary>
        /// Declares no GetGraph of its own, so graph building is the inherited behaviour; the same
        /// holds for CPPUncheckedExpr.
        /// </summary>
        public CPPCheckedExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }
    }

    public class CPPUncheckedExpr : CPPPrimaryExpression, IUncheckedExpr
    {
        public CPPUncheckedExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }
    }
    /// <summary>
    /// primitiveExpression
    ///   :  //all the primitive literals
    ///   (	"true"
    ///   |	"false"
    ///   |	NUM_INT		//token from lexer
    ///   |	NUM_FLOAT
    ///   |	NUM_LONG
    ///   |	NUM_DOUBLE
    ///   |	CHAR_LITERAL
    ///   |	STRING_LITERAL
    ///   |	"null"
    ///   )
    /// 
    /// </summary>
    public class CPPPrimitiveExpr : CPPPrimaryExpression, IPrimitiveExpr
    {
        /// <summary>
        /// Common base of the literal nodes below; it adds no behaviour beyond the constructor.
        /// </summary>
        public CPPPrimitiveExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }
    }

    public class CPPBooleanLiteral : CPPPrimitiveExpr, IBooleanLiteral
    {
        public CPPBooleanLiteral(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            return GetGraph(new Belvelio.Dom.BooleanLiteral(), father);
        }

        /// <summary>
        /// The token text is upper-cased and compared with "TRUE", so "true" and "True" give true
        /// and every other text gives false. The result type is always "bool".
        /// </summary>
        public Belvelio.Dom.BooleanLiteral GetGraph(Belvelio.Dom.BooleanLiteral graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            string temp = getText();
            if (temp.ToUpper() == "TRUE")
            {
                graph.Value = true;
            }
            else
            {
                graph.Value = false;
            }
            graph.ResultType = AddBuiltInDefinition("bool");
            return graph;
        }
    }

    public class CPPIntegerLiteral : CPPPrimitiveExpr, IIntegerLiteral
    {
        public CPPIntegerLiteral(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            return GetGraph(new Belvelio.Dom.IntegerLiteral(), father);
        }

        /// <summary>
        /// Suffixes are handled in stages. A trailing u or U is removed first and sets ExtendedType
        /// "U". Then a 0x prefix selects hex parsing into an int; otherwise a trailing uppercase L
        /// sets ExtendedType "L" and the rest is parsed as long. Otherwise the whole text is parsed
        /// as long. Traces: "0x1Fu" gives U and 31, "42L" gives L and 42, "10" gives 10. Any parse
        /// failure is swallowed and Value keeps its default.
        /// </summary>
        public Belvelio.Dom.IntegerLiteral GetGraph(Belvelio.Dom.IntegerLiteral graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            string temp = getText();
            if (temp.EndsWith("u", StringComparison.OrdinalIgnoreCase))
            {
                temp = temp.Substring(0, temp.Length - 1);
                graph.ExtendedType = "U";
            }

            if (temp.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                string hexDigits = temp.Substring(2, temp.Length - 2);
                try
                {
                    graph.Value = int.Parse(hexDigits, NumberStyles.HexNumber);
                }
                catch { }
            }
            else if (temp.EndsWith("L"))
            {
                string longDigits = temp.Substring(0, temp.Length - 1);
                graph.ExtendedType = "L";
                try
                {
                    graph.Value = long.Parse(longDigits, NumberStyles.Integer);
                }
                catch { }
            }
            else
            {
                try
                {
                    graph.Value = long.Parse(temp, NumberStyles.Integer);
                }
                catch { }
            }

            // The result type is "int" whatever suffix or ExtendedType was found.
            graph.ResultType = AddBuiltInDefinition("int");
            return graph;
        }
    }
    public class CPPRealLiteral : CPPPrimitiveExpr, IRealLiteral
    {
        public CPPRealLiteral(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            return GetGraph(new Belvelio.Dom.RealLiteral(), father);
        }

        /// <summary>
        /// isFloat is read before any suffix is removed. Then up to three trailing letters are
        /// stripped: first one of f, d, l, m, u in either case, then up to two more l or u. The
        /// remaining text is parsed as hex into a long or as an invariant-culture double. Example:
        /// "1.5f" becomes "1.5", value 1.5, result type float.
        /// </summary>
        public Belvelio.Dom.RealLiteral GetGraph(Belvelio.Dom.RealLiteral graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            string temp = getText();
            // Must be computed before the stripping below, which removes the f this test looks
            // for.
            bool isFloat = temp.EndsWith("f", StringComparison.OrdinalIgnoreCase);
            if (temp[temp.Length - 1] == 'f' || temp[temp.Length - 1] == 'd' || temp[temp.Length - 1] == 'l' || temp[temp.Length - 1] == 'm' || temp[temp.Length - 1] == 'u'
                || temp[temp.Length - 1] == 'D' || temp[temp.Length - 1] == 'F' || temp[temp.Length - 1] == 'L' || temp[temp.Length - 1] == 'M' || temp[temp.Length - 1] == 'U')
            {
                temp = temp.Substring(0, temp.Length - 1);
            }
            if (temp[temp.Length - 1] == 'l' || temp[temp.Length - 1] == 'L' || temp[temp.Length - 1] == 'u' || temp[temp.Length - 1] == 'U')
            {
                temp = temp.Substring(0, temp.Length - 1);
            }
            if (temp[temp.Length - 1] == 'l' || temp[temp.Length - 1] == 'L' || temp[temp.Length - 1] == 'u' || temp[temp.Length - 1] == 'U')
            {
                temp = temp.Substring(0, temp.Length - 1);
            }
            // Unlike the decimal branch this parse has no try block, so malformed hex text throws
            // out of GetGraph.
            if (temp.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                temp = temp.Substring(2);
                graph.Value = long.Parse(temp, NumberStyles.HexNumber);
            }
            else
            {
                try
                {
                    // InvariantCulture makes '.' the decimal separator regardless of the machine's
                    // locale.
                    graph.Value = double.Parse(temp, NumberStyles.Float, CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    // The exception is discarded and Value keeps its earlier content.
                    ex.ToString();
                }
            }
            // Values with an f suffix up to Single.MaxValue are typed float and all others double,
            // e.g. 1.5 and 1e39f become double.
            if (isFloat && graph.Value <= Single.MaxValue)
            {
                graph.ResultType = AddBuiltInDefinition("float");
            }
            else
            {
                graph.ResultType = AddBuiltInDefinition("double");
            }
            return graph;
        }
    }
    public class CPPCharLiteral : CPPPrimitiveExpr, ICharLiteral
    {
        public CPPCharLiteral(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            // Builds into a fresh CharLiteral via the typed overload.
            return GetGraph(new Belvelio.Dom.CharLiteral(), father);
        }

        /// <summary>
        /// Maps the raw token text, quotes included, to a char. A four-character token such as '\n'
        /// takes its escape letter at index 2, a three-character token such as 'a' gives its middle
        /// letter, and a one-character text goes through Char.Parse. Unknown escapes and any other
        /// shape give '\0'.
        /// </summary>
        private char string2Escape(string s)
        {
            char c;
            // A four-character token such as '\t' holds quote, backslash, letter, quote, so index
            // 1 is the backslash and index 2 selects the escape.
            if (s.Length == 4 && s.ToCharArray()[1].ToString() == @"\")
            {
                switch (s.ToCharArray()[2].ToString())
                {
                    case "f": c = '\f'; break; //12
                    case "n": c = '\n'; break; //10
                    case "r": c = '\r'; break; //13
                    case "t": c = '\t'; break; //9
                    case "v": c = '\v'; break; //11
                    case "0": c = '\0'; break; //0
                    case "'": c = '\''; break; //39
                    case @"""": c = '"'; break; //34
                    case @"\": c = '\\'; break; //92
                    case "a": c = '\a'; break; //7
                    case "b": c = '\b'; break; //8
                    default: c = '\0'; break;
                }
            }
            else if (s.Length == 3)
            {
                // Three characters are quote, char, quote; the middle one is the value, e.g. 'a'
                // gives 'a'.
                c = s[1];
            }
            else if (s.Length == 1)
            {
                c = Char.Parse(s);
            }
            else if (s.Length > 4 && s.Equals(@"'\x0'"))
            {
                c = (char)0x0127;
            }
            else
            {
                c = '\0';
            }
            return c;
        }

        public Belvelio.Dom.CharLiteral GetGraph(Belvelio.Dom.CharLiteral graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // The full token text, quotes included, is passed in, which is the shape string2Escape
            // expects.
            graph.Value = string2Escape(getText());
            graph.ResultType = AddBuiltInDefinition("char");
            return graph;
        }

    }

    public class CPPStringLiteral : CPPPrimitiveExpr, IStringLiteral
    {
        public CPPStringLiteral(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            return GetGraph(new Belvelio.Dom.StringLiteral(), father);
        }

        /// <summary>
        /// Value keeps the raw token text with its surrounding quotes; the result type is named
        /// "String" with a capital S.
        /// </summary>
        public Belvelio.Dom.StringLiteral GetGraph(Belvelio.Dom.StringLiteral graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            graph.Value = getText();
            graph.ResultType = AddBuiltInDefinition("String");
            return graph;
        }

        /// <summary>
        /// Trim removes every quote character from both ends, so "\"abc\"" gives abc and a text
        /// made only of quotes gives an empty string.
        /// </summary>
        public static string GetName(CPPStringLiteral qiTok)
        {
            return qiTok.getText().Trim(new char[] { '"' });
        }
    }

    public class CPPNullLiteral : CPPPrimitiveExpr, INullLiteral
    {
        public CPPNullLiteral(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            return GetGraph(new Belvelio.Dom.NullLiteral(), father);
        }

        public Belvelio.Dom.NullLiteral GetGraph(Belvelio.Dom.NullLiteral graph, Belvelio.Dom.CSharpGraph father)
        {
            // Value is null and the result type is the built-in name "null".
            base.GetGraph(graph, father);
            graph.Value = null;
            graph.ResultType = AddBuiltInDefinition("null");
            return graph;
        }
    }

    /// <summary>
    /// primaryFollowExpression ¬
    ///     :   (options {greedy=true;}:
    ///          	(DOT^ IDENT)=>(postfixMemberAccessExpr)
    ///         |	(LPAREN)=>(invokeExpr)
    ///         |	(LBRACK^ RBRACK!)=>(postfixIndexerExpr)
    ///         |	(INC^|DEC^)=>(postfixIncDecExpr)
    ///         )+
    /// ;
    /// 
    /// </summary>
    public class CPPPrimaryFollowExpression : CPPExpression, IPrimaryFollowExpression
    {
        public CPPPrimaryFollowExpression(antlr.BaseAST tok)
            : base(tok)
        {
        }

        /// <summary>
        /// Builds one postfix step around target, then recurses into the next sibling with that
        /// result as the new target, so a.b(c)++ becomes Postfix(Invoke(MemberAccess(a, b), c)).
        /// Member access and indexers are picked by class, calls and ++/-- by token type, and the
        /// latter are cast without a check. An unmatched node gives null, which is still passed on
        /// as the next target.
        /// </summary>
        public static Belvelio.Dom.Expression ParseFollow(CPPExpression tok, Belvelio.Dom.Expression target)
        {
            Belvelio.Dom.Expression temp = null;
            if (tok is CPPMemberAccessExpr)
            {
                temp = ((CPPMemberAccessExpr)tok).ParseMemberAccess(target);
            }
            else if (tok.Type == TokenTypes.LPAREN)
            {
                temp = ((CPPInvokeExpr)tok).ParseInvoke(target);
            }
            else if (tok.Type == TokenTypes.INC || tok.Type == TokenTypes.DEC)
            {
                temp = ((CPPPostfixExpr)tok).ParsePostfixExpr(target);
            }
            else if (tok is CPPIndexerExpr)
            {
                temp = ((CPPIndexerExpr)tok).ParseIndexerExpr(target);
            }
            // The chain ends at the first sibling that is not a CPPPrimaryFollowExpression;
            // recursion depth equals the number of chained steps.
            CPPAST next = tok.getNextSibling();
            // An indexer sibling is built by ParseIndexerExpr and its result is passed on.
            if (next != null && next is CPPPrimaryFollowExpression)
            {
                return CPPPrimaryFollowExpression.ParseFollow((CPPPrimaryFollowExpression)next, temp);
            }
            return temp;
        }
    }

    public class CPPPostfixExpr : CPPPrimaryFollowExpression, IPostfixExpr
    {
        public CPPPostfixExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            return GetGraph(new Belvelio.Dom.PostfixExpr(), father);
        }

        /// <summary>
        /// A qualified-name operand is parsed with the new PostfixExpr as its parent, any other
        /// expression operand with the outer father. Operator comes from the token type and stays
        /// at its default for anything but INC or DEC.
        /// </summary>
        public Belvelio.Dom.PostfixExpr GetGraph(Belvelio.Dom.PostfixExpr graph, Belvelio.Dom.CSharpGraph father)
        {
            CPPAST child = getFirstChild();
            if (child is CPPQualIdent)
            {
                graph.Left = CPPExpression.Parse((CPPExpression)child, graph);
            }
            else if (child is CPPExpression)
            {
                graph.Left = CPPExpression.Parse((CPPExpression)child, father);
            }
            if (_tok.Type == TokenTypes.INC)
            {
                graph.Operator = Belvelio.Dom.PostfixOperator.Increment;
            }
            else if (_tok.Type == TokenTypes.DEC)
            {
                graph.Operator = Belvelio.Dom.PostfixOperator.Decrement;
            }
            ///father for definitions
            graph._father = father;
            return graph;
        }

        /// <summary>
        /// Used by ParseFollow: the expression built so far becomes the operand. The operator is
        /// read from the token text rather than its type, and the position is copied from this
        /// node.
        /// </summary>
        public Belvelio.Dom.PostfixExpr ParsePostfixExpr(Belvelio.Dom.Expression targ)
        {
            Belvelio.Dom.PostfixExpr temp = new Belvelio.Dom.PostfixExpr();
            temp.Left = targ;
            string op = getText();
            if (op == "++")
                temp.Operator = Belvelio.Dom.PostfixOperator.Increment;
            else if (op == "--")
                temp.Operator = Belvelio.Dom.PostfixOperator.Decrement;
            temp.LinePragma = LinePragma;
            return temp;
        }



    }
    /// <summary>
    ///   indexOp
    ///  :   LBRACK^ argList RBRACK!
    ///  ;
    /// </summary>
    public class CPPIndexerExpr : CPPPrimaryFollowExpression, IIndexerExpr
    {
        public CPPIndexerExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        /// <summary>
        /// Builds an indexer reference from this node's children: identifiers, member access, calls
        /// and IDENT and DOUBLE_COLON/DOT/ARROW nodes set the target, a string literal adds an index. Later
        /// matching children overwrite the target, so the last one wins.
        /// </summary>
        public Belvelio.Dom.IndexerRef ParseIndexerExpr(Belvelio.Dom.Expression targ)
        {
            Belvelio.Dom.IndexerRef temp = null;
            temp = new Belvelio.Dom.IndexerRef();
            CPPAST first = getFirstChild();
            while (first != null)
            {
                // Identifiers are tested against both TokenTypes and CppTokenTypes, since children
                // may carry either table's values.
                if (first.Type == TokenTypes.IDENT || first.Type == TokenTypes.DOT
                    || first.Type == TokenTypes.LPAREN)
                {
                    temp.Target = CPPExpression.Parse((CPPExpression)first, temp);
                }
                else if (first.Type == CppTokenTypes.IDENT)
                {
                    temp.Target = CPPExpression.Parse((CPPExpression)first, temp);
                }
                else if (first.Type == CppTokenTypes.ELIST)
                {
                    // For an argument list: if the first argument's first child is an identifier
                    // it becomes the target. Otherwise the last argument is taken, and if it is a
                    // string literal it is added as an index.
                    CPPAST child = first.getFirstChild();
                    CPPAST tempChild = child != null ? child.getFirstChild() : null;
                    if (tempChild != null && tempChild.Type == TokenTypes.IDENT)
                    {
                        temp.Target = CPPExpression.Parse((CPPExpression)tempChild, temp);
                    }
                    else
                    {
                        while (child != null && child.getNextSibling() != null)
                        {
                            child = child.getNextSibling();
                        }
                        if (child.Type == TokenTypes.STRING_LITERAL)
                        {
                            temp.Indices.Add(CPPExpression.Parse(new CPPExpression(child._tok), temp));
                        }
                    }
                }
                else if (first.Type == TokenTypes.STRING_LITERAL)
                {
                    temp.Indices.Add(CPPExpression.Parse(new CPPExpression(first._tok), temp));
                }
                else if (first.Type == CppTokenTypes.DOUBLE_COLON || first.Type == CppTokenTypes.DOT || first.Type == CppTokenTypes.ARROW)
                {
                    temp.Target = CPPExpression.Parse((CPPExpression)first, temp);
                    // Only the scope and member-access branch links the result back to the
                    // incoming target.
                    temp._father = targ;
                }
                first = first.getNextSibling();
            }
            // A lookup written as Session["user"] with exactly one string index renames the
            // target's definition in place. The definition name becomes the base name, an
            // underscore and the index text without quotes, here Session_user. The same rule
            // applies when the target is a member access whose definition is named Session.
            if (temp.Target != null && temp.Target is Belvelio.Dom.UnknownReference && temp.Indices != null &&
                temp.Indices.Count == 1 && temp.Indices[0] is Belvelio.Dom.StringLiteral)
            {
                Belvelio.Dom.StringLiteral str = temp.Indices[0] as Belvelio.Dom.StringLiteral;

                Belvelio.Dom.UnknownReference unknownRef = temp.Target as Belvelio.Dom.UnknownReference;
                if (unknownRef.VariableName == "Session")
                {
                    unknownRef.Definition.Name = unknownRef.Definition.Name + "_" + str.Text.Replace("\"", "");
                }
            }
            else if (temp.Target != null && temp.Target is Belvelio.Dom.MemberAccess && temp.Indices != null &&
                temp.Indices.Count == 1 && temp.Indices[0] is Belvelio.Dom.StringLiteral)
            {
                Belvelio.Dom.StringLiteral str = temp.Indices[0] as Belvelio.Dom.StringLiteral;

                Belvelio.Dom.MemberAccess member = temp.Target as Belvelio.Dom.MemberAccess;
                if (member.Definition.Name == "Session")
                {
                    member.Definition.Name = member.Definition.Name + "_" + str.Text.Replace("\"", "");
                }
            }

            return temp;
        }

        /// <summary>
        /// Reads only the first child and inserts its expression at the front of col, so calling
        /// this for [3] and then [4] leaves col as 4, 3. A null parse result is not inserted.
        /// </summary>
        public void ParseIndexerSizes(Belvelio.Dom.ExpressionCollection col)
        {
            CPPAST child = getFirstChild();
            if (child is CPPExpression)
            {
                Belvelio.Dom.Expression temp = CPPExpression.Parse((CPPExpression)child, col);
                if (temp != null)
                    col.Insert(0, temp);
            }
        }

    }

    public class CPPInvokeExpr : CPPPrimaryFollowExpression, IInvokeExpr
    {
        public CPPInvokeExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        /// <summary>
        /// Links the parts in both directions: targ gets the MethodRef as parent, the MethodRef
        /// gets the invoke as parent and holds targ as its target. Every CPPArgs child adds to the
        /// same Parameters collection. A child whose Type equals 192 sets a flag that makes the
        /// next CPPArgs child be skipped; args after that one are added again.
        /// </summary>
        public Belvelio.Dom.MethodInvokeExpr ParseInvoke(Belvelio.Dom.Expression targ)
        {

            Belvelio.Dom.MethodInvokeExpr res = null;
            res = new Belvelio.Dom.MethodInvokeExpr();
            Belvelio.Dom.MethodRef mr = new Belvelio.Dom.MethodRef();
            targ._father = mr;
            mr._father = res;
            mr.Target = targ;
            res.Target = mr;
            CPPAST next = getFirstChild();
            bool skipFirstDot = false;
            while (null != next)
            {
                if (next.Type == 192)
                {
                    skipFirstDot = true;
                }
                if (next is CPPArgs)
                {
                    if (skipFirstDot)
                    {
                        skipFirstDot = false;
                    }
                    else
                    {
                        ((CPPArgs)next).GetGraph(res.Parameters, res);
                    }
                }
                next = next.getNextSibling();
            }
            // Position comes from this call node, not from the target expression.
            res.LinePragma = LinePragma;
            return res;
        }

    }

    public class CPPMemberAccessExpr : CPPPrimaryFollowExpression, IMemberAccessExpr
    {
        public CPPMemberAccessExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }

        /// <summary>
        /// The member name is the token text; the previous chain result becomes the target, and the
        /// new node and its name go to AddSymbol before the position is copied.
        /// </summary>
        public Belvelio.Dom.MemberAccess ParseMemberAccess(Belvelio.Dom.Expression targ)
        {
            Belvelio.Dom.MemberAccess temp = new Belvelio.Dom.MemberAccess();
            temp.Target = targ;
            temp.MemberName = getText();
            AddSymbol(temp, temp.MemberName);
            temp.LinePragma = LinePragma;
            return temp;
        }
    }

    /// <summary>
    /// arrayRankExpression
    /// 	: RANK^ LPAREN! unaryExpression COMMA! unaryExpression RPAREN!
    /// ;
    /// </summary>
    public class CPPArrayRankExpr : CPPExpression, IArrayRankExpr
    {
        /// <summary>
        /// Only stores its token; no graph is built here.
        /// </summary>
        public CPPArrayRankExpr(antlr.BaseAST tok)
            : base(tok)
        {
        }
    }
}
