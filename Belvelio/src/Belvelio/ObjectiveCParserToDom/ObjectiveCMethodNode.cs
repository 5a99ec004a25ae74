/*
 * Builds DOM declaration graphs from Objective-C parse-tree nodes for methods, properties,
 * indexers, destructors, accessors, enum members, base-type lists and statements. For most node
 * kinds, the public GetGraph(father) creates an empty declaration and hands it to a typed GetGraph
 * overload. That overload runs the shared base GetGraph, walks the node's children by token type
 * to fill in name, type, parameters and body, and then registers the result with AddDefinition.
 * The method, indexer, destructor and accessor builders open a scope before visiting children and
 * close it afterwards, so symbols added while visiting parameters and bodies land in that member's
 * scope; the property and enum-member builders open none. Statement nodes are instead routed
 * through ParseStatement to their specific builders.
 */
using System;
using Belvelio.Dom;
using antlr;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.ObjectiveCParserToDom
{
    public class ObjectiveCMethodNode : ObjectiveCTypeMemberNode, Belvelio.ParserToDom.IMethodNode
    {
        public ObjectiveCMethodNode(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            Belvelio.Dom.MethodDecl graph = new MethodDecl();
            return GetGraph(graph, father);
        }
        public MethodDecl GetGraph(MethodDecl graph, CSharpGraph father)
        {

            ObjectiveCAST tok;
            // Opening the scope first puts parameters from COLON children and locals from the body
            // inside this method's scope; the CloseScope near the end must stay paired with it.
            OpenScope(graph);
            base.GetGraph(graph, father);

            // Counts every method converted, in a static counter shared by all compile units.
            ObjectiveCCompileUnit.num_of_methods++;
            // Adds Virtual and Override to whatever modifiers base.GetGraph set, so every
            // converted method carries both regardless of its source.
            graph.Attributes = graph.Attributes | Belvelio.Dom.Modifiers.Virtual | Belvelio.Dom.Modifiers.Override;
            
            // Children are matched by token type and unknown types are skipped. The body check
            // reads graph.Name, so an InitializeComponent method keeps its Statements empty only
            // when its name child comes before its COMPOUND_STMT child.
            for (tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                
                if (tok.Type == COLON) //params
                {
                    ((ObjectiveCDeclArgs)tok).GetGraph(graph.Parameters, graph);
                }
                else if (tok.Type == TYPE) // return type
                {
                    graph.ReturnType = (TypeRef)((ObjectiveCTypeRef)tok).GetGraph(graph);
                }
                else if (tok.Type == QUALIDENT)
                {
                    // Qualified names become full names through ObjectiveCQualIdent.GetFullName;
                    // since each name child overwrites graph.Name, the last QUALIDENT or IDENT
                    // child seen wins.
                    graph.Name = ObjectiveCQualIdent.GetFullName((ObjectiveCQualIdent)tok);

                }
                else if (tok.Type == IDENT)
                {
                    graph.Name = tok.getText();
                }
                else if (tok.Type == COMPOUND_STMT && graph.Name != "InitializeComponent")
                {
                    ((ObjectiveCStatements)tok).GetGraph(graph.Statements, graph);
                }
            }
            // Registers the method under its final name and return type while its own scope is
            // still open; with no name child, Name is whatever base.GetGraph left.
            AddDefinition(graph, graph.Name, graph.ReturnType);
            CloseScope();
            return graph;
        }

    }

    public class ObjectiveCPropertyNode : ObjectiveCTypeMemberNode, Belvelio.ParserToDom.IPropertyNode
    {
        public ObjectiveCPropertyNode(antlr.BaseAST tok) : base(tok)
        {
             
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            PropertyDecl graph = new PropertyDecl();
            return GetGraph(graph, father);
        }
        /// <summary>
        /// No scope is opened here, so the "value" symbol added for a setter goes into the
        /// enclosing scope. Accessors come only from PROPERTY_OBJC_ATTR children inside a
        /// PROPERTY_OBJC_ATTR_LIST, and attributes other than "getter" and "setter" are ignored.
        /// </summary>
        public PropertyDecl GetGraph(PropertyDecl graph, CSharpGraph father)
        {
            ObjectiveCAST tok, tok2;
            base.GetGraph(graph, father);
            

            for (tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                if (tok.Type == PROPERTY_OBJC_ATTR_LIST)
                {
                    for (tok2 = tok.getFirstChild(); tok2 != null; tok2 = tok2.getNextSibling())
                    {
                        if (tok2.Type == PROPERTY_OBJC_ATTR)
                        {

                            if (tok2.getText() == "getter")
                            {
                                graph.HasGet = true;
                                // The existing GetAccessor object is passed in and filled rather
                                // than replaced, with the property as the father handed to the
                                // accessor builder.
                                graph.GetAccessor = ((ObjectiveCAccessorNode)tok2).GetGraph(graph.GetAccessor, graph);
                            }
                            else if (tok2.getText() == "setter")
                            {
                                graph.HasSet = true;
                                // The implicit "value" reference is parented to the property's
                                // father, not the property, and is registered before the setter is
                                // built; its Definition, read only after the setter exists,
                                // becomes the setter's ValueDefinition.
                                UnknownReference value = new UnknownReference();
                                value.VariableName = "value";
                                value._father = father;
                                value.LinePragma = this.LinePragma;
                                AddSymbol(value, value.VariableName);
                                graph.SetAccessor = ((ObjectiveCAccessorNode)tok2).GetGraph(graph.SetAccessor, graph);
                                graph.SetAccessor.ValueDefinition = (Definition)value.Definition;


                            }
                        }
                    }
                    // Skips the TYPE and IDENT checks below for the attribute-list node.
                    continue;
                }
            

                 if (tok.Type == TYPE) // return type
                {
                    graph.Type = (TypeRef)((ObjectiveCTypeRef)tok).GetGraph(graph);
                }
                if (tok.Type == IDENT)
                {
                    graph.Name = tok.getText();

                }
            }
            // Both accessor objects are dereferenced here, so they must be non-null even when no
            // getter or setter attribute appeared; any accessor still without a father gets the
            // property.
            if (graph.GetAccessor._father == null)
                graph.GetAccessor._father = graph;
            if (graph.SetAccessor._father == null)
                graph.SetAccessor._father = graph;
            AddDefinition(graph, graph.Name, graph.Type);
            return graph;
        }


    }

    public class ObjectiveCIndexerNode : ObjectiveCTypeMemberNode, Belvelio.ParserToDom.IIndexerNode
    {
        public ObjectiveCIndexerNode(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            IndexerDecl graph = new IndexerDecl();
            return GetGraph(graph, father);
        }
        //indexerdecl, gets the graphs for the parameter list
        public IndexerDecl GetGraph(IndexerDecl graph, CSharpGraph father)
        {
           
            ObjectiveCAST tok;
            OpenScope(graph);

            base.GetGraph(graph, father);
            
            for (tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                // A child of token type 49 supplies the element type. This test is separate from
                // the chain below, so the same child is also checked against IDENT, COLON and
                // PROPERTY_OBJC_ATTR.
                if (tok.Type == 49)
                    graph.Type = (TypeRef)((ObjectiveCTypeRef)tok).GetGraph(graph);

                if (tok.Type == IDENT)
                {
                    // An IDENT child names an interface type rather than the indexer, so
                    // graph.Name stays whatever base.GetGraph set.
                    graph.InterfaceType = new TypeRef();
                    graph.InterfaceType.TypeName = tok.getText();

                }
                else if (tok.Type == COLON)//params
                {
                    ((ObjectiveCDeclArgs)tok).GetGraph(graph.Parameters, graph);
                }
                else if (tok.Type == PROPERTY_OBJC_ATTR)
                {
                    // Indexer accessors use "get" and "set", unlike the property's "getter" and
                    // "setter", and each is built as a new AccessorDecl through the one-argument
                    // GetGraph instead of filling an existing object.
                    if (tok.getText() == "get")
                    {
                        graph.HasGet = true;
                        graph.GetAccessor = (AccessorDecl)((ObjectiveCAccessorNode)tok).GetGraph(graph);
                    }
                    else if (tok.getText() == "set")
                    {
                        graph.HasSet = true;
                        graph.SetAccessor = (AccessorDecl)((ObjectiveCAccessorNode)tok).GetGraph(graph);

                    }
                }
            }
            // Registered inside the indexer's own scope, with the element type as its type.
            AddDefinition(graph, graph.Name, graph.Type);
            CloseScope();
            return graph;

        }


    }
    

    public class ObjectiveCDestructorNode : ObjectiveCTypeMemberNode, Belvelio.ParserToDom.IDestructorNode
    {
        public ObjectiveCDestructorNode(antlr.BaseAST tok)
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
            
            ObjectiveCAST tok;
            OpenScope(graph);
            base.GetGraph(graph, father);
            // Only the body and the name are read; all other children are ignored.
            for (tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                if (tok.Type == COMPOUND_STMT)
                    ((ObjectiveCStatements)tok).GetGraph(graph.Statements, graph);
                else if (tok.Type == IDENT)
                    graph.Name = tok.getText();
            }
            // Registered with a null type.
            AddDefinition(graph, graph.Name, null);
            CloseScope();
            return graph;
        }



    }

    public class ObjectiveCAccessorNode : ObjectiveCTypeMemberNode, Belvelio.ParserToDom.IAccessorNode
    {
        public ObjectiveCAccessorNode(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            AccessorDecl graph = new AccessorDecl();
            return GetGraph(graph, father);
        }

        public AccessorDecl GetGraph(AccessorDecl graph, CSharpGraph father)
        {
            ObjectiveCAST tok;
            // The scope is opened before the body so body locals belong to the accessor.
            OpenScope(graph);
            base.GetGraph(graph, father);
            for (tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                if (tok.Type == COMPOUND_STMT)
                    ((ObjectiveCStatements)tok).GetGraph(graph.Statements, graph);
            }

            // The accessor kind comes from this node's own text: "getter" and "setter" for
            // properties, "get" and "set" for indexers, "add" and "remove" for events. Any other
            // non-empty text returns at once,
            // leaving the scope opened above unclosed and giving the accessor no Definition; empty
            // text falls through and gets a Definition with the default modifier.
            string text = getText();
            if (text != "")
            {
                if (text    == "getter" || text == "get")
                    graph.AccessorModifier = AccessorModifiers.Get;
                else if (text    == "setter" || text == "set")
                    graph.AccessorModifier = AccessorModifiers.Set;
                else if (text == "add")
                    graph.AccessorModifier = AccessorModifiers.Add;
                else if (text == "remove")
                    graph.AccessorModifier = AccessorModifiers.Remove;
                else
                    return graph;
               
            }
            // The scope closes before the Definition is built, which then copies graph.Scope.
            CloseScope();
            graph.Definition = new Definition();
            // The Id comes from the global counter, which is then advanced: if defCount is 41, Id
            // is 41, Name is "41_accessor" and defCount becomes 42. That Id is also the only entry
            // added to both Definition_Id and Instance_Id.
            graph.Definition.Id = Belvelio.ParserToDom.GeneralAST.defCount++;
            graph.Definition.Definition_Id.Add(graph.Definition.Id);
            graph.Definition.Instance_Id.Add(graph.Definition.Id);
            graph.Definition.Name = graph.Definition.Id.ToString() + "_accessor";
            graph.Definition.Scope = graph.Scope;

            // Registered in the global symbol table keyed by its numeric Id.
            Belvelio.ParserToDom.GeneralAST.AddSymbol(graph.Definition.Id, (Definition)graph.Definition);
            return graph;
        }
        
    }
    public class ObjectiveCEnumMemberNode : ObjectiveCTypeMemberNode, Belvelio.ParserToDom.IEnumMemberNode
    {
        public ObjectiveCEnumMemberNode(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            EnumMemberDecl graph = new EnumMemberDecl();
            return GetGraph(graph, father);
        }
        public EnumMemberDecl GetGraph(EnumMemberDecl graph, CSharpGraph father)
        {
            ObjectiveCAST tok;
            base.GetGraph(graph, father);
            // The name comes from IDENT and the optional explicit value from an ASSIGN_ENUM
            // expression; with no ASSIGN_ENUM child, Value stays as base left it.
            for (tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                if (tok.Type == IDENT)
                    graph.Name = tok.getText();
                else if (tok.Type == ASSIGN_ENUM)
                    graph.Value = ObjectiveCExpression.Parse((ObjectiveCExpression)tok, graph);
            }
            // Registered with curType as its type, since the member's own children supply none.
            AddDefinition(graph, graph.Name, curType);
            return graph;
        }

      

    }
    public class ObjectiveCBaseTypes : ObjectiveCAST, Belvelio.ParserToDom.IBaseTypes
    {
        public ObjectiveCBaseTypes(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            TypeRefCollection graph = new TypeRefCollection();
            return GetGraph(graph, father);
        }
        public TypeRefCollection GetGraph(TypeRefCollection graph, CSharpGraph father)
        {
            
            ObjectiveCAST tok;
            base.GetGraph(graph, father);
            // A protocol-qualifier node first adds a TypeRef named "i" plus the enclosing class
            // name, so class Foo gives "iFoo", ahead of any listed base types; it is also added as
            // a symbol.
            if (this.Type == OBJ_C_PROTOCOL_QUALIFIER)
            {
                TypeRef type = new TypeRef();
                type.TypeName = "i" + father.Class.Name;
                type._father = graph;
                graph.Add(type);
                AddSymbol(type, type.TypeName);
            }

            for (tok = getFirstChild(); tok != null; tok = tok.getNextSibling())
            {
                // TYPE children are cast to ObjectiveCUsingNode and build their own TypeRef. Other
                // children with non-empty text become TypeRefs named by GetFullName, and children
                // with empty text are skipped.
                if (tok.Type == TYPE)
                {
                    graph.Add((TypeRef)((ObjectiveCUsingNode)tok).GetGraph(graph));
                }// a case where the node is not an initiator (which means all the qualident will be the name of the type) (like : class CMyClass : Object)
                else if (tok.getText() != "")
                {
                    
                    TypeRef type = new TypeRef();
                    type.TypeName = GetFullName(tok);
                    type._father = graph;
                    
                    graph.Add(type);
                    AddSymbol(type, type.TypeName);
                }
            }
            return graph;
        }

        
        //the function gets the full name pointed by '::' oeprator
        private string GetFullName(ObjectiveCAST tok)
        {
            // Recursively flattens a tree of "::", "." and "->" nodes into a dotted name: the
            // first child gives the left part and its next sibling the right, so "::"(A, "."(B,
            // C)) yields "A.B.C". Any other node returns its own text, and a null node returns "".
            string res = "";
            ObjectiveCAST next;

            if (tok != null)
            {   
                res = tok.getText();  
            
                if (tok.getText() == "::" || tok.getText() == "." || tok.getText() == "->")
                {
                    // An operator node with no children keeps its own text, and one with a single
                    // child returns only that child's name.
                    ObjectiveCAST child = tok.getFirstChild();
                    if (child != null)
                    {
                        res = GetFullName(child);
                        next = child.getNextSibling();

                        if (next != null)
                            res = res + "." + GetFullName(next);
                        else
                            Log.Write("tested tok full name 1");
                    }
                    else
                        Log.Write("tested tok full name 2");
                    // A result ending in a dot gets "@" appended, so a lone childless "." node
                    // returns ".@".
                    if (res.EndsWith("."))
                    {
                        res = res + "@";
                        Log.Write("tested tok full name 3");
                    }
                }
            }
            else
                Log.Write("tested tok full name 4");
            return res;
        }


    }

    public class ObjectiveCStatement : ObjectiveCAST, Belvelio.ParserToDom.IStatement
    {
        /// <summary>
        /// Set only by the protected GetGraph below.
        /// </summary>
        private CSharpGraph _father;

        public ObjectiveCStatement(antlr.BaseAST tok) : base(tok)
        {
        }

        public override IGraph GetGraph(CSharpGraph father)
        {
            // A statement cannot be built from a father alone; callers go through ParseStatement,
            // which routes each node to its subclass builder.
            throw new System.MethodAccessException("Code should never call GetGraph() on Statement");
        }

        /// <summary>
        /// Runs the shared base step and stores the father in _father, but returns null, so the
        /// statement graph itself must come from the subclass.
        /// </summary>
        protected virtual IGraph GetGraph(IGraph graph, CSharpGraph father)
        {
            base.GetGraph(graph, father);
            this._father = father;
            return null;
        }

        
        /// <summary>
        /// ForEach and expression statements are recognised by runtime class, and all the others by
        /// token type. The ForEach test runs first, so such a node is built as a foreach whatever
        /// its token type. A null node or any unmatched type returns null.
        /// </summary>
        public static Statement ParseStatement(ObjectiveCStatement tok, CSharpGraph father)
        {
            Statement res;
            if (tok == null)
                return null;
            res = null;
            if (tok is ObjectiveCForEachStmt)
                res = (ForEachStmt)tok.GetGraph(father);
            else if (tok.Type == LABELED_STMT)
                res = (LabeledStmt)((ObjectiveCLabeledStmt)tok).GetGraph(father);
            else if (tok is ObjectiveCExprStmt)
                res = (ExprStmt)((ObjectiveCExprStmt)tok).GetGraph(father);
            else if (tok.Type == VARIABLE_DECL_STMT)
                res = (VariableDeclStmt)((ObjectiveCVariableDeclStmt)tok).GetGraph(father);

            else if (tok.Type == IF_STATEMENT)
                res = (IfStmt)((ObjectiveCIfStmt)tok).GetGraph(father);
            else if (tok.Type == SWITCH_STMT)
                res = (SwitchStmt)((ObjectiveCSwitchStmt)tok).GetGraph(father);
            else if (tok.Type == ITERATION_FOR_STMT)
                res = (IterationStmt)((ObjectiveCIterationForStmt)tok).GetGraph(father);
            else if (tok.Type == ITERATION_WHILE_STMT)
                res = (IterationStmt)((ObjectiveCIterationWhileStmt)tok).GetGraph(father);
            else if (tok.Type == ITERATION_DO_STMT)
                res = (IterationStmt)((ObjectiveCIterationDoStmt)tok).GetGraph(father);
            else if (tok.Type == RETURN_STMT)
                res = (ReturnStmt)((ObjectiveCReturnStmt)tok).GetGraph(father);
            else if (tok.Type == BREAK_STMT)
                res = (BreakStmt)((ObjectiveCBreakStmt)tok).GetGraph(father);
            else if (tok.Type == CONTINUE_STMT)
                res = (ContinueStmt)((ObjectiveCContinueStmt)tok).GetGraph(father);
            else if (tok.Type == TRY_CATCH_FINALLY_STMT)
                res = (TryCatchFinallyStmt)((ObjectiveCTryCatchFinallyStmt)tok).GetGraph(father);
            else if (tok.Type == THROW)
                res = (ThrowStmt)((ObjectiveCThrowStmt)tok).GetGraph(father);
            return res;
        }

    }

}
