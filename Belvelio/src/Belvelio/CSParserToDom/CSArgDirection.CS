namespace Belvelio.CSParserToDom
{
    using Belvelio.ParserToDom;
    using antlr;
    using System;

	/// <summary>
	/// Summary description for CSArgDirection.
	/// </summary>
	public class CSArgDirection : CSAST, IArgDirection, IAST
	{
		/// <summary>
		/// 
		/// </summary>
		/// <param name="tok"></param>
		public CSArgDirection(BaseAST tok) : base(tok)
		{
		}

		/// <summary>
		/// This method can not be used in this class.
		/// </summary>
		/// <param name="father"></param>
		/// <returns></returns>
		public override Belvelio.Dom.IGraph GetGraph(Belvelio.Dom.CSharpGraph father)
		{
			throw new System.MethodAccessException("Code should never call GetGraph() on ArgDirection");
		}
	}
}
