namespace Belvelio.CSParserToDom
{
    using Belvelio.ParserToDom;
    using antlr;
    using System;
    using Belvelio.Dom;

	/// <summary>
	/// Summary description for CSModifierAttributes.
	/// </summary>
	public class CSModifierAttributes : CSAST, IModifierAttributes, IAST
	{
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tok"></param>
        public CSModifierAttributes(BaseAST tok)
            : base(tok)
		{

		}

		/// <summary>
		/// This method can not be used in this clss
		/// </summary>
		/// <param name="father"></param>
		/// <returns></returns>
		public override IGraph GetGraph(CSharpGraph father)
		{
			throw new MethodAccessException("Code should never call GetGraph() on ModifierAttributes");
		}
	}
}
