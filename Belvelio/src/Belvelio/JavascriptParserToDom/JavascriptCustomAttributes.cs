/*
 * Converts parser tree nodes for attribute lists, single attributes, parameter and argument lists
 * and variable declarators into Dom graph objects. The list-level classes offer a typed GetGraph
 * overload that fills a collection the caller supplies. Their plain GetGraph(father) override only
 * throws, so callers must use the typed overload. Each typed overload first calls base.GetGraph to
 * transfer the shared node properties, then walks the node's children by token type and hands each
 * relevant child to an item converter or to JavascriptExpression.Parse. The modifier,
 * argument-direction, operator and assignment-operator nodes have no conversion of their own and
 * only throw.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{

  //--- JavascriptCustomAttributes ---------------------------------
  public class JavascriptCustomAttributes : JavascriptAST, Belvelio.ParserToDom.ICustomAttributes
  {
    #region Construction

    /// <summary>
    /// Holds an attribute section node; its children are optional target specifiers and
    /// CUSTOMATTRIBUTE items, read in sibling order.
    /// </summary>
    public JavascriptCustomAttributes(antlr.BaseAST tok) : base(tok)
    {
      // no body
    }

    #endregion Construction

    #region ITreeParseNode Members

    //--- GetGraph -------------------------------------------
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      // An attribute list has no Dom object of its own, so asking for one is treated as a misuse;
      // the typed overload below fills an existing CustomAttributeCollection instead.
      throw new System.MethodAccessException("Code should never call GetGraph() on CustomAttributes");
    }/*--- GetGraph -------------------------------------------*/

    //--- GetGraph -------------------------------------------
    public Belvelio.Dom.CustomAttributeCollection GetGraph(Belvelio.Dom.CustomAttributeCollection graph, Belvelio.Dom.CSharpGraph father)
    {
      #region own fields

      // The target is carried across loop iterations, so a target specifier applies to every
      // attribute that follows it in the same list; attributes before any specifier keep Empty.
      Belvelio.Dom.AttributeTarget target = Belvelio.Dom.AttributeTarget.Empty;

      // transfer properties
      base.GetGraph(graph, father);

      // own fields
      //-------------------------------------------------
      for (JavascriptAST child = getFirstChild(); (child != null); child = child.getNextSibling())
      {
        // target specifier present
        //-------------------------------------
        if (child.Type == TokenTypes.CUSTOMATTRIBUTETARGET)
        {
          // The target word is the first grandchild's text; a specifier with no grandchild leaves
          // the previous target in force.
          JavascriptAST grandChild = child.getFirstChild();
          if (grandChild != null) { target = JavascriptCustomAttribute.ParseTarget(grandChild.getText()); }
        }/*--- if CUSTOMATTRIBUTETARGET ---------------------------------*/

        // custom attributes present
        //-------------------------------------
        else if (child.Type == TokenTypes.CUSTOMATTRIBUTE)
        {
          // The child is cast directly to JavascriptCustomAttribute, so any CUSTOMATTRIBUTE node
          // must be built as that class; the collection is passed as the new attribute's father.
          Belvelio.Dom.CustomAttribute tmp = (Belvelio.Dom.CustomAttribute)((JavascriptCustomAttribute)child).GetGraph(graph);
          // The current target is stamped on after conversion, because the single-attribute
          // converter never sees the specifier node.
          tmp.AttributeTarget = target;
          graph.Add(tmp);
        }
      }/*--- for childs ---------------------------------*/

      #endregion own fields

      // The collection is returned to the caller, which already owns it, with attributes in source
      // order.
      return graph;

    }/*--- GetGraph -------------------------------------------*/

    #endregion ITreeParseNode Members

  }/*--- JavascriptCustomAttributes ---------------------------------*/

  //--- JavascriptCustomAttribute ---------------------------------
  public class JavascriptCustomAttribute : JavascriptAST, Belvelio.ParserToDom.ICustomAttribute
  {
    #region Construction

    //-----------------------------------------------
    public JavascriptCustomAttribute(antlr.BaseAST tok) : base(tok)
    {
      // no body
    }

    #endregion Construction

    #region ITreeParseNode Members

    //--- GetGraph -------------------------------------------
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {

      // Unlike the list classes, a single attribute can build its own graph: a fresh
      // CustomAttribute is created and filled by the typed overload.
      Belvelio.Dom.CustomAttribute graph = new Belvelio.Dom.CustomAttribute();
      return GetGraph(graph, father);
    }

    //--- GetGraph -------------------------------------------
    public Belvelio.Dom.CustomAttribute GetGraph(Belvelio.Dom.CustomAttribute graph, Belvelio.Dom.CSharpGraph father)
    {
      // transfer properties
      base.GetGraph(graph, father);

      //--------------------------------------------------
      // iterate childs
      JavascriptAST grandChild;

      // iterate childs
      for (JavascriptAST child = getFirstChild(); (child != null); child = child.getNextSibling())
      {

        // first child: custom attribute name
        if (child.Type == TokenTypes.QUALIDENT)
        {
          JavascriptAST tmp = child.getFirstChild();
          // For a qualified name only the first grandchild's text is taken; with no grandchild the
          // name becomes empty. If both a QUALIDENT and an IDENT child occur, whichever comes
          // later wins.
          graph.Name = (tmp != null) ? tmp.getText() : "";
        }

        // first child: single-word name
        else if (child.Type == TokenTypes.IDENT)
        {
          // A single-word name is the child's own text.
          graph.Name = child.getText();
        }

        // process method params
        else if (child.Type == TokenTypes.PARAMDECLR)
        {
          // parse attribute params
          for (grandChild = child.getFirstChild(); (grandChild != null); )
          {
            //-----------------------------------
            if (grandChild is JavascriptExpression expr1)
            {
              // parse expression
              Expression expr2 = JavascriptExpression.Parse(expr1, graph);

              // Arguments are appended in source order; an attribute with no PARAMDECLR child
              // keeps an empty Parameters collection.
              graph.Parameters.Add(expr2);

              // skip until next expression
              for (; ((grandChild != null) &&
                (grandChild.Type != TokenTypes.COMA)
                ); grandChild = grandChild.getNextSibling()) { }
            }/*--- if JavascriptExpression ---------------------------------*/

            // skip coma
            if (grandChild != null)
            {
              // Advances past the comma, or past a non-expression node, so the outer loop cannot
              // stall. Trace: grandchildren EXPR, COMA, EXPR give two parameters: the first EXPR
              // is parsed, the inner loop stops on COMA, this step moves to the second EXPR, which
              // is parsed and then runs off the end.
              grandChild = grandChild.getNextSibling();
            }

          }/*--- for grandChilds ---------------------------------*/

        }/*--- if PARAMDECLR ---------------------------------*/

      }/*--- for childs ---------------------------------*/

      return graph;

    }/*--- GetGraph -------------------------------------------*/

    #endregion ITreeParseNode Members

    #region Parse

    //--- ParseTarget -------------------------------------------
    public static Belvelio.Dom.AttributeTarget ParseTarget(string name)
    {
      // parse child
      //-------------------------------------------------
      Belvelio.Dom.AttributeTarget target = Belvelio.Dom.AttributeTarget.Empty;
      // Matching is case-insensitive because the name is lowercased first. Example: "Param"
      // becomes "param" and maps to Parameter; a word with no case, such as "foo", leaves Empty.
      switch (name.ToLower())
      {

        // Both the long and short spellings select Parameter.
        case ("parameter"):
        case ("param"):
          target = Belvelio.Dom.AttributeTarget.Parameter;
          break;
        case ("field"):
          target = Belvelio.Dom.AttributeTarget.Field;
          break;
        case ("propertyindexer"):
          target = Belvelio.Dom.AttributeTarget.PropertyIndexer;
          break;
        case ("propertygetaccessor"):
          target = Belvelio.Dom.AttributeTarget.PropertyGetAccessor;
          break;
        case ("propertysetaccessor"):
          target = Belvelio.Dom.AttributeTarget.PropertySetAccessor;
          break;
        case ("eventfield"):
          target = Belvelio.Dom.AttributeTarget.EventField;
          break;
        case ("eventproperty"):
          target = Belvelio.Dom.AttributeTarget.EventProperty;
          break;
        case ("eventadd"):
          target = Belvelio.Dom.AttributeTarget.EventAdd;
          break;
        case ("eventremove"):
          target = Belvelio.Dom.AttributeTarget.EventRemove;
          break;
        case ("event"):
          target = Belvelio.Dom.AttributeTarget.Event;
          break;
        case ("property"):
          target = Belvelio.Dom.AttributeTarget.Property;
          break;
        case ("return"):
          target = Belvelio.Dom.AttributeTarget.Return;
          break;
        case ("method"):
          target = Belvelio.Dom.AttributeTarget.Method;
          break;
        case ("type"):
          target = Belvelio.Dom.AttributeTarget.Type;
          break;
        case ("assembly"):
          target = Belvelio.Dom.AttributeTarget.Assembly;
          break;
        case ("module"):
          target = Belvelio.Dom.AttributeTarget.Module;
          break;
        case ("class"):
          target = Belvelio.Dom.AttributeTarget.Class;
          break;
        case ("struct"):
          target = Belvelio.Dom.AttributeTarget.Struct;
          break;
        case ("interface"):
          target = Belvelio.Dom.AttributeTarget.Interface;
          break;
        case ("enum"):
          target = Belvelio.Dom.AttributeTarget.Enum;
          break;
        case ("delegate"):
          target = Belvelio.Dom.AttributeTarget.Delegate;
          break;

      }/*--- switch ---------------------------------*/

      // Callers receive Empty for any unrecognised target word rather than an error.
      return target;
    }/*--- ParseTarget -------------------------------------------*/

    #endregion Parse

  }/*--- JavascriptCustomAttribute ---------------------------------*/

  //--- JavascriptModifierAttributes ---------------------------------
  public class JavascriptModifierAttributes : JavascriptAST, Belvelio.ParserToDom.IModifierAttributes
  {
    #region Construction

    //-----------------------------------------------
    public JavascriptModifierAttributes(antlr.BaseAST tok) : base(tok)
    {
      // no body
    }

    #endregion Construction

    #region ITreeParseNode Members

    //--- GetGraph -------------------------------------------
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      // Modifier nodes are not converted here; calling GetGraph on one throws.
      throw new System.MethodAccessException("Code should never call GetGraph() on ModifierAttributes");
    }/*--- GetGraph -------------------------------------------*/

    #endregion ITreeParseNode Members

  }/*--- JavascriptModifierAttributes ---------------------------------*/

  //--- JavascriptDeclArgs ---------------------------------
  public class JavascriptDeclArgs : JavascriptAST, Belvelio.ParserToDom.IDeclArgs
  {
    #region Construction

    //-----------------------------------------------
    public JavascriptDeclArgs(antlr.BaseAST tok) : base(tok)
    {
      // no body
    }

    #endregion Construction

    #region ITreeParseNode Members

    //--- GetGraph -------------------------------------------
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      // A parameter declaration list is filled through the typed overload below, never as a
      // standalone graph.
      throw new System.MethodAccessException("Code should never call GetGraph() on DeclArgs");
    }/*--- GetGraph -------------------------------------------*/

    //--- GetGraph -------------------------------------------
    public Belvelio.Dom.ParamDeclCollection GetGraph(Belvelio.Dom.ParamDeclCollection graph, Belvelio.Dom.CSharpGraph father)
    {
      // transfer properties
      base.GetGraph(graph, father);

      // process childs
      for (JavascriptAST child = getFirstChild(); (child != null); child = child.getNextSibling())
      {
        // declarator
        if (child.Type == TokenTypes.DECLR_ITEM)
        {
          // Only DECLR_ITEM children become parameters; each is cast to JavascriptDeclArg and
          // converted with the collection as father, keeping source order.
          graph.Add((Belvelio.Dom.ParamDecl)((JavascriptDeclArg)child).GetGraph(graph));
        }/*--- if DECLR_ITEM ---------------------------------*/

      }/*--- for childs ---------------------------------*/

      return graph;
    }/*--- GetGraph -------------------------------------------*/

    #endregion ITreeParseNode Members

  }/*--- JavascriptDeclArgs ---------------------------------*/

  //--- JavascriptArgs ---------------------------------
  public class JavascriptArgs : JavascriptAST, Belvelio.ParserToDom.IArgs
  {
    #region Construction

    //-----------------------------------------------
    public JavascriptArgs(antlr.BaseAST tok) : base(tok)
    {
      // no body
    }

    #endregion Construction

    #region ITreeParseNode Members

    //--- GetGraph -------------------------------------------
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      throw new System.MethodAccessException("Code should never call GetGraph() on Args");
    }/*--- GetGraph -------------------------------------------*/

    //--- GetGraph -------------------------------------------
    public Belvelio.Dom.ParamCollection GetGraph(Belvelio.Dom.ParamCollection graph, Belvelio.Dom.CSharpGraph father)
    {
      // transfer properties
      base.GetGraph(graph, father);

      // process childs
      for (JavascriptAST child = getFirstChild(); (child != null); child = child.getNextSibling())
      {
        // argument expression
        if (child.Type == TokenTypes.EXPR)
        {
          // Each EXPR child is rewrapped as a new JavascriptArg built from the child's token, and
          // the result is cast to Param; children of any other token type, such as separators, are
          // skipped.
          graph.Add((Belvelio.Dom.Param)(new JavascriptArg(child._tok)).GetGraph(graph));
        }/*--- if EXPR ---------------------------------*/

      }/*--- for childs ---------------------------------*/

      return graph;
    }/*--- GetGraph -------------------------------------------*/

    #endregion ITreeParseNode Members

  }/*--- JavascriptArgs ---------------------------------*/

  //--- JavascriptArgDirection ---------------------------------
  public class JavascriptArgDirection : JavascriptAST, Belvelio.ParserToDom.IArgDirection
  {
    #region Construction

    //-----------------------------------------------
    public JavascriptArgDirection(antlr.BaseAST tok) : base(tok)
    {
      // no body
    }

    #endregion Construction

    #region ITreeParseNode Members

    //--- GetGraph -------------------------------------------
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      // Argument direction nodes have no conversion here; calling GetGraph on one throws.
      throw new System.MethodAccessException("Code should never call GetGraph() on ArgDirection");
    }/*--- GetGraph -------------------------------------------*/

    #endregion ITreeParseNode Members

  }/*--- JavascriptArgDirection ---------------------------------*/

  //--- JavascriptOp ---------------------------------
  public class JavascriptOp : JavascriptAST, Belvelio.ParserToDom.IOp
  {
    #region Construction

    //-----------------------------------------------
    public JavascriptOp(antlr.BaseAST tok) : base(tok)
    {
      // no body
    }

    #endregion Construction

    #region ITreeParseNode Members

    //--- GetGraph -------------------------------------------
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      // Operator nodes have no standalone conversion; calling GetGraph on one throws.
      throw new System.MethodAccessException("Code should never call GetGraph() on Op");
    }/*--- GetGraph -------------------------------------------*/

    #endregion ITreeParseNode Members
  }/*--- JavascriptOp ---------------------------------*/

  //--- JavascriptDeclarator ---------------------------------
  public class JavascriptDeclarator : JavascriptAST, Belvelio.ParserToDom.IDeclarator
  {
    #region Construction

    /// <summary>
    /// A declarator node is the identifier itself; its initializer follows as a sibling, not a
    /// child.
    /// </summary>
    public JavascriptDeclarator(antlr.BaseAST tok) : base(tok)
    {
      // no body
    }

    #endregion Construction

    #region ITreeParseNode Members

    //--- GetGraph -------------------------------------------
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      // A declarator is converted only into an existing DeclaratorCollection through the typed
      // overload.
      throw new System.MethodAccessException("Code should never call GetGraph() on Declarator");
    }/*--- GetGraph -------------------------------------------*/

    //--- GetGraph -------------------------------------------
    public Belvelio.Dom.DeclaratorCollection GetGraph(Belvelio.Dom.DeclaratorCollection graph, Belvelio.Dom.CSharpGraph father)
    {
      // transfer properties
      base.GetGraph(graph, father);

      // One Declarator is built per call, linked to the collection as its father before its name
      // or initializer are set.
      Belvelio.Dom.Declarator d = new Belvelio.Dom.Declarator();
      // Setting the father first lets the initializer expression and definition registration see
      // the declarator's parent chain.
      d._father = graph;

      // iterate childs
      //--------------------------------------------------
      for (JavascriptAST child = this; (child != null); child = child.getNextSibling())
      {
        //  identifier
        //-------------------------------------
        if (child.Type == TokenTypes.IDENT || child.Type == TokenTypes.MEMBER_ACCESS)
        {
          // The name and its initializer follow as siblings; a later name starts the next declarator.
          if (child != this)
            break;
          // Only this node's text becomes the name; the break above stops at the next identifier,
          // so `a = 1, b` yields only a here.
          d.Name = child.getText();
        }/*--- if Name ---------------------------------*/

        // initialization expression
        //-------------------------------------
        else if (child.Type == TokenTypes.DECLR_INIT)
        {
          // The initializer's expression is the first child of the DECLR_INIT node.
          JavascriptAST grandChild = child.getFirstChild();
          if (grandChild != null)
          {
            // Only an EXPR grandchild is parsed into InitExpression; other node types leave it
            // unset here.
            if (grandChild.Type == TokenTypes.EXPR)
            {
              try
              {
                // The grandchild's token is rewrapped in a new JavascriptExpression before
                // parsing. If parsing throws, the exception is caught and InitExpression keeps its
                // earlier value, which is then handled by the null default below.
                d.InitExpression = JavascriptExpression.Parse(new JavascriptExpression(grandChild._tok), graph);
                d.InitExpression._father = d;
              }
              catch (Exception ex)
              {
                ex.ToString();
              }
            }
            // Root-expression registration is skipped when the initializer node is a built-in type
            // or an object creation; otherwise InitExpression is recorded against the Declarator
            // type under the member name InitExpression.
            if (!(grandChild is JavascriptBuiltInType) && !(grandChild is JavascriptObjectCreateExpr))
            {
              AddRootExpression(d.InitExpression, d.GetType(), "InitExpression");
            }
          }/*--- if InitExpression ---------------------------------*/
        }
      }

      // A declarator without a usable initializer gets a NullLiteral, so InitExpression is never
      // null after this point. Example: `var x;` ends with x = null.
      if (d.InitExpression == null)
      {
        NullLiteral l = new NullLiteral();
        d.InitExpression = l;
        d.InitExpression._father = d;
      }
      // add definition
      AddDefinition(d, d.Name, null);
      // The definition is registered under the declarator's name before the declarator is appended
      // to the caller's collection.
      graph.Add(d);

      return graph;
    }/*--- GetGraph -------------------------------------------*/

    #endregion ITreeParseNode Members

  }/*--- JavascriptDeclarator ---------------------------------*/

  //--- JavascriptAssignOp ---------------------------------
  public class JavascriptAssignOp : JavascriptAST, Belvelio.ParserToDom.IAssignOp
  {
    #region Construction

    //-----------------------------------------------
    public JavascriptAssignOp(antlr.BaseAST tok) : base(tok)
    {
      // no body
    }

    #endregion Construction

    #region ITreeParseNode Members

    //--- GetGraph -------------------------------------------
    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
      // Assignment operator nodes have no standalone conversion; calling GetGraph on one throws.
      throw new System.MethodAccessException("Code should never call GetGraph() on AssignOp");
    }/*--- GetGraph -------------------------------------------*/

    #endregion ITreeParseNode Members

  }/*--- JavascriptAssignOp ---------------------------------*/
}
