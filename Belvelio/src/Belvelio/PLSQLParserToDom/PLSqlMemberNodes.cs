/*
 * Converts member-level PL/SQL syntax nodes into Belvelio.Dom declaration objects. Each node class
 * pairs an overridden GetGraph(father), which creates a fresh declaration, with a typed
 * GetGraph(graph, father) overload. That overload hands the declaration to the base class first,
 * then walks the node's direct children in sibling order and copies types, names, parameters,
 * values and statements onto it. Method, indexer, operator, destructor and accessor conversions
 * run between OpenScope and CloseScope, and several conversions register the finished declaration
 * through AddDefinition. PLSqlBaseTypes instead fills a collection of type references, building
 * dotted names from qualifier nodes.
 */
using System;
using antlr.collections;
using antlr;
using Belvelio.ParserToDom;
using Belvelio.Parser;
using Belvelio.Dom;
using Belvelio.Parser.PLSqlParser;
using Belvelio.Collections;

namespace Belvelio.PLSQLParserToDom
{
    //Node Declaration Branch!
    public class PLSqlConstantNode : PLSqlTypeMemberNode, IConstantNode
    {
        public PLSqlConstantNode(BaseAST tok)
            : base(tok)
        {
        }

        /// <summary>
        /// The override only supplies a new ConstantDecl, so callers that already hold a
        /// declaration can use the typed overload directly and get the same filling.
        /// </summary>
        public override IGraph GetGraph(CSharpGraph father)
        {
            ConstantDecl graph = new ConstantDecl();
            return GetGraph(graph, father);
        }

        public ConstantDecl GetGraph(ConstantDecl graph, CSharpGraph father)
        {

            base.GetGraph(graph, father);
            PLSqlAST tok = this.getFirstChild();
            // A TYPE child sets the constant's type, and each identifier or qualified identifier
            // adds one declarator; other children are ignored, and if several TYPE children occur
            // the last one wins.
            while (tok != null)
            {
                if (tok.Type == PLSqlTokenTypes.TYPE)
                {
                    graph.Type = (TypeRef)((PLSqlTypeRef)tok).GetGraph(graph);
                }
                else if (tok.Type == PLSqlTokenTypes.IDENTIFIER || tok is PLSqlQualIdent)
                {
                    // The declarator is built from the child's underlying token rather than from
                    // the child node, then appended to graph.Delcarators with the constant as its
                    // father.
                    PLSqlDeclarator d = new PLSqlDeclarator(tok._tok);
                    d.GetGraph(graph.Delcarators, graph);
                }
                tok = tok.getNextSibling();
            }

            // Types are copied after the loop, so a TYPE child that follows the identifiers still
            // reaches every declarator; for children IDENTIFIER a, IDENTIFIER b, TYPE, both
            // definitions get that TYPE's reference, and with no TYPE child they get whatever
            // graph.Type already held.
            foreach (Declarator decl in graph.Delcarators)
            {
                decl.Definition.Type = graph.Type;
            }
            return graph;
        }
    }

    public class PLSqlFieldNode : PLSqlTypeMemberNode, IFieldNode
    {
        public PLSqlFieldNode(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            FieldDecl graph = new FieldDecl();
            return GetGraph(graph, father);
        }

        public FieldDecl GetGraph(FieldDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            PLSqlAST tok = this.getFirstChild();
            while (tok != null)
            {
                if (tok.Type == PLSqlTokenTypes.TYPE)
                {
                    graph.Type = (TypeRef)((PLSqlTypeRef)tok).GetGraph(graph);
                }
                else
                {
                    // Unlike constants, a declarator is made only for DOT or IDENTIFIER children,
                    // matched by token type rather than by node class.
                    switch (tok.Type)
                    {
                        case PLSqlTokenTypes.DOT:
                        case PLSqlTokenTypes.IDENTIFIER:
                            PLSqlDeclarator d = new PLSqlDeclarator(tok._tok);
                            d.GetGraph(graph.Delcarators, graph);
                            break;

                    }
                }
                tok = tok.getNextSibling();
            }

            // As with constants, the shared type is pushed to each declarator only after all
            // children are read, so child order does not matter for typing.
            foreach (Declarator d in graph.Delcarators)
            {
                d.Definition.Type = graph.Type;
            }
            return graph;
        }
    }

    public class PLSqlMethodNode : PLSqlTypeMemberNode, IMethodNode
    {
        public PLSqlMethodNode(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            MethodDecl graph = new MethodDecl();
            return GetGraph(graph, father);
        }

        public MethodDecl GetGraph(MethodDecl graph, CSharpGraph father)
        {
			// The scope is opened before base setup, so parameters, return type and statements are
			// all built while the method's scope is open.
			OpenScope(graph);
			base.GetGraph(graph, father);
			// This is a static counter on PLSqlCompileUnit, so it accumulates across every method
			// converted; nothing here resets it.
			PLSqlCompileUnit.num_of_methods++;
			// The Virtual and Override bits are ORed onto whatever attributes base setup left, so
			// existing modifiers are kept and every converted method carries both.
			graph.Attributes = graph.Attributes | Belvelio.Dom.Modifiers.Virtual | Belvelio.Dom.Modifiers.Override;
			
			PLSqlAST tok = this.getFirstChild();
			// Child order matters: the STATEMENT_LIST case reads graph.Name, so an
			// InitializeComponent body is skipped only when the name child comes before the
			// statement list.
			while (tok != null) 
			{
				switch (tok.Type) 
				{
					case PLSqlTokenTypes.DECL_ARGS:
						((PLSqlDeclArgs)tok).GetGraph(graph.Parameters, graph);
						break;
					case PLSqlTokenTypes.TYPE:
						graph.ReturnType = (TypeRef)((PLSqlTypeRef)tok).GetGraph(graph);
						break;
					case PLSqlTokenTypes.DOT:
						// A DOT child is a qualified identifier, and GetFullName joins its parts
						// into the single method name.
						graph.Name = PLSqlQualIdent.GetFullName((PLSqlQualIdent)tok);
						break;
					case PLSqlTokenTypes.IDENTIFIER:
						graph.Name = tok.getText();
						break;
					case PLSqlTokenTypes.STATEMENT_LIST:
						if (graph.Name != "InitializeComponent")
						{
							((PLSqlStatements)tok).GetGraph(graph.Statements, graph);
						}
						break;
					default:
						break;
				}
				tok = tok.getNextSibling();
			}
			// The definition is added after the loop, so the final name and return type are used,
			// and before CloseScope.
			AddDefinition(graph, graph.Name, graph.ReturnType);
			CloseScope();
			return graph;

        }
    }

    public class PLSqlPropertyNode : PLSqlTypeMemberNode, IPropertyNode
    {
        public PLSqlPropertyNode(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            PropertyDecl graph = new PropertyDecl();
            return GetGraph(graph, father);
        }

        public PropertyDecl GetGraph(PropertyDecl graph, CSharpGraph father)
        {

            base.GetGraph(graph, father);
            PLSqlAST tok = this.getFirstChild();
            while (tok != null)
            {
                // The property type comes from a METHOD_CALL child, converted through
                // PLSqlTypeRef; DOT and IDENTIFIER children give the name, and a later name child
                // overrides an earlier one.
                if (tok.Type == PLSqlTokenTypes.METHOD_CALL)
                {
                    graph.Type = (TypeRef)((PLSqlTypeRef)tok).GetGraph(graph);
                }
                else if (tok.Type == PLSqlTokenTypes.DOT)
                {
                    graph.Name = PLSqlQualIdent.GetFullName((PLSqlQualIdent)tok);
                }
                else if (tok.Type == PLSqlTokenTypes.IDENTIFIER)
                {
                    graph.Name = tok.getText();
                }
                tok = tok.getNextSibling();
            }
            // Only accessors without a parent are linked to the property, so an existing parent
            // link is kept; both GetAccessor and SetAccessor must be non-null at this point.
            if (graph.GetAccessor._father == null)
            {
                graph.GetAccessor._father = graph;
            }
            if (graph.SetAccessor._father == null)
            {
                graph.SetAccessor._father = graph;
            }
            AddDefinition(graph, graph.Name, graph.Type);
            return graph;
        }
    }

    public class PLSqlEventNode : PLSqlTypeMemberNode, IEventNode
    {
        public PLSqlEventNode(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            EventDecl graph = new EventDecl();
            return GetGraph(graph, father);
        }

        public EventDecl GetGraph(EventDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            PLSqlAST tok = this.getFirstChild();
            while (tok != null)
            {
                tok = tok.getNextSibling();
            }

            // No child sets declarators or a type here, so only declarators already present after
            // base setup receive graph.Type.
            foreach (Declarator d in graph.Delcarators)
            {
                d.Definition.Type = graph.Type;
            }
            return graph;
        }
    }

    public class PLSqlIndexerNode : PLSqlTypeMemberNode, IIndexerNode
    {
        public PLSqlIndexerNode(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            IndexerDecl graph = new IndexerDecl();
            return GetGraph(graph, father);
        }

        public IndexerDecl GetGraph(IndexerDecl graph, CSharpGraph father)
        {
            OpenScope(graph);
            base.GetGraph(graph, father);
            PLSqlAST tok = this.getFirstChild();
            while (tok != null)
            {
                // Each IDENTIFIER child replaces InterfaceType with a new TypeRef named by its
                // text, so with several identifiers the last one wins.
                if (tok.Type == PLSqlTokenTypes.IDENTIFIER)
                {
                    graph.InterfaceType = new TypeRef();
                    graph.InterfaceType.TypeName = tok.getText();
                }
                tok = tok.getNextSibling();
            }
            // Name and Type are not taken from children, so the definition uses whatever values
            // base setup left on the indexer.
            AddDefinition(graph, graph.Name, graph.Type);
            CloseScope();
            return graph;
        }
    }

    public class PLSqlOperatorNode : PLSqlTypeMemberNode, IOperatorNode
    {
        public PLSqlOperatorNode(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            OperatorDecl graph = new OperatorDecl();
            return GetGraph(graph, father);
        }

        public OperatorDecl GetGraph(OperatorDecl graph, CSharpGraph father)
        {
            OpenScope(graph);
            base.GetGraph(graph, father);
            // The operator symbol comes from this node's own token text, not from its children;
            // empty text leaves graph.Operator unset.
            string text = getText();
            if (text != "")
            {
                // For a PLUS node whose text is "-" or "+", a "u" is appended before lookup, so
                // "+" is looked up as "+u" and "-" as "-u".
                if (Type == PLSqlTokenTypes.PLUS)
                    if (text == "-" || text == "+")
                        text += "u";
                graph.Operator = OperatorDecl.OperatorFromString(text);
                // For a conversion operator the raw token text is also kept as ConversionName.
                if (graph.Operator == PLSqlOperatorType.CONVERSION)
                {
                    graph.ConversionName = text;
                }
            }
            PLSqlAST tok = this.getFirstChild();
            while (tok != null)
            {
                tok = tok.getNextSibling();
            }
            AddDefinition(graph, graph.Name, graph.Type);
            CloseScope();
            return graph;
        }
    }

    public class PLSqlDestructorNode : PLSqlTypeMemberNode, IDestructorNode
    {
        public PLSqlDestructorNode(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            DestructorDecl graph = new DestructorDecl();
            return GetGraph(graph, father);
        }

        public DestructorDecl GetGraph(DestructorDecl graph, CSharpGraph father)
        {
            OpenScope(graph);
            base.GetGraph(graph, father);
            PLSqlAST tok = this.getFirstChild();
            while (tok != null)
            {
                // Statements and the name both come from children, so a destructor with no
                // STATEMENT_LIST child keeps an empty statement list.
                if (tok.Type == PLSqlTokenTypes.STATEMENT_LIST)
                {
                    ((PLSqlStatements)tok).GetGraph(graph.Statements, graph);
                }
                else if (tok.Type == PLSqlTokenTypes.IDENTIFIER)
                {
                    graph.Name = tok.getText();
                }
                tok = tok.getNextSibling();
            }
            // A destructor has no result type, so it is defined with a null type.
            AddDefinition(graph, graph.Name, null);
            CloseScope();
            return graph;
        }

    }

    public class PLSqlAccessorNode : PLSqlTypeMemberNode, IAccessorNode
    {
        public PLSqlAccessorNode(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            AccessorDecl graph = new AccessorDecl();
            return GetGraph(graph, father);
        }

        public AccessorDecl GetGraph(AccessorDecl graph, CSharpGraph father)
        {
            // The scope opened here is closed on every return path below, including the early
            // return for unrecognised text.
            OpenScope(graph);
            base.GetGraph(graph, father);
            PLSqlAST tok = this.getFirstChild();
            while (tok != null)
            {
                tok = tok.getNextSibling();
            }
            // The node's own text picks the accessor kind; for example "get" gives
            // AccessorModifiers.Get, and empty text leaves AccessorModifier as base setup left it.
            string text = getText();
            if (text != "")
            {
                if (text == "get")
                {
                    graph.AccessorModifier = AccessorModifiers.Get;
                }
                else if (text == "set")
                {
                    graph.AccessorModifier = AccessorModifiers.Set;
                }
                else if (text == "add")
                {
                    graph.AccessorModifier = AccessorModifiers.Add;
                }
                else if (text == "remove")
                {
                    graph.AccessorModifier = AccessorModifiers.Remove;
                }
                else
                {
                    // For any other non-empty text the scope opened above is closed before returning.
                    CloseScope();
                    return graph;
                }
            }
            CloseScope();
            return graph;
        }
    }

    public class PLSqlEnumMemberNode : PLSqlTypeMemberNode, IEnumMemberNode
    {
        public PLSqlEnumMemberNode(BaseAST tok)
            : base(tok)
        {
        }
        public override IGraph GetGraph(CSharpGraph father)
        {
            EnumMemberDecl graph = new EnumMemberDecl();
            return GetGraph(graph, father);
        }

        public EnumMemberDecl GetGraph(EnumMemberDecl graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            PLSqlAST tok = this.getFirstChild();
            while (tok != null)
            {
                if (tok.Type == PLSqlTokenTypes.IDENTIFIER)
                {
                    graph.Name = tok.getText();
                }
                else if (tok.Type == PLSqlTokenTypes.EXPR)
                {
                    // An EXPR child is parsed into the member's value; without one, Value stays as
                    // base setup left it, and a later EXPR overrides an earlier one.
                    graph.Value = PLSqlExpression.Parse((PLSqlExpression)tok, graph);
                }

                tok = tok.getNextSibling();
            }
            // The member is defined with curType from the base class as its type rather than a
            // type read from its own children.
            AddDefinition(graph, graph.Name, this.curType);
            return graph;
        }
    }

    public class PLSqlBaseTypes : PLSqlAST, IBaseTypes
    {
        public PLSqlBaseTypes(BaseAST tok)
            : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            TypeRefCollection graph = new TypeRefCollection();
            return GetGraph(graph, father);
        }

        public TypeRefCollection GetGraph(TypeRefCollection graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            PLSqlAST tok = this.getFirstChild();
            while (tok != null)
            {
                // TYPE children are built as type references; any other child with non-empty text
                // becomes a TypeRef named from its full dotted name and is also added as a symbol.
                if (tok.Type == PLSqlTokenTypes.TYPE)
                {
                    graph.Add((TypeRef)((PLSqlTypeRef)tok).GetGraph(graph));
                }
                else if (tok.getText() != "")
                {	
                    TypeRef graphT = new TypeRef();
                    graphT.TypeName = GetFullName(tok);
                    graphT._father = graph;
                    graph.Add(graphT);
                    AddSymbol(graphT, graphT.TypeName);
                }
                tok = tok.getNextSibling();
            }
            return graph;
        }

        /// <summary>
        /// Flattens a qualifier node recursively: for "::", "." or "-&gt;" it joins the full names
        /// of the first two children with "."; for any other node it returns the node's own text,
        /// and null gives "". For "." over a and a "::" node holding b and c, the result is
        /// "a.b.c". A missing second child leaves just the first child's name; with no children the
        /// operator text stays, so "." becomes ".@" through the trailing-dot rule.
        /// </summary>
        private string GetFullName(PLSqlAST tok)
        {
            string str ="";
            if (tok != null)
            {
                str = tok.getText();
                if(tok.getText() == "::" || tok.getText() == "." || tok.getText() == "->")
                {
                    PLSqlAST tok2 = tok.getFirstChild();
                    if (tok2 != null)
                    {
                        str = GetFullName(tok2);
                        PLSqlAST next = tok2.getNextSibling();
                        if (next != null)
                        {
                            str = str + "." + GetFullName(next);
                        }
                        else
                        {
                            Log.Write("tested tok full name 1");
                        }
                    }
                    else
                    {
                        Log.Write("tested tok full name 2");
                    }
                    if (str.EndsWith("."))
                    {
                        str = str + "@";
                        Log.Write("tested tok full name 3");
                    }
                }
            }
            else
            {
                Log.Write("tested tok full name 4");
            }
            return str;           
        }
    
    }
}
