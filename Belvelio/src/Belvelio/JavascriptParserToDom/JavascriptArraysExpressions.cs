using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
  //--- JavascriptArrayRankExpr ---------------------------------
  public class JavascriptArrayRankExpr : JavascriptExpression, Belvelio.ParserToDom.IArrayRankExpr
  {
    #region Construction

    public JavascriptArrayRankExpr(antlr.BaseAST tok) : base(tok)
    {
      // no body
    }

    #endregion Construction
  }/*--- JavascriptArrayRankExpr ---------------------------------*/

  //--- JavascriptArrayInitExpr ---------------------------------
  public class JavascriptArrayInitExpr : JavascriptPrimaryExpression, Belvelio.ParserToDom.IArrayInitExpr
  {
    #region Construction

    public JavascriptArrayInitExpr(antlr.BaseAST tok) : base(tok)
    {
      // no body
    }

    #endregion Construction

    #region ITreeParseNode Members

    //--- GetGraph -------------------------------------------
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      Belvelio.Dom.ArrayInitializer graph = new Belvelio.Dom.ArrayInitializer();
      return GetGraph(graph, father);
    }

    //--- GetGraph -------------------------------------------
    public Belvelio.Dom.ArrayInitializer GetGraph(Belvelio.Dom.ArrayInitializer graph, Belvelio.Dom.CSharpGraph father)
    {
      //--------------------------------------------------
      // iterate childs
      JavascriptAST spareChild;
      // It is true when the first child is EXPR. The values are then collected in one pass from
      // that child and the loop stops. Otherwise collection starts at the first EXPR found.
      bool rankFlag;

      JavascriptAST child = getFirstChild();

      // parse with base method
      base.GetGraph(graph, father);

      // check, if first child is an expression
      rankFlag = child != null && child.Type == TokenTypes.EXPR;

      // parse childs
      for (; (child != null); child = child.getNextSibling())
      {
        spareChild = child;

        // next child
        if ((spareChild == null) || (spareChild.Type != TokenTypes.EXPR))
        {
          // Leading non-expression children, such as rank tokens, are skipped until the first
          // EXPR.
          continue;
        }

        // parse this and all following expressions
        for (; (spareChild != null); spareChild = spareChild.getNextSibling())
        {
          // The inner loop collects every following JavascriptExpression sibling, not only EXPR
          // tokens.
          if (spareChild is JavascriptExpression expres)
          {
            graph.InitialValues.Add(Parse(expres, graph));
          }
        }

        // The inner pass has collected all following values, so the outer loop stops here
        // whether or not rankFlag is set.
        break;

      }/*--- for childs ---------------------------------*/
      return graph;
    }/*--- GetGraph -------------------------------------------*/

    #endregion ITreeParseNode Members

  }/*--- JavascriptArrayInitExpr ---------------------------------*/
}
