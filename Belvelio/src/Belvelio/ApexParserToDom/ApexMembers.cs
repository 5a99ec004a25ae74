/*
 * Converts the member list of a type body into a MemberDeclCollection, walking the children in
 * source order and handing each to the node class for its kind: constants, fields, methods,
 * properties, indexers, constructors, enum members, and nested classes, enums and interfaces. Each
 * result is added to the same collection, which is also passed as father to the child's GetGraph.
 * All static initializer blocks are folded into one static constructor by CreateStaticConstructor,
 * which relinks the shared antlr tree, and the staticConstWasSet field keeps that from happening
 * twice. Every conversion is bracketed by trace messages carrying the child's LinePragma.
 */
namespace Belvelio.ApexParserToDom
{
  /// <summary>
  /// Struct body block.
  /// </summary>
  /// <remarks>Allowed children:
  /// INSTANCE_INIT, STATIC_INIT, TYPE, IDENT, PARAMETERS, LITERAL_throws, SLIST, DEFAULT, VOID_LIST, COMPOUND_STAT, SWITCH_BLOCK_LABEL_LIST, OBJBLOCK, STAR,
  /// </remarks>
  public class ApexMembers : ApexAST, Belvelio.ParserToDom.IMembers
  {
    /// <summary>
    /// Constructor for an ApexMembers node.
    /// </summary>
    /// <param name="tok">ApexMembers antlr node.</param>
    public ApexMembers(antlr.BaseAST tok) : 
      base(tok)
    {
    }
    /// <summary>
    /// Produces a MemberDeclCollection graph node for an ApexMembers node.
    /// </summary>
    /// <param name="father">father graph node.</param>
    /// <returns>MemberDeclCollection graph node.</returns>
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      Belvelio.Dom.MemberDeclCollection graph = new Belvelio.Dom.MemberDeclCollection();
      return GetGraph(graph, father);
    }
    /// <summary>
    /// Set once the first STATIC_INIT child has been turned into the static constructor; it stays
    /// set on this instance, so later STATIC_INIT children, and any later GetGraph call on the same
    /// node, add no second constructor.
    /// </summary>
    private bool staticConstWasSet = false;

    public Belvelio.Dom.MemberDeclCollection GetGraph(Belvelio.Dom.MemberDeclCollection graph, Belvelio.Dom.CSharpGraph father)
    {
      base.GetGraph(graph, father);
      ApexAST child;
      for (child = this.getFirstChild();
           child != null;
           child = child.getNextSibling())
      {
        // Constant declaration statements are recognised by class before the token-type switch and
        // rewrapped as ApexConstantNode over the same antlr token, since that class is what
        // produces a ConstantDecl.
        if (child is ApexConstantDeclStmt)
        {
          Log.Trace("Before parsing ConstantNode of the file: " + child.LinePragma.ToString());
          child = new ApexConstantNode(child._tok);
          graph.Add((Belvelio.Dom.ConstantDecl)((ApexConstantNode)child).GetGraph(graph));
          Log.Trace("After parsing ConstantNode of the file: " + child.LinePragma.ToString());
        }
        else
        {
          // Children whose type matches none of the cases below are skipped without error.
          switch (child.Type)
          {
            case ApexTokenTypes.VARIABLE:
              Log.Trace("Before parsing VARIABLENode of the file: " + child.LinePragma.ToString());
              // The cast to ApexFieldNode relies on VARIABLE children having been created as that
              // class; each other case relies on the same for its own node class.
              graph.Add((Belvelio.Dom.FieldDecl)((ApexFieldNode)child).GetGraph(graph));
              Log.Trace("After parsing VARIABLENode of the file: " + child.LinePragma.ToString());
              break;
            case ApexTokenTypes.METHOD:
              Log.Trace("Before parsing METHODNode of the file: " + child.LinePragma.ToString());
              graph.Add((Belvelio.Dom.MethodDecl)((ApexMethodNode)child).GetGraph(graph));
              Log.Trace("After parsing METHODNode of the file: " + child.LinePragma.ToString());
              break;
            case ApexTokenTypes.PROPERTY:
              Log.Trace("Before parsing VARIABLE_PARAMETERNode of the file: " + child.LinePragma.ToString());
              graph.Add((Belvelio.Dom.PropertyDecl)((ApexPropertyNode)child).GetGraph(graph));
              Log.Trace("After parsing VARIABLE_PARAMETERNode of the file: " + child.LinePragma.ToString());
              break;
            case ApexTokenTypes.STATIC_INIT:
              if (staticConstWasSet == false)
              {
                Log.Trace("Before parsing STATIC_INITNode of the file: " + child.LinePragma.ToString());
                // The first static initializer absorbs the statements of all later ones, so
                // together they become a single static constructor.
                graph.Add(CreateStaticConstructor(child, graph));
                staticConstWasSet = true;
                Log.Trace("After parsing STATIC_INITNode of the file: " + child.LinePragma.ToString());
              }
              break;
            case ApexTokenTypes.INDEXER:
              Log.Trace("Before parsing NDEXNode of the file: " + child.LinePragma.ToString());
              graph.Add((Belvelio.Dom.IndexerDecl)((ApexIndexerNode)child).GetGraph(graph));
              Log.Trace("After parsing NDEXNode of the file: " + child.LinePragma.ToString());
              break;
            case ApexTokenTypes.CTOR_DEF:
              Log.Trace("Before parsing CTORNode of the file: " + child.LinePragma.ToString());
              Belvelio.Dom.ConstructorDecl constructor = (Belvelio.Dom.ConstructorDecl)((ApexConstructorNode)child).GetGraph(graph);
              graph.Add(constructor);
              Log.Trace("After parsing CTORNode of the file: " + child.LinePragma.ToString());
              break;
            case ApexTokenTypes.ENUM_CONSTANT_DEF:
              Log.Trace("Before parsing ENUMNode of the file: " + child.LinePragma.ToString());
              graph.Add((Belvelio.Dom.EnumMemberDecl)((ApexEnumMemberNode)child).GetGraph(graph));
              Log.Trace("After parsing ENUMNode of the file: " + child.LinePragma.ToString());
              break;
            case ApexTokenTypes.CLASS_DEF:
              Log.Trace("Before parsing CLASSNode of the file: " + child.LinePragma.ToString());
              graph.Add((Belvelio.Dom.ClassDecl)((ApexClassNode)child).GetGraph(graph));
              Log.Trace("After parsing CLASSNode of the file: " + child.LinePragma.ToString());
              break;
            case ApexTokenTypes.ENUM_DEF:
              Log.Trace("Before parsing ENUMNode of the file: " + child.LinePragma.ToString());
              graph.Add((Belvelio.Dom.ClassDecl)((ApexEnumNode)child).GetGraph(graph));
              Log.Trace("After parsing ENUMNode of the file: " + child.LinePragma.ToString());
              break;
            case ApexTokenTypes.INTERFACE_DEF:
              Log.Trace("Before parsing INTERFACENode of the file: " + child.LinePragma.ToString());
              graph.Add((Belvelio.Dom.InterfaceDecl)((ApexInterfaceNode)child).GetGraph(graph));
              Log.Trace("After parsing INTERFACENode of the file: " + child.LinePragma.ToString());
              break;
          }      
        }      
      }
     
      return graph;
    }

    /// <summary>
    /// Merges the statement lists of tok and every following STATIC_INIT sibling into tok's own
    /// list, then converts tok as a constructor and marks it static.
    /// </summary>
    private Belvelio.Dom.MemberDecl CreateStaticConstructor(ApexAST tok, 
                                                             Belvelio.Dom.MemberDeclCollection graph)
    {
      ApexAST staticConst = tok;
      antlr.CommonAST result = null;
      while (staticConst != null)
      {
        if (staticConst.Type == ApexTokenTypes.STATIC_INIT)
        {
          // The first child of the first child of a STATIC_INIT token is taken as the head of that
          // block's statement list.
          antlr.CommonAST next  = (antlr.CommonAST) staticConst._tok.getFirstChild().getFirstChild();
          if (result == null)
          {
            result = next;
          }
          else
          {
            // Links each later block onto the end of the statements gathered so far. This changes
            // the shared antlr tree in place.
            antlr.collections.AST last = result;
            // Walks to the current tail; stopping where the following node is already next keeps a
            // repeated merge from linking a list onto itself. Example: blocks {a1}, {b1, b2} and
            // {c1} end up as the single chain a1, b1, b2, c1.
            while (last.getNextSibling() != null && last.getNextSibling() != next)
            {
              last = last.getNextSibling();
            }
            last.setNextSibling(next);
          }
        }
        staticConst = staticConst.getNextSibling();
      }
      // The constructor is built from tok's own token, whose statement list now holds every merged
      // statement.
      ApexConstructorNode constructor = new ApexConstructorNode(tok._tok);
      Belvelio.Dom.ConstructorDecl constructordecl = (Belvelio.Dom.ConstructorDecl)constructor.GetGraph(graph);
      constructordecl.Attributes = Belvelio.Dom.Modifiers.Static;
      return constructordecl;
    }
  }
}
