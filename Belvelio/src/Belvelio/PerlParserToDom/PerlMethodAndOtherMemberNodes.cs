/*
 * Converts Perl AST nodes for type members (methods, properties, events, indexers, operators,
 * destructors, accessors, enum members) and base-type lists into DOM declaration objects. In each
 * class, the override GetGraph(father) creates a fresh DOM object and hands it to a typed
 * GetGraph. That method calls the base conversion, walks the node's children by token type to fill
 * in name, type, parameters and body, and then registers the result with AddDefinition. The
 * method, indexer, operator, destructor and accessor conversions call OpenScope on their DOM
 * object first and CloseScope before returning, so symbols added in between are recorded while
 * that member's scope is open. Methods get Perl-specific defaults: an implicit @_ parameter when
 * none is declared, a CxObject return type, and a return statement made from the last statement of
 * the body.
 */
using System;

namespace Belvelio.PerlParserToDom {
public class PerlMethodNode : PerlTypeMemberNode, Belvelio.ParserToDom.IMethodNode {

    public PerlMethodNode(antlr.BaseAST tok) : base(tok) { }

    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
        Belvelio.Dom.MethodDecl tmp = new Belvelio.Dom.MethodDecl();
        return this.GetGraph(tmp, father);
    }
    /// <summary>
    /// The scope is opened before the base call and children are read in sibling order. The
    /// InitializeComponent check on the body depends on a name child having been seen before the
    /// compound statement.
    /// </summary>
    public Belvelio.Dom.MethodDecl GetGraph(Belvelio.Dom.MethodDecl graph, Belvelio.Dom.CSharpGraph father) {
        OpenScope(graph);
        base.GetGraph(graph,father);
            // Static counter shared across the compile unit, raised once per method converted.
            PerlCompileUnit.num_of_methods++;
            // Virtual and Override are ORed in, so modifiers already set by the base call are
            // kept.
            graph.Attributes |= Belvelio.Dom.Modifiers.Virtual | Belvelio.Dom.Modifiers.Override;
			// Only a DECLARGS child with at least one child counts here, so an empty argument list
			// still triggers the implicit @_ parameter below.
			bool hadparams = false;
            for (PerlAST tok = this.getFirstChild(); tok != null; tok = tok.getNextSibling()) {
            if (tok.Type == (int)PerlExpressionMain.DECLARGS && tok.getNumberOfChildren() > 0) {
            ((PerlDeclArgs)tok).GetGraph(graph.Parameters,graph);
				hadparams = true;
            }
            else if (tok.Type == (int)PerlExpressionMain.TYPEREF) {
            // The CxObject return type assigned after the loop replaces whatever this sets.
            graph.ReturnType =(Belvelio.Dom.TypeRef)((PerlTypeRef)tok).GetGraph(graph);
            }
            else if (tok.Type == (int)PerlExpressionMain.QUALIDENT){
            graph.Name = PerlQualIdent.GetFullName((PerlQualIdent)tok);
            }
			else if (tok.Type == (int)PerlExpressionMain.IDENT) {
			graph.Name = tok.getText();
			}
            else if (tok.Type == (int)PerlExpressionMain.COMPOUNDSTMT && graph.Name != "InitializeComponent") {
            ((PerlStatements)tok).GetGraph(graph.Statements, (Belvelio.Dom.CSharpGraph)graph);
            // The rewrite to a return applies only when the converted body ends in an expression
            // statement. Bodies ending in other statement kinds are left as they are.
            if (graph.Statements.Count > 0 &&  graph.Statements[graph.Statements.Count-1] is Belvelio.Dom.ExprStmt) {
            Belvelio.Dom.ExprStmt tmpstmt = graph.Statements[graph.Statements.Count-1] as Belvelio.Dom.ExprStmt;
            // A trailing call whose short name is "return" is already an explicit return, so
            // nothing is rewritten.
            if (tmpstmt.Expression is Belvelio.Dom.MethodInvokeExpr && ((Belvelio.Dom.MethodInvokeExpr)tmpstmt.Expression).ShortName == "return") {
              continue;
            }
            PerlAST tmp = tok.getFirstChild();
            //remember last non comm nt_tok
            PerlAST last_non_comment_nt = null;
            // A compound statement with no children has nothing to wrap.
            if (tmp == null) continue;
            if (isNotComment(tmp)) last_non_comment_nt = tmp;
            // After this walk, tmp is the very last child, which may be a comment, while
            // last_non_comment_nt holds the last real statement. For example, in `$x = 1; # note`,
            // tmp is the comment and last_non_comment_nt is the assignment.
            while (tmp.getNextSibling() != null) {
                tmp = tmp.getNextSibling();
                //MUST HAVE TO CORRECT RETURN ON ORDER TO ADD RETURN STMT
                if(isNotComment(tmp)) last_non_comment_nt = tmp;
            }
            //SO LAST NON COMM STMT is now
            if (last_non_comment_nt != null) {
                    // A synthetic return node is built on the compound statement's token, and the
                    // last real statement becomes its child. It is given RETURN text and type so
                    // that it converts like a parsed return.
                    PerlReturnStmt retstmt = new PerlReturnStmt(tok._tok);
                    retstmt._tok.setFirstChild(last_non_comment_nt._tok);
                    retstmt.setText("return");
                    retstmt.setType((int)PerlExpressionMain.RETURN);
                    //save linepragma for compilerrors
                    retstmt.LinePragma = new Belvelio.Dom.LinePragma(tmp.LinePragma);

                    // The converted return overwrites the last statement slot, so the statement
                    // count stays the same. The last Perl expression becomes the method's value.
                    Belvelio.Dom.ReturnStmt tmpret = (Belvelio.Dom.ReturnStmt)retstmt.GetGraph(graph.Statements);
                    graph.Statements[graph.Statements.Count-1]  = tmpret;
                }
            }
            }
            }
			// No usable parameter list was found, so one variadic by-ref CxObject parameter named
			// @_ is synthesized. Its node is created from the method's first child token.
			if (!hadparams) {
			    PerlAST tok = this.getFirstChild();
				Belvelio.Dom.ParamDecl parameter=(Belvelio.Dom.ParamDecl)(new PerlDeclArg(tok._tok)).GetGraph(graph.Parameters);
			    parameter.Name = "@_";
				parameter.Type = new Belvelio.Dom.TypeRef();
				parameter.Type.TypeName = "CxObject";
				// Each synthesized type gets the next number from the shared static PerlAST.mno
				// counter.
				parameter.Type._no = ++PerlAST.mno;
				parameter.Type._father = parameter;
				parameter.Direction = Belvelio.Dom.ParamDirection.Ref; //better perl with los ref $_
				parameter._father = graph.Parameters;

			    this.AddSymbol(parameter.Type,"CxObject");
				parameter.IsParams = true;
                graph.Parameters._father = graph;
				graph.Parameters.Add(parameter);
				// The parameter is registered while the method scope is still open.
				this.AddDefinition(parameter,parameter.Name, parameter.Type);
			}
            // add default return type for function
            graph.ReturnType = new Belvelio.Dom.TypeRef();
            graph.ReturnType.TypeName = "CxObject";
            graph.ReturnType._no = ++PerlAST.mno;
            graph.ReturnType._father = graph;
            this.AddSymbol(graph.ReturnType,"CxObject");
            // The method is registered under its name with the CxObject type before CloseScope is
            // called.
            this.AddDefinition(graph,graph.Name, graph.ReturnType);
        CloseScope();
        return graph;
    }

    /// <summary>
    /// Filters out the three comment token types, plus any node that is a PerlCommentNode whatever
    /// its type.
    /// </summary>
    private static bool isNotComment(PerlAST ntok) {
        return (ntok.Type != (int)PerlExpressionMain.SINGLE_LINE_COMMENT &&
                                        ntok.Type != (int)PerlExpressionMain.MULTI_LINE_COMMENT &&
                                            ntok.Type != (int)PerlExpressionMain.INLINE_MULTI_LINE_COMMENT &&
                                                !(ntok is PerlCommentNode));
    }
}

public class PerlPropertyNode : PerlTypeMemberNode, Belvelio.ParserToDom.IPropertyNode {

    public PerlPropertyNode(antlr.BaseAST tok) : base(tok) { }

    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
        Belvelio.Dom.PropertyDecl tmp = new Belvelio.Dom.PropertyDecl();
        return this.GetGraph(tmp, father);
    }
    /// <summary>
    /// Unlike methods, properties open no scope of their own. A missing TYPEREF child leaves Type
    /// as whatever the base call set.
    /// </summary>
    public Belvelio.Dom.PropertyDecl GetGraph(Belvelio.Dom.PropertyDecl graph,Belvelio.Dom.CSharpGraph father){
    base.GetGraph(graph,father);
            for (PerlAST tmp = this.getFirstChild(); tmp!=null; tmp = tmp.getNextSibling()) {
                if (tmp.Type == (int)PerlExpressionMain.TYPEREF) {
                    graph.Type=(Belvelio.Dom.TypeRef)((PerlTypeRef)tmp).GetGraph((Belvelio.Dom.CSharpGraph)graph);
                } else if (tmp.Type == (int)PerlExpressionMain.QUALIDENT) {
                    graph.Name = PerlQualIdent.GetFullName((PerlQualIdent)tmp);
                }
				else if (tmp.Type == (int)PerlExpressionMain.IDENT) {
				    graph.Name = tmp.getText();
				}
   				else if (tmp.Type == (int)PerlExpressionMain.TAG) {
                    if (tmp.getText() == "get") {
                        graph.HasGet = true;
                        // The typed accessor GetGraph fills the existing GetAccessor object rather
                        // than creating a new one.
                        graph.GetAccessor = ((PerlAccessorNode)tmp).GetGraph(graph.GetAccessor, (Belvelio.Dom.CSharpGraph)graph);
                    } else if (tmp.getText() == "set") {
                        graph.HasSet = true;
                        // For a setter, an implicit "value" reference is created and registered
                        // with AddSymbol before the accessor body is converted. Its Definition is
                        // then copied to ValueDefinition. Its father is the property's father, not
                        // the property itself.
                        Belvelio.Dom.UnknownReference valueref = new Belvelio.Dom.UnknownReference();
                        valueref.VariableName="value";
                        valueref._father = father;
                        valueref.LinePragma = LinePragma;
                        this.AddSymbol(valueref,valueref.VariableName);
                        graph.SetAccessor = ((PerlAccessorNode)tmp).GetGraph(graph.SetAccessor, (Belvelio.Dom.CSharpGraph)graph);
                        graph.SetAccessor.ValueDefinition = valueref.Definition;
                    }
                }
            }
            // Accessors not produced from a get or set tag still get the property as their father.
            if (graph.GetAccessor._father == null) graph.GetAccessor._father = graph;
            if (graph.SetAccessor._father == null) graph.SetAccessor._father = graph;
            // The property is registered under its name and type, which can be null when no
            // TYPEREF child exists.
            this.AddDefinition(graph,graph.Name, graph.Type);
        return graph;
    }
}

public class PerlEventNode : PerlTypeMemberNode, Belvelio.ParserToDom.IEventNode {

    public PerlEventNode(antlr.BaseAST tok) : base(tok) { }

    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
        Belvelio.Dom.EventDecl tmp = new Belvelio.Dom.EventDecl();
        return this.GetGraph(tmp, father);
    }
    /// <summary>
    /// Events open no scope. Plain identifiers become declarators through PerlDeclarator, while
    /// qualified names become bare declarators with no definition.
    /// </summary>
    public Belvelio.Dom.EventDecl GetGraph(Belvelio.Dom.EventDecl graph,Belvelio.Dom.CSharpGraph father){
    base.GetGraph(graph,father);
    for (PerlAST tmp = this.getFirstChild(); tmp!=null; tmp = tmp.getNextSibling()) {
                if (tmp.Type == (int)PerlExpressionMain.TYPEREF) {
                    graph.Type=(Belvelio.Dom.TypeRef)((PerlTypeRef)tmp).GetGraph((Belvelio.Dom.CSharpGraph)graph);
                } else if (tmp.Type == (int)PerlExpressionMain.IDENT) {
                    new PerlDeclarator(tmp._tok).GetGraph(graph.Delcarators,(Belvelio.Dom.CSharpGraph)graph);
                }
				else if (tmp.Type == (int)PerlExpressionMain.QUALIDENT) {
				    // A qualified event name marks the event as using accessors, like an explicit
				    // add or remove.
				    graph.UsesAccessors = true;
					Belvelio.Dom.Declarator dec=new Belvelio.Dom.Declarator();
					dec.Name = PerlQualIdent.GetFullName((PerlQualIdent)tmp);
                    graph.Delcarators.Add(dec);
				}
    			else if (tmp.Type == (int)PerlExpressionMain.TAG) {
                    if (tmp.getText() == "add") {
                        graph.UsesAccessors = true;
                        // Add and remove use the untyped GetGraph, so each gets a new
                        // AccessorDecl.
                        graph.AddAccessor = (Belvelio.Dom.AccessorDecl)((PerlAccessorNode)tmp).GetGraph((Belvelio.Dom.CSharpGraph)graph);
                    } else if (tmp.getText() == "remove") {
                        graph.UsesAccessors = true;
                        graph.RemoveAccessor = (Belvelio.Dom.AccessorDecl)((PerlAccessorNode)tmp).GetGraph((Belvelio.Dom.CSharpGraph)graph);
                    }
                } else if (tmp.Type == (int)PerlExpressionMain.OP_EXPR) {
				    // An event with an initializer expression makes conversion fail with an
				    // exception.
				    throw new Exception("PerlAST event - cant have expr");
                }
            }
            // Events without a declared type default to CxObject, numbered and registered like the
            // other synthesized types.
            if (graph.Type == null) {
                 Belvelio.Dom.TypeRef tr =new Belvelio.Dom.TypeRef();
				tr._no=++PerlAST.mno;
				tr.TypeName="CxObject";
				tr._father=graph;
				this.AddSymbol(tr,"CxObject");
                 graph.Type=tr;
            }
            //domcorrect declarators
            foreach (Belvelio.Dom.Declarator dom_decl in graph.Delcarators) {
                // A declarator built from a qualified name has no Definition. The type is copied after the
                // default is applied so that all declarators share graph.Type.
                if (dom_decl.Definition != null) dom_decl.Definition.Type = graph.Type;
            }
        return graph;
        }
}

public class PerlIndexerNode : PerlTypeMemberNode, Belvelio.ParserToDom.IIndexerNode {

    public PerlIndexerNode(antlr.BaseAST tok) : base(tok) { }

    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
        Belvelio.Dom.IndexerDecl tmp = new Belvelio.Dom.IndexerDecl();
        return this.GetGraph(tmp, father);
    }
    /// <summary>
    /// TYPEREF and INDEXER are tested with separate ifs, while DECLARGS and TAG form one chain. A
    /// child matching INDEXER can also be tested against DECLARGS.
    /// </summary>
    public Belvelio.Dom.IndexerDecl GetGraph(Belvelio.Dom.IndexerDecl graph, Belvelio.Dom.CSharpGraph father ){
    OpenScope(graph);
    base.GetGraph(graph,father);
            for (PerlAST tmp = this.getFirstChild(); tmp!=null; tmp = tmp.getNextSibling()) {
                if (tmp.Type == (int)PerlExpressionMain.TYPEREF) {
                    graph.Type=(Belvelio.Dom.TypeRef)((PerlTypeRef)tmp).GetGraph((Belvelio.Dom.CSharpGraph)graph);
                }
                if (tmp.Type == (int)PerlExpressionMain.INDEXER) {
                // The interface type is built only from the token text. Unlike other TypeRefs
                // here, it is not numbered, given a father, or registered with AddSymbol.
                graph.InterfaceType = new Belvelio.Dom.TypeRef();
                graph.InterfaceType.TypeName = tmp.getText();
                }
				if (tmp.Type == (int)PerlExpressionMain.DECLARGS) {
				    ((PerlDeclArgs)tmp).GetGraph(graph.Parameters,(Belvelio.Dom.CSharpGraph)graph);
				} else
    			if (tmp.Type == (int)PerlExpressionMain.TAG) {
                    if (tmp.getText() == "get") {
                        graph.HasGet = true;
                        graph.GetAccessor = (Belvelio.Dom.AccessorDecl)((PerlAccessorNode)tmp).GetGraph((Belvelio.Dom.CSharpGraph)graph);
                    } else if (tmp.getText() == "set") {
                        graph.HasSet = true;
                        graph.SetAccessor = (Belvelio.Dom.AccessorDecl)((PerlAccessorNode)tmp).GetGraph((Belvelio.Dom.CSharpGraph)graph);
                    }
                }
            }
        // Name is not assigned in this method, so the definition uses whatever the base call left.
        this.AddDefinition(graph,graph.Name, graph.Type);
        CloseScope();
        return graph;
    }
}

public class PerlOperatorNode : PerlTypeMemberNode, Belvelio.ParserToDom.IOperatorNode {

    public PerlOperatorNode(antlr.BaseAST tok) : base(tok) { }

    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
        Belvelio.Dom.OperatorDecl tmp = new Belvelio.Dom.OperatorDecl();
        return this.GetGraph(tmp, father);
    }
    public Belvelio.Dom.OperatorDecl GetGraph(Belvelio.Dom.OperatorDecl graph, Belvelio.Dom.CSharpGraph father){
    OpenScope(graph);
    base.GetGraph(graph,father);
      // The operator may come from the node's own text. An empty text skips this block and leaves
      // the operator to the children.
      string operator_text = this.getText();
      if (operator_text != "") { //implicit, explicit
       //already read from getText()
       if (this.Type == (int)PerlExpressionMain.UNARYSIGN) {
        // Unary plus and minus get a "u" suffix to tell them apart from the binary forms, so "-"
        // becomes "-u".
        if (operator_text == "-" || operator_text == "+") {
         operator_text += "u";
        }
       }
       graph.Operator = Belvelio.Dom.OperatorDecl.OperatorFromString(operator_text);
       // Text that is not a known operator is kept as the conversion name.
       if (graph.Operator == Belvelio.Dom.Operator.NotAnOperator) {
        graph.ConversionName = operator_text;
       }
      }
      //get parameters of overloaded operator
      for (PerlAST tok = this.getFirstChild(); tok != null; tok = tok.getNextSibling()) {
          if (tok.Type == (int)PerlExpressionMain.DECLARGS) {
           PerlDeclArgs decls = (PerlDeclArgs)tok;
           // Only the first two declared arguments are used. The first becomes FirstParameter and
           // its sibling, if any, becomes SecondParameter.
           PerlDeclArg tok_first = (PerlDeclArg)decls.getFirstChild();
           //check if first is the only one
           PerlAST tok_second = tok_first.getNextSibling();
           Belvelio.Dom.ParamDecl fpd = (Belvelio.Dom.ParamDecl)tok_first.GetGraph(graph);
           graph.FirstParameter = fpd;
           if (tok_second != null) {
            graph.SecondParameter = (Belvelio.Dom.ParamDecl)((PerlDeclArg)tok_second).GetGraph(graph);
           }
         } else //binary and unary operator types
          if (tok.Type == (int)PerlExpressionMain.BINARYOP || tok.Type == (int)PerlExpressionMain.UNARYOP) {
           // A later operator child overrides the operator derived from the node text, so the last
           // matching child wins.
           graph.Operator = Belvelio.Dom.OperatorDecl.OperatorFromString(tok.getText());
          } else if (tok.Type == (int)PerlExpressionMain.TAG) {
           // Modifiers from a TAG child replace Attributes entirely rather than being ORed in.
           graph.Attributes = ParseModifiers((PerlModifierAttributes)tok);
          } else if (tok.Type == (int)PerlExpressionMain.TYPEREF) {
          graph.Type = (Belvelio.Dom.TypeRef)((PerlTypeRef)tok).GetGraph((Belvelio.Dom.CSharpGraph)graph);
          } else if (tok.Type == (int)PerlExpressionMain.OP_EXPR){
            //make like binary op
            string tag=((PerlOp)tok).getText(); //unary, binary
            // In an OP_EXPR child, the node text is the arity tag and the first child holds the
            // symbol. For example, tag "unary" with child "+" gives "+u".
            string op=tok.getFirstChild().getText(); //+ ...
            if (tag == "unary") {
              if (op == "-" || op == "+") {
              op += "u";
              }
            }
           graph.Operator = Belvelio.Dom.OperatorDecl.OperatorFromString(op);
          } else if (tok.Type == (int)PerlExpressionMain.COMPOUNDSTMT) {
           ((PerlStatements)tok).GetGraph(graph.Statements,(Belvelio.Dom.CSharpGraph)graph);
          }
      }
            this.AddDefinition(graph,graph.Name, graph.Type);
        CloseScope();
        return graph;
    }
}

public class PerlDestructorNode : PerlTypeMemberNode, Belvelio.ParserToDom.IDestructorNode {

    public PerlDestructorNode(antlr.BaseAST tok) : base(tok) { }

    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
        Belvelio.Dom.DestructorDecl tmp = new Belvelio.Dom.DestructorDecl();
        return this.GetGraph(tmp, father);
    }
    public Belvelio.Dom.DestructorDecl GetGraph(Belvelio.Dom.DestructorDecl graph, Belvelio.Dom.CSharpGraph father){
    OpenScope(graph);
    base.GetGraph(graph,father);
        for (PerlAST tmp = this.getFirstChild(); tmp!=null; tmp = tmp.getNextSibling()) {
        if (tmp.Type == (int)PerlExpressionMain.COMPOUNDSTMT) {
        ((PerlStatements)tmp).GetGraph(graph.Statements,(Belvelio.Dom.CSharpGraph)graph);
        } else
		if (tmp.Type == (int)PerlExpressionMain.IDENT) {
			graph.Name = tmp.getText();
		}
        }
        // Destructors are registered with a null type.
        this.AddDefinition(graph,graph.Name, null);
        CloseScope();
        return graph;
    }
}

public class PerlAccessorNode : PerlTypeMemberNode, Belvelio.ParserToDom.IAccessorNode {

    public PerlAccessorNode(antlr.BaseAST tok) : base(tok) { }

    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
        Belvelio.Dom.AccessorDecl tmp = new Belvelio.Dom.AccessorDecl();
        return this.GetGraph(tmp, father);
    }
    /// <summary>
    /// The body is converted first, and the accessor kind is taken from the node's own text
    /// afterwards.
    /// </summary>
    public Belvelio.Dom.AccessorDecl GetGraph(Belvelio.Dom.AccessorDecl graph, Belvelio.Dom.CSharpGraph father){
    OpenScope(graph);
    base.GetGraph(graph,father);
        for (PerlAST tmp = this.getFirstChild(); tmp!=null; tmp = tmp.getNextSibling()) {
    if (tmp.Type == (int)PerlExpressionMain.COMPOUNDSTMT) {
        ((PerlStatements)tmp).GetGraph(graph.Statements,(Belvelio.Dom.CSharpGraph)graph);
        }
    }
    string tag = this.getText();
            if (tag != "") {
             // An empty tag, or one other than get/set/add/remove, leaves AccessorModifier
             // unchanged. Every path closes the scope exactly once.
             if (tag == "get") { graph.AccessorModifier =  Belvelio.Dom.AccessorModifiers.Get; } else
             if (tag == "set") { graph.AccessorModifier = Belvelio.Dom.AccessorModifiers.Set; } else
             if (tag == "add") { graph.AccessorModifier =  Belvelio.Dom.AccessorModifiers.Add; } else
             if (tag == "remove") { graph.AccessorModifier =  Belvelio.Dom.AccessorModifiers.Remove; } else { CloseScope(); return graph;}
            }
        CloseScope();
        return graph;
    }
}

public class PerlEnumMemberNode : PerlTypeMemberNode, Belvelio.ParserToDom.IEnumMemberNode {

    public PerlEnumMemberNode(antlr.BaseAST tok) : base(tok) { }

    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
        Belvelio.Dom.EnumMemberDecl tmp = new Belvelio.Dom.EnumMemberDecl();
        return this.GetGraph(tmp, father);
    }
    public Belvelio.Dom.EnumMemberDecl GetGraph(Belvelio.Dom.EnumMemberDecl graph, Belvelio.Dom.CSharpGraph father){
    base.GetGraph(graph,father);
        for (PerlAST tmp = this.getFirstChild(); tmp!=null; tmp = tmp.getNextSibling()) {
            if (tmp.Type == (int)PerlExpressionMain.IDENT) {
                graph.Name = tmp.getText();
            } else if (tmp.Type == (int)PerlExpressionMain.EXPRESSION) {
                // The value expression is parsed with the member's own graph as its context.
                graph.Value=PerlExpression.Parse((PerlExpression)tmp, graph);
            }
        }
        // Enum members open no scope and are registered with curType from the base class, not with
        // a type read from this node.
        this.AddDefinition(graph,graph.Name, curType);
        return graph;
    }
}

public class PerlBaseTypes : PerlAST, Belvelio.ParserToDom.IBaseTypes {

    public PerlBaseTypes(antlr.BaseAST tok) : base(tok) { }

    public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
    {
        Belvelio.Dom.TypeRefCollection tmp = new Belvelio.Dom.TypeRefCollection();
        return this.GetGraph(tmp, father);
    }
    public Belvelio.Dom.TypeRefCollection GetGraph(Belvelio.Dom.TypeRefCollection graph,
        Belvelio.Dom.CSharpGraph father){
    base.GetGraph(graph,father);
	// Qualified names are built as type references. Any other child with non-empty text becomes
	// a TypeRef named by GetFullName, and empty-text children are ignored.
	for (PerlAST tmp = this.getFirstChild(); tmp!=null; tmp = tmp.getNextSibling()) {
	    if (tmp.Type == (int)PerlExpressionMain.QUALIDENT) {
		    graph.Add((Belvelio.Dom.TypeRef)new PerlTypeRef(tmp._tok).GetGraph((Belvelio.Dom.CSharpGraph)graph));
		} else
		if (tmp.getText() != "") {
		    Belvelio.Dom.TypeRef tr=new Belvelio.Dom.TypeRef();
			tr.TypeName=this.GetFullName(tmp);
			tr._father=graph;
			graph.Add(tr);
			// Each non-qualified base type name is registered as a symbol. Qualified names rely on
			// PerlTypeRef's conversion instead.
			this.AddSymbol(tr,tr.TypeName);
        }
    }
    return graph;
    }

/// <summary>
/// Recursively flattens "::", "." and "-&gt;" nodes into a dotted name. For example, "::"(Foo, Bar)
/// gives "Foo.Bar", and "-&gt;"("::"(A, B), C) gives "A.B.C". A null token yields an empty string.
/// </summary>
private string GetFullName(PerlAST tok) {
       string className="";
       if (tok != null) {
       className = tok.getText();
       //antlr put operator accessors on wrong ASTs. this fixes it.
       if (tok.getText() == "::"  || tok.getText() == "." || tok.getText() == "->") {
        PerlAST tokfirst = tok.getFirstChild();
        if (tokfirst != null) {
        // With only one child, the name is just that child's name. With no children, the separator
        // text itself is kept.
        className = GetFullName(tokfirst);
        PerlAST toksecond = tokfirst.getNextSibling();
        if (toksecond != null) {
            className = className + "." + GetFullName(toksecond);
        } else {
        Log.Write("tested tok full name 1");
        }
       } else {
        Log.Write("tested tok full name 2");
       }
       // A name ending in a dot, such as "Foo." from an empty second child, becomes "Foo.@".
       if (className.EndsWith(".")) {
      //set to array if varname was fully qual
        className += "@";
        Log.Write("tested tok full name 3");
       }
       }
       } else {
       // Each unusual path writes a marker to Log without changing the result.
       Log.Write("tested tok full name 4");
       }
       return className;
    }
} //end of basetypes
} // end of namespace PerlParserToDom
