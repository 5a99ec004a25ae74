/*
 * Converts the member nodes of a Visual Basic parse tree into DOM declaration objects. VBMembers
 * walks the children of a type body and hands each one, by its class or token type, to the
 * matching node class, then collects the returned declaration in a MemberDeclCollection. Each node
 * class has two GetGraph overloads: one creates an empty declaration, and the other fills a given
 * declaration by calling base.GetGraph and then reading its own children. The method, indexer,
 * operator, destructor and accessor nodes wrap that work in OpenScope/CloseScope and register the
 * result with AddDefinition. The property node adds a synthetic "value" parameter inside the set
 * accessor's scope. The accessor node may add an implicit assignment from value and builds a
 * numbered symbol definition.
 */
using System;
using Belvelio.ParserToDom;
using Belvelio.Dom;
using GARVILIO.CSharp.SymbolTable;
using antlr;

namespace Belvelio.VBParserToDom
{
  /// <summary>
  /// Parse node whose children are the members of one type body; GetGraph turns them into
  /// declarations.
  /// </summary>
  public class VBMembers : VBAST, IMembers
  {
	#region Members
	
	private bool staticConstWasSet;
	#endregion

	#region Constructor
	public VBMembers(BaseAST tok) : base(tok) {}
	#endregion

	#region GetGraph methods

	/// <summary>
	/// Starts from an empty collection; the overload below does the dispatching.
	/// </summary>
	public override IGraph GetGraph(CSharpGraph father)
	{
	    MemberDeclCollection graph = new MemberDeclCollection();
	    return GetGraph(graph, father);
	}

	/// <summary>
	/// Children are visited in sibling order, so declarations land in the collection in source
	/// order. Each child's own GetGraph receives the collection as its father. A child matching
	/// none of the branches is stepped over without being added.
	/// </summary>
	public MemberDeclCollection GetGraph(MemberDeclCollection graph, CSharpGraph father)
	{
        base.GetGraph(graph, father);
        VBAST tok = getFirstChild();
        while(tok != null)
        {
          if(tok is VBConstantDeclStmt)
          {
            Log.Trace("Before parsing ConstantNode of the file: " + tok.LinePragma.ToString());
            // tok is reassigned to a new VBConstantNode built over the same underlying token, so
            // the trace and the sibling step below both go through that wrapper.
            tok = new VBConstantNode(tok._tok);
            graph.Add((ConstantDecl)((VBConstantNode)tok).GetGraph(graph));
            Log.Trace("After parsing ConstantNode of the file: " + tok.LinePragma.ToString());
          }
          else if(tok.Type == VBLexerTokenTypes.VARIABLE)
          {
            Log.Trace("Before parsing VARIABLENode of the file: " + tok.LinePragma.ToString());
            // The cast requires the parser to have produced a VBFieldNode for a VARIABLE token;
            // any other node class throws InvalidCastException here, and the same holds for each
            // branch below.
            graph.Add((FieldDecl)((VBFieldNode)tok).GetGraph(graph));
            Log.Trace("After parsing VARIABLENode of the file: " + tok.LinePragma.ToString());
          }
          else if(tok.Type == VBLexerTokenTypes.METHOD)
          {
            Log.Trace("Before parsing METHODNode of the file: " + tok.LinePragma.ToString());
            graph.Add((MethodDecl)((VBMethodNode)tok).GetGraph(graph));
            Log.Trace("After parsing METHODNode of the file: " + tok.LinePragma.ToString());
          }
          else if(tok.Type == VBLexerTokenTypes.PROPERTY_DEF)
          {
            Log.Trace("Before parsing PROPERTY_DEFNode of the file: " + tok.LinePragma.ToString());
            graph.Add((PropertyDecl)((VBPropertyNode)tok).GetGraph(graph));
            Log.Trace("After parsing VPROPERTY_DEFNode of the file: " + tok.LinePragma.ToString());
          }
          else if(tok.Type == VBLexerTokenTypes.ACCESSOR_DEF)
          {
            Log.Trace("Before parsing ACCESSOR_DEFNode of the file: " + tok.LinePragma.ToString());
            graph.Add((AccessorDecl)((VBAccessorNode)tok).GetGraph(graph));
            Log.Trace("After parsing ACCESSOR_DEFNode of the file: " + tok.LinePragma.ToString());
          }
          else if(tok.Type == VBLexerTokenTypes.INDEX)
          {
            Log.Trace("Before parsing NDEXNode of the file: " + tok.LinePragma.ToString());
            graph.Add((IndexerDecl)((VBIndexerNode)tok).GetGraph(graph));
            Log.Trace("After parsing NDEXNode of the file: " + tok.LinePragma.ToString());
          }
          else if(tok.Type == VBLexerTokenTypes.CLASS)
          {
            Log.Trace("Before parsing CLASSNode of the file: " + tok.LinePragma.ToString());
            graph.Add((ClassDecl)((VBClassNode)tok).GetGraph(graph));
            Log.Trace("After parsing CLASSNode of the file: " + tok.LinePragma.ToString());        
          }
          else if(tok.Type == VBLexerTokenTypes.STRUCT)
          {
            Log.Trace("Before parsing STRUCTNode of the file: " + tok.LinePragma.ToString());
            graph.Add((StructDecl)((VBStructNode)tok).GetGraph(graph));
            Log.Trace("After parsing STRUCTNode of the file: " + tok.LinePragma.ToString());
          }
          // Advancing at the end of the body covers every branch, including children that were
          // ignored.
          tok = tok.getNextSibling();
        }
        return graph;
	}
	#endregion GetGraph methods

	#region private GetGraph methods

	/// <summary>
	/// Builds a constructor declaration from the given node and marks it static.
	/// </summary>
	private MemberDecl CreateStaticConstructor(VBAST tok, MemberDeclCollection graph)
	{
		VBAST tempTok;
		for (tempTok = tok; tempTok != null; tempTok = tempTok.getNextSibling())
		{
		}
		ConstructorDecl ret = (ConstructorDecl)(new VBConstructorNode(tok._tok)).GetGraph(graph);
		// Plain assignment, so any modifiers set by the constructor node's GetGraph are replaced
		// by Static alone.
		ret.Attributes = Modifiers.Static;
		return ret;
	}
	#endregion
  }

  /// <summary>
  /// Builds a ConstantDecl in which one type reference is shared by every declarator of the
  /// statement.
  /// </summary>
  public class VBConstantNode : VBTypeMemberNode, IConstantNode
  {
	#region Constructor
	public VBConstantNode(BaseAST tok) : base(tok){}
	#endregion
	
	#region GetGraph methods

    public override IGraph GetGraph(CSharpGraph father)
	{
		ConstantDecl graph = new ConstantDecl();
		return GetGraph(graph, father);
	}

	/// <summary>
	/// Name and qualified-identifier children each append a declarator, and a TypeRef child sets
	/// graph.Type. For example, two name children and one TypeRef child give two declarators that
	/// both carry that type, whatever order the children came in.
	/// </summary>
	public ConstantDecl GetGraph(ConstantDecl graph, CSharpGraph father)
	{
		base.GetGraph(graph, father);
		for (VBAST tok = this.getFirstChild(); tok != null; tok = tok.getNextSibling())
		{
			if (tok.Type == VBLexerTokenTypes.TypeRef)
			{
				graph.Type = (TypeRef)((VBTypeRef)tok).GetGraph(graph);
			}
			else if (tok.Type == VBLexerTokenTypes.Name || tok is VBQualIdent)
			{
				VBDeclarator declarator = new VBDeclarator(tok._tok);
				declarator.GetGraph(graph.Delcarators, graph);
			}
		}
		// Runs after the loop, so the type is applied even when the TypeRef child follows the
		// names.
		foreach (Declarator decl in graph.Delcarators)
		{
			decl.Definition.Type = graph.Type;
		}
		
		return graph;
	}
	#endregion GetGraph methods
  }

  /// <summary>
  /// Field counterpart of VBConstantNode; a qualified name is recognised by the FullName token type
  /// rather than by node class.
  /// </summary>
  public class VBFieldNode : VBTypeMemberNode, IFieldNode
  {
	#region Constructor
	public VBFieldNode(BaseAST tok) : base(tok){}
	#endregion
	
	#region GetGraph methods

	public override IGraph GetGraph(CSharpGraph father)
	{
		FieldDecl graph = new FieldDecl();
		return GetGraph(graph, father);
	}
	
	public FieldDecl GetGraph(FieldDecl graph, CSharpGraph father)
	{
      	base.GetGraph(graph, father);
		for (VBAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
		{
			if (tok.Type == VBLexerTokenTypes.TypeRef)
			{
				graph.Type = (TypeRef)((VBTypeRef)tok).GetGraph(graph);
			}
			else if (tok.Type == VBLexerTokenTypes.Name || tok.Type == VBLexerTokenTypes.FullName)
			{
				new VBDeclarator(tok._tok).GetGraph(graph.Delcarators, graph);
			}
		}
      	// Copies the field type onto each declarator's definition once all children have been
      	// read.
      	foreach (Declarator decl in graph.Delcarators)
      	{
      		decl.Definition.Type = graph.Type;
      	}
      	return graph;
   	}

	#endregion GetGraph methods
  }

  /// <summary>
  /// Builds a MethodDecl with its parameters, return type, name and body.
  /// </summary>
  public class VBMethodNode : VBTypeMemberNode, IMethodNode
  {
	#region Constructor
		public VBMethodNode(BaseAST tok) : base(tok) {}
	#endregion

	#region GetGraph methods
	public override IGraph GetGraph(CSharpGraph father)
	{
		MethodDecl graph = new MethodDecl();
		return GetGraph(graph, father);
	}

	/// <summary>
	/// The scope is opened before base.GetGraph, so member data, parameters and body statements are
	/// all processed inside the method's scope; the CloseScope at the end must stay paired with it.
	/// </summary>
	public MethodDecl GetGraph(MethodDecl graph, CSharpGraph father)
	{
	    OpenScope(graph);
	    base.GetGraph(graph, father);
	    // Static counter on VBCompileUnit, raised once for every method node converted.
	    VBCompileUnit.num_of_methods++;
	    // The |= keeps the modifiers set by base.GetGraph and adds Virtual and Override to every
	    // method.
	    graph.Attributes |= Modifiers.Virtual | Modifiers.Override;
	    for (VBAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
	    {
		    if (tok.Type == VBLexerTokenTypes.DeclArgs)
		    {
			    ((VBDeclArgs)tok).GetGraph(graph.Parameters, graph);
		    }
		    else if (tok.Type == VBLexerTokenTypes.TypeRef)
		    {
			    graph.ReturnType = (TypeRef)((VBTypeRef)tok).GetGraph(graph);
		    }
		    else if (tok.Type == VBLexerTokenTypes.FullName)
		    {
			    // A qualified name is flattened into one string by VBQualIdent.GetFullName.
			    graph.Name = VBQualIdent.GetFullName((VBQualIdent)tok);
		    }
		    else if (tok.Type == VBLexerTokenTypes.Name)
		    {
			    graph.Name = tok.getText();
		    }
		    else if (tok.Type == VBLexerTokenTypes.Statements && graph.Name != "InitializeComponent")
		    {
		    	((VBStatements)tok).GetGraph(graph.Statements, graph);
		    }
	    }
	    // Registered after the loop, so the definition carries the final name and return type,
	    // while the method's scope is still open.
	    AddDefinition(graph, graph.Name, graph.ReturnType);
	    CloseScope();
		return graph;
	}
	#endregion GetGraph methods
  }

  public class VBPropertyNode : VBTypeMemberNode, IPropertyNode
  {
	#region Constructor
	public VBPropertyNode(BaseAST tok) : base(tok){}
	#endregion
	
	#region GetGraph methods

     public override IGraph GetGraph(CSharpGraph father)
	{
		PropertyDecl graph = new PropertyDecl();
		return GetGraph(graph, father);
	}

     /// <summary>
     /// No scope is opened for the property itself; only the set accessor gets one below.
     /// graph.GetAccessor and graph.SetAccessor are dereferenced without null checks, so
     /// PropertyDecl has to supply both objects.
     /// </summary>
     public PropertyDecl GetGraph(PropertyDecl graph, CSharpGraph father)
     {
         base.GetGraph(graph, father);
         for (VBAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
         {
             if (tok.Type == VBLexerTokenTypes.PropertyDeclArgs)
             {
                 // Every sibling after PropertyDeclArgs is scanned here for accessors. The outer
                 // loop still visits those siblings later, but it has no ACCESSOR_DEF branch.
                 VBAST nextItem = tok.getNextSibling();
                 while (nextItem != null)
                 {
                     if (nextItem.Type == VBLexerTokenTypes.ACCESSOR_DEF)
                     {
                         VBAST accessorType = nextItem.getFirstChild();
                         // The first child of an accessor node holds its keyword. The keyword is
                         // lowercased, so "Get" and "GET" both match "get".
                         if (accessorType.Type == VBLexerTokenTypes.Name)
                         {
                             string access = accessorType.getText().ToLower();

                             if (access == "get")
                             {
                                 graph.HasGet = true;
                                 graph.GetAccessor = ((VBAccessorNode)nextItem).GetGraph(graph.GetAccessor, graph);
                             }
                             else if (access == "set" || access == "let")
                             {
                                 // Set and Let both fill SetAccessor. The scope is opened here and
                                 // closed after the accessor's GetGraph, so the synthetic value
                                 // parameter is defined before the accessor body is processed.
                                 graph.HasSet = true;
                                 ((VBAccessorNode)nextItem).OpenScope(graph.SetAccessor);
                                 // The synthetic parameter is named value and has no type, since
                                 // null is passed to AddDefinition. Its father is the property's
                                 // father, and it takes the property node's LinePragma.
                                 ParamDecl valueParam = new ParamDecl();
                                 valueParam.Name = "value";
                                 valueParam._father = father;
                                 valueParam.LinePragma = LinePragma;
                                 AddDefinition(valueParam, valueParam.Name, null);
                                 graph.SetAccessor = ((VBAccessorNode)nextItem).GetGraph(graph.SetAccessor, graph);
                                 // valueParam.Definition is read after AddDefinition has run, and
                                 // the set accessor keeps it as ValueDefinition.
                                 graph.SetAccessor.ValueDefinition = valueParam.Definition;
                                 ((VBAccessorNode)nextItem).CloseScope();
                             }
                         }
                     }
                     nextItem = nextItem.getNextSibling();
                 }
             }
             else if (tok.Type == VBLexerTokenTypes.TypeRef)
             {
                 graph.Type = (TypeRef)((VBTypeRef)tok).GetGraph(graph);
             }
             else if (tok.Type == VBLexerTokenTypes.Name)
             {
                 graph.Name = tok.getText();
             }
         }

         // An accessor that was never parsed still has a null father; pointing it at the property
         // gives both accessors a parent.
         if (graph.GetAccessor._father == null)
         {
             graph.GetAccessor._father = graph;
         }
         if (graph.SetAccessor._father == null)
         {
             graph.SetAccessor._father = graph;
         }
         // The property is registered under its Name child's text and its TypeRef type.
         AddDefinition(graph, graph.Name, graph.Type);
         return graph;
     }

	#endregion GetGraph methods
  }

  /// <summary>
  /// Builds an EventDecl from base member data; each declarator it ends up holding is given the
  /// event's Type.
  /// </summary>
  public class VBEventNode : VBTypeMemberNode, IEventNode
  {
	#region Constructor
	public VBEventNode(BaseAST tok) : base(tok){}
	#endregion
	
	#region GetGraph methods

   public override IGraph GetGraph(CSharpGraph father)
   {
   	  EventDecl graph = new EventDecl();
   	  return GetGraph(graph, father);
   }

   public EventDecl GetGraph(EventDecl graph, CSharpGraph father)
   {
        base.GetGraph(graph, father);
		for (VBAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
		{
		}
      	foreach (Declarator decl in graph.Delcarators)
      	{
      		decl.Definition.Type = graph.Type;
      	}
      	
      	return graph;
   }
    #endregion GetGraph methods
  }

  public class VBIndexerNode : VBTypeMemberNode, IIndexerNode
  {
	#region Constructor
	public VBIndexerNode(BaseAST tok) : base(tok){}
	#endregion

    #region GetGraph methods

    public override IGraph GetGraph(CSharpGraph father)
     {
        IndexerDecl graph = new IndexerDecl();
        return GetGraph(graph, father);
     }
    /// <summary>
    /// Scope handling mirrors the method node: opened before base.GetGraph and closed after
    /// AddDefinition.
    /// </summary>
    public IndexerDecl GetGraph(IndexerDecl graph, CSharpGraph father)
     {
         OpenScope(graph);
         base.GetGraph(graph, father);
         for (VBAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
         {
             // This is a separate if rather than part of the else-if chain below. A TypeRef child
             // matches none of the later branches, so only this branch runs for it.
             if (tok.Type == VBLexerTokenTypes.TypeRef)
             {
                 graph.Type = (TypeRef)((VBTypeRef)tok).GetGraph(graph);
             }

             if (tok.Type == VBLexerTokenTypes.Name)
             {
                 // A Name child becomes InterfaceType, not graph.Name; the name registered below
                 // comes only from base.GetGraph.
                 graph.InterfaceType = new TypeRef();
                 graph.InterfaceType.TypeName = tok.getText();
             }
             else if (tok.Type == VBLexerTokenTypes.DeclArgs)
             {
                 ((VBDeclArgs)tok).GetGraph(graph.Parameters, graph);
             }
             else if (tok.Type == VBLexerTokenTypes.ACCESSOR_DEF)
             {
                 // Unlike the property path, this compares the token's own text and does not
                 // accept "let".
                 if (tok.getText().ToLower() == "get")
                 {
                     graph.HasGet = true;
                     // This uses the one-argument GetGraph, so a new AccessorDecl replaces
                     // whatever GetAccessor held; the property path passes the existing one in
                     // instead.
                     graph.GetAccessor = (AccessorDecl)((VBAccessorNode)tok).GetGraph(graph);
                 }
                 else if (tok.getText().ToLower() == "set")
                 {
                     graph.HasSet = true;
                     graph.SetAccessor = (AccessorDecl)((VBAccessorNode)tok).GetGraph(graph);
                 }
             }
         }
         // Registered before CloseScope with the indexer's Type.
         AddDefinition(graph, graph.Name, graph.Type);
         CloseScope();
         return graph;
     }
    #endregion GetGraph methods
  }

  public class VBOperatorNode : VBTypeMemberNode, IOperatorNode
  {
	#region Constructor
	public VBOperatorNode(BaseAST tok) : base(tok){}
	#endregion
	#region GetGraph methods
	public override IGraph GetGraph(CSharpGraph father)
	{
		OperatorDecl graph = new OperatorDecl();
		return GetGraph(graph, father);
	}

	/// <summary>
	/// The operator comes from this node's own text, not from a child.
	/// </summary>
	public OperatorDecl GetGraph(OperatorDecl graph, CSharpGraph father)
	{
		OpenScope(graph);
		base.GetGraph(graph, father);
		string text = getText();
		// With empty text, Operator and ConversionName keep OperatorDecl's defaults.
		if (text != "")
		{
			// On a DECREMENT-typed node, "-" becomes "-u" and "+" becomes "+u" before the lookup;
			// any other text is looked up unchanged.
			if (Type == VBLexerTokenTypes.DECREMENT)
			{
				if (text == "-" || text == "+")
				{
					text = text + "u";
				}
			}
			graph.Operator = OperatorDecl.OperatorFromString(text);
			// Text the lookup maps to Undef is kept verbatim as ConversionName.
			if (graph.Operator == Operator.Undef)
			{
				graph.ConversionName = text;
			}
		}
		for (VBAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
		{
		}
		AddDefinition(graph, graph.Name, graph.Type);
		CloseScope();
		return graph;
	}
	#endregion GetGraph methods

  }

  public class VBDestructorNode : VBTypeMemberNode, IDestructorNode
  {
	#region Constructor
	public VBDestructorNode(BaseAST tok) : base(tok){}
	#endregion

	#region GetGraph methods

    public override IGraph GetGraph(CSharpGraph father)
    {
        DestructorDecl graph = new DestructorDecl();
        return GetGraph(graph, father);
    }

    /// <summary>
    /// Opens a scope, reads the body and the name, and registers the destructor with a null type.
    /// </summary>
    public DestructorDecl GetGraph(DestructorDecl graph, CSharpGraph father)
    {
        OpenScope(graph);
        base.GetGraph(graph, father);
        for (VBAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
        {
            if (tok.Type == VBLexerTokenTypes.Statements)
            {
                ((VBStatements)tok).GetGraph(graph.Statements, graph);
            }
            else if (tok.Type == VBLexerTokenTypes.Name)
            {
                graph.Name = tok.getText();
            }
        }
        AddDefinition(graph, graph.Name, null);
        CloseScope();
        return graph;
    }

	#endregion GetGraph methods
  }
  
    /// <summary>
    /// Builds an AccessorDecl for a get, set or let block inside its own scope.
    /// </summary>
    public class VBAccessorNode : VBTypeMemberNode, IAccessorNode
  {
	#region Constructor
	public VBAccessorNode(BaseAST tok) : base(tok){}
	#endregion

	public override IGraph GetGraph(CSharpGraph father)
	{
	    AccessorDecl graph = new AccessorDecl();
	    return GetGraph(graph, father);
	}

	/// <summary>
	/// In order: the body is read, a synthetic assignment may be appended, AccessorModifier is set
	/// from the first child, and the scope is closed before a numbered Definition is created.
	/// </summary>
	public AccessorDecl GetGraph(AccessorDecl graph, CSharpGraph father)
	{
	        OpenScope(graph);
			base.GetGraph(graph, father);
			for (VBAST tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
			{
				if (tok.Type == VBLexerTokenTypes.Statements)
				{
					((VBStatements)tok).GetGraph(graph.Statements, graph);
				}
				// Add the implicit value assignment of a Visual Basic 'set'/'let' accessor
                if (tok.Type == VBLexerTokenTypes.Name && (tok.getText() == "set" || tok.getText() == "let") && tok.getFirstChild().Type == VBLexerTokenTypes.AccessorDeclArgs)
                {
                    // Check for existence of 'value' explicitly in code
                    VBAST localTok = tok.getFirstChild().getFirstChild();
                    // Ends as the text of the last Name child under AccessorDeclArgs.
                    string assignVariableName = String.Empty;
                    while (localTok != null)
                    {
                        if (localTok.Type == VBLexerTokenTypes.Name)
                        {
                            assignVariableName = localTok.getText();
                        }
                        localTok = localTok.getNextSibling();
                    }

                    // When the declared parameter has another name, for example x, the statement x
                    // = value is appended to graph.Statements. It lands at the point in sibling
                    // order where this Name child is reached.
                    if (assignVariableName != "value")
                    {
                        // Missing statement, manually create.
                        AssignExpr expr = new AssignExpr();
                        // Both the assignment and its two references take the accessor node's
                        // LinePragma.
                        expr.LinePragma = LinePragma;
                        expr.Operator = AssignExpr.OperatorFromString("=");

                        UnknownReference valueRef = new UnknownReference();
                        valueRef.VariableName = "value";
                        valueRef._father = expr;
                        valueRef.LinePragma = LinePragma;
                        // Each reference is registered with AddSymbol under its variable name
                        // while the accessor's scope is open.
                        AddSymbol(valueRef, valueRef.VariableName);

                        UnknownReference assignedRef = new UnknownReference();
                        assignedRef.VariableName = assignVariableName;
                        assignedRef._father = expr;
                        assignedRef.LinePragma = LinePragma;
                        AddSymbol(assignedRef, assignedRef.VariableName);

                        expr.Left  = assignedRef;
                        expr.Right = valueRef;

                        ExprStmt exprStmt = new ExprStmt();
                        // Parent links run from each reference to the expression, from the
                        // expression to the statement, and from the statement to the accessor.
                        exprStmt._father = graph;
                        expr._father = exprStmt;

                        exprStmt.Expression = expr;
                        graph.Statements.Add(exprStmt);
                    }
                }		
			}
			//if VisualBasic implicit accessor
			VBAST t = this.getFirstChild();
			// The first child is lowercased before its type is checked, so an accessor node must
			// have at least one child.
			string s = t.getText().ToLower();
			// A first child that is not a Name leaves AccessorModifier unchanged and goes on to
			// create the definition.
			if (t.Type == VBLexerTokenTypes.Name)
			{
				if (s == "get")//get
				{
					graph.AccessorModifier = AccessorModifiers.Get;
				}
				else if (s == "set" || s == "let")//set
				{
					graph.AccessorModifier = AccessorModifiers.Set;
				}
				else
				{
					// Any other Name keyword returns here, before CloseScope runs and without a
					// Definition being created.
					return graph;
				}
			}

			CloseScope();
			// Unfortunatley the definition is used in the 'get' property - and it should be created once.
			// Created a definition for the accessors in parsing so code will work down the pipe line.
			graph.Definition = new GARVILIO.CSharp.SymbolTable.Definition();
			// defCount is incremented once for every accessor that reaches this point. An id of 7,
			// for example, gives the name "7_accessor".
			graph.Definition.Id = defCount++;
			// The same id goes into both the Definition_Id and Instance_Id lists.
			graph.Definition.Definition_Id.Add(graph.Definition.Id);
			graph.Definition.Instance_Id.Add(graph.Definition.Id);
			graph.Definition.Name = graph.Definition.Id.ToString() + "_accessor";
			// The scope is copied from graph.Scope after CloseScope has run.
			graph.Definition.Scope = graph.Scope;
			// The definition is stored under its numeric id rather than under its name.
			AddSymbol(graph.Definition.Id, graph.Definition);
			return graph;
	}
  }
}
