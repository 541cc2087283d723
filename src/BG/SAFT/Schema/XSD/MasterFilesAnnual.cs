namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1", IsNullable=false)]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MasterFilesAnnual {
    }
}
