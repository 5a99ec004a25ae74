/*
 * Holds the working-set and queue types shared between the web service, the client and the scan
 * queue. SimpleWorkingSet and its nested SessionWorkingSet grow their arrays one element at a time
 * as sessions and source ids are added. CxQueue keeps queue entries in two indexes that Add keeps
 * in step: one keyed by SchedulerId and one grouping entries by RunId. The static GetStatus folds
 * all entries of one run into a single Status, and GetActiveScans counts runs through it.
 */
namespace Belvelio.DataTypes
{
	using System;
	using System.Collections;
	using System.Text;
	using System.Xml.Serialization;
	using Belvelio.DataTypes.Messages;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using System.Linq;

	#region WS<->Client
	[XmlRoot(Namespace = "http://DT", IsNullable = false)]
	public class SimpleWorkingSet : GeneralData
	{
		/// <summary>
		/// Stays null until the first AddSession call, and serializes as an absent array until
		/// then.
		/// </summary>
		public SessionWorkingSet[] WorkingSetArray;

		/// <summary>
		/// Each call copies the array into a new one that is one slot longer, so n sessions cost n
		/// copies. The new session goes in the last slot and is returned so the caller can add
		/// sources to it. Session ids are not checked for duplicates.
		/// </summary>
		public SessionWorkingSet AddSession(string SessionId)
		{
			if (WorkingSetArray == null)
			{
				WorkingSetArray = new SessionWorkingSet[1];
			}
			else
			{
				SessionWorkingSet[] table = (SessionWorkingSet[])WorkingSetArray.Clone();
				WorkingSetArray = new SessionWorkingSet[table.Length + 1];
				Array.Copy(table, WorkingSetArray, table.Length);
			}

			WorkingSetArray[WorkingSetArray.Length - 1] = new SessionWorkingSet();
			WorkingSetArray[WorkingSetArray.Length - 1].SessionId = SessionId;

			return WorkingSetArray[WorkingSetArray.Length - 1];
		}

		public class SessionWorkingSet : GeneralData
		{
			public string SessionId = string.Empty;
			public string[] Sources;

			/// <summary>
			/// Appends in the same copy-and-grow way as AddSession, so Sources keeps insertion
			/// order and may hold duplicates.
			/// </summary>
			public void AddSource(string sourceId)
			{
				if (Sources == null)
				{
					Sources = new string[1];
				}
				else
				{
					string[] table = (string[])Sources.Clone();
					Sources = new string[table.Length + 1];
					Array.Copy(table, Sources, table.Length);
				}

				Sources[Sources.Length - 1] = sourceId;
			}
		}
	}
	#endregion

	#region CX Queue. Makes sinse for queue and bl
	[XmlRoot(Namespace = "http://DT", IsNullable = false)]
	[DataContract]
	public class CxQueue
	{
		/// <summary>
		/// Primary index keyed by each entry's SchedulerId. It is readonly and never null, so
		/// GetContent can read Count directly.
		/// </summary>
		readonly SortedList<string, QueueEntry> _queueEntryArray = new SortedList<string, QueueEntry>();

		private SortedList<string, QueueEntry> QueueEntryArray
		{
			get { return _queueEntryArray; }
		}

		/// <summary>
		/// Like most members here, any exception is rethrown wrapped in a new Exception whose
		/// message names the method, with the original kept as the inner exception.
		/// </summary>
		public bool ContainsKey(string pKey)
		{
			try
			{
				return QueueEntryArray.ContainsKey(pKey);
			}
			catch (Exception ex)
			{
				throw new Exception("CxQueue.ContainsKey", ex);
			}
		}

		/// <summary>
		/// StageMessage starts out as the same text as Details. The entry is stored under its
		/// SchedulerId, so adding an entry whose SchedulerId already exists replaces the stored one
		/// and moves it in the RunId index.
		/// </summary>
		public QueueEntry AddQueueEntry(long pId, string pSessionId, string pSourceId, string pRunId, long pProjectId, CurrentStatusEnum pCurrentStatus, RequestEnum pRequest, DateTime pTimeScheduled, DateTime pTimeFinished, DateTime pTimeQueued, DateTime pTimeBeginWorking, long pTicksScheduled, string pDetails, long pResultId, long pPresetId, long pConfigurationId, long pTaskId, string pProjectName, string pTaksName, bool pIsAudit, string pQuery, bool pIsActive, long pScanId, string Owner, bool isIncremental)
		{
			try
			{
				var newQueueEntry = new QueueEntry
				{
					CurrentStatus = pCurrentStatus,
					Id = pId,
					Request = pRequest,
					SessionId = pSessionId,
					TimeScheduled = pTimeScheduled,
					TimeQueued = pTimeQueued,
					TimeFinished = pTimeFinished,
					TimeBeginWorking = pTimeBeginWorking,
					TicksScheduled = pTicksScheduled,
					Details = pDetails,
					ProjectId = pProjectId,
					RunId = pRunId,
					ResultId = pResultId,
					SourceId = pSourceId,
					PresetId = pPresetId,
					StageMessage = pDetails,
					ConfigurationId = pConfigurationId,
					TaskId = pTaskId,
					ProjectName = pProjectName,
					TaskName = pTaksName,
					IsAudit = pIsAudit,
					Query = pQuery,
					OwningUser = Owner,
					ScanId = pScanId,
                    IsIncremental = isIncremental
				};

				Add(newQueueEntry.SchedulerId, newQueueEntry);

				return newQueueEntry;
			}
			catch (Exception ex)
			{
				throw new Exception("CxQueue.AddQueueEntry", ex);
			}
		}

		private void Add(string pKey, QueueEntry pQueueEntry)
		{
			try
			{
				// Also indexes the entry by RunId, so one run can hold several entries, e.g. one
				// per request; a replaced entry is taken out of its run list first.
				QueueEntry oldEntry;
				if (QueueEntryArray.TryGetValue(pKey, out oldEntry) && _runIdToQueueEntry.ContainsKey(oldEntry.RunId))
				{
					List<QueueEntry> oldList = _runIdToQueueEntry[oldEntry.RunId];
					oldList.Remove(oldEntry);
					if (oldList.Count == 0)
					{
						_runIdToQueueEntry.Remove(oldEntry.RunId);
					}
				}
				// The new entry is always appended to its run's list, creating the list on first
				// use. A same-run replacement ends up at the end of the list, because the old
				// entry was removed above.
				QueueEntryArray[pKey] = pQueueEntry;
				List<QueueEntry> pqList = new List<QueueEntry>();
				if (!_runIdToQueueEntry.ContainsKey(pQueueEntry.RunId))
				{
					pqList.Add(pQueueEntry);
					_runIdToQueueEntry.Add(pQueueEntry.RunId, pqList);
				}
				else
				{
					pqList = _runIdToQueueEntry[pQueueEntry.RunId];
					pqList.Add(pQueueEntry);
				}
			}
			catch (Exception ex)
			{
				throw new Exception("CxQueue.Add", ex);
			}
		}

		/// <summary>
		/// Returns the first entry of the run, in insertion order, whose Request matches. It never
		/// returns null: when nothing matches, the result is a fresh placeholder entry with
		/// OwningUser "N/A", so callers must check for that value rather than for null.
		/// </summary>
		public QueueEntry GetQueueByRunIdAndRequest(string pRunId, RequestEnum pRequest)
		{
			QueueEntry returnValue = new QueueEntry { OwningUser = "N/A" };

			if (_runIdToQueueEntry.ContainsKey(pRunId))
			{
				foreach (QueueEntry entry in _runIdToQueueEntry[pRunId])
				{
					if (entry.Request == pRequest)
					{
						returnValue = entry;
						break;
					}
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Counts at most one per run id. A run counts when its folded status is active, or else
		/// when its folded CurrentStatus is Working. Example: run A has one active entry and run B
		/// has none, but B's last entry is Working, so the result is 2.
		/// </summary>
		public int GetActiveScans()
		{
			int activeScans = 0;
			List<string> instancesChecked = new List<string>();
			Status status;
			foreach (KeyValuePair<string,List<QueueEntry>> kv in _runIdToQueueEntry)
			{
				status = GetStatus(kv.Key);
				if (status.IsActive && !instancesChecked.Contains(status.RunId))
				{
                    activeScans += 1;
					instancesChecked.Add(status.RunId);
				}
                else if (status.CurrentStatus == CurrentStatusEnum.Working)
                {
                    activeScans += 1;
                }
			}
			
			return activeScans;
		}

		/// <summary>
		/// Returns null for a run id with no entries in the index.
		/// </summary>
		public Status GetStatus(string pRunId)
		{
			try
			{
				if (_runIdToQueueEntry.ContainsKey(pRunId))
				{
					return GetStatus(_runIdToQueueEntry[pRunId]);
				}
				return null;
			}
			catch (Exception ex)
			{
				throw new Exception("CxQueue.GetStatus", ex);
			}
		}

		#region GetStatus
		/// <summary>
		/// Entries are visited in order, and the plain fields are copied on every pass, so the last
		/// entry visited wins. The first Failed, Canceled or Unknown entry ends the walk at once
		/// and returns a status describing that entry. On that early return, IsActive reflects only
		/// that entry, not the whole run.
		/// </summary>
		public static Status GetStatus(IEnumerable<QueueEntry> entryList)
		{
			Status newStatus = new Status();
			int queuedCounter = 0;
			int finishedEntriesCount = 0;
			int workingEntriesCount = 0;
			int taskCounter = 0; //needed in order to know if the task is still running even though there is a pre/post action that is active in the run id
			newStatus.IsQueued = false;
			string queuedMessage = "";
			string workingMessage = "";
			string finishedMessage = "";

			foreach (QueueEntry qe in entryList)
			{

				newStatus.ResultId = qe.ResultId;
				newStatus.ProjectId = qe.ProjectId;
				newStatus.SourceId = qe.SourceId;
				newStatus.TaskId = qe.TaskId;
				newStatus.TimeScheduled = qe.TimeScheduled;
				newStatus.RunId = qe.RunId;
				newStatus.IsAudit = qe.IsAudit;
				newStatus.IsActive = qe.IsActive;
				newStatus.TaskName = qe.TaskName;
				newStatus.ProjectName = qe.ProjectName;
				newStatus.CurrentStatus = qe.CurrentStatus;
				newStatus.OwningUser = qe.OwningUser;
				newStatus.TimeBeginWorking = qe.TimeBeginWorking;
				newStatus.LOC = qe.LOC;

				if (qe.SourceId != "")
				{
					newStatus.SourceId = qe.SourceId;
				}

				// A zero ScanId never overwrites one already taken from an earlier entry.
				if (qe.ScanId != 0)
				{
					newStatus.ScanId = qe.ScanId;
				}
				if (qe.IsActive)
				{
					taskCounter++;
				}
				
				switch (qe.CurrentStatus)
				{
					case CurrentStatusEnum.Queued:
						queuedCounter++;
						queuedMessage = qe.StageMessage;
						break;
					case CurrentStatusEnum.Finished:
						finishedMessage = qe.StageMessage;
						newStatus.TotalPercent = qe.FinishPercent;
						newStatus.CurrentStage = qe.CurrentStage;
						finishedEntriesCount++;
						break;
					case CurrentStatusEnum.Working:
						workingEntriesCount++;
						workingMessage = qe.StageMessage;
						newStatus.TotalPercent = qe.FinishPercent;
						newStatus.StageName = qe.StageName;
						newStatus.StageMessage = qe.StageMessage;
						newStatus.Details = qe.Details;
						newStatus.ElapsedTime = DateTime.Now - qe.TimeBeginWorking;
						newStatus.CurrentStagePercent = qe.CurrentStagePercent;
						newStatus.StepMessage = qe.StepMessage;
						newStatus.CurrentStage = qe.CurrentStage;
						break;
					// A failed or canceled run reports zero percent and stage 0 whatever earlier
					// entries reached.
					case CurrentStatusEnum.Failed:
						newStatus.IsErrorOccured = true;
						newStatus.StageMessage = qe.StageMessage;
						newStatus.Details = qe.Details;
						newStatus.IsRunning = false;
						newStatus.IsQueued = false;
						newStatus.IsFinished = false;
						newStatus.IsUnknown = false;
						newStatus.TotalPercent = 0;
						newStatus.CurrentStage = 0;
						newStatus.TimeFinished = qe.TimeFinished;
						return newStatus;
					case CurrentStatusEnum.Canceled:
						newStatus.IsErrorOccured = false;
						newStatus.StageMessage = qe.StageMessage;
						newStatus.Details = qe.Details;
						newStatus.IsRunning = false;
						newStatus.IsQueued = false;
						newStatus.IsFinished = false;
						newStatus.IsUnknown = false;
						newStatus.IsCanceled = true;
						newStatus.TotalPercent = 0;
						newStatus.CurrentStage = 0;
						newStatus.TimeFinished = qe.TimeFinished;
						return newStatus;
					case CurrentStatusEnum.Unknown:
						newStatus.IsUnknown = true;
						newStatus.IsErrorOccured = false;
						newStatus.StageMessage = qe.StageMessage;
						newStatus.Details = qe.Details;
						newStatus.IsRunning = false;
						newStatus.IsQueued = false;
						newStatus.IsFinished = false;
						newStatus.IsCanceled = false;
						newStatus.TotalPercent = 0;
						newStatus.CurrentStage = 0;
						return newStatus;
				}
				
				// Finished and Working entries set TotalPercent to their own value just above, so
				// this max only lifts it for Queued entries. Example: Working at 40 then Queued at
				// 10 gives 40, but Queued at 60 then Working at 30 gives 30.
				newStatus.TotalPercent = Math.Max(newStatus.TotalPercent, qe.FinishPercent);
				newStatus.CurrentStage = Math.Max(newStatus.CurrentStage, qe.CurrentStage);
				newStatus.TimeFinished = qe.TimeFinished;
			}

			newStatus.IsActive = taskCounter > 0;
			// Precedence is Working, then Queued, then all-Finished. An empty entry list satisfies
			// the all-Finished test because zero equals zero, so it reports finished at 100
			// percent. If none of the three holds, IsRunning, IsQueued and IsFinished are left at
			// their defaults.
			if (workingEntriesCount > 0)
			{
				newStatus.IsRunning = true;
				newStatus.IsQueued = false;
				newStatus.IsFinished = false;
				newStatus.StageMessage = workingMessage;
			}
			else if (queuedCounter > 0 && workingEntriesCount == 0)
			{
				newStatus.IsQueued = true;
				newStatus.IsRunning = false;
				newStatus.IsFinished = false;
				newStatus.StageMessage = queuedMessage;
			}
			else if (finishedEntriesCount == entryList.Count())
			{
				newStatus.IsFinished = true;
				newStatus.IsQueued = false;
				newStatus.IsRunning = false;
				newStatus.TotalPercent = 100;
				// int.MaxValue here marks the stage of a fully finished run.
				newStatus.CurrentStage = int.MaxValue;
				newStatus.StageMessage = finishedMessage;
			}

			return newStatus;
		}

		#endregion

		/// <summary>
		/// Returns the live list, not a copy. Changes made through it skip Add, so the RunId index
		/// is not updated.
		/// </summary>
		public SortedList<string, QueueEntry> GetOriginalQueueCollection()
		{
			return QueueEntryArray;
		}

		/// <summary>
		/// Holds the list's monitor and then this queue's while copying. The copy is shallow: the
		/// new list holds the same QueueEntry objects, so editing an entry still affects the queue.
		/// </summary>
		public SortedList<string, QueueEntry> GetClonedQueueCollection()
		{
			SortedList<string, QueueEntry> toReturn = new SortedList<string, QueueEntry>();
			try
			{
				lock(QueueEntryArray)
				{
					lock(this)
					{
						foreach(KeyValuePair<string, QueueEntry> kv in this.GetOriginalQueueCollection())
						{
							toReturn.Add(kv.Key, kv.Value);
						}
					}
				}
			}
			catch(Exception ex)
			{
				throw new Exception("CxQueue.GetClonedQueueCollection", ex);
			}
			return toReturn;
		}

		/// <summary>
		/// Secondary index from RunId to that run's entries, kept in step with the primary list by
		/// Add.
		/// </summary>
		private SortedList<string, List<QueueEntry>> _runIdToQueueEntry = new SortedList<string, List<QueueEntry>>();

		/// <summary>
		/// Assigning a new dictionary replaces the RunId index without touching the primary list,
		/// so the caller must supply one consistent with it.
		/// </summary>
		public SortedList<string, List<QueueEntry>> RunIdToQueueEntry
		{
			get { return _runIdToQueueEntry; }
			set { _runIdToQueueEntry = value; }
		}

		/// <summary>
		/// Lists the entries numbered from 1, in SchedulerId key order.
		/// </summary>
		public string GetContent()
		{
			StringBuilder queue = new StringBuilder();

			queue.Append("\r\nQueue length = " + _queueEntryArray.Count);
			if (_queueEntryArray != null)
			{
				int j = 1;
				foreach (KeyValuePair<string, QueueEntry> entry in 	_queueEntryArray)
				{
					QueueEntry qe = entry.Value;
					queue.Append("\r\nQueue entry # " + j);
					queue.Append("\r\n" + qe.GetContent());
					j++;
				}
			}
			queue.Append("\r\n");

			return queue.ToString();
		}

		/// <summary>
		/// Follows the same replace-by-SchedulerId rule as the longer overload.
		/// </summary>
		public void AddQueueEntry(QueueEntry qe)
		{
			Add(qe.SchedulerId, qe);
		}
	}
	#endregion
}
