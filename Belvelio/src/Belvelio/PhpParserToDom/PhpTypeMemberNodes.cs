/*
 * Builds Dom declarations for type members (methods, properties, events, indexers, operators,
 * destructors, accessors and enum members) from the PHP parser's tree. Each class pairs a
 * one-argument GetGraph, which creates the empty Dom node, with a typed overload. That overload
 * calls base.GetGraph, walks the children by token type, fills the node and registers it with
 * AddDefinition. Methods, indexers, operators and destructors wrap this work in
 * OpenScope/CloseScope, so parameters and locals are defined inside the member's scope. New nodes
 * take their numbers from the shared PhpAST.mno counter, and the method builder reads the static
 * unknown-reference tables in PhpAST after its body has been built.
 */
using System;
using System.Collections.Generic;
using antlr;
using Belvelio.ParserToDom;
using static Belvelio.PhpParserToDom.PhpLexer;
namespace Belvelio.PhpParserToDom
{
    using Dom = Belvelio.Dom;
    
				public class PhpMethodNode : PhpTypeMemberNode, IMethodNode
     {
                		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public PhpMethodNode(antlr.BaseAST tok) : base(tok) {
}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father) {
            Belvelio.Dom.MethodDecl graph = new Belvelio.Dom.MethodDecl();    
            return GetGraph(graph, father);
		}

	    /// <summary>
        ///method_decl  :   #(MethodNode name:QuaIdentNode arg_decl_list modifiers? block)     ;
        /// </summary>
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public  Belvelio.Dom.MethodDecl GetGraph(Belvelio.Dom.MethodDecl graph, Belvelio.Dom.CSharpGraph father)
		{
            // Records whether an ArgListNode child produced a params parameter; if none did, a
            // synthetic one is added after the loop.
            bool arrArgFound = false;
            // The unknown names collected below are this method's own.
            PhpAST.s_MethodUnknownReferenceNames.Clear();
			// The scope is opened before base.GetGraph and the child walk, so parameters, body
			// locals and the declarations generated below are all defined inside it; the
			// CloseScope call at the end pairs with it.
			OpenScope(graph);
			base.GetGraph(graph, father);
            PhpCompileUnit.num_of_methods++;
            // Both flags are OR-ed in after base.GetGraph, so every method ends up marked Virtual
            // and Override whatever modifiers the source gave.
            graph.Attributes |= Dom.Modifiers.Virtual;
            graph.Attributes |= Dom.Modifiers.Override;
			PhpAST child = getFirstChild();
			while(child!=null)
			{
				// The name is the text of this child's first child; a MethodNode child without
				// children leaves the name as base.GetGraph set it.
				if (child.Type == MethodNode)
				{
                    if (child != null && child._tok.getFirstChild() != null)
                        graph.Name = child._tok.getFirstChild().getText();
				}
				else if(child.Type == ArgListNode)
				{
                    // The whole argument list collapses into one ParamDecl marked IsParams, so the
                    // method always ends with a single params parameter here.
                    Belvelio.Dom.ParamDecl paramDecl = ((Belvelio.Dom.ParamDecl)new PhpDeclArg(child._tok).GetGraph(graph.Parameters));
                    paramDecl._father = graph.Parameters;
                    paramDecl.IsParams = true;
                    graph.Parameters._father = graph;
                    graph.Parameters.Add(paramDecl);
                    arrArgFound = true;
				}
				else if ((System.Object) child is PhpVariable)
				{
					// local static var dont scan
				}
				else if(child is PhpStatements)
				{
                    ((PhpStatements)child).GetGraph(graph.Statements, graph);
				}
				
				child = child.getNextSibling();
			}

            // With no ArgListNode child, a ref params parameter named __CX_MethodArgv of the base
            // object type is synthesized. It is built from the first child's token, then its name
            // and type are replaced, so this path expects the node to have at least one child.
            if (!arrArgFound) {
                child = getFirstChild();
                Dom.ParamDecl paramDecl = ((Belvelio.Dom.ParamDecl)new PhpDeclArg(child._tok).GetGraph(graph.Parameters));
                paramDecl.Name = "__CX_MethodArgv";
                paramDecl.Type = new Belvelio.Dom.TypeRef();
                paramDecl.Type.TypeName = PhpAST._BaseObjectType;
                paramDecl.Type._no = ++PhpAST.mno;
                paramDecl.Type._father = paramDecl;
                paramDecl.Direction = Belvelio.Dom.ParamDirection.Ref;
                paramDecl._father = graph.Parameters;
                 AddSymbol(paramDecl.Type, PhpAST._BaseObjectType);
                paramDecl.IsParams = true;
                graph.Parameters._father = graph;
                graph.Parameters.Add(paramDecl);
                // The synthetic parameter is defined in the method's scope, so body references to
                // __CX_MethodArgv resolve to it.
                AddDefinition(paramDecl, paramDecl.Name, paramDecl.Type);
            }

            #region add unknown global references definitions
            // Each unknown name that is not in the global-use table and matches no parameter name
            // gets a local declaration initialized to null. A name that is in the global-use table
            // instead has that entry's type updated.
            foreach (string unknownRef in PhpAST.s_MethodUnknownReferenceNames.Keys)
            {
                if (!PhpAST.s_MethodUnknownReferenceGlobalUseNames.ContainsKey(unknownRef))
                {
                    bool isInMethodSignature = false;
                    if (graph != null && graph.Parameters != null && graph.Parameters.Count > 0) {
                        foreach (Dom.ParamDecl variable in graph.Parameters)
                        {
                            if (variable != null && variable.Name == unknownRef)
                            {
                                isInMethodSignature = true;
                                break;
                            }
                        }
                    }
                    if (!isInMethodSignature) {
                        Belvelio.Dom.VariableDeclStmt variableDeclStmt = new Belvelio.Dom.VariableDeclStmt();
                        variableDeclStmt._no = ++PhpAST.mno;
                        Belvelio.Dom.TypeRef refType = new Belvelio.Dom.TypeRef();
                        refType._no = ++PhpAST.mno;
                        // The entry's Key is the recorded type name. For example, an entry "count"
                        // -> ("Int", true) yields a declaration of count with type Int and a null
                        // initializer.
                        refType.TypeName = PhpAST.s_MethodUnknownReferenceNames[unknownRef].Key;
                        refType._father = variableDeclStmt;
                         AddSymbol(refType, refType.TypeName);
                        variableDeclStmt.Type = refType;
                        variableDeclStmt.Type = refType;
                        Belvelio.Dom.Declarator decl = new Belvelio.Dom.Declarator();
                        decl._no = ++PhpAST.mno;
                        decl.Name = unknownRef;
                        decl._father = variableDeclStmt.Delcarators;
                        variableDeclStmt.Delcarators._father = variableDeclStmt;
                        decl.LinePragma = graph.LinePragma;
                        Belvelio.Dom.NullLiteral val = new Belvelio.Dom.NullLiteral();
                        decl.InitExpression = val;
                        decl.InitExpression._father = decl;
                        // The definition is registered with a null type; the loop below then sets
                        // the type of each declarator's Definition from the statement type.
                        AddDefinition(decl, decl.Name, null);
                        variableDeclStmt.Delcarators.Add(decl);
                        foreach (Belvelio.Dom.Declarator d in variableDeclStmt.Delcarators)
                        {
                            d.Definition.Type = variableDeclStmt.Type;
                        }
                        variableDeclStmt._father = graph;
                        // Generated declarations are appended after the body's statements, so one
                        // of them can be the last statement that the return-type check below
                        // inspects.
                        graph.Statements.Add(variableDeclStmt);
                    }
                }
                else {
                    KeyValuePair<string, bool> keys = PhpAST.s_MethodUnknownReferenceNames[unknownRef];
                    // When the method saw the name as the base object type, the global entry is
                    // left unchanged. Otherwise it takes the method's type name, with its flag set
                    // to false.
                    if (keys.Key != PhpAST._BaseObjectType) {
                        PhpAST.s_MethodUnknownReferenceGlobalUseNames[unknownRef] = new KeyValuePair<string, bool>(PhpAST.s_MethodUnknownReferenceNames[unknownRef].Key, false);
                    }
                }
            }
            #endregion
            
            // The return type name is always the base object type; only its Definition source
            // varies below.
            Dom.TypeRef tym = new Belvelio.Dom.TypeRef();
            tym.TypeName = PhpAST._BaseObjectType;
            tym._father = graph;
            tym._no = ++PhpAST.mno;

            // When the last statement is a generated or real variable declaration of the base
            // object type, the return type reuses that type's definition instead of registering a
            // new base-object symbol.
            if (graph.Statements.Count > 0 && graph.Statements[graph.Statements.Count - 1] is Dom.VariableDeclStmt && ((Dom.VariableDeclStmt)(graph.Statements[graph.Statements.Count - 1])).Type != null && ((Dom.VariableDeclStmt)(graph.Statements[graph.Statements.Count - 1])).Type.TypeName == PhpAST._BaseObjectType) {
                tym.Definition = ((Dom.VariableDeclStmt)(graph.Statements[graph.Statements.Count - 1])).Type.Definition;
            }
            else {
                AddSymbol(tym, PhpAST._BaseObjectType);
            }
            graph.ReturnType = tym;
            // The method registers itself under its name with this return type before its scope is
            // closed.
            AddDefinition(graph, graph.Name, graph.ReturnType);
			CloseScope();
			return graph;
		}
     }
				public class PhpPropertyNode : PhpTypeMemberNode, IPropertyNode
     {
                		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public PhpPropertyNode(antlr.BaseAST tok) : base(tok) {
}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father) {
            Belvelio.Dom.PropertyDecl graph = new Belvelio.Dom.PropertyDecl();    
            return GetGraph(graph, father);
		}

	    /// <summary>
        ///prop_decl:#(PropertyNode modifiers type_ref IDENT (accessor_node)+);
        /// </summary>
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public  Belvelio.Dom.PropertyDecl GetGraph(Belvelio.Dom.PropertyDecl graph, Belvelio.Dom.CSharpGraph father)
		{
			// Children are handled by token type, and any other child is ignored. When both a
			// ConstNode and an IDENT are present, the later one sets the name.
			base.GetGraph(graph, father);
			PhpAST child = getFirstChild();
			while(child != null)
			{
				if(child.Type == TypeNode)
					graph.Type = (Belvelio.Dom.TypeRef)((PhpTypeRef)child).GetGraph(graph);
				else if(child.Type == ConstNode)
					graph.Name = PhpQualIdent.GetFullName((PhpQualIdent)child);
				else if(child.Type == IDENT)
                    graph.Name = child.getText();
				else if(child.Type == ArrayIndexerNode)
				{
					// Accessor children share the ArrayIndexerNode token type and are told apart
					// by their text, "get" or "set".
					if(child.getText() == "get")
					{
						graph.HasGet = true;
						graph.GetAccessor = ((PhpAccessorNode)child).GetGraph(graph.GetAccessor,graph);
					}
					else if(child.getText() == "set")
					{
						graph.HasSet = true;
                        // An UnknownReference named "value" is registered with AddSymbol before
                        // the setter body is built. Its resolved Definition is then stored as the
                        // setter's ValueDefinition. Its father is the property's father, not the
                        // property.
                        Belvelio.Dom.UnknownReference value = new Dom.UnknownReference();
                        value.VariableName = "value";
                        value._father = father;
                        value.LinePragma = LinePragma;
                        AddSymbol(value, value.VariableName);
						graph.SetAccessor = ((PhpAccessorNode)child).GetGraph(graph.SetAccessor,graph);
		                graph.SetAccessor.ValueDefinition = (GARVILIO.CSharp.SymbolTable.Definition) value.Definition;
					}
				}
				child = child.getNextSibling();
			}
            // GetAccessor and SetAccessor are dereferenced even when no such child exists, so the
            // PropertyDecl must supply both. Any accessor that no child built still has a null
            // father and is attached to the property here.
            if (graph.GetAccessor._father == null)
                graph.GetAccessor._father = graph;
            if (graph.SetAccessor._father == null) 
                graph.SetAccessor._father = graph;
            // Registered under its name with the declared type, in whatever scope is current,
            // since this member opens none.
            AddDefinition(graph, graph.Name, graph.Type);
			return graph;
		}
     }
				public class PhpEventNode : PhpTypeMemberNode, IEventNode
     {
                		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public PhpEventNode(antlr.BaseAST tok) : base(tok) {
}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father) {
            Belvelio.Dom.EventDecl graph = new Belvelio.Dom.EventDecl();    
            return GetGraph(graph, father);
		}

	    /// <summary>
        ///event_decl  :   #(EventNode modifiers type_ref 
        ///              (unilateral_event_field | bilateral_event_field_list))
        ///            ;
        /// </summary>
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public  Belvelio.Dom.EventDecl GetGraph(Belvelio.Dom.EventDecl graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (PhpAST child = getFirstChild(); child != null;child = child.getNextSibling())
			{
				 // Plain IDENT children become declarators through PhpDeclarator, which receives
				 // graph.Delcarators as its target.
				 if(child.Type == TypeNode)
                    graph.Type = (Belvelio.Dom.TypeRef)((PhpTypeRef)child).GetGraph(graph);
                else if(child.Type == IDENT)
                    new PhpDeclarator(child._tok).GetGraph(graph.Delcarators, graph);
                else if (child.Type == ConstNode)
				{
					// A qualified-name child also switches the event to accessor form. Its
					// declarator is created directly and gets only a name.
					graph.UsesAccessors = true;
					Belvelio.Dom.Declarator declarator = new Belvelio.Dom.Declarator();
					declarator.Name = PhpQualIdent.GetFullName((PhpQualIdent)child);
					graph.Delcarators.Add(declarator);
				}
				else if(child.Type == ArrayIndexerNode)
                {
                    // Accessors are told apart by their text; text other than "add" or "remove" is
                    // ignored.
                    if (child.getText() == "add")
                    {
                        graph.UsesAccessors = true;
                        graph.AddAccessor = (Dom.AccessorDecl)((PhpAccessorNode)child).GetGraph(graph);
                    }
                    else if (child.getText() == "remove") {
                        graph.UsesAccessors = true;
                        graph.RemoveAccessor = (Dom.AccessorDecl)((PhpAccessorNode)child).GetGraph(graph);
                    }
                }
				else if(child.Type == PhpLexer.ASSIGN)
					throw new Exception("PhpAST event - cant have expr");
			}
			// Every declarator that carries a Definition gets the event type.
			foreach ( Belvelio.Dom.Declarator d in graph.Delcarators )
			{
				// Declarators without a Definition keep whatever type they already carry.
				if (d.Definition != null)
					d.Definition.Type = graph.Type;
			}
			return graph;
		}
     }
				public class PhpIndexerNode : PhpTypeMemberNode, IIndexerNode
     {
                		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public PhpIndexerNode(antlr.BaseAST tok) : base(tok) {
}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father) {
            Belvelio.Dom.IndexerDecl graph = new Belvelio.Dom.IndexerDecl();    
            return GetGraph(graph, father);
		}

	    /// <summary>
        ///indexer_decl  :   #(IndexerNode modifiers type_ref IDENT param_decl_list 
        ///                    (accessor_node)+)
        ///                ;
        /// </summary>
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public  Belvelio.Dom.IndexerDecl GetGraph(Belvelio.Dom.IndexerDecl graph, Belvelio.Dom.CSharpGraph father)
		{
			// Parameters built below are defined inside the indexer's scope.
			OpenScope(graph);
			base.GetGraph(graph, father);
			PhpAST child = getFirstChild();
			while(child != null)
			{
                if(child.Type == TypeNode)
                    graph.Type = (Belvelio.Dom.TypeRef)((PhpTypeRef)child).GetGraph(graph);
                // An IDENT child is read as the interface type name. That TypeRef is left
                // unresolved (Definition null) and is not registered with AddSymbol.
                if(child.Type == IDENT)
				{
					graph.InterfaceType = new Belvelio.Dom.TypeRef();
                    graph.InterfaceType._no = ++PhpAST.mno;
                    graph.InterfaceType.Definition = null;
					graph.InterfaceType.TypeName = child.getText();
				}
				else if(child.Type == ParamDeclListNode)
                    ((PhpDeclArgs)child).GetGraph(graph.Parameters, graph);
				else if(child.Type == ArrayIndexerNode)
				{
					if( child.getText() == "get")
					{
						graph.HasGet = true;
						graph.GetAccessor = (Dom.AccessorDecl)((PhpAccessorNode)child).GetGraph(graph);
					}
					else if(child.getText() == "set")
					{
						graph.HasSet = true;
						graph.SetAccessor = (Dom.AccessorDecl)((PhpAccessorNode)child).GetGraph(graph);
					}
				}
				child = child.getNextSibling();
			}
			// graph.Name is not set in this method, so the definition uses the name base.GetGraph
			// left.
			AddDefinition(graph, graph.Name, graph.Type);
			CloseScope();
			return graph;
		}
     }
				public class PhpOperatorNode : PhpTypeMemberNode, IOperatorNode
     {
                		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public PhpOperatorNode(antlr.BaseAST tok) : base(tok) {
}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father) {
            Belvelio.Dom.OperatorDecl graph = new Belvelio.Dom.OperatorDecl();    
            return GetGraph(graph, father);
		}

	    /// <summary>
        ///operator_decl  : #(OverLoadNode modifiers type_ref 
        ///                 (UNARY_OP|BINARY_OP|(op=TRUE_LIT|op=FALSE_LIT)) arg_decl
        ///                 (arg_decl)?
        ///                 block)
        ///             ;
        /// </summary>
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public  Belvelio.Dom.OperatorDecl GetGraph(Belvelio.Dom.OperatorDecl graph, Belvelio.Dom.CSharpGraph father)
		{
			OpenScope(graph);
			base.GetGraph(graph, father);
			// The node's own text is the operator symbol. Unary "-" and "+" get "u" appended to
			// keep them apart from the binary forms, so unary "-" is looked up as "-u".
			string op = getText();
			if (op != String.Empty)
			{
				if (Type == PhpLexer.UNARY_OP
					&& (op == "-" || op == "+"))
				{
					op += "u";
				}
				graph.Operator = Belvelio.Dom.OperatorDecl.OperatorFromString(op);
				// Text that OperatorFromString does not recognize, for example a conversion target
				// name, is kept as ConversionName, while Operator stays InvalidOperator.
				if (graph.Operator == Belvelio.Dom.OverLoad.InvalidOperator)
				{
					graph.ConversionName = op;
				}
			}
			PhpAST child = getFirstChild();
			while(child != null)
			{
				if (child.Type == ParamDeclListNode)
				{
					// The first child of the list is the first parameter and its sibling, if any,
					// the second. Further siblings are ignored, and the list must have at least
					// one child.
					PhpDeclArgs paramDecls = (PhpDeclArgs) child;
					PhpDeclArg firstParam = (PhpDeclArg) paramDecls.getFirstChild();
					PhpAST secondParam = firstParam.getNextSibling();
					Belvelio.Dom.ParamDecl paramDecl = ((Belvelio.Dom.ParamDecl)firstParam.GetGraph(graph));
					graph.FirstParameter = paramDecl;
					if (secondParam != null)
						graph.SecondParameter = (Belvelio.Dom.ParamDecl)((PhpDeclArg) secondParam).GetGraph(graph);
				}
				else if (child.Type == UnaryOpFromCode || child.Type == BinaryOpFromCode)
				{
					// Operator children met during the walk override any operator derived from the
					// node text.
					graph.Operator = Belvelio.Dom.OperatorDecl.OperatorFromString(child.getText());
				}
				else if(child.Type == PhpLexer.ModifierListNode)
					graph.Attributes = ParseModifiers((PhpModifierAttributes)child, graph.Attributes);
				else if(child.Type == PhpLexer.TypeNode)
					graph.Type = (Belvelio.Dom.TypeRef)((PhpTypeRef)child).GetGraph(graph);
				else if(child.Type == PhpLexer.OP)
				{
					// An OP child's text tells unary apart from other kinds, and its first child
					// holds the symbol. The same "u" suffix rule then applies, turning unary "+"
					// into "+u".
					string childOp = ((PhpOp)child).getText();
					string dbn = child.getFirstChild().getText();
					if (childOp == "unary")
					{
						if (dbn == "-" || dbn == "+")
						{
							dbn += "u";
						}
					}
					graph.Operator = Belvelio.Dom.OperatorDecl.OperatorFromString(dbn);
				}
				else if(child.Type == PhpLexer.SLIST)
                    ((PhpStatements)child).GetGraph(graph.Statements, graph);
				child = child.getNextSibling();
			}
			// Registered under its name with the declared type before the scope is closed.
			AddDefinition(graph, graph.Name, graph.Type);
			CloseScope();
			return graph;
		}
     }
				public class PhpDestructorNode : PhpTypeMemberNode, IDestructorNode
     {
                		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public PhpDestructorNode(antlr.BaseAST tok) : base(tok) {
}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father) {
            Belvelio.Dom.DestructorDecl graph = new Belvelio.Dom.DestructorDecl();    
            return GetGraph(graph, father);
		}

	    /// <summary>
        ///destructor_decl  : #(DestructorNode IDENT SLIST)     ;
        /// </summary>
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public  Belvelio.Dom.DestructorDecl GetGraph(Belvelio.Dom.DestructorDecl graph, Belvelio.Dom.CSharpGraph father)
		{
			OpenScope(graph);
			base.GetGraph(graph, father);
			PhpAST child = getFirstChild();
			while(child != null)
			{
				// Both checks run on every child; since a child has one type, at most one of them
				// applies.
				if(child.Type == SLIST)
                    ((PhpStatements)child).GetGraph(graph.Statements, graph);
				if(child.Type == IDENT)
					graph.Name = child.getText();
				child = child.getNextSibling();
			}
			// Destructors are defined without a type.
			AddDefinition(graph, graph.Name, null);
			CloseScope();
			return graph;
		}
     }
				public class PhpAccessorNode : PhpTypeMemberNode, IAccessorNode
     {
                		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public PhpAccessorNode(antlr.BaseAST tok) : base(tok) {
}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father) {
            Belvelio.Dom.AccessorDecl graph = new Belvelio.Dom.AccessorDecl();    
            return GetGraph(graph, father);
		}

	    /// <summary>
        ///accessor_node  :  #(AccessorNode modifiers SLIST)  ;
        /// </summary>
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public  Belvelio.Dom.AccessorDecl GetGraph(Belvelio.Dom.AccessorDecl graph, Belvelio.Dom.CSharpGraph father)
		{
			OpenScope(graph);
			base.GetGraph(graph, father);
			// The body is built inside the accessor's own scope.
			for (PhpAST child = getFirstChild(); child != null;child = child.getNextSibling())
			{
				if(child.Type == SLIST)
                    ((PhpStatements)child).GetGraph(graph.Statements, graph);
			}
			// The node's text selects the accessor kind: "get", "set", "add" or "remove".
			string accessor = getText();
			if (accessor != String.Empty)
			{
				if (accessor == "get")
					graph.AccessorModifier = Belvelio.Dom.AccessorModifiers.Get;
				else if (accessor == "set")
					graph.AccessorModifier = Belvelio.Dom.AccessorModifiers.Set;
				else if (accessor == "add")
					graph.AccessorModifier = Belvelio.Dom.AccessorModifiers.Add;
				else if (accessor == "remove")
					graph.AccessorModifier = Belvelio.Dom.AccessorModifiers.Remove;
				else
					return graph;
			}
			CloseScope();
			return graph;
		}
     }
				public class PhpEnumMemberNode : PhpTypeMemberNode, IEnumMemberNode
     {
                		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public PhpEnumMemberNode(antlr.BaseAST tok) : base(tok) {
}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father) {
            Belvelio.Dom.EnumMemberDecl graph = new Belvelio.Dom.EnumMemberDecl();    
            return GetGraph(graph, father);
		}

	    /// <summary>
        ///enum_member_decl  : #(IDENT (expr)?) 
        ///                ;
        /// </summary>
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public  Belvelio.Dom.EnumMemberDecl GetGraph(Belvelio.Dom.EnumMemberDecl graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			PhpAST child = getFirstChild();
			while(child != null)
			{
				// The IDENT child gives the name; an ASSIGN child is parsed as the value
				// expression, and without one Value is left as the node had it.
				if(child.Type == IDENT)
					graph.Name = child.getText();
				else if(child.Type == ASSIGN)
                    graph.Value = PhpExpression.Parse((PhpExpression)child, graph);
				child = child.getNextSibling();
			} 
			// The member is registered with curType as its type rather than a type read from the
			// node.
			AddDefinition(graph, graph.Name, curType);
			return graph;
		}
     }
}
