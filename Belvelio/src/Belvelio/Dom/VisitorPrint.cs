using Belvelio.Dom;
using GARVILIO.CSharp.SymbolTable;
using GARVILIO.CSharp.Parse.VB;
using QWhale.Common;
using QWhale.Syntax.Parsers;
using CxGeneral;

namespace Belvelio.Dom
{
	///<summary>
	///Visits the CST tree and reads the definition of each declaration
	/// </summary>
	public class VisitorPrint : VisitorBase
	{
		public VisitorPrint()
		{                        
		}

		public override void VisitCallback()
		{
			// Property visits are skipped; only the element itself is handled.
			if( PropertyInfo != null )
				return;
			
			CSharpGraph obj = (CSharpGraph)BaseElement;


			// Compile units stop here; only declarations read their definition.
			if (obj is CompileUnit)
			{
				return;
			}
			else if (obj is IDeclaration)
			{
				IDeclaration decl = (IDeclaration)obj;
				IDefinition def = decl.Definition;
			}
		}
	}
}
