/*
 * Edits in-memory query collections, which hold groups that in turn hold queries, by replacing
 * their arrays rather than resizing them. Groups and queries are appended one at a time, and each
 * append allocates an array one slot longer and copies the old entries across. Merge builds a new
 * collection holding the groups of two inputs in order. The status, deleted-item and preset
 * helpers walk the same group-then-query nesting and skip any null array. Errors in the append and
 * merge paths are logged through CxLogger and rethrown wrapped in an Exception whose message names
 * the method.
 */
#region using

using System;
using System.Linq;
using Belvelio.SolviNix;
using Belvelio.DataTypes;

#endregion

namespace Belvelio.DataActions
{
    public static class QueryEnvironmentActions
    {
        #region RemoveDeletedItems

        /// <summary>
        /// Drops groups marked Deleted and, within each kept group, queries marked Deleted; the
        /// collection passed in is changed and returned rather than copied, and a null Group_Array
        /// leaves it untouched.
        /// </summary>
        public static QueryCollection RemoveDeletedItems(QueryCollection original)
        {
            if (original.Group_Array != null)
                original.Group_Array =
                    original.Where(gr => gr.Status != DataStatus.Deleted).Select(gr => FilterGroup(gr)).ToArray();
            return original;
        }

        /// <summary>
        /// Keeps the same group object and only swaps its query array for one without deleted
        /// queries.
        /// </summary>
        private static SimpleQueryGroup FilterGroup(SimpleQueryGroup group)
        {
            if (group.Query_Array != null)
                group.Query_Array = group.Where(q => q.Status != DataStatus.Deleted).ToArray();
            return group;
        }

        #endregion

        #region Merge

        /// <summary>
        /// Either input may be null or have a null Group_Array, and is then skipped; groups are
        /// placed by reference, pColl1's first, with no duplicate check, so inputs of 2 and 3
        /// groups give a result of 5.
        /// </summary>
        public static QueryCollection Merge(QueryCollection pColl1, QueryCollection pColl2)
        {
            var ret = new QueryCollection();

            try
            {
                CxLogger.LogDebugMessage("QueryEnvironmentActions.Merge.Entrance", pColl1, pColl2);

                if ((pColl1 != null) && (pColl1.Group_Array != null))
                {
                    foreach (SimpleQueryGroup group in pColl1.Group_Array)
                    {
                        AddGroup(ret, group);
                    }
                }

                if ((pColl2 != null) && (pColl2.Group_Array != null))
                {
                    foreach (SimpleQueryGroup group in pColl2.Group_Array)
                    {
                        AddGroup(ret, group);
                    }
                }
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("QueryEnvironmentActions.Merge", ex);
            }
            finally
            {
                // Runs on success and failure alike, so on failure the exit message logs a partly
                // filled result before the wrapped exception escapes.
                CxLogger.LogDebugMessage("QueryEnvironmentActions.Merge.Exit", ret);
            }

            return ret;
        }

        #endregion

        #region AddGroup

        /// <summary>
        /// Returns pGroup itself after it lands in the last slot; for example, an array of 3
        /// becomes a new array of 4 with pGroup at index 3, so n appends copy about n²/2 references
        /// in all.
        /// </summary>
        public static SimpleQueryGroup AddGroup(QueryCollection pSQueryEnvironment, SimpleQueryGroup pGroup)
        {
            var ret = new SimpleQueryGroup();

            try
            {
                if (pSQueryEnvironment.Group_Array == null)
                    pSQueryEnvironment.Group_Array = new SimpleQueryGroup[1];
                else
                {
                    var tempgroup = (SimpleQueryGroup[]) pSQueryEnvironment.Group_Array.Clone();
                    pSQueryEnvironment.Group_Array = new SimpleQueryGroup[tempgroup.Length + 1];
                    Array.Copy(tempgroup, pSQueryEnvironment.Group_Array, tempgroup.Length);
                }
                pSQueryEnvironment.Group_Array[pSQueryEnvironment.Group_Array.Length - 1] = pGroup;
                ret = pSQueryEnvironment.Group_Array[pSQueryEnvironment.Group_Array.Length - 1];
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("QueryEnvironmentActions.AddGroup", ex);
            }

            return ret;
        }

        #endregion

        #region AddQuery

        /// <summary>
        /// Builds a query from the given fields and appends it through the other overload, which
        /// also copies the group's PackageId onto it; returns the query rather than the group.
        /// </summary>
        public static SimpleQuery AddQuery(SimpleQueryGroup pSQueryGroup, string pName, string pSource, bool pExecutable,
                                           long pCwe)
        {
            var ret = new SimpleQuery();

            try
            {
                ret.Name = pName;
                ret.Source = pSource;
                ret.IsExecutable = pExecutable;
                ret.Cwe = pCwe;
                AddQuery(pSQueryGroup, ret);
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("QueryEnvironmentActions.AddQuery1", ex);
            }

            return ret;
        }

        public static SimpleQueryGroup AddQuery(SimpleQueryGroup pSQueryGroup, SimpleQuery pSQuery)
        {
            var ret = new SimpleQueryGroup();

            try
            {
                if (pSQueryGroup.Query_Array == null)
                    pSQueryGroup.Query_Array = new SimpleQuery[1];
                else
                {
                    var tempquery = (SimpleQuery[]) pSQueryGroup.Query_Array.Clone();
                    pSQueryGroup.Query_Array = new SimpleQuery[tempquery.Length + 1];
                    Array.Copy(tempquery, pSQueryGroup.Query_Array, tempquery.Length);
                }
                pSQueryGroup.Query_Array[pSQueryGroup.Query_Array.Length - 1] = pSQuery;
                // Each appended query takes the PackageId of the group it joins, overwriting any
                // value it had.
                pSQuery.PackageId = pSQueryGroup.PackageId;
                ret = pSQueryGroup;
            }
            catch (Exception ex)
            {
                CxLogger.LogError(ex);
                throw new Exception("QueryEnvironmentActions.AddQuery2", ex);
            }

            return ret;
        }

        #endregion

        #region SetStatus

        /// <summary>
        /// Sets the status on every query, then on each group, then on the collection; groups with
        /// a null query array still get the status.
        /// </summary>
        public static void SetStatus(QueryCollection pQueryEnvironment, DataStatus pDataStatus)
        {
            if (pQueryEnvironment.Group_Array != null)
            {
                foreach (var group in pQueryEnvironment.Group_Array)
                {
                    if (group.Query_Array != null)
                    {
                        foreach (var query in group.Query_Array)
                        {
                            query.Status = pDataStatus;
                        }
                    }
                    group.Status = pDataStatus;
                }
            }
            pQueryEnvironment.Status = pDataStatus;
        }

        #endregion

        #region GetQueryEnvironmentFromPreset

        /// <summary>
        /// Sets WillBeExecuted on each query in the passed collection when the preset lists its
        /// QueryId and clears it otherwise; the marks stay on the input, while the returned
        /// QueryCollection is a new one.
        /// </summary>
        public static QueryCollection GetQueryEnvironmentFromPreset(QueryCollection pSimpleQueryEnvironment,
                                                                        Preset pPreset)
        {
            if (pSimpleQueryEnvironment.Group_Array != null)
            {
                foreach (var sGroup in pSimpleQueryEnvironment.Group_Array)
                {
                    if (sGroup.Query_Array == null)
                        continue;

                    foreach (var query in sGroup.Query_Array)
                    {
                        if (IsPresetContainsQuery(pPreset, query.QueryId))
                        {
                            query.WillBeExecuted = true;
                        }
                        else
                        {
                            query.WillBeExecuted = false;
                        }
                    }
                }
            }
            return new QueryCollection();
        }

        private static bool IsPresetContainsQuery(Preset pPreset, long pQueryId)
        {
            var ret = false;
            // A preset whose PresetQuery_Array is null makes Where throw ArgumentNullException;
            // with an empty array every query ends up unmarked.
            var count = pPreset.PresetQuery_Array.Where(p => p.QueryId == pQueryId).Count();
            if (count > 0)
                ret = true;
            return ret;
        }
        #endregion
    }
}
