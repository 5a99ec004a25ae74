/*
 * Message that adds a list of strings to the fields inherited from GeneralMessage, for both XML
 * and data contract serialization. Its debug text reports only how many entries the list holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Belvelio.DataTypes.Messages
{
    [XmlRoot(Namespace = "http://DT", IsNullable = false, ElementName = "EngineIncFilesMessage")]
    [DataContract]
    public class EngineIncFilesMessage : GeneralMessage
    {
        #region Properties

        [DataMember]
        [ObjectValidator]
        public List<string> EngineIncFiles { get; set; }
        #endregion

        #region Override Methods

        public override string GetContent()
        {
            StringBuilder content = new StringBuilder(base.GetContent());
            // Reads Count directly, so EngineIncFiles must be assigned before GetContent is
            // called.
            content.Append("\r\nEngineIncFiles count = " + EngineIncFiles.Count);

            return content.ToString();
        }
        #endregion Override Methods
    }
}
