/*
 * Nested data model: an environment holds projects, each project holds scan results, and each
 * result holds summary entries per query. Projects and results live in plain arrays that grow by
 * one slot per add. Each add clones the old array, allocates a longer one and copies the old items
 * over, so it costs time in proportion to the current count. All nested types derive from
 * GeneralData and share its status and text dump.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace Belvelio.DataTypes
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public class SimpleCxEnvironment : GeneralData
    {
        public string Name = String.Empty;


        public string CXE_File_Name = String.Empty;

        public string Comment = String.Empty;

        public SimpleCxProject[] Projects_Array;

        public SimpleCxEnvironment()
        {
        }

        /// <summary>
        /// A null array starts with one slot; otherwise length n becomes n + 1, so with 2 projects
        /// the array grows to 3 and the new project goes at index 2. Only the name is set on the
        /// new project, which is returned for the caller to fill in.
        /// </summary>
        public SimpleCxProject AddProject(string pName, string pPath)
        {
            if (Projects_Array == null)
            {
                Projects_Array = new SimpleCxProject[1];
            }
            else
            {
                SimpleCxEnvironment.SimpleCxProject[] sCxPArr = (SimpleCxEnvironment.SimpleCxProject[])(Projects_Array.Clone());
                Projects_Array = new SimpleCxEnvironment.SimpleCxProject[sCxPArr.Length + 1];
                Array.Copy(sCxPArr, Projects_Array, sCxPArr.Length);
            }

            Projects_Array[Projects_Array.Length - 1] = new SimpleCxProject();
            Projects_Array[Projects_Array.Length - 1].Name = pName;

            return Projects_Array[Projects_Array.Length - 1];
        }

        public class SimpleCxProject : GeneralData
        {
            public string Name = String.Empty;

            public SimpleCxResult[] Result;

            public SimpleCxProject()
            {
            }

            /// <summary>
            /// Grows Result the same way as AddProject, stores the caller's own instance in the new
            /// last slot and returns that same instance.
            /// </summary>
            public SimpleCxResult AddResult(SimpleCxResult pSResult)
            {
                if (Result == null)
                {
                    Result = new SimpleCxResult[1];
                }
                else
                {
                    SimpleCxResult[] sCxRArr = (SimpleCxEnvironment.SimpleCxProject.SimpleCxResult[])(Result.Clone());
                    Result = new SimpleCxEnvironment.SimpleCxProject.SimpleCxResult[sCxRArr.Length + 1];
                    Array.Copy(sCxRArr, Result, sCxRArr.Length);
                }


                Result[Result.Length - 1] = pSResult;

                return Result[Result.Length - 1];
            }

            public class SimpleCxResult : GeneralData
            {
                /// <summary>
                /// DateTime.MinValue marks a result that has no scan date set.
                /// </summary>
                public DateTime Scan_Date = DateTime.MinValue;

                public string CXR_File_Name = String.Empty;

                public string Comment = String.Empty;

                public SummaryEntry[] Summary;

                public SimpleCxResult()
                {
                }



                public SimpleCxResult(DateTime pScanDate, string pCXRFileName)
                    : this()
                {
                    Scan_Date = pScanDate;
                    CXR_File_Name = pCXRFileName;
                }

                public class SummaryEntry : GeneralData
                {
                    public string PackageName = String.Empty;

                    public string QueryName = String.Empty;

                    public int Quantity = 0;

                    public int Severity = 0;

                    public long CweId = 0;


                    public SummaryEntry()
                    {
                    }

                    /// <summary>
                    /// Calls ToString on PackageName and QueryName, so both must stay non-null.
                    /// </summary>
                    public override string GetContent()
                    {
                        string ret = base.GetContent();

                        ret += "\r\n" + "PackageName = " + PackageName.ToString();
                        ret += "\r\n" + "QueryName = " + QueryName.ToString();
                        ret += "\r\n" + "Quantity = " + Quantity.ToString();
                        ret += "\r\n" + "Severity = " + Severity.ToString();
                        ret += "\r\n" + "CweId = " + CweId.ToString();

                        return ret;
                    }

                }
            }
        }
    }
}
