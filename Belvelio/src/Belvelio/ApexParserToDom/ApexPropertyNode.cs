/*
 * Converts a property declaration node into a PropertyDecl by reading its type, its name from
 * either a qualified name or a plain REFORMAT token, and its get and set accessor blocks. Before
 * the set accessor is converted, an implicit value reference is registered through AddSymbol, and
 * its Definition is then attached to the accessor as ValueDefinition. The finished property is
 * registered with AddDefinition under its name and type.
 */
namespace Belvelio.ApexParserToDom
{
  /// <summary>
  /// Property definition.
  /// </summary>
  /// <remarks>Allowed children:
  /// MODIFIERS, TYPE, IDENT, OBJBLOCK
  /// </remarks>
  public class ApexPropertyNode : ApexTypeMemberNode, Belvelio.ParserToDom.IPropertyNode
  {
    /// <summary>
    /// Constructor for an ApexPropertyNode node.
    /// </summary>
    /// <param name="tok">ApexPropertyNode antlr node.</param>
    public ApexPropertyNode(antlr.BaseAST tok) : 
      base(tok)
    {
    }
    /// <summary>
    /// Produces a PropertyDecl graph node for an ApexPropertyNode node.
    /// </summary>
    /// <param name="father">father graph node.</param>
    /// <returns>PropertyDecl graph node.</returns>
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      Belvelio.Dom.PropertyDecl graph = new Belvelio.Dom.PropertyDecl();
      return GetGraph(graph, father);
    }

    public new Belvelio.Dom.PropertyDecl GetGraph(Belvelio.Dom.PropertyDecl graph, Belvelio.Dom.CSharpGraph father)
    {
      base.GetGraph(graph, father);
      for (ApexAST child = this.getFirstChild();
           child != null;
           child = child.getNextSibling()
          )
      {
        switch (child.Type)
        {
          case 5:
            graph.Type = (Belvelio.Dom.TypeRef)((ApexTypeRef)child).GetGraph(graph);
            break;
          case ApexTokenTypes.QUAL_IDENT:
            graph.Name = ApexQualIdent.GetFullName((ApexQualIdent)child);
            break;
          case ApexTokenTypes.REFORMAT:
            graph.Name = child.getText();
            break;
          case ApexTokenTypes.ITERVAL:
            // An ITERVAL child whose text is neither get nor set is ignored.
            if (child.getText() == "get")
            {
              graph.HasGet = true;
              graph.GetAccessor = ((ApexAccessorNode)child).GetGraph(graph.GetAccessor, graph);
            }
            else if (child.getText() == "set")
            {
              graph.HasSet = true;
              // The implicit value symbol takes this node's LinePragma and the property's own
              // father, not the property, as its father.
              Belvelio.Dom.UnknownReference val = new Belvelio.Dom.UnknownReference();
              val.VariableName = "value";
              val._father = father;
              val.LinePragma = LinePragma;
              base.AddSymbol(val, val.VariableName);
              graph.SetAccessor = ((ApexAccessorNode)child).GetGraph(graph.SetAccessor, graph);
              graph.SetAccessor.ValueDefinition = (GARVILIO.CSharp.SymbolTable.Definition)val.Definition;
            }
            break;
        }
      }

      // Both accessor objects are read here whether or not a get or set block appeared; any one
      // still without a father is parented to the property.
      if (graph.GetAccessor._father == null)
        graph.GetAccessor._father = graph;
      if (graph.SetAccessor._father == null)
        graph.SetAccessor._father = graph;
      base.AddDefinition(graph, graph.Name, graph.Type);
      return graph;
    }
  }
}
