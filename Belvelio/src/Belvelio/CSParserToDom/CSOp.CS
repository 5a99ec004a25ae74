namespace Belvelio.CSParserToDom
{
    using Belvelio.ParserToDom;
    using antlr;
    using System;

	/// <summary>
	/// Summary description for Op.
	/// </summary>
	public class CSOp : CSAST, IOp, IAST
	{
		/// <summary>
		/// 
		/// </summary>
		/// <param name="tok"></param>
		public CSOp(BaseAST tok) : base(tok)
		{
		}

		/// <summary>
		/// This method can not be used in this class.
		/// </summary>
		/// <param name="father"></param>
		/// <returns></returns>
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on Op");
		}
	}
}
