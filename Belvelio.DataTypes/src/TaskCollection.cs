/*
 * Wraps arrays of Task and EngineConfiguration for XML transport and lets callers enumerate them
 * directly. A null array enumerates through NullEnumerator's shared instance instead of failing,
 * and GetContent builds on that same enumeration. Also declares a user's team list, the
 * ITaskScheduler contract and a WeekDay enum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public partial class TaskCollection : GeneralData, IEnumerable<Task>
    {
        /// <summary>
        /// Assigning the whole array, including from the XmlSerializer, marks the collection
        /// Updated. Changing an element inside the array does not.
        /// </summary>
        private Task[] _task_Array;

        [XmlElement(ElementName = "Task_Array", IsNullable = false)]
        public Task[] Task_Array { get { return _task_Array; } set { _task_Array = value; Status = DataStatus.Updated; } }

        public override string GetContent()
        {
            // Casts each Task from this collection's own enumerator to GeneralData and hands them,
            // with the child label "Task", to GeneralData's GetChildrenContent. The class name
            // goes in front of the result.
            return "TaskCollection" + GetChildrenContent(this.Cast<GeneralData>(), "Task");
        }

        public IEnumerator<Task> GetEnumerator()
        {
            // With no array this returns NullEnumerator's instance, so foreach and GetContent work
            // on an unset collection without a null dereference.
            if (Task_Array == null)
                return NullEnumerator<Task>.Instance;
            return Task_Array.AsEnumerable().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic form delegates here, so both views get the same null handling.
            return GetEnumerator();
        }
    }

    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public partial class EngineConfigurationCollection : GeneralData, IEnumerable<EngineConfiguration>
    {
        private EngineConfiguration[] _engineConfiguration_Array;

        [XmlElement(ElementName = "EngineConfiguration_Array", IsNullable = false)]
        public EngineConfiguration[] EngineConfiguration_Array { get { return _engineConfiguration_Array; } set { _engineConfiguration_Array = value; Status = DataStatus.Updated; } }

        public override string GetContent()
        {
            return "EngineConfigurationCollection" + GetChildrenContent(this.Cast<GeneralData>(), "EngineConfiguration");
        }

        public IEnumerator<EngineConfiguration> GetEnumerator()
        {
            if (EngineConfiguration_Array == null)
                return NullEnumerator<EngineConfiguration>.Instance;
            return EngineConfiguration_Array.AsEnumerable().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The teams of a user.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public partial class UserTeamsCollection : GeneralData
    {
        [XmlElement(ElementName = "Teams", IsNullable = false)]
        public TeamEntity[] Teams { get; set; }
    }

    /// <summary>
    /// Computes the next run time of a scheduled task from the previous one.
    /// </summary>
    public interface ITaskScheduler
    {
        DateTime CalculateNext(DateTime tm);
    }

    /// <summary>
    /// Values run from Sunday = 0 to Saturday = 6, the same numbering as System.DayOfWeek, so a
    /// cast between the two keeps the day.
    /// </summary>
    public enum WeekDay
    {
        Sunday,
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday
    }
}
