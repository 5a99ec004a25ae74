using System.Collections;
using Belvelio.CSParserToDom;
using Belvelio.Dom;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.ParserToDom
{
	public abstract partial class Parse2CSSolution
	{
		/// <summary>
		/// The expression pass after ResolveSymbols, in the form the Java walker has it: each call's candidate
		/// overloads are narrowed to those whose parameter count matches the call's argument count, and each
		/// constructor is linked to the base or chained constructor it invokes.
		/// </summary>
		public void ResolveExpressions()
		{
			ArrayList newDefIds = new ArrayList();
			for (int i = CSAST.startDefId; i <= GeneralAST.AllSymbols.Count; i++)
			{
				Definition def = GeneralAST.AllSymbols[i];
				if (def == null)
					continue;
				MethodInvokeExpr ie = def.SourceGraph is CSharpGraph ? (MethodInvokeExpr)((CSharpGraph)def.SourceGraph).GetAncOfType(typeof(MethodInvokeExpr)) : null;
				if (ie != null && def.Definition_Id.Count > 1)
				{
					newDefIds.Clear();
					foreach (int id in def.Definition_Id)
					{
						Definition d = ResolveOverload(GeneralAST.AllSymbols[id] as OverloadableDefinition, ie.Parameters);
						if (d != null && !newDefIds.Contains(d.Id))
							newDefIds.Add(d.Id);
					}
					if (newDefIds.Count > 0)
					{
						def.Definition_Id.Clear();
						def.Definition_Id.AddRange(newDefIds);
					}
				}
				ConstructorDecl cDecl = def.SourceGraph as ConstructorDecl;
				ClassDecl cld = cDecl == null ? null : cDecl.Class as ClassDecl;
				if (cld == null)
					continue;
				if (!cDecl.InvokeBase && cDecl.Parameters.Count == 0 && cld.BaseClass != null)
					cDecl.InvokeBase = true;
				if (cDecl.InvokeChain)
					cDecl.ChainDefinition = ResolveOverload(cld.Constructors, cDecl.ChainParameters);
				else if (cld.BaseClass != null && cDecl.InvokeBase)
					cDecl.BaseDefinition = ResolveOverload(cld.BaseClass.Constructors, cDecl.BaseParameters);
			}
		}

		/// <summary>The first overload whose parameter count equals the number of arguments, or null.</summary>
		private static Definition ResolveOverload(OverloadableDefinition odef, ParamCollection args)
		{
			if (odef == null || args == null)
				return null;
			foreach (IDefinition item in odef.Definitions)
			{
				Definition d = item as Definition;
				ParamDeclCollection pars = d == null ? null : (d.SourceGraph is MethodDecl ? ((MethodDecl)d.SourceGraph).Parameters
					: d.SourceGraph is ConstructorDecl ? ((ConstructorDecl)d.SourceGraph).Parameters : null);
				if (pars != null && pars.Count == args.Count)
					return d;
			}
			return null;
		}
	}
}
