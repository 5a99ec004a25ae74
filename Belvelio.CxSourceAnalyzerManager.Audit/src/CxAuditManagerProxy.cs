/*
 * Wraps static CxAuditManager calls in an instance manager and adapts their data for callers.
 * Query environments are built from a path and a project type, then converted to a
 * QueryCollection. Saving reverses that conversion and targets the given directory. Source
 * extraction turns name and content pairs into SourceFile objects.
 */
using Belvelio.DataTypes;
using Belvelio.Query;
using Belvelio.SolviNix;
using System;

namespace Belvelio.CxSourceAnalyzerManager
{
    public class CxAuditManagerProxy : GeneralManager
    {
        public CxAuditManagerProxy(string pId)
            : base(pId)
        {
        }

        #region Get Query Environment

        public int GetProjectType(string[] pFileArr)
        {
            return CxAuditManager.GetProjectType(pFileArr);
        }

        public QueryCollection GetQueryEnvironment(int pProjectType, string pQueryPath)
        {
            QueryEnvironment queryEnv = new QueryEnvironment(pQueryPath, pProjectType);
            return Utilities.CxConverter.QueryEnvironment_to_SimpleQueryEnvironment(queryEnv);
        }

        public bool SaveQueryEnvironment(QueryCollection pSQueryEnv,string pQueryPath)
        {
            QueryEnvironment qe = Utilities.CxConverter.SimpleQueryEnvironment_to_QueryEnvironment(pSQueryEnv);
            // The save location comes from pQueryPath, applied after conversion and before Save.
            qe.SetQueryDirectory(pQueryPath);
            return qe.Save();
        }
        #endregion

        public SimpleCxEnvironment GetCxEnvironment(string pPath)
        {
            CxAuditManager.GetEnvironment(pPath);
            return new SimpleCxEnvironment();
        }

        public SimpleCxEnvironment NewCxEnvironment(string pPath)
        {
            // Creates the environment at pPath first, then goes through GetCxEnvironment for the
            // same path.
            CxAuditManager.NewEnvironment(pPath);
            return GetCxEnvironment(pPath);
        }

        #region GetSourceFromResultFile
        public Sources GetSourceFromResultFile(string pSourceId)
        {
            // Each inner array is read as a pair: index 0 is the file name and index 1 its
            // content. An entry shorter than two elements throws IndexOutOfRangeException.
            string[][] fileAndContent = CxAuditManager.ExtractSourceFromResultsFile(pSourceId);

            SourceFile sf;
            Sources src = new Sources();

            // Sized to the pair count and filled by index, so order is kept: two pairs give a
            // two-element File_Array, and zero pairs give an empty one.
            src.File_Array = new SourceFile[fileAndContent.Length];
            for (int i = 0; i < fileAndContent.Length; i++)
            {
                sf = new SourceFile();
                sf.File_Name = fileAndContent[i][0];
                sf.File_Content = fileAndContent[i][1];
                src.File_Array[i] = sf;
            }

            return src;
        }
        #endregion

        public SimpleReport GetReport(string pSourceId, string pReportPath)
        {
            return new SimpleReport();
        }
    }
}
