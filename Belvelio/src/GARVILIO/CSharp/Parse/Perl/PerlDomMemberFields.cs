using System;
using System.Collections.Generic;
using Belvelio.Dom;
using GARVILIO.CSharp.SymbolTable;
using Belvelio.PerlParserToDom;

namespace GARVILIO.CSharp.Parse.Perl
{
    /// <summary>
    /// Gives each field of a Perl class a synthesized getter and setter, both named after the field
    /// without its sigil, so data flow through accessors can be followed.
    /// </summary>
    public static class PerlDOMMemberFields
    {
        /// <summary>
        /// Any exception is logged and swallowed, so a failure can leave some accessors unbuilt
        /// while the class graph itself stays usable.
        /// </summary>
        public static void MemberFields(ClassDecl graph, Belvelio.PerlParserToDom.PerlAST tok)
        {
            try
            {
                // New methods are gathered here and added only after the loop, because adding to
                // graph.Members while enumerating it would throw.
                List<MethodDecl> setters = new List<MethodDecl>();

                foreach (MemberDecl member in graph.Members)
                {
                    if (member is FieldDecl)
                    {
                        #region "get"
                            // try to create getter, add to graph and symboltable e.g my $size, $_curr, @_stack, %_hash...

                            string memberName = member.ShortName;

                            // Only one leading sigil is removed: "$size" gives "size" and
                            // "@_stack" gives "_stack".
                            if (memberName.StartsWith("$") || memberName.StartsWith("%") || memberName.StartsWith("@"))
                            {
                                memberName = memberName.Substring(1);
                            }

                            MethodDecl getter = new MethodDecl();

                            // if "size" is the synthesised method open a new scope in the symboltable before the synthesised 
                            // methods/nodes are created so as to protect/isolate the column & scope number
                            tok.OpenScope(getter);
                                getter.LinePragma = member.LinePragma;

                                getter.Name = memberName;
                                getter._father = graph.Members;



                            // The getter body is a single "return $field" statement.
                            ReturnStmt retS = new ReturnStmt();
                                retS._father = getter.Statements;

                            UnknownReference uref = new UnknownReference();

                                // Keeps the sigil, so the reference matches the field's own name.
                                uref.VariableName = member.ShortName;

                                // the definition field indicates that the identifier "size" 
                                // must be symbol table, it gives the field number and scope in the catalogue
                                // this link to both the symbol table normally and cross reference graph
                                // if this is not assigned the dfa/cross reference report will not detect 
                                // the synthesised field/method
                                uref.Definition = (Definition)((FieldDecl)member).Delcarators[0].Definition;

                                uref._father = retS;
                                retS.Expression = uref;

                            getter.Statements._father = getter;
                            getter.Statements.Add(retS);

                            // Return and parameter types are all CxObject, since Perl fields carry
                            // no declared type.
                            getter.ReturnType = new TypeRef();
                            getter.ReturnType.TypeName = "CxObject";

                            // adds the class above the class in the symbol table and normal graph
                            tok.AddSymbol(getter.ReturnType, getter.ReturnType.TypeName);

                            // The getter goes into the same list as the setters, so both reach the
                            // class members through the loop at the end.
                            setters.Add(getter);

                            // adds the method in the variable catalogue so that the symbol (second arg) and type (the type needn't exist, a type is just another symbol) 
                            // are linked for cross reference purpose
                            tok.AddDefinition(getter, getter.Name, getter.ReturnType);

                            // closes the getter method scope
                            tok.CloseScope();
                        #endregion


                        #region "set"
                            // open a new scope in the symboltable before the synthesised 
                            // methods/nodes are created so as to protect/isolate the column & scope number
                            // for both setter member/field "name" and "p_name" managed inside of this region
                            MethodDecl setter = new MethodDecl();
                            // The scope is opened before the parameter is defined, so the
                            // parameter and its reference belong to the setter scope.
                            tok.OpenScope(setter);
                            setter.LinePragma = member.LinePragma;
                            setter.Name = memberName;
                            setter._father = graph.Members;

                            ParamDecl pDecl = new ParamDecl();

                            // $p_size

                            pDecl.Type = new TypeRef();
                            pDecl.Type.TypeName = "CxObject";

                                // adds the class above the class in the symbol table and normal graph
                            	tok.AddSymbol(pDecl.Type, pDecl.Type.TypeName);

                            pDecl._father = setter;

                            // For field "$size" the parameter is named "p_size"; the sigil-free
                            // name keeps it apart from the field.
                            pDecl.Name = "p_" + memberName;

                                // adds the param when in the variable catalogue so that the symbol (second arg) and type  
                                // are linked for cross reference purpose
                                tok.AddDefinition(pDecl, pDecl.Name, pDecl.Type);

                            // $size = $p_size

                            // adds the param when in the method catalogue so that the symbol (second arg) and type 
                            // are linked for cross reference purpose
                            setter.Parameters.Add(pDecl);

                            // The setter body is a single assignment "$size = $p_size".
                            AssignExpr assignE = new AssignExpr();
                                assignE.Operator = AssignOperator.Assign;
                                assignE._father = setter;

                                // $size
                                UnknownReference uref1 = new UnknownReference();
                                uref1._father = assignE;

                                    uref1.VariableName = member.ShortName;

                                    // the definition field indicates that the identifier "size" must
                                    // in the symbol table, it gives the field number and scope in the catalogue
                                    // this link to both the symbol table normally and cross reference graph
                                    // if this is not assigned the dfa/cross reference report will not detect 
                                    // the synthesized method
                                    uref1.Definition = (Definition)((FieldDecl)member).Delcarators[0].Definition;


                                assignE.Left = uref1;

                                // $p_size
                                UnknownReference uref2 = new UnknownReference();
                                uref2._father = assignE;

                                    uref2.VariableName = "p_" + memberName;

                                    // Copies the parameter's definition and instance ids so the
                                    // right-hand reference resolves to the setter parameter;
                                    // pDecl.Definition must already be set by AddDefinition above.
                                    Definition def = new Definition();
                                        uref2.Definition = def;
                                        def.Name = uref2.VariableName;
                                        def.SourceGraph = uref2;
                                        def.Definition_Id = ((Definition)pDecl.Definition).Definition_Id;
                                        def.Instance_Id = ((Definition)pDecl.Definition).Instance_Id;
                                        def.Scope = setter.Scope;

                                    // adds the node after it has been crated to the symbol table so that it links 
                                    // correctly with the scope number and instance id of the definition field
                                    tok.AddDefinition(uref2, uref2.VariableName, null);

                                    // adds the node when in the variable catalogue so that the symbol (second arg) and type (the type is null)
                                    // are linked for cross reference purpose
                                    tok.AddDefinition(uref2, uref2.VariableName, null);

                                assignE.Right = uref2;

                            ExprStmt eStmt = new ExprStmt();
                                eStmt.Expression = assignE;
                                eStmt._father = setter.Statements;

                            setter.Statements._father = setter;
                            setter.Statements.Add(eStmt);

                            // adds the type of in the method declaration
                            setter.ReturnType = new TypeRef();
                            setter.ReturnType.TypeName = "CxObject";

                            // adds the class above the class in the symbol table and normal graph
                            tok.AddSymbol(setter.ReturnType, setter.ReturnType.TypeName);

                            // The setter shares the getter's name, so each field yields two
                            // members with the same name, told apart by their parameters.
                            setters.Add(setter);

                            // adds the method in the method catalogue so that the symbol (second arg) and return type of the method  
                            // are linked for cross reference purpose
                            tok.AddDefinition(setter, setter.Name, setter.ReturnType);

                            // closes the setter scope
                            tok.CloseScope();
                        #endregion
                    }
                }

                // adds to the already created synthesized statements etc to the graph
                foreach (MethodDecl setter in setters)
                {
                    // Runs after enumeration ends, so the new members do not take part in the
                    // field scan above.
                    graph.Members.Add(setter);
                }
            }
            catch (Exception exception)
            {
                // Logging takes the place of rethrowing, so callers are never told that accessor
                // synthesis failed.
                Belvelio.Log.Write(exception);
            }
        }
    }
}
