using System;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.CPPParserToDom
{
	using Belvelio.Dom;
    using Log = Belvelio.Log;

	/// <summary>
	/// This class will convert the declartions into a declaration graph.
	/// This class is abstract since there are few types of declarations (class declarations etc, and all
	/// derive from this class)
	/// </summary> 
	public abstract class CPPTypeNode : CPPTypeMemberNode, Belvelio.ParserToDom.ITypeNode
	{
		public CPPTypeNode( antlr.BaseAST tok ): base( tok ){ }

		/// <summary>
		/// This function will take the root CPPAST, that was assigned in this node, and will start to
		/// create a declaraion graph out of it.
		/// A default name, built from the kind of the type and the file name, is given first.
		/// The function then parses the root's child nodes which contain the name, the base types
		/// and the members.
		/// At the end of this function, The root node will contains all the children, and their children that they contians.
		/// </summary> 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Belvelio.Dom.TypeDecl GetGraph( TypeDecl graph, CSharpGraph father )
		{
            
		    // The current type is recorded before the base call so that members resolved while
		    // building this type can see it as their enclosing type.
		    curType = graph;
			base.GetGraph( graph, father );
			// A generated name is always assigned first, so a type with no declared name still
			// gets a usable one; a name child found below overwrites it. Example: a class in
			// "my-file.v2.h" is named "belvelio_default_classname_my_file_v2".
			switch ( graph.TypeKind )
			{
				case TypeKind.Class:
                    // The file name's extension is dropped and dots, spaces, hyphens and
                    // apostrophes become underscores so the result stays a single identifier.
                    graph.Name = "belvelio_default_classname_" + System.IO.Path.GetFileNameWithoutExtension(graph.LinePragma.FileName).Replace(".","_").Replace(" ", "_").Replace("-","_").Replace("'","_");
					break;
				case TypeKind.Struct:
                    graph.Name = "belvelio_default_structname_" + System.IO.Path.GetFileNameWithoutExtension(graph.LinePragma.FileName).Replace(".", "_").Replace(" ", "_").Replace("-", "_").Replace("'", "_");
					break;
				case TypeKind.Enum:
                    graph.Name = "belvelio_default_enumname_" + System.IO.Path.GetFileNameWithoutExtension(graph.LinePragma.FileName).Replace(".", "_").Replace(" ", "_").Replace("-", "_").Replace("'", "_");
					break;
				default:
                    graph.Name = "belvelio_default_typename_" + System.IO.Path.GetFileNameWithoutExtension(graph.LinePragma.FileName).Replace(".", "_").Replace(" ", "_").Replace("-", "_").Replace("'", "_");
					break;
			}
			
			// Children are read in tree order, so if several name children occur the last one
			// wins.
			for( CPPAST c = getFirstChild(); c != null; c = c.getNextSibling() )
			{
				switch( c.Type )
				{
					case CppTokenTypes.IDENT:
						graph.Name = c.getText();
						break;                                          
					// EXTENDS_CLAUSE and IMPLEMENTS_CLAUSE are handled the same way; both add to the same base type
					// collection.
					case CppTokenTypes.EXTENDS_CLAUSE:
						( ( CPPBaseTypes ) c ).GetGraph( graph.BaseTypes, graph );
						break;
					case CppTokenTypes.IMPLEMENTS_CLAUSE:
						( ( CPPBaseTypes ) c ).GetGraph( graph.BaseTypes, graph );
						break;
					case CppTokenTypes.OBJBLOCK:
						( ( CPPMembers ) c ).GetGraph( graph.Members, graph );
						break;
				}
				// The members collection is linked back to the type even when no member block was
				// present, so later walks up the tree from it always reach this type.
				if( graph.Members._father == null )
					graph.Members._father = graph;
			}
			
			return graph;
		}

		
	}
	
	#region Inteface Declaration

	/// <summary>
	/// This class will convert the 'Interface Declarations' into a declaration graph.
	/// </summary> 
	public class CPPInterfaceNode : CPPTypeNode, Belvelio.ParserToDom.IInterfaceNode
	{
		public CPPInterfaceNode( antlr.BaseAST tok ): base( tok ){ }

		/// <summary>
		/// Derive the generic GetGraph declaration (with the one above), and converts the object into
		/// InterfacetDecl type, and redirect the call to the proper GetGraph implementation.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IGraph GetGraph( CSharpGraph father )
		{
			InterfaceDecl graph = new InterfaceDecl();
			return GetGraph( graph, father );
		}

		/// <summary>
		/// Call to the Parent implementation, and after it set the attributes of the type to Interface, and
		/// adds its definition.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InterfaceDecl GetGraph( InterfaceDecl graph, CSharpGraph father )
		{
			// The scope is opened before the base call so every member definition made while
			// parsing lands inside this type's scope, and it is closed only after the type itself
			// is defined.
			OpenScope(graph);
			base.GetGraph( graph, father );
			// The type attributes are set after the base call, so they replace whatever the base
			// call left in place rather than being merged with it.
			graph.TypeAttributes = TypeModifiers.Interface;
			
			// The type is defined under its final name, which is the declared name or else the
			// generated one.
			AddDefinition( graph, graph.Name, graph );
			CloseScope();
			return graph;
		}
	}

	#endregion

	#region Class Declaration

	/// <summary>
	/// This class will convert the 'Class Declarations' into a declaration graph.
	/// </summary> 
	public class CPPClassNode : CPPTypeNode, Belvelio.ParserToDom.IClassNode
	{
		public CPPClassNode( antlr.BaseAST tok ): base( tok ){ }

		/// <summary>
		/// Derive the generic GetGraph declaration (with the one above), and converts the object into
		/// ClassDecl type, and redirect the call to the proper GetGraph implementation.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IGraph GetGraph( CSharpGraph father )
		{
			ClassDecl graph = new ClassDecl();
			return GetGraph( graph, father );
		}

		/// <summary>
		/// Call to the Parent implementation, and after it set the attributes of the type to Class (not sealed or static), and
		/// adds its definition.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ClassDecl GetGraph( ClassDecl graph, CSharpGraph father )
		{
			// Same order as the interface node: open the scope, build the members, set the kind,
			// define the type, close the scope.
			OpenScope(graph);
			base.GetGraph( graph, father );
			graph.TypeAttributes = TypeModifiers.Class;
			
			
			
			AddDefinition( graph, graph.Name, graph );
			
			
			CloseScope();
			
			return graph;
		}
	}

	#endregion

	#region Enum Declaration

	/// <summary>
	/// This class will convert the 'Enum Declaration' into a declaration graph.
	/// </summary> 
	public class CPPEnumNode : CPPTypeNode, Belvelio.ParserToDom.IEnumNode
	{
		public CPPEnumNode( antlr.BaseAST tok ): base( tok ){ }

		/// <summary>
		/// Derive the generic GetGraph declaration (with the one above), and converts the object into
		/// ClassDecl type, and redirect the call to the proper GetGraph implementation.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IGraph GetGraph( CSharpGraph father )
		{
			// An enum is built as a ClassDecl and told apart from a class only by the Enum
			// attribute set below.
			ClassDecl graph = new ClassDecl();
			return GetGraph( graph, father );
		}

		/// <summary>
		/// Call to the Parent implementation, and after it set the attributes of the type to Enum, and
		/// adds its definition.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ClassDecl GetGraph( ClassDecl graph, CSharpGraph father )
		{
			OpenScope(graph);
			base.GetGraph( graph, father );

			graph.TypeAttributes = TypeModifiers.Enum;
			
			AddDefinition(graph, graph.Name, graph);

			CloseScope();
			return graph;
		}
	}

	#endregion

	#region Struct Declaration

	/// <summary>
	/// This class will convert the 'Struct Declaration' into a declaration graph.
	/// </summary> 
	public class CPPStructNode : CPPTypeNode, Belvelio.ParserToDom.IStructNode
	{
		public CPPStructNode( antlr.BaseAST tok ): base( tok ){ }

		/// <summary>
		/// Derive the generic GetGraph declaration (with the one above), and converts the object into
		/// StructDecl type, and redirect the call to the proper GetGraph implementation.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IGraph GetGraph( CSharpGraph father )
		{
			Belvelio.Dom.StructDecl graph = new Belvelio.Dom.StructDecl();
			return GetGraph( graph, father );
		}

		/// <summary>
		/// Call to the Parent implementation, and after it set the attributes of the type to Struct, and
		/// adds its definition.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Belvelio.Dom.StructDecl GetGraph( Belvelio.Dom.StructDecl graph, CSharpGraph father )
		{
			OpenScope(graph);
			base.GetGraph( graph, father );
			graph.TypeAttributes = TypeModifiers.Struct;

			AddDefinition( graph, graph.Name, graph );
			CloseScope();
			return graph;
		}
	}

	#endregion

	#region 'Delegate' Declaration

	/// <summary>
	/// This class will convert the 'Delegate Declaration' into a declaration graph.
	/// </summary> 
	public class CPPDelegateNode : CPPTypeNode, Belvelio.ParserToDom.IDelegateNode
	{
		public CPPDelegateNode( antlr.BaseAST tok ): base( tok ){ }

		/// <summary>
		/// Derive the generic GetGraph declaration (with the one above), and converts the object into
		/// DelegateDecl type, and redirect the call to the proper GetGraph implementation.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IGraph GetGraph( Belvelio.Dom.CSharpGraph father )
		{
			DelegateDecl graph = new DelegateDecl();
			return GetGraph( graph, father );
		}

		/// <summary>
		/// Call to the Parent implementation, and after it parses the Return Type and the arguments of the delegate.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DelegateDecl GetGraph( DelegateDecl graph, CSharpGraph father )
		{
			// Unlike the other type nodes this opens and closes no scope, so the delegate and its
			// parameters are defined in the enclosing scope.
			base.GetGraph( graph, father );			
			
			// The children are walked a second time here; the base walk has already taken the
			// name, and this pass picks up the return type and the parameter list.
			for( CPPAST c = getFirstChild(); c != null; c = c.getNextSibling() )
			{
				switch( c.Type )
				{
					case 5:
						graph.ReturnType = ( TypeRef ) ( ( CPPTypeRef ) c ).GetGraph( graph );
						break;
					case 74:
						( ( CPPDeclArgs ) c ).GetGraph( graph.Parameters, graph );
						break;
				}
				
			}					
			
			
			
			graph.TypeAttributes = TypeModifiers.Delegate;
			AddDefinition( graph, graph.Name, graph );
		
			return graph;
		}
	}

	#endregion

	
}
