using System;
using System.Collections.Generic;

namespace Belvelio.DataTypes
{
    public enum AuxiliaryFileTypeEnum
    {
        Changed,
        New,
        Removed
    }

    public interface IEnumerableCollectionPair<T>
    {
        IEnumerableCollection<INode<T>> Nodes { get; }
        IEnumerableCollection<T> Values { get; }
    }

    /// <summary>
    /// ICollction interface of other types
    /// </summary>
    public interface IEnumerableCollection<T> : System.Collections.ICollection, System.Collections.Generic.IEnumerable<T>
    {
    bool Contains(T item);
    }
    public enum CxComponent
    {
        Engine,
        Scanner,
        Worker,
        SystemManager
    };


    public interface IDeepCopy
    {
        object CreateDeepCopy();

    }

    public enum DataStatus
    {
        Original,
        New,
        Updated,
        Deleted,
        Deprecated,
        Canceled,
        // States of a result when a new scan's results are merged into the old ones.
        STATUS_NEW,
        STATUS_CHANGED,
        STATUS_NOT_EXIST,
        // Held while a save runs (057 HolderFactory), then restored; unlike Deprecated not terminal.
        Depricated
    }

    public enum CurrentStatusEnum
    {
        Queued,
        Working,
        Finished,
        Failed,
        Canceled,
        Deleted,
        Unknown
    }

    public enum ActionType
    {
        SendEmail,
        SavePDFReport,
        SaveXMLReport,
        SaveExcelReport,
        OpenWithExecutable,
        Unknown
    }
    public enum ActionConditionType
    {
        BeforeScan,
        ScanSuccess,
        ScanFail,
        Unknown
    }
}

[Serializable]
[System.Xml.Serialization.XmlType(Namespace = "CxDataTypes.xsd")]
[System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
public enum CompareStatusType
{
    Fixed,
    Reoccured,
    New
}
