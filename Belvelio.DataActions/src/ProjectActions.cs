using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using Belvelio.SolviNix;
using Belvelio.DataTypes;
using System.Xml.Schema;
//using Belvelio.DataTypes.XRef;

using FileSystemUtils;

namespace Belvelio.DataActions
{
    /// <summary>
    /// Supplies basic actions for handling Project objects.
    /// </summary>
    public class ProjectActions
    {
        #region ProjectActions

        /// <summary>
        /// Adds project to ProjectCollection in memeory.
        /// NOTE THAT THIS FUNCTION RETURNS A TEMPORARY REFERENCE. DO NOT USE THIS REFERENCE OUTSIDE A LIMITED SCOPE.
        /// </summary>
        /// <param name="pProjectCollection">
        /// A ProjectCollection in memory.
        /// </param>
        /// <param name="pProject">
        /// A Project.
        /// </param>
        /// <returns>
        /// an Project in memory.
        /// </returns>
        /// <remarks>
        /// Note!
        /// The Project returned is a pointer to the actual stored data but is NOT a pointer to the actual data inside the collection.
        /// Therefore updating the content of the result is forbidden.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Project AddProject(ProjectCollection pProjectCollection, Project pProject)
        {
            // The empty Project is only what the exit log shows if the append fails.
            Project result = new Project();

            try
            {
                CxLogger.LogDebugMessage("ProjectActions.AddProject.Entrance", pProjectCollection, pProject);

                //---- add Project ----
                if (pProjectCollection.Project_Array == null)
                {
                    // no array - create one
                    pProjectCollection.Project_Array = new Project[1];
                }
                else
                {
                    // clone array
                    Project[] tempArray = (Project[])pProjectCollection.Project_Array.Clone();

                    // Add Project to Project tree
                    pProjectCollection.Project_Array = new Project[tempArray.Length + 1];
                    // A fresh array one slot larger replaces the old one on every call, so
                    // references to the previous array go stale.
                    Array.Copy(tempArray, pProjectCollection.Project_Array, tempArray.Length);
                }

                //---- Add Project to Project tree ----
                pProjectCollection.Project_Array[pProjectCollection.Project_Array.Length - 1] = pProject;

                // This returns the same reference that was passed in as pProject.
                result = pProjectCollection.Project_Array[pProjectCollection.Project_Array.Length - 1];

            }
            catch (Exception e)
            {
                CxLogger.LogError(e);
                throw new Exception("ProjectActions.AddProject", e);
            }
            finally
            {
                CxLogger.LogDebugMessage("ProjectActions.AddProject.Exit", result);
            }
            return result;
        }
        #endregion
    }
}
