namespace Belvelio.ApexParserToDom
{
  /// <summary>
  /// Struct definition. 
  /// </summary>
  /// <remarks>Allowed children:
  /// MODIFIERS, IDENT, EXTENDS_CLAUSE, IMPLEMENTS_CLAUSE, OBJBLOCK
  /// </remarks>
  public class ApexStructNode : ApexTypeNode, Belvelio.ParserToDom.IStructNode
  {
    /// <summary>
    /// Constructor for an ApexStructNode node.
    /// </summary>
    /// <param name="tok">ApexStructNode antlr node.</param>
    public ApexStructNode(antlr.BaseAST tok) : 
      base(tok)
    {
    }

    /// <summary>
    /// Produces a StructDecl graph node for an ApexStructNode node.
    /// </summary>
    /// <param name="father">father graph node.</param>
    /// <returns>StructDecl graph node.</returns>
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      Belvelio.Dom.StructDecl graph = new Belvelio.Dom.StructDecl();
      return GetGraph(graph, father);
    }

    /// <summary>
    /// Fills a caller-supplied StructDecl. The scope opened here stays current while the base class
    /// fills in name and members, so nested definitions land inside this struct's scope.
    /// </summary>
    public Belvelio.Dom.StructDecl GetGraph(Belvelio.Dom.StructDecl graph, Belvelio.Dom.CSharpGraph father)
    {
      OpenScope(graph);
      base.GetGraph(graph, father);
      graph.TypeAttributes = Belvelio.Dom.TypeModifiers.Struct;
      // The struct itself is registered only after the base call has set graph.Name.
      AddDefinition(graph, graph.Name, graph);
      this.CloseScope();
      return graph;    
    }
  }
}
