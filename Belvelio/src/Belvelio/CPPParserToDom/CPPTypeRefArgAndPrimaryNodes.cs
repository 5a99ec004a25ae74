/*
 * Converts parsed C/C++ syntax-tree nodes for type references, qualified names, parameter
 * declarations, call arguments, primary expressions and array creations into the Belvelio DOM
 * graph. Each node class wraps an ANTLR token. Its public GetGraph(father) creates an empty DOM
 * node and hands it to a typed overload. Most overloads call base.GetGraph first and then walk the
 * node's children, filling the DOM node and registering names through AddSymbol, AddDefinition or
 * AddBuiltInDefinition. ParsePrimaryExpr chooses the node to convert from the token type or class.
 * CPPTypeRef can also attach an array-creation initializer to its parent declaration.
 */
#pragma warning disable 118

namespace Belvelio.CPPParserToDom {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using antlr.collections;

    using Belvelio.ParserToDom;
    using Belvelio.Dom.Utils;
    using Belvelio.Dom;
    
    
    /// <summary>
    /// Produces a TypeRef from a type token or a TYPE_REF wrapper. When array markers follow the
    /// type and the parent is a variable, field or constant declaration, it also builds an
    /// ArrayCreateExpr and sets it as that declaration's first declarator initializer.
    /// </summary>
    public class CPPTypeRef : CPPExpression, ITypeRef {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CPPTypeRef(antlr.BaseAST tok) : 
                base(tok) {
            // NOP
		}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(Belvelio.Dom.CSharpGraph father) {
            return GetGraph((new TypeRef()), father);
		}

        /// <summary>
        /// Walks the type tokens, turns keyword tokens into built-in types and records one
        /// dimension per array marker. After the walk it registers the type symbol and, in reverse
        /// collection order, adds one size expression and one rank per dimension.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeRef GetGraph(TypeRef graph, Belvelio.Dom.CSharpGraph father) {
            CPPAST s, c;
            // Stays null unless an array marker has a size token. Without one, no initializer is
            // attached to the parent and no ranks are added.
            ArrayCreateExpr arrayCreation = null;
			// Holds the size token of each dimension in the order the markers were met.
			ArrayList typeArrays = new ArrayList();
            base.GetGraph(graph, father);
			// Serves as lookahead in the ARRAY_ASSIGN loop: it holds the next sibling, so the loop
			// can tell when it has reached the last child.
			CPPAST cppFather = null;
            
            // A TYPE_REF node only wraps the type tokens, so the walk starts at its first child.
            // Any other node is itself the first type token.
            if(Type == TYPE_REF)
                s = getFirstChild();
            else s = this;
			
            // Later tokens overwrite TypeName, so the last identifier, qualified name or built-in
            // keyword met decides the type name.
            while(s!=null) {
                if(s.Type == IDENT) {
                    graph.TypeName = s.getText();
                }
				else if(s is CPPQualIdent) {
					// Wraps the same underlying token in a CPPQualIdent, so GetFullName can join
					// its children into a dotted name.
					graph.TypeName = CPPQualIdent.GetFullName(new CPPQualIdent(s._tok));
				}
                // These text checks change the token's type in place, so the built-in test below
                // accepts it. For example, a token with text int becomes CONSTANT_int and sets
                // TypeName to int.
                if (s.getText() == "string"){
                	s.setText("string");
                	s.Type = CONSTANT_string;
                }
                // A sign keyword is kept apart as ExtendedTypeName. The token after it still sets
                // TypeName.
                if (s.getText() == "unsigned" || s.getText() == "signed")
                    graph.ExtendedTypeName = s.getText();
                if (s.getText() == "int"){
                	s.setText("int");
                	s.Type = CONSTANT_int;
                }
                if (s.getText() == "bool"){
                	s.setText("bool");
                    s.Type = CONSTANT_bool;
                }                
                if (s.getText() == "char"){
                	s.setText("char");
                    s.Type = CONSTANT_char;
                }                
                if (s.Type == CONSTANT_string || s.Type == CONSTANT_void || s.Type == CONSTANT_bool
                    ||s.Type == CONSTANT_bool2 || s.Type == CONSTANT_int || s.Type == CONSTANT_reserved_long
                    || s.Type == CONSTANT_char || s.Type == CONSTANT_float || s.Type == CONSTANT_double ||
                    (s.Type == IDENT && s.getText() == "string")) {
                    graph.TypeName = s.getText();
					// Adjust Line & Col since C has bool reserved type that AST claims of being two tokens: 
                    if (father is VariableDeclStmt)
                        graph.LinePragma.Column-=2;
					// Built-in names are resolved through the built-in definition table rather
					// than the symbol lookup.
					graph.Definition=AddBuiltInDefinition(graph.TypeName);
                }
				else if(s.Type == ARRAY_MARKER) {
					// The walk moves into the marker's children. The continue below skips
					// getNextSibling, so the walk goes on through those children, and tokens after
					// the marker at the outer level are not visited.
					s = s.getFirstChild();
					if(s != null) {
						// c ends as the second child, or as the third when one exists. A marker
						// with fewer than two children adds no dimension.
						c = s.getNextSibling();
						if(c != null) {
							if(c.getNextSibling() != null)
								c = c.getNextSibling();
							// The first dimension creates the expression and links it into the
							// parent. For any other parent kind the expression is built but
							// attached nowhere except through ResultType and Sizes.
							if(arrayCreation==null) {
								arrayCreation = new ArrayCreateExpr();
								arrayCreation.DimensionCount=0;
								arrayCreation._father = father;
								arrayCreation.Sizes._father=arrayCreation;
								if(father is VariableDeclStmt) {
									((VariableDeclStmt)father).Delcarators.Add(new Declarator());
									((VariableDeclStmt)father).Delcarators[0].InitExpression = arrayCreation;
									((VariableDeclStmt)father).Delcarators[0]._father = ((VariableDeclStmt)father).Delcarators;
								}
								else if(father is FieldDecl) {
									((FieldDecl)father).Delcarators.Add(new Declarator());
									((FieldDecl)father).Delcarators[0].InitExpression = arrayCreation;
									((FieldDecl)father).Delcarators[0]._father = ((FieldDecl)father).Delcarators;
								}
								else if(father is ConstantDecl) {
									((ConstantDecl)father).Delcarators.Add(new Declarator());
									((ConstantDecl)father).Delcarators[0].InitExpression = arrayCreation;
									((ConstantDecl)father).Delcarators[0]._father = ((ConstantDecl)father).Delcarators;
								}
							}
							(arrayCreation.DimensionCount)++;
							// The size token is saved here and parsed only after the walk, once
							// graph.Definition is final.
							typeArrays.Add(c);
						}
					}
					continue;
				}
                s = s.getNextSibling();
            }
			// Runs after the walk, so the symbol uses the final TypeName, including any name set
			// inside array markers.
			AddSymbol(graph, graph.TypeName);		
			if(arrayCreation!=null) {
				arrayCreation.ResultType = graph.Definition;
				// The loop runs from the last collected dimension to the first. With size tokens
				// [A, B] collected, Sizes and ArrayRanks receive B's entries before A's.
				for(int i = typeArrays.Count-1;i >= 0; i--) {
					var typeArray = (CPPAST)typeArrays[i];
					CPPAST expr;
					// In a bracketed assignment only the last child is parsed as the size, and
					// only when it is an expression.
					if(typeArray.Type == ARRAY_ASSIGN) {
						for(expr = typeArray.getFirstChild(); expr != null; expr = cppFather) {
							cppFather = expr.getNextSibling();
							if(expr is CPPExpression && cppFather == null)
							{
								singleExpression(arrayCreation, expr);
							}
						}
					}
					else if (typeArray.Type == INDEX_OP)
					{
						// An index operator token is itself the size expression.
						singleExpression(arrayCreation, typeArray);	
					}
					Belvelio.Dom.RankSpecifier rankSpec = new RankSpecifier();
					// A hex constant sets the rank's dimension to its base-16 value: text 1A gives
					// 26. Any other token gives a rank of one dimension.
					if (typeArray.Type == CONSTANT_int_hex)
						rankSpec.Dimensions = Convert.ToInt32(typeArray.getText(), 16);
					else
						rankSpec.Dimensions = 1;				
					rankSpec._father = graph;
                	graph.ArrayRanks.Add(rankSpec);						
				}
			}
            return graph;
		}
        
        /// <summary>
        /// Parses one size token under the creation's Sizes collection and appends the result. A
        /// null parse appends nothing, so Sizes can end up shorter than DimensionCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Belvelio.Dom.Expression singleExpression(Belvelio.Dom.ArrayCreateExpr arrayCreation, CPPAST ntok) 
		{
        	Belvelio.Dom.Expression expr = CPPExpression.Parse((CPPExpression)ntok, arrayCreation.Sizes);
            if (expr != null) {
                arrayCreation.Sizes.Add(expr);
                expr._father = arrayCreation.Sizes;
            }
            return expr;
		}
    }
    
    /// <summary>
    /// Represents a qualified name whose parts are spread over child tokens.
    /// </summary>
    public class CPPQualIdent : CPPExpression, IQualIdent {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CPPQualIdent(antlr.BaseAST tok) : 
                base(tok) {
            // NOP
		}
        
        /// <summary>
        /// Starts the depth-first join at the first child with an empty name, so the node's own
        /// token text is not included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFullName(CPPQualIdent qiTok) {
            return ConcatName(qiTok.getFirstChild(), "");
		}
        
        /// <summary>
        /// Appends the text of each IDENT or CLASSNAME token in depth-first order: first the token,
        /// then its children, then its siblings. Other tokens add nothing, but their subtrees are
        /// still visited. A token A with child B and sibling C gives A.B.C. A null token returns
        /// the name unchanged, which ends each branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ConcatName(CPPAST token, string name) {
			const string DELIM = ".";
            if(token == null)
                return name;
			if(token.Type == IDENT || token.Type == CLASSNAME)
			{
				// The separator goes in only between parts, so a single part comes out with no
				// dot.
				if(name != string.Empty)
					name += DELIM;
				name += token.getText();
			}
			// Nested first to ensure visit order
			name = ConcatName(token.getFirstChild(), name);
			// Siblings are handled by recursion, so the call depth grows with the number of name
			// parts.
			name = ConcatName(token.getNextSibling(), name);
            return name;
		}
    }
    
    /// <summary>
    /// Turns a formal parameter declaration into a ParamDecl holding its type, name, modifiers,
    /// variadic flag and direction.
    /// </summary>
    public class CPPDeclArg : CPPExpression, IDeclArg {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CPPDeclArg(antlr.BaseAST tok) : 
                base(tok) {
            // NOP
		}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(Belvelio.Dom.CSharpGraph father) {
            return GetGraph((new ParamDecl()), father);
		}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParamDecl GetGraph(ParamDecl graph, Belvelio.Dom.CSharpGraph father) {
            // Each child fills one aspect of the parameter. Children of any other kind are
            // skipped.
            CPPAST first;
            base.GetGraph(graph, father);
			first = getFirstChild();
			while(first != null)
			{
				if(first.Type == TYPE_REF) {
					// Converts the type with this parameter as its father, so any symbols or ranks
					// it creates hang under the ParamDecl.
					graph.Type = (TypeRef)((CPPTypeRef)first).GetGraph(graph);
				}
				else if(first.Type == IDENT) {
					graph.Name = first.getText();
					// The position is taken from the name token and replaces the one set by
					// base.GetGraph.
					graph.LinePragma = first.LinePragma;
				}
                else if (first.Type == MODIFIER)
                {
                    CPPAST s1 = first.getFirstChild();
                    // Only the first modifier child is compared with params. The remaining
                    // modifiers still go through ParseModifiers.
                    if (s1 != null && s1.getText() == "params")
                        graph.IsParams = true;
                    graph.Attributes |= ParseModifiers((CPPModifierAttributes)first);
                }
				else if(first.Type == LITERAL_PARAMS){
					// A params keyword node marks the parameter variadic only when it has
					// children.
					if (first.getNumberOfChildren() > 0)
						graph.IsParams = true;
				}
				else if(first.getText().Equals("...")){
					graph.IsParams = true;
				}
					first = first.getNextSibling();
				}
				graph.Direction = ParamDirection.Ref; // Default for now in C/CPP
				// Registration happens after the loop, so it uses the final name and type. If no
				// IDENT child appeared, Name keeps whatever base.GetGraph left.
				AddDefinition(graph, graph.Name, graph.Type);
            return graph;
		}


        /// <summary>
        /// ORs one flag into the result for each modifier child whose text is known. Unknown texts
        /// are ignored, and a node with no children yields Empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Belvelio.Dom.Modifiers ParseModifiers(CPPModifierAttributes tok)
        {
            if (tok.getNumberOfChildren() == 0)
                return Belvelio.Dom.Modifiers.Empty;
            CPPAST firstChild = tok.getFirstChild();
            Belvelio.Dom.Modifiers res = Belvelio.Dom.Modifiers.Empty;
            while (firstChild != null)
            {
                switch (firstChild.getText())
                {
                    case "new":
                        res |= Belvelio.Dom.Modifiers.New;
                        break;
                    case "public":
                    // C++ friend has no direct counterpart here and is treated as public access.
                    case "friend":
                        res |= Belvelio.Dom.Modifiers.Public;
                        break;
                    case "protected":
                        res |= Belvelio.Dom.Modifiers.Protected;
                        break;
                    case "private":
                        res |= Belvelio.Dom.Modifiers.Private;
                        break;
                    case "static":
                        res |= Belvelio.Dom.Modifiers.Static;
                        break;
                    case "virtual":
                        res |= Belvelio.Dom.Modifiers.Virtual;
                        break;
                    case "sealed":
                        res |= Belvelio.Dom.Modifiers.Sealed;
                        break;
                    case "override":
                        res |= Belvelio.Dom.Modifiers.Override;
                        break;
                    case "=":
                        // Example: virtual void foo()  = 0
                        res |= Belvelio.Dom.Modifiers.Abstract;
                        break;
                    case "extern":
                        res |= Belvelio.Dom.Modifiers.Extern;
                        break;
                    // C++ const maps to the read-only modifier.
                    case "const":
                        res |= Belvelio.Dom.Modifiers.Readonly;
                        break;
                    case "volatile":
                        res |= Belvelio.Dom.Modifiers.Volatile;
                        break;
                    case "explicit":
                        res |= Belvelio.Dom.Modifiers.Explicit;
                        break;
                }
                firstChild = firstChild.getNextSibling();
            }
            return res;
        }
    }

    /// <summary>
    /// Turns a call argument into a Param whose Value is the first child that can be converted.
    /// </summary>
    public class CPPArg : CPPExpression, Belvelio.ParserToDom.IArg
    { 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CPPArg(antlr.BaseAST tok) : base(tok) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(Belvelio.Dom.CSharpGraph father) {
            return GetGraph(new Param(), father);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Param GetGraph(Param graph, Belvelio.Dom.CSharpGraph father) {
            base.GetGraph(graph, father);
            CPPAST first = getFirstChild();
            while (first != null) {
                // Every branch requires Value to still be null, so the first matching child wins
                // and later children are ignored.
                if (graph.Value == null && first is CPPExpression) {
                    graph.Value = CPPExpression.Parse((CPPExpression)first, graph);
                } else if (graph.Value == null && first.Type == ARRAY_ASSIGN) {
                    // Inside a bracketed assignment each index operator child overwrites Value, so
                    // the last one wins.
                    for (CPPAST s = first.getFirstChild(); s != null; s = s.getNextSibling()) {
                        if(s.Type == INDEX_OP)
							graph.Value = CPPExpression.Parse((CPPExpression)s, graph);
                    }
                } else if (graph.Value == null && first.getText() == "sizeof"){
					// A sizeof argument becomes a StringLiteral whose value is the word sizeof,
					// placed at the argument's position. The operand of sizeof is not converted.
					StringLiteral directive = new StringLiteral();
					directive.Value = "sizeof";
					directive._father=graph;
					directive.LinePragma = graph.LinePragma;
					graph.Value=directive;
                }
                first = first.getNextSibling();
            }
            graph.Direction = ParamDirection.Ref; // Default for now in C/CPP
            return graph;            
        }
    }
    
    public class CPPPrimaryExpression : CPPExpression, IPrimaryExpression {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CPPPrimaryExpression(antlr.BaseAST tok) : 
                base(tok) {
            // NOP
		}
        
        /// <summary>
        /// Selects the DOM conversion for a primary token by its type or class and casts the result
        /// of that token's own GetGraph. The branches are checked in order, so an IDENT-typed token
        /// becomes an UnknownReference before any class test. A token that matches no branch yields
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Belvelio.Dom.Expression ParsePrimaryExpr(CPPExpression tok, Belvelio.Dom.CSharpGraph father) {
            Belvelio.Dom.Expression expr;
            expr = null;
            if (tok.Type == CONSTANT_bool) {
				expr = (Belvelio.Dom.BooleanLiteral)tok.GetGraph(father);
            }
            else if(tok.Type == CONSTANT_int || tok.Type == CONSTANT_int_hex) {
				expr = (Belvelio.Dom.IntegerLiteral)tok.GetGraph(father);
			}
			else if (tok.Type == CppTokenTypes.HEX_DIGIT)
			{
				expr = (Belvelio.Dom.IntegerLiteral)tok.GetGraph(father);
			}
            else if(tok.Type == CONSTANT_float || tok.Type == CONSTANT_double || tok.Type == CONSTANT_float32
				|| tok.Type == CONSTANT_float64 || tok.Type == CONSTANT_float128) {
				expr = (Belvelio.Dom.RealLiteral)tok.GetGraph(father);
			}
            else if(tok.Type == CONSTANT_char || tok.Type == CONSTANT_char_hex ) {
				expr = (Belvelio.Dom.CharLiteral)tok.GetGraph(father);
			}
			else if(tok.Type == CONSTANT_string) {
				expr = (Belvelio.Dom.StringLiteral)tok.GetGraph(father);
			}
			else if(tok.Type == CONSTANT_nil) {
                expr = (Belvelio.Dom.NullLiteral)tok.GetGraph(father);
            }
			else if(tok.Type == IDENT || tok is CPPQualIdent) {
				expr = (Belvelio.Dom.UnknownReference)tok.GetGraph(father);
			}
			else if(tok is CPPBuiltInType) {
				expr = (Belvelio.Dom.BuiltInType)tok.GetGraph(father);
			}
			else if(tok.Type == RESERVED_THIS) {
				expr = (Belvelio.Dom.ThisRef)tok.GetGraph(father);
			}
			else if(tok.Type == RESERVED_PARENT) {
				expr = (Belvelio.Dom.BaseRef)tok.GetGraph(father);
			}
			else if(tok.Type == RESERVED_NEW) {
                // A new expression becomes an array creation if any sibling after its first child
                // is an array marker, and an object creation otherwise. The first child itself is
                // not tested.
                CPPAST lookForBracket = tok.getFirstChild(); 
                if (lookForBracket != null)
                {
                    CPPAST s = lookForBracket.getNextSibling();
                    for (; s != null; s = s.getNextSibling())
                    {
						// The search stops at the first marker, so s is non-null after the loop
						// only when a marker was found.
						if(s.Type == ARRAY_MARKER) {
							break;
						}
                    }
                    if (s!=null && s.Type == ARRAY_MARKER)  
                        expr = (Belvelio.Dom.ArrayCreateExpr)tok.GetGraph(father);
                    else expr = (Belvelio.Dom.ObjectCreateExpr)tok.GetGraph(father);
                }
                else
                    expr = (Belvelio.Dom.ObjectCreateExpr)tok.GetGraph(father);

			}
			else if(tok is CPPArrayInitExpr) {
				expr = (Belvelio.Dom.ArrayInitializer)tok.GetGraph(father);				
			}

			else if(tok.Type == TYPE_REF) {
				expr = (Belvelio.Dom.TypeOfExpr)tok.GetGraph(father);
			}
			else if(tok.Type == FUNCTION_PTR || tok.Type == FUNCTION_PTR_CALL) {
				expr = (Belvelio.Dom.BooleanLiteral)tok.GetGraph(father);
			}
            else if(tok.Type == ARRAY_MARKER) {
                expr = (Belvelio.Dom.ArrayCreateExpr)tok.GetGraph(father);
            }
            return expr;
		}
    }
    
    /// <summary>
    /// Converts a plain identifier into an UnknownReference. It sets father and position itself
    /// instead of calling base.GetGraph.
    /// </summary>
    public class CPPIdent : CPPPrimaryExpression, IIdent {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CPPIdent(antlr.BaseAST tok) : 
                base(tok) {
            // NOP
		}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(Belvelio.Dom.CSharpGraph father) {
            Belvelio.Dom.UnknownReference graph = new Belvelio.Dom.UnknownReference();
            graph.VariableName = getText();
            graph._father = father;
            graph.LinePragma = LinePragma;
			// lookup variable symbol
			AddSymbol(graph, graph.VariableName);
            return graph;
		}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetName(CPPIdent qiTok) {
            // Returns the raw token text with no qualification.
            return qiTok.getText();
		}
    }
    
    /// <summary>
    /// Converts a built-in type keyword into a BuiltInType bound to its built-in definition.
    /// </summary>
    public class CPPBuiltInType : CPPPrimaryExpression, IBuiltInType {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CPPBuiltInType(antlr.BaseAST tok) : 
                base(tok) {
            // NOP
		}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(Belvelio.Dom.CSharpGraph father) {
			return GetGraph(new BuiltInType(), father);
		}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BuiltInType GetGraph(BuiltInType graph, Belvelio.Dom.CSharpGraph father) {
            base.GetGraph(graph, father);
			// The keyword text is used as is, with none of the renaming done in CPPTypeRef.
			graph.TypeName = getText();
			graph.Definition=AddBuiltInDefinition(graph.TypeName);
            return graph;
		}
    }
    
    public class CPPThisRefExpr : CPPPrimaryExpression, IThisRefExpr {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CPPThisRefExpr(antlr.BaseAST tok) : 
                base(tok) {
            // NOP
		}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(Belvelio.Dom.CSharpGraph father) {
            return GetGraph((new ThisRef()), father);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ThisRef GetGraph(ThisRef graph, Belvelio.Dom.CSharpGraph father) {
            // Only the base setup is applied. No children are read.
            base.GetGraph(graph, father);
            return graph;
        }
    }
    
    public class CPPBaseRefExpr : CPPPrimaryExpression, IBaseRefExpr {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CPPBaseRefExpr(antlr.BaseAST tok) : 
                base(tok) {
            // NOP
		}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(Belvelio.Dom.CSharpGraph father) {
            return GetGraph((new BaseRef()), father);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseRef GetGraph(BaseRef graph, Belvelio.Dom.CSharpGraph father) {
            // Only the base setup is applied, as for ThisRef.
            base.GetGraph(graph, father);
            return graph;
        }
    }
    
    /// <summary>
    /// Converts an array creation into an ArrayCreateExpr with element type, size expressions,
    /// initializer and dimension count.
    /// </summary>
    public class CPPArrayCreateExpr : CPPPrimaryExpression, IArrayCreateExpr {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CPPArrayCreateExpr(antlr.BaseAST tok) : 
                base(tok) {
            // NOP
		}
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IGraph GetGraph(Belvelio.Dom.CSharpGraph father) {
            return GetGraph((new ArrayCreateExpr()), father);
		}
        
        /// <summary>
        /// Sorts the children by kind. Nested array-creation children supply the size expressions,
        /// type-like tokens give CreateType, an array initializer gives Initializer, and any other
        /// expression becomes an initial value. DimensionCount is worked out afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArrayCreateExpr GetGraph(ArrayCreateExpr graph, Belvelio.Dom.CSharpGraph father) {
            CPPAST firstChild;
            base.GetGraph(graph, father);
            firstChild = getFirstChild();
            while(firstChild != null) {
                // A nested creation child holds the sizes. Its first child decides which form they
                // take.
                if(firstChild is CPPArrayCreateExpr) {
                    CPPAST parSibling = firstChild.getFirstChild();
                    if (parSibling != null)
                    {
                        if (parSibling.Type == INDEX_OP)
                        {
                            CPPIndexerExpr ind_expr = new CPPIndexerExpr(parSibling._tok);
                            // Size expressions are parsed straight into this creation's Sizes
                            // collection.
                            ind_expr.ParseIndexerSizes(graph.Sizes);
                        }
                        else if (parSibling.Type == ARRAY_ASSIGN)
                        {
                            // In a bracketed assignment, each expression child adds its own sizes.
                            if (parSibling.getNumberOfChildren() > 0)
                            {
                                CPPAST inPar;
                                for (inPar = parSibling.getFirstChild(); inPar != null; inPar = inPar.getNextSibling())
                                {
                                    if (inPar is CPPExpression)
                                    {
                                        CPPIndexerExpr ind_expr = new CPPIndexerExpr(inPar._tok);
                                        ind_expr.ParseIndexerSizes(graph.Sizes);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For a chain of nested creations, each link's next sibling supplies
                            // sizes, and the walk then moves into the link's first child.
                            while (parSibling is CPPArrayCreateExpr)
                            {
                                CPPAST sibl2 = parSibling.getNextSibling();
                                if (sibl2 != null)
                                {
                                    if (sibl2.Type == INDEX_OP)
                                    {
                                        CPPIndexerExpr ind_expr = new CPPIndexerExpr(sibl2._tok);
                                        ind_expr.ParseIndexerSizes(graph.Sizes);
                                    }
                                    else if (sibl2.Type == ARRAY_ASSIGN)
                                    {
                                        CPPAST inPar;
                                        for (inPar = sibl2.getFirstChild(); inPar != null; inPar = inPar.getNextSibling())
                                        {
                                            if (inPar is CPPExpression)
                                            {
                                                CPPIndexerExpr ind_expr = new CPPIndexerExpr(inPar._tok);
                                                ind_expr.ParseIndexerSizes(graph.Sizes);
                                            }
                                        }
                                    }
                                }
                                parSibling = parSibling.getFirstChild();
                            }
                            //The last one
                            if (parSibling != null)
                            {
                                // The first non-creation node that ends the chain is also parsed
                                // as a size.
                                CPPIndexerExpr ind_expr = new CPPIndexerExpr(parSibling._tok);
                                ind_expr.ParseIndexerSizes(graph.Sizes);
                            }
                        }
                        // Set after all sizes are in, so the collection is linked to this
                        // creation.
                        graph.Sizes._father = graph;
                    }
                    firstChild = firstChild.getNextSibling();
                    // The child has already been advanced, so the code below must not run for it.
                    continue;
                }
                if (firstChild is CPPTypeRef)
                {
                    graph.CreateType = (TypeRef)((CPPTypeRef)firstChild).GetGraph(graph);
                }
                else if (firstChild is CPPBuiltInType || firstChild is CPPQualIdent || firstChild is CPPIdent || firstChild is CPPIntegerLiteral || firstChild is CPPRealLiteral
                    || firstChild is CPPStringLiteral || firstChild is CPPBooleanLiteral || firstChild is CPPCharLiteral)
                {
                        // A literal or identifier in the type position is wrapped in a CPPTypeRef
                        // over the same token, so it gets the same type-name handling.
                        graph.CreateType = (TypeRef)new CPPTypeRef(firstChild._tok).GetGraph(graph);
                }
                else if(firstChild is CPPArrayInitExpr) {
					graph.Initializer = (ArrayInitializer)((CPPArrayInitExpr)firstChild).GetGraph(graph);

			    }
				else if (firstChild is CPPExpression)
				{
				    // The initializer is created with the first bare expression, and later
				    // expressions append to it.
				    if (graph.Initializer == null)
				    {
				 	    graph.Initializer = new ArrayInitializer();
					    graph.Initializer._father = graph;
				    }
                    graph.Initializer.InitialValues.Add(CPPExpression.Parse((CPPExpression)firstChild, graph));
                }
                firstChild = firstChild.getNextSibling();
            }
          
            // Starts from the number of parsed sizes. A size that failed to parse does not count.
            graph.DimensionCount = graph.Sizes.Count;
            if (graph.Initializer != null && graph.Initializer.InitialValues.Count > 0)
            {
                // For nested initializers the count is raised to the nesting depth of the
                // initializers, so three sub-initializers with no size give a count of two.
                if (graph.Initializer.InitialValues[0] is ArrayInitializer || 
                    graph.Initializer.InitialValues[0] is ArrayCreateExpr)
                {
                    // Only the kind of the first initial value is checked before the nesting depth
                    // is measured. The depth can only raise the count.
                    int depth = InitializerDepth(graph.Initializer);
                    if(depth > graph.DimensionCount)
                        graph.DimensionCount=depth;
               }
            }
            return graph;
		}

    }
}
