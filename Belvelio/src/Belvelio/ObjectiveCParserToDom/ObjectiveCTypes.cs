/*
 * Turns Objective-C syntax tree nodes for types and their members into DOM declarations. Top-level
 * callers go through ObjectiveCTypes, which picks interface, class, enum and struct nodes by token
 * type. The class, interface, enum and struct nodes each open a scope, let ObjectiveCTypeNode set
 * a fallback name, the real name, base types and members, and then register the declaration under
 * its final name before closing the scope. ObjectiveCTypeMemberNode holds the modifier and
 * custom-attribute parsing that every type and member runs first. ObjectiveCMembers walks a type
 * body and sends each child to a member or nested-type node, so nested types recurse through the
 * same path.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Belvelio.ObjectiveCParserToDom
{
	/////////////////////////////////////////////////////////////////
	/// 
	/// Types DOM
	/// 
	/////////////////////////////////////////////////////////////////
	public class ObjectiveCTypes : ObjectiveCAST, ParserToDom.ITypes {
		public ObjectiveCTypes(antlr.BaseAST tok) : base(tok) {
			
		}
		/// <summary>
		/// Starts from an empty collection and fills it through the overload below.
		/// </summary>
		public override Dom.IGraph GetGraph(Dom.CSharpGraph father) {
			Dom.TypeDeclCollection types = new Dom.TypeDeclCollection();
			return GetGraph(types, father);
		}
		/// <summary>
		/// Only direct children are visited, in sibling order; INTERFACE, CLASS, ENUM and STRUCT
		/// children are cast to their node class and their declarations appended, and every other
		/// child is skipped. A node has one token type, so at most one branch runs per child. Each
		/// cast expects the node's runtime class to match its token type.
		/// </summary>
		public Dom.TypeDeclCollection GetGraph(Dom.TypeDeclCollection graph, Dom.CSharpGraph father) {
			base.GetGraph(graph, father);
			ObjectiveCAST current = getFirstChild();
			while(current != null ) { 
				if (current.Type == ObjectiveCTokenTypes.INTERFACE) {
					graph.Add(((ObjectiveCInterfaceNode)current).GetGraph(graph));
				}
				if (current.Type == ObjectiveCTokenTypes.CLASS ) {
					graph.Add(((ObjectiveCClassNode)current).GetGraph(graph));
				}
				if (current.Type == ObjectiveCTokenTypes.ENUM) {
					graph.Add(((ObjectiveCEnumNode)current).GetGraph(graph));
				}
				if (current.Type == ObjectiveCTokenTypes.STRUCT) {
					graph.Add(((ObjectiveCStructNode)current).GetGraph(graph));
				}
				current = current.getNextSibling();
			}
			return graph;
		}

		/// <summary>
		/// Converts one node rather than a list of siblings and adds the result to the namespace's
		/// Types, with the namespace as father. A null node or namespace makes the call do nothing.
		/// The struct branch writes no trace lines.
		/// </summary>
		public static void ParseTypesIntoNamespace(ObjectiveCAST tok, Dom.NamespaceDecl graph) {
			if (tok != null && graph != null) {
				if (tok.Type == ObjectiveCTokenTypes.INTERFACE) {
					// If conversion throws, the log holds this Before line with no matching After
					// line, which points to the file being converted.
					Log.Trace("Before parsing InterfaceNode of the file: " + tok.LinePragma.ToString());
					graph.Types.Add(((ObjectiveCInterfaceNode)tok).GetGraph(graph));
					Log.Trace("After parsing InterfaceNode of the file: " + tok.LinePragma.ToString());
				}
				if (tok.Type == ObjectiveCTokenTypes.CLASS) {
					Log.Trace("Before parsing ClassNode of the file: " + tok.LinePragma.ToString());
					graph.Types.Add(((ObjectiveCClassNode)tok).GetGraph(graph));
					Log.Trace("After parsing ClassNode of the file: " + tok.LinePragma.ToString());
				}
				if (tok.Type == ObjectiveCTokenTypes.ENUM) {
					Log.Trace("Before parsing EnumNode of the file: " + tok.LinePragma.ToString());
					graph.Types.Add(((ObjectiveCEnumNode)tok).GetGraph(graph));
					Log.Trace("After parsing EnumNode of the file: " + tok.LinePragma.ToString());
				}
				if (tok.Type == ObjectiveCTokenTypes.STRUCT) {
					graph.Types.Add(((ObjectiveCStructNode)tok).GetGraph(graph));
				}
			}
		}
	
	}

	/////////////////////////////////////////////////////////////////
	/// 
	/// Type Member Nodes DOM
	/// 
	/////////////////////////////////////////////////////////////////
	public abstract class ObjectiveCTypeMemberNode : ObjectiveCAST, ParserToDom.ITypeMemberNode {
		public ObjectiveCTypeMemberNode(antlr.BaseAST tok) : base(tok) {
			
		}
		/// <summary>
		/// Only children that are ObjectiveCModifierAttributes are read. If there are several,
		/// Attributes is assigned rather than OR-ed, so the last one's modifiers win, while custom
		/// attributes from all of them accumulate.
		/// </summary>
		public Dom.MemberDecl GetGraph(Dom.MemberDecl graph, Dom.CSharpGraph father) {
			base.GetGraph(graph, father);
			ObjectiveCAST current = getFirstChild(), atrs;
			Dom.CustomAttribute atr;
			while (current != null) {
				if (current is ObjectiveCModifierAttributes) {
					graph.Attributes = ParseModifiers((ObjectiveCModifierAttributes)current);
					atrs = current.getFirstChild();
					while (atrs != null) {
						if (atrs is ObjectiveCCustomAttribute) {
							// Each custom attribute node inside the modifier block is converted
							// with this member as father.
							atr = (Dom.CustomAttribute)((ObjectiveCCustomAttribute)atrs).GetGraph(graph);
							// The target is cleared to Empty whatever the attribute node produced.
							atr.AttributeTarget = Dom.AttributeTarget.Empty;
							graph.CustomAttributes.Add(atr);
						}
						atrs = atrs.getNextSibling();
					}
				}
				current = current.getNextSibling();
			}
			return graph;
		}

		

		/// <summary>
		/// Maps modifier keywords to DOM flags by their text; words not listed are ignored. A
		/// modifier node with no children returns Protected at once. For example, "static final"
		/// gives Static and Sealed, and the check below then adds Protected.
		/// </summary>
		protected Dom.Modifiers ParseModifiers(ObjectiveCModifierAttributes tok) {
			if (tok.getNumberOfChildren() == 0) {
				return Dom.Modifiers.Protected;
			}
			ObjectiveCAST current = tok.getFirstChild();
			Dom.Modifiers mods = Dom.Modifiers.Empty;
			while (current != null ) { 
				switch (current.getText()) {
					case "new": mods |= Dom.Modifiers.New; break;
					case "public": mods |= Dom.Modifiers.Public; break;
					case "protected": mods |= Dom.Modifiers.Protected; break;
					case "internal": mods |= Dom.Modifiers.Internal; break;
					case "private": mods |= Dom.Modifiers.Private; break;
					case "static": mods |= Dom.Modifiers.Static; break;
					case "virtual": mods |= Dom.Modifiers.Virtual; break;
					case "final" : mods |= Dom.Modifiers.Sealed; break;
					case "override" : mods |= Dom.Modifiers.Override; break;
                    case "abstract" : mods |= Dom.Modifiers.Abstract; break;
					case "native": mods |= Dom.Modifiers.Extern; break;
                }
				current = current.getNextSibling();
            }
			// Only Private and Public count here, so "internal" on its own ends as Internal plus
			// Protected, and "protected" on its own stays Protected.
			if ((mods & Dom.Modifiers.Private) == 0 && (mods & Dom.Modifiers.Public) == 0) {
				mods |= Dom.Modifiers.Protected;
            }
			return mods;
		}
		
	}


	/////////////////////////////////////////////////////////////////
	/// 
	/// Types Nodes  DOM
	/// 
	/////////////////////////////////////////////////////////////////
	public abstract class ObjectiveCTypeNode : ObjectiveCTypeMemberNode, ParserToDom.ITypeNode {
		public ObjectiveCTypeNode(antlr.BaseAST tok) : base(tok) {
			
		}
		/// <summary>
		/// curType is set first, so it already points at this declaration while the base call and
		/// the child walk run.
		/// </summary>
		public Dom.TypeDecl GetGraph(Dom.TypeDecl graph, Dom.CSharpGraph father) {
			curType = graph;
			base.GetGraph(graph, father);
			string xpto = null;
			string hashRelativeFileName = null;

			// If any step throws, for example when building the relative-path hash, the exception
			// is swallowed. xpto and hashRelativeFileName keep whatever was set before the
			// failure, and null parts join as empty text, so with both null a class gets
			// "belvelio_default_classname__".
			try {
				xpto = Path.GetFileName(graph.LinePragma.FileName);

				string projDirectory = ObjectiveCAST.relativeProjectPath;
				hashRelativeFileName = CxGeneral.FileHelper.GetRelativeFileNameHash(projDirectory, graph.LinePragma.FileName);

				// Characters that cannot appear in an identifier become underscores. For example
				// "My-File.m" gives "My_File_m", so a class with no name becomes
				// "belvelio_default_classname_My_File_m_" followed by the hash.
				xpto = xpto.Replace(".", "_").Replace(" ", "_").Replace("-", "_").Replace("'", "_");
			} catch (Exception) {
				;
			}
            // The fallback name depends on TypeKind, and any kind other than class, struct or enum
            // uses the "typename" prefix. It holds only when no name child is found below.
            switch (graph.TypeKind) {
				case Dom.TypeKind.Class:
					graph.Name = "belvelio_default_classname_" + xpto + "_" + hashRelativeFileName;
					break;
				case Dom.TypeKind.Struct:
					graph.Name = "belvelio_default_structname_" + xpto + "_" + hashRelativeFileName;
                    break;
				case Dom.TypeKind.Enum:
                    graph.Name = "belvelio_default_enumname_" + xpto + "_" + hashRelativeFileName;
                    break;
				default:
					graph.Name = "belvelio_default_typename_" + xpto + "_" + hashRelativeFileName;

					break;
			}
			ObjectiveCAST current;
			current = getFirstChild();
			while (current != null) {
				// A name child replaces the fallback, and with several the last one wins. Extends
				// and implements clauses both append to the same BaseTypes collection. The body
				// block fills Members through ObjectiveCMembers, which can recurse back into these
				// type nodes for nested types.
				if (current.Type == ObjectiveCTokenTypes.TK_identifier) {
					graph.Name = current.getText();
				}
				else if (current.Type == ObjectiveCTokenTypes.CLASS_EXTENDS) {
					((ObjectiveCBaseTypes)current).GetGraph(graph.BaseTypes, graph);
				}
				else if (current.Type == ObjectiveCTokenTypes.IMPLEMENTS_CLAUSE) {
					((ObjectiveCBaseTypes)current).GetGraph(graph.BaseTypes, graph);
				}
				else if (current.Type == ObjectiveCTokenTypes.OBJBLOCK) {
					((ObjectiveCMembers)current).GetGraph(graph.Members, graph);
				}

				// Children that match no branch are skipped.
				current = current.getNextSibling();
			}

			return graph;
		}
	}
	public class ObjectiveCInterfaceNode : ObjectiveCTypeNode, ParserToDom.IInterfaceNode {
		public ObjectiveCInterfaceNode(antlr.BaseAST tok) : base(tok) {
			
		}
		public override Dom.IGraph GetGraph(Dom.CSharpGraph father) {
			Dom.InterfaceDecl graph = new Dom.InterfaceDecl();
			return GetGraph(graph, father);
		}
		/// <summary>
		/// The scope is opened before the shared conversion, so members are converted inside it.
		/// The "i" prefix is added after the name is settled, and the definition is registered
		/// under the prefixed name: an interface named Foo is stored as "iFoo", unlike a class Foo,
		/// which keeps "Foo".
		/// </summary>
		public Dom.InterfaceDecl GetGraph(Dom.InterfaceDecl graph, Dom.CSharpGraph father) {
			OpenScope(graph);
			base.GetGraph(graph, father);
			graph.Name = "i" + graph.Name;
			graph.TypeAttributes = Dom.TypeModifiers.Interface;
			AddDefinition(graph, graph.Name, graph);
			CloseScope();
			return graph;
		}
	}
	public class ObjectiveCClassNode : ObjectiveCTypeNode, ParserToDom.IClassNode {
		public ObjectiveCClassNode(antlr.BaseAST tok) : base(tok) {
			
		}
		public override Dom.IGraph GetGraph(Dom.CSharpGraph father) {
			Dom.ClassDecl graph = new Dom.ClassDecl();
			return GetGraph(graph, father);
		}
		/// <summary>
		/// TypeAttributes is set after the shared conversion, and the definition is added under the
		/// final name before the scope closes.
		/// </summary>
		public Dom.ClassDecl GetGraph(Dom.ClassDecl graph, Dom.CSharpGraph father) {
			OpenScope(graph);
			base.GetGraph(graph, father);
			graph.TypeAttributes = Dom.TypeModifiers.Class;
			AddDefinition(graph,graph.Name,graph);
			CloseScope();
			return graph;
		}
	}
	public class ObjectiveCEnumNode : ObjectiveCTypeNode, ParserToDom.IEnumNode {
		public ObjectiveCEnumNode(antlr.BaseAST tok) : base(tok) {
			
		}
		public override Dom.IGraph GetGraph(Dom.CSharpGraph father) {
			Dom.ClassDecl graph = new Dom.ClassDecl();
			return GetGraph(graph, father);
		}
		/// <summary>
		/// An enum is built as a ClassDecl and set apart only by TypeAttributes being Enum.
		/// </summary>
		public Dom.ClassDecl GetGraph(Dom.ClassDecl graph, Dom.CSharpGraph father) {
			OpenScope(graph);
			base.GetGraph(graph, father);
			graph.TypeAttributes = Dom.TypeModifiers.Enum;
			AddDefinition(graph, graph.Name, graph);
			CloseScope();
			return graph;
		}
	}
	public class ObjectiveCStructNode : ObjectiveCTypeNode, ParserToDom.IStructNode {
		public ObjectiveCStructNode(antlr.BaseAST tok) : base(tok) {
			
		}
		public override Dom.IGraph GetGraph(Dom.CSharpGraph father) {
			Dom.StructDecl graph = new Dom.StructDecl();
			return GetGraph(graph, father);
		}
		/// <summary>
		/// Same order as the class node: open scope, shared conversion, mark as Struct, register,
		/// close.
		/// </summary>
		public Dom.StructDecl GetGraph(Dom.StructDecl graph, Dom.CSharpGraph father) {
			OpenScope(graph);
			base.GetGraph(graph, father);
			graph.TypeAttributes = Dom.TypeModifiers.Struct;
			AddDefinition(graph, graph.Name, graph);
			CloseScope();
			return graph;
		}
	}
	public class ObjectiveCDelegateNode : ObjectiveCTypeNode, ParserToDom.IDelegateNode {
		public ObjectiveCDelegateNode(antlr.BaseAST tok) : base(tok) {
			
		}
		public override Dom.IGraph GetGraph(Dom.CSharpGraph father) {
			Dom.DelegateDecl graph = new Dom.DelegateDecl();
			return GetGraph(graph, father);
		}
		/// <summary>
		/// Unlike the other type nodes, no scope is opened here. The shared conversion has already
		/// set the name and walked the children. A child with the token type compared below is then
		/// read as the return type, and if several match, the last wins.
		/// </summary>
		public Dom.DelegateDecl GetGraph(Dom.DelegateDecl graph, Dom.CSharpGraph father) {
			base.GetGraph(graph, father);
			ObjectiveCAST current = getFirstChild();
			while (current != null) {
				if (current.Type == 49) {
					graph.ReturnType = (Dom.TypeRef)((ObjectiveCTypeRef)current).GetGraph(graph);
				}
				current = current.getNextSibling();
			}
			graph.TypeAttributes = Dom.TypeModifiers.Delegate;
			AddDefinition(graph, graph.Name, graph);
			return graph;
		}
	}

	/////////////////////////////////////////////////////////////////
	/// 
	/// Body Nodes  DOM
	/// 
	/////////////////////////////////////////////////////////////////
	public class ObjectiveCMembers : ObjectiveCAST, ParserToDom.IMembers { 
		private bool staticConstWasSet;
		public ObjectiveCMembers(antlr.BaseAST tok) : base(tok) {
			
		}
		public override Dom.IGraph GetGraph(Dom.CSharpGraph father) {
			Dom.MemberDeclCollection graph = new Dom.MemberDeclCollection();
			return GetGraph(graph, father);
		}
		/// <summary>
		/// Children become members in sibling order. Constant statements are found by runtime
		/// class, and all others by token type. VARIABLE_PARAMETER and PROPERTY_DEF both go to
		/// ObjectiveCPropertyNode. CLASS, ENUM, INTERFACE and STRUCT children become nested types.
		/// Unmatched children are skipped.
		/// </summary>
		public Dom.MemberDeclCollection GetGraph(Dom.MemberDeclCollection graph, Dom.CSharpGraph father) {
			base.GetGraph(graph, father);
			ObjectiveCAST current = getFirstChild();
			while(current != null) { 
				if (current is ObjectiveCConstantDeclStmt) {
					Log.Trace("Before parsing ConstantNode of the file: " + current.LinePragma.ToString());
					// The constant statement is wrapped in a new ObjectiveCConstantNode over the
					// same underlying token. current now refers to that wrapper, so the trace
					// after it and the getNextSibling at the end of the loop are called on the
					// wrapper.
					current = new ObjectiveCConstantNode(current._tok);
					graph.Add(((ObjectiveCConstantNode)current).GetGraph(graph));
					Log.Trace("After parsing ConstantNode of the file: " + current.LinePragma.ToString());
				} else if (current.Type == ObjectiveCTokenTypes.VARIABLE) {
					Log.Trace("Before parsing VARIABLENode of the file: " + current.LinePragma.ToString());
					graph.Add(((ObjectiveCFieldNode)current).GetGraph(graph));
					Log.Trace("After parsing VARIABLENode of the file: " + current.LinePragma.ToString());
				} else if (current.Type == ObjectiveCTokenTypes.METHOD) {
					Log.Trace("Before parsing METHODNode of the file: " + current.LinePragma.ToString());
					graph.Add(((ObjectiveCMethodNode)current).GetGraph(graph));
					Log.Trace("After parsing METHODNode of the file: " + current.LinePragma.ToString());
				} else if (current.Type == ObjectiveCTokenTypes.VARIABLE_PARAMETER) {
					Log.Trace("Before parsing VARIABLE_PARAMETERNode of the file: " + current.LinePragma.ToString());
					graph.Add(((ObjectiveCPropertyNode)current).GetGraph(graph));
					Log.Trace("After parsing VARIABLE_PARAMETERNode of the file: " + current.LinePragma.ToString());
				} else if (current.Type == ObjectiveCTokenTypes.PROPERTY_DEF) {
					Log.Trace("Before parsing PROPERTY_DEF of the file: " + current.LinePragma.ToString());
					graph.Add(((ObjectiveCPropertyNode)current).GetGraph(graph));
					Log.Trace("After parsing PROPERTY_DEF of the file: " + current.LinePragma.ToString());
				} else if (current.Type == ObjectiveCTokenTypes.INDEXER) {
					Log.Trace("Before parsing NDEXNode of the file: " + current.LinePragma.ToString());
					graph.Add(((ObjectiveCIndexerNode)current).GetGraph(graph));
					Log.Trace("After parsing NDEXNode of the file: " + current.LinePragma.ToString());

				} else if (current.Type == ObjectiveCTokenTypes.ENUM_DEFINITION) {
					Log.Trace("Before parsing ENUMNode of the file: " + current.LinePragma.ToString());
					graph.Add(((ObjectiveCEnumMemberNode)current).GetGraph(graph));
					Log.Trace("After parsing ENUMNode of the file: " + current.LinePragma.ToString());
				} else if (current.Type == ObjectiveCTokenTypes.CLASS) {
					Log.Trace("Before parsing CLASSNode of the file: " + current.LinePragma.ToString());
					graph.Add(((ObjectiveCClassNode)current).GetGraph(graph));
					Log.Trace("After parsing CLASSNode of the file: " + current.LinePragma.ToString());
				} else if (current.Type == ObjectiveCTokenTypes.ENUM) {
					Log.Trace("Before parsing ENUMNode of the file: " + current.LinePragma.ToString());
					graph.Add(((ObjectiveCEnumNode)current).GetGraph(graph));
					Log.Trace("After parsing ENUMNode of the file: " + current.LinePragma.ToString());
				} else if (current.Type == ObjectiveCTokenTypes.INTERFACE) {
					Log.Trace("Before parsing INTERFACENode of the file: " + current.LinePragma.ToString());
					graph.Add(((ObjectiveCInterfaceNode)current).GetGraph(graph));
					Log.Trace("After parsing INTERFACENode of the file: " + current.LinePragma.ToString());
				} else if (current.Type == ObjectiveCTokenTypes.STRUCT ) {
					Log.Trace("Before parsing STRUCTNode of the file: " + current.LinePragma.ToString());
					graph.Add(((ObjectiveCStructNode)current).GetGraph(graph));
					Log.Trace("After parsing STRUCTNode of the file: " + current.LinePragma.ToString());
				}
				current = current.getNextSibling();
			}
			return graph;
		}
	}
	public class ObjectiveCConstantNode : ObjectiveCTypeMemberNode, ParserToDom.IConstantNode {
		public ObjectiveCConstantNode(antlr.BaseAST tok) : base(tok) {
			
		}
		public override Dom.IGraph GetGraph(Dom.CSharpGraph father) {
			Dom.ConstantDecl graph = new Dom.ConstantDecl();
			return GetGraph(graph, father);
		}
		/// <summary>
		/// A TYPE child gives the type. Each identifier or qualified-name child becomes a
		/// declarator through a new ObjectiveCDeclarator over the same token.
		/// </summary>
		public Dom.ConstantDecl GetGraph(Dom.ConstantDecl graph, Dom.CSharpGraph father) {
			base.GetGraph(graph, father);
			ObjectiveCAST current = getFirstChild();
			while (current != null) {
				if (current.Type == ObjectiveCTokenTypes.TYPE) {
					graph.Type = (Dom.TypeRef)((ObjectiveCTypeRef)current).GetGraph(graph);
				} else if (current.Type == ObjectiveCTokenTypes.TK_identifier  || current is ObjectiveCQualIdent) {
					ObjectiveCDeclarator decl = new ObjectiveCDeclarator(current._tok);
					decl.GetGraph(graph.Delcarators, graph);
				}
			
			current = current.getNextSibling();
			}
			// Types are copied only after the walk, so every declarator gets the declared type
			// whether the TYPE child came before or after the names.
			foreach(Dom.Declarator decl in graph.Delcarators) {
				decl.Definition.Type = graph.Type;
			}
			return graph;
		}
	}
	public class ObjectiveCFieldNode : ObjectiveCTypeMemberNode, ParserToDom.IFieldNode {
		public ObjectiveCFieldNode(antlr.BaseAST tok) : base(tok) {
			
		}
		public override Dom.IGraph GetGraph(Dom.CSharpGraph father) {
			Dom.FieldDecl graph = new Dom.FieldDecl();
			return GetGraph(graph, father);
		}
		/// <summary>
		/// Same method as the constant node, except that DECL children, not qualified names, also
		/// become declarators. For example, a field declaration with names a and b of type int
		/// gives two declarators.
		/// </summary>
		public Dom.FieldDecl GetGraph(Dom.FieldDecl graph, Dom.CSharpGraph father) {
			base.GetGraph(graph, father);
			ObjectiveCAST current = getFirstChild();
			while (current != null) {
				if (current.Type == ObjectiveCTokenTypes.TYPE) {
					graph.Type = (Dom.TypeRef)((ObjectiveCTypeRef)current).GetGraph(graph);
				}
				else if (current.Type == ObjectiveCTokenTypes.TK_identifier || current.Type == ObjectiveCTokenTypes.DECL) {
					ObjectiveCDeclarator decl = new ObjectiveCDeclarator(current._tok);
					decl.GetGraph(graph.Delcarators, graph);
				}
				current = current.getNextSibling();
			}
			// Each declarator's definition gets the field's type; if there is no TYPE child,
			// whatever graph.Type already holds is copied.
			foreach (Dom.Declarator decl in graph.Delcarators) {
				decl.Definition.Type = graph.Type;
			}
			return graph;
		}
	}
}
