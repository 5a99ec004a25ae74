/*
 * Carries an engine cache as a raw byte array in a data-contract object that also has
 * GeneralData's status and ownership fields.
 */
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace Belvelio.DataTypes
{
    [DataContract]
    [XmlRoot(Namespace = "http://DT", IsNullable = false)]
    public class EngineCache : GeneralData
    {
        [DataMember]
        public byte[] Cache_Array;

        /// <returns>The current object as a string.</returns>
        public override string GetContent()
        {
            // Only the base content is returned; the bytes of Cache_Array are left out of the
            // text.
            StringBuilder sb = new StringBuilder(base.GetContent());
            return sb.ToString();
        }        
    }
}
