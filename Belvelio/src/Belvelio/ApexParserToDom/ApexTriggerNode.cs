/*
 * Converts a trigger declaration into a MethodDecl inside its own scope, opened before the base
 * conversion and closed after the method is registered with AddDefinition. The first IDENT child
 * names the trigger, while later IDENT children, the trigger condition pairs and a bulk marker are
 * recorded as custom attributes, and a final trigger attribute is always appended. The shared
 * ApexCompileUnit.num_of_methods counter counts triggers as well as methods.
 */
namespace Belvelio.ApexParserToDom
{
  /// <summary>
  /// APEX Trigger definition.
  /// </summary>
  /// <remarks>Allowed children:
  /// MODIFIERS, TYPE, IDENT, PARAMETERS, or LITERAL_throws
  /// </remarks>
  public class ApexTriggerNode : ApexTypeMemberNode, Belvelio.ParserToDom.IMethodNode
  {
    /// <summary>
    /// Constructor for an ApexTriggerNode node.
    /// </summary>
    public ApexTriggerNode(antlr.BaseAST tok) : base(tok) { }
    /// <summary>
    /// Produces a MethodDecl graph node for an ApexTriggerNode node.
    /// </summary>
    /// <param name="father">father graph node.</param>
    /// <returns>MethodDecl graph node.</returns>
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      Belvelio.Dom.MethodDecl graph = new Belvelio.Dom.MethodDecl();
      return GetGraph(graph, father);
    }
    public new Belvelio.Dom.MethodDecl GetGraph(Belvelio.Dom.MethodDecl graph, Belvelio.Dom.CSharpGraph father)
    {
      OpenScope(graph);
      base.GetGraph(graph, father);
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
        else if ((child.Type == ApexTokenTypes.IDENT) && (graph.Name == ""))
        {
          graph.Name = child.getText();
        }
        else if (child.Type == ApexTokenTypes.IDENT)
        {
          Belvelio.Dom.CustomAttribute ca = new Belvelio.Dom.CustomAttribute();
          // An IDENT with text Foo gives the attribute target=Foo.
          ca.Name = "target=" + child.getText();
          ca._father = graph.CustomAttributes;
          graph.CustomAttributes.Add(ca);
          // Each attribute add also sets the collection's father to the method, so the collection
          // is parented whichever branch runs.
          graph.CustomAttributes._father = graph;
        }
        else if (child.Type == ApexTokenTypes.SLIST)
        {
          if (graph.Name != "InitializeComponent")
          {
            ApexStatements node = (ApexStatements)child;
            node.GetGraph(graph.Statements, graph);
          }
        }
        else if (child.Type == ApexTokenTypes.TRIGGER_CONDITION)
        {
          // Condition children are read two at a time as a pair: siblings before and insert give
          // the attribute event=before insert.
          antlr.BaseAST n = child.getFirstChild()._tok;
          while (n != null)
          {
            string obj = n.getText();
            string nm = "";
            n = n.getNextSibling() as antlr.BaseAST;
            if (n != null)
            {
              nm = n.getText();
              Belvelio.Dom.CustomAttribute ca = new Belvelio.Dom.CustomAttribute();
              ca._father = graph.CustomAttributes;
              ca.Name = "event=" + obj + " " + nm;
              graph.CustomAttributes.Add(ca);
              graph.CustomAttributes._father = graph;
            }
            n = n.getNextSibling() as antlr.BaseAST;
          }
        }
        else if (child.getText() == "bulk")
        {
          Belvelio.Dom.CustomAttribute ca = new Belvelio.Dom.CustomAttribute();
          ca._father = graph.CustomAttributes;
          ca.Name = "bulk=true";
          graph.CustomAttributes.Add(ca);
          graph.CustomAttributes._father = graph;
        }
      }
      

      //To determine who's my father's son.
      AddDefinition(graph, graph.Name, graph.ReturnType);
      CloseScope();

      // The trigger attribute is added after CloseScope, so it is the last entry in
      // CustomAttributes on every trigger.
      Belvelio.Dom.CustomAttribute attr = new Belvelio.Dom.CustomAttribute();
      attr.Name = "trigger";
      attr._father = graph.CustomAttributes;
      graph.CustomAttributes.Add(attr);
      graph.CustomAttributes._father = graph;

      return graph;
    }
  }
}
