namespace Belvelio.ApexParserToDom
{
  /// <summary>
  /// Constant definition.
  /// </summary>
  /// <remarks>Allowed children:
  /// MODIFIERS, TYPE, VARIABLE_DEF
  /// </remarks>
  public class ApexConstantNode : ApexTypeMemberNode, Belvelio.ParserToDom.IConstantNode
  {
    /// <summary>
    /// Constructor for an ApexConstantNode node.
    /// </summary>
    /// <param name="tok">ApexConstantNode antlr node.</param>
    public ApexConstantNode(antlr.BaseAST tok) : 
      base(tok)
    {
    }
    /// <summary>
    /// Produces a ConstantDecl graph node for an ApexConstantNode node.
    /// </summary>
    /// <param name="father">father graph node.</param>
    /// <returns>ConstantDecl graph node.</returns>
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      Belvelio.Dom.ConstantDecl graph = new Belvelio.Dom.ConstantDecl();
      return GetGraph(graph, father);
    }

    /// <summary>
    /// Fills a caller-supplied ConstantDecl. Declarators may be plain identifiers or qualified
    /// identifiers.
    /// </summary>
    public new Belvelio.Dom.ConstantDecl GetGraph(Belvelio.Dom.ConstantDecl graph, 
                                                   Belvelio.Dom.CSharpGraph father)
    {
      base.GetGraph(graph, father);
      for (ApexAST child = this.getFirstChild(); 
           child != null; 
           child = child.getNextSibling()
          )
      {
        if (child.Type == ApexTokenTypes.TYPE)
        {
          graph.Type = (Belvelio.Dom.TypeRef)((ApexTypeRef)child).GetGraph(graph);
        }
        else if (child.Type == ApexTokenTypes.IDENT || child is ApexQualIdent)
        {
          ApexDeclarator declarator = new ApexDeclarator(child._tok);
          declarator.GetGraph(graph.Delcarators, graph);
        }
      }
      // Runs after the loop so that every declarator gets the type even when the TYPE child comes
      // after the names. If no TYPE child exists, the type is whatever the graph already holds.
      foreach (Belvelio.Dom.Declarator declarator in graph.Delcarators)
      {
        declarator.Definition.Type = graph.Type;
      }
      return graph;
    }
  }
}
