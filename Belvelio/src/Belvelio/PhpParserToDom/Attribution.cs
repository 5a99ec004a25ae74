using System.Collections;
using System.Runtime.CompilerServices;
using Belvelio.Dom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.PhpParserToDom
{
    /// <summary>
    /// Expression typing for overload resolution: AttributeExpressions records the type name of every
    /// argument whose type is known (literals, object creations, references with a declared type);
    /// ResolveOverload picks the overload whose parameters take the call's arguments.
    /// </summary>
    public class Attribution
    {
        private static Hashtable s_types = new Hashtable();

        /// <summary>Records the types of the arguments of the calls and object creations among the roots.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AttributeExpressions(ExpressionRootCollection roots)
        {
            s_types.Clear();
            if (roots == null)
                return;
            foreach (ExpressionRoot root in roots)
            {
                ParamCollection args = root.Expression is MethodInvokeExpr ? ((MethodInvokeExpr)root.Expression).Parameters
                    : root.Expression is ObjectCreateExpr ? ((ObjectCreateExpr)root.Expression).Parameters : null;
                if (args == null)
                    continue;
                foreach (Param p in args)
                {
                    string type = TypeOf(p.Value);
                    if (type != null)
                        s_types[p] = type;
                }
            }
        }

        private static string TypeOf(Expression e)
        {
            if (e is StringLiteral || e is CharLiteral)
                return "string";
            if (e is IntegerLiteral)
                return "int";
            if (e is RealLiteral)
                return "double";
            if (e is BooleanLiteral)
                return "bool";
            if (e is ObjectCreateExpr && ((ObjectCreateExpr)e).CreateType != null)
                return ((ObjectCreateExpr)e).CreateType.TypeName;
            Reference r = e as Reference;
            if (r != null && r.Definition != null && r.Definition.Type is TypeRef)
                return ((TypeRef)r.Definition.Type).TypeName;
            return null;
        }

        /// <summary>The overload whose parameter count takes the arguments (a params parameter takes the rest) and whose typed parameters match the known argument types; null if none.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDefinition ResolveOverload(OverloadableDefinition odef, ParamCollection pc)
        {
            if (odef == null)
                return null;
            foreach (Definition d in odef.Definitions)
            {
                ParamDeclCollection decls = ParametersOf(d);
                if (decls != null && CountFits(decls, pc) && TypesFit(decls, pc))
                    return d;
            }
            return null;
        }

        /// <summary>The only overload, or else the only one whose typed parameters match the known argument types; null when that leaves none or several.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDefinition NewResolveOverloadWithoutParameterCountMatching(OverloadableDefinition odef, ParamCollection pc)
        {
            if (odef == null || odef.Definitions.Count == 0)
                return null;
            if (odef.Definitions.Count == 1)
                return odef.Definitions[0];
            IDefinition found = null;
            foreach (Definition d in odef.Definitions)
            {
                ParamDeclCollection decls = ParametersOf(d);
                if (decls == null || !TypesFit(decls, pc))
                    continue;
                if (found != null)
                    return null;
                found = d;
            }
            return found;
        }

        private static ParamDeclCollection ParametersOf(Definition d)
        {
            if (d.SourceGraph is MethodDecl)
                return ((MethodDecl)d.SourceGraph).Parameters;
            if (d.SourceGraph is ConstructorDecl)
                return ((ConstructorDecl)d.SourceGraph).Parameters;
            return null;
        }

        private static bool CountFits(ParamDeclCollection decls, ParamCollection pc)
        {
            int args = pc == null ? 0 : pc.Count;
            if (decls.Count > 0 && decls[decls.Count - 1].IsParams)
                return args >= decls.Count - 1;
            return args == decls.Count;
        }

        private static bool TypesFit(ParamDeclCollection decls, ParamCollection pc)
        {
            if (pc == null)
                return true;
            for (int i = 0; i < pc.Count && i < decls.Count; i++)
            {
                ParamDecl decl = decls[i];
                if (decl.IsParams)
                    break;
                string argType = (string)s_types[pc[i]];
                if (argType != null && decl.Type != null && decl.Type.TypeName != null
                    && decl.Type.TypeName != PhpAST._BaseObjectType && decl.Type.TypeName != argType)
                    return false;
            }
            return true;
        }
    }
}
