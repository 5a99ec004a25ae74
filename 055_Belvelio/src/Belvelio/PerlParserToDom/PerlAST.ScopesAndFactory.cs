using System;
using antlr;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.PerlParserToDom
{
    public partial class PerlAST : IAST
    {
        #region CLASSES
        /// <summary>
        /// Groups a declared variable with its type and the class or method that owns it; the
        /// compile unit logs a method entry when method is set, otherwise a class entry when cls is
        /// set.
        /// </summary>
        public struct SingleVar
        {
            public TypeRef type;
            public Declarator decl;
            public TypeDecl cls;
            public MemberDecl method;
        }

        public struct VarToDeclare
        {
            public string type;
            public AssignExpr assGraph;
            public CSharpGraph father;
            public string memberName;
            public string typeName;
        }
        #endregion CLASSES

        /// <summary>
        /// Pushes a new scope for the graph and makes it current, so every call must be paired with
        /// a CloseScope.
        /// </summary>
        public override Scope OpenScope(IScope graph)
		{
			switch (graph.GraphType)
			{
				// Every compile unit shares one AssemblyScope, created on first use, so
				// definitions from all files land in the same global table.
				case GraphTypes.CompileUnit:
					currentCompileUnit = (CompileUnit)graph;
					if(Belvelio.ParserToDom.GeneralAST.GlobalScope == null)
					{
						Belvelio.ParserToDom.GeneralAST.GlobalScope = new AssemblyScope();					
					}
					graph.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
					break;
				case GraphTypes.NamespaceDecl:                    
                    graph.Scope = new NamespaceScope();
				    break;
				case GraphTypes.ClassDecl:
				case GraphTypes.InterfaceDecl:
				case GraphTypes.StructDecl:
				case GraphTypes.EnumDecl:
					graph.Scope = new TypeScope();
					break;
                case GraphTypes.MethodDecl:
                case GraphTypes.IndexerDecl:
                case GraphTypes.OperatorDecl:
                case GraphTypes.ConstructorDecl:
                case GraphTypes.DestructorDecl:
                case GraphTypes.AccessorDecl:	
					graph.Scope = new MemberScope();
					break;
                default:
                    // Unlisted graph types throw before anything is linked or pushed, leaving
                    // CurrentScope unchanged.
                    throw new Exception("uncaught scope type");
			}
			
			// CurrentScope is still the parent here, so the new scope is linked under it before it
			// becomes current.
			graph.Scope.EnclosingScope = CurrentScope;
			if (CurrentScope != null)
			{
				CurrentScope.ChildScopes.Add(graph.Scope);
			}
			if (graph is IDeclaration)
			{
				((INamedScope)graph.Scope).Definition = ((IDeclaration)graph).Definition;
			}
			// ScopeTable keeps every scope ever opened, including ones already closed.
			ScopeTable.Add(graph.Scope);
			CurrentScope = graph.Scope;
            return graph.Scope;
		}

		/// <summary>
		/// Fills in the definition and registers it in the shared symbol table; scope-owning
		/// declarations are expected to have had OpenScope called first, since they are added to
		/// the enclosing scope.
		/// </summary>
		public override IDefinition AddDefinition(IDeclaration dgraph, string name, IDeclaration type)
		{
			dgraph.Definition.Scope = CurrentScope;
			dgraph.Definition.SourceGraph = dgraph;
			dgraph.Definition.Name = name; 
			dgraph.Definition.Type = type;

			// Post-increment from the shared counter: if defCount is 41, this definition gets 41
			// and the next one gets 42.
			dgraph.Definition.Id = Belvelio.ParserToDom.GeneralAST.defCount++;

			Belvelio.ParserToDom.GeneralAST.AddSymbol(dgraph.Definition.Id, (Definition)dgraph.Definition);
			((Definition)dgraph.Definition).AddNewDefinitionID(dgraph.Definition.Id);
			((Definition)dgraph.Definition).AddNewInstanceID(dgraph.Definition.Id);

			// A scope-owning declaration is already the current scope, so its name is placed in
			// the scope around it, not in itself.
			if (dgraph is IScope) 
			{
				if (dgraph is IOverloadable)
				{	
					Definition methodDef = CurrentScope.Lookup(name);

					if(methodDef == null)
					{
						CurrentScope.EnclosingScope.Add(((IDeclaration)dgraph).Definition, name);
						Definition overloadableDef = CurrentScope.Lookup(name);

						if (methodDef == null)
						{                                                    
							((OverloadableDefinition)overloadableDef).Definitions.Add(dgraph.Definition);
						}
					}
					else if (methodDef is OverloadableDefinition)
					{
                        // Indexing a definition table can throw; the catch still adds the
                        // overload, so a failed check never drops it.
                        try
                        {
                            if ((CurrentScope.DefinitionTable != null && CurrentScope.DefinitionTable[name] != null) || (CurrentScope.EnclosingScope != null && CurrentScope.EnclosingScope.DefinitionTable != null && CurrentScope.EnclosingScope.DefinitionTable[name] != null))
                            {
                                ((OverloadableDefinition)methodDef).Definitions.Add(dgraph.Definition);
                            }
                        }
                        catch
                        {
                            ((OverloadableDefinition)methodDef).Definitions.Add(dgraph.Definition);
                        }
					}
					else if ((!(methodDef is OverloadableDefinition)) && dgraph.Definition is OverloadableDefinition)
					{	

						// An overloadable definition replaces a plain one of the same name: it is
						// removed from both scopes, the overloadable one is added outside, and the
						// plain one is put back into the current scope.
						if (CurrentScope.DefinitionTable[name] != null)
						{
							CurrentScope.DefinitionTable.Remove(name);
						}
						
						if (CurrentScope.EnclosingScope.DefinitionTable[name] != null)
						{
							CurrentScope.EnclosingScope.DefinitionTable.Remove(name);
						}
						
						CurrentScope.EnclosingScope.Add(((IDeclaration)dgraph).Definition, name);
						Definition overloadableDef = CurrentScope.Lookup(name);
                        
						if(overloadableDef != null)
						{                                                    
							((OverloadableDefinition)overloadableDef).Definitions.Add(dgraph.Definition);
						}
						CurrentScope.Add(methodDef, name);
                        
					}
				}
				else if(CurrentScope.EnclosingScope !=null)
				{
					// With no enclosing scope, a non-overloadable scope declaration is never added
					// to any table.
					CurrentScope.EnclosingScope.Add(((IDeclaration)dgraph).Definition, name);  
				}
			}
			else
			{
				// Declarations that own no scope go straight into the current scope.
				CurrentScope.Add(((IDeclaration)dgraph).Definition, name);
			}
			return dgraph.Definition;
		}
		
		/// <summary>
		/// Built-ins live only in the global scope and are created once per name; later calls with
		/// the same name return the same object and id.
		/// </summary>
		public override IDefinition AddBuiltInDefinition(string name)
		{
			// Any existing global entry under this name must be a BuiltInDefinition, or the cast
			// throws.
			BuiltInDefinition builtInDef = (BuiltInDefinition)Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable[name];

			if (builtInDef == null)
			{
				builtInDef = new BuiltInDefinition();
				builtInDef.Name = name;
				builtInDef.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
				builtInDef.Id = Belvelio.ParserToDom.GeneralAST.defCount++;				
				Belvelio.ParserToDom.GeneralAST.AddSymbol(builtInDef.Id, builtInDef);
				builtInDef.AddNewDefinitionID(builtInDef.Id);
				builtInDef.AddNewInstanceID(builtInDef.Id);

				Belvelio.ParserToDom.GeneralAST.GlobalScope.DefinitionTable.Add(name, builtInDef);
			}			
			return builtInDef;		 
		}

		public override void CloseScope()
		{
			// Closing at the outermost scope sets CurrentScope to null; further calls then do
			// nothing.
			if (CurrentScope != null)
			{		
				CurrentScope = CurrentScope.EnclosingScope;					
			}
		}
		
		/// <summary>
		/// Wraps a parser token in the node class for its token type; a null token gives null,
		/// which is what ends the child and sibling walks.
		/// </summary>
		public PerlAST Factory(BaseAST tok)		
		{
			if (tok == null)
			{
				return null;
			}
			switch (tok.Type)
			{
                case 160:
                case 161:
					return new PerlPostfixExpr(tok);

                case 86:
                case 87:
                    return new PerlIndexerExpr(tok);

                case 65:
                case 94:
                    return new PerlQualIdent(tok);

                case 185:
                case 186:
                case 188:
                    return new PerlIntegerLiteral(tok);

                case 189:
                    return new PerlRealLiteral(tok);

                case 214:
                    return new PerlCharLiteral(tok);

                case 191: 
                case 192:
                case 193:
                    return new PerlStringLiteral(tok);

                case 7:
                    return new PerlExpression(tok);

                case 26:
                case 27:
                case 29:
                case 31:
                case 32:
                case 33:
                case 36:
                case 37:
                case 38:
                case 40:
                case 41:
                case 43:
                case 136:
                case 137:
                case 138:
                    return new PerlAssignExpr(tok);

                case 22:
                case 23:
                case 24:
                case 25:
                case 28:
                case 30:
                case 39:
                case 44:
                case 47:
                case 48:
                case 49:
                case 50:
                case 51:
                case 53:
                case 54:
                case 56:
                case 59:
                case 60:
                case 92:
                case 93:
                case 141:
                case 143:
                case 144:
                case 145:
                case 146:
                case 147:
                case 148:
                case 149:
                case 150:
                case 151:
                case 152:
                case 153:
                case 154:
                    return new PerlBinaryExpr(tok);

                case 139:
                    return new PerlTernaryExpr(tok);

                case 58:
                case 155:
                case 156:
                case 157:
                case 158:
                case 159:
                    return new PerlUnaryExpr(tok);

                case 61:
                    return new PerlInvokeExpr(tok);

                case 9:
                    return new PerlArgs(tok);

                case 8:
                    return new PerlStatements(tok);

                case 96:
                    return new PerlLabeledStmt(tok);

                case 15:
                    return new PerlExprStmt(tok);

                case 11:
                    return new PerlIfStmt(tok);

                case 17:
                    return new PerlSwitchStmt(tok);

                case 115:
                    {
                    	// This token type becomes a foreach when its first child has type 20, the
                    	// same class used for a type 20 token on its own.
                    	BaseAST firstChild = (BaseAST)tok.getFirstChild();

	                    if (firstChild != null && firstChild.Type == 20)
	                    {
		                    return new PerlForEachStmt(tok);
	                    }
                    	else
                    	{
                    		return new PerlIterationForStmt(tok);
                    	}
                    }

                case 113:
                    return new PerlIterationWhileStmt(tok);

                case 164:
                    return new PerlIterationDoStmt(tok);

                case 88:
                    return new PerlArrayInitExpr(tok);

                case 89:
                    return new PerlHashInitExpr(tok);

                case 95:
                    return new PerlReturnStmt(tok);

                case 66: 
                    return new PerlNamespaceNode(tok);

                case 67:
                case 171:
                    return new PerlUsingNode(tok);

                case 68:
                    return new PerlBaseTypes(tok);

                case 71:
                    return new PerlClassNode(tok);

                case 70:
                    return new PerlNamespaceNode(tok);

                case 69:
                    return new PerlBaseTypes(tok);

                case 72:
                    return new PerlMembers(tok);

                case 76:
	            {
                    if (IsFinal(tok))
                    {
                        return new PerlConstantDeclStmt(tok);
                    }
                    else
                    {
                        return new PerlFieldNode(tok);
                    }
	            }

                case 77: 
                    return new PerlMethodNode(tok);

                case 91:                	
                    return new PerlDeclArgs(tok);

                case 75: 
                    return new PerlDeclArg(tok);

                case 73:
                    return new PerlConstructorNode(tok);

                case 84:
                case 202:
                    return new PerlIdent(tok);

                // This token type adds no node of its own and yields the wrapper of its first
                // child, or null if it has none.
                case 19:
                    return Factory((BaseAST)tok.getFirstChild());

                case 90:
                    return new PerlTypeRef(tok);

                case 78: 
                case 79: 
                case 80:
                case 81:
                    return new PerlModifierAttributes(tok);

                case 20:
                    return new PerlForEachStmt(tok);

                case 13:
                    return new PerlInitStmt(tok);

                case 14:
                    return new PerlIncStmt(tok);

                case 5:
                case 6:
                    return new PerlCommentNode(tok);

                // Token types not listed above get a plain PerlAST wrapper.
                default: 
                    return new PerlAST(tok);
			}
		}

		/// <summary>
		/// Each call builds a new wrapper, so two calls never return the same instance.
		/// </summary>
		public PerlAST getFirstChild()
		{
			return Factory((BaseAST)_tok.getFirstChild());
		}

		public PerlAST getNextSibling()
		{
			return Factory((BaseAST)_tok.getNextSibling());
		} 

		public int getNumberOfChildren()
		{
			return _tok.getNumberOfChildren();
		}       
    
        private bool IsFinal(BaseAST tok)
        {
            if (tok != null && tok.getFirstChild() != null && tok.getFirstChild().Type == 78)
            {
                for (BaseAST sibling = (BaseAST)tok.getFirstChild().getFirstChild(); sibling != null; sibling = (BaseAST)sibling.getNextSibling())
                {
                }
            }
            return false;
        }
    }
}
