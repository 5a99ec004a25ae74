namespace Belvelio.ApexParserToDom
{
  /// <summary>
  /// APEX Delegate definition. 
  /// </summary>
  public class ApexDelegateNode : ApexTypeNode, Belvelio.ParserToDom.IDelegateNode
  {
    /// <summary>
    /// Constructor for an ApexDelegateNode node.
    /// </summary>
    /// <param name="tok">ApexDelegateNode antlr node.</param>
    public ApexDelegateNode(antlr.BaseAST tok) : base(tok) { } 
    /// <summary>
    /// Produces a DelegateDecl graph node for an ApexDelegateNode node.
    /// </summary>
    /// <param name="father">father graph node.</param>
    /// <returns>DelegateDecl graph node.</returns>
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      Belvelio.Dom.DelegateDecl graph = new Belvelio.Dom.DelegateDecl();
      return GetGraph(graph, father);
    }

    /// <summary>
    /// Fills a caller-supplied DelegateDecl. Unlike the struct, no scope is opened, so parameter
    /// definitions are made in the enclosing scope.
    /// </summary>
    public Belvelio.Dom.DelegateDecl GetGraph(Belvelio.Dom.DelegateDecl graph, Belvelio.Dom.CSharpGraph father)
    {
      base.GetGraph(graph, father);
      for (ApexAST child = this.getFirstChild(); child != null; child = child.getNextSibling())
      {
        switch (child.Type)
        {
          // The type child is matched by its raw token number 5; the property and event nodes
          // match the same number.
          case 5:
            graph.ReturnType = (Belvelio.Dom.TypeRef)((ApexTypeRef)child).GetGraph(graph);
            break;
          case ApexTokenTypes.PARAMETERS:
            ((ApexDeclArgs)child).GetGraph(graph.Parameters, graph);
            break;
        }
      }
      // Set after the child loop, so it overrides any type attributes the base call may have set.
      graph.TypeAttributes = Belvelio.Dom.TypeModifiers.Delegate;
      // Registered after the loop so the name set by the base call is used.
      base.AddDefinition(graph, graph.Name, graph);
      return graph;
    }
  }
}
