/*
 * Holds a static RefreshQueue entry point whose body is empty, so a call returns at once.
 */
#region using

using System.Collections.Generic;
using Belvelio.DataTypes;

#endregion

namespace Belvelio.DataActions
{
    public class CxQueueActions
    {
        #region Refresh Queue

        public static void RefreshQueue()
        {
        }
        #endregion 
    }
}
