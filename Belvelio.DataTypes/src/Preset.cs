/*
 * Defines three XML-serializable data classes: a preset, its query links, and a collection of
 * presets. Every property setter marks the object's Status as Updated. Preset and PresetCollection
 * enumerate their child arrays directly, guarding against a null array. Each GetContent builds its
 * text from the fields plus the enumerated children through the GeneralData helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Belvelio.DataTypes
{
    /// <summary>
    /// A preset: a named set of queries (PresetQuery links).
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public partial class Preset : GeneralData, IEnumerable<PresetQuery>
    {
        private long _id;
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        private string _name = string.Empty;
        private bool _isForCompile;
        /// <summary>
        /// Null until assigned; GetEnumerator guards against that.
        /// </summary>
        private PresetQuery[] _presetQuery_Array;

        /// <summary>
        /// Each setter marks Status Updated even when the value does not change. XmlSerializer
        /// fills objects through these setters, so a freshly read preset is marked Updated too.
        /// </summary>
        [XmlElement(ElementName = "Id", IsNullable = false)]
        public long Id { get { return _id; } set { _id = value; Status = DataStatus.Updated; } }

        [XmlElement(ElementName = "Name", IsNullable = false)]
        public string Name { get { return _name; } set { _name = value; Status = DataStatus.Updated; } }

        [XmlElement(ElementName = "IsForCompile", IsNullable = false)]
        public bool IsForCompile { get { return _isForCompile; } set { _isForCompile = value; Status = DataStatus.Updated; } }

        [XmlElement(ElementName = "PresetQuery_Array", IsNullable = false)]
        public PresetQuery[] PresetQuery_Array { get { return _presetQuery_Array; } set { _presetQuery_Array = value; Status = DataStatus.Updated; } }

        public override string GetContent()
        {
            // Children come from enumerating this preset, so a null PresetQuery_Array adds no
            // children. The cast holds because PresetQuery derives from GeneralData.
            return GetContent("Preset", GetContent("Id", Id), GetContent("Name", Name), GetContent("IsForCompile", IsForCompile),
                GetChildrenContent(this.Cast<GeneralData>(), "PresetQuery"));
        }

        public IEnumerator<PresetQuery> GetEnumerator()
        {
            // Returns the shared NullEnumerator instance instead of dereferencing the null array.
            if (PresetQuery_Array == null)
                return NullEnumerator<PresetQuery>.Instance;
            // AsEnumerable is needed because an array's own GetEnumerator is non-generic; this
            // gives the typed IEnumerator<PresetQuery>.
            return PresetQuery_Array.AsEnumerable().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Link of one query to a preset.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public partial class PresetQuery : GeneralData
    {
        private long _id;
        private long _presetId;
        private long _queryId;

        [XmlElement(ElementName = "Id", IsNullable = false)]
        public long Id { get { return _id; } set { _id = value; Status = DataStatus.Updated; } }

        [XmlElement(ElementName = "PresetId", IsNullable = false)]
        public long PresetId { get { return _presetId; } set { _presetId = value; Status = DataStatus.Updated; } }

        [XmlElement(ElementName = "QueryId", IsNullable = false)]
        public long QueryId { get { return _queryId; } set { _queryId = value; Status = DataStatus.Updated; } }

        public override string GetContent()
        {
            // Unlike Preset, the text gets no leading type name, only the three ids.
            return GetContent(GetContent("Id", Id), GetContent("PresetId", PresetId), GetContent("QueryId", QueryId));
        }
    }

    [Serializable]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public partial class PresetCollection : GeneralData, IEnumerable<Preset>
    {
        private Preset[] _preset_Array;

        [XmlElement(ElementName = "Preset_Array", IsNullable = false)]
        public Preset[] Preset_Array { get { return _preset_Array; } set { _preset_Array = value; Status = DataStatus.Updated; } }

        public override string GetContent()
        {
            // The type name is concatenated directly with the children text instead of going
            // through GetContent(name, ...).
            return "PresetCollection" + GetChildrenContent(this.Cast<GeneralData>(), "Preset");
        }

        public IEnumerator<Preset> GetEnumerator()
        {
            // Same null-array guard as in Preset.
            if (Preset_Array == null)
                return NullEnumerator<Preset>.Instance;
            return Preset_Array.AsEnumerable().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
