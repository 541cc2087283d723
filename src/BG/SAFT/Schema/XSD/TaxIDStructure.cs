namespace BG.SAFT.Schema.XSD {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="mf:nra:dgti:dxxxx:declaration:v1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TaxIDStructure {
        
        public string TaxRegistrationNumber;
        
        public string TaxType;
        
        public string TaxNumber;
        
        public string TaxAuthority;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime TaxVerificationDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxVerificationDateSpecified;
    }
}
