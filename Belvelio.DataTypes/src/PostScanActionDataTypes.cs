/*
 * Defines pivot-table holders and the post-scan action types. PostScanActionCollection wraps an
 * array of PostScanAction and enumerates it even when the array is unset. PostScanAction marks its
 * Status as Updated on every property assignment, lets its Id be set only once, and takes an
 * ordinal from a process-wide counter when constructed.
 */
namespace Belvelio.DataTypes
{
	using System;
	using Belvelio.DataTypes;
	using System.Collections;
	using System.Xml.Serialization;
	using System.Runtime.Serialization;
	using System.Linq;
	using System.Collections.Generic;

//	using Belvelio.Types.CommonUtils;
	
	public class CxPivotColumn
	{
		public string Name { get; set; }

		public string DataTypeName { get; set; }

		public string DisplayName { get; set; }
	}

	/// <summary>
	/// These pivot classes are plain holders; nothing here ties a row's Data length to the number
	/// of columns.
	/// </summary>
	public class CxPivotRow
	{
		public object[] Data;
	}

	public class CxPivotTable
	{
		public CxPivotColumn[] Columns { get; set; }

		public CxPivotRow[] Rows { get; set; }
	}

	#region PostScanActionCollection

	[XmlRoot(Namespace = "http://DT", IsNullable = false)]
    [DataContract]
	public class PostScanActionCollection : GeneralData, IEnumerable<PostScanAction>
	{
		private PostScanAction[] _postScanAction_Array;

		public PostScanActionCollection()
		{ }

        [XmlElement(ElementName = "PostScanAction_Array", IsNullable = false)]
        [DataMember]
		public PostScanAction[] PostScanAction_Array
		{
			get { return _postScanAction_Array; }
			// Assigning the array, even the same one, marks the collection Updated.
			set { _postScanAction_Array = value; Status = DataStatus.Updated; }
		}

		/// <summary>
		/// Casts each action to GeneralData so the base helper can dump the children under the
		/// label "PostScanAction".
		/// </summary>
		public override string GetContent()
		{
			return "PostScanActionCollection" + GetChildrenContent(this.Cast<GeneralData>(), "PostScanAction");
		}

		#region IEnumerable<PostScanAction> Members

		/// <summary>
		/// With no array set, returns NullEnumerator&lt;PostScanAction&gt;.Instance instead of
		/// dereferencing null, so foreach on a fresh collection does not throw.
		/// </summary>
		public IEnumerator<PostScanAction> GetEnumerator()
		{
			return _postScanAction_Array != null ? _postScanAction_Array.AsEnumerable().GetEnumerator() : NullEnumerator<PostScanAction>.Instance;
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _postScanAction_Array != null ? _postScanAction_Array.GetEnumerator() : NullEnumerator<PostScanAction>.Instance;
		}

		#endregion
	}

	#endregion

	#region PostScanAction. Single scan aciton object

	[XmlRoot(Namespace = "http://DT", IsNullable = false)]
    [DataContract]
    public class PostScanAction : GeneralData
    {
		public const string XMLOutput = "<XML_output>";
		public const string EXCEL_Output = "<Excel_output>";

		/// <summary>
		/// Starts at 0 and is incremented by every constructor call in the process, so it increases
		/// across instances rather than per collection.
		/// </summary>
		static int listIndex = 0; // this counter is shared in the whole process life to replace _id in sorted lists

		/// <summary>
		/// ListIndex takes the counter's current value before it is incremented: the first instance
		/// gets 0, the next 1. A later assignment, for example from deserialization, overwrites it.
		/// </summary>
		public PostScanAction()
		{
			ListIndex = listIndex++;
		}

		[DataMember]
		public int ListIndex { get; set; }

		[XmlElement(ElementName = "Id", IsNullable = false)]
		public long Id
		{
			get { return _id; }
			set 
            {
                // The Id can be set once, to a positive value; zero while unset is ignored, and a
                // negative or second assignment throws, including when the value is unchanged.
                if (value > 0 && _id == 0)
                {
                    _id = value;
                    Status = DataStatus.Updated;
                }
                else if (value == 0 && _id == 0)
                {
                    return;
                }
                else
                {
                    throw new Exception("Cannot update Id");
                }
            }
		}

		/// <summary>
		/// The data-contract serializer reads and writes this field directly, so values loaded that
		/// way do not go through the set-once check in Id and do not mark the object Updated.
		/// </summary>
		[DataMember]
		long _id;

		[XmlElement(ElementName = "TaskId", IsNullable = false)]
		[DataMember]
		public long TaskId
		{
			get { return _taskId; }
			// Like the other setters here, marks the object Updated on every assignment, even when
			// the value is unchanged.
			set { _taskId = value; Status = DataStatus.Updated; }
		}

		long _taskId;

		[DataMember]
		[XmlElement(ElementName = "Data", IsNullable = false)]
		public string Data
		{
			get { return _data; }
			set { _data = value; Status = DataStatus.Updated; }
		}

		string _data;

		[XmlElement(ElementName = "Condition", IsNullable = false)]
		[DataMember]
		public ActionConditionType Condition
		{
			get { return _condition; }
			set { _condition = value; Status = DataStatus.Updated; }
		}

		/// <summary>
		/// New actions default to the ScanSuccess condition until Condition is assigned.
		/// </summary>
		ActionConditionType _condition = ActionConditionType.ScanSuccess;

		[DataMember]
		[XmlElement(ElementName = "Action", IsNullable = false)]
		public ActionType Action
		{
			get { return _action; }
			set { _action = value; Status = DataStatus.Updated; }
		}

		ActionType _action;

		/// <summary>
		/// Dumps Id, Data, Condition, Action and TaskId under a "PostScanAction" label; ListIndex
		/// is not included.
		/// </summary>
		public override string GetContent()
		{
			return GetContent("PostScanAction", GetContent("Id", Id),
												  GetContent("Data", Data),
												  GetContent("Condition", Condition),
				                                  GetContent("Action", Action),
												  GetContent("TaskId", TaskId)
				);
		}
	}

	#endregion
	
}
