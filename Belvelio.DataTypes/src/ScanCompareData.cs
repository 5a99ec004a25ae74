using System;
using System.Xml;
using System.Xml.Serialization;
using Belvelio.DataTypes;


//VVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVVV
// Strongly typed classes Compare Query by Query must be build by "xsd" utility
// In Case you need to change something you need to change xsd file, 
// run xsd tool, take generated code and replace it to this file
//AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA





[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "CxDataTypes.xsd")]
[System.Xml.Serialization.XmlRootAttribute("CxScanCompareReport", Namespace = "CxDataTypes.xsd", IsNullable = false)]
public class ScanCompareData
{
	private QueryData[] queryField;

	[System.Xml.Serialization.XmlElementAttribute("Query")]
	public QueryData[] Query
	{
		get
		{
			return this.queryField;
		}
		set
		{
			this.queryField = value;
		}
	}
}
