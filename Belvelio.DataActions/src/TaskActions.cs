/*
 * Adds tasks to a task collection and moves a task's scheduled time forward. The append grows
 * Task_Array by one slot per call, copying the old entries, and logs entry and exit; the second
 * overload builds a New task and delegates to it. Rescheduling picks a scheduler from the task
 * type and steps the time forward until it passes the reference time.
 */
using System;
using Belvelio.DataTypes;
using Belvelio.SolviNix;

namespace Belvelio.DataActions
{
    public class TaskActions
    {

        #region AddTask

        public static Belvelio.DataTypes.Task AddTask(TaskCollection pTaskCollection, Belvelio.DataTypes.Task pTask)
        {
            Belvelio.DataTypes.Task ret = new Belvelio.DataTypes.Task();

            try
            {
                CxLogger.LogDebugMessage("TaskActions.AddTask.Entrance", pTaskCollection, pTask);

                if (pTaskCollection.Task_Array == null)
                    pTaskCollection.Task_Array = new Belvelio.DataTypes.Task[1];
                else
                {
                    Belvelio.DataTypes.Task[] tempTask = (Belvelio.DataTypes.Task[])pTaskCollection.Task_Array.Clone();
                    pTaskCollection.Task_Array = new Belvelio.DataTypes.Task[tempTask.Length + 1];
                    Array.Copy(tempTask, pTaskCollection.Task_Array, tempTask.Length);
                }
                pTaskCollection.Task_Array[pTaskCollection.Task_Array.Length - 1] = pTask;
                ret = pTaskCollection.Task_Array[pTaskCollection.Task_Array.Length - 1];
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("TaskActions.AddTask", ex);
            }
            finally
            {
                CxLogger.LogDebugMessage("TaskActions.AddTask.Exit", ret);
            }
            return ret;
        }

        public static Task AddTask(TaskCollection pTaskCollection, long pProjectId, Preset pPreset, EngineConfiguration pEngineConfiguration)
        {
            Task newTask = new Task()
                             {
                                 ProjectId = pProjectId,
                                 Preset = pPreset,
                                 EngineConfiguration = pEngineConfiguration,
                                 Status = DataStatus.New };
            AddTask(pTaskCollection,newTask);
            return newTask;
        }

        #endregion

        #region UpdateNextRunningTime

        /// <summary>
        /// Daily and one-time tasks use shared stateless instances; weekly tasks need a fresh
        /// instance because it holds that task's day flags. Any other type raises
        /// ApplicationException.
        /// </summary>
        private static ITaskScheduler GetScheduler(Task pTask)
        {
            switch (pTask.TaskType)
            {
                case TaskType.Daily:
                    return TaskDailyScheduler.Instance;
                case TaskType.Weekly:
                    return new TaskWeeklyScheduler(pTask);
                case TaskType.OneTimeOnly:
                    return TaskOneTimeScheduler.Instance;
                default:
                    throw new ApplicationException(string.Format("Unsupported scheduler type detected {0}", pTask.TaskType));
            }
        }

        public static Task UpdateNextRunningTime(Task pTask)
        {
            return UpdateNextRunningTime(pTask, DateTime.Now);
        }

        /// <summary>
        /// Always steps at least once, so a time already in the future still moves. For a daily
        /// task scheduled Mon 08:00 with currentRun Thu 12:00, the steps give Tue, Wed and Thu
        /// 08:00, then stop at Fri 08:00.
        /// </summary>
        public static Task UpdateNextRunningTime(Task pTask, DateTime currentRun)
        {
            var scheduler = GetScheduler(pTask);
            DateTime next = pTask.TimeScheduled;
            // A step that returns the original time ends the loop and leaves TimeScheduled
            // unchanged; the one-time scheduler does this, and so does a weekly task with no day
            // flags.
            do
            {
                next = scheduler.CalculateNext(next);
            }
            while (next <= currentRun && next != pTask.TimeScheduled);

            pTask.TimeScheduled = next;
            return pTask;


        }
        #endregion
    }
}
