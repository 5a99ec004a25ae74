/*
 * Converts parsed VB syntax nodes into DOM graph nodes. It covers identifiers, built-in type
 * names, this and base references, array and object creation, typeof, literals, and chains of
 * member access, invocation and postfix operators. Most node classes override GetGraph(father) to
 * allocate a fresh DOM node and hand it to a typed GetGraph(graph, father) overload. That overload
 * first passes the node through the base class's GetGraph, then fills it from the token text or by
 * walking the child siblings in order. Literal nodes also set ResultType through
 * AddBuiltInDefinition with a built-in type name. ParseFollow chains follow nodes left to right,
 * feeding each result in as the target of the next.
 */
namespace Belvelio.VBParserToDom {

using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;

/// <summary>
/// Turns an identifier token into an UnknownReference named by its text, and registers that
/// reference through AddSymbol under the same name.
/// </summary>
public class VBIdent : VBPrimaryExpression , Belvelio.ParserToDom.IIdent
{
    public VBIdent(antlr.BaseAST tok) : base(tok)
    {
    }

    public override IGraph GetGraph(CSharpGraph father)
    {
        // Every identifier becomes an UnknownReference here, whatever it names; copying LinePragma
        // keeps the source position on the new node.
        UnknownReference ur = new UnknownReference();
        ur.VariableName = getText();
        ur._father = father;
        ur.LinePragma = this.LinePragma;

        AddSymbol(ur, ur.VariableName);

        return ur;
    }

    /// <summary>
    /// Returns the token text unchanged; a null argument throws NullReferenceException.
    /// </summary>
    public static string GetName(VBIdent qiTok)
    {
        return qiTok.getText();
    }
}

public class VBBuiltInType : VBPrimaryExpression , Belvelio.ParserToDom.IBuiltInType
{
    public VBBuiltInType(antlr.BaseAST tok) : base(tok)
    {
    }

    public override IGraph GetGraph(CSharpGraph father)
    {
        BuiltInType t = new BuiltInType();
        return GetGraph(t, father);
    }

    /// <summary>
    /// Fills a caller-supplied BuiltInType: the keyword text becomes TypeName, and the same text is
    /// passed to AddBuiltInDefinition to obtain Definition.
    /// </summary>
    public BuiltInType GetGraph(BuiltInType graph, CSharpGraph father)
    {
        base.GetGraph(graph, father);
        graph.TypeName = getText();
        graph.Definition = AddBuiltInDefinition(graph.TypeName);

        return graph;
    }
}

/// <summary>
/// Reads no children; the resulting ThisRef carries only what the base GetGraph sets on it.
/// </summary>
public class VBThisRefExpr : VBPrimaryExpression , Belvelio.ParserToDom.IThisRefExpr
{
    public VBThisRefExpr(antlr.BaseAST tok) : base(tok)
    {
    }

    public override IGraph GetGraph(CSharpGraph father)
    {
        ThisRef t = new ThisRef();
        return GetGraph(t, father);
    }

    public ThisRef GetGraph(ThisRef graph, CSharpGraph father)
    {
        base.GetGraph(graph, father);
        return graph;
    }
}

/// <summary>
/// Like VBThisRefExpr, reads no children and yields a BaseRef with only what the base GetGraph
/// sets.
/// </summary>
public class VBBaseRefExpr : VBPrimaryExpression , Belvelio.ParserToDom.IBaseRefExpr
{
    public VBBaseRefExpr(antlr.BaseAST tok) : base(tok)
    {
    }

    public override IGraph GetGraph(CSharpGraph father)
    {
        BaseRef t = new BaseRef();
        return GetGraph(t, father);
    }

    public BaseRef GetGraph(BaseRef graph, CSharpGraph father)
    {
        base.GetGraph(graph, father);
        return graph;
    }
}

public class VBArrayCreateExpr : VBPrimaryExpression , Belvelio.ParserToDom.IArrayCreateExpr
{
    public VBArrayCreateExpr(antlr.BaseAST tok) : base(tok)
    {
    }

    public override IGraph GetGraph(CSharpGraph father)
    {
        ArrayCreateExpr t = new ArrayCreateExpr();
        return GetGraph(t, father);
    }

    /// <summary>
    /// Walks the children in order. Nested VBArrayCreateExpr children supply the dimension sizes,
    /// type-like and literal children set CreateType, a VBArrayInitExpr sets Initializer, and other
    /// expressions are gathered into an initializer created on demand.
    /// </summary>
    public ArrayCreateExpr GetGraph(ArrayCreateExpr graph, CSharpGraph father)
    {
        base.GetGraph(graph, father);

        VBAST child = getFirstChild();
        while (child != null)
        {
            // A nested array-create child carries the size lists; the continue skips the type and
            // initializer checks below for it.
            if (child is VBArrayCreateExpr)
            {
                VBAST inner = child.getFirstChild();
                if (inner != null)
                {
                    // When the first grandchild is an EXPR node, it is the only size list and is
                    // parsed directly into graph.Sizes.
                    if (inner.Type == VBTokenTypes.EXPR)
                    {
                        VBIndexerExpr expr = new VBIndexerExpr(inner._tok);
                        expr.ParseIndexerSizes(graph.Sizes);
                    }
                    else
                    {
                        // Descends through nested array-create nodes, collecting the size list
                        // that follows each level as an EXPR sibling, then parses the
                        // innermost remaining node as one more size list.
                        while (inner is VBArrayCreateExpr)
                        {
                            if (inner.getNextSibling() != null && inner.getNextSibling().Type == VBTokenTypes.EXPR)
                            {
                                VBIndexerExpr indexerExpr = new VBIndexerExpr(inner.getNextSibling()._tok);
                                indexerExpr.ParseIndexerSizes(graph.Sizes);
                            }

                            inner = inner.getFirstChild();
                        }

                        if (inner != null)
                        {
                            VBIndexerExpr indexerExpr = new VBIndexerExpr(inner._tok);
                            indexerExpr.ParseIndexerSizes(graph.Sizes);
                        }
                    }

                    // The parent link on Sizes is set only when the nested node had at least one
                    // child.
                    graph.Sizes._father = graph;
                }

                child = child.getNextSibling();
                continue;
            }

            if (child is VBTypeRef)
            {
                graph.CreateType = (TypeRef) ((VBTypeRef) child).GetGraph(graph);
            }

            // Bare names and literal nodes are each wrapped in a new VBTypeRef built from their
            // token; each match overwrites CreateType, so the last such child wins.
            if (child is VBBuiltInType || child is VBQualIdent || child is VBIdent || child is VBIntegerLiteral || child is VBRealLiteral || child is VBStringLiteral || child is VBBooleanLiteral || child is VBCharLiteral)
            {
                graph.CreateType = (TypeRef) new VBTypeRef(child._tok).GetGraph(graph);
            }
            else
            {
                // Children whose token type is EXPR are not read at this level.
                if (child.Type != VBTokenTypes.EXPR)
                {
                    if (child is VBArrayInitExpr)
                    {
                        graph.Initializer = (ArrayInitializer) ((VBArrayInitExpr) child).GetGraph(graph);
                    }
                    else
                    {
                        if (child is VBExpression)
                        {
                            // Loose expression children share one initializer created at the first
                            // of them; three such children give one ArrayInitializer holding three
                            // values. A later VBArrayInitExpr child would replace it.
                            if (graph.Initializer == null)
                            {
                                graph.Initializer = new ArrayInitializer();
                                graph.Initializer._father = graph;
                            }

                            graph.Initializer.InitialValues.Add(VBExpression.Parse((VBExpression) child, graph));
                        }
                    }
                }
            }

            child = child.getNextSibling();
        }

        // DimensionCount starts from the number of parsed sizes and is raised when the initializer
        // holds nested arrays: for example no sizes and three nested rows give DimensionCount 2,
        // the nesting depth.
        graph.DimensionCount = graph.Sizes.Count;
        if (graph.Initializer != null && graph.Initializer.InitialValues.Count > 0)
        {
            // Only the first initial value is inspected to decide whether the initializer is
            // nested, and the depth can only raise DimensionCount, never lower it.
            if (graph.Initializer.InitialValues[0] is ArrayInitializer || graph.Initializer.InitialValues[0] is ArrayCreateExpr)
            {
                int depth = InitializerDepth(graph.Initializer);

                if (depth > graph.DimensionCount)
                {
                    graph.DimensionCount = depth;
                }
            }
        }

        return graph;
    }
}

public class VBObjectCreateExpr : VBPrimaryExpression , Belvelio.ParserToDom.IObjectCreateExpr
{
    public VBObjectCreateExpr(antlr.BaseAST tok) : base(tok)
    {
    }

    public override IGraph GetGraph(CSharpGraph father)
    {
        ObjectCreateExpr t = new ObjectCreateExpr();
        return GetGraph(t, father);
    }

    /// <summary>
    /// An ARGS child fills Parameters. An IDENT, VBQualIdent or VBBuiltInType child becomes
    /// CreateType, and a VBMembers child becomes AnonymousBody; any other child is passed over.
    /// </summary>
    public ObjectCreateExpr GetGraph(ObjectCreateExpr graph, CSharpGraph father)
    {
        base.GetGraph(graph, father);
        VBAST child = getFirstChild();
        while (child != null)
        {
            // Matched by token type rather than class, then cast to VBArgs, which assumes every
            // ARGS node is a VBArgs.
            if (child.Type == ARGS)
            {
                ((VBArgs) child).GetGraph(graph.Parameters, graph);
            }
            else
            {
                if (child.Type == VBTokenTypes.IDENT)
                {
                    graph.CreateType = (TypeRef) new VBTypeRef(child._tok).GetGraph(graph);
                }
                else
                {
                    if (child is VBQualIdent)
                    {
                        graph.CreateType = (TypeRef) new VBTypeRef(child._tok).GetGraph(graph);
                    }
                    else
                    {
                        if (child is VBBuiltInType)
                        {
                            graph.CreateType = (TypeRef) new VBTypeRef(child._tok).GetGraph(graph);
                        }
                        else
                        {
                            if (child is VBMembers)
                            {
                                graph.AnonymousBody = (MemberDeclCollection) new VBMembers(child._tok).GetGraph(graph);
                            }
                        }
                    }
                }
            }

            child = child.getNextSibling();
        }

        // Each created object gets a new, empty Definition for its constructor before the node is
        // passed to AddRootExpression with its runtime type and the name "InitExpression".
        graph.ConstructorDefinition = new GARVILIO.CSharp.SymbolTable.Definition();
        AddRootExpression(graph, graph.GetType(), "InitExpression");

        return graph;
    }
}

public class VBTypeOfExpr : VBPrimaryExpression , Belvelio.ParserToDom.ITypeOfExpr
{
    public VBTypeOfExpr(antlr.BaseAST tok) : base(tok)
    {
    }

    public override IGraph GetGraph(CSharpGraph father)
    {
        TypeOfExpr t = new TypeOfExpr();
        return GetGraph(t, father);
    }

    /// <summary>
    /// Only children with token type IDENT set graph.Type, each one overwriting the last; other
    /// children are not read.
    /// </summary>
    public TypeOfExpr GetGraph(TypeOfExpr graph, CSharpGraph father)
    {
        base.GetGraph(graph, father);

        VBAST child = getFirstChild();
        while (child != null)
        {
            if (child.Type == VBTokenTypes.IDENT)
                graph.Type = (TypeRef) new VBTypeRef(child._tok).GetGraph(graph);

            child = child.getNextSibling();
        }

        return graph;
    }
}

/// <summary>
/// Adds only a constructor, so graph building is inherited from VBPrimaryExpression.
/// </summary>
public class VBCheckedExpr : VBPrimaryExpression , Belvelio.ParserToDom.ICheckedExpr
{
    public VBCheckedExpr(antlr.BaseAST tok) : base(tok)
    {
    }
}

/// <summary>
/// Adds only a constructor, like VBCheckedExpr.
/// </summary>
public class VBUncheckedExpr : VBPrimaryExpression , Belvelio.ParserToDom.IUncheckedExpr
{
    public VBUncheckedExpr(antlr.BaseAST tok) : base(tok)
    {
    }
}

/// <summary>
/// Shared base of the literal classes below; it adds only a constructor.
/// </summary>
public class VBPrimitiveExpr : VBPrimaryExpression , Belvelio.ParserToDom.IPrimitiveExpr
{
    public VBPrimitiveExpr(antlr.BaseAST tok) : base(tok)
    {
    }
}

public class VBBooleanLiteral : VBPrimitiveExpr , Belvelio.ParserToDom.IBooleanLiteral
{
    public VBBooleanLiteral(antlr.BaseAST tok) : base(tok)
    {
    }

    public override IGraph GetGraph(CSharpGraph father)
    {
        BooleanLiteral t = new BooleanLiteral();
        return GetGraph(t, father);
    }

    public BooleanLiteral GetGraph(BooleanLiteral graph, CSharpGraph father)
    {
        base.GetGraph(graph, father);

        string s = getText();
        // The comparison ignores case through ToUpper, so "True", "TRUE" and "true" give true, and
        // any other text gives false.
        if (s.ToUpper() == "TRUE")
            graph.Value = true;
        else
            graph.Value = false;

        graph.ResultType = AddBuiltInDefinition("bool");
        return graph;
    }
}

public class VBIntegerLiteral : VBPrimitiveExpr , Belvelio.ParserToDom.IIntegerLiteral
{
    public VBIntegerLiteral(antlr.BaseAST tok) : base(tok)
    {
    }

    public override IGraph GetGraph(CSharpGraph father)
    {
        IntegerLiteral t = new IntegerLiteral();
        return GetGraph(t, father);
    }

    public IntegerLiteral GetGraph(IntegerLiteral graph, CSharpGraph father)
    {
        base.GetGraph(graph, father);

        var str = getText();
        // A "u" or "U" at the end, or just before a final "L", is removed first so that "0xFFu"
        // and "10UL" reach the hex and "L" checks below without the unsigned marker.
        if (str.EndsWith("u", StringComparison.OrdinalIgnoreCase))
            str = str.Substring(0, str.Length - 1);
        else if (str.EndsWith("ul", StringComparison.OrdinalIgnoreCase))
            str = str.Remove(str.Length - 2, 1);

        // The "0x" prefix is matched without regard to case, and only the digits after it are
        // parsed.
        if (str.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
        {
            var shortStr = str.Substring(2, str.Length - 2);
            try
            {
                // Hex digits parse as Int64, so "0xFFFFFFFF" stays positive; anything wider than 16
                // digits overflows and the empty catch then leaves Value at its previous value.
                graph.Value = Int64.Parse(shortStr, System.Globalization.NumberStyles.HexNumber);
            }
            catch {}
        }
        else if (str.EndsWith("L"))
        {
            // This branch tests for an uppercase "L" only, so a literal ending in a lowercase "l"
            // goes to the plain branch, where the parse fails and Value keeps its prior value.
            var shortStr = str.Substring(0, str.Length - 1);
            try
            {
                graph.Value = Int64.Parse(shortStr);
            }
            catch {}
        }
        else
        {
            // For "3000000000" Value becomes 3000000000, above Int32.MaxValue (2147483647), so the
            // result type below becomes long; "0xFF" gives 255 and stays int.
            try
            {
                // Parses str, from which any "u" suffix was already stripped above.
                graph.Value = Int64.Parse(str);
            }
            catch {}
        }

        // Literals with an "L" suffix or a value outside the Int32 range are typed "long"; all
        // others are typed "int".
        if (str.EndsWith("L") || graph.Value > Int32.MaxValue || graph.Value < Int32.MinValue)
            graph.ResultType = AddBuiltInDefinition("long");
        else
            graph.ResultType = AddBuiltInDefinition("int");
        return graph;
    }
}

public class VBRealLiteral : VBPrimitiveExpr , Belvelio.ParserToDom.IRealLiteral
{
    public VBRealLiteral(antlr.BaseAST tok) : base(tok)
    {
    }

    public override IGraph GetGraph(CSharpGraph father)
    {
        RealLiteral t = new RealLiteral();
        return GetGraph(t, father);
    }

    /// <summary>
    /// Strips up to three trailing suffix letters, parses what remains, then picks float or double
    /// from the original text's last letter.
    /// </summary>
    public RealLiteral GetGraph(RealLiteral graph, CSharpGraph father)
    {
        base.GetGraph(graph, father);

        string s = getText();
        // The first pass removes any one of f, d, l, m or u in either case. For "1.5f" this leaves
        // "1.5", which parses to 1.5 and is typed float.
        if (s[s.Length - 1] == 'f' || s[s.Length - 1] == 'd' || s[s.Length - 1] == 'l' || s[s.Length - 1] == 'm' || s[s.Length - 1] == 'u' || s[s.Length - 1] == 'D' || s[s.Length - 1] == 'F' || s[s.Length - 1] == 'L' || s[s.Length - 1] == 'M' || s[s.Length - 1] == 'U')
            s = s.Substring(0, s.Length - 1);

        // The second and third passes remove only l or u, so "1e3UL" loses L and then U, leaving
        // "1e3" (1000).
        if (s[s.Length - 1] == 'l' || s[s.Length - 1] == 'L' || s[s.Length - 1] == 'u' || s[s.Length - 1] == 'U')
            s = s.Substring(0, s.Length - 1);

        if (s[s.Length - 1] == 'l' || s[s.Length - 1] == 'L' || s[s.Length - 1] == 'u' || s[s.Length - 1] == 'U')
            s = s.Substring(0, s.Length - 1);

        if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
        {
            s = s.Substring(2);
            graph.Value = Int64.Parse(s, System.Globalization.NumberStyles.HexNumber);
        }
        else
        {
            try
            {
                // NumberStyles.Float allows a sign, a decimal point, an exponent and surrounding
                // whitespace; no format provider is passed, so the current culture's decimal
                // separator applies.
                graph.Value = double.Parse(s, System.Globalization.NumberStyles.Float);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        // The result type follows the suffix: an "f" or "F" suffix gives "float", anything else
        // "double"; a value left unparsed keeps whatever default Value holds.
        if (getText().EndsWith("f", StringComparison.OrdinalIgnoreCase))
            graph.ResultType = AddBuiltInDefinition("float");
        else
            graph.ResultType = AddBuiltInDefinition("double");

        return graph;
    }
}

public class VBCharLiteral : VBPrimitiveExpr , Belvelio.ParserToDom.ICharLiteral
{
    public VBCharLiteral(antlr.BaseAST tok) : base(tok)
    {
    }

    public override IGraph GetGraph(CSharpGraph father)
    {
        CharLiteral t = new CharLiteral();
        return GetGraph(t, father);
    }

    /// <summary>
    /// A two-character text starting with a backslash maps to the escaped character, so "\n" gives
    /// a newline. A one-character text is returned as that character. Any other length, or an
    /// escape letter not listed, gives '\0'.
    /// </summary>
    private char string2Escape(string s)
    {
        char c = '\0';
        if (s.Length == 2 && s.ToCharArray()[0].ToString() == "\\")
        {
            switch (s.ToCharArray()[1].ToString())
            {
                case "b":
                    c = '\b';
                    break;
                case "f":
                    c = '\f';
                    break;
                case "n":
                    c = '\n';
                    break;
                case "r":
                    c = '\r';
                    break;
                case "t":
                    c = '\t';
                    break;
                case "v":
                    c = '\v';
                    break;
                case "0":
                    c = '\0';
                    break;
                case "\'":
                    c = '\'';
                    break;
                case "\"":
                    c = '\"';
                    break;
                case "\\":
                    c = '\\';
                    break;
                case "a":
                    c = '\a';
                    break;
            }
        }
        else
        {
            // char.Parse accepts exactly one character, which the length check guarantees here.
            if (s.Length == 1)
                c = char.Parse(s);
        }
        return c;
    }

    public CharLiteral GetGraph(CharLiteral graph, CSharpGraph father)
    {
        base.GetGraph(graph, father);

        var str = getText();
        graph.Value = string2Escape(str);
        
        graph.ResultType = AddBuiltInDefinition("char");
        return graph;
    }
}

public class VBStringLiteral : VBPrimitiveExpr , Belvelio.ParserToDom.IStringLiteral
{
    public VBStringLiteral(antlr.BaseAST tok) : base(tok)
    {
    }

    public override IGraph GetGraph(CSharpGraph father)
    {
        StringLiteral t = new StringLiteral();
        return GetGraph(t, father);
    }

    /// <summary>
    /// Value holds the token text exactly as getText returns it, with no escape processing, and the
    /// result type is looked up under the name "String".
    /// </summary>
    public StringLiteral GetGraph(StringLiteral graph, CSharpGraph father)
    {
        base.GetGraph(graph, father);
        graph.Value = getText();
        
        graph.ResultType = AddBuiltInDefinition("String");
        return graph;
    }
}

public class VBNullLiteral : VBPrimitiveExpr , Belvelio.ParserToDom.INullLiteral
{
    public VBNullLiteral(antlr.BaseAST tok) : base(tok)
    {
    }

    public override IGraph GetGraph(CSharpGraph father)
    {
        NullLiteral t = new NullLiteral();
        return GetGraph(t, father);
    }

    /// <summary>
    /// Value is set to null explicitly, and the result type is looked up under the name "null".
    /// </summary>
    public NullLiteral GetGraph(NullLiteral graph, CSharpGraph father)
    {
        base.GetGraph(graph, father);

        graph.Value = null;
        
        graph.ResultType = AddBuiltInDefinition("null");
        return graph;
    }
}
public class VBPrimaryFollowExpression : VBExpression , Belvelio.ParserToDom.IPrimaryFollowExpression
{
    public VBPrimaryFollowExpression(antlr.BaseAST tok) : base(tok)
    {
    }

    /// <summary>
    /// Applies one follow node to target: a member access goes through ParseMemberAccess, and an
    /// INVOKE node goes through ParseInvoke. A node of any other kind leaves rep null, and that
    /// null is passed on as the next target.
    /// </summary>
    public static Expression ParseFollow(VBExpression tok, Expression target)
    {
        Expression rep = null;

        if (tok is VBMemberAccessExpr)
            rep = ((VBMemberAccessExpr) tok).ParseMemberAccess(target);
        else
        {
            if (tok.Type == INVOKE)
                rep = ((VBInvokeExpr) tok).ParseInvoke(target);
        }

        VBAST next = tok.getNextSibling();
        // Recursion goes one level per follow node, nesting left to right. Over target a, the
        // siblings [.b, invoke, .d] build a member access on a, then an invocation of that, then a
        // member access on the invocation.
        if (next != null && next is VBPrimaryFollowExpression)
        {
            return ParseFollow((VBPrimaryFollowExpression) next, rep);
        }

        return rep;
    }
}

public class VBPostfixExpr : VBPrimaryFollowExpression , Belvelio.ParserToDom.IPostfixExpr
{
    public VBPostfixExpr(antlr.BaseAST tok) : base(tok)
    {
    }

    public override IGraph GetGraph(CSharpGraph father)
    {
        PostfixExpr t = new PostfixExpr();
        return GetGraph(t, father);
    }

    /// <summary>
    /// Sets only Left, taken from the first child; Operator is not read here, and ParsePostfixExpr
    /// is where an operator gets set.
    /// </summary>
    public PostfixExpr GetGraph(PostfixExpr graph, CSharpGraph father)
    {
        VBAST child = getFirstChild();
        if (child is VBQualIdent)
            graph.Left = VBExpression.Parse((VBExpression) child, graph);
        else
        {
            if (child is VBExpression)
                graph.Left = VBExpression.Parse((VBExpression) child, father);
        }

        graph._father = father;
        return graph;
    }

    /// <summary>
    /// Wraps an already parsed target in a new PostfixExpr. "++" gives Increment and "--" gives
    /// Decrement; any other text leaves Operator at its default, and the LinePragma is copied from
    /// this node.
    /// </summary>
    public PostfixExpr ParsePostfixExpr(Expression targ)
    {
        PostfixExpr expr = new PostfixExpr();
        expr.Left = targ;
        var str = getText();
        if (str == "++")
            expr.Operator = PostfixOperator.Increment;
        else
        {
            if (str == "--")
                expr.Operator = PostfixOperator.Decrement;
        }

        expr.LinePragma = LinePragma;
        return expr;
    }
}
}
