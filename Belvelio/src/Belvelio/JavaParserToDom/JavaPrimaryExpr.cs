/*
 * Converts nodes of a parsed Java syntax tree into graph objects of a C#-style DOM. Most node
 * classes follow a two-step pattern: the GetGraph(father) override creates an empty graph of the
 * matching kind, and a typed GetGraph(graph, father) lets the base class fill the shared fields
 * before it walks the node's children with getFirstChild and getNextSibling. ParsePrimaryExpr
 * chooses the graph kind a primary token should produce, by token type or node class, and then
 * delegates to that token's own GetGraph. Parameter declarations, identifiers and object creations
 * also register themselves through AddDefinition, AddSymbol or AddRootExpression, so those tables
 * fill in the same pass that builds the graph. Literals record their parsed value and a built-in
 * result type.
 */
using System;
namespace Belvelio.JavaParserToDom
{
	/// <summary>
	/// Converts a declared method parameter into a ParamDecl that carries its type, name,
	/// direction, params flag and attributes.
	/// </summary>
	public class JavaDeclArg : JavaExpression, Belvelio.ParserToDom.IDeclArg
	{

		public JavaDeclArg(antlr.BaseAST tok) : base (tok)
		{
		}

		/// <summary>
		/// Supplies a fresh ParamDecl so the typed overload below can fill it.
		/// </summary>
		override public Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.ParamDecl graph = new Belvelio.Dom.ParamDecl();
			return GetGraph(graph, father);
		}

		/// <summary>
		/// Children are matched by token type, and a later child of the same kind overwrites an
		/// earlier one. A TYPE child sets Type, an IDENT child sets Name, a VARIABLE_PARAMETER_DEF
		/// child sets the params flag or collects attributes, and ref or out literal tokens set
		/// Direction. Any other child is ignored.
		/// </summary>
		public Belvelio.Dom.ParamDecl GetGraph(Belvelio.Dom.ParamDecl graph, Belvelio.Dom.CSharpGraph father) 
		{
			base.GetGraph(graph, father);
			JavaAST child = this.getFirstChild();
			while (child != null) 
			{
				if (child.Type == JavaTokenTypes.TYPE) 
				{
					graph.Type = (Belvelio.Dom.TypeRef)(((JavaTypeRef)child).GetGraph(graph));
				}
				else if (child.Type == JavaTokenTypes.IDENT) 
				{
					// Register the IDENT with the Graph
					// It is not a simple name (its full name will be type.name).
					graph.Name = child.getText();
				}
				else if (child.Type == JavaTokenTypes.VARIABLE_PARAMETER_DEF)
				{
					JavaAST varCS = child.getFirstChild();
					if (varCS != null)
					{
						// When the first child of that node reads "params", its siblings are never
						// scanned, so no attributes are collected in that case. Otherwise every
						// sibling that is a JavaCustomAttribute becomes an attribute of the
						// parameter.
						if (varCS.getText() == "params")
						{
							graph.IsParams = true;
						}
						else
						{
							while (varCS != null)
							{
								if (varCS is JavaCustomAttribute)
								{
									Belvelio.Dom.CustomAttribute customAttr = (Belvelio.Dom.CustomAttribute) ((JavaCustomAttribute)varCS).GetGraph(graph);
									// Whatever target the attribute graph carried is replaced with
									// Empty before the attribute is attached to the parameter.
									customAttr.AttributeTarget = Belvelio.Dom.AttributeTarget.Empty; 
									graph.CustomAttributes.Add (customAttr);
								}
								varCS = varCS.getNextSibling();
							}
						}
					}
				}
				else 
				{
					// Handle input/output
					if (child.Type == JavaTokenTypes.LITERAL___REF)
					{
						graph.Direction = Belvelio.Dom.ParamDirection.Ref;
					}
					else if (child.Type == JavaTokenTypes.LITERAL___OUT)
					{
						graph.Direction = Belvelio.Dom.ParamDirection.Out;
					}
				}
				child = child.getNextSibling();
			}
		
			//Add the Declaration to the definition table.
			AddDefinition(graph,graph.Name, graph.Type);
			// The definition above is added only after the loop, so it receives the final Name and
			// Type. If no IDENT or TYPE child was present, those fields are still unset at that
			// point.
			return graph;
		}

	}

	/// <summary>
	/// Converts one call argument into a Param whose Value is the argument's expression.
	/// </summary>
	public class JavaArg : JavaExpression,Belvelio.ParserToDom.IArg
	{
		public JavaArg(antlr.BaseAST tok) : base (tok)
		{
		}

		override public Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.Param graph = new Belvelio.Dom.Param();
			return GetGraph(graph,father);
		}

		/// <summary>
		/// Only the first JavaExpression child becomes Value. Any later expression child is skipped
		/// because Value is no longer null. The Param is passed as father, so the parsed expression
		/// hangs under it.
		/// </summary>
		public Belvelio.Dom.Param GetGraph(Belvelio.Dom.Param graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			JavaAST child = this.getFirstChild();
			while (child != null) 
			{
				if ((graph.Value == null) && (child is JavaExpression)) 
				{
					graph.Value = JavaExpression.Parse((JavaExpression)child,graph);
				}
				child = child.getNextSibling();
			}
			return graph;
		} 

	}

	/// <summary>
	/// Base class for primary-expression nodes; its static dispatcher picks the graph kind for a
	/// token.
	/// </summary>
	public class JavaPrimaryExpression: JavaExpression,Belvelio.ParserToDom.IPrimaryExpression
	{
		public JavaPrimaryExpression(antlr.BaseAST tok) : base (tok)
		{
		}

		/// <summary>
		/// The checks run in order and the first match wins, so an earlier test shadows any later
		/// one. A token that matches nothing returns null. Each cast assumes the token's GetGraph
		/// returns that graph kind and throws InvalidCastException otherwise. Raw numeric type
		/// codes are compared alongside the named JavaTokenTypes constants.
		/// </summary>
		public static new Belvelio.Dom.Expression ParsePrimaryExpr(JavaExpression tok, Belvelio.Dom.CSharpGraph father)
		{

			Belvelio.Dom.Expression graph = null;

			if (tok.Type == 79)
			{
				graph = (Belvelio.Dom.BooleanLiteral)tok.GetGraph(father);
			}
			else if (tok.Type == 83 || tok.Type == 160)
			{
				graph = (Belvelio.Dom.IntegerLiteral)tok.GetGraph(father);
			}
			else if (tok.Type == 170)
			{
				graph = (Belvelio.Dom.IntegerLiteral)tok.GetGraph(father);	
			}
			else if (tok.Type == JavaTokenTypes.DOUBLE || tok.Type == JavaTokenTypes.LITERAL_double || tok.Type == JavaTokenTypes.NUM_FLOAT
				|| tok.Type == JavaTokenTypes.NUM_LONG || tok.Type == JavaTokenTypes.NUM_DOUBLE)
			{
				graph = (Belvelio.Dom.RealLiteral)tok.GetGraph(father);	
			}
			else if (tok.Type == JavaTokenTypes.CHAR_LITERAL || tok.Type == JavaTokenTypes.LITERAL_char)
			{
				graph = (Belvelio.Dom.CharLiteral)tok.GetGraph(father);	
			}
			else if (tok.Type == JavaTokenTypes.LITERAL_String)
			{
				graph = (Belvelio.Dom.StringLiteral)tok.GetGraph(father);	
			}
			else if (tok.Type == JavaTokenTypes.LITERAL_null)
			{
				graph = (Belvelio.Dom.NullLiteral)tok.GetGraph(father);
			}
			else if (tok.Type == JavaTokenTypes.IDENT || tok is JavaQualIdent)
			{
				// A bare identifier or a qualified name becomes an UnknownReference rather than a
				// resolved reference.
				graph = (Belvelio.Dom.UnknownReference)tok.GetGraph(father);
			}
			else 
			{
				// The node class is tested before the token type here, so a JavaBuiltInType node
				// is recognised whatever its type code.
				if (tok is JavaBuiltInType)
				{
					graph = (Belvelio.Dom.BuiltInType)tok.GetGraph(father);
				}
				else if (tok.Type == JavaTokenTypes.LITERAL_this)
				{
					graph = (Belvelio.Dom.ThisRef)tok.GetGraph(father);	
				}
				else if (tok.Type == JavaTokenTypes.LITERAL_super)
				{
					graph = (Belvelio.Dom.BaseRef)tok.GetGraph(father);	
				}
				else if (tok.Type == JavaTokenTypes.LITERAL_new)
				{
					// For new, the second child decides the graph kind. Children [type,
					// ARRAY_DECLARATOR] give an ArrayCreateExpr, while [type, ARGS], a lone child,
					// or no children at all give an ObjectCreateExpr.
					JavaAST child = tok.getFirstChild();
					if (child != null) 
					{
						child = child.getNextSibling();
						if (child!=null && child.Type== JavaTokenTypes.ARRAY_DECLARATOR) 
						{
							graph = (Belvelio.Dom.ArrayCreateExpr)tok.GetGraph(father);	
						}
						else 
						{
							graph = (Belvelio.Dom.ObjectCreateExpr)tok.GetGraph(father);	
						}
					}
					else 
					{
						graph = (Belvelio.Dom.ObjectCreateExpr)tok.GetGraph(father);	
					}
				}
				else if (tok is JavaArrayInitExpr)
				{
					graph = (Belvelio.Dom.ArrayInitializer)tok.GetGraph(father);	
				}
				else if (tok.Type == JavaTokenTypes.TYPE)
				{
					graph = (Belvelio.Dom.TypeOfExpr)tok.GetGraph(father);	
				}
				else if (tok.Type == JavaTokenTypes.LITERAL_false || tok.Type == JavaTokenTypes.LITERAL_true)
				{
					// The false and true literal tokens are reached only when no earlier branch
					// matched.
					graph = (Belvelio.Dom.BooleanLiteral)tok.GetGraph(father);
				}

			}
			return graph;
		}
	}

	/// <summary>
	/// Turns a simple identifier into an UnknownReference and records it as a symbol.
	/// </summary>
	public class JavaIdent : JavaPrimaryExpression,Belvelio.ParserToDom.IIdent 
	{
		public JavaIdent(antlr.BaseAST tok) : base (tok)
		{
		}

		/// <summary>
		/// Unlike its sibling classes, this override never calls base.GetGraph, so it sets the
		/// father and LinePragma itself. Each call adds one more symbol entry, keyed by the
		/// identifier's text.
		/// </summary>
		override public Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.UnknownReference graph = new Belvelio.Dom.UnknownReference();
			graph.VariableName = this.getText();
			graph._father  = father;
			graph.LinePragma = LinePragma;
			AddSymbol((GARVILIO.CSharp.SymbolTable.ISymbolRef)graph, graph.VariableName);
			return graph;
		}

		/// <summary>
		/// Returns the identifier's raw token text unchanged.
		/// </summary>
		public static string GetName(JavaIdent qiTok)
		{
			return qiTok.getText();
		}

  
	}


	/// <summary>
	/// Converts a built-in type keyword into a BuiltInType linked to its built-in definition.
	/// </summary>
	public class JavaBuiltInType : JavaPrimaryExpression, Belvelio.ParserToDom.IBuiltInType
	{
		public JavaBuiltInType(antlr.BaseAST tok) : base (tok)
		{
		}

		override public Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.BuiltInType graph = new Belvelio.Dom.BuiltInType();
			return GetGraph(graph,father);
		}

		public new Belvelio.Dom.BuiltInType GetGraph(Belvelio.Dom.BuiltInType graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			// The token text serves both as the type name and as the key given to
			// AddBuiltInDefinition.
			graph.TypeName = this.getText();
			graph.Definition = AddBuiltInDefinition(graph.TypeName);
			return graph;
		} 

	}

	/// <summary>
	/// Converts the this keyword into a ThisRef; only the shared base fields are filled.
	/// </summary>
	public class JavaThisRefExpr : JavaPrimaryExpression,Belvelio.ParserToDom.IThisRefExpr
	{
		public JavaThisRefExpr(antlr.BaseAST tok) : base (tok)
		{
		}

		override public Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.ThisRef graph = new Belvelio.Dom.ThisRef();
			return GetGraph(graph,father);
		}

		public new Belvelio.Dom.ThisRef GetGraph(Belvelio.Dom.ThisRef graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph (graph, father);
			return graph;
		} 

	}

	/// <summary>
	/// Converts the super keyword into a BaseRef; only the shared base fields are filled.
	/// </summary>
	public class JavaBaseRefExpr : JavaPrimaryExpression,Belvelio.ParserToDom.IBaseRefExpr
	{
		public JavaBaseRefExpr(antlr.BaseAST tok) : base (tok)
		{
		}

		override public Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.BaseRef graph = new Belvelio.Dom.BaseRef();
			return GetGraph(graph,father);
		}

		public Belvelio.Dom.BaseRef GetGraph(Belvelio.Dom.BaseRef graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			return graph;
		} 

	}

	/// <summary>
	/// Converts an array creation into an ArrayCreateExpr with its element type, sizes, initializer
	/// and dimension count.
	/// </summary>
	public class JavaArrayCreateExpr : JavaPrimaryExpression,Belvelio.ParserToDom.IArrayCreateExpr
	{
		public JavaArrayCreateExpr(antlr.BaseAST tok) : base (tok)
		{
		}

		override public Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.ArrayCreateExpr graph = new Belvelio.Dom.ArrayCreateExpr();
			return GetGraph(graph,father);
		}

		/// <summary>
		/// Nested JavaArrayCreateExpr children supply the sizes, type-like children supply
		/// CreateType, and array initializers or loose expressions fill Initializer. LBRACK
		/// children are skipped. Sizes are appended to graph.Sizes in the order they are met.
		/// </summary>
		public Belvelio.Dom.ArrayCreateExpr GetGraph(Belvelio.Dom.ArrayCreateExpr graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			JavaAST child = this.getFirstChild();
			while (child != null) 
			{
				if (child is JavaArrayCreateExpr) 
				{
					JavaAST t =  child.getFirstChild();
					if (t != null) 
					{
						if (t.Type == JavaTokenTypes.LBRACK) 
						{
							// handle the indexers in this array declaration...
							new JavaIndexerExpr(t._tok).ParseIndexerSizes(graph.Sizes);
						}
						else 
						{ 
							// Descends through first children while they are JavaArrayCreateExpr
							// nodes, collecting sizes from each level's LBRACK sibling, and then
							// parses the node where the descent stops. For example, with child → A
							// → B → X and an LBRACK sibling of A, sizes come first from that
							// sibling and then from X.
							while (t is JavaArrayCreateExpr) 
							{
								if (t.getNextSibling() != null && t.getNextSibling().Type == JavaTokenTypes.LBRACK) 
								{ 
									new JavaIndexerExpr(t.getNextSibling()._tok).ParseIndexerSizes(graph.Sizes);
								}
								t = t.getFirstChild();
							}
							if (t!= null) 
							{
								new JavaIndexerExpr(t._tok).ParseIndexerSizes(graph.Sizes);
							}
						}
						graph.Sizes._father = graph; // right now the ParseIndexerSizes does not pass in the graph it is parsing into
					}
				}
				else
				{
					// This test is separate from the if below it, so a JavaTypeRef child also goes
					// through the chain that follows.
					if (child is JavaTypeRef)
					{
						graph.CreateType = (Belvelio.Dom.TypeRef)(((JavaTypeRef)child).GetGraph(graph));
					}
					// An identifier, a built-in type or a literal in type position is wrapped in a
					// new JavaTypeRef over the same token, and that becomes CreateType. A later
					// match overwrites an earlier one.
					if (child is JavaBuiltInType || child is JavaQualIdent || child is JavaIdent || child is JavaIntegerLiteral || child is JavaRealLiteral
						|| child is JavaStringLiteral || child is JavaBooleanLiteral || child is JavaCharLiteral) 
					{
						graph.CreateType = (Belvelio.Dom.TypeRef)(new JavaTypeRef(child._tok).GetGraph(graph));
					}
					else 
					{
						if (child.Type != JavaTokenTypes.LBRACK) 
						{
							if (child is JavaArrayInitExpr) 
							{
								graph.Initializer = (Belvelio.Dom.ArrayInitializer)((JavaArrayInitExpr)child).GetGraph(graph);
							}
							else if (child is JavaExpression)
							{
								// The initializer is created on the first loose expression, with
								// its father set, so later values are appended to it in child
								// order.
								if (graph.Initializer == null) 
								{
									graph.Initializer = new Belvelio.Dom.ArrayInitializer();
									graph.Initializer._father = graph;
								}
								// These values are parsed with this array graph as their parent.
								graph.Initializer.InitialValues.Add(JavaExpression.Parse((JavaExpression)child,graph));
							}
						}
					}
				}
				child = child.getNextSibling();
			}

			graph.DimensionCount = graph.Sizes.Count;
			// A nested initializer can be nested deeper than bracket sizes were found, and then
			// DimensionCount takes the nesting depth. For example, with no sizes and three
			// one-level nested initializers it becomes 2.
			if (graph.Initializer != null
				&& graph.Initializer.InitialValues.Count > 0
				&& (graph.Initializer.InitialValues[0] is Belvelio.Dom.ArrayInitializer || graph.Initializer.InitialValues[0] is Belvelio.Dom.ArrayCreateExpr))
			{
				// Only the first initial value decides whether depth is checked at all, and
				// DimensionCount can only be raised here, never lowered below the number of sizes.
				int depth = InitializerDepth(graph.Initializer);
				if (depth > graph.DimensionCount)
					graph.DimensionCount = depth;
			}

			return graph;
		} 

	}

	/// <summary>
	/// Converts an object creation into an ObjectCreateExpr with its type, arguments and optional
	/// anonymous body.
	/// </summary>
	public class JavaObjectCreateExpr : JavaPrimaryExpression,Belvelio.ParserToDom.IObjectCreateExpr
	{
		public JavaObjectCreateExpr(antlr.BaseAST tok) : base (tok)
		{
		}

		override public Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.ObjectCreateExpr graph = new Belvelio.Dom.ObjectCreateExpr();
			return GetGraph(graph,father);
		}


		/// <summary>
		/// ARGS children fill graph.Parameters in place. An IDENT, qualified-name or built-in child
		/// becomes CreateType through a new JavaTypeRef over its token, and a later one overwrites
		/// an earlier one. A JavaMembers child is rebuilt over its token to produce the anonymous
		/// body.
		/// </summary>
		public Belvelio.Dom.ObjectCreateExpr GetGraph(Belvelio.Dom.ObjectCreateExpr graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);

			JavaAST child = this.getFirstChild();
			while (child != null) 
			{
				if (child.Type == JavaTokenTypes.ARGS)
				{
					((JavaArgs)child).GetGraph(graph.Parameters,graph);
				}
				else if (child.Type == JavaTokenTypes.IDENT)
				{
					graph.CreateType = (Belvelio.Dom.TypeRef)(new JavaTypeRef(child._tok).GetGraph(graph));
				}
				else if (child is JavaQualIdent )
				{
					graph.CreateType = (Belvelio.Dom.TypeRef)(new JavaTypeRef(child._tok).GetGraph(graph));
				}
				else if (child is JavaBuiltInType ) 
				{
					graph.CreateType = (Belvelio.Dom.TypeRef)(new JavaTypeRef(child._tok).GetGraph(graph));
				}
				else if (child is JavaMembers) 
				{
					graph.AnonymousBody = (Belvelio.Dom.MemberDeclCollection)(new JavaMembers(child._tok).GetGraph(graph));
				}
				child = child.getNextSibling();
			}

			// ConstructorDefinition is a fresh, empty Definition rather than one that was looked
			// up. The expression is then registered as a root under its runtime type with the
			// label "InitExpression".
			graph.ConstructorDefinition = new GARVILIO.CSharp.SymbolTable.Definition();
			AddRootExpression(graph,graph.GetType(),"InitExpression");
			return graph;
		} 

	}


	/// <summary>
	/// Converts a typeof-style node into a TypeOfExpr holding the referenced type.
	/// </summary>
	public class JavaTypeOfExpr : JavaPrimaryExpression, Belvelio.ParserToDom.ITypeOfExpr
	{
		public JavaTypeOfExpr(antlr.BaseAST tok) : base (tok)
		{
		}

		override public Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.TypeOfExpr graph = new  Belvelio.Dom.TypeOfExpr();
			return GetGraph(graph,father);
		}

		/// <summary>
		/// Only VARIABLE_PARAMETER_DEF children are used, and each is expected to be a JavaTypeRef;
		/// the cast throws for any other node. A later match overwrites Type.
		/// </summary>
		public Belvelio.Dom.TypeOfExpr GetGraph(Belvelio.Dom.TypeOfExpr graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			JavaAST child = this.getFirstChild();
			while (child != null) 
			{
				if (child.Type == JavaTokenTypes.VARIABLE_PARAMETER_DEF) 
				{
					graph.Type = (Belvelio.Dom.TypeRef)(((JavaTypeRef)child).GetGraph(graph));
				}
				child = child.getNextSibling();
			}
			return graph;
		} 

	}

	/// <summary>
	/// Declares only a constructor, so GetGraph is inherited unchanged.
	/// </summary>
	public class JavaCheckedExpr : JavaPrimaryExpression,Belvelio.ParserToDom.ICheckedExpr
	{
		public JavaCheckedExpr(antlr.BaseAST tok) : base (tok)
		{
		}
	}

	/// <summary>
	/// Declares only a constructor, so GetGraph is inherited unchanged.
	/// </summary>
	public class JavaUncheckedExpr : JavaPrimaryExpression,Belvelio.ParserToDom.IUncheckedExpr
	{
		public JavaUncheckedExpr(antlr.BaseAST tok) : base (tok)
		{
		}
	}

	/// <summary>
	/// Common base for the literal classes that follow; it adds only a constructor.
	/// </summary>
	public class JavaPrimitiveExpr:JavaPrimaryExpression,Belvelio.ParserToDom.IPrimitiveExpr
	{
		public JavaPrimitiveExpr(antlr.BaseAST tok) : base (tok)
		{
		}
	}

	/// <summary>
	/// Converts a boolean literal into a BooleanLiteral typed as bool.
	/// </summary>
	public class JavaBooleanLiteral : JavaPrimitiveExpr, Belvelio.ParserToDom.IBooleanLiteral
	{
		public JavaBooleanLiteral(antlr.BaseAST tok) : base (tok)
		{
		}

		override public Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.BooleanLiteral graph = new Belvelio.Dom.BooleanLiteral();
			return GetGraph(graph,father);
		}

		public Belvelio.Dom.BooleanLiteral GetGraph(Belvelio.Dom.BooleanLiteral graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			// The comparison ignores case, so "true" and "TRUE" give true. Any other text,
			// including an unexpected spelling, gives false.
			string boolValue = this.getText();
			if (boolValue.ToUpper() == "TRUE")
				graph.Value = true;
			else
				graph.Value = false;

			graph.ResultType = AddBuiltInDefinition("bool");
			return graph;
		} 

	}

	/// <summary>
	/// Converts an integer literal into an IntegerLiteral with its numeric value and an int or long
	/// result type.
	/// </summary>
	public class JavaIntegerLiteral : JavaPrimitiveExpr, Belvelio.ParserToDom.IIntegerLiteral
	{
		public JavaIntegerLiteral(antlr.BaseAST tok) : base (tok)
		{
		}

		override public Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.IntegerLiteral graph = new Belvelio.Dom.IntegerLiteral();
			return GetGraph(graph,father);
		}

		public Belvelio.Dom.IntegerLiteral GetGraph(Belvelio.Dom.IntegerLiteral graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			// In Java I can see some approaches. Number 1 is the one used in .NET.
			// Approach #2 is of an UnaryExpr who act over an IntegerLiteral.
			// For speed of implementation sake I chose #1

			// #1:
			// JavaInteger ::= DecimaL | HexaDecimal | OctalDecimal. Each can have 'L' (Long) or 'U' (Unsigned) or both at the end
			string intValue = this.getText();
			// The unsigned suffix is removed before the hex and long checks, so "0x1Fu" is parsed
			// as hex "1F".
			if (intValue.EndsWith("u", StringComparison.OrdinalIgnoreCase))
			{
				// for now it doesn't matter if it's unsigned
				intValue = intValue.Substring(0, intValue.Length - 1);
			}
			// The hex branch parses a Long-suffixed literal into Int64 and any other into Int32
			// (so 0xFFFFFFFF is -1, as in Java); text that fails to parse throws, the catch
			// swallows it, and Value keeps its default.
			if (intValue.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				// Drops the two-character prefix, so "0x1AL" leaves "1AL". Its trailing L then
				// selects Int64, giving 26.
				string hexValue = intValue.Substring(2, intValue.Length - 2);
				try
				{
					if (hexValue.EndsWith("L", StringComparison.OrdinalIgnoreCase))
						graph.Value = Int64.Parse(hexValue.Substring(0, hexValue.Length - 1), System.Globalization.NumberStyles.HexNumber);
					else
						graph.Value = Int32.Parse(hexValue, System.Globalization.NumberStyles.HexNumber);
				}
				catch
				{
				}
			}
			else if (intValue.EndsWith("L"))
			{
				// The trailing L is stripped before parsing, so "42L" gives Value 42 and a long
				// result type.
				string tmpVal = intValue.Substring(0, intValue.Length - 1);
				try
				{
					graph.Value = Int64.Parse(tmpVal, System.Globalization.NumberStyles.Integer);
				}
				catch
				{
				}
			}
			else
			{
				try
				{
					// Values without a suffix are still parsed as Int64, so "42" stores 42 while
					// its result type stays int.
					graph.Value = Int64.Parse(this.getText(), System.Globalization.NumberStyles.Integer);
				}
				catch
				{
				}
			}

			// The result type is "long" when a Long suffix is present, and "int" otherwise.
			graph.ResultType = AddBuiltInDefinition(intValue.EndsWith("L", StringComparison.OrdinalIgnoreCase) ? "long" : "int");
			return graph;
		} 

	}

	/// <summary>
	/// Converts a floating or hex real literal into a RealLiteral with its value and a float or
	/// double result type.
	/// </summary>
	public class JavaRealLiteral : JavaPrimitiveExpr, Belvelio.ParserToDom.IRealLiteral
	{
		public JavaRealLiteral(antlr.BaseAST tok) : base (tok)
		{
		}

		override public Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.RealLiteral graph = new Belvelio.Dom.RealLiteral();
			return GetGraph(graph,father);
		}

		public Belvelio.Dom.RealLiteral GetGraph(Belvelio.Dom.RealLiteral graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			// #1:
			// JavaRealLiteral ::= Floating Point Literal | Decimal Floating Point Literal. Can ends with
			// F,D,U,M,L, (float, double, unsigned, something for long double in .NET, )
			//
			// \[0-9\]+\.[0-9\]*([eE][+-\]\?\[0-9\]+)?[FfDd]
			// \.[0-9\]+([eE][+-\]\?\[0-9\]+)?[FfDd]
			// \[0-9\]+[eE][+-\]\?\[0-9\]+[FfDd]
			// 0x[0-9a-fA-F]* /* this ensures there's at least 1 hex digit */[Ll]?[Uu]?

			string doubleVal = this.getText();
			// Strips one trailing suffix letter from f, d, l, m or u in either case, so "1.5f"
			// becomes "1.5".
			if (doubleVal[doubleVal.Length -1] == 'f' 
				|| doubleVal[doubleVal.Length -1] == 'd'
				|| doubleVal[doubleVal.Length -1] == 'l'
				|| doubleVal[doubleVal.Length -1] == 'm'
				|| doubleVal[doubleVal.Length -1] == 'u'
				|| doubleVal[doubleVal.Length -1] == 'D'
				|| doubleVal[doubleVal.Length -1] == 'F'
				|| doubleVal[doubleVal.Length -1] == 'L'
				|| doubleVal[doubleVal.Length -1] == 'M'
				|| doubleVal[doubleVal.Length -1] == 'U')
			{
				doubleVal = doubleVal.Substring(0, doubleVal.Length - 1);
			}

			// Up to two more l or u letters are stripped in the two checks that follow, which
			// covers combined suffixes such as "0x10UL" becoming "0x10".
			if (doubleVal[doubleVal.Length -1] == 'l' 
				|| doubleVal[doubleVal.Length -1] == 'L'
				|| doubleVal[doubleVal.Length -1] == 'u'
				|| doubleVal[doubleVal.Length -1] == 'U')
			{
				doubleVal = doubleVal.Substring(0, doubleVal.Length - 1);
			}
			if (doubleVal[doubleVal.Length -1] == 'l' 
				|| doubleVal[doubleVal.Length -1] == 'L'
				|| doubleVal[doubleVal.Length -1] == 'u'
				|| doubleVal[doubleVal.Length -1] == 'U')
			{
				doubleVal = doubleVal.Substring(0, doubleVal.Length - 1);
			}

			if (doubleVal.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
			{
				doubleVal = doubleVal.Substring(2);
				// A hex body is read as an Int64, so "0x10" after stripping stores 16.
				graph.Value = Int64.Parse(doubleVal, System.Globalization.NumberStyles.HexNumber);
			}
			else
			{
				try
				{
					// Decimal text, including exponents, is parsed with the Float number style, so
					// "1.5" gives 1.5 and "2e3" gives 2000.
					graph.Value = Double.Parse(doubleVal, System.Globalization.NumberStyles.Float);
				}
				catch( Exception e)
				{
					e.ToString();
				}
			}

			// A non-hex literal ending in "f" or "F" is typed "float"; every other real literal
			// is typed "double". For example 2.5f gives "float", while 2.5 gives "double".
			string realText = this.getText();
			// The suffix is read from the original token text rather than from the stripped value,
			// so the stripping steps above do not affect the float or double choice.
			char realSuffix = realText[realText.Length - 1];
			if ((realSuffix == 'f' || realSuffix == 'F') && !realText.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
				graph.ResultType = AddBuiltInDefinition("float");			
			else
				graph.ResultType = AddBuiltInDefinition("double");

			return graph;
		} 
	}
}
