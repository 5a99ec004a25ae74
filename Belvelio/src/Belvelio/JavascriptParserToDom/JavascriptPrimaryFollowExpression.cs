/*
 * Turns the postfix parts that follow a primary expression into Dom expressions that wrap whatever
 * came before: member accesses, invocations, ++/-- and indexers. ParseFollow takes the expression
 * built so far as its target, builds one wrapper from the current node, then recurses on the next
 * sibling if that is also a follow expression, so each result becomes the next step's target.
 * Example: for a.b(), target a and member node b give MemberAccess(a, b), then the invoke sibling
 * wraps it in a MethodInvokeExpr through a MethodRef. Indexers go through ParseIndexerExpr, which
 * also renames Session definitions indexed by a string literal.
 */
using System;
using antlr;

using Belvelio.Dom;

using GARVILIO.CSharp;

using Belvelio.ParserToDom;
namespace Belvelio.JavascriptParserToDom
{
  //--- JavascriptPrimFollowExpression ---------------------------------
  public class JavascriptPrimaryFollowExpression : JavascriptExpression, Belvelio.ParserToDom.IPrimaryFollowExpression
  {
    #region Construction

    /// <summary>
    /// Base for nodes that apply to a preceding expression rather than standing alone.
    /// </summary>
    public JavascriptPrimaryFollowExpression(antlr.BaseAST tok) : base(tok)
    {
      // no body
    }

    #endregion Construction

    #region Parse

    //--- ParseFollowed -------------------------------------------
    public static Expression ParseFollow(JavascriptExpression tok, Expression target)
    {
      // Stays null when the node is none of the three handled kinds; that null is then passed on
      // as the target of any following sibling.
      Expression expr1 = null;

      //-------------------------------------------------
      if (tok is JavascriptMemberAccessExpr access)
      {
        //-----------------------------------
        expr1 = access.ParseMemberAccess(target);
      }/*--- if MemberAccessExpr ---------------------------------*/

      else if (tok.Type == TokenTypes.INVOKE)
      {
        //-----------------------------------
        expr1 = ((JavascriptInvokeExpr)tok).ParseInvoke(target);
      }/*--- if INVOKE ---------------------------------*/

      else if (tok.Type == TokenTypes.POSTFIXPLUS || tok.Type == TokenTypes.POSTFIXMINUS)
      {
        //-----------------------------------
        expr1 = ((JavascriptPostfixExpr)tok).ParsePostfixExpr(target);
      }/*--- if POSTFIXPLUS or POSTFIXMINUS ---------------------------------*/

      // Chaining is left-to-right: the wrapper just built becomes the target for the next sibling.
      // For x++ followed by nothing, recursion ends and the PostfixExpr is returned.
      if ((tok.getNextSibling() != null) && (tok.getNextSibling() is JavascriptPrimaryFollowExpression expr))
      {
        //-----------------------------------
        return ParseFollow(expr, expr1);
      }/*--- if neighbour PrimaryFollowExpression ---------------------------------*/

      // Returns the outermost wrapper of the chain, or null if nothing matched.
      return expr1;

    }/*--- ParseFollowed ---------------------------------------------*/

    #endregion Parse

  }/*--- JavascriptPrimFollowExpression ---------------_-----------------*/

  //--- JavascriptPostfixExpr ---------------------------------
  public class JavascriptPostfixExpr : JavascriptPrimaryFollowExpression, Belvelio.ParserToDom.IPostfixExpr
  {
    #region Construction

    /// <summary>
    /// Represents ++ or -- applied after an operand, reached either as a standalone node or as a
    /// step in a follow chain.
    /// </summary>
    public JavascriptPostfixExpr(antlr.BaseAST tok) : base(tok)
    {
      // no body
    }

    #endregion Construction

    #region ITreeParseNode Members

    //--- GetGraph -------------------------------------------
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {

      // The standalone path creates a fresh PostfixExpr and fills it through the typed overload.
      Belvelio.Dom.PostfixExpr graph = new Belvelio.Dom.PostfixExpr();
      return GetGraph(graph, father);
    }

    //--- GetGraph -------------------------------------------
    public Belvelio.Dom.PostfixExpr GetGraph(Belvelio.Dom.PostfixExpr graph, Belvelio.Dom.CSharpGraph father)
    {
      // In the standalone form the operand is the first child, unlike ParsePostfixExpr, where the
      // operand is the already-built target.
      JavascriptAST child = getFirstChild();

      if (child is JavascriptQualIdent)
      {
        // A qualified identifier operand is parsed with the new PostfixExpr as its father.
        graph.Left = JavascriptExpression.Parse((JavascriptQualIdent)child, graph);
      }/*--- if QualIdent ---------------------------------*/

      else if (child is JavascriptExpression)
      {
        // Other expression operands get the caller's father, not graph.
        graph.Left = JavascriptExpression.Parse((JavascriptExpression)child, father); // pass father since we have skipped a grammar level
      }/*--- if Expression ---------------------------------*/

      // The operator comes from the token type here, while ParsePostfixExpr reads it from the
      // token text; any other type leaves Operator at its default.
      switch (_tok.Type)
      {
        case TokenTypes.POSTFIXPLUS:
          graph.Operator = PostfixOperator.Increment;
          break;
        case TokenTypes.POSTFIXMINUS:
          graph.Operator = PostfixOperator.Decrement;
          break;
      }/*--- switch ---------------------------------*/

      // transfer properties
      graph._father = father;

      // The father link is set after the operand is parsed, replacing whatever earlier step had
      // set.
      return graph;
    }/*--- GetGraph ---------------------------------------------*/

    #endregion ITreeParseNode Members

    #region Parse

    //--- ParsePostfixExpr -------------------------------------------
    public PostfixExpr ParsePostfixExpr(Belvelio.Dom.Expression targ)
    {
      // The chain path builds a new PostfixExpr around the target built so far.
      PostfixExpr graph = new PostfixExpr();
      graph.Left = targ;

      //-------------------------------------------------
      string text = getText();
      // Only the exact texts "++" and "--" set the operator; any other text leaves Operator at its
      // default.
      switch (text)
      {
        case "++":
          graph.Operator = PostfixOperator.Increment;
          break;
        case "--":
          graph.Operator = PostfixOperator.Decrement;
          break;
      }/*--- switch ---------------------------------*/
      // Copies this node's source position so diagnostics point at the operator.
      graph.LinePragma = LinePragma;

      return graph;
    }/*--- ParsePostfixExpr ---------------------------------------------*/

    #endregion Parse

  }/*--- JavascriptPostfixExpr ---------------------------------*/

  //--- JavascriptIndexerExpr ---------------------------------
  public class JavascriptIndexerExpr : JavascriptPrimaryFollowExpression, Belvelio.ParserToDom.IIndexerExpr
  {
    #region Construction

    /// <summary>
    /// Represents square-bracket access; its children give the indexed target and one EXPR per
    /// index.
    /// </summary>
    public JavascriptIndexerExpr(antlr.BaseAST tok) : base(tok)
    {
      // no body
    }

    #endregion Construction

    #region Parse

    //--- ParseIndexerExpr -------------------------------------------
    public Belvelio.Dom.IndexerRef ParseIndexerExpr(Belvelio.Dom.Expression targ)
    {
      // parse child
      IndexerRef graph = new IndexerRef();
      //-------------------------------------------------
      for (JavascriptAST child = getFirstChild(); (child != null); child = child.getNextSibling())
      {
        // IDENT, INVOKE, ASSIGN and MEMBER_ACCESS children each overwrite Target, so if several
        // are present the last one wins.
        if (child.Type == TokenTypes.IDENT)
        {
          //-------------------------------------
          graph.Target = Parse((JavascriptExpression)child, graph);
        }/*--- if IDENT ---------------------------------*/
        else if (child.Type == TokenTypes.INVOKE)
        {
          graph.Target = Parse((JavascriptExpression)child, graph);
        }/*--- if INVOKE ---------------------------------*/
        else if (child.Type == TokenTypes.ASSIGN)
        {
          graph.Target = Parse((JavascriptExpression)child, graph); // the referenced variable
        }/*--- if ASSIGN ---------------------------------*/
        else if (child.Type == TokenTypes.EXPR)
        {
          // Each EXPR child is rewrapped as a fresh JavascriptExpression and appended, keeping
          // index order.
          graph.Indices.Add(Parse(new JavascriptExpression(child._tok), graph));
        }/*--- if EXPR ---------------------------------*/
        else if (child.Type == TokenTypes.MEMBER_ACCESS)
        {
          graph.Target = Parse((JavascriptExpression)child, graph);
          // For a member-access target, the indexer's father becomes the expression passed in.
          graph._father = targ;
        }/*--- if MEMBER_ACCESS ---------------------------------*/
      }/*--- for childs ---------------------------------*/
      // Special case for Session indexing with one string key: the key is folded into the
      // definition name so each key is treated as a separate symbol.
      if (graph.Target is UnknownReference && graph.Indices != null && graph.Indices.Count == 1 && graph.Indices[0] is StringLiteral)
      {
        StringLiteral sl = graph.Indices[0] as StringLiteral;
        UnknownReference ur = graph.Target as UnknownReference;
        if (ur.VariableName == "Session")
        {
          // Quote characters are removed from the literal text. Example: Session["user"] turns a
          // definition named Session into Session_user.
          ur.Definition.Name += "_" + sl.Text.Replace("\"", "");
        }
      }
      else if (graph.Target is MemberAccess && graph.Indices != null && graph.Indices.Count == 1 && graph.Indices[0] is StringLiteral)
      {
        StringLiteral sl = graph.Indices[0] as StringLiteral;
        MemberAccess ma = graph.Target as MemberAccess;
        if (ma.Definition.Name == "Session")
        {
          // Same renaming when the target is a member access whose definition is named Session.
          ma.Definition.Name += "_" + sl.Text.Replace("\"", "");
        }
      }
      // The caller receives the IndexerRef; the targ argument is used only as the father in the
      // member-access case.
      return graph;
    }/*--- ParseIndexerExpr -------------------------------------------*/

    //--- ParseIndexerSizes -------------------------------------------
    public void ParseIndexerSizes(ExpressionCollection col)
    {
      // parse child
      //-------------------------------------------------
      JavascriptAST child = getFirstChild();
      // Only the first child is read; a null parse result adds nothing.
      if (child is JavascriptExpression expr1)
      {
        //---------------------------------------
        Expression expr2 = Parse(expr1, col);
        // Inserting at position 0 puts each call's size in front of those added earlier, so the
        // final order is the reverse of the call order.
        if (expr2 != null) { col.Insert(0, expr2); }

      }/*--- if Expression ---------------------------------*/
    }/*--- ParseIndexerSizes -------------------------------------------*/

    #endregion Parse

  }/*--- JavascriptIndexerExpr ---------------------------------*/

  //--- JavascriptInvokeExpr ---------------------------------
  public class JavascriptInvokeExpr : JavascriptPrimaryFollowExpression, Belvelio.ParserToDom.IInvokeExpr
  {
    #region Construction

    /// <summary>
    /// Represents a call's parenthesised argument list applied to a preceding expression.
    /// </summary>
    public JavascriptInvokeExpr(antlr.BaseAST tok) : base(tok)
    {
      // no body
    }

    #endregion Construction

    #region Parse

    //--- ParseInvoke -------------------------------------------
    public MethodInvokeExpr ParseInvoke(Belvelio.Dom.Expression targ)
    {
      // parse child
      //-------------------------------------------------
      MethodInvokeExpr graph = new MethodInvokeExpr();
      // A MethodRef sits between the call and its target. Father links run target → MethodRef →
      // MethodInvokeExpr, so the target's parent is the reference, not the call.
      MethodRef mr = new MethodRef();
      targ._father = mr;
      mr._father = graph;
      mr.Target = targ;
      graph.Target = mr;
      // Only JavascriptArgs children contribute; their arguments are appended to the call's
      // Parameters with the call as father. A call with no such child keeps an empty Parameters.
      for (JavascriptAST child = getFirstChild(); (child != null); child = child.getNextSibling())
      {
        //-------------------------------------
        if (child is JavascriptArgs argsexpr)
        {
          //-----------------------------------
          argsexpr.GetGraph(graph.Parameters, graph);
        }/*--- if Args ---------------------------------*/
      }/*--- for childs ---------------------------------*/

      // additional properties
      graph.LinePragma = LinePragma;

      // Returns the call with this node's source position copied.
      return graph;
    }/*--- ParseInvoke -------------------------------------------*/

    #endregion Parse

  }/*--- JavascriptInvokeExpr ---------------------------------*/

  //--- JavascriptMemberAccessExpr ---------------------------------
  public class JavascriptMemberAccessExpr : JavascriptPrimaryFollowExpression, Belvelio.ParserToDom.IMemberAccessExpr
  {
    #region Construction

    /// <summary>
    /// Represents a member name following a dot; its token text is the member name.
    /// </summary>
    public JavascriptMemberAccessExpr(antlr.BaseAST tok) : base(tok)
    {
      // no body
    }

    #endregion Construction

    #region Parse

    //--- ParseMemberAccess -------------------------------------------
    public MemberAccess ParseMemberAccess(Belvelio.Dom.Expression targ)
    {
      // parse child
      //-------------------------------------------------
      MemberAccess graph = new MemberAccess();
      // The member is read from the expression built so far, and the name comes from this node's
      // own text.
      graph.Target = targ;
      graph.MemberName = getText();
      // Registers the member name as a symbol for this access before the line position is copied.
      AddSymbol(graph, graph.MemberName);

      // additional properties
      graph.LinePragma = LinePragma;

      // Returns the access so ParseFollow can pass it on as the next step's target.
      return graph;
    }/*--- ParseMemberAccess -------------------------------------------*/

    #endregion Parse

  }/*--- JavascriptMemberAccessExpr ---------------------------------*/
}
