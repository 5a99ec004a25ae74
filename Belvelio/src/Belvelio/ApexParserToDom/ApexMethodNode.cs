namespace Belvelio.ApexParserToDom
{
  /// <summary>
  /// APEX Method definition.
  /// </summary>
  /// <remarks>Allowed children:
  /// MODIFIERS, TYPE, IDENT, PARAMETERS, or LITERAL_throws
  /// </remarks>
  public class ApexMethodNode : ApexTypeMemberNode, Belvelio.ParserToDom.IMethodNode
  {
    /// <summary>
    /// Constructor for an ApexMethodNode node.
    /// </summary>
    public ApexMethodNode(antlr.BaseAST tok) : base(tok) { }
    /// <summary>
    /// Produces a MethodDecl graph node for an ApexMethodNode node.
    /// </summary>
    /// <param name="father">father graph node.</param>
    /// <returns>MethodDecl graph node.</returns>
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      Belvelio.Dom.MethodDecl graph = new Belvelio.Dom.MethodDecl();
      return GetGraph(graph, father);
    }
    /// <summary>
    /// Fills a caller-supplied MethodDecl within its own scope, so parameters and locals are
    /// defined inside the method.
    /// </summary>
    public new Belvelio.Dom.MethodDecl GetGraph(Belvelio.Dom.MethodDecl graph, Belvelio.Dom.CSharpGraph father)
    {
        OpenScope(graph);
        base.GetGraph(graph, father);
        // Global counter shared by methods and triggers; it is raised on every build, including
        // repeated builds of the same node.
        ApexCompileUnit.num_of_methods++;
        graph.Attributes = graph.Attributes;
        for (ApexAST child = this.getFirstChild(); child != null; child = child.getNextSibling())
        {
          if (child.Type == ApexTokenTypes.PARAM_DEFINITIONS)
          {
            ((ApexDeclArgs)child).GetGraph(graph.Parameters, graph);
          }
          else if (child.Type == ApexTokenTypes.TYPE)
          {
            graph.ReturnType = (Belvelio.Dom.TypeRef)((ApexTypeRef)child).GetGraph(graph);
          }
          else if (child.Type == ApexTokenTypes.VECTOR_TYPE)
          {
            graph.Name = ApexQualIdent.GetFullName((ApexQualIdent)child);
          }
          else if (child.Type == ApexTokenTypes.IDENT)
          {
            graph.Name = child.getText();
            graph.LinePragma = child.LinePragma;
          }
          else if (child.Type == ApexTokenTypes.SLIST)
          {
              // A method named InitializeComponent keeps an empty body. This only works if the
              // name child comes before the SLIST child.
              if (graph.Name != "InitializeComponent")
              {
                  ApexStatements node = (ApexStatements)child;
                  node.GetGraph(graph.Statements, graph);
              }
          }    
        }
        //To determine who's my father's son.
        AddDefinition(graph, graph.Name, graph.ReturnType);

        // The scope must close after AddDefinition, so the method is registered while its own
        // scope is still current.
        CloseScope();

        return graph;
    }
  }
}
