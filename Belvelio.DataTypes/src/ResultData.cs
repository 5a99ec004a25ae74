using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "CxDataTypes.xsd")]
public class ResultData
{
    private PathData pathField;
    private string nodeIdField;
    private string fileNameField;
    private int lineField;
    private int columnField;
    private string remarkField;
    private int state;
    private int severity;
    private string assignedUser;

    public int State
    {
        get
        {
            return state;
        }
        set
        {
            state = value;
        }
    }
    public int Severity
    {
        get
        {
            return severity;
        }
        set
        {
            severity = value;
        }
    }
    public string AssignedUser
    {
        get
        {
            return assignedUser;
        }
        set
        {
            assignedUser = value;
        }
    }
    public PathData Path
    {
        get
        {
            return this.pathField;
        }
        set
        {
            this.pathField = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string NodeId
    {
        get
        {
            return this.nodeIdField;
        }
        set
        {
            this.nodeIdField = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string FileName
    {
        get
        {
            return this.fileNameField;
        }
        set
        {
            this.fileNameField = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int Line
    {
        get
        {
            return this.lineField;
        }
        set
        {
            this.lineField = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int Column
    {
        get
        {
            return this.columnField;
        }
        set
        {
            this.columnField = value;
        }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Remark
    {
        get
        {
            return this.remarkField;
        }
        set
        {
            this.remarkField = value;
        }
    }
}
