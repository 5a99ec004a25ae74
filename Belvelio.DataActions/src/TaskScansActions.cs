/*
 * Appends a scan to a scan collection by replacing TaskScan_Array with a copy one slot longer
 * whose last slot holds the new scan.
 */
using System;
using Belvelio.DataTypes;
using Belvelio.SolviNix;

namespace Belvelio.DataActions
{
    public class TaskScansActions
    {
        #region AddTaskScan

        /// <summary>
        /// Returns the scan passed in, and a null array starts a one-element array. The debug and
        /// error labels read ProjectVersionAction.AddProjectVersion, so that is the text to look
        /// for in logs from this method.
        /// </summary>
        public static TaskScan AddTaskScan(TaskScanCollection pTaskScanCollection, TaskScan pTaskScan)
        {
            TaskScan ret = new TaskScan();

            try
            {
                CxLogger.LogDebugMessage("ProjectVersionAction.AddProjectVersion.Entrance", pTaskScanCollection, pTaskScan);

                if (pTaskScanCollection.TaskScan_Array == null)
                    pTaskScanCollection.TaskScan_Array = new TaskScan[1];
                else
                {
                    TaskScan[] tempTaskScan = (TaskScan[])pTaskScanCollection.TaskScan_Array.Clone();
                    pTaskScanCollection.TaskScan_Array = new TaskScan[tempTaskScan.Length + 1];
                    Array.Copy(tempTaskScan, pTaskScanCollection.TaskScan_Array, tempTaskScan.Length);
                }
                pTaskScanCollection.TaskScan_Array[pTaskScanCollection.TaskScan_Array.Length - 1] = pTaskScan;
                ret = pTaskScanCollection.TaskScan_Array[pTaskScanCollection.TaskScan_Array.Length - 1];
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("ProjectVersionAction.AddProjectVersion", ex);
            }
            finally
            {
                // If the append fails, the exit message logs the placeholder TaskScan created at
                // the start.
                CxLogger.LogDebugMessage("ProjectVersionAction.AddProjectVersion.Exit", ret);
            }
            return ret;
        }
        #endregion
    }
}
