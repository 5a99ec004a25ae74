/*
 * Appends a Status to a StatusCollection's Status_Array, growing the array by one slot per call
 * and creating a one-slot array when it is null. The method logs debug messages on entry and exit,
 * and on failure it logs the error and rethrows it wrapped.
 */
using Belvelio.SolviNix;
using Belvelio.DataTypes;
using System;
using System.Xml.Serialization;

namespace Belvelio.DataActions
{
    public class StatusActions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Status AddStatus(StatusCollection pStatusActions, Status pStatus)
        {
            Status val = new Status();
            try
            {
                CxLogger.LogDebugMessage("TaskActions.AddStatus.Entrance", pStatusActions, pStatus);
                // With two existing statuses the new array has length three, the old pair is
                // copied to indexes 0 and 1, and pStatus is stored at index 2 and returned as the
                // same instance.
                if (pStatusActions.Status_Array == null)
                    pStatusActions.Status_Array = new Status[1];
                else
                {
                    Status[] array = (Status[]) pStatusActions.Status_Array.Clone();
                    pStatusActions.Status_Array = new Status[array.Length + 1];
                    Array.Copy(array, pStatusActions.Status_Array, array.Length);
                }
                pStatusActions.Status_Array[pStatusActions.Status_Array.Length - 1] = pStatus;
                val = pStatusActions.Status_Array[pStatusActions.Status_Array.Length - 1];
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("TaskActions.AddStatus", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("TaskActions.AddStatus.Exit", val);
            }
            return val;
        }
    }
}
