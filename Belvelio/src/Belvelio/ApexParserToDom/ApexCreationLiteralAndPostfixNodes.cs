/*
 * Turns literal, creation, typeof, base-reference and postfix nodes of the parse tree into the
 * matching Belvelio.Dom graph objects, each node class building its own DOM type. Each converter
 * follows the same two-stage pattern: the overridden GetGraph(father) creates an empty DOM object
 * and passes it to a typed GetGraph overload, which calls the base class to fill shared data, then
 * reads the node's children or token text. Literal converters also attach a built-in result type
 * through AddBuiltInDefinition. Postfix chains such as member access, calls and ++/-- are folded
 * left to right by ParseFollow, each step taking the previous result as its target.
 */
using System;
using antlr;
using Belvelio.ParserToDom;

namespace Belvelio.ApexParserToDom
{    
    /// <summary>
    /// This class represents a  primary expression in C#
    /// </summary>
    public class
        ApexBaseRefExpr : ApexPrimaryExpression, IBaseRefExpr
    {
        // ----- Constructor of ApexBaseRefExpr object of DomAST for C# grammar
        public ApexBaseRefExpr(BaseAST tok) : base(tok) { }

        #region IDomToGraph Members

        // ----- Get the ApexBaseRefExpr of CSharpGraph expression
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            // A base reference has no children of its own to read, so the new BaseRef only
            // receives what the base class fills in.
            Belvelio.Dom.BaseRef graph = new Belvelio.Dom.BaseRef();
            return GetGraph(graph, father);
        }
        /// <summary>
        /// Typed overload, so a caller that already holds a BaseRef instance can have it filled
        /// instead of getting a new object.
        /// </summary>
        public Belvelio.Dom.BaseRef GetGraph(Belvelio.Dom.BaseRef graph,
            Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            return graph;
        }
        #endregion
    }

    /// <summary>
    /// This class represents a  primary expression in C#
    /// </summary>
    public class ApexArrayCreateExpr : ApexPrimaryExpression,
        IArrayCreateExpr
    {
        // ----- Constructor of ApexArrayCreateExpr object of DomAST for C# grammar
        public ApexArrayCreateExpr(BaseAST tok) : base(tok) { }

        #region IDomToGraph Members

        // ----- Get the array creation expression of CSharpGraph
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            // The override only picks the DOM type; all child handling happens in the typed
            // overload below.
            Belvelio.Dom.ArrayCreateExpr graph = new Belvelio.Dom.ArrayCreateExpr();
            return GetGraph(graph, father);
        }
        public Belvelio.Dom.ArrayCreateExpr GetGraph(
            Belvelio.Dom.ArrayCreateExpr graph, Belvelio.Dom.CSharpGraph father)
        {
            // The base call runs first, so the shared data is set before sizes, type and
            // initializer are attached below.
            base.GetGraph(graph, father);

            // Children are read in order; each kind of child fills one part of the graph, and most
            // branches end with continue, so only one of them handles a child.
            for (ApexAST item = getFirstChild(); item != null; item = item.getNextSibling())
            {
                // Rank sizes are read from a nested array-creation child, not from the top-level
                // children; a top-level INDEXER child is skipped further down.
                if (item is ApexArrayCreateExpr)
                {
                    // The first child of the nested node holds either the indexer directly or
                    // another level of array creation.
                    ApexAST rank = item.getFirstChild();
                    if (rank != null)
                    {
                        // A direct INDEXER holds the sizes of a single rank, which
                        // ParseIndexerSizes adds to graph.Sizes.
                        if (rank.Type == GrammarTokenTypes.INDEXER)
                        {
                            ApexIndexerExpr indexerExpr = new ApexIndexerExpr(rank._tok);
                            indexerExpr.ParseIndexerSizes(graph.Sizes);
                        }
                        else
                        {
                            // Walks down through nested array-creation nodes, one per level; at
                            // each level an INDEXER sibling holds that level's sizes, so sizes are
                            // added outermost first.
                            while (rank is ApexArrayCreateExpr)
                            {
                                if ((rank.getNextSibling() != null) && (rank.getNextSibling().Type == GrammarTokenTypes.INDEXER))
                                {
                                    ApexIndexerExpr indexerExpr = new ApexIndexerExpr(rank.getNextSibling()._tok);
                                    indexerExpr.ParseIndexerSizes(graph.Sizes);
                                }
                                // Descending stops once the first child is no longer an
                                // array-creation node, which may be null.
                                rank = rank.getFirstChild();
                            }
                            // Whatever node ends the nested chain is read as an indexer as well,
                            // so its sizes are added last.
                            if (rank != null)
                            {
                                ApexIndexerExpr indexerExpr = new ApexIndexerExpr(rank._tok);
                                indexerExpr.ParseIndexerSizes(graph.Sizes);
                            }
                        }
                        // The size collection is linked back to this expression only when a rank
                        // child was found, whether or not any sizes were added.
                        graph.Sizes._father = graph;
                    }
                    // A nested array-creation child never supplies the element type or an
                    // initializer, so the checks below are skipped for it.
                    continue;
                }
                // There is no continue after this branch, so the checks below still run on the
                // same child.
                if (item is ApexTypeRef)
                {
                    graph.CreateType = (Belvelio.Dom.TypeRef)((ApexTypeRef)item).GetGraph(graph);
                }
                // Identifiers, built-in types and literals are wrapped in a new ApexTypeRef built
                // from their own token, and that becomes the created type; if several such
                // children occur, the last one wins.
                if (item is ApexBuiltInType ||
                    item is ApexQualIdent ||
                    item is ApexIdent ||
                    item is ApexIntegerLiteral ||
                    item is ApexRealLiteral ||
                    item is ApexStringLiteral ||
                    item is ApexBooleanLiteral ||
                    item is ApexCharLiteral)
                {
                    graph.CreateType = (Belvelio.Dom.TypeRef)new ApexTypeRef(item._tok).GetGraph(graph);
                    continue;
                }
                // A top-level INDEXER child is ignored here; sizes only come from the nested path
                // above.
                if (item.Type == GrammarTokenTypes.INDEXER)
                {
                    continue;
                }
                // A braced initializer child becomes the Initializer as a whole.
                if (item is ApexArrayInitExpr)
                {
                    graph.Initializer = (Belvelio.Dom.ArrayInitializer)((ApexArrayInitExpr)item).GetGraph(graph);
                    continue;
                } 
                // Any other expression child is a loose initial value; the Initializer is created
                // on demand, and linked to this node, the first time one appears.
                if (item is ApexExpression)
                {
                    if (graph.Initializer == null)
                    {
                        graph.Initializer = new Belvelio.Dom.ArrayInitializer();
                        graph.Initializer._father = graph;
                    }
                    // Values are appended in child order, so the initializer keeps their source
                    // order.
                    graph.Initializer.InitialValues.Add(ApexExpression.Parse((ApexExpression)item, graph));
                    continue;
                }
            }
            // The dimension count starts at the number of sizes found, so with sizes [3, 4] it is
            // 2.
            graph.DimensionCount = graph.Sizes.Count;
            // When the first initial value is itself an array, the nesting depth of the initial
            // values can raise the dimension count; for example no sizes and rows that are plain
            // initializers gives 2.
            if (graph.Initializer != null && graph.Initializer.InitialValues.Count > 0)
            {
                if (graph.Initializer.InitialValues[0] is Belvelio.Dom.ArrayInitializer || graph.Initializer.InitialValues[0] is Belvelio.Dom.ArrayCreateExpr)
                {
                    // Example: with no sizes and an initializer whose first value is itself a
                    // plain initializer of numbers, NestedDimensions returns 2, which replaces the
                    // count of 0.
                    int nested = NestedDimensions(graph.Initializer);
                    if (nested > graph.DimensionCount)
                    {
                        graph.DimensionCount = nested;
                    }
                }
            }
            return graph;
        }

        // Counts the levels of array nesting reached through the first initial value.
        private static int NestedDimensions(Belvelio.Dom.ArrayInitializer init)
        {
            // The outer initializer counts as one level before any nesting is followed.
            int count = 1;
            // Only the first value is followed at each level; the other values are taken to have
            // the same shape. Example: {{1,2},{3,4}} descends once and gives 2.
            while (init.InitialValues.Count > 0 && init.InitialValues[0] is Belvelio.Dom.ArrayInitializer)
            {
                init = (Belvelio.Dom.ArrayInitializer)init.InitialValues[0];
                count++;
            }
            // If the innermost first value is an array creation, its own already computed
            // dimension count is added, so one nested level over a creation of 1 dimension gives
            // 3.
            if (init.InitialValues.Count > 0 && init.InitialValues[0] is Belvelio.Dom.ArrayCreateExpr)
            {
                count += ((Belvelio.Dom.ArrayCreateExpr)init.InitialValues[0]).DimensionCount;
            }
            return count;
        }
        #endregion
    }

    /// <summary>
    /// This class represents a  primary expression in C#
    /// </summary>
    public class ApexObjectCreateExpr : ApexPrimaryExpression, IObjectCreateExpr
    {
        // ----- Constructor of ApexObjectCreateExpr object of DomAST for C# grammar
        public ApexObjectCreateExpr(BaseAST tok) : base(tok) { }

        #region IDomToGraph Members

        // ----- Get the object creation expression of CSharpGraph
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            // The override only picks the DOM type; the typed overload below reads the children.
            Belvelio.Dom.ObjectCreateExpr graph = new Belvelio.Dom.ObjectCreateExpr();
            return GetGraph(graph, father);
        }
        public Belvelio.Dom.ObjectCreateExpr GetGraph(Belvelio.Dom.ObjectCreateExpr graph,
            Belvelio.Dom.CSharpGraph father)
        {
            // Base data is filled before the children, so the type and arguments are attached to a
            // ready node.
            base.GetGraph(graph, father);
            for (ApexAST item = getFirstChild(); item != null; item = item.getNextSibling())
            {
                // The argument list fills graph.Parameters directly; a node with the ARGS token
                // type is cast to ApexArgs, so it must be one or the cast throws.
                if (item.Type == GrammarTokenTypes.ARGS)
                {
                    ((ApexArgs)item).GetGraph(graph.Parameters, graph);
                    continue;
                }
                // A plain identifier, a qualified name and a built-in type are each turned into a
                // TypeRef the same way, through a new ApexTypeRef made from the child's token.
                if (item.Type == GrammarTokenTypes.IDENT)
                {
                    graph.CreateType = (Belvelio.Dom.TypeRef)new ApexTypeRef(item._tok).GetGraph(graph);
                    continue;
                }
                if (item is ApexQualIdent)
                {
                    graph.CreateType = (Belvelio.Dom.TypeRef)new ApexTypeRef(item._tok).GetGraph(graph);
                    continue;
                }
                if (item is ApexBuiltInType)
                {
                    graph.CreateType = (Belvelio.Dom.TypeRef)new ApexTypeRef(item._tok).GetGraph(graph);
                    continue;
                }
                if (item is ApexMembers)
                {
                    // Member declarations after the type form an anonymous body; they are read
                    // through a new ApexMembers node built on the same token.
                    graph.AnonymousBody = (Belvelio.Dom.MemberDeclCollection)new ApexMembers(item._tok).GetGraph(graph);
                    continue;
                }
                if (item is ApexArrayInitExpr)
                {
                    // A braced initializer is not stored as a separate property; it is wrapped in
                    // a Param and appended after any arguments already added, so it is handled as
                    // one more argument.
                    Belvelio.Dom.Expression init = ApexExpression.Parse(new ApexArrayInitExpr(item._tok), graph);
                    Belvelio.Dom.Param param = new Belvelio.Dom.Param();
                    param._father = graph.Parameters;
                    param.Value = init;
                    graph.Parameters.Add(param);
                    continue;
                }
            }
            // A fresh, empty definition object is attached for the constructor.
            graph.ConstructorDefinition = new GARVILIO.CSharp.SymbolTable.Definition();
            // The finished node is passed to AddRootExpression together with its runtime type and
            // the name "InitExpression".
            AddRootExpression(graph, graph.GetType(), "InitExpression");
            return graph;
        }
        #endregion
    }

    /// <summary>
    /// This class represents a  primary expression in C#
    /// </summary>
    public class ApexTypeOfExpr : ApexPrimaryExpression, ITypeOfExpr
    {
        // ----- Constructor of ApexTypeOfExpr object of DomAST for C# grammar
        public ApexTypeOfExpr(BaseAST tok) : base(tok) { }

        #region IDomToGraph Members

        // ----- Get the type of expression of CSharpGraph
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            // The override only picks the DOM type; the typed overload reads the TYPE_REF child.
            Belvelio.Dom.TypeOfExpr graph = new Belvelio.Dom.TypeOfExpr();
            return GetGraph(graph, father);
        }
        public Belvelio.Dom.TypeOfExpr GetGraph(Belvelio.Dom.TypeOfExpr graph,
            Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // Only TYPE_REF children are used; if there are several, the last one sets Type, and
            // if there are none, Type is left as the new object had it.
            for (ApexAST item = getFirstChild(); item != null; item = item.getNextSibling())
            {
                if (item.Type == GrammarTokenTypes.TYPE_REF)
                {
                    // A node with the TYPE_REF token type is cast to ApexTypeRef, so it must be
                    // one or the cast throws.
                    graph.Type = (Belvelio.Dom.TypeRef)((ApexTypeRef)item).GetGraph(graph);
                }
            }
            return graph;
        }
        #endregion
    }

    /// <summary>
    /// This class represents a  primary expression in C#
    /// </summary>
    public class ApexCheckedExpr : ApexPrimaryExpression, ICheckedExpr
    {
        // ----- Constructor of ApexCheckedExpr object of DomAST for C# grammar
        public ApexCheckedExpr(BaseAST tok) : base(tok) { }
    }

    /// <summary>
    /// This class represents a  primary expression in C#
    /// </summary>
    public class ApexUncheckedExpr : ApexPrimaryExpression, IUncheckedExpr
    {
        // ----- Constructor of ApexUncheckedExpr object of DomAST for C# grammar
        public ApexUncheckedExpr(BaseAST tok) : base(tok) { }
    }

    /// <summary>
    /// This class represents a  primary expression in C#
    /// </summary>
    public class ApexPrimitiveExpr : ApexPrimaryExpression, IPrimitiveExpr
    {
        // ----- Constructor of ApexPrimitiveExpr object of DomAST for C# grammar
        public ApexPrimitiveExpr(BaseAST tok) : base(tok) { }
    }

    /// <summary>
    /// This class represents a  primary expression in C#
    /// </summary>
    public class ApexBooleanLiteral : ApexPrimitiveExpr, IBooleanLiteral
    {
        // ----- Constructor of ApexBooleanLiteral object of DomAST for C# grammar
        public ApexBooleanLiteral(BaseAST tok) : base(tok) { }

        #region IDomToGraph Members

        // ----- Get the boolean literal of CSharpGraph
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            Belvelio.Dom.BooleanLiteral graph = new Belvelio.Dom.BooleanLiteral();
            return GetGraph(graph, father);
        }
        public Belvelio.Dom.BooleanLiteral GetGraph(Belvelio.Dom.BooleanLiteral graph,
            Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // Matching is case-insensitive: "true", "True" and "TRUE" all give true, and any other
            // text gives false.
            string txt = this.getText();
            if (txt.ToUpper() == "TRUE")
                graph.Value = true;
            else
                graph.Value = false;
            // The result type is always bool, whatever the text.
            graph.ResultType = AddBuiltInDefinition("bool");
            return graph;
        }
        #endregion
    }

    /// <summary>
    /// This class represents a  primary expression in C#
    /// </summary>
    public class ApexIntegerLiteral : ApexPrimitiveExpr, IIntegerLiteral
    {
        // ----- Constructor of ApexIntegerLiteral object of DomAST for C# grammar
        public ApexIntegerLiteral(BaseAST tok) : base(tok) { }

        #region IDomToGraph Members

        // ----- Get the integer literal of CSharpGraph
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            Belvelio.Dom.IntegerLiteral graph = new Belvelio.Dom.IntegerLiteral();
            return GetGraph(graph, father);
        }
        public Belvelio.Dom.IntegerLiteral GetGraph(
            Belvelio.Dom.IntegerLiteral graph,
            Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // The token text is the source of the value; suffixes are stripped from this copy
            // before parsing.
            string str = this.getText();

            //Remove the extra flag if there 
            //  http://msdn.microsoft.com/en-us/library/exx3b86w(VS.80).aspx
            if (str.EndsWith("u", StringComparison.OrdinalIgnoreCase)) {
                str = str.Substring(0, str.Length - 1);
            }

            // Hex branch: "0x1F" drops its prefix to "1F" and parses as int 31. If parsing throws,
            // the exception is swallowed and Value keeps its earlier content.
            if (str.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                string txt = str.Substring(2, str.Length - 2);
                try
                {
                    graph.Value = int.Parse(txt, System.Globalization.NumberStyles.HexNumber);
                }
                catch { }
            }
            else if (str.EndsWith("L"))
            {
                // Only an upper-case "L" takes this branch: "5L" becomes "5" and parses as long 5.
                string txt = str.Substring(0, str.Length - 1);
                try
                {
                    graph.Value = long.Parse(txt, System.Globalization.NumberStyles.Integer);
                }
                catch { }
            }
            else
            {
                // This branch parses the raw token text again, not the trimmed copy, so "42" gives
                // long 42.
                string txt = this.getText();
                try
                {
                    // Any parse failure is swallowed, so the node is still returned with its
                    // result type set.
                    graph.Value = long.Parse(txt, System.Globalization.NumberStyles.Integer);
                }
                catch { }
            }
            // The result type is long for an "L" suffix and int otherwise.
            graph.ResultType = AddBuiltInDefinition(str.EndsWith("L", StringComparison.OrdinalIgnoreCase) ? "long" : "int");
            return graph;
        }
        #endregion
    }

    /// <summary>
    /// This class represents a  primary expression in C#
    /// </summary>
    public class ApexRealLiteral : ApexPrimitiveExpr, IRealLiteral
    {
        // ----- Constructor of ApexRealLiteral object of DomAST for C# grammar
        public ApexRealLiteral(BaseAST tok) : base(tok) { }

        #region IDomToGraph Members

        // ----- Get the real literal of CSharpGraph
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            Belvelio.Dom.RealLiteral graph = new Belvelio.Dom.RealLiteral();
            return GetGraph(graph, father);
        }
        public Belvelio.Dom.RealLiteral GetGraph(Belvelio.Dom.RealLiteral graph,
            Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);

            // Remove the precission sufix, if there is
            // http://msdn.microsoft.com/en-us/library/sufy6b0f(VS.80).aspx
            string str = this.getText();
            // Up to three suffix characters can be removed: first any one of f, d, l, m, u in
            // either case, then an l or u twice. Example: "1.5f" becomes "1.5" and parses as
            // double 1.5, and "2.0m" becomes "2.0".
            if (str[str.Length - 1] == 'f' ||
                str[str.Length - 1] == 'd' ||
                str[str.Length - 1] == 'l' ||
                str[str.Length - 1] == 'm' ||
                str[str.Length - 1] == 'u' ||
                str[str.Length - 1] == 'D' ||
                str[str.Length - 1] == 'F' ||
                str[str.Length - 1] == 'L' ||
                str[str.Length - 1] == 'M' ||
                str[str.Length - 1] == 'U')
            {
                str = str.Substring(0, str.Length - 1);
            }
            // Second pass, for a letter left over from a two-letter suffix.
            if (str[str.Length - 1] == 'l' ||
                str[str.Length - 1] == 'L' ||
                str[str.Length - 1] == 'u' ||
                str[str.Length - 1] == 'U')
            {
                str = str.Substring(0, str.Length - 1);
            }
            if (str[str.Length - 1] == 'l' ||
                str[str.Length - 1] == 'L' ||
                str[str.Length - 1] == 'u' ||
                str[str.Length - 1] == 'U')
            {
                str = str.Substring(0, str.Length - 1);
            }

            // After trimming, a hex form is parsed as a long instead of a double.
            if (str.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                str = str.Substring(2);
                graph.Value = long.Parse(str, System.Globalization.NumberStyles.HexNumber);
            }
            else
            {
                // A failed double parse is caught and ignored, so Value stays as it was while the
                // result type below is still set.
                try
                {
                    graph.Value = double.Parse(str, System.Globalization.NumberStyles.Float);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
            // The result type depends on the suffix: an "f" suffix is typed float, others double.
            string original = this.getText();
            if (original.EndsWith("f", StringComparison.OrdinalIgnoreCase))
                graph.ResultType = AddBuiltInDefinition("float");
            else
                graph.ResultType = AddBuiltInDefinition("double");
            return graph;
        }
        #endregion
    }

    /// <summary>
    /// This class represents a  primary expression in C#
    /// </summary>
    public class ApexCharLiteral : ApexPrimitiveExpr, ICharLiteral
    {
        // ----- Constructor of ApexCharLiteral object of DomAST for C# grammar
        public ApexCharLiteral(BaseAST tok) : base(tok) { }

        #region IDomToGraph Members

        // ----- Get the char literal of CSharpGraph
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            Belvelio.Dom.CharLiteral graph = new Belvelio.Dom.CharLiteral();
            return GetGraph(graph, father);
        }
        public Belvelio.Dom.CharLiteral GetGraph(Belvelio.Dom.CharLiteral graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // The token text is turned into one char by string2Escape, which handles single
            // characters and two-character backslash escapes.
            graph.Value = string2Escape(getText());
            graph.ResultType = AddBuiltInDefinition("char");
            return graph;
        }
        /// <summary>
        /// Returns '\0' for any text that is neither a single character nor a known two-character
        /// escape.
        /// </summary>
        private char string2Escape(string s)
        {
            char c = '\0';
            // Only a two-character text starting with a backslash is treated as an escape; longer
            // forms fall through and give '\0'.
            if (s.Length == 2 && s.ToCharArray()[0].ToString() == "\\")
            {
                // Example: backslash followed by "n" gives a newline, and backslash followed by
                // "t" gives a tab; an unknown letter leaves c at '\0'.
                switch (s.ToCharArray()[1].ToString())
                {
                    case "b":
                        c = '\b';
                        break;
                    case "f":
                        c = '\f';
                        break;
                    case "n":
                        c = '\n';
                        break;
                    case "r":
                        c = '\r';
                        break;
                    case "t":
                        c = '\t';
                        break;
                    case "v":
                        c = '\v';
                        break;
                    case "0":
                        c = '\0';
                        break;
                    case "'":
                        c = '\'';
                        break;
                    case "\"":
                        c = '"';
                        break;
                    case "\\":
                        c = '\\';
                        break;
                    case "a":
                        c = '\a';
                        break;
                }
            }
            else if(s.Length == 1)
            {
                // A single character is taken as it is, so "a" gives 'a'.
                c = char.Parse(s);
            }
            return c;
        }
        #endregion
    }

    /// <summary>
    /// This class represents a  primary expression in C#
    /// </summary>
    public class ApexStringLiteral : ApexPrimitiveExpr, IStringLiteral
    {
        // ----- Constructor of ApexStringLiteral object of DomAST for C# grammar
        public ApexStringLiteral(BaseAST tok) : base(tok) { }

        #region IDomToGraph Members

        // ----- Get the string literal of CSharpGraph
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            Belvelio.Dom.StringLiteral graph = new Belvelio.Dom.StringLiteral();
            return GetGraph(graph, father);
        }
        public Belvelio.Dom.StringLiteral GetGraph(Belvelio.Dom.StringLiteral graph,
            Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // The raw token text is stored as it is; no escape sequences are processed here.
            graph.Value = this.getText();
            // The built-in definition is looked up under "String" with a capital S, unlike the
            // lower-case names used by the other literals.
            graph.ResultType = AddBuiltInDefinition("String");
            return graph;
        }
        #endregion
    }

    /// <summary>
    /// This class represents a  primary expression in C#
    /// </summary>
    public class ApexNullLiteral : ApexPrimitiveExpr, INullLiteral
    {
        // ----- Constructor of ApexNullLiteral object of DomAST for C# grammar
        public ApexNullLiteral(BaseAST tok) : base(tok) { }

        #region IDomToGraph Members

        // ----- Get the null literal of CSharpGraph
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            Belvelio.Dom.NullLiteral graph = new Belvelio.Dom.NullLiteral();
            return GetGraph(graph, father);
        }
        public Belvelio.Dom.NullLiteral GetGraph(Belvelio.Dom.NullLiteral graph, Belvelio.Dom.CSharpGraph father)
        {
            base.GetGraph(graph, father);
            // A null literal has no value to parse, and its result type is registered under the
            // name "null".
            graph.Value = null;
            graph.ResultType = AddBuiltInDefinition("null");
            return graph;
        }
        #endregion
    }
    #region Follows expressions 
    //------------------------
    public class ApexPrimaryFollowExpression : ApexExpression,
        IPrimaryFollowExpression
    {
        // ----- Constructor of ApexPrimaryFollowExpression object of DomAST for C# grammar
        public ApexPrimaryFollowExpression(BaseAST tok) : base(tok) { }
        
        // ------- Parse an follow expression
        public static Belvelio.Dom.Expression ParseFollow(ApexExpression tok,
            Belvelio.Dom.Expression target)
        {
            // expr stays null when tok matches none of the three kinds, and that null is then
            // passed on as the target of the next step.
            Belvelio.Dom.Expression expr = null;
            // Example: for a.b()++, target is a; the member access gives a.b, the call wraps that,
            // and the postfix wraps the call.
            if (tok is ApexMemberAccessExpr)
            {
                expr = ((ApexMemberAccessExpr)tok).ParseMemberAccess(target);
            }
            else if (tok.Type == GrammarTokenTypes.INVOKE)
            {
                // A node with the INVOKE token type is cast to ApexInvokeExpr, so it must be one
                // or the cast throws.
                expr = ((ApexInvokeExpr)tok).ParseInvoke(target);
            }
            else if (tok.Type == GrammarTokenTypes.POST_INCR ||
                     tok.Type == GrammarTokenTypes.POST_DECR)
            {
                // Both post-increment and post-decrement token types are handled by the same
                // postfix node.
                expr = ((ApexPostfixExpr)tok).ParsePostfixExpr(target);
            }

            // Chaining follows siblings, not children: each following sibling that is a follow
            // expression gets the result so far as its target.
            ApexAST next = tok.getNextSibling();
            // The chain ends at the first sibling that is not a follow expression, and the last
            // result built is returned.
            if ((next != null) && (next is ApexPrimaryFollowExpression))
            {
                Belvelio.Dom.Expression ret =
                    ParseFollow((ApexPrimaryFollowExpression)next, expr);
                return ret;
            }
            else
                return expr;
        }
    }

    #endregion
    #region Postfix expressions
    // -------------------------    
    /// <summary>
    /// This class represents a  primary expression in CSharp
    /// </summary>
    public class ApexPostfixExpr : ApexPrimaryFollowExpression, IPostfixExpr
    {
        // ----- Constructor of ApexPostfixExpr object of DomAST for CSharp grammar
        public ApexPostfixExpr(BaseAST tok) : base(tok) { }

        #region IDomToGraph Members

        // ----- Get the postfix expression of CSharpGraph
        public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
        {
            Belvelio.Dom.PostfixExpr graph = new Belvelio.Dom.PostfixExpr();
            return GetGraph(graph, father);
        }
        public Belvelio.Dom.PostfixExpr GetGraph(Belvelio.Dom.PostfixExpr graph, Belvelio.Dom.CSharpGraph father)
        {
            // Unlike the other converters, this GetGraph does not call the base GetGraph; the
            // parent link is set by hand at the end.
            ApexAST currChild = getFirstChild();
            // A qualified-name operand is parsed with the new postfix node as its parent, while
            // any other expression operand gets the outer father.
            if (currChild is ApexQualIdent)
            {
                graph.Left = ApexExpression.Parse((ApexExpression)currChild, graph);
            }
            else if (currChild is ApexExpression)
            {
                graph.Left = ApexExpression.Parse((ApexExpression)currChild, father);
            }
         
            // The operator comes from the token type here, while ParsePostfixExpr reads it from
            // the token text.
            if (_tok.Type == GrammarTokenTypes.POST_INCR)
                graph.Operator = Belvelio.Dom.PostfixOperator.Increment;
            else if (_tok.Type == GrammarTokenTypes.POST_DECR)
                graph.Operator = Belvelio.Dom.PostfixOperator.Decrement;
            // The parent link is set last, after the operand and operator, because the base
            // GetGraph is never called for this node.
            graph._father = father;
            return graph;
        }
        #endregion
        // ------- Parse an follow expression
        public Belvelio.Dom.PostfixExpr ParsePostfixExpr(Belvelio.Dom.Expression targ)
        {
            // Used from ParseFollow: the operand has already been built from the preceding chain,
            // so no children are read here.
            Belvelio.Dom.PostfixExpr graph = new Belvelio.Dom.PostfixExpr();

            // set the left operand
            graph.Left = targ;

            // set the operator
            string txt = getText();
            // Only the exact texts "++" and "--" set the operator; any other text leaves it at its
            // default.
            if (txt == "++")
            {
                graph.Operator = Belvelio.Dom.PostfixOperator.Increment;
            }
            else if (txt == "--")
            {
                graph.Operator = Belvelio.Dom.PostfixOperator.Decrement;
            }
            // The source position is copied from this node, but no parent is set here, so the
            // caller has to link the result into the graph.
            graph.LinePragma = this.LinePragma;
            return graph;
        }
    }
    #endregion
}
