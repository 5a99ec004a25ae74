namespace Belvelio.ApexParserToDom
{
  /// <summary>
  /// APEX Field definition.
  /// </summary>
  /// <remarks>Allowed children:
  /// MODIFIERS, TYPE, VARIABLE_DEF
  /// </remarks>
  public class ApexFieldNode : ApexTypeMemberNode, Belvelio.ParserToDom.IFieldNode
  {
    /// <summary>
    /// Constructor for an ApexFieldNode node.
    /// </summary>
    /// <param name="tok">ApexFieldNode antlr node.</param>
    public ApexFieldNode(antlr.BaseAST tok) : base(tok){}
    /// <summary>
    /// Produces a FieldDecl graph node for an ApexFieldNode node.
    /// </summary>
    /// <param name="father">father graph node.</param>
    /// <returns>FieldDecl graph node.</returns>
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      Belvelio.Dom.FieldDecl graph = new Belvelio.Dom.FieldDecl();
      return GetGraph(graph, father);
    }

    /// <summary>
    /// Fills a caller-supplied FieldDecl. Both VECTOR_TYPE and IDENT children are treated as
    /// declarators.
    /// </summary>
    public new Belvelio.Dom.FieldDecl GetGraph(Belvelio.Dom.FieldDecl graph, Belvelio.Dom.CSharpGraph father)
    {
      base.GetGraph(graph, father);
      for (ApexAST child = this.getFirstChild(); child != null; child = child.getNextSibling())
      {
        if (child.Type == ApexTokenTypes.TYPE)
        {
          graph.Type = (Belvelio.Dom.TypeRef)((ApexTypeRef)child).GetGraph(graph);
        }
        else if (child.Type == ApexTokenTypes.VECTOR_TYPE || child.Type == ApexTokenTypes.IDENT)
        {
          ApexDeclarator declarator = new ApexDeclarator(child._tok);
          declarator.GetGraph(graph.Delcarators, graph);
        }
      }
      // Done after the loop so the type applies no matter where the TYPE child sits among the
      // children.
      foreach (Belvelio.Dom.Declarator declarator in graph.Delcarators)
      {
        declarator.Definition.Type = graph.Type;
      }
      // With a single declarator, the field takes that declarator's position. With several, it
      // keeps the position from the base call.
      if (graph.Delcarators.Count == 1)
      {
        graph.LinePragma = graph.Delcarators[0].LinePragma;
      }
      return graph;
    }
  }
}
