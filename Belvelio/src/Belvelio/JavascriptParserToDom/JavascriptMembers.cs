/*
 * Turns the parser's tree nodes for class members into declaration objects of the Belvelio.Dom
 * graph. JavascriptMembers walks the children of a members node and picks a member class for each
 * child by its node class or token type. That class's GetGraph builds a declaration, which is then
 * added to a MemberDeclCollection. Each member class has two GetGraph overloads: the override
 * creates an empty declaration and hands it to the typed overload, which calls the base GetGraph
 * and then reads its own children to fill in the type, name, parameters, accessors and body.
 * Methods, indexers, operators, destructors and accessors wrap this work in OpenScope and
 * CloseScope so that symbols from parameters and bodies are recorded inside the member's scope,
 * and several classes register the finished member through AddDefinition.
 */
using System;

using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.JavascriptParserToDom
{
	public class JavascriptMembers : JavascriptAST, IMembers
	{
		public JavascriptMembers (BaseAST tok):base (tok)
		{
		}
		
		/// <summary>
		/// Starts from a new, empty collection, so a caller that holds only the base type still
		/// gets a fresh MemberDeclCollection filled from this node's children.
		/// </summary>
		public override Dom.IGraph GetGraph (Dom.CSharpGraph father)
		{
			Belvelio.Dom.MemberDeclCollection graph = new Belvelio.Dom.MemberDeclCollection();
			return GetGraph(graph, father);
		}
		private bool staticConstWasSet = false;
		/// <summary>
		/// Children are visited in tree order, so declarations enter the collection in source
		/// order. A child that matches none of the branches adds nothing and raises no error.
		/// </summary>
		public Belvelio.Dom.MemberDeclCollection GetGraph (Belvelio.Dom.MemberDeclCollection graph,Belvelio.Dom.CSharpGraph father)
		{
 			// The base class handles the collection before any member is added to it.
 			base.GetGraph(graph,father);
			JavascriptAST node = getFirstChild();
			while (node != null)
			{
				if (node is JavascriptConstantDeclStmt)
				{
					Log.Trace("Before parsing ConstantNode of the file: " + node.LinePragma);
					// The child is a JavascriptConstantDeclStmt, so it is rebuilt as a
					// JavascriptConstantNode from the same token rather than cast. The reassigned
					// node is the one used by the trace below and by the sibling step at the end
					// of the loop.
					node = new JavascriptConstantNode(node._tok);
					graph.Add((Belvelio.Dom.ConstantDecl)((JavascriptConstantNode)node).GetGraph(graph));
					Log.Trace("After parsing ConstantNode of the file: " + node.LinePragma);
				}
				else 
					if (node.Type == JavascriptParserTokenTypes.VARIABLE_DEF)
				{
					Log.Trace("Before parsing VARIABLENode of the file: " + node.LinePragma);
					// The casts assume the parser only builds a JavascriptFieldNode for VARIABLE_DEF;
					// any other class with that type throws InvalidCastException.
					graph.Add((Belvelio.Dom.FieldDecl)((JavascriptFieldNode)node).GetGraph(graph));
					Log.Trace("After parsing VARIABLENode of the file: " + node.LinePragma);
				}
				else 
					if (node.Type == JavascriptParserTokenTypes.METHOD_DEF)
				{
					Log.Trace("Before parsing METHODNode of the file: " + node.LinePragma);
					// Methods, indexers and classes depend on the same cast assumption described
					// above for fields: a node of that token type must be the matching node class.
					graph.Add((Belvelio.Dom.MethodDecl)((JavascriptMethodNode)node).GetGraph(graph));
					Log.Trace("After parsing METHODNode of the file: " + node.LinePragma);
				}
				else 
					if (node.Type == JavascriptParserTokenTypes.INDEX_OP)
				{
					Log.Trace("Before parsing NDEXNode of the file: " + node.LinePragma);
					graph.Add((Belvelio.Dom.IndexerDecl)((JavascriptIndexerNode)node).GetGraph(graph));
					Log.Trace("After parsing NDEXNode of the file: " + node.LinePragma);
				}
	
				else 
					if (node.Type == JavascriptParserTokenTypes.CLASS_DEF)
				{
					Log.Trace("Before parsing CLASSNode of the file: " + node.LinePragma);
					graph.Add((Belvelio.Dom.ClassDecl)((JavascriptClassNode)node).GetGraph(graph));
					Log.Trace("After parsing CLASSNode of the file: " + node.LinePragma);
				}
				node = node.getNextSibling();
			}

			return graph;
		}
		
		/// <summary>
		/// Builds a constructor declaration from tok through JavascriptConstructorNode. It then
		/// replaces the attributes with Static alone, so any modifiers the node produced are
		/// dropped.
		/// </summary>
		private Belvelio.Dom.MemberDecl CreateStaticConstructor(JavascriptAST tok,Belvelio.Dom.MemberDeclCollection graph)
		{
			JavascriptAST node = tok;
			while (node != null)
			{
				node = node.getNextSibling();
			}
			
			Belvelio.Dom.ConstructorDecl cons = (Belvelio.Dom.ConstructorDecl)(new JavascriptConstructorNode(tok._tok)).GetGraph(graph);
			cons.Attributes = Belvelio.Dom.Modifiers.Static;
			return cons;
		}
	}
	public class JavascriptConstantNode : JavascriptTypeMemberNode, IConstantNode
	{
		public JavascriptConstantNode (BaseAST tok):base (tok)
		{
		}
		
		public override Dom.IGraph GetGraph (Dom.CSharpGraph father)
		{
			Belvelio.Dom.ConstantDecl graph = new Belvelio.Dom.ConstantDecl();
			return GetGraph(graph, father);
		}
		
 		/// <summary>
 		/// A TYPE child sets graph.Type. Each IDENT token, or any JavascriptQualIdent instance,
 		/// becomes a JavascriptDeclarator that adds itself to graph.Delcarators.
 		/// </summary>
 		public Belvelio.Dom.ConstantDecl GetGraph (Belvelio.Dom.ConstantDecl graph,Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph,father);
			
			for(JavascriptAST node = getFirstChild(); node != null; node = node.getNextSibling())
			{
				if (node.Type == JavascriptParserTokenTypes.TYPE)
				{
					graph.Type =(Belvelio.Dom.TypeRef)((JavascriptTypeRef)node).GetGraph(graph);
					
				}
				else if (node.Type == JavascriptParserTokenTypes.IDENT || node is JavascriptQualIdent)
				{
					JavascriptDeclarator decl = new JavascriptDeclarator(node._tok);
					decl.GetGraph(graph.Delcarators,graph);
				}
			}
			//Updating the type of the declarators
			foreach (Belvelio.Dom.Declarator d in graph.Delcarators)
			{
				// The type is copied only after every child has been read, so the order of the
				// type and identifier children does not matter. Without a TYPE child, the
				// declarators get whatever graph.Type already held.
				d.Definition.Type = graph.Type;
			}
			return graph;
		}
	}

	public class JavascriptFieldNode : JavascriptTypeMemberNode, IFieldNode
	{
		public JavascriptFieldNode (BaseAST tok):base (tok)
		{
		}
		
		public override Dom.IGraph GetGraph (Dom.CSharpGraph father)
		{
			Belvelio.Dom.FieldDecl graph = new Belvelio.Dom.FieldDecl();
			return GetGraph(graph, father);
		}
		
 		/// <summary>
 		/// Works like the constant node, except that qualified names are matched by the
 		/// QUALIFIED_IDENT token type rather than by node class.
 		/// </summary>
 		public Belvelio.Dom.FieldDecl GetGraph (Belvelio.Dom.FieldDecl graph,Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for(JavascriptAST node = getFirstChild(); node != null; node = node.getNextSibling())
			{
				if (node.Type == JavascriptParserTokenTypes.TYPE)
				{
					graph.Type =(Belvelio.Dom.TypeRef)((JavascriptTypeRef)node).GetGraph(graph);
					
				}
				else 
					if (node.Type == JavascriptParserTokenTypes.QUALIFIED_IDENT || node.Type == JavascriptParserTokenTypes.IDENT)
				{
					JavascriptDeclarator decl = new JavascriptDeclarator(node._tok);
					decl.GetGraph(graph.Delcarators,graph);
				}
			}
			//Updating the type of the declarators
			foreach (Belvelio.Dom.Declarator d in graph.Delcarators)
			{
				d.Definition.Type = graph.Type;
			}
			return graph;
		}
	}

	public class JavascriptMethodNode : JavascriptTypeMemberNode, IMethodNode
	{
		public JavascriptMethodNode (BaseAST tok):base (tok)
		{
		}
		
		public override Dom.IGraph GetGraph (Dom.CSharpGraph father)
		{
			Belvelio.Dom.MethodDecl graph = new Belvelio.Dom.MethodDecl();
			return GetGraph(graph, father);
		}
		
 		public Belvelio.Dom.MethodDecl GetGraph (Belvelio.Dom.MethodDecl graph,Belvelio.Dom.CSharpGraph father)
		{
			// The scope opens before the base call and the child loop, so parameters and
			// statements are defined inside this method's scope. CloseScope at the end must pair
			// with it.
			OpenScope(graph);
			base.GetGraph(graph, father);
			// A static counter on JavascriptCompileUnit, shared by every method converted, not
			// kept per file.
			JavascriptCompileUnit.num_of_methods += 1;
			// JavaScript method are virtual and overriding
			graph.Attributes |= Dom.Modifiers.Virtual | Dom.Modifiers.Override;
			// The OR above keeps any modifiers the base call set and adds Virtual and Override to
			// them.
			for(JavascriptAST node = getFirstChild(); node != null; node = node.getNextSibling())
			{
				if (node.Type == JavascriptParserTokenTypes.PARAMETERS)
				{
					((JavascriptDeclArgs)node).GetGraph(graph.Parameters,graph);
				}
				else if(node.Type == JavascriptParserTokenTypes.TYPE)
				{
					graph.ReturnType = (Belvelio.Dom.TypeRef)((JavascriptTypeRef)node).GetGraph(graph);
				}
				else if (node.Type == JavascriptParserTokenTypes.QUALIFIED_IDENT)
				{
					// A qualified name is joined into one string by GetFullName. A plain IDENT
					// uses its text directly.
					graph.Name = JavascriptQualIdent.GetFullName((JavascriptQualIdent)node);
				}
				else if(node.Type == JavascriptParserTokenTypes.IDENT)
				{
					graph.Name = node.getText();
				}
				else if(node.Type == JavascriptParserTokenTypes.SLIST)
				{
					// The body of a method named InitializeComponent is not converted, so its
					// Statements stays empty. This test sees the name only if the name child comes
					// before the SLIST child.
					if(graph.Name != "InitializeComponent")
						((JavascriptStatements)node).GetGraph(graph.Statements,graph);
				}
			}
			// Runs after the loop so the final name and return type are the ones registered.
			AddDefinition(graph,graph.Name, graph.ReturnType);
			CloseScope();
			return graph;
		}
	}

	public class JavascriptPropertyNode : JavascriptTypeMemberNode, IPropertyNode
	{
		public JavascriptPropertyNode (BaseAST tok):base (tok)
		{
		}
		
		public override Dom.IGraph GetGraph (Dom.CSharpGraph father)
		{
			Belvelio.Dom.PropertyDecl graph = new Belvelio.Dom.PropertyDecl();
			return GetGraph(graph, father);
		}
		
 		/// <summary>
 		/// Children are matched by raw token numbers here rather than by named constants. The
 		/// branches mirror the ones used by the method node.
 		/// </summary>
 		public Belvelio.Dom.PropertyDecl GetGraph (Belvelio.Dom.PropertyDecl graph,Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for(JavascriptAST node = getFirstChild(); node != null; node = node.getNextSibling())
			{
				if (node.Type == 5)
				{
					graph.Type =(Belvelio.Dom.TypeRef)((JavascriptTypeRef)node).GetGraph(graph);
				}
				else if (node.Type == 4)
				{
					graph.Name = JavascriptQualIdent.GetFullName((JavascriptQualIdent)node);
				}
				else if(node.Type == 102)
				{
					graph.Name = node.getText();
				}
				else if(node.Type == 78)
				{
					if (node.getText() == "get")
					{
						graph.HasGet = true;
						// The get accessor fills the existing graph.GetAccessor object, with the
						// property passed as its father.
						graph.GetAccessor = ((JavascriptAccessorNode)node).GetGraph(graph.GetAccessor,graph);
					}
					else if (node.getText() == "set")
					{
						graph.HasSet = true;
						// A reference named value is made and added as a symbol before the set
						// body is converted, so uses of value inside the body can resolve to it.
						// Its _father is the property's parent, not the property itself.
						Belvelio.Dom.UnknownReference refs = new Belvelio.Dom.UnknownReference();
						refs.VariableName = "value";
						refs._father = father;
						refs.LinePragma = LinePragma;
						AddSymbol(refs, refs.VariableName);
						graph.SetAccessor = ((JavascriptAccessorNode)node).GetGraph(graph.SetAccessor,graph);
						// After the body is converted, the definition the reference resolved to is
						// stored on the accessor as ValueDefinition.
						graph.SetAccessor.ValueDefinition = refs.Definition;
					}
				}
			}
			// Gives both accessor objects a parent even when the property declares only one of get
			// or set.
			if (graph.GetAccessor._father==null) graph.GetAccessor._father=graph;
			if (graph.SetAccessor._father==null) graph.SetAccessor._father=graph;

			AddDefinition(graph,graph.Name, graph.Type);
			
			return graph;
		}
	}

	public class JavascriptEventNode : JavascriptTypeMemberNode, IEventNode
	{
		public JavascriptEventNode (BaseAST tok):base (tok)
		{
		}
		
		public override Dom.IGraph GetGraph (Dom.CSharpGraph father)
		{
			Belvelio.Dom.EventDecl graph = new Belvelio.Dom.EventDecl();
			return GetGraph(graph, father);
		}
		
 		/// <summary>
 		/// No scope is opened here. A simple identifier goes through JavascriptDeclarator. A
 		/// qualified name makes a bare Declarator with the full name and sets UsesAccessors. The
 		/// add and remove accessors are built by the one-argument GetGraph, which creates fresh
 		/// AccessorDecl objects.
 		/// </summary>
 		public Belvelio.Dom.EventDecl GetGraph (Belvelio.Dom.EventDecl graph,Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			
			for(JavascriptAST node = getFirstChild(); node != null; node = node.getNextSibling())
			{
				if (node.Type == 5)
				{
					graph.Type =(Belvelio.Dom.TypeRef)((JavascriptTypeRef)node).GetGraph(graph);
				}
				else if (node.Type == 102)
				{
					JavascriptDeclarator decl = new JavascriptDeclarator(node._tok);
					decl.GetGraph(graph.Delcarators,graph);
				}
				else if(node.Type == 4)
				{
					graph.UsesAccessors = true;
					Belvelio.Dom.Declarator decl = new Belvelio.Dom.Declarator();
					decl.Name = JavascriptQualIdent.GetFullName((JavascriptQualIdent)node);
					graph.Delcarators.Add(decl);
				}
				else if (node.Type == 78)
				{
					if (node.getText() == "add")
					{
						graph.UsesAccessors = true;
						graph.AddAccessor = (Belvelio.Dom.AccessorDecl)((JavascriptAccessorNode)node).GetGraph(graph);
					}
					else if (node.getText() == "remove")
					{
						graph.UsesAccessors = true;
						graph.RemoveAccessor = (Belvelio.Dom.AccessorDecl)((JavascriptAccessorNode)node).GetGraph(graph);
					}
				}
				else if (node.Type == 16)
				{
					// Conversion stops with an exception when an event has a child of this token
					// type.
					throw new Exception("JavaAST event - cant have expr");
				}
			}
			//Updating the type of the declarators
			foreach (Belvelio.Dom.Declarator d in graph.Delcarators)
			{
				// Every declarator, including the ones made directly from qualified names, is
				// given the event's type through its Definition.
				d.Definition.Type = graph.Type;
			}
			return graph;
		}
	}

	public class JavascriptIndexerNode : JavascriptTypeMemberNode, IIndexerNode
	{
		public JavascriptIndexerNode (BaseAST tok):base (tok)
		{
		}
		
		public override Dom.IGraph GetGraph (Dom.CSharpGraph father)
		{
			Belvelio.Dom.IndexerDecl graph = new Belvelio.Dom.IndexerDecl();
			return GetGraph(graph, father);
		}
		
 		/// <summary>
 		/// The name is never set in this loop, so AddDefinition uses whatever the base call left in
 		/// graph.Name. An identifier child becomes the InterfaceType, and the get and set accessors
 		/// are created fresh.
 		/// </summary>
 		public Belvelio.Dom.IndexerDecl GetGraph (Belvelio.Dom.IndexerDecl graph,Belvelio.Dom.CSharpGraph father)
		{
			OpenScope(graph);
			base.GetGraph(graph, father);
			for(JavascriptAST node = getFirstChild(); node != null; node = node.getNextSibling())
			{
				if (node.Type == 5)
				{
					graph.Type = (Belvelio.Dom.TypeRef)((JavascriptTypeRef)node).GetGraph(graph);
				}
				// This is a plain if, not an else if, so a child whose type matches the first test
				// is also checked against the chain that follows.
				if (node.Type == 102)
				{
					graph.InterfaceType = new Dom.TypeRef();
					graph.InterfaceType.TypeName = node.getText();
				}
				else if (node.Type == 74)
				{
					((JavascriptDeclArgs)node).GetGraph(graph.Parameters,graph);
				}
				else if(node.Type == 78)
				{
					if (node.getText() == "get")
					{
						graph.HasGet = true;
						graph.GetAccessor = (Belvelio.Dom.AccessorDecl)((JavascriptAccessorNode)node).GetGraph(graph);
					}
					else if (node.getText() == "set")
					{
						graph.HasSet = true;
						graph.SetAccessor = (Belvelio.Dom.AccessorDecl)((JavascriptAccessorNode)node).GetGraph(graph);
					}
				}
			}
			AddDefinition(graph,graph.Name, graph.Type);
			CloseScope();
			return graph;
		}
		
	}
	
	public class JavascriptOperatorNode : JavascriptTypeMemberNode, IOperatorNode
	{
		public JavascriptOperatorNode (BaseAST tok):base (tok)
		{
		}
		
		public override Dom.IGraph GetGraph (Dom.CSharpGraph father)
		{
			Belvelio.Dom.OperatorDecl graph = new Belvelio.Dom.OperatorDecl();
			return GetGraph(graph, father);
		}
		
 		public Belvelio.Dom.OperatorDecl GetGraph (Belvelio.Dom.OperatorDecl graph,Belvelio.Dom.CSharpGraph father)
		{
			OpenScope(graph);
			base.GetGraph(graph, father);
			// The operator symbol comes first from this node's own text, and later children can
			// overwrite it. An empty text skips this step.
			string txt = getText();
			if (txt != "") 
			{
				if (Type == 82) 
				{
					// Under this token type, "+" and "-" get a "u" suffix so OperatorFromString
					// can tell unary from binary. For example, "-" becomes "-u".
					if (txt=="-" || txt == "+") txt+="u";
				}
				graph.Operator = Belvelio.Dom.OperatorDecl.OperatorFromString(txt);
				// When the text names no known operator, it is kept as ConversionName instead.
				if (graph.Operator == Belvelio.Dom.Operator.Undef) graph.ConversionName = txt;
			}
			
			for (JavascriptAST node = getFirstChild(); node != null; node = node.getNextSibling())
			{
				if(node.Type == 74)
				{
					// parameters
					JavascriptDeclArgs decl = (JavascriptDeclArgs)node;
					// Only the first two declared arguments are read, as FirstParameter and
					// SecondParameter. Any further siblings are ignored.
					JavascriptDeclArg param = (JavascriptDeclArg)decl.getFirstChild();
					JavascriptAST second = param.getNextSibling();
					Belvelio.Dom.ParamDecl pardcl = (Belvelio.Dom.ParamDecl)param.GetGraph(graph);
					graph.FirstParameter = pardcl;
					if (second!=null)  
					{
						graph.SecondParameter = (Belvelio.Dom.ParamDecl)((JavascriptDeclArg)second).GetGraph(graph);
					}
				}
				else if (node.Type == 223 || node.Type == 224)
				{
					graph.Operator = Belvelio.Dom.OperatorDecl.OperatorFromString (node.getText());
				}
				else if(node.Type == 70)
				{
					// Replaces the attributes with the parsed modifiers, discarding any set by the
					// base call.
					graph.Attributes = ParseModifiers((JavascriptModifierAttributes)node);
				}
				else if(node.Type == 5)
				{
					graph.Type = (Belvelio.Dom.TypeRef)((JavascriptTypeRef)node).GetGraph(graph);
				}
				else if(node.Type == 0)
				{
					//test of unary operator
					string tt = ((JavascriptOp)node).getText();
					// An Op child with the text "unary" takes its operator symbol from its first
					// child. For example, "+" becomes "+u".
					string o = node.getFirstChild().getText();
					if ( tt == "unary" && (o == "-" || o == "+") ) o+="u";
					graph.Operator = Belvelio.Dom.OperatorDecl.OperatorFromString(o);
				}
				else if(node.Type == 37)
				{
					((JavascriptStatements)node).GetGraph(graph.Statements,graph);
				}
			}
			AddDefinition(graph,graph.Name, graph.Type);
			CloseScope();
			return graph;
		}
	}

	public class JavascriptDestructorNode : JavascriptTypeMemberNode, IDestructorNode
	{
		public JavascriptDestructorNode (BaseAST tok):base (tok)
		{
		}
		public override Dom.IGraph GetGraph (Dom.CSharpGraph father)
		{
			Belvelio.Dom.DestructorDecl graph = new Belvelio.Dom.DestructorDecl();
			return GetGraph(graph, father);
		}
		
 		/// <summary>
 		/// Reads the name and body from the children and registers the destructor with a null type.
 		/// </summary>
 		public Belvelio.Dom.DestructorDecl GetGraph (Belvelio.Dom.DestructorDecl graph,Belvelio.Dom.CSharpGraph father)
		{
			OpenScope(graph);
			base.GetGraph(graph, father);
			for(JavascriptAST node = getFirstChild(); node != null; node = node.getNextSibling())
			{
				if(node.Type == JavascriptParserTokenTypes.SLIST)
				{
					((JavascriptStatements)node).GetGraph(graph.Statements,graph);
				}
				else if(node.Type == JavascriptParserTokenTypes.IDENT)
				{
					graph.Name = node.getText();
				}
			}
			AddDefinition(graph,graph.Name, null);
			CloseScope();
			return graph;
		}
	}

	public class JavascriptAccessorNode : JavascriptTypeMemberNode, IAccessorNode
	{
		public JavascriptAccessorNode (BaseAST tok):base (tok)
		{
		}
		
		public override Dom.IGraph GetGraph (Dom.CSharpGraph father)
		{
			Belvelio.Dom.AccessorDecl graph = new Belvelio.Dom.AccessorDecl();
			return GetGraph(graph, father);
		}
		
 		/// <summary>
 		/// The body is converted inside the accessor's own scope. The node text get, set, add or
 		/// remove then sets AccessorModifier, and an empty text leaves it unchanged.
 		/// </summary>
 		public Belvelio.Dom.AccessorDecl GetGraph (Belvelio.Dom.AccessorDecl graph,Belvelio.Dom.CSharpGraph father)
		{
			OpenScope(graph);
			base.GetGraph(graph, father);
			for(JavascriptAST node = getFirstChild(); node != null; node = node.getNextSibling())
			{
				if (node.Type == 37)
				{
					((JavascriptStatements)node).GetGraph(graph.Statements, graph);
				}
			}
			string t = getText();
			if (t!="")
			{
				if (t=="get") 
				{
					graph.AccessorModifier = Belvelio.Dom.AccessorModifiers.Get;
				}
				else if (t=="set") 
				{
					graph.AccessorModifier = Belvelio.Dom.AccessorModifiers.Set;
				}
				else if (t=="add") 
				{
					graph.AccessorModifier = Belvelio.Dom.AccessorModifiers.Add;
				}
				else if (t=="remove") 
				{
					graph.AccessorModifier = Belvelio.Dom.AccessorModifiers.Remove;
				}
				else
				{
					return graph;
				}
			}
			CloseScope();
			return graph;
		}
	}
}
