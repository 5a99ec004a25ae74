/*
 * Turns parsed Perl syntax-tree nodes for types and members into DOM declaration graphs. Each type
 * node (class, interface, enum, struct, delegate) creates its declaration and hands it to
 * PerlTypeNode, which fills in the name, members and comments; then the type kind is set and the
 * definition registered. Every member conversion first passes through PerlTypeMemberNode, which
 * merges modifier keywords into Attributes and collects custom attributes. PerlMembers walks a
 * type body and sends each child to the member node that matches its kind. Field and constant
 * nodes build declarators and copy the declared type onto each declarator's definition.
 */
using System;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.Parse.Perl;

namespace Belvelio.PerlParserToDom
{
	public abstract class PerlTypeMemberNode : PerlAST, ITypeMemberNode
	{		
		public PerlTypeMemberNode(antlr.BaseAST tok) : base(tok) 
		{}
		
		/// <summary>
		/// Calls the base conversion first, then scans only direct children for modifier nodes,
		/// returning the same graph instance it was given.
		/// </summary>
		public MemberDecl GetGraph(MemberDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			
			for (PerlAST i = getFirstChild(); i != null; i = i.getNextSibling())
			{
				if (i is PerlModifierAttributes)
				{
					// Modifiers from a later modifier node merge with those from an earlier one.
					graph.Attributes |= ParseModifiers((PerlModifierAttributes)i);
					
					for (PerlAST b = i.getFirstChild(); b != null; b = b.getNextSibling())
					{
						if (b is PerlCustomAttribute)
						{
							// Each custom attribute nested under a modifier node is converted with
							// the member graph as father, and its target is reset to Empty before
							// it is added.
							CustomAttribute c = (CustomAttribute)((PerlCustomAttribute)b).GetGraph(graph);
							c.AttributeTarget = AttributeTarget.Empty;
							graph.CustomAttributes.Add(c);
						}
					}
				}
			}
			
			return graph;
		}
		
		/// <summary>
		/// If the node has no children, the node itself is treated as the first keyword; otherwise
		/// scanning starts at its first child. Siblings are OR-ed in while they are modifier nodes,
		/// and the loop stops at the first sibling of another kind. For example, siblings "public",
		/// "static" give Public | Static, and unknown text adds nothing.
		/// </summary>
		protected Modifiers ParseModifiers(PerlModifierAttributes tok)
		{
			PerlAST curAst;
			if (tok.getNumberOfChildren () == 0) {
				curAst = tok;
			} else {
				curAst = tok.getFirstChild ();
			}
			
			Modifiers ret = Modifiers.Empty;
			
			while (curAst != null && curAst is PerlModifierAttributes)
			{
				switch(curAst.getText())
				{
					case "new":
						ret = ret | Modifiers.New;
						break;
					case "public":
						ret = ret | Modifiers.Public;
						break;
					case "protected":
					// Perl "our" maps to Protected, just as "protected" does.
					case "our":
						ret = ret | Modifiers.Protected;	
						break;
					case "internal":
						ret = ret | Modifiers.Internal;
						break;
					case "private":
						ret = ret | Modifiers.Private;
						break;
					case "static":
						ret = ret | Modifiers.Static;
						break;
					case "virtual":
						ret = ret | Modifiers.Virtual;
						break;
					// "final" maps to Sealed and "native" to Extern.
					case "final":
						ret = ret | Modifiers.Sealed;
						break;
					case "override":
						ret = ret | Modifiers.Override;
						break;
					case "abstract":
						ret = ret | Modifiers.Abstract;
						break;
					case "native":
						ret = ret | Modifiers.Extern;
						break;
				}
				
				curAst = curAst.getNextSibling();
			}
			
			return ret;
		}
	}
	
	public abstract class PerlTypeNode : PerlTypeMemberNode, ITypeNode
	{		
		public PerlTypeNode(antlr.BaseAST tok) : base(tok) 
		{}
		
		public TypeDecl GetGraph(TypeDecl graph, CSharpGraph father)
		{
			// curType is assigned before the base call and the child walk, so it already holds
			// this declaration while the body below is converted.
			curType = graph;
			
			base.GetGraph(graph, father);

			for (PerlAST i = getFirstChild(); i != null; i = i.getNextSibling())
			{
				// Extends, implements, modifier and version nodes are skipped here; modifiers were
				// already merged by the base call.
				if (i.Type == IDENT)
					graph.Name = i.getText();
				else if(i.Type == PerlTokenTypes.EXTENDS_CLAUSE || i.Type == PerlTokenTypes.IMPLEMENTS_CLAUSE || i.Type == PerlTokenTypes.MODIFIERS || i.Type == PerlTokenTypes.VERSION)
					continue;
				else if (i.Type == BODY)
				{
					((PerlMembers)i).GetGraph(graph.Members, graph);
					
					// Member fields are post-processed only for class declarations that ended up
					// with at least one member.
					if (graph is ClassDecl && graph.Members.Count > 0)
					{
						PerlDOMMemberFields.MemberFields ((ClassDecl)graph, i);
					}
				}
				
				else if (i.Type == COMMENT)
					((PerlCommentNode)i).GetGraph(graph.Comments, graph);
			}

			return graph;
		}
	}
	
	public class PerlInterfaceNode : PerlTypeNode, IInterfaceNode
	{
		public PerlInterfaceNode(antlr.BaseAST tok) : base(tok) 
		{}
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			InterfaceDecl graph = new InterfaceDecl();
			
			return GetGraph(graph, father);
		}

		public InterfaceDecl GetGraph(InterfaceDecl graph, CSharpGraph father)
		{
			// The scope is opened before conversion and closed after registration, so members and
			// the type's own definition are added inside it. AddDefinition must follow the base
			// call, because Name is set only during the child walk.
			OpenScope(graph);
			
			base.GetGraph(graph, father);
			
			graph.TypeAttributes = TypeModifiers.Interface;
			AddDefinition(graph, graph.Name, graph);
		
			CloseScope();
			
			return graph;
		}
	}

	public class PerlClassNode : PerlTypeNode, IClassNode
	{
		
		public PerlClassNode(antlr.BaseAST tok) : base(tok) 
		{}
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			ClassDecl graph = new ClassDecl();
			
			return GetGraph(graph, father);
		}

		public ClassDecl GetGraph(ClassDecl graph, CSharpGraph father)
		{
			OpenScope(graph);
			
			base.GetGraph(graph, father);
			
			graph.TypeAttributes = TypeModifiers.Class;
			AddDefinition(graph, graph.Name, graph);
			
			// After registration, and still inside the class scope, the class passes its first
			// child to GetInClassNonMethods.
			PerlAST next = this.getFirstChild();
			GetInClassNonMethods(graph, next);
			
			CloseScope();
			
			return graph;
		}

	}

	public class PerlEnumNode : PerlTypeNode, IEnumNode
	{
		public PerlEnumNode(antlr.BaseAST tok) : base(tok) 
		{}
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			// Enums are built as ClassDecl and are told apart only by the Enum type attribute set
			// below.
			ClassDecl graph = new ClassDecl();
			
			return GetGraph(graph, father);
		}

		public ClassDecl GetGraph(ClassDecl graph, CSharpGraph father)
		{
			OpenScope(graph);
			
			base.GetGraph(graph, father);
			
			graph.TypeAttributes = TypeModifiers.Enum;
			AddDefinition(graph, graph.Name, graph);
			
			CloseScope();
			
			return graph;
		}
	}

	public class PerlStructNode : PerlTypeNode, IStructNode
	{	
		public PerlStructNode(antlr.BaseAST tok) : base(tok) 
		{}
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			StructDecl graph = new StructDecl();
			
			return GetGraph(graph, father);
		}

		public StructDecl GetGraph(StructDecl graph, CSharpGraph father)
		{
			OpenScope(graph);
			
			base.GetGraph(graph, father);
			
			graph.TypeAttributes = TypeModifiers.Struct;
			AddDefinition(graph, graph.Name, graph);
			
			CloseScope();
			
			return graph;
		}
	}

	public class PerlDelegateNode : PerlTypeNode, IDelegateNode
	{	
		public PerlDelegateNode(antlr.BaseAST tok) : base(tok) 
		{}
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			DelegateDecl graph = new DelegateDecl();
			
			return GetGraph(graph, father);
		}

		/// <summary>
		/// Unlike the other type nodes, delegates open no scope. The return type comes from the
		/// RESULT child and the parameters from the ARGS child.
		/// </summary>
		public DelegateDecl GetGraph(DelegateDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			
			for (PerlAST i = getFirstChild(); i != null; i = i.getNextSibling())
			{
				if (i.Type == RESULT)
					graph.ReturnType = (TypeRef)(object)((PerlTypeRef)i).GetGraph(graph);
				
				else if (i.Type == ARGS)
					((PerlDeclArgs)i).GetGraph(graph.Parameters, graph);
			}
			
			graph.TypeAttributes = TypeModifiers.Delegate;
			AddDefinition(graph, graph.Name, graph);
			
			return graph;
		}
	}

	public class PerlMembers : PerlAST, IMembers
	{
		private bool staticConstWasSet;
		
		public PerlMembers(antlr.BaseAST tok) : base(tok) 
		{}
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			MemberDeclCollection graph = new MemberDeclCollection();
			
			return GetGraph(graph, father);
		}

		public MemberDeclCollection GetGraph(MemberDeclCollection graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			
			for (PerlAST cur = getFirstChild(); cur != null; cur = cur.getNextSibling())
			{
				if (cur is PerlConstantDeclStmt)
				{
					Log.Trace ("Before parsing ConstantNode of the file: " + cur.LinePragma.ToString());

					// Constant statements are rewrapped as a PerlConstantNode over the same
					// underlying token, so the constant conversion runs on them.
					cur = new PerlConstantNode(cur._tok);
					graph.Add((ConstantDecl)((PerlConstantNode)cur).GetGraph(graph));
					Log.Trace ("After parsing ConstantNode of the file: " + cur.LinePragma.ToString());
					continue;
				}
				if (cur.Type == VARIABLE)
				{
					Log.Trace ("Before parsing VARIABLENode of the file: " + cur.LinePragma.ToString());
					graph.Add((FieldDecl)((PerlFieldNode)cur).GetGraph(graph));
					Log.Trace ("After parsing VARIABLENode of the file: " + cur.LinePragma.ToString());
				}
							
				else if (cur.Type == METHOD)
				{
					Log.Trace ("Before parsing METHODNode of the file: " + cur.LinePragma.ToString());
					graph.Add((MethodDecl)((PerlMethodNode)cur).GetGraph(graph));
					Log.Trace ("After parsing METHODNode of the file: " + cur.LinePragma.ToString());
				}
				
				else if (cur.Type == INDEXER || cur.Type == THIS)					
				{
					Log.Trace ("Before parsing NDEXNode of the file: " + cur.LinePragma.ToString());
					graph.Add((IndexerDecl)((PerlIndexerNode)cur).GetGraph(graph));
					Log.Trace ("After parsing NDEXNode of the file: " + cur.LinePragma.ToString());
				}
				
				else if (cur.Type == CTOR)
				{
					Log.Trace ("Before parsing CTORNode of the file: " + cur.LinePragma.ToString());
					ConstructorDecl ctor = (ConstructorDecl)((PerlConstructorNode)cur).GetGraph(graph);
					graph.Add(ctor);
					Log.Trace ("After parsing CTORNode of the file: " + cur.LinePragma.ToString());
				}
				
				else if (cur.Type == CLASS)
				{
					Log.Trace ("Before parsing CLASSNode of the file: " + cur.LinePragma.ToString());
					graph.Add((ClassDecl)((PerlClassNode)cur).GetGraph(graph));
					Log.Trace ("After parsing CLASSNode of the file: " + cur.LinePragma.ToString());
				}
			}
		
			return graph;
		}	

		/// <summary>
		/// Builds a constructor from the given node's underlying token. Its Attributes are assigned
		/// Static outright, which replaces any modifiers the conversion had set rather than adding
		/// to them.
		/// </summary>
		private MemberDecl CreateStaticConstructor(PerlAST tok, MemberDeclCollection graph)
		{
			for (PerlAST cur = tok; cur != null; cur = cur.getNextSibling())
			{
				
			}
			
			ConstructorDecl retc = (ConstructorDecl)new PerlConstructorNode(tok._tok).GetGraph(graph);
			retc.Attributes = Modifiers.Static;
			
			
			return retc;
		}
	}
	
	public class PerlConstantNode : PerlTypeMemberNode, IConstantNode
	{
		public PerlConstantNode(antlr.BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			ConstantDecl graph = new ConstantDecl();
			
			return GetGraph(graph, father);
		}

		/// <summary>
		/// Each plain or qualified identifier child becomes a declarator. The TYPE child sets the
		/// declared type, whichever position it holds among the children.
		/// </summary>
		public ConstantDecl GetGraph(ConstantDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			
			for (PerlAST cur = getFirstChild(); cur != null; cur = cur.getNextSibling())
			{
				if (cur.Type == TYPE)
					graph.Type = (TypeRef)(object)((PerlTypeRef)cur).GetGraph(graph);
				
				else if (cur.Type == IDENT || cur is PerlQualIdent)
				{
					PerlDeclarator d = new PerlDeclarator(cur._tok);
					
					d.GetGraph(graph.Delcarators, graph);
				}
			}
			
			// The type is copied onto every declarator's definition only after the walk, so a TYPE
			// child that comes after the identifiers still applies to them.
			foreach (Declarator d in graph.Delcarators)
			{
				d.Definition.Type = graph.Type;
			}
			
			return graph;
		}
	}

	public class PerlFieldNode : PerlTypeMemberNode, IFieldNode
	{
		public PerlFieldNode(antlr.BaseAST tok) : base(tok)
		{}
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			FieldDecl graph = new FieldDecl();
			
			return GetGraph(graph, father);
		}

		public FieldDecl GetGraph(FieldDecl graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
			
			for (PerlAST cur = getFirstChild(); cur != null; cur = cur.getNextSibling())
			{
				if (cur.Type == TYPE)
					graph.Type = (TypeRef)(object) ((PerlTypeRef)cur).GetGraph(graph);
				
				else if (cur.Type == ASSIGN && (cur.getFirstChild().Type == PerlTokenTypes.INDEX_OP || cur.getFirstChild().Type == PerlTokenTypes.VALUE_OP))
					continue;

				else if (cur.Type == PerlTokenTypes.DOT || cur.Type == IDENT || cur.Type == ASSIGN)
				{
					PerlDeclarator d = new PerlDeclarator(cur._tok);
					
					d.GetGraph(graph.Delcarators, graph);
				}
			}
			
			// Fields with no TYPE child get a fresh CxObject type reference. It is numbered from
			// the shared counter mno, which is incremented before use, parented to the field and
			// registered as a symbol.
			if (graph.Type == null)
			{
				TypeRef typeref = new TypeRef();
				typeref._no = ++PerlAST.mno;
				typeref.TypeName = "CxObject";
				typeref._father = graph;
				AddSymbol(typeref, "CxObject");
				graph.Type = typeref;
			}
		
			// This runs after the default is applied, so every declarator gets a non-null type.
			foreach (Declarator d in graph.Delcarators)
			{
				d.Definition.Type = graph.Type;
			}
			
			return graph;
		}
	}

}
