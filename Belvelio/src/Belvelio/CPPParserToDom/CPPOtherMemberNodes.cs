/*
 * Converts parsed member nodes of the syntax tree (events, indexers, operators, destructors,
 * accessors, enum members) and base-type lists into Dom declaration objects. Each class has a
 * GetGraph override taking only the parent, which creates an empty Dom object and hands it to a
 * typed overload. That overload lets the base class fill common data first, then walks the node's
 * children in sibling order and dispatches on each child's raw token type. Indexers, operators,
 * destructors and accessors bracket this work with OpenScope and CloseScope. Event and indexer
 * nodes build their accessors by calling CPPAccessorNode.
 */
using System;
using Belvelio.Parsers;
using Belvelio.ParserToDom;
using Belvelio.CPPParserToDom;
using antlr;

namespace Belvelio.CPPParserToDom
{
	public class CPPEventNode : CPPTypeMemberNode, IEventNode
	{
        public CPPEventNode(BaseAST tok) : base(tok) { }


        /// <summary>
        /// Returns Dom object for event 
        /// </summary>
        /// <returns></returns>
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            Belvelio.Dom.EventDecl g = new Belvelio.Dom.EventDecl();
            return GetGraph(g,father);
        }

        /// <summary>
        /// Fills a caller-supplied EventDecl; the single-argument override passes a new one.
        /// Children are read in order, so when two children set the same field, such as two add
        /// accessors, the last one wins.
        /// </summary>
        public Belvelio.Dom.EventDecl GetGraph(Belvelio.Dom.EventDecl graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            for (CPPAST stmt = this.getFirstChild(); stmt != null; stmt = stmt.getNextSibling())
            {
                // Token types are compared as raw numbers; a type-5 child is converted as a type
                // reference and becomes the event's type.
                if (stmt.Type == 5)
                    graph.Type = (Belvelio.Dom.TypeRef)((CPPTypeRef)stmt).GetGraph(graph);
                else if (stmt.Type == 102)
                {
                    // A type-102 child is rewrapped as a CPPDeclarator around its token, which is
                    // given graph.Delcarators and the event as parent.
                    CPPDeclarator decls = new CPPDeclarator(stmt._tok);
                    decls.GetGraph(graph.Delcarators, graph);
                }
                else if (stmt.Type == 4)
                {                                        
                    // A type-4 child yields one declarator named by the qualified name's full
                    // text, and marks the event as using accessors just as an add or remove
                    // accessor does.
                    graph.UsesAccessors = true;
                    Belvelio.Dom.Declarator decl = new Belvelio.Dom.Declarator();
                    decl.Name = CPPQualIdent.GetFullName((CPPQualIdent)stmt);
                    graph.Delcarators.Add(decl);
                }
                else if (stmt.Type == 78)
                {
                    // Type-78 children are accessors told apart by their text; text other than add
                    // or remove is ignored.
                    if (stmt.getText() == "add")
                    {
                        graph.UsesAccessors = true;
                        graph.AddAccessor = (Belvelio.Dom.AccessorDecl)((CPPAccessorNode)stmt).GetGraph(graph);
                    }
                    else if (stmt.getText() == "remove")
                    {
                        graph.UsesAccessors = true;
                        graph.RemoveAccessor = (Belvelio.Dom.AccessorDecl)((CPPAccessorNode)stmt).GetGraph(graph);
                    }
                }
                else if (stmt.Type == 16)
                {
                    // A type-16 child aborts the conversion with an exception, so no event
                    // declaration is returned.
                    throw new Exception("CPPAST event - cant have expr");
                }
            }

            // Runs after the loop so every declarator gets the event type even when the type child
            // came after the declarators; a declarator whose Definition is null would throw here.
            foreach (Belvelio.Dom.Declarator decl in graph.Delcarators)
            {
                decl.Definition.Type = graph.Type;
            }

            return graph;
        }
    }


	public class CPPIndexerNode : CPPTypeMemberNode, IIndexerNode
	{
        public CPPIndexerNode(antlr.BaseAST tok) : base(tok) { }


        /// <summary>
        /// Returns Dom object for indexer 
        /// </summary>
        /// <returns></returns>
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            Belvelio.Dom.IndexerDecl g = new Belvelio.Dom.IndexerDecl();
            return GetGraph(g, father);
        }
        
        public Belvelio.Dom.IndexerDecl GetGraph(Belvelio.Dom.IndexerDecl graph,Belvelio.Dom.CSharpGraph father)
        {
            // OpenScope is matched by CloseScope after AddDefinition; the operator, destructor and
            // accessor nodes use the same bracket.
            OpenScope(graph);
            base.GetGraph(graph, father);
            for (CPPAST stmt = this.getFirstChild(); stmt != null; stmt = stmt.getNextSibling())
            {
                if (stmt.Type == 5)
                {
                    graph.Type = (Belvelio.Dom.TypeRef)((CPPTypeRef)stmt).GetGraph(graph);
                }
                else if (stmt.Type == 102)
                {
                    // Here a type-102 child names an explicit interface type taken straight from
                    // the token text, unlike the event node, where the same type holds
                    // declarators.
                    graph.InterfaceType = new Belvelio.Dom.TypeRef();
                    graph.InterfaceType.TypeName = stmt.getText();
                }
                else if (stmt.Type == 74)
                {
                    ((CPPDeclArgs)stmt).GetGraph(graph.Parameters, graph);
                }
                else if (stmt.Type == 78)
                {
                    // HasGet or HasSet is set together with the matching accessor; any other
                    // accessor text leaves both untouched.
                    if (stmt.getText() == "get")
                    {
                        graph.HasGet = true;
                        graph.GetAccessor = (Belvelio.Dom.AccessorDecl)((CPPAccessorNode)stmt).GetGraph(graph);
                    }
                    else if (stmt.getText() == "set")
                    {
                        graph.HasSet = true;
                        graph.SetAccessor = (Belvelio.Dom.AccessorDecl)((CPPAccessorNode)stmt).GetGraph(graph);
                    }
                }
            }

            // Registers the indexer by name and type while the scope opened above is still
            // current.
            AddDefinition(graph, graph.Name, graph.Type);
            CloseScope();
            return graph;
        }
    }

	public class CPPOperatorNode : CPPTypeMemberNode, IOperatorNode
	{
        public CPPOperatorNode(antlr.BaseAST tok) : base(tok) { }


        /// <summary>
        /// Returns Dom object for operator 
        /// </summary>
        /// <returns></returns>
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            Belvelio.Dom.OperatorDecl g = new Belvelio.Dom.OperatorDecl();
            return GetGraph(g, father);
        }

        public Belvelio.Dom.OperatorDecl GetGraph(Belvelio.Dom.OperatorDecl graph,Belvelio.Dom.CSharpGraph father)
        {
            OpenScope(graph);
            base.GetGraph(graph, father);
            
            // The node's own text holds the operator symbol; empty text leaves Operator for the
            // children below to set.
            string text = this.getText();
            if (text != "")
            {
                // For node type 82, "+" and "-" get a trailing "u" before the lookup, so text "-"
                // is looked up as "-u".
                if (this.Type == 82)
                    if (text == "-" || text == "+") text += "u";
                graph.Operator = Belvelio.Dom.OperatorDecl.OperatorFromString(text);
                // Text that OperatorFromString does not recognise is kept as ConversionName, and
                // Operator stays Unknown.
                if (graph.Operator == Belvelio.Dom.OpEnum.Unknown)
                {
                    graph.ConversionName = text;
                }
            }

            // Children are read in order, so a later child of type 223, 224 or 0 replaces any
            // Operator set from the node text above.
            for (CPPAST stmt = this.getFirstChild(); stmt != null; stmt = stmt.getNextSibling())
            {
                if (stmt.Type == 74)
                {
                    CPPDeclArgs args = (CPPDeclArgs)stmt;
                    // Only the first two arguments are read: the first becomes FirstParameter and
                    // the second, if present, SecondParameter; further siblings are ignored, and
                    // an argument list with no children makes arg null and throws.
                    CPPDeclArg arg = (CPPDeclArg)args.getFirstChild();
                    CPPAST secondarg = arg.getNextSibling();
                    Belvelio.Dom.ParamDecl pDecl = (Belvelio.Dom.ParamDecl)arg.GetGraph(graph);
                    graph.FirstParameter = pDecl;
                    if (secondarg != null)
                        graph.SecondParameter = (Belvelio.Dom.ParamDecl)((CPPDeclArg)secondarg).GetGraph(graph);
                    continue;
                }
                else if (stmt.Type == 223 || stmt.Type == 224)
                {
                    graph.Operator = Belvelio.Dom.OperatorDecl.OperatorFromString(stmt.getText());
                }
                else if (stmt.Type == 70)
                    graph.Attributes |= ParseModifiers((CPPModifierAttributes)stmt);
                else if (stmt.Type == 5)
                    graph.Type = (Belvelio.Dom.TypeRef)((CPPTypeRef)stmt).GetGraph(graph);
                else if (stmt.Type == 0)
                {
                    // A type-0 child carries the arity in its own text and the symbol in its first
                    // child; text "unary" with symbol "+" is looked up as "+u", the same suffix
                    // rule as for the node text.
                    CPPOp opDecl = ((CPPOp)stmt);
                    string txt = opDecl.getText();
                    string type = opDecl.getFirstChild().getText();
                    if (txt == "unary")
                    {
                        if (type == "-" || type == "+")
                            type += "u";
                    }
                    graph.Operator = Belvelio.Dom.OperatorDecl.OperatorFromString(type);
                    continue;
                }
                else if (stmt.Type == 37)
                {
                    ((CPPStatements)stmt).GetGraph(graph.Statements, graph);
                }
            }

            AddDefinition(graph, graph.Name,graph.Type);
            CloseScope();
            return graph;

        }
    }
    
	public class CPPDestructorNode : CPPTypeMemberNode, IDestructorNode
	{
        public CPPDestructorNode(antlr.BaseAST tok) : base(tok) { }

        /// <summary>
        /// Returns Dom object for destructor 
        /// </summary>
        /// <returns></returns>
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            Belvelio.Dom.DestructorDecl g = new Belvelio.Dom.DestructorDecl();
            return GetGraph(g, father);
        }

        public Belvelio.Dom.DestructorDecl GetGraph(Belvelio.Dom.DestructorDecl graph, Belvelio.Dom.CSharpGraph father)
        {
            // The name comes from the IDENT child, replacing any name already on graph when such a
            // child exists.
            OpenScope(graph);
            base.GetGraph(graph, father);
            for (CPPAST stmt = this.getFirstChild(); stmt != null; stmt = stmt.getNextSibling())
            {
                // The body is read from SLIST here, while operators and accessors read it
                // from type 37.
                if (stmt.Type == CppTokenTypes.SLIST)
                    ((CPPStatements)stmt).GetGraph(graph.Statements,graph);
                else if (stmt.Type == CppTokenTypes.IDENT)
                    graph.Name = stmt.getText();
            }

            // Destructors have no type, so null is registered as the type.
            AddDefinition(graph, graph.Name, null);
            CloseScope();
            return graph;
        }
    }

	public class CPPAccessorNode : CPPTypeMemberNode, IAccessorNode
	{
		public CPPAccessorNode(antlr.BaseAST tok) : base(tok) { }


		/// <summary>
		/// Returns Dom object for accessor 
		/// </summary>
		/// <returns></returns>
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.AccessorDecl g = new Belvelio.Dom.AccessorDecl();
			return GetGraph(g, father);
		}

		public Belvelio.Dom.AccessorDecl GetGraph(Belvelio.Dom.AccessorDecl graph, Belvelio.Dom.CSharpGraph father)
		{
            OpenScope(graph);
			base.GetGraph(graph,father);
			// Statements are converted before the accessor kind is read from the node text.
			for (CPPAST stmt = this.getFirstChild(); stmt != null; stmt = stmt.getNextSibling())
			{
				if (stmt.Type == 37)
					((CPPStatements)stmt).GetGraph(graph.Statements, graph);
			}
			
			// The node's text picks the accessor kind; empty text skips the switch and goes
			// straight to CloseScope.
			string text = getText();
			if (text != "")
			{
				switch (text)
				{
					case "get":
						graph.AccessorModifier = Belvelio.Dom.AccessorModifiers.Get;
						break;
					case "set":
						graph.AccessorModifier = Belvelio.Dom.AccessorModifiers.Set;
						break;
					case "add":
                        graph.AccessorModifier = Belvelio.Dom.AccessorModifiers.Add;
						break;
					case "remove":
                        graph.AccessorModifier = Belvelio.Dom.AccessorModifiers.Remove;
						break;
					default:
						return graph;
				}


			}
            CloseScope();
            return graph;
		}
	}

	public class CPPEnumMemberNode : CPPTypeMemberNode, IEnumMemberNode
	{
		public CPPEnumMemberNode(antlr.BaseAST tok) : base(tok) { }
		

		/// <summary>
		/// Returns Dom object for enum member 
		/// </summary>
		/// <returns></returns>
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.EnumMemberDecl g = new Belvelio.Dom.EnumMemberDecl();
			return GetGraph(g, father);
		}

		/// <summary>
		/// The name comes from the IDENT child and the value from an ASSIGN child parsed as an
		/// expression; without an ASSIGN child, Value is left as it was.
		/// </summary>
		public Belvelio.Dom.EnumMemberDecl GetGraph(Belvelio.Dom.EnumMemberDecl graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (CPPAST stmt = this.getFirstChild(); stmt != null; stmt = stmt.getNextSibling())
			{
				if (stmt.Type == CppTokenTypes.IDENT)
					graph.Name = stmt.getText();
				else if (stmt.Type == CppTokenTypes.ASSIGN)
					graph.Value = CPPExpression.Parse((CPPAssignExpr)stmt, graph);
			}

            // Registered under curType, which this class does not set, and without opening a scope
            // of its own.
            AddDefinition(graph, graph.Name, curType);

			return graph;
		}
	}

	public class CPPBaseTypes : CPPAST, IBaseTypes
	{
		public CPPBaseTypes(antlr.BaseAST tok) : base(tok) { }


		/// <summary>
		/// Returns Dom object for base types 
		/// </summary>
		/// <returns></returns>
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			Belvelio.Dom.TypeRefCollection g = new Belvelio.Dom.TypeRefCollection();
			return GetGraph(g, father);
		}
	
		
		public Belvelio.Dom.TypeRefCollection GetGraph(Belvelio.Dom.TypeRefCollection graph, Belvelio.Dom.CSharpGraph father)
		{
			base.GetGraph(graph, father);
			for (CPPAST stmt = this.getFirstChild(); stmt != null; stmt = stmt.getNextSibling())
			{
				// TYPE children are converted through their own node; every other child with
				// non-empty text becomes a plain type reference named by that text.
				if (stmt.Type == CppTokenTypes.TYPE)
					graph.Add((Belvelio.Dom.TypeRef)((CPPUsingNode)stmt).GetGraph(graph));
				else if (stmt.getText() != "")
				{
					// Each plain reference gets the collection as its _father and is registered
					// with AddSymbol under its type name.
					Belvelio.Dom.TypeRef tyteRef = new Belvelio.Dom.TypeRef();
                    tyteRef.TypeName = stmt.getText();
                    tyteRef._father = graph;
                    graph.Add(tyteRef);

                    AddSymbol(tyteRef, tyteRef.TypeName);
				}
				
			}
		
			return graph;
		}
	}

}
