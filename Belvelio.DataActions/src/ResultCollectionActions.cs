using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

using Belvelio.SolviNix;
using Belvelio.DataTypes;
using System.Xml.Schema;
//using Belvelio.DataTypes.XRef;

using FileSystemUtils;

namespace Belvelio.DataActions
{
    /// <summary>
    /// Supplies basic actions for handling ResultCollectionActions objects.
    /// </summary>
    public static class ResultCollectionActions
    {
        #region ResultCollection

        /// <summary>
        /// Gets the result collection from a file.
        /// </summary>
        /// <param name="pFileName">A file name.</param>
        /// <returns>A ResultCollection.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ResultCollection GetSimpleResultCollection(String pFileName)
        {
            // This empty collection is returned only on the loaded path; every failure path ends
            // in an exception.
            ResultCollection result = new ResultCollection();

            try
            {
                CxLogger.LogDebugMessage("ResultCollectionActions.GetSimpleResultCollection.Entrance", pFileName);

                // number of load attempts
                int maxEntrances = 3;
                // The counter is declared outside the loop so it can be inspected after the loop
                // ends: it is reset to 0 on success and ends at maxEntrances + 1 when every
                // attempt fails.
                int entrance;

                // retry code that is performed if the Xml can not be loaded yet
                for (entrance = 1; entrance <= maxEntrances; entrance++)
                {
                    // A file that is missing is not treated as an error. The attempt simply
                    // counts, with no sleep, so three missing checks happen almost back to back.
                    try
                    {
                        CxLogger.LogDebugMessage("File Name of Result XML is: " + pFileName);

                        if (File.Exists(pFileName))
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(ResultCollection));
                            // Setting XmlResolver to null stops the reader from fetching external
                            // DTDs or entities while it parses.
                            XmlTextReader inputStream = new XmlTextReader(pFileName);
                            inputStream.XmlResolver = null;


                            result = serializer.Deserialize(inputStream) as ResultCollection;
                            // If Deserialize throws, this Close is skipped and the reader is left
                            // open while the next attempt runs.
                            inputStream.Close();

                            // loaded!
                            entrance = 0;
                            // Breaking out of the loop skips the increment, so entrance stays 0
                            // and the error check below is passed.
                            break;
                        }

                    }
                    catch
                    {
                        // Exceptions from reading or parsing are swallowed, and the attempt is
                        // retried after a short 50 ms pause.
                        Thread.Sleep(50);
                    }
                }
                if (entrance > maxEntrances)
                {
                    // This exception is thrown inside the outer try, so it reaches the caller
                    // wrapped a second time.
                    throw new Exception("ResultCollectionActions.GetSimpleResultCollection", new Exception("The required result cannot be found"));
                }
            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
                // Callers receive a wrapped exception and never a partial or null collection.
                throw new Exception("ResultCollectionActions.GetSimpleResultCollection", e);
            }
            finally
            {
                CxLogger.LogDebugMessage("ResultCollectionActions.GetSimpleResultCollection.Exit", result);
            }
            return result;
        }

        /// <summary>
        /// The collection is written to a .tmp file first and then moved into place, so a failed
        /// write does not leave the target half-written. Up to 10 attempts are made, 1 s apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SaveSimpleResultCollection(ResultCollection pSResultCollection, String pFileName)
        {
            // returned value;
            bool result = false;
            try
            {
                CxLogger.LogDebugMessage("ResultCollectionActions.SaveSimpleResultCollection.Entrance", pFileName);

                // store result attemps
                int storeAttemps = 0;
                // set when an attempt completes the save
                bool saved = false;

                // In order to reduce colisions and file cannot be access exceptions
                // implementing a store result try catch mechanism
                while (10 > storeAttemps)
                {
                    // Each failed attempt deletes and rewrites the .tmp file, so leftovers from an
                    // earlier attempt never reach the target.
                    try
                    {
                        // increase counter
                        storeAttemps++;

                        //---- check that target directory exists ----
                        if (!Directory.Exists(Path.GetDirectoryName(pFileName)))
                        {
                            // create the directory
                            FileUtils.CreateDirectory(Path.GetDirectoryName(pFileName));
                        }


                        //---- first save the file as temporary ----
                        // Delete temp file file
                        if (File.Exists(pFileName + ".tmp"))
                        {
                            // delete 
                            File.Delete(pFileName + ".tmp");
                        }

                        // store results in temporary file
                        XmlSerializer serializer = new XmlSerializer(typeof(ResultCollection));

                        // The writer encodes as UTF-8, so the file declares and stores UTF-8,
                        // unlike the engine settings file.
                        using (XmlTextWriter writer = new XmlTextWriter(pFileName + ".tmp", Encoding.UTF8))
                        {
                            serializer.Serialize(writer, pSResultCollection);
                            // The using block already closes the writer; this explicit Close call
                            // is redundant.
                            writer.Close();
                        }
                        
                        // check that target file does not exist
                        if (File.Exists(pFileName))
                        {
                            // delete target file
                            File.Delete(pFileName);
                        }

                        // change name to the new
                        File.Move(pFileName + ".tmp", pFileName);

                        // break from statement
                        saved = true;
                        break;
                    }
                    catch (Exception e1)
                    {
                        // The error is logged and the loop continues; nothing is rethrown from
                        // inside it.
                        CxLogger.LogError(e1);
                        // wait for current file operations to finish
                        Thread.Sleep(1000);
                    }
                }
                // This is reached after the loop even if all 10 attempts failed, so the result
                // reflects whether an attempt completed the save.
                result = saved;
            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
                // Failures outside the retry loop return false instead of throwing, unlike the
                // load method.
                result = false;
            }
            finally
            {
                CxLogger.LogDebugMessage("ResultCollectionActions.SaveSimpleResultCollection.Exit", result);
            }
            return result;
        }
        #endregion

        #region Result Handling

        /// <summary>
        /// Fixes the new results in a Result Collection by setting the correct path ids.
        /// </summary>
        /// <param name="newRes">The new results.</param>
        /// <param name="nextPathId">The next path id to use.</param>
        /// <returns>A result collection.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ResultCollection FixNewResults(ResultCollection newRes, long nextPathId)
        {
            // returned value
            ResultCollection result;

            #region FixNewResults

            // set new data
            result = newRes;
            // result and newRes are the same object, so these five assignments copy each field
            // onto itself.
            result.Id = newRes.Id;
            result.SourceId = newRes.SourceId;
            result.ProjectId = newRes.ProjectId;
            result.RunId = newRes.RunId;
            result.TaskId = newRes.TaskId;

            // set status for new results
            SetStatus(newRes, DataStatus.STATUS_NEW);

            // set status (after the line above, which also sets result, the same object)
            result.Status = DataStatus.STATUS_CHANGED;

            //---- Assign new path ids ----
            if (newRes.ResultsPerQuery_Array != null)
            {
                // Path ids are assigned in array order, starting at nextPathId. For example,
                // starting at 100 with two queries of 2 and 3 paths gives ids 100–104. The next
                // free id is not returned, so callers must count paths themselves.
                foreach (ResultsPerQuery resPerQuery in newRes.ResultsPerQuery_Array)
                {
                    if (resPerQuery.Path_Results_Array != null)
                    {
                        foreach (PathResults pathRes in resPerQuery.Path_Results_Array)
                        {
                            // assign new path id
                            pathRes.Path_Id = nextPathId++;

                            // update the path id of all node results
                            if (pathRes.Node_Array != null)
                            {
                                foreach (NodeResults nodeRes in pathRes.Node_Array)
                                {
                                    // Every node gets the same Path_Id as its path, which keeps
                                    // node rows linked to their renumbered path.
                                    nodeRes.Path_Id = pathRes.Path_Id;
                                }
                            }
                        }
                    }
                }
            }

            #endregion

            return result;
        }

        /// <summary>
        /// Fixes the new before it updates the old results.
        /// </summary>
        /// <param name="oldRes">The old results.</param>
        /// <param name="newRes">The new results.</param>
        /// <param name="nextPathId">The path id.</param>
        /// <returns>A result collection.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ResultCollection AddNewResultsToOldResults(ResultCollection oldRes, ResultCollection newRes, long nextPathId)
        {
            // returned value
            ResultCollection result;

            #region AddNewResultsToOldResults

            // set new data
            result = oldRes;
            // result is oldRes, so this changes the old collection in place, replacing its
            // identifiers with the new run's.
            result.Id = newRes.Id;
            result.SourceId = newRes.SourceId;
            result.ProjectId = newRes.ProjectId;
            result.RunId = newRes.RunId;
            result.TaskId = newRes.TaskId;

            // set status for old results
            SetStatus(oldRes, DataStatus.STATUS_NOT_EXIST);

            // set status (after the line above, which also sets result, the same object)
            result.Status = DataStatus.STATUS_CHANGED;

            // set status for new results
            SetStatus(newRes, DataStatus.STATUS_NEW);

            //---- Assign new path ids ----
            if (newRes.ResultsPerQuery_Array != null)
            {
                // Renumbering must happen before merging, so the merged query objects carry the
                // new ids.
                foreach (ResultsPerQuery resPerQuery in newRes.ResultsPerQuery_Array)
                {
                    if (resPerQuery.Path_Results_Array != null)
                    {
                        foreach (PathResults pathRes in resPerQuery.Path_Results_Array)
                        {
                            // assign new path id
                            pathRes.Path_Id = nextPathId++;

                            // update the path id of all node results
                            if (pathRes.Node_Array != null)
                            {
                                foreach (NodeResults nodeRes in pathRes.Node_Array)
                                {
                                    nodeRes.Path_Id = pathRes.Path_Id;
                                }
                            }
                        }
                    }
                }
            }

            // Old entries are marked NOT_EXIST first and new ones NEW, so after the merge each
            // query's status tells which run it came from.
            if (newRes.ResultsPerQuery_Array != null)
            {
                foreach (ResultsPerQuery queryRes in newRes.ResultsPerQuery_Array)
                {
                    // Queries are appended one by one, so growing the array costs a full copy per
                    // query, which is quadratic in the number of queries.
                    result = AddQueryResults(result, queryRes);
                }
            }

            #endregion

            return result;
        }

        /// <summary>
        /// Adds a query results.
        /// </summary>
        /// <param name="pResultCollection">A result collection.</param>
        /// <param name="pQueryResult">A query result.</param>
        /// <returns>A result collection.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ResultCollection AddQueryResults(ResultCollection pResultCollection, ResultsPerQuery pQueryResult)
        {
            // The empty collection is discarded on success. On failure the method throws, so this
            // placeholder is never returned.
            ResultCollection result = new ResultCollection();

            try
            {
                if (pResultCollection.ResultsPerQuery_Array == null)
                {
                    // no array - create one
                    pResultCollection.ResultsPerQuery_Array = new ResultsPerQuery[1];
                }
                else
                {
                    // clone array
                    ResultsPerQuery[] tempArray = (ResultsPerQuery[])pResultCollection.ResultsPerQuery_Array.Clone();

                    // enlarge the array by one
                    pResultCollection.ResultsPerQuery_Array = new ResultsPerQuery[tempArray.Length + 1];
                    // The array is replaced rather than resized in place, so anyone holding the
                    // old array does not see the appended item.
                    Array.Copy(tempArray, pResultCollection.ResultsPerQuery_Array, tempArray.Length);
                }

                // A null query is stored as it is, and later walks such as SetStatus would then
                // fail on it.
                pResultCollection.ResultsPerQuery_Array[pResultCollection.ResultsPerQuery_Array.Length - 1] = pQueryResult;

                result = pResultCollection;

            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
                throw new Exception("ResultCollectionActions.AddQueryResults", e);
            }
            return result;
        }

        /// <summary>
        /// Adds a result path.
        /// </summary>
        /// <param name="pQueryResult">A query result.</param>
        /// <param name="pPath">A path.</param>
        /// <returns>A query result.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ResultsPerQuery AddResultPath(ResultsPerQuery pQueryResult, PathResults pPath)
        {
            ResultsPerQuery result = new ResultsPerQuery();

            try
            {
                if (pQueryResult.Path_Results_Array == null)
                {
                    // no array - create one
                    pQueryResult.Path_Results_Array = new PathResults[1];
                }
                else
                {
                    // clone array
                    PathResults[] tempArray = (PathResults[])pQueryResult.Path_Results_Array.Clone();

                    // enlarge the array by one
                    pQueryResult.Path_Results_Array = new PathResults[tempArray.Length + 1];
                    Array.Copy(tempArray, pQueryResult.Path_Results_Array, tempArray.Length);
                }

                // The path is appended with its existing Path_Id, without any renumbering.
                pQueryResult.Path_Results_Array[pQueryResult.Path_Results_Array.Length - 1] = pPath;

                result = pQueryResult;

            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
                throw new Exception("ResultCollectionActions.AddResult", e);
            }
            return result;

        }

        /// <summary>
        /// Adds a node.
        /// </summary>
        /// <param name="pSPathResult">A SimplePathResult.</param>
        /// <param name="pSPathNode">A SimplePathNode.</param>
        /// <returns>A SimplePathResult.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PathResults AddNode(PathResults pSPathResult, NodeResults pSPathNode)
        {
            PathResults result = new PathResults();

            try
            {
                if (pSPathResult.Node_Array == null)
                {
                    // no array - create one
                    pSPathResult.Node_Array = new NodeResults[1];
                }
                else
                {
                    // clone array
                    NodeResults[] tempArray = (NodeResults[])pSPathResult.Node_Array.Clone();

                    // enlarge the array by one
                    pSPathResult.Node_Array = new NodeResults[tempArray.Length + 1];
                    Array.Copy(tempArray, pSPathResult.Node_Array, tempArray.Length);
                }

                // The node keeps its own Path_Id; it is not aligned with the path here.
                pSPathResult.Node_Array[pSPathResult.Node_Array.Length - 1] = pSPathNode;

                result = pSPathResult;

            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
                throw new Exception("ResultCollectionActions.AddNode", e);
            }
            return result;
        }

        /// <summary>
        /// Sets the data status.
        /// </summary>
        /// <param name="pResultCollection">A result collection.</param>
        /// <param name="pDataStatus">A data status.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetStatus(ResultCollection pResultCollection, DataStatus pDataStatus)
        {
            // The walk goes top-down, and the collection's own status is set even when there are
            // no queries.
            if (pResultCollection.ResultsPerQuery_Array != null)
            {
                foreach (ResultsPerQuery queryRes in pResultCollection.ResultsPerQuery_Array)
                {
                    if (queryRes.Path_Results_Array != null)
                    {
                        foreach (PathResults pathRes in queryRes.Path_Results_Array)
                        {
                            if (pathRes.Node_Array != null)
                            {
                                foreach (NodeResults nodeRes in pathRes.Node_Array)
                                {
                                    nodeRes.Status = pDataStatus;
                                }
                            }
                            pathRes.Status = pDataStatus;
                        }
                        // A query's status is updated only when it has a path array, so a query
                        // without paths keeps its old Query status.
                        if (queryRes.Query != null)
                        {
                            queryRes.Query.Status = pDataStatus;
                        }
                    }
                    queryRes.Status = pDataStatus;
                }
            }
            pResultCollection.Status = pDataStatus;
        }
        #endregion
    }
}
