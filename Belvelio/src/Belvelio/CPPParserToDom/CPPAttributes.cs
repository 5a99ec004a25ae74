/*
 * Converts parsed tree nodes for attributes, parameter declarations, call arguments and
 * declarators into document-model objects. Each builder class offers a typed GetGraph overload
 * that takes the collection or object to fill plus its parent. That overload calls the base
 * GetGraph on it first, then walks the node's children as a sibling chain, picks work by token
 * type, and appends what it builds. CPPCustomAttribute is the only class here whose
 * GetGraph(CSharpGraph) override builds anything; every other class's override throws
 * MethodAccessException, so those nodes are used only through their typed overloads or not built
 * on their own. In the attribute collection, a target node sets the target that is stamped on each
 * attribute after it.
 */
using System;

using antlr;

using Belvelio.Dom;
using Belvelio.ParserToDom;


namespace Belvelio.CPPParserToDom
{
	/// <summary>
	/// Summary description for CPPCustomAttributes.
	/// </summary>
	public class CPPCustomAttributes : CPPAST, ICustomAttributes
	{
		public CPPCustomAttributes(BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on CustomAttributes");
		}

		/// <summary>
		/// Reads the children in order and keeps a running target that starts as
		/// AttributeTarget.Empty. A type-66 child replaces that target with the parsed text of its
		/// first child. Each type-101 child is built as one attribute carrying whichever target was
		/// seen most recently. So a single target node applies to every later attribute until
		/// another target node replaces it.
		/// </summary>
		public CustomAttributeCollection GetGraph(CustomAttributeCollection graph, CSharpGraph father)
		{
			base.GetGraph(graph, father);
		
			// Move to first child if there are any at all
			CPPAST child = getFirstChild();
		
			// main loop
			AttributeTarget attTarget = AttributeTarget.Empty;
			while (child != null) 
			{
				if (child.Type == 66) 
				{
					#region ATTRIBUTE TARGET ASSIGNMENT

					CPPAST target = child.getFirstChild();
					// A target node with no child leaves the current target as it was.
					if (target != null) 
					{
						attTarget = CPPCustomAttribute.ParseTarget(target.getText());
					}

					#endregion
				} 
				else if (child.Type == 101)
				{
					#region PARSE ATTRIBUTE

					// The cast requires every type-101 child to be a CPPCustomAttribute; any other
					// node type there throws InvalidCastException. The collection is passed in as
					// the attribute's parent.
					CustomAttribute a = (CustomAttribute)((CPPCustomAttribute)child).GetGraph(graph);
					a.AttributeTarget = attTarget;
					graph.Add(a);

					#endregion
				}
		
				child = child.getNextSibling();
			}

			return graph;
		}
	}


	/// <summary>
	/// Summary description for CustomAttribute.
	/// </summary>
	public class CPPCustomAttribute : CPPAST, ICustomAttribute
	{
	
		public CPPCustomAttribute(BaseAST tok) : base(tok)
		{
		}

		/// <summary>
		/// Creates a new attribute and fills it through the typed overload below.
		/// </summary>
		public override IGraph GetGraph(CSharpGraph father)
		{
			CustomAttribute graph = new CustomAttribute();
			return GetGraph(graph, father);
		}

		/// <summary>
		/// The name comes from the last name-bearing child. A type-5 child gives its first child's
		/// text, or an empty string when it has none, and a type-4 or type-102 child gives its own
		/// text. A type-35 child holds the arguments, and any other child type is skipped.
		/// </summary>
		public CustomAttribute GetGraph(CustomAttribute graph, CSharpGraph father)
		{
			#region Base Parsing

			base.GetGraph(graph, father);
		
			#endregion

			#region Name

			// Move to first child if there are any at all
			CPPAST child = getFirstChild();

			// main loop
			while (child != null) 
			{
				if (child.Type == 5)
				{
					CPPAST first = child.getFirstChild();
					graph.Name = (first != null) ? first.getText() : "";
				}
				else if (
					child.Type == 4 ||
					child.Type == 102
				)
				{
					graph.Name = child.getText();
				}
				else if (child.Type != 35)
				{
					// do nothing
				}
				else 
				{

					#endregion

					#region Parameters

					// Move to first child if there are any at all
					CPPAST child2 = child.getFirstChild();

					// main loop
					while (child2 != null) 
					{
						if (child2 is CPPExpression) 
						{
							Belvelio.Dom.Expression e = CPPExpression.Parse((CPPExpression)child2, graph);
							graph.Parameters.Add(e);
							// After an expression becomes a parameter, the scan skips ahead to the
							// next type-117 sibling, so nodes between one argument and that node
							// are not read as further arguments.
							while (child2 != null && child2.Type != 117)
							{
								child2 = child2.getNextSibling();
							}
						}

						// for good measure
						if (child2 != null)
						{
							// Steps past the type-117 node, or past a child that is not an
							// expression, so the loop always moves on; when no type-117 node
							// follows an expression, the scan ends there.
							child2 = child2.getNextSibling();
						}
					}


					#endregion

				} //else parameters

				child = child.getNextSibling();

			} //while

			return graph;
		}

		/// <summary>
		/// Lowercases the text with the current culture and matches it against the known target
		/// words, so "Return" becomes "return" and maps to AttributeTarget.Return. Both "parameter"
		/// and "param" map to Parameter. Any word that is not listed returns AttributeTarget.Empty,
		/// and a null name throws when ToLower is called on it.
		/// </summary>
		public static AttributeTarget ParseTarget(string name)
		{
			AttributeTarget attTarget = AttributeTarget.Empty;
			switch(name.ToLower())
			{
				case "parameter":
				case "param":
					attTarget = AttributeTarget.Parameter; break;
				case "field":			
					attTarget = AttributeTarget.Field; break;
				case "propertyindexer":	
					attTarget = AttributeTarget.PropertyIndexer; break;
				case "propertygetaccessor":
					attTarget = AttributeTarget.PropertyGetAccessor; break;
				case "propertysetaccessor":
					attTarget = AttributeTarget.PropertySetAccessor; break;
				case "eventfield":
					attTarget = AttributeTarget.EventField; break;
				case "eventproperty":	
					attTarget = AttributeTarget.EventProperty; break;
				case "eventadd":	
					attTarget = AttributeTarget.EventAdd; break;
				case "eventremove":
					attTarget = AttributeTarget.EventRemove; break;
				case "event":
					attTarget = AttributeTarget.Event; break;
				case "property":	
					attTarget = AttributeTarget.Property; break;
				case "return":				
					attTarget = AttributeTarget.Return; break;
				case "type":				
					attTarget = AttributeTarget.Type; break;
				case "method":
					attTarget = AttributeTarget.Method; break;
				case "assembly":			
					attTarget = AttributeTarget.Assembly; break;
				case "module":				
					attTarget = AttributeTarget.Module; break;
				case "class":				
					attTarget = AttributeTarget.Class; break;
				case "struct":				
					attTarget = AttributeTarget.Struct; break;
				case "interface":			
					attTarget = AttributeTarget.Interface; break;
				case "enum":				
					attTarget = AttributeTarget.Enum; break;
				case "delegate":			
					attTarget = AttributeTarget.Delegate; break;
			}

			return attTarget;
		}

	}

	/// <summary>
	/// Summary description for CPPModifierAttributes.
	/// </summary>
	public class CPPModifierAttributes : CPPAST, IModifierAttributes
	{
		public CPPModifierAttributes(BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on ModifierAttributes");
		}
	}

	/// <summary>
	/// Summary description for CPPDeclArgs.
	/// </summary>
	public class CPPDeclArgs : CPPAST, IDeclArgs
	{
		public CPPDeclArgs(BaseAST tok) : base(tok)
		{
		}
		
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on DeclArgs");
		}

		/// <summary>
		/// PARAMETER_DEF children become ordinary parameters and VARIABLE_PARAMETER_DEF children become params
		/// parameters. Every other child is ignored. Each parameter is built from a new CPPDeclArg
		/// wrapped around the child's token.
		/// </summary>
		public ParamDeclCollection GetGraph(ParamDeclCollection graph, CSharpGraph father)
		{
			#region Base Parsing
			base.GetGraph(graph, father);
			#endregion

			// Move to first child if there are any at all
			CPPAST child = getFirstChild();

			// main loop
			while (child != null) 
			{
				if (child.Type == CppTokenTypes.PARAMETER_DEF) 
				{
					CPPDeclArg p = new CPPDeclArg(child._tok);
					ParamDecl pd = (ParamDecl) p.GetGraph(graph);
					graph.Add(pd);
				}
				else if (child.Type == CppTokenTypes.VARIABLE_PARAMETER_DEF) 
				{
					CPPDeclArg p = new CPPDeclArg(child._tok);
					ParamDecl pd = (ParamDecl) p.GetGraph(graph);
					// Set after GetGraph returns, so the declaration is marked params whatever the
					// builder set.
					pd.IsParams = true;
					graph.Add(pd);
				}

				child = child.getNextSibling();
			}

			return graph;
		}
	}



	/// <summary>
	/// Summary description for CPPArgs.
	/// </summary>
	public class CPPArgs : CPPAST, IArgs
	{
		public CPPArgs(BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on Args");
		}

		/// <summary>
		/// Arguments may be direct EXPR children or grouped under an ELIST node. Only EXPR
		/// nodes inside a group are used.
		/// </summary>
		public ParamCollection GetGraph(ParamCollection graph, CSharpGraph father)
		{
			#region Base Parsing
			base.GetGraph(graph, father);
			#endregion

			#region Child 1
			
			// Move to first child if there are any at all
			CPPAST child = getFirstChild();
			

			// main loop
			while (child != null) 
			{
				if (child.Type == CppTokenTypes.ELIST)
				{
					#region Child 2

					CPPAST arg = child.getFirstChild();

					// main loop
					while (arg != null) 
					{
						if (arg.Type == CppTokenTypes.EXPR)
						{
							graph.Add((Param) new CPPArg(arg._tok).GetGraph(graph));
						}

						arg = arg.getNextSibling();
					}
					
					#endregion
				} 
				else if (child.Type == CppTokenTypes.EXPR) 
				{
					graph.Add((Param) new CPPArg(child._tok).GetGraph(graph));
				}

				child = child.getNextSibling();
			}

			#endregion

			return graph;
		}
	}

	/// <summary>
	/// Summary description for CPPArgDirection.
	/// </summary>
	public class CPPArgDirection : CPPAST, IArgDirection
	{
		public CPPArgDirection(BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on ArgDirection");
		}
	}

	/// <summary>
	/// Summary description for CPPOp.
	/// </summary>
	public class CPPOp : CPPAST, IOp
	{
		public CPPOp(BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on Op");
		}

	}

	/// <summary>
	/// Summary description for CPPDeclarator.
	/// </summary>
	public class CPPDeclarator : CPPAST, IDeclarator
	{
		public CPPDeclarator(BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on Declarator");
		}

		/// <summary>
		/// Builds exactly one Declarator from this node and the siblings that follow it, not from
		/// its children, because the walk starts at this node itself. Each IDENT or DOT token sets
		/// the name, so the last one wins, and an ASSIGN token supplies the initializer from its
		/// first child. The method then registers a definition under the final name and appends the
		/// declarator to the collection.
		/// </summary>
		public DeclaratorCollection GetGraph(DeclaratorCollection graph, CSharpGraph father)
		{
			#region Base Parsing
			base.GetGraph(graph, father);
			#endregion


			Declarator dl = new Declarator();
			dl._father = graph;

			CPPAST ctok = this;
			// main loop
			while (ctok != null) 
			{
				if (ctok.Type == CppTokenTypes.IDENT || ctok.Type == CppTokenTypes.DOT) 
				{
					#region Variable
					dl.Name = ctok.getText();
					#endregion
				} 
				else if (ctok.Type == CppTokenTypes.ASSIGN) 
				{
					// An ASSIGN token with no child adds nothing. The continue has to advance ctok
					// first, or the loop would keep testing the same token.
					CPPAST child1 = ctok.getFirstChild();
					if (child1 == null) 
					{
						ctok = ctok.getNextSibling();
						continue;
					}

					// array initializer
					if (child1.Type == CppTokenTypes.ARRAY_INIT) 
					{
						// The wrapper is built around the ASSIGN token itself, whose first child
						// is the ARRAY_INIT node.
						dl.InitExpression = CPPExpression.Parse(new CPPArrayInitExpr(ctok._tok), graph);
						dl.InitExpression._father = dl;
					}
					else if (child1.Type == CppTokenTypes.EXPR) 
					{
						SetInitExpression(graph, ref dl, child1);
					}
					else if (child1.Type == CppTokenTypes.ELIST) 
					{
						// With an ELIST, each expression child is parsed in turn and overwrites
						// the one before it. Given the list a, b, c, the declarator ends up with c
						// as its initializer.
						CPPAST child2 = child1.getFirstChild();

						// main loop
						while (child2 != null) 
						{
							if (child2 is CPPExpression) 
							{
								#region Child 3

								SetInitExpression(graph, ref dl, child2);

								#endregion
							}

							child2 = child2.getNextSibling();
						}

					}

					// The initializer is registered as a root expression unless the first child is
					// a built-in type node or an object-creation node.
					if (!(child1 is CPPBuiltInType) && !(child1 is CPPObjectCreateExpr))
					{
						AddRootExpression(dl.InitExpression, dl.GetType(), "InitExpression");				
					}

				} //if assignment

				ctok = ctok.getNextSibling();
			} //while tok

			// Gives the declarator a NullLiteral whenever no ASSIGN set an initializer, or every
			// parse attempt failed.
			if (dl.InitExpression == null)
			{
				dl.InitExpression = new NullLiteral();
				dl.InitExpression._father = dl;
			}

			// Create a Definition, because nobody else will
			AddDefinition(dl, dl.Name, null);

			// final task, add to the graphical object
			graph.Add(dl);

			return graph;
		}

		/// <summary>
		/// Parses the node as an expression and makes it the declarator's initializer. If parsing
		/// fails, the error is logged under this method's name and the previous initializer stays
		/// in place.
		/// </summary>
		private void SetInitExpression(DeclaratorCollection graph, ref Declarator dl, CPPAST ctok)
		{
			try 
			{
				dl.InitExpression = CPPExpression.Parse(new CPPExpression(ctok._tok), graph);
				dl.InitExpression._father = dl;
			}
			catch (Exception e) 
			{
				Log.Write(System.Reflection.MethodBase.GetCurrentMethod().Name + ": " + e);
			}		
		}

	}


	/// <summary>
	/// Summary description for CPPAssignOp.
	/// </summary>
	public class CPPAssignOp : CPPAST, IAssignOp
	{
		public CPPAssignOp(BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on AssignOp");
		}
	}

	/// <summary>
	/// Summary description for CPPUnaryOp.
	/// </summary>
	public class CPPUnaryOp : CPPAST, IUnaryOp
	{
		public CPPUnaryOp(BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on UnaryOp");
		}

	}

	/// <summary>
	/// Summary description for CPPBinaryOp.
	/// </summary>
	public class CPPBinaryOp : CPPAST, IBinaryOp
	{
		public CPPBinaryOp(BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on BinaryOp");
		}
	}

	/// <summary>
	/// Summary description for CPPTernaryOp.
	/// </summary>
	public class CPPTernaryOp : CPPAST, ITernaryOp
	{
		public CPPTernaryOp(BaseAST tok) : base(tok)
		{
		}

		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on TernaryOp");
		}
	}
}
