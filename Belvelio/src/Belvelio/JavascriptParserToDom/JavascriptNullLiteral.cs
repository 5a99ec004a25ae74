/*
 * Converts a null literal node into a Dom NullLiteral whose value is null and whose result type is
 * the built-in definition named "null". The plain GetGraph creates the object, and the typed
 * overload fills it after base.GetGraph transfers the shared properties.
 */
namespace Belvelio.JavascriptParserToDom
{

  //--- JavascriptNullLiteral ---------------------------------
  public class JavascriptNullLiteral : JavascriptPrimitiveExpr, Belvelio.ParserToDom.INullLiteral
  {
    #region Construction

    public JavascriptNullLiteral(antlr.BaseAST tok) : base(tok)
    {
      // no body
    }

    #endregion Construction

    #region ITreeParseNode Members

    //--- GetGraph -------------------------------------------
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      // A new NullLiteral is created on each call, so two null tokens never share a graph object.
      Belvelio.Dom.NullLiteral graph = new Belvelio.Dom.NullLiteral();
      return GetGraph(graph, father);
    }

    //--- GetGraph -------------------------------------------
    public Belvelio.Dom.NullLiteral GetGraph(Belvelio.Dom.NullLiteral graph, Belvelio.Dom.CSharpGraph father)
    {
      // base methods called
      base.GetGraph(graph, father);

      // own fields
      graph.Value = null;

      // result type
      graph.ResultType = AddBuiltInDefinition("null");

      return graph;
    }/*--- GetGraph ---------------------------------------------*/

    #endregion ITreeParseNode Members

  }/*--- JavascriptNullLiteral ---------------------------------*/
}
