/*
 * Pairs source positions with node ids. Each SourceToDOMRecord holds a file name, line, column,
 * length, three name strings and an integer node id, and SourceToDOMMapping holds an array of
 * these records. Both types expose public fields rather than properties, so unlike the other data
 * types here, assigning values never changes Status. Their GetContent methods build one line of
 * text per field for logging, with the mapping numbering each record and appending its text.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Text;


namespace Belvelio.DataTypes
{
    [Serializable()]
    public class SourceToDOMMapping : GeneralData
    {
         [System.Xml.Serialization.XmlElementAttribute(ElementName="SourceToDOMRecord_Array", IsNullable=false)]
         public SourceToDOMRecord[] SourceToDOMRecord_Array = null;
   
    
        public override string GetContent()
        {
            StringBuilder Result = new StringBuilder(base.GetContent());

            // A null array yields only the base text followed by the trailing line break.
            if (this.SourceToDOMRecord_Array != null)
            {
                // Numbering starts at 1. With two records the text is the base text, then
                // SourceToDOMRecord # 1 and the first record's lines, then # 2 and the second
                // record's lines, then a final line break.
                int i = 1;

                foreach (SourceToDOMRecord StoDOMRec in this.SourceToDOMRecord_Array)
                {
                    Result.Append("\r\nSourceToDOMRecord # " + i);
                    Result.Append("\r\n" + StoDOMRec.GetContent());
                    i++;
                }
            }

            Result.Append("\r\n");

            return Result.ToString();
        }

    }

    [Serializable()]
    public class SourceToDOMRecord : GeneralData
    {
            [System.Xml.Serialization.XmlElementAttribute(ElementName="File_Name", IsNullable=false)]
            public string File_Name = string.Empty;
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="Line", IsNullable=false)]
            public int Line = 0;
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="Column", IsNullable=false)]
            public int Column = 0;
            
            [System.Xml.Serialization.XmlElementAttribute(ElementName="Length", IsNullable=false)]
            public int Length = 0;

            [System.Xml.Serialization.XmlElementAttribute(ElementName = "Full_Name", IsNullable = false)]
            public string Full_Name = string.Empty;

            [System.Xml.Serialization.XmlElementAttribute(ElementName = "Short_Name", IsNullable = false)]
            public string Short_Name = string.Empty;

            [System.Xml.Serialization.XmlElementAttribute(ElementName = "Method_Name", IsNullable = false)]
            public string Method_Name = string.Empty;

            [System.Xml.Serialization.XmlElementAttribute(ElementName="Node_Id", IsNullable=false)]
            public int Node_Id=0;

            public SourceToDOMRecord()
            {
            }

            public override string GetContent()
            {
                StringBuilder Result = new StringBuilder(base.GetContent());

                Result.Append("\r\nFile_Name = " + this.File_Name);
                Result.Append("\r\nLine = " + this.Line);
                Result.Append("\r\nColumn = " + this.Column);
                Result.Append("\r\nLength = " + this.Length);
                Result.Append("\r\nFull_Name = " + this.Full_Name);
                Result.Append("\r\nShort_Name = " + this.Short_Name);
                Result.Append("\r\nMethod_Name = " + this.Method_Name);
                Result.Append("\r\nNode_Ide = " + this.Node_Id);

                return Result.ToString();
            }

            /// <summary>
            /// Chains to the parameterless constructor, then assigns all eight fields from the
            /// arguments in declaration order. Passing null for a string argument replaces its
            /// empty default with null.
            /// </summary>
            public SourceToDOMRecord(string fn, int ln, int col, int len, string fulln, string shortn, string methn, int nId)
                :this()
            {
                this.File_Name = fn;
                this.Line = ln;
                this.Column = col;
                this.Length = len;
                this.Full_Name = fulln;
                this.Short_Name = shortn;
                this.Method_Name = methn;
                this.Node_Id = nId;
            }

    }
   
}
