namespace Belvelio.CPPParserToDom
{
	using System;
	using Belvelio.Dom;
    using Log = Belvelio.Log;
	/// <summary>
	/// This class will convert the type members into a declaration graph.
	/// </summary>
	public class CPPMembers : CPPAST , Belvelio.ParserToDom.IMembers
	{
		private bool staticConstWasSet = false;
		public CPPMembers( antlr.BaseAST tok ): base( tok ){ }

		/// <summary>
		/// Derive the generic GetGraph declaration (with the one above), and converts the object into
		/// MemberDeclCollection type, and redirect the call to the proper GetGraph implementation.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IGraph GetGraph( CSharpGraph father )
		{
			MemberDeclCollection graph = new MemberDeclCollection(  );
			return GetGraph( graph, father );
		}

		
		/// <summary>
		/// This function will take the root CPPAST, that was assigned in this node, and will start to
		/// create a declaraion graph out of it.
		/// 
		/// The function the parse the the root's child nodes which contains constants, fields, methods,
		/// properties, indexers, constructors, destructors, enum members, classes, enums, structs,
		/// invocation statements and access modifiers.
		/// At the end of this function, The root node (members) will contains all the children, and their children that they contians.
		/// For each node type, we will look for it's D-O-M implementation, and
		/// will call it DOM::GetGraph function with it as parameters.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MemberDeclCollection GetGraph( MemberDeclCollection graph, CSharpGraph father )
		{
			base.GetGraph( graph, father );

			

			// The access modifier carries over from one member to the next: a "public",
			// "protected" or "private" label applies to every later member until another label
			// replaces it. Members before any label get Empty.
			Belvelio.Dom.Modifiers m = Belvelio.Dom.Modifiers.Empty;

			for( CPPAST c = getFirstChild(); c != null; c = c.getNextSibling() )
			{
				MemberDecl mem = null;
                if (c is CPPConstantDeclStmt)
                {
                    Log.Trace("Before parsing ConstantNode of the file: " + c.LinePragma.ToString());

                    // The loop variable is replaced by a new node built on the same token, so
                    // iteration continues from that new node's siblings.
                    c = new CPPConstantNode(c._tok);

                    mem = (ConstantDecl)((CPPConstantNode)c).GetGraph(graph);
                    Log.Trace("After parsing ConstantNode of the file: " + c.LinePragma.ToString());

                }
                else if ( c.Type == CppTokenTypes.VARIABLE_DEF )
				{
					Log.Trace("Before parsing VARIABLENode of the file: " + c.LinePragma.ToString());
					mem = (FieldDecl)((CPPFieldNode)c).GetGraph(graph);
					Log.Trace("After parsing VARIABLENode of the file: " + c.LinePragma.ToString());
				}
				else if( c.Type == CppTokenTypes.METHOD_DEF )
				{
					Log.Trace("Before parsing METHODNode of the file: " + c.LinePragma.ToString());
					mem = (MethodDecl)((CPPMethodNode)c).GetGraph(graph);
					Log.Trace("After parsing METHODNode of the file: " + c.LinePragma.ToString());
				}
				else if( c.Type == CppTokenTypes.VARIABLE_PARAMETER_DEF )
				{
					Log.Trace("Before parsing VARIABLE_PARAMETERNode of the file: " + c.LinePragma.ToString());
					mem = (PropertyDecl)((CPPPropertyNode)c).GetGraph(graph);
					Log.Trace("After parsing VARIABLE_PARAMETERNode of the file: " + c.LinePragma.ToString());
				}
				else if( c.Type == CppTokenTypes.INDEX_OP )
				{
					Log.Trace("Before parsing NDEXNode of the file: " + c.LinePragma.ToString());
					mem = (IndexerDecl)((CPPIndexerNode)c).GetGraph(graph);
					Log.Trace("After parsing NDEXNode of the file: " + c.LinePragma.ToString());
				}
				else if( c.Type == CppTokenTypes.CTOR_DEF )
				{
					Log.Trace("Before parsing CTORNode of the file: " + c.LinePragma.ToString());
					ConstructorDecl ctor = (ConstructorDecl)((CPPConstructorNode)c).GetGraph(graph);

					mem = ctor;
					
					
					

					Log.Trace("After parsing CTORNode of the file: " + c.LinePragma.ToString());
				}
				else if( c.Type == CppTokenTypes.DTOR_DEF )
				{
					mem = (DestructorDecl)((CPPDestructorNode)c).GetGraph(graph);
				}
				else if( c.Type == CppTokenTypes.ENUM_CONSTANT_DEF )
				{
					Log.Trace("Before parsing ENUMNode of the file: " + c.LinePragma.ToString());
					mem = (EnumMemberDecl)((CPPEnumMemberNode)c).GetGraph( graph );
					Log.Trace("After parsing ENUMNode of the file: " + c.LinePragma.ToString());
				}
				else if  ( c.Type == CppTokenTypes.CLASS_DEF )
				{
					Log.Trace("Before parsing CLASSNode of the file: " + c.LinePragma.ToString());
					mem = (ClassDecl)((CPPClassNode)c).GetGraph(graph);
					Log.Trace("After parsing CLASSNode of the file: " + c.LinePragma.ToString());

				}	
				else if  ( c.Type == CppTokenTypes.ENUM_DEF )
				{
					Log.Trace("Before parsing ENUMNode of the file: " + c.LinePragma.ToString());
					mem = (ClassDecl)((CPPEnumNode)c).GetGraph(graph);
					Log.Trace("After parsing ENUMNode of the file: " + c.LinePragma.ToString());

				}	
				else if  ( c.Type == CppTokenTypes.STRUCT_DEF || c.Type == CppTokenTypes.UNION_DEF)
				{
					mem = (StructDecl)((CPPStructNode)c).GetGraph(graph);
				}
				else if ( c.Type == CppTokenTypes.ELIST )
				{
					// Assumes an invocation node has a child with its own child; a missing level
					// throws here.
					CPPAST declStmt = c.getFirstChild().getFirstChild();
					switch (declStmt.Type)
					{
						case 16:
							if (declStmt is CPPExpression)
							{
								CPPExpression expr= declStmt as CPPExpression;
								Expression ex = null;
								if (expr.Type == CppTokenTypes.IDENT )
								{		
									// The parsed invocation is not added to the members
									// collection, since mem stays null on this path.
									ex = CPPExpression.Parse(expr,father);
									ex = ((CPPInvokeExpr) c).ParseInvoke(ex);
								}
								else if (expr is CPPQualIdent )
								{		
									ex = CPPExpression.Parse(expr,father);
									ex = ((CPPInvokeExpr) c).ParseInvoke(ex);
								}
							}
							break;
						default:
							break;
					}
				}                 
				else
				{
					// Any other child is read as an access label; text other than the three known
					// keywords leaves the current modifier as it was.
					switch(c.getText())
					{
						case "public":
							m = Belvelio.Dom.Modifiers.Public;
							break;
						case "protected":
							m = Belvelio.Dom.Modifiers.Protected;
							break;
						case "private": 
							m = Belvelio.Dom.Modifiers.Private;
							break;
						default:
							break;
					}
				}
				

				// Unrecognized children and invocation statements leave mem null and are skipped.
				if( mem != null )
				{					
					// The modifier is OR-ed into the attributes, so bits already set while the
					// member was built are kept.
					mem.Attributes |= m;
					graph.Add( mem );
				}
			}
			
			return graph;
		}

        /// <summary>
        /// Builds a static constructor out of the given node.
        /// </summary>
        /// <param name="tok">The current AST node, that contains the ConstructorDecl token</param>
        /// <param name="graph">Root graph (MemberDeclCollection type)</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private MemberDecl CreateStaticConstructor(CPPAST tok, MemberDeclCollection graph)
        {
            CPPAST next;
            for (next = tok; next != null; next = next.getNextSibling())
            {
            }
            // Attributes are assigned rather than combined, so any modifiers set while building
            // the constructor are replaced by Static alone.
            ConstructorDecl ctor = (ConstructorDecl)(new CPPConstructorNode(tok._tok).GetGraph(graph));

            ctor.Attributes = Modifiers.Static;

            return ctor;
        }
		
	}

	#region Constants Declaration
	
	/// <summary>
	/// This class will convert the 'Constant Declaration' into a declaration graph.
	/// This class only derives from CPPTypeMemberNode and doesn't really add any new functionality.
	/// We like the taxinomy that informs which kind of declaration we start to parse.
	/// </summary> 
	public class CPPConstantNode: CPPTypeMemberNode, Belvelio.ParserToDom.IConstantNode
	{
		public CPPConstantNode(antlr.BaseAST tok ): base( tok ){ }

		/// <summary>
		/// Derive the generic GetGraph declaration (with the one above), and converts the object into
		/// ConstantDecl type, and redirect the call to the proper GetGraph implementation.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IGraph GetGraph( CSharpGraph father )
		{
			ConstantDecl graph = new ConstantDecl();
			return GetGraph( graph, father );
		}

		/// <summary>
		/// Call to the Parent implementation, and after it parses the Constant's Type and
		/// declarators
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ConstantDecl GetGraph( ConstantDecl graph, CSharpGraph father )
		{
			base.GetGraph( graph, father );
			
            for (CPPAST c = getFirstChild(); c != null; c = c.getNextSibling())
			{
				if( c.Type == CppTokenTypes.TYPE )
				{
					graph.Type = ( TypeRef ) ( ( CPPTypeRef ) c ).GetGraph( graph );
				}
				else if( c.Type == CppTokenTypes.IDENT || c is CPPQualIdent )
				{
					CPPDeclarator expr = new CPPDeclarator(c._tok);
					expr.GetGraph( graph.Delcarators, graph );
				}
			}
			// Every declarator gets the one declared type, so "const int a, b" gives both a and b
			// the int type; this runs after the loop so the type is known even if it came after
			// the names.
			foreach (Declarator d in graph.Delcarators)
			{
				d.Definition.Type = graph.Type;
			}

         
			return graph;
		}
	}

	#endregion

	#region 'Field' Declaration

	/// <summary>
	/// This class will convert the 'Field' declaration into a declaration graph.
	/// This class only derives from CPPTypeMemberNode and doesn't really add any new functionality.
	/// We like the taxinomy that informs which kind of declaration we start to parse.
	/// </summary> 
	public class CPPFieldNode : CPPTypeMemberNode, Belvelio.ParserToDom.IFieldNode
	{
		public CPPFieldNode(antlr.BaseAST tok ): base( tok ){ }

		/// <summary>
		/// Derive the generic GetGraph declaration (with the one above), and converts the object into
		/// FieldDecl type, and redirect the call to the proper GetGraph implementation.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IGraph GetGraph( CSharpGraph father )
		{
			FieldDecl graph = new FieldDecl();
			return GetGraph( graph, father );
		}

		/// <summary>
		/// Call to the Parent implementation, and after it parses the Field's Type and
		/// declarators
		/// Field function is simlar to the Constant function, BUT (and a huge BUT is that) the fielf can also 
		/// (in addition to the known C#'s declerations) CPP's arrays.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public FieldDecl GetGraph( FieldDecl graph, CSharpGraph father )
		{
		
			base.GetGraph( graph, father );
			CPPAST c = getFirstChild();
			// Once an array declarator is built from the sized form, later identifier children are
			// the array's own name and must not be added again as plain declarators.
			bool cpp_array = false;
			for( ; c != null;c = c.getNextSibling() )
			{
				// Each child is handled on its own; a failure is logged and the loop goes on, so
				// one bad child leaves a partly built field rather than aborting.
				try
				{
					if( c.Type == CppTokenTypes.TYPE )
					{
						graph.Type = (TypeRef)( ( CPPTypeRef ) c ).GetGraph( graph );							
					}
					else if( c is CPPQualIdent || c.Type == CppTokenTypes.IDENT )
					{
						if (!cpp_array)
						{
							CPPDeclarator expr = new CPPDeclarator(c._tok);
							expr.GetGraph( graph.Delcarators, graph );
						}
					}
					else if( c.Type == CppTokenTypes.ARRAY_DECLARATOR )
					{
						// An ARRAY_DECLARATOR followed by a sibling is read as a C++ array declaration with
						// the sibling as the name; with no sibling, it only adds one rank to the
						// field's type.
						CPPAST c2 = c.getNextSibling();							
						
						if (c2 != null)//it is an array field
						{
							Declarator d = new Declarator();
							d._father = graph;
							d.Name = c2.getText();							
							d.InitExpression = new ArrayCreateExpr();
							ArrayCreateExpr a = (ArrayCreateExpr)d.InitExpression;
							a._father = d;
							a.Initializer = new ArrayInitializer();
							a.Initializer._father = a;
						
							CPPAST c3 = c2.getNextSibling();   
							// An initializer list, when present, replaces the empty initializer
							// made above.
							if (c3 is CPPAssignExpr)
							{
								c3 = c3.getFirstChild();
								if (c3 is CPPArrayInitExpr)
								{
									a.Initializer = (ArrayInitializer)CPPExpression.Parse(new CPPArrayInitExpr(c3._tok),graph.Delcarators);
								}
							
							}
							// The first child of the array token holds the size, as in "int
							// a[145]", which becomes one entry in Sizes.
							if (c.getFirstChild() !=null) //set the initializer value(s) like a = new int[145]
							{

								Expression expr = CPPExpression.Parse((CPPExpression)c.getFirstChild(), a.Sizes);                                       
								if (a.Sizes != null && expr != null )
								{
									a.Sizes.Add(expr);
									expr._father = a.Sizes;
								}
							}

							d.InitExpression._father = d;
							// The declarator is defined with no type here; the loop after parsing
							// fills in its type.
							AddDefinition(d,d.Name,null);
							graph.Delcarators.Add(d);
							cpp_array = true;
						}
                        else
                        {
                            RankSpecifier rank = new RankSpecifier();
                            rank.Dimensions = 1;
                            rank._father = graph.Type;
                            // This assumes the type child came earlier; if the type is not yet set
                            // this throws, and the catch below logs it.
                            graph.Type.ArrayRanks.Add(rank);
                        }

					}
				}
				catch (Exception ex)
				{
					Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + ex.ToString());
				}					

			}
			// All declarators, array ones included, receive the field's type once parsing is done.
			foreach (Declarator d in graph.Delcarators)
			{
				d.Definition.Type = graph.Type;
			}
			
			return graph;
			
		}
	}

	#endregion

	#region Methods Declaration

	/// <summary>
	/// This class will convert the 'method' declaration into a declaration graph.
	/// This class only derives from CPPTypeMemberNode and doesn't really add any new functionality.
	/// We like the taxinomy that informs which kind of declaration we start to parse.
	/// </summary> 
	public class CPPMethodNode : CPPTypeMemberNode, Belvelio.ParserToDom.IMethodNode
	{
		public CPPMethodNode(antlr.BaseAST tok ): base( tok ){ }

		/// <summary>
		/// Derive the generic GetGraph declaration (with the one above), and converts the object into
		/// MethodDecl type, and redirect the call to the proper GetGraph implementation.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IGraph GetGraph( CSharpGraph father )
		{
			MethodDecl graph = new MethodDecl();
			return GetGraph( graph, father );
		}

		/// <summary>
		/// Call to the Parent implementation, and after it parses the method's parameters, return type,
		/// body (Statments section, that called to be the next node, after kast one) and name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MethodDecl GetGraph( MethodDecl graph, CSharpGraph father )
		{
			OpenScope(graph);
			base.GetGraph( graph, father );
			// Each method parsed adds one to a shared counter on the compile unit.
			CPPCompileUnit.num_of_methods = CPPCompileUnit.num_of_methods + 1;

			for( CPPAST c = getFirstChild(); c != null; c = c.getNextSibling() )
			{
				if( c.Type == CppTokenTypes.PARAMETERS )
				{
					( ( CPPDeclArgs ) c ).GetGraph( graph.Parameters, graph );
				}
				else if( c.Type == CppTokenTypes.TYPE )
				{
					graph.ReturnType = ( TypeRef ) ( ( CPPTypeRef ) c ).GetGraph( graph );
				}
				else if( c is CPPQualIdent )
				{
					// A qualified name such as "A::f" is kept in full, and the method's position
					// is taken from the name node.
					graph.Name = CPPQualIdent.GetFullName((CPPQualIdent)c);
					graph.LinePragma = c.LinePragma;
				}
				else if( c.Type == CppTokenTypes.IDENT )
				{
					graph.Name = c.getText();
					graph.LinePragma = c.LinePragma;
				}
				else if( c.Type == CppTokenTypes.SLIST )
				{
					// The body of a method named "InitializeComponent" is skipped, so it ends up
					// with no statements; this relies on the name child coming before the body.
					if( "InitializeComponent" != graph.Name )
						( ( CPPStatements ) c ).GetGraph( graph.Statements, graph );
				}
			}
			// The method is defined with its return type as the type of the definition, before the
			// scope is closed.
			AddDefinition( graph, graph.Name, graph.ReturnType );
			CloseScope();
			return graph;
		}
	}

	#endregion

	#region 'Property' Declaration

	/// <summary>
	/// This class will convert the 'property' declaration into a declaration graph.
	/// This class only derives from CPPTypeMemberNode and doesn't really add any new functionality.
	/// We like the taxinomy that informs which kind of declaration we start to parse.
	/// </summary> 
	public class CPPPropertyNode : CPPTypeMemberNode, Belvelio.ParserToDom.IPropertyNode
	{
		public CPPPropertyNode(antlr.BaseAST tok ): base( tok ){ }

		/// <summary>
		/// Derive the generic GetGraph declaration (with the one above), and converts the object into
		/// PropertyDecl type, and redirect the call to the proper GetGraph implementation.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override IGraph GetGraph( CSharpGraph father )
		{
			PropertyDecl graph = new PropertyDecl();
			return GetGraph( graph, father );
		}

		/// <summary>
		/// Call to the Parent implementation, and after it parses the proeprty's type (return type),
		/// accessors, and name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PropertyDecl GetGraph( PropertyDecl graph, CSharpGraph father )
		{
			base.GetGraph( graph, father );
			for( CPPAST c = getFirstChild(); c != null; c = c.getNextSibling() )
			{
				switch( c.Type )
				{
					case 5:
						graph.Type = ( TypeRef ) ( ( CPPTypeRef ) c ).GetGraph( graph );
						break;
					case 4:						
						graph.Name = CPPQualIdent.GetFullName((CPPQualIdent)c);
						break;
					case 102:
						graph.Name = c.getText();
						break;
					case 78:
					{
						if( c.getText() == "get" )
						{
							graph.HasGet = true;
							graph.GetAccessor = ((CPPAccessorNode)c).GetGraph( graph.GetAccessor, graph );
						}
						else if( c.getText() == "set" )
						{
							graph.HasSet = true;
							//var value declaration
							UnknownReference valueVar = new UnknownReference();
							valueVar.VariableName = "value";
							valueVar._father = father;
							valueVar.LinePragma = LinePragma;
							AddSymbol(valueVar,valueVar.VariableName);

							graph.SetAccessor = ((CPPAccessorNode)c).GetGraph( graph.SetAccessor, graph );
							// The set accessor keeps the definition of that "value" symbol so its
							// uses can be tied back to it.
							graph.SetAccessor.ValueDefinition = (GARVILIO.CSharp.SymbolTable.Definition) valueVar.Definition;
						}
						break;
					}
				}
			}

					
			// Both accessors are linked to the property even when one is missing, which assumes
			// they exist by default.
			if (graph.GetAccessor._father == null)
				graph.GetAccessor._father = graph;
						
			if (graph.SetAccessor._father == null)
				graph.SetAccessor._father = graph;

			// The property is defined only after its name has been read from the children.
			AddDefinition( graph, graph.Name, graph.Type );			
			
			return graph;
		}
	}
	#endregion

}
