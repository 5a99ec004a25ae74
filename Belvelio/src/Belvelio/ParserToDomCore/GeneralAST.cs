using System;
using System.Collections;
using GARVILIO.CSharp.SymbolTable;

namespace Belvelio.ParserToDom
{
	/// <summary>
	/// Every definition of a run by id (ids come from GeneralAST.defCount); an absent id reads null.
	/// </summary>
	[Serializable]
	public class SymbolsById : Hashtable
	{
		public new Definition this[object id]
		{
			get { return (Definition)base[id]; }
			set { base[id] = value; }
		}
	}

	/// <summary>
	/// The tables all languages share while a solution is turned into the DOM and resolved: the
	/// definitions by id and by name, the global scope and the id counter.
	/// </summary>
	public class GeneralAST
	{
		public static SymbolsById AllSymbols = new SymbolsById();
		/// <summary>Symbol name to the ArrayList of the ids registered under it.</summary>
		public static Hashtable AllSymbolsIDByFirstName = new Hashtable();
		public static Hashtable GlobalSymbols = new Hashtable();
		public static AssemblyScope GlobalScope;
		/// <summary>Next free definition id; ids start at 1 so that 1..AllSymbols.Count spans them.</summary>
		public static int defCount = 1;
		public static bool firstLoad = true;

		/// <summary>
		/// Registers a definition (of a declaration or of a reference) under its id and lists the id
		/// under the definition's name, where the resolve passes look for same-named symbols.
		/// </summary>
		public static void AddSymbol(int id, IDefinition definition)
		{
			Definition d = definition as Definition;
			AllSymbols[id] = d;
			if (d == null || d.Name == null)
				return;
			ArrayList ids = (ArrayList)AllSymbolsIDByFirstName[d.Name];
			if (ids == null)
			{
				ids = new ArrayList();
				AllSymbolsIDByFirstName[d.Name] = ids;
			}
			if (!ids.Contains(id))
				ids.Add(id);
		}
	}
}
