/*
 * A PL/SQL preprocessor that keeps a text Data property, and whose PreProcessData step leaves the
 * input untouched.
 */
using CxGeneral;

using System.Runtime.CompilerServices;

namespace GARVILIO.CSharp.Parse.PLSQL
{
    public class PLSqlPreProcessor : PreProcessor
    {
        public static long dynamicCounter;

        [MethodImpl( MethodImplOptions.NoInlining )]
        public PLSqlPreProcessor()
            : base()
        { 
        }

		private string data;
		protected string Data
		{
			[MethodImpl( MethodImplOptions.NoInlining )]
			get { return this.data; }

			[MethodImpl( MethodImplOptions.NoInlining )]
			set { this.data = value; }
		}

        /// <summary>
        /// Empty body: preprocessing changes nothing, so the data goes through exactly as given.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override void PreProcessData()
        {
        }

    }
}
