/*
 * Orders SourceFile values for sorting. When the two values are Equal, their File_Content decides
 * the order; otherwise their File_Name does, each compared with CompareTo.
 */
using Belvelio.DataTypes;
using System;
using System.Collections.Generic;

namespace Belvelio.DataActions
{
    public class SourceFileComparer : IComparer<SourceFile>
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #region IComparer<SourceFile> Members
        public int Compare(SourceFile x, SourceFile y)
        {
            if (x.Equals(y))
                return x.File_Content.CompareTo(y.File_Content);
            else
                return x.File_Name.CompareTo(y.File_Name);
        }
        #endregion

    }
}
