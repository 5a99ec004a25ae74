/*
 * Builds the symbol table while Perl syntax nodes are turned into DOM graphs, and wraps raw parser
 * tokens in node classes chosen by token type. OpenScope pushes a scope object for a declaration
 * graph and CloseScope moves back to its enclosing scope, so the two calls must be paired;
 * CurrentScope is the shared cursor both of them move. AddDefinition and AddBuiltInDefinition fill
 * in a definition, give it an id from the global counter in GeneralAST, register it there and
 * place it in a scope's table. Factory, getFirstChild and getNextSibling let callers walk the
 * token tree as typed PerlAST nodes instead of raw tokens.
 */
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
        /// Records a declared variable together with the type or method that contains it; the
        /// compile-unit pass reports each entry by whichever of method or cls is set, checking
        /// method first.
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
        /// Chooses the scope kind from the graph type, links the new scope under the current one,
        /// records it in ScopeTable and makes it current; a graph type outside the listed cases
        /// throws instead of opening anything.
        /// </summary>
        public override Scope OpenScope(IScope graph)
		{
			switch (graph.GraphType)
			{
				case GraphTypes.CompileUnit:
					// Every compile unit is given the one AssemblyScope held in GeneralAST,
					// created on first use, so definitions placed there are visible to all files
					// processed afterwards.
					currentCompileUnit = (CompileUnit)graph;
					if(Belvelio.ParserToDom.GeneralAST.GlobalScope == null)
					{
						Belvelio.ParserToDom.GeneralAST.GlobalScope = new AssemblyScope();					
					}
					graph.Scope = Belvelio.ParserToDom.GeneralAST.GlobalScope;
					break;
				case GraphTypes.NamespaceDecl:                    
                    // Each namespace graph gets a fresh scope, even when a namespace of the same
                    // name has been opened before.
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
                    throw new Exception("uncaught scope type");
			}
			
			// The new scope's parent is whatever scope was current, so nesting follows the order
			// in which OpenScope and CloseScope are called.
			graph.Scope.EnclosingScope = CurrentScope;
			if (CurrentScope != null)
			{
				CurrentScope.ChildScopes.Add(graph.Scope);
			}
			// For declarations, the named scope points back to the declaration's definition, which
			// lets a scope be resolved to the symbol that owns it.
			if (graph is IDeclaration)
			{
				((INamedScope)graph.Scope).Definition = ((IDeclaration)graph).Definition;
			}
			ScopeTable.Add(graph.Scope);
			CurrentScope = graph.Scope;
            return graph.Scope;
		}

		/// <summary>
		/// Fills the declaration's definition with the current scope, source graph, name and type,
		/// then gives it an id and files it in a scope table. Ids come from a post-incremented
		/// global counter: with defCount at 5 the definition gets id 5 and the counter moves to 6.
		/// The same id is recorded as both a definition id and an instance id.
		/// </summary>
		public override IDefinition AddDefinition(IDeclaration dgraph, string name, IDeclaration type)
		{
			dgraph.Definition.Scope = CurrentScope;
			dgraph.Definition.SourceGraph = dgraph;
			dgraph.Definition.Name = name; 
			dgraph.Definition.Type = type;

			dgraph.Definition.Id = Belvelio.ParserToDom.GeneralAST.defCount++;

			Belvelio.ParserToDom.GeneralAST.AddSymbol(dgraph.Definition.Id, (Definition)dgraph.Definition);
			((Definition)dgraph.Definition).AddNewDefinitionID(dgraph.Definition.Id);
			((Definition)dgraph.Definition).AddNewInstanceID(dgraph.Definition.Id);

			// A declaration that owns a scope is filed one level up, in the enclosing scope,
			// because callers such as CreateFileNamespace open the declaration's own scope before
			// calling this; other declarations go straight into the current scope.
			if (dgraph is IScope) 
			{
				// Overloadable members share one name: the table entry is an
				// OverloadableDefinition whose Definitions list gathers each overload added under
				// that name.
				if (dgraph is IOverloadable)
				{	
					Definition methodDef = CurrentScope.Lookup(name);

					// First member of this name: its definition goes into the enclosing scope,
					// then the lookup result is cast to OverloadableDefinition so the member can
					// be added to its own Definitions list.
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
                        // A further overload is appended only when the name is present in the
                        // current or the enclosing table; if reading a table throws, the overload
                        // is appended anyway.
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

						// An existing non-overloadable entry under this name is removed from both
						// tables so the overloadable definition can own the name in the enclosing
						// scope; the older definition is then put back into the current scope
						// only.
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
					// Scope-owning declarations that are not overloadable are filed in the
					// enclosing scope, and are not filed in any table when there is no enclosing
					// scope.
					CurrentScope.EnclosingScope.Add(((IDeclaration)dgraph).Definition, name);  
				}
			}
			else
			{
				CurrentScope.Add(((IDeclaration)dgraph).Definition, name);
			}
			return dgraph.Definition;
		}
		
		/// <summary>
		/// Returns the single built-in definition for a name, creating it in the global scope's
		/// table on the first request; later requests for that name get the same object and id, so
		/// the counter advances once per distinct name.
		/// </summary>
		public override IDefinition AddBuiltInDefinition(string name)
		{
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

		/// <summary>
		/// Moves the cursor back to the enclosing scope without removing the closed scope from its
		/// parent's ChildScopes or from ScopeTable; with no current scope it does nothing.
		/// </summary>
		public override void CloseScope()
		{
			if (CurrentScope != null)
			{		
				CurrentScope = CurrentScope.EnclosingScope;					
			}
		}
		
		/// <summary>
		/// Wraps a parser token in the PerlAST subclass for its token type; a null token gives null
		/// and any unlisted type gives a plain PerlAST. A new wrapper is built on every call, so
		/// two calls on the same token give two different objects.
		/// </summary>
		public PerlAST Factory(BaseAST tok)		
		{
			if (tok == null)
			{
				return null;
			}
			switch (tok.Type)
			{
                case PerlTokenTypes.POST_INC:
                case PerlTokenTypes.POST_DEC:
					return new PerlPostfixExpr(tok);

                case PerlTokenTypes.INDEX_OP:
                case PerlTokenTypes.VALUE_OP:
                    return new PerlIndexerExpr(tok);

                case PerlTokenTypes.REF_ACCESS:
                case PerlTokenTypes.PATH_SEPARATOR:
                    return new PerlQualIdent(tok);

                case PerlTokenTypes.NUM_INT:
                case PerlTokenTypes.NUM_OCTAL:
                case PerlTokenTypes.NUM_HEX:
                    return new PerlIntegerLiteral(tok);

                case PerlTokenTypes.NUM_DOUBLE:
                    return new PerlRealLiteral(tok);

                case PerlTokenTypes.STRING_CHAR:
                    return new PerlCharLiteral(tok);

                case PerlTokenTypes.REGEX: 
                case PerlTokenTypes.STRING_LITERAL:
                case PerlTokenTypes.DOUBLE_QUOTE_STRING:
                    return new PerlStringLiteral(tok);

                case PerlTokenTypes.EXPR:
                    return new PerlExpression(tok);

                case PerlTokenTypes.SR_ASSIGN:
                case PerlTokenTypes.SL_ASSIGN:
                case PerlTokenTypes.LOGICAL_OR_ASSIGN:
                case PerlTokenTypes.PLUS_ASSIGN:
                case PerlTokenTypes.MINUS_ASSIGN:
                case PerlTokenTypes.DIV_ASSIGN:
                case PerlTokenTypes.LOGICAL_AND_ASSIGN:
                case PerlTokenTypes.BAND_ASSIGN:
                case PerlTokenTypes.BOR_ASSIGN:
                case PerlTokenTypes.STAR_ASSIGN:
                case PerlTokenTypes.POWER_ASSIGN:
                case PerlTokenTypes.BXOR_ASSIGN:
                case PerlTokenTypes.ASSIGN:
                case PerlTokenTypes.MOD_ASSIGN:
                case PerlTokenTypes.DOT_ASSIGN:
                    return new PerlAssignExpr(tok);

                case PerlTokenTypes.REGEX_MATCH:
                case PerlTokenTypes.REGEX_NOMATCH:
                case PerlTokenTypes.EQUAL:
                case PerlTokenTypes.NOT_EQUAL:
                case PerlTokenTypes.SR:
                case PerlTokenTypes.SL:
                case PerlTokenTypes.COMPARE:
                case PerlTokenTypes.STAR:
                case PerlTokenTypes.DOT:
                case PerlTokenTypes.PLUS:
                case PerlTokenTypes.MINUS:
                case PerlTokenTypes.LE:
                case PerlTokenTypes.GE:
                case PerlTokenTypes.GT:
                case PerlTokenTypes.EQ:
                case PerlTokenTypes.NE:
                case PerlTokenTypes.AND:
                case PerlTokenTypes.OR:
                case PerlTokenTypes.REGEX_TRANS:
                case PerlTokenTypes.REGEX_SUBST:
                case PerlTokenTypes.LOGICAL_OR:
                case PerlTokenTypes.LOGICAL_AND:
                case PerlTokenTypes.BOR:
                case PerlTokenTypes.BXOR:
                case PerlTokenTypes.BAND:
                case PerlTokenTypes.MOD:
                case PerlTokenTypes.DIV:
                case PerlTokenTypes.INCLUSIVE_RANGE:
                case PerlTokenTypes.GTT:
                case PerlTokenTypes.LTT:
                case PerlTokenTypes.GEE:
                case PerlTokenTypes.LEE:
                case PerlTokenTypes.POWER:
                    return new PerlBinaryExpr(tok);

                case PerlTokenTypes.QUESTION:
                    return new PerlTernaryExpr(tok);

                case PerlTokenTypes.LNOT:
                case PerlTokenTypes.UNARY_MINUS:
                case PerlTokenTypes.UNARY_PLUS:
                case PerlTokenTypes.BNOT:
                case PerlTokenTypes.PRE_INC:
                case PerlTokenTypes.PRE_DEC:
                    return new PerlUnaryExpr(tok);

                case PerlTokenTypes.METHOD_CALL:
                    return new PerlInvokeExpr(tok);

                case PerlTokenTypes.ELIST:
                    return new PerlArgs(tok);

                case PerlTokenTypes.SLIST:
                    return new PerlStatements(tok);

                case PerlTokenTypes.LABEL:
                    return new PerlLabeledStmt(tok);

                case PerlTokenTypes.FOR_CONDITION:
                    return new PerlExprStmt(tok);

                case PerlTokenTypes.IF:
                    return new PerlIfStmt(tok);

                case PerlTokenTypes.SWITCH:
                    return new PerlSwitchStmt(tok);

                case PerlTokenTypes.FOR:
                    {
                    	// This token type becomes a foreach when its first child is a FOREACH node, the
                    	// same class used for a FOREACH token on its own.
                    	BaseAST firstChild = (BaseAST)tok.getFirstChild();

	                    if (firstChild != null && firstChild.Type == PerlTokenTypes.FOREACH)
	                    {
		                    return new PerlForEachStmt(tok);
	                    }
                    	else
                    	{
                    		return new PerlIterationForStmt(tok);
                    	}
                    }

                case PerlTokenTypes.WHILE:
                    return new PerlIterationWhileStmt(tok);

                case PerlTokenTypes.DO:
                    return new PerlIterationDoStmt(tok);

                case PerlTokenTypes.ARRAY_INIT:
                    return new PerlArrayInitExpr(tok);

                case PerlTokenTypes.HASH_INIT:
                    return new PerlHashInitExpr(tok);

                case PerlTokenTypes.RETURN:
                    return new PerlReturnStmt(tok);

                case PerlTokenTypes.NAMESPACE: 
                    return new PerlNamespaceNode(tok);

                case PerlTokenTypes.IMPORT:
                case PerlTokenTypes.REQUIRE:
                    return new PerlUsingNode(tok);

                case PerlTokenTypes.IMPLEMENTS_CLAUSE:
                    return new PerlBaseTypes(tok);

                case PerlTokenTypes.CLASS_DEF:
                    return new PerlClassNode(tok);

                // A package definition is built by the same node class as a NAMESPACE token.
                case PerlTokenTypes.PACKAGE_DEF:
                    return new PerlNamespaceNode(tok);

                // Both EXTENDS_CLAUSE and IMPLEMENTS_CLAUSE map to PerlBaseTypes, so base classes
                // and implemented types are read by one class.
                case PerlTokenTypes.EXTENDS_CLAUSE:
                    return new PerlBaseTypes(tok);

                case PerlTokenTypes.OBJBLOCK:
                    return new PerlMembers(tok);

                case PerlTokenTypes.VARIABLE_DEF:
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

                case PerlTokenTypes.METHOD_DEF: 
                    return new PerlMethodNode(tok);

                case PerlTokenTypes.PARAMETERS:                	
                    return new PerlDeclArgs(tok);

                case PerlTokenTypes.PARAMETER_DEF: 
                    return new PerlDeclArg(tok);

                case PerlTokenTypes.CTOR_DEF:
                    return new PerlConstructorNode(tok);

                case PerlTokenTypes.IDENT_ACCESS:
                case PerlTokenTypes.IDENT:
                    return new PerlIdent(tok);

                case PerlTokenTypes.REF:
                    // A REF token gets no node of its own: the factory wraps its first child
                    // instead and returns null when there is no child.
                    return Factory((BaseAST)tok.getFirstChild());

                case PerlTokenTypes.TYPE:
                    return new PerlTypeRef(tok);

                case PerlTokenTypes.MODIFIERS: 
                case PerlTokenTypes.PRIVATE: 
                case PerlTokenTypes.PROTECTED:
                case PerlTokenTypes.PUBLIC:
                    return new PerlModifierAttributes(tok);

                case PerlTokenTypes.FOREACH:
                    return new PerlForEachStmt(tok);

                case PerlTokenTypes.FOR_INIT:
                    return new PerlInitStmt(tok);

                case PerlTokenTypes.FOR_ITERATOR:
                    return new PerlIncStmt(tok);

                case PerlTokenTypes.LINE_COMMENT:
                case PerlTokenTypes.MULTILINE_COMMENT:
                    return new PerlCommentNode(tok);

                default: 
                    return new PerlAST(tok);
			}
		}

		/// <summary>
		/// Typed walking goes through this method and getNextSibling, which re-run Factory on the
		/// underlying token each time rather than returning a stored node.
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
            if (tok != null && tok.getFirstChild() != null && tok.getFirstChild().Type == PerlTokenTypes.MODIFIERS)
            {
                for (BaseAST sibling = (BaseAST)tok.getFirstChild().getFirstChild(); sibling != null; sibling = (BaseAST)sibling.getNextSibling())
                {
                }
            }
            return false;
        }
    }
}
