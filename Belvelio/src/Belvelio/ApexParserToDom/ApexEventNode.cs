/*
 * Converts an event declaration node into an EventDecl by reading each child by its token type:
 * the type, plain declarators, a qualified-name declarator, and add or remove accessor blocks. Any
 * explicit accessor or qualified name marks the event as using accessors, and an EXPR child aborts
 * the conversion with an exception. The type is copied onto the declarators only after the loop,
 * so the type child may come before or after them.
 */
namespace Belvelio.ApexParserToDom
{
  /// <summary>
  /// Event definition.
  /// </summary>
  /// <remarks>Allowed children:
  /// MODIFIERS, TYPE, VARIABLE_DEF, OBJBLOCK, IDENT
  /// </remarks>
  public class ApexEventNode : ApexTypeMemberNode, Belvelio.ParserToDom.IEventNode
  {
    /// <summary>
    /// Constructor for an ApexEventNode node.
    /// </summary>
    /// <param name="tok">ApexEventNode antlr node.</param>
    public ApexEventNode(antlr.BaseAST tok) : 
      base(tok)
    {
    }
    /// <summary>
    /// Produces a EventDecl graph node for an ApexEventNode node.
    /// </summary>
    /// <param name="father">father graph node.</param>
    /// <returns>EventDecl graph node.</returns>
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      Belvelio.Dom.EventDecl graph = new Belvelio.Dom.EventDecl();
      return GetGraph(graph, father); 
    }

    public Belvelio.Dom.EventDecl GetGraph(Belvelio.Dom.EventDecl graph, Belvelio.Dom.CSharpGraph father)
    {
      base.GetGraph(graph, father);
      for (ApexAST child = this.getFirstChild(); 
           child != null; 
           child = child.getNextSibling())
      {
        switch (child.Type)
        {
          // Children whose Type is 5 are read as the event's type reference.
          case 5:
            graph.Type = (Belvelio.Dom.TypeRef)((ApexTypeRef)child).GetGraph(graph);
            break;
          case ApexTokenTypes.REFORMAT:
            ApexDeclarator declarator = new ApexDeclarator(child._tok);
            declarator.GetGraph(graph.Delcarators, graph);
            break;
          case ApexTokenTypes.QUAL_IDENT:
            graph.UsesAccessors = true;
            Belvelio.Dom.Declarator decl = new Belvelio.Dom.Declarator();
            // A qualified name becomes one declarator named by its full name, built directly
            // rather than through ApexDeclarator.
            decl.Name = ApexQualIdent.GetFullName((ApexQualIdent)child);
            graph.Delcarators.Add(decl);
            break;
          case ApexTokenTypes.ITERVAL:
            // An ITERVAL child whose text is neither add nor remove is ignored.
            if (child.getText() == "add")
            {
              graph.UsesAccessors = true;
              graph.AddAccessor = (Belvelio.Dom.AccessorDecl)((ApexAccessorNode)child).GetGraph(graph);
            }
            else if (child.getText() == "remove")
            {
              graph.UsesAccessors = true;
              graph.RemoveAccessor = (Belvelio.Dom.AccessorDecl) ((ApexAccessorNode)child).GetGraph(graph);
            }
                break;
          case ApexTokenTypes.EXPR:throw new System.Exception("ApexAST event - cant have expr");
        }
      }
      foreach (Belvelio.Dom.Declarator declarator in graph.Delcarators)
      {
        declarator.Definition.Type = graph.Type;
      }
      return graph;
    }
  }
}
