using System;
using System.Collections;
using System.Collections.Generic;
using Belvelio.Dom;
using Belvelio.ParserToDom;
using GARVILIO.CSharp.SymbolTable;

namespace GARVILIO.CSharp.Parse.Resolve
{
	/// <summary>Resolve steps every language runs before its own passes.</summary>
	public static class GeneralResolveFunctions
	{
		/// <summary>
		/// Joins the parts of each partial type declared since startDefId: parts with the same full
		/// name give their members, base types and scope entries to the first part, so every part
		/// resolves as the one type.
		/// </summary>
		public static void MergeMembersOfPartialClasses(int startDefId)
		{
			Dictionary<string, TypeDecl> firstParts = new Dictionary<string, TypeDecl>();
			for (int id = startDefId; id <= GeneralAST.AllSymbols.Count; id++)
			{
				Definition d = GeneralAST.AllSymbols[id];
				TypeDecl part = d == null ? null : d.SourceGraph as TypeDecl;
				if (part == null || part is DelegateDecl || part.Definition != (IDefinition)d)
					continue;
				d.computeFullName();
				string key = part.GetType().Name + ":" + d.FullName;
				TypeDecl first;
				if (!firstParts.TryGetValue(key, out first))
				{
					firstParts[key] = part;
					continue;
				}
				if (first == part)
					continue;
				foreach (MemberDecl member in new List<MemberDecl>(part.Members))
				{
					first.Members.Add(member);
					member._father = first;
				}
				part.Members.Clear();
				for (int i = 0; i < part.BaseTypes.Count; i++)
					first.BaseTypes.Add(part.BaseTypes[i]);
				if (part.Scope != null && first.Scope != null && part.Scope != first.Scope)
				{
					foreach (DictionaryEntry entry in part.Scope.DefinitionTable)
					{
						if (!first.Scope.DefinitionTable.ContainsKey(entry.Key))
							first.Scope.DefinitionTable.Add(entry.Key, entry.Value);
					}
				}
			}
		}
	}
}
