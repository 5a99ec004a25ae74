/*
 * Provides the three step rules used to advance a task's scheduled time: add a day, move to the
 * next flagged weekday, or stay put. The daily and one-time rules keep no state and are shared
 * through single instances built in static constructors. The weekly rule is built per task.
 */
#region Using

using System;
using Belvelio.DataTypes;

#endregion


namespace Belvelio.DataActions
{
    internal class TaskDailyScheduler : ITaskScheduler
    {
        #region member

        private static TaskDailyScheduler _instance;

        #endregion

        #region static readonly

        internal static TaskDailyScheduler Instance
        {
            get { return _instance; }
        }

        #endregion

        #region static ctor

        static TaskDailyScheduler()
        {
            _instance = new TaskDailyScheduler();
        }

        #endregion

        public DateTime CalculateNext(DateTime tm)
        {
            return tm.AddDays(1);
        }
    }

    internal class TaskWeeklyScheduler : ITaskScheduler
    {
        #region member

        private bool[] _week;
        private bool _isScheduled;

        #endregion

        /// <summary>
        /// Takes the task's day flags; the task is scheduled when at least one day is flagged.
        /// </summary>
        internal TaskWeeklyScheduler(Task pTask)
        {
            // Order follows DayOfWeek, where Sunday is 0 and Saturday 6, so CalculateNext can
            // index by (int)tm.DayOfWeek.
            _week = new bool[] { pTask.Sunday, pTask.Monday, pTask.Tuesday, pTask.Wednesday, pTask.Thursday, pTask.Friday, pTask.Saturday };
            _isScheduled = Array.IndexOf(_week, true) >= 0;
        }

        /// <summary>
        /// Moves at least one day and keeps the time of day; with Monday and Thursday flagged,
        /// Monday 09:00 gives Thursday 09:00. With no day flagged, tm comes back unchanged, which
        /// also keeps the loop from running forever.
        /// </summary>
        public DateTime CalculateNext(DateTime tm)
        {
            if (_isScheduled)
            {
                // search next day specified in schedule
                do
                {
                    tm = tm.AddDays(1);
                } while (!_week[(int)tm.DayOfWeek]);
            }
            return tm;
        }
    }

    internal class TaskOneTimeScheduler : ITaskScheduler
    {
        #region member

        private static TaskOneTimeScheduler _instance;

        #endregion

        #region static readonly

        internal static TaskOneTimeScheduler Instance
        {
            get { return _instance; }
        }

        #endregion

        #region static ctor

        static TaskOneTimeScheduler()
        {
            _instance = new TaskOneTimeScheduler();
        }

        #endregion

        public DateTime CalculateNext(DateTime tm)
        {
            return tm;
        }
    }

}
